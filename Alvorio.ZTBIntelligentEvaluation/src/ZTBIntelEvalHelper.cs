/*
 * Sets up one evaluation session in the constructor. It stores the caller's identity and
 * environment in the global cache and creates a new working folder under the startup path, named
 * by user and a fresh section GUID. It then writes the embedded database into that folder, opens a
 * SQLite connection and seeds one section row and one bidder row. The same ids are copied to
 * PingBiao_ParamManage before ZTBFileIntelEval and TBPriceCalculation are built with this helper.
 * The properties expose the connection and those two objects.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Model;
using System;
using System.IO;
using System.Linq;

namespace Alvorio.ZTBIntelligentEvaluation
{
    /// <summary>
    /// 智能评标辅助类
    /// </summary>
    public class ZTBIntelEvalHelper
    {
        /// <summary>
        /// Assigned only in the constructor; every later query goes through this connection.
        /// </summary>
        protected readonly DataBase.DBOperateBase _dbOptBase;
        protected readonly ZTBFileIntelEval zTBFileIntelEval;
        protected readonly TBPriceCalculation tBPriceCalculation;

        public ZTBIntelEvalHelper(string userGuid, string userName, string ipAddress, string ipAreaName, string osVersion, string softwareVersion, string mac, string areaCode, string appStartupPath)
        {
            // Later steps read UserGuid and AppStartupPath back from the cache to build paths, so
            // these assignments must come first.
            ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid = userGuid;
            ZTBIntelligentEvaluationGlobalCache.Instance.UserName = userName;
            ZTBIntelligentEvaluationGlobalCache.Instance.IPAddress = ipAddress;
            ZTBIntelligentEvaluationGlobalCache.Instance.IPAreaName = ipAreaName;
            ZTBIntelligentEvaluationGlobalCache.Instance.OSVersion = osVersion;
            ZTBIntelligentEvaluationGlobalCache.Instance.SoftwareVersion = softwareVersion;
            ZTBIntelligentEvaluationGlobalCache.Instance.Mac = mac;
            ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = areaCode;
            ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath = appStartupPath;

            // Up to three fresh GUIDs are tried to get a session folder that does not exist yet.
            int maxTries = 3;
            for (int i = 1; i <= maxTries; i++)
            {
                ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid = Guid.NewGuid().ToString();
                ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath = string.Concat(new string[]
                {
                    ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath,
                    "\\ZTBIntelEvalTemp\\",
                    ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid,
                    "\\",
                    ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid
                });
                if (Directory.Exists(ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath) && i != maxTries)
                {
                    continue;
                }
                Directory.CreateDirectory(ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath);
                break;
            }

            // The database folder is the session folder; GetConnectionString adds AlvoRioZJDB.db.
            ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath = ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath;
            string sDBFile = ZTBIntelligentEvaluationGlobalCache.Instance.DBSourceFilePath + "\\AlvoRioZJDB.db";
            if (File.Exists(sDBFile))
            {
                File.Delete(sDBFile);
            }
            // Any earlier file is removed and the embedded db2 resource is written in its place,
            // so each session starts from the same database content.
            File.WriteAllBytes(sDBFile, Properties.Resources.db2);
            //要创建标段文件和信披和投标人的信息
            _dbOptBase = new DataBase.DBOperateBase(ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString(), Common.ClmSpace.ProviderType.Sqlite);

            // The importer reads the section, its bidder and the client folder from PingBiao_ParamManage.
            Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.DanWeiGuid = ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid;
            Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.DanWeiName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName;
            Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.ClientFilesDirPath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath;

            // Built after _dbOptBase and PingBiao_ParamManage are set, so the helper they receive
            // already has a connection and section ids.
            zTBFileIntelEval = new ZTBFileIntelEval(this);
            tBPriceCalculation = new TBPriceCalculation(this);

            #region 创建标段文件
            // The section row reuses the cached BiaoDuanGuid, so it matches the folder name and
            // PingBiao_ParamManage.
            DataBase.DBEntity.PingBiao_BiaoDuan _pingBiaoBidding = new DataBase.DBEntity.PingBiao_BiaoDuan();
            _pingBiaoBidding.RowGuid = Guid.NewGuid().ToString();
            _pingBiaoBidding.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            // The name is the user name, an underscore and the section GUID; KaiBiaoDate is
            // today's date as yyyy-MM-dd.
            _pingBiaoBidding.BiaoDuanName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName + "_" + ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            _pingBiaoBidding.KaiBiaoDate = DateTime.Now.ToString("yyyy-MM-dd");
            _pingBiaoBidding.Insert(_dbOptBase);
            #endregion

            // Registers the calling user as the bidder of that section, with UserGuid and UserName
            // used as DanWeiGuid and DanWeiName.
            DataBase.DBEntity.PingBiao_KaiBiaoTouBiao KaiBiaoTouBiao = new DataBase.DBEntity.PingBiao_KaiBiaoTouBiao();
            KaiBiaoTouBiao.RowGuid = Guid.NewGuid().ToString();
            KaiBiaoTouBiao.BiaoDuanGuid = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            KaiBiaoTouBiao.DanWeiGuid = ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid;
            KaiBiaoTouBiao.DanWeiName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName;
            KaiBiaoTouBiao.UseToolName = ZTBIntelligentEvaluationGlobalCache.Instance.UserName;
            KaiBiaoTouBiao.Insert(_dbOptBase);
        }
        /// <summary>
        /// DataBase.DBOperateBase 对象
        /// </summary>
        public DataBase.DBOperateBase DBOptBase
        {
            // Null only if the constructor failed; otherwise the session's connection.
            get { return _dbOptBase; }
        }

        /// <summary>
        /// ZTBFileIntelEval 对象
        /// </summary>
        public ZTBFileIntelEval ZTBFileIntelEvalModel
        {
            get { return zTBFileIntelEval; }
        }

        /// <summary>
        /// TBPriceCalculation 对象
        /// </summary>
        public TBPriceCalculation TBPriceCalculationModel
        {
            get { return tBPriceCalculation; }
        }
    }
}
