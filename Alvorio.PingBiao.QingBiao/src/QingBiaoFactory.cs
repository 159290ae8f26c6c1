/*
 * Creates and hands out module objects, all of them QingBiaoBase instances, for the BiaoDuanGuid
 * given at construction, and picks each implementation by the ProjectType code. Each constructor
 * works out the add-on library path and then builds and initialises five config objects from the
 * connection string and DQInfo. Each module property first asks GetOutDllType for a type with the
 * same full name in the shared static assembly or the add-on library. If none is usable it falls
 * back to a built-in class, then runs QingBiaoFactoryInit, which hands the configs, this factory
 * and the BiaoDuanGuid, db and conn values to the module. Most modules are created once per
 * factory and cached, but some codes get a new base object on every read.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Alvorio.PingBiao.QingBiao.Eco_JT;
using Alvorio.PingBiao.QingBiao.Eco_SL;
using Alvorio.PingBiao.QingBiao.Eco_H;
using Alvorio.PingBiao.QingBiao.Eco_TD;
using Alvorio.PingBiao.QingBiao.Eco;
using System.IO;
using System.Reflection;
using System.Web;
namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// 平标功能加载类，为动态加载提供
    /// </summary>
    public class QingBiaoFactory
    {
        /// <summary>
        /// Stored unchanged and passed as the first argument to each module's Init. Nothing else in
        /// this class reads it.
        /// </summary>
        string BiaoDuanGuid;
        /// <summary>
        /// Passed to each module's Init together with conn. The factory runs no query on it itself.
        /// </summary>
        Microsoft.Practices.EnterpriseLibrary.Data.Database db;
        /// <summary>
        /// Must be non-null when a constructor runs, because its ConnectionString is read there to
        /// set each config's flag. The same object is later handed to every module through Init, so
        /// all modules receive one shared connection instance.
        /// </summary>
        DbConnection conn;
        /// <summary>
        /// 所属地区信息
        /// </summary>
        string DQInfo;
        /// <summary>
        /// 评标的工程类型 与 基建 公用
        /// </summary>
        string ProjectType;

        /// <summary>
        /// 加入dll加载指向
        /// </summary>
        public static Assembly QDassembly = null;
        /// <summary>
        /// After construction this is either the path of a file that existed when the constructor
        /// checked it, or empty. GetOutDllType treats empty as "no add-on library", and the second
        /// constructor also passes this value on to each config.
        /// </summary>
        string OutDllPath = "";

        #region 配置文件


        /// <summary>
        /// Backing fields for the five config properties. QingBiaoFactoryInit copies these
        /// references into a module only when that module is created. Replacing a config through
        /// its setter later therefore reaches new and uncached modules, but not ones already
        /// cached.
        /// </summary>
        QingBiaoConfig _QingBiaoCfg;
        QingBiaoConfigJT _QingBiaoCfgJT;
        QingBiaoConfigSL _QingBiaoCfgSL;
        QingBiaoConfigTL _QingBiaoCfgTL;
        QingBiaoConfigTD _QingBiaoCfgTD;
        
        /// <summary>
        /// 配置类
        /// </summary>
        public QingBiaoConfig QingBiaoCfg
        {
            // Plain pass-through to the backing field. Assigning a new config here does not call
            // its Init, so the caller must initialise a replacement before modules are created
            // from it.
            get { return _QingBiaoCfg; }
            set { _QingBiaoCfg = value; }
        }

        /// <summary>
        /// 铁路配置类
        /// </summary>
        public QingBiaoConfigJT QingBiaoCfgJT
        {
            // The setter accepts any value, including null. Whatever is stored is copied as it is
            // into modules created afterwards.
            get { return _QingBiaoCfgJT; }
            set { _QingBiaoCfgJT = value; }
        }


        /// <summary>
        /// 水利配置类
        /// </summary>
        public QingBiaoConfigSL QingBiaoCfgSL
        {
            // Set and initialised once in each constructor. The getter never creates or
            // re-initialises the config.
            get { return _QingBiaoCfgSL; }
            set { _QingBiaoCfgSL = value; }
        }


        /// <summary>
        /// 市政，绿化配置类
        /// </summary>
        public QingBiaoConfigTL QingBiaoCfgTL
        {
            // Its flag comes from the "cynovio" marker rather than an "eco_" one. Otherwise it is
            // handled exactly like the other four configs.
            get { return _QingBiaoCfgTL; }
            set { _QingBiaoCfgTL = value; }
        }

        /// <summary>
        /// 土地管理配置类
        /// </summary>
        public QingBiaoConfigTD QingBiaoCfgTD
        {
            // Last of the five configs to be built in both constructors. All five are in place
            // before any module property can be read.
            get { return _QingBiaoCfgTD; }
            set { _QingBiaoCfgTD = value; }
        }
        #endregion

        /// <summary>
        /// 新加载dll中找到的对应类型 
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        /// <summary>
        /// The types an add-on library holds.
        /// </summary>
        public static Type[] GetTypes(Assembly assembly)
        {
            // Returns the types the given assembly defines, straight from Assembly.GetTypes, with
            // no caching or filtering. A null assembly makes the call throw. An assembly whose
            // types cannot all be loaded makes GetTypes throw ReflectionTypeLoadException, and
            // that exception reaches the caller.
            return assembly.GetTypes();
        }

        /// <summary>
        /// Looks up a module type by its full name, including the namespace. The static QDassembly
        /// is tried first and wins when it holds the name. Otherwise the file at OutDllPath is
        /// loaded and asked. Null means neither source has the type, and each property then falls
        /// back to its built-in class. For example, with no QDassembly and an empty OutDllPath, any
        /// name returns null at once.
        /// </summary>
        public Type GetOutDllType(string TypeName)
        {
            // QDassembly is public and static, so a value set once is seen by every factory
            // instance in the process, whatever its ProjectType or library path.
            if (QDassembly != null)
            {
                Type uType = QDassembly.GetType(TypeName);
                // A miss here is not final, because the search continues in the file. The shared
                // assembly and the add-on library can therefore each supply different modules.
                if (uType != null)
                    return uType;
            }
            if (!string.IsNullOrEmpty(OutDllPath))
            {
                // Loaded again on every call that gets this far. No Assembly object is kept in
                // this class, so caching the returned modules is what limits how often this runs.
                Assembly filedll = Assembly.LoadFile(OutDllPath);
                // Assembly.GetType returns null for an unknown name instead of throwing, so a
                // library that lacks one module still lets the others load from it.
                return filedll.GetType(TypeName);
            }
            // Reached only when the shared assembly lacks the name and no add-on library path
            // survived construction.
            return null;
        }

        /// <summary>
        /// Builds the factory for one bid section. The add-on library path is fixed here, before
        /// any module is requested, and all five config objects are created and initialised
        /// eagerly, so the connection and its connection string must already be set.
        /// </summary>
        public QingBiaoFactory(string BiaoDuanGuid, Microsoft.Practices.EnterpriseLibrary.Data.Database db, DbConnection conn, string DQInfo,string ProjectType)
        {
            // BiaoDuanGuid and db are only kept for the first module's Init. conn and DQInfo are
            // also used later in this constructor to build the configs. ProjectType is read only
            // by the property getters.
            this.BiaoDuanGuid = BiaoDuanGuid;
            this.db = db;
            this.conn = conn;
            this.DQInfo = DQInfo;
            this.ProjectType = ProjectType;
			
            #region 证件配置文件
            // Inside a web request the add-on library is resolved relative to the current request
            // path through MapPath. Otherwise it is placed next to this assembly's Bin folder.
            if (HttpContext.Current != null)
            {
                // Inside a request only this location is considered. Its file name, PbFactory.dll,
                // differs from the one the non-web branch builds.
                OutDllPath = HttpContext.Current.Server.MapPath("ClassLib/Bin/PbFactory.dll");
            }
            else
            {
                // GetType() is the runtime type of this object, so Location is the file of the
                // assembly that defines that type. For a subclass defined elsewhere, that would be
                // the subclass's assembly.
                string dllpath = GetType().Assembly.Location;
                // Cuts the path at the last "Bin", matched case-sensitively. For example,
                // C:\site\Bin\x.dll becomes C:\site\, and the library path becomes
                // C:\site\Bin\Alvorio.PingBiao.QingBiao.dll. A location with no "Bin" has no add-on library.
                OutDllPath = dllpath.LastIndexOf("Bin") < 0 ? "" : dllpath.Substring(0, dllpath.LastIndexOf("Bin")) + @"Bin\Alvorio.PingBiao.QingBiao.dll";
            }
            // An empty OutDllPath is the signal GetOutDllType checks to skip file loading. A
            // missing file therefore means built-in modules only.
            if (!File.Exists(OutDllPath))
            {
                // File.Exists also returns false for an empty path and for a directory. A location
                // without "Bin" therefore arrives here already empty and stays empty.
                OutDllPath = "";
            }
            #endregion

            #region 配置文件
            // Each config gets a flag for whether the lowercased connection string contains its
            // marker text. The test is a substring match, so any occurrence anywhere in the string
            // counts.
            QingBiaoCfg = new QingBiaoConfig(conn.ConnectionString.ToLower().Contains("eco_test"), DQInfo);
            // Init is called right after each config is constructed, so every config is ready
            // before any module can exist. An exception from any Init stops the factory from being
            // constructed at all.
            QingBiaoCfg.Init();

            // The marker tests are independent of each other. For example, a connection string
            // containing both "eco_jt" and "eco_td" switches on the JT and TD flags at once.
            QingBiaoCfgJT = new QingBiaoConfigJT(conn.ConnectionString.ToLower().Contains("eco_jt"),DQInfo);
            QingBiaoCfgJT.Init();

            QingBiaoCfgSL = new QingBiaoConfigSL(conn.ConnectionString.ToLower().Contains("eco_sl"),DQInfo);
            QingBiaoCfgSL.Init();

            // Lowercasing first makes the test ignore case in the stored text, so "CynoVio" inside
            // the connection string also sets this flag.
            QingBiaoCfgTL = new QingBiaoConfigTL(conn.ConnectionString.ToLower().Contains("cynovio"),DQInfo);
            QingBiaoCfgTL.Init();



            // The five configs do not depend on each other in this constructor, so their order
            // here only decides which Init runs first.
            QingBiaoCfgTD = new QingBiaoConfigTD(conn.ConnectionString.ToLower().Contains("eco_td"), DQInfo);
            QingBiaoCfgTD.Init();

            #endregion
        }

        /// <summary>
        /// Same as the other constructor, except that outside a web request assmblyPath is tried
        /// when the default library beside Bin is missing. OutDllPath is also passed on to every
        /// config object.
        /// </summary>
        public QingBiaoFactory(string assmblyPath, string BiaoDuanGuid, Microsoft.Practices.EnterpriseLibrary.Data.Database db, DbConnection conn, string DQInfo, string ProjectType)
        {
            // The fields are assigned exactly as in the first constructor. Only the library path
            // search and the config constructors differ.
            this.BiaoDuanGuid = BiaoDuanGuid;
            this.db = db;
            this.conn = conn;
            this.DQInfo = DQInfo;
            this.ProjectType = ProjectType;
            #region 证件配置文件
            if (HttpContext.Current != null)
            {
                OutDllPath = HttpContext.Current.Server.MapPath("ClassLib/Bin/PbFactory.dll");
            }
            else
            {
                string dllpath = GetType().Assembly.Location;
                // This uses the same cut as the first constructor: the text before the last "Bin"
                // plus Bin\Alvorio.PingBiao.QingBiao.dll, or empty when the location has no "Bin".
                OutDllPath = dllpath.LastIndexOf("Bin") < 0 ? "" : dllpath.Substring(0, dllpath.LastIndexOf("Bin")) + @"Bin\Alvorio.PingBiao.QingBiao.dll";
                // Only in the non-web branch does the caller's assmblyPath act as a second
                // candidate. The existence check below still applies to it.
                if (!File.Exists(OutDllPath))
                {
                    // An empty default lands here too, since File.Exists("") is false. assmblyPath
                    // is therefore tried whenever the Bin-relative file is absent for any reason.
                    OutDllPath = assmblyPath;
                }
            }
            // Checks whichever candidate survived. A null or empty assmblyPath fails File.Exists,
            // which leaves OutDllPath empty. GetOutDllType then uses only the shared static
            // assembly, if one has been set.
            if (!File.Exists(OutDllPath))
            {
                OutDllPath = "";
            }
            #endregion
            
            #region 配置文件
            // This overload passes OutDllPath, which may be empty, as each config's first
            // argument, so the configs receive the same path GetOutDllType uses. The marker flags
            // and the order of the Init calls match the first constructor.
            QingBiaoCfg = new QingBiaoConfig(OutDllPath,conn.ConnectionString.ToLower().Contains("eco_test"), DQInfo);
            QingBiaoCfg.Init();

            QingBiaoCfgJT = new QingBiaoConfigJT(OutDllPath, conn.ConnectionString.ToLower().Contains("eco_jt"),DQInfo);
            QingBiaoCfgJT.Init();

            QingBiaoCfgSL = new QingBiaoConfigSL(OutDllPath, conn.ConnectionString.ToLower().Contains("eco_sl"),DQInfo);
            QingBiaoCfgSL.Init();

            QingBiaoCfgTL = new QingBiaoConfigTL(OutDllPath, conn.ConnectionString.ToLower().Contains("cynovio"), DQInfo);
            QingBiaoCfgTL.Init();

            QingBiaoCfgTD = new QingBiaoConfigTD(OutDllPath, conn.ConnectionString.ToLower().Contains("eco_td"), DQInfo);
            QingBiaoCfgTD.Init();

            #endregion
        }


        /// <summary>
        /// Cached module for the current ProjectType. ProjectType is only set in the constructors,
        /// so one cache per property is enough.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_QingDanAccordCheck = null;

        /// <summary>
        /// 清单依据检查
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_QingDanAccordCheck
        {
            // The ProjectType codes "1", "4", "3", "8", "5" and "2" each pick their own namespace.
            // Any other value, including null, is treated like "1".
            get
            {
                // String equality here is ordinal and case-sensitive. A code such as " 1" or "01"
                // therefore matches no branch and goes to the default.
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                    {
                        // The library name is the Eco one, the same as in the default branch. A
                        // library type with this full name therefore replaces the module both for
                        // "1" and for unlisted codes.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_QingDanAccordCheck");
                        // An external type that does not derive from QingBiaoBase yields null
                        // through "as" and drops to the built-in class. A type without a public
                        // parameterless constructor makes CreateInstance throw instead.
                        if (uType != null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        // The cache field is filled before QingBiaoFactoryInit runs. If the
                        // module's Init reads this same property through its factory reference, it
                        // gets this instance back rather than starting another build.
                        if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = new Eco.DB_PingBiao_Eval_QingDanAccordCheck();
                        // Initialisation happens only once, when the module is first created.
                        // Later reads return the same instance without running Init again.
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QingDanAccordCheck);
                    }
                    // If Init threw on the first read, the field still holds the instance. A later
                    // read returns it without running Init again.
                    return _DB_PingBiao_Eval_QingDanAccordCheck;
                }
                else if (ProjectType == "4")
                {
                    if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                    {
                        // Category "4" looks for the Eco_JT class name. All branches share one
                        // cache field, but ProjectType is fixed at construction, so only one
                        // namespace ever fills it.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_JT.DB_PingBiao_Eval_QingDanAccordCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = new Eco_JT.DB_PingBiao_Eval_QingDanAccordCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QingDanAccordCheck);
                    }
                    return _DB_PingBiao_Eval_QingDanAccordCheck;
                }
                else if (ProjectType == "3")
                {
                    if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                    {
                        // Category "3" uses the Eco_SL name with the same fallback: a library type
                        // if it is a QingBiaoBase, otherwise the built-in Eco_SL class.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_SL.DB_PingBiao_Eval_QingDanAccordCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = new Eco_SL.DB_PingBiao_Eval_QingDanAccordCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QingDanAccordCheck);
                    }
                    return _DB_PingBiao_Eval_QingDanAccordCheck;
                }
                else if (ProjectType == "8")
                {
                    if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                    {
                        // This is the only property that gives "8" a class from its own namespace.
                        // DB_PingBiao_Eval_ExternCheck hands "8" the Eco class, and every other
                        // property hands it a plain QingBiaoBase.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_H.DB_PingBiao_Eval_QingDanAccordCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = new Eco_H.DB_PingBiao_Eval_QingDanAccordCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QingDanAccordCheck);
                    }
                    return _DB_PingBiao_Eval_QingDanAccordCheck;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                    {
                        // Codes "5" and "2" have their own classes, in Eco_TD and CynoVio, in
                        // every property of this factory except DB_PingBiao_Eval_ExternCheck.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_QingDanAccordCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = new Eco_TD.DB_PingBiao_Eval_QingDanAccordCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QingDanAccordCheck);
                    }
                    return _DB_PingBiao_Eval_QingDanAccordCheck;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                    {
                        // CynoVio is not among the using directives. The name resolves as a
                        // namespace nested under Alvorio.PingBiao.QingBiao, the namespace this
                        // class is declared in.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_QingDanAccordCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = new CynoVio.DB_PingBiao_Eval_QingDanAccordCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QingDanAccordCheck);
                    }
                    return _DB_PingBiao_Eval_QingDanAccordCheck;
                }
                else
                {
                    // Default branch: it behaves exactly like ProjectType "1".
                    if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_QingDanAccordCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QingDanAccordCheck == null)
                            _DB_PingBiao_Eval_QingDanAccordCheck = new Eco.DB_PingBiao_Eval_QingDanAccordCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QingDanAccordCheck);
                    }
                    return _DB_PingBiao_Eval_QingDanAccordCheck;
                }
                
            }

        }


        /// <summary>
        /// Cached Csxm1Mx module. For types "4", "3" and "8" no module is cached; a plain base
        /// instance is returned instead.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKCsxm1Mx = null;
        /// <summary>
        /// For "1", "5", "2" and unlisted codes, every read returns the same object for the
        /// factory's life. A caller that keeps the result and reads again gets that instance back.
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKCsxm1Mx
        {
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                    {
                        // On the first read for "1", a library type is accepted if it derives from
                        // QingBiaoBase at all.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKCsxm1Mx");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = new Eco.DB_PingBiao_Eval_OKCsxm1Mx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCsxm1Mx);
                    }
                    return _DB_PingBiao_Eval_OKCsxm1Mx;
                }
                else if (ProjectType == "4")
                {
                    // These categories have no module of their own. A new, initialised
                    // QingBiaoBase is built on every read, so state set on one returned object is
                    // not seen by the next read.
                    QingBiaoBase oAClass = new QingBiaoBase();
                    // QingBiaoFactoryInit still runs on each throwaway object. Every read for
                    // these codes therefore performs a full Init with BiaoDuanGuid, db and conn.
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    // Nothing is written to the cache field on this path. For a factory built with
                    // "3", the field stays null for the factory's whole life.
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    // Category "8" takes the same throwaway path as "4" and "3".
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    // The "5" branch mirrors the "1" branch, using the Eco_TD names.
                    if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKCsxm1Mx");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = new Eco_TD.DB_PingBiao_Eval_OKCsxm1Mx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCsxm1Mx);
                    }
                    return _DB_PingBiao_Eval_OKCsxm1Mx;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKCsxm1Mx");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = new CynoVio.DB_PingBiao_Eval_OKCsxm1Mx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCsxm1Mx);
                    }
                    return _DB_PingBiao_Eval_OKCsxm1Mx;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKCsxm1Mx");
                        // In this default branch the new object is cast to the Eco class itself
                        // rather than to QingBiaoBase. For unlisted codes, a library type
                        // therefore replaces the built-in one only if it derives from
                        // Eco.DB_PingBiao_Eval_OKCsxm1Mx, while the "1" branch accepts any
                        // QingBiaoBase subclass.
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = Activator.CreateInstance(uType) as Eco.DB_PingBiao_Eval_OKCsxm1Mx;
                        if (_DB_PingBiao_Eval_OKCsxm1Mx == null)
                            _DB_PingBiao_Eval_OKCsxm1Mx = new Eco.DB_PingBiao_Eval_OKCsxm1Mx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCsxm1Mx);
                    }
                    return _DB_PingBiao_Eval_OKCsxm1Mx;
                }

                
            }
        }
        /// <summary>
        /// Cached measure-item module. Types "4", "3" and "8" get a fresh plain base instance on
        /// every read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKMeasureItem = null;
        /// <summary>
        /// Routes and caches the same way as DB_PingBiao_Eval_OKCsxm1Mx, using the measure-item
        /// class names in each namespace.
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKMeasureItem
        {
            get
            {
                // The first matching branch decides. Because ProjectType never changes after
                // construction, every read of a given factory takes the same branch.
                if (ProjectType == "1"){
                    if (_DB_PingBiao_Eval_OKMeasureItem == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKMeasureItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKMeasureItem= Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKMeasureItem == null)
                            _DB_PingBiao_Eval_OKMeasureItem = new Eco.DB_PingBiao_Eval_OKMeasureItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKMeasureItem);
                    }
                    return _DB_PingBiao_Eval_OKMeasureItem;
                }
                else if (ProjectType == "4")
                {
                    // Not cached: every read creates and initialises a new base object.
                    QingBiaoBase oAClass = new QingBiaoBase();
                    // Two reads return two distinct objects, so callers cannot share state between
                    // them or compare them by reference.
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_OKMeasureItem == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKMeasureItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKMeasureItem = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKMeasureItem == null)
                            _DB_PingBiao_Eval_OKMeasureItem = new Eco_TD.DB_PingBiao_Eval_OKMeasureItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKMeasureItem);
                    }
                    return _DB_PingBiao_Eval_OKMeasureItem;
                }
                else if (ProjectType == "2")
                {

                    if (_DB_PingBiao_Eval_OKMeasureItem == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKMeasureItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKMeasureItem = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKMeasureItem == null)
                            _DB_PingBiao_Eval_OKMeasureItem = new CynoVio.DB_PingBiao_Eval_OKMeasureItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKMeasureItem);
                    }
                    return _DB_PingBiao_Eval_OKMeasureItem;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKMeasureItem == null)
                    {
                        // Unlike the Csxm1Mx default branch, this one casts to QingBiaoBase. Any
                        // base-derived library type with the Eco name is therefore accepted for
                        // unlisted codes, just as for "1".
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKMeasureItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKMeasureItem = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKMeasureItem == null)
                            _DB_PingBiao_Eval_OKMeasureItem = new Eco.DB_PingBiao_Eval_OKMeasureItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKMeasureItem);
                    }
                    return _DB_PingBiao_Eval_OKMeasureItem;
                }

                
            }
        }

        /// <summary>
        /// Cached other-item module. Types "4", "3" and "8" get a fresh plain base instance on
        /// every read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKOtherItem = null;
        /// <summary>
        /// 实现逻辑：获取指标体系选择的开项配置
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKOtherItem
        {
            // Again six branches: cached modules for "1", "5", "2" and unlisted codes, and a new
            // base object on each read for "4", "3" and "8".
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_OKOtherItem == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKOtherItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKOtherItem = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKOtherItem == null)
                            _DB_PingBiao_Eval_OKOtherItem = new Eco.DB_PingBiao_Eval_OKOtherItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKOtherItem);
                    }
                    return _DB_PingBiao_Eval_OKOtherItem;
                }
                else if (ProjectType == "4")
                {
                    // The returned object is a plain QingBiaoBase, so only behaviour defined on
                    // the base class is available for these codes.
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_OKOtherItem == null)
                    {
                        // Category "5" uses the Eco_TD name, and its result is cached like the "1"
                        // branch.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKOtherItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKOtherItem = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKOtherItem == null)
                            _DB_PingBiao_Eval_OKOtherItem = new Eco_TD.DB_PingBiao_Eval_OKOtherItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKOtherItem);
                    }
                    return _DB_PingBiao_Eval_OKOtherItem;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_OKOtherItem == null)
                    {
                        // Category "2" uses the CynoVio name, with the built-in CynoVio class as
                        // the fallback.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKOtherItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKOtherItem = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKOtherItem == null)
                            _DB_PingBiao_Eval_OKOtherItem = new CynoVio.DB_PingBiao_Eval_OKOtherItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKOtherItem);
                    }
                    return _DB_PingBiao_Eval_OKOtherItem;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKOtherItem == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKOtherItem");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKOtherItem = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKOtherItem == null)
                            _DB_PingBiao_Eval_OKOtherItem = new Eco.DB_PingBiao_Eval_OKOtherItem();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKOtherItem);
                    }
                    return _DB_PingBiao_Eval_OKOtherItem;
                }

                
            }
        }
        /// <summary>
        /// Cached provisional-sum module. Types "4" and "3" try the add-on library, only "8" gets
        /// an uncached base instance.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKZanLieJEMX = null;
        /// <summary>
        /// 实现逻辑：获取暂列金额明细
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKZanLieJEMX
        {
            // Of all the properties, only this one makes "4" and "3" consult the add-on library
            // without a built-in class of their own.
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZanLieJEMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = new Eco.DB_PingBiao_Eval_OKZanLieJEMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZanLieJEMX);
                    }
                    return _DB_PingBiao_Eval_OKZanLieJEMX;
                }
                else if (ProjectType == "4")
                {
                    // When the library has no usable Eco_JT type, a plain QingBiaoBase takes its
                    // place. Unlike the throwaway objects elsewhere, that base object is cached
                    // and returned on later reads.
                    if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_JT.DB_PingBiao_Eval_OKZanLieJEMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = new QingBiaoBase();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZanLieJEMX);
                    }
                    return _DB_PingBiao_Eval_OKZanLieJEMX;
                }
                else if (ProjectType == "3")
                {
                    if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                    {
                        // Category "3" works the same way with the Eco_SL name: a library can
                        // supply this module, and otherwise a cached plain base object is used.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_SL.DB_PingBiao_Eval_OKZanLieJEMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = new QingBiaoBase();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZanLieJEMX);
                    }
                    return _DB_PingBiao_Eval_OKZanLieJEMX;
                }
                else if (ProjectType == "8")
                {
                    // Not cached: every read creates and initialises a new base object.
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                    {
                        // Category "5" uses the Eco_TD name, with its own built-in class as the
                        // fallback.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKZanLieJEMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = new Eco_TD.DB_PingBiao_Eval_OKZanLieJEMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZanLieJEMX);
                    }
                    return _DB_PingBiao_Eval_OKZanLieJEMX;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKZanLieJEMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = new CynoVio.DB_PingBiao_Eval_OKZanLieJEMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZanLieJEMX);
                    }
                    return _DB_PingBiao_Eval_OKZanLieJEMX;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZanLieJEMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZanLieJEMX == null)
                            _DB_PingBiao_Eval_OKZanLieJEMX = new Eco.DB_PingBiao_Eval_OKZanLieJEMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZanLieJEMX);
                    }
                    return _DB_PingBiao_Eval_OKZanLieJEMX;
                }
            }
        }
        /// <summary>
        /// Cached material estimate module. Types "4", "3" and "8" get a fresh plain base instance
        /// on every read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKCaiLiaoZGMX = null;
        /// <summary>
        /// 实现逻辑：获取材料暂估明细
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKCaiLiaoZGMX
        {
            // Same six-way routing. Only "1", "5", "2" and unlisted codes have classes of their
            // own for this module.
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKCaiLiaoZGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = new Eco.DB_PingBiao_Eval_OKCaiLiaoZGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCaiLiaoZGMX);
                    }
                    return _DB_PingBiao_Eval_OKCaiLiaoZGMX;
                }
                else if (ProjectType == "4")
                {
                    // A new object is built and initialised on every read for "4".
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKCaiLiaoZGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = new Eco_TD.DB_PingBiao_Eval_OKCaiLiaoZGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCaiLiaoZGMX);
                    }
                    return _DB_PingBiao_Eval_OKCaiLiaoZGMX;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKCaiLiaoZGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = new CynoVio.DB_PingBiao_Eval_OKCaiLiaoZGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCaiLiaoZGMX);
                    }
                    return _DB_PingBiao_Eval_OKCaiLiaoZGMX;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKCaiLiaoZGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKCaiLiaoZGMX == null)
                            _DB_PingBiao_Eval_OKCaiLiaoZGMX = new Eco.DB_PingBiao_Eval_OKCaiLiaoZGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKCaiLiaoZGMX);
                    }
                    return _DB_PingBiao_Eval_OKCaiLiaoZGMX;
                }
            }
        }
        /// <summary>
        /// Cached specialist-work estimate module. Types "4", "3" and "8" get a fresh plain base
        /// instance on every read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = null;
        /// <summary>
        /// 实现逻辑：获取暂估价专业工程暂估价明细
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKZhuanYeGCZGJMX
        {
            // Same routing and caching as the other item properties, using the ZhuanYeGCZGJMX
            // class names.
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZhuanYeGCZGJMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = new Eco.DB_PingBiao_Eval_OKZhuanYeGCZGJMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZhuanYeGCZGJMX);
                    }
                    return _DB_PingBiao_Eval_OKZhuanYeGCZGJMX;
                }
                else if (ProjectType == "4")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                    {
                        // Category "5" looks up the Eco_TD name, and its result is cached.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKZhuanYeGCZGJMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = new Eco_TD.DB_PingBiao_Eval_OKZhuanYeGCZGJMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZhuanYeGCZGJMX);
                    }
                    return _DB_PingBiao_Eval_OKZhuanYeGCZGJMX;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKZhuanYeGCZGJMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = new CynoVio.DB_PingBiao_Eval_OKZhuanYeGCZGJMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZhuanYeGCZGJMX);
                    }
                    return _DB_PingBiao_Eval_OKZhuanYeGCZGJMX;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZhuanYeGCZGJMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKZhuanYeGCZGJMX == null)
                            _DB_PingBiao_Eval_OKZhuanYeGCZGJMX = new Eco.DB_PingBiao_Eval_OKZhuanYeGCZGJMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKZhuanYeGCZGJMX);
                    }
                    return _DB_PingBiao_Eval_OKZhuanYeGCZGJMX;
                }
            }
        }
        /// <summary>
        /// Cached day-work module. Types "4", "3" and "8" get a fresh plain base instance on every
        /// read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKJiRiGMX = null;
        /// <summary>
        /// 获取计日工明细
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKJiRiGMX
        {
            // Same routing and caching as the other item properties, using the JiRiGMX class
            // names.
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKJiRiGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKJiRiGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                            _DB_PingBiao_Eval_OKJiRiGMX = new Eco.DB_PingBiao_Eval_OKJiRiGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKJiRiGMX);
                    }
                    return _DB_PingBiao_Eval_OKJiRiGMX;
                }
                else if (ProjectType == "4")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKJiRiGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKJiRiGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                            _DB_PingBiao_Eval_OKJiRiGMX = new Eco_TD.DB_PingBiao_Eval_OKJiRiGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKJiRiGMX);
                    }
                    return _DB_PingBiao_Eval_OKJiRiGMX;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                    {
                        // Category "2" looks up the CynoVio name, with the built-in CynoVio class
                        // as the fallback.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKJiRiGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKJiRiGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                            _DB_PingBiao_Eval_OKJiRiGMX = new CynoVio.DB_PingBiao_Eval_OKJiRiGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKJiRiGMX);
                    }
                    return _DB_PingBiao_Eval_OKJiRiGMX;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKJiRiGMX");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKJiRiGMX = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKJiRiGMX == null)
                            _DB_PingBiao_Eval_OKJiRiGMX = new Eco.DB_PingBiao_Eval_OKJiRiGMX();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKJiRiGMX);
                    }
                    return _DB_PingBiao_Eval_OKJiRiGMX;
                }
            }
        }
        /// <summary>
        /// Cached employer-supplied material module. Types "4", "3" and "8" get a fresh plain base
        /// instance on every read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_OKFbrgyclMx = null;
        /// <summary>
        /// 获取发包人供应材料明细
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_OKFbrgyclMx
        {
            // Same routing and caching as the other item properties, using the FbrgyclMx class
            // names.
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKFbrgyclMx");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = new Eco.DB_PingBiao_Eval_OKFbrgyclMx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKFbrgyclMx);
                    }
                    return _DB_PingBiao_Eval_OKFbrgyclMx;
                }
                else if (ProjectType == "4")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKFbrgyclMx");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = new Eco_TD.DB_PingBiao_Eval_OKFbrgyclMx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKFbrgyclMx);
                    }
                    return _DB_PingBiao_Eval_OKFbrgyclMx;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_OKFbrgyclMx");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = new CynoVio.DB_PingBiao_Eval_OKFbrgyclMx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKFbrgyclMx);
                    }
                    return _DB_PingBiao_Eval_OKFbrgyclMx;
                }
                else
                {
                    if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKFbrgyclMx");
                        if (uType != null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_OKFbrgyclMx == null)
                            _DB_PingBiao_Eval_OKFbrgyclMx = new Eco.DB_PingBiao_Eval_OKFbrgyclMx();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_OKFbrgyclMx);
                    }
                    return _DB_PingBiao_Eval_OKFbrgyclMx;
                }
            }
        }
        /// <summary>
        /// Cached fee check module. Types "4", "3" and "8" get a fresh plain base instance on every
        /// read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_QuFeiCheck = null;
        /// <summary>
        /// 实现逻辑：取费检查
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_QuFeiCheck
        {
            // Same routing and caching as the other item properties, using the QuFeiCheck class
            // names.
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_QuFeiCheck == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_QuFeiCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QuFeiCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QuFeiCheck == null)
                            _DB_PingBiao_Eval_QuFeiCheck = new Eco.DB_PingBiao_Eval_QuFeiCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QuFeiCheck);
                    }
                    return _DB_PingBiao_Eval_QuFeiCheck;
                }
                else if (ProjectType == "4")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "3")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "8")
                {
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_QuFeiCheck == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_QuFeiCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QuFeiCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QuFeiCheck == null)
                            _DB_PingBiao_Eval_QuFeiCheck = new Eco_TD.DB_PingBiao_Eval_QuFeiCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QuFeiCheck);
                    }
                    return _DB_PingBiao_Eval_QuFeiCheck;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_QuFeiCheck == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_QuFeiCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QuFeiCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QuFeiCheck == null)
                            _DB_PingBiao_Eval_QuFeiCheck = new CynoVio.DB_PingBiao_Eval_QuFeiCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QuFeiCheck);
                    }
                    return _DB_PingBiao_Eval_QuFeiCheck;
                }
                else
                {
                    if (_DB_PingBiao_Eval_QuFeiCheck == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_QuFeiCheck");
                        if (uType != null)
                            _DB_PingBiao_Eval_QuFeiCheck = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_QuFeiCheck == null)
                            _DB_PingBiao_Eval_QuFeiCheck = new Eco.DB_PingBiao_Eval_QuFeiCheck();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_QuFeiCheck);
                    }
                    return _DB_PingBiao_Eval_QuFeiCheck;
                }

                
            }
        }
        /// <summary>
        /// Cached arithmetic check module. Every category except "8" has its own class; "8" gets a
        /// fresh plain base instance on every read.
        /// </summary>
        QingBiaoBase _DB_PingBiao_Eval_MathErrors = null;
        /// <summary>
        /// 实现逻辑：数学性及规范性检查
        /// </summary>
        public QingBiaoBase DB_PingBiao_Eval_MathErrors
        {
            // Apart from DB_PingBiao_Eval_QingDanAccordCheck, this is the only property that gives
            // "4" and "3" built-in classes of their own.
            get
            {
                if (ProjectType == "1")
                {
                    if (_DB_PingBiao_Eval_MathErrors == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_MathErrors");
                        if (uType != null)
                            _DB_PingBiao_Eval_MathErrors = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_MathErrors == null)
                            _DB_PingBiao_Eval_MathErrors = new Eco.DB_PingBiao_Eval_MathErrors();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_MathErrors);
                    }
                    return _DB_PingBiao_Eval_MathErrors;
                }
                else if (ProjectType == "4")
                {
                    if (_DB_PingBiao_Eval_MathErrors == null)
                    {
                        // Category "4" gets the Eco_JT name here, with the built-in Eco_JT class
                        // as the fallback, and the result is cached.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_JT.DB_PingBiao_Eval_MathErrors");
                        if (uType != null)
                            _DB_PingBiao_Eval_MathErrors = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_MathErrors == null)
                            _DB_PingBiao_Eval_MathErrors = new Eco_JT.DB_PingBiao_Eval_MathErrors();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_MathErrors);
                    }
                    return _DB_PingBiao_Eval_MathErrors;
                }
                else if (ProjectType == "3")
                {
                    if (_DB_PingBiao_Eval_MathErrors == null)
                    {
                        // Category "3" gets the Eco_SL name and the built-in Eco_SL class, and the
                        // result is cached.
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_SL.DB_PingBiao_Eval_MathErrors");
                        if (uType != null)
                            _DB_PingBiao_Eval_MathErrors = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_MathErrors == null)
                            _DB_PingBiao_Eval_MathErrors = new Eco_SL.DB_PingBiao_Eval_MathErrors();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_MathErrors);
                    }
                    return _DB_PingBiao_Eval_MathErrors;
                }
                else if (ProjectType == "8")
                {
                    // Not cached: every read creates and initialises a new base object.
                    QingBiaoBase oAClass = new QingBiaoBase();
                    QingBiaoFactoryInit(oAClass);
                    return oAClass;
                }
                else if (ProjectType == "5")
                {
                    if (_DB_PingBiao_Eval_MathErrors == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_MathErrors");
                        if (uType != null)
                            _DB_PingBiao_Eval_MathErrors = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_MathErrors == null)
                            _DB_PingBiao_Eval_MathErrors = new Eco_TD.DB_PingBiao_Eval_MathErrors();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_MathErrors);
                    }
                    return _DB_PingBiao_Eval_MathErrors;
                }
                else if (ProjectType == "2")
                {
                    if (_DB_PingBiao_Eval_MathErrors == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.CynoVio.DB_PingBiao_Eval_MathErrors");
                        if (uType != null)
                            _DB_PingBiao_Eval_MathErrors = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_MathErrors == null)
                            _DB_PingBiao_Eval_MathErrors = new CynoVio.DB_PingBiao_Eval_MathErrors();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_MathErrors);
                    }
                    return _DB_PingBiao_Eval_MathErrors;
                }
                else
                {
                    if (_DB_PingBiao_Eval_MathErrors == null)
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_MathErrors");
                        if (uType != null)
                            _DB_PingBiao_Eval_MathErrors = Activator.CreateInstance(uType) as QingBiaoBase;
                        if (_DB_PingBiao_Eval_MathErrors == null)
                            _DB_PingBiao_Eval_MathErrors = new Eco.DB_PingBiao_Eval_MathErrors();
                        QingBiaoFactoryInit(_DB_PingBiao_Eval_MathErrors);
                    }
                    return _DB_PingBiao_Eval_MathErrors;
                }
            }
        }

        /// <summary>
        /// 实现逻辑：外部方法
        /// </summary>
        Eco.DB_PingBiao_Eval_ExternCheck _DB_PingBiao_Eval_ExternCheck = null;
        /// <summary>
        /// 实现逻辑：外部方法
        /// </summary>
        public Eco.DB_PingBiao_Eval_ExternCheck DB_PingBiao_Eval_ExternCheck
        {
            // One cache serves every code here, because the same Eco type is built whatever the
            // ProjectType.
            get
            {
                // Unlike the other properties, the cache test comes first and the property is
                // typed as the Eco class. Every category therefore ends up with an Eco
                // implementation.
                if (_DB_PingBiao_Eval_ExternCheck == null)
                {
                    // Only ProjectType "1" looks in the add-on library. All other types always get
                    // the built-in Eco class.
                    if (ProjectType == "1")
                    {
                        Type uType = GetOutDllType("Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_ExternCheck");
                        // The cast to the Eco class means an external type must derive from it to
                        // be used.
                        if (uType != null)
                            _DB_PingBiao_Eval_ExternCheck = Activator.CreateInstance(uType) as Eco.DB_PingBiao_Eval_ExternCheck;
                    }
                    // Reached on the first read for every code other than "1". For "1" it is
                    // reached when the library has no type of this name, or has one that does not
                    // derive from the Eco class.
                    if (_DB_PingBiao_Eval_ExternCheck == null)
                        _DB_PingBiao_Eval_ExternCheck = new Eco.DB_PingBiao_Eval_ExternCheck();
                    // The Eco class is passed where a QingBiaoBase is expected, so it is a
                    // QingBiaoBase subclass and receives the same configs, factory reference and
                    // Init call as the other modules.
                    QingBiaoFactoryInit(_DB_PingBiao_Eval_ExternCheck);
                }
                // Every later read returns this same instance, whichever category the factory
                // serves.
                return _DB_PingBiao_Eval_ExternCheck;
              
            }
        }

        /// <summary>
        /// Gives a module everything it needs before first use. The config objects and the factory
        /// itself are assigned before Init is called, so Init can rely on them. Every module,
        /// cached or throwaway, goes through this.
        /// </summary>
        void QingBiaoFactoryInit(QingBiaoBase o)
        {
            // All five configs are handed over, not only the one matching ProjectType, so any
            // module can read any of them.
            o.QingBiaoCfg = QingBiaoCfg;
            o.QingBiaoCfgJT = QingBiaoCfgJT;
            o.QingBiaoCfgSL = QingBiaoCfgSL;
            o.QingBiaoCfgTL = QingBiaoCfgTL;
            o.QingBiaoCfgTD = QingBiaoCfgTD;
            // This reference lets a module reach the factory's public properties, and through them
            // the other modules of the same factory.
            o.QingBiaoFactory = this;
            // This is the same DQInfo string the constructors gave to the configs.
            o.DQInfo = DQInfo;
            // Runs last so the module's Init sees the configs, DQInfo and this factory already
            // set.
            o.Init(BiaoDuanGuid, db, conn);
        }


    }
}
