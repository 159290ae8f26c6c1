/*
 * Runs bid-data checks and helper queries for one bidding section through a shared Enterprise
 * Library Database and a supplied DbConnection. Init must come first: it stores the section GUID,
 * database and connection, and turns values read from QingBiaoCfg into string properties, most of
 * them "AND ..." SQL filter fragments. The Execute helpers bind their commands to that connection,
 * while the parameterised lookups run through the Database alone; provider checks choose between
 * SQL variants and save paths. CheckItem walks the section's bidders and then the cached unit
 * projects, handing each pair to an overridable per-project hook. Load_ResourceCaiLiaoPrice
 * gathers quoted resource prices from XML blobs into nested dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;

using System.Xml;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.IO;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Data.OracleClient;
namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Holds one section's context (GUID, Database, connection, configuration objects) plus the
    /// lookups the check methods share; the unit-project cache lives as long as the instance, so
    /// reusing an instance for another section keeps the first section's unit projects.
    /// </summary>
    public class QingBiaoBase
    {
        /// <summary>
        /// Ticks per second of the performance counter, shared by all instances because it is
        /// static; it stays 0 until GetStartTick first reads it, and GetSpanSecond divides by it.
        /// </summary>
        private static long freq = 0;
        public DataView TBResourceDv_Jgcl;

        /// <summary>
        /// Both imports bind Win32 functions from Kernel32, so the timing helpers work only on
        /// Windows; each writes its result through the ref argument and returns whether the call
        /// succeeded, a result the callers here do not inspect.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(ref long count);
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(ref long fre);
        /// <summary>
        /// Set to "" by the constructor, so DQInfo reads the DQInfo app setting until a non-empty
        /// value is assigned.
        /// </summary>
        string _DQInfo;
        [Description("个性化子地区代号， 与评标系统、工具中一至，一般为市级单位")]
        public string DQInfo
        {
            get
            {
                // An empty or null local value falls back to the DQInfo app setting, so an empty
                // assignment restores the configured default.
                if (string.IsNullOrEmpty(_DQInfo))
                {
                    // AppSettings returns null for a missing key, so DQInfo itself can be null
                    // when nothing is assigned and the setting is absent.
                    return ConfigurationManager.AppSettings["DQInfo"];
                }
                return _DQInfo;
            }
            set
            {
                _DQInfo = value;
            }
        }

        /// <summary>
        /// Section GUID stored by Init; the PBJCalcType, Zgj and Zlje getters read it, whereas the
        /// CheckItem, Select and price-loading methods take their own BiaoDuanGuid argument and do
        /// not read this one.
        /// </summary>
        string _BiaoDuanGuid;
        public string BiaoDuanGuid
        {
            get { return _BiaoDuanGuid; }
            set { _BiaoDuanGuid = value; }
        }
        /// <summary>
        /// Unit projects cached by the three-argument CheckItem; null means not yet loaded, and
        /// being protected lets a subclass set it back to null to force a reload.
        /// </summary>
        protected DataView DanWeiGCNODv;
        protected DataView DXGCDv;

        /// <summary>
        /// Database used to build every command, to read the provider factory for IsSqlite and
        /// IsOracle, and to run the parameterised lookups on its own connection.
        /// </summary>
        Database _Db;
        public Database Db
        {
            get { return _Db; }
            set { _Db = value; }
        }
        /// <summary>
        /// Connection that ExecuteDataView, ExecuteToString, ExecuteToInt, ExecuteNonQuery and the
        /// save paths bind their commands to; its runtime type selects the save path and the OLE DB
        /// reading path, and the reader and transaction paths need it open.
        /// </summary>
        DbConnection _Connection;
        public DbConnection Connection
        {
            get { return _Connection; }
            set { _Connection = value; }
        }
        /// <summary>
        /// 项目库连接串: the connection string of the project database the checks run on.
        /// </summary>
        public string Connection_Project
        {
            // Throws NullReferenceException when read before Init has set Connection.
            get { return Connection.ConnectionString; }
        }
        /// <summary>
        /// This and the following string settings stay null until Init runs; after Init each holds
        /// either a filter fragment, a bare configured value, or "".
        /// </summary>
        string _PBOtherItemZLConfig;
        public string PBOtherItemZLConfig
        {
            get { return _PBOtherItemZLConfig; }
            set { _PBOtherItemZLConfig = value; }
        }
        string _PBOtherItemZYConfig;
        public string PBOtherItemZYConfig
        {
            get { return _PBOtherItemZYConfig; }
            set { _PBOtherItemZYConfig = value; }
        }
        string _JscwXMQDHJErrorConfig;
        public string JscwXMQDHJErrorConfig
        {
            get { return _JscwXMQDHJErrorConfig; }
            set { _JscwXMQDHJErrorConfig = value; }
        }
        string _JscwCSXMQDJJHJErrorConfig1;
        public string JscwCSXMQDJJHJErrorConfig1
        {
            get { return _JscwCSXMQDJJHJErrorConfig1; }
            set { _JscwCSXMQDJJHJErrorConfig1 = value; }
        }
        string _JscwCSXMQDJJHJErrorConfig2;
        public string JscwCSXMQDJJHJErrorConfig2
        {
            get { return _JscwCSXMQDJJHJErrorConfig2; }
            set { _JscwCSXMQDJJHJErrorConfig2 = value; }
        }

        string _JscwQTXMHJErrorConfig1;
        public string JscwQTXMHJErrorConfig1
        {
            get { return _JscwQTXMHJErrorConfig1; }
            set { _JscwQTXMHJErrorConfig1 = value; }
        }

        string _JscwQTXMHJErrorConfig2;
        public string JscwQTXMHJErrorConfig2
        {
            get { return _JscwQTXMHJErrorConfig2; }
            set { _JscwQTXMHJErrorConfig2 = value; }
        }
        string _JscwJRGRGErrorConfig1;
        public string JscwJRGRGErrorConfig1
        {
            get { return _JscwJRGRGErrorConfig1; }
            set { _JscwJRGRGErrorConfig1 = value; }
        }
        string _JscwJRGRGErrorConfig2;
        public string JscwJRGRGErrorConfig2
        {
            get { return _JscwJRGRGErrorConfig2; }
            set { _JscwJRGRGErrorConfig2 = value; }
        }

        string _JscwJRGCLErrorConfig1;
        public string JscwJRGCLErrorConfig1
        {
            get { return _JscwJRGCLErrorConfig1; }
            set { _JscwJRGCLErrorConfig1 = value; }
        }

        string _JscwJRGCLErrorConfig2;
        public string JscwJRGCLErrorConfig2
        {
            get { return _JscwJRGCLErrorConfig2; }
            set { _JscwJRGCLErrorConfig2 = value; }
        }
        string _JscwJRGJXErrorConfig1;
        public string JscwJRGJXErrorConfig1
        {
            get { return _JscwJRGJXErrorConfig1; }
            set { _JscwJRGJXErrorConfig1 = value; }
        }
        string _JscwJRGJXErrorConfig2;
        public string JscwJRGJXErrorConfig2
        {
            get { return _JscwJRGJXErrorConfig2; }
            set { _JscwJRGJXErrorConfig2 = value; }
        }
        string _JscwJRGXMFYZJErrorConfig1;
        public string JscwJRGXMFYZJErrorConfig1
        {
            get { return _JscwJRGXMFYZJErrorConfig1; }
            set { _JscwJRGXMFYZJErrorConfig1 = value; }
        }

        string _JscwJRGXMFYZJErrorConfig2;
        public string JscwJRGXMFYZJErrorConfig2
        {
            get { return _JscwJRGXMFYZJErrorConfig2; }
            set { _JscwJRGXMFYZJErrorConfig2 = value; }
        }
        string _JscwZCBFUFXMQDJJBErrorConfig;
        public string JscwZCBFUFXMQDJJBErrorConfig
        {
            get { return _JscwZCBFUFXMQDJJBErrorConfig; }
            set { _JscwZCBFUFXMQDJJBErrorConfig = value; }
        }
        //单位工程总价
        string _JscwDwgczjConfig1;
        public string JscwDwgczjConfig1
        {
            get { return _JscwDwgczjConfig1; }
            set { _JscwDwgczjConfig1 = value; }
        }

        string _JscwDwgczjConfig2;
        public string JscwDwgczjConfig2
        {
            get { return _JscwDwgczjConfig2; }
            set { _JscwDwgczjConfig2 = value; }
        }
        string _JscwCSXM1JEConfig;
        public string JscwCSXM1JEConfig
        {
            get { return _JscwCSXM1JEConfig; }
            set { _JscwCSXM1JEConfig = value; }
        }
        /// <summary>
        /// Init calls this object's lookup methods without a null check, so it must be assigned
        /// before Init.
        /// </summary>
        QingBiaoConfig _QingBiaoCfg;
        public QingBiaoConfig QingBiaoCfg
        {
            get { return _QingBiaoCfg; }
            set { _QingBiaoCfg = value; }
        }

        /// <summary>
        /// Init reads only QingBiaoCfg; this and the other configuration holders below, along with
        /// QingBiaoFactory, are just stored here for callers and subclasses.
        /// </summary>
        QingBiaoConfigJT _QingBiaoCfgJT;
        public QingBiaoConfigJT QingBiaoCfgJT
        {
            get { return _QingBiaoCfgJT; }
            set { _QingBiaoCfgJT = value; }
        }

        QingBiaoConfigSL _QingBiaoCfgSL;
        public QingBiaoConfigSL QingBiaoCfgSL
        {
            get { return _QingBiaoCfgSL; }
            set { _QingBiaoCfgSL = value; }
        }

        QingBiaoConfigTL _QingBiaoCfgTL;
        public QingBiaoConfigTL QingBiaoCfgTL
        {
            get { return _QingBiaoCfgTL; }
            set { _QingBiaoCfgTL = value; }
        }

        QingBiaoConfigTD _QingBiaoCfgTD;
        public QingBiaoConfigTD QingBiaoCfgTD
        {
            get { return _QingBiaoCfgTD; }
            set { _QingBiaoCfgTD = value; }
        }
        QingBiaoFactory _QingBiaoFactory;
        public QingBiaoFactory QingBiaoFactory
        {
            set { _QingBiaoFactory = value; }
            get { return _QingBiaoFactory; }
        }
        string _JscwGCZZJConfig;
        public string JscwGCZZJConfig
        {
            set { _JscwGCZZJConfig = value; }
            get { return _JscwGCZZJConfig; }
        }

        /// <summary>
        /// Binds the instance to a section and builds the filter settings. Each configuration
        /// lookup is made twice, once to test it against "" and once to build the value, so a
        /// lookup that answers differently on the two calls yields a mismatched setting. Example:
        /// if QtxmZLJEErrorConfig("PBOtherItemZLConfig") returns "1", PBOtherItemZLConfig becomes
        /// "AND A.PBOtherItemZLConfig='1'". A null result is not equal to "", so it produces a
        /// fragment ending in "=''" rather than an empty setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Init(string BiaoDuanGuid, Database db, DbConnection conn)
        {
            // The parameter has the same name as the property, so "this." is needed to reach the
            // property setter.
            this.BiaoDuanGuid = BiaoDuanGuid;
            Db = db;
            Connection = conn;
            // Each filter below is either a ready-made SQL fragment beginning with "AND
            // A.<name>='<value>'" or an empty string, so callers can append it to a WHERE clause
            // unconditionally. The configured value is pasted in without quote escaping, so a
            // value containing a single quote breaks the resulting SQL.
            if (QingBiaoCfg.QtxmZLJEErrorConfig("PBOtherItemZLConfig") != "")
                this.PBOtherItemZLConfig = "AND A.PBOtherItemZLConfig='" + QingBiaoCfg.QtxmZLJEErrorConfig("PBOtherItemZLConfig") + "'";
            else
                this.PBOtherItemZLConfig = "";

            // The ZY filter reads a different lookup method, QtxmZYGCZGJErrorConfig, but follows
            // the same fragment-or-empty pattern as the ZL filter above.
            if (QingBiaoCfg.QtxmZYGCZGJErrorConfig("PBOtherItemZYConfig") != "")
                this.PBOtherItemZYConfig = "AND A.PBOtherItemZYConfig='" + QingBiaoCfg.QtxmZYGCZGJErrorConfig("PBOtherItemZYConfig") + "'";
            else
                this.PBOtherItemZYConfig = "";
            // Unlike the neighbouring settings, this one stores the bare configured value and not
            // an "AND ..." fragment; callers must wrap it themselves.
            if (QingBiaoCfg.JscwXMQDHJErrorConfig("JscwXMQDHJErrorConfig") != "")
                this.JscwXMQDHJErrorConfig = QingBiaoCfg.JscwXMQDHJErrorConfig("JscwXMQDHJErrorConfig")
                ;
            else
                this.JscwXMQDHJErrorConfig = "";

            // Here "1" holds the fragment over column A.JscwCSXMQDJJHJErrorConfig1; its "2"
            // counterpart below is built from the same lookup.
            if (QingBiaoCfg.JscwCSXMQDJJHJErrorConfig("JscwCSXMQDJJHJErrorConfig") != "")
                this.JscwCSXMQDJJHJErrorConfig1 = "AND A.JscwCSXMQDJJHJErrorConfig1='" + QingBiaoCfg.JscwCSXMQDJJHJErrorConfig("JscwCSXMQDJJHJErrorConfig") + "'";
            else
                this.JscwCSXMQDJJHJErrorConfig1 = "";

            // The "2" variant of this setting keeps the bare value, while the "1" variant above
            // keeps the "AND ..." fragment built from the same configured value.
            if (QingBiaoCfg.JscwCSXMQDJJHJErrorConfig("JscwCSXMQDJJHJErrorConfig") != "")
                this.JscwCSXMQDJJHJErrorConfig2 = QingBiaoCfg.JscwCSXMQDJJHJErrorConfig("JscwCSXMQDJJHJErrorConfig")
                ;
            else
                this.JscwCSXMQDJJHJErrorConfig2 = "";

            // Same pattern for the other-items total: "1" becomes "AND
            // A.JscwQTXMHJErrorConfig1='<value>'" when the lookup is non-empty.
            if (QingBiaoCfg.JscwQTXMHJErrorConfig("JscwQTXMHJErrorConfig") != "")
                this.JscwQTXMHJErrorConfig1 = "AND A.JscwQTXMHJErrorConfig1='" + QingBiaoCfg.JscwQTXMHJErrorConfig("JscwQTXMHJErrorConfig") + "'";
            else
                this.JscwQTXMHJErrorConfig1 = "";


            // As with the measures setting, "1" holds the SQL fragment and "2" holds the bare
            // value for the same configured key.
            if (QingBiaoCfg.JscwQTXMHJErrorConfig("JscwQTXMHJErrorConfig") != "")
                this.JscwQTXMHJErrorConfig2 = QingBiaoCfg.JscwQTXMHJErrorConfig("JscwQTXMHJErrorConfig")
                    ;
            else
                this.JscwQTXMHJErrorConfig2 = "";

            // Example: a configured value of "X" gives "AND A.JscwJRGRGErrorConfig1='X'" here and,
            // below, "AND A.JscwJRGRGErrorConfig2='X'".
            if (QingBiaoCfg.JscwJRGRGErrorConfig("JscwJRGRGErrorConfig") != "")
                this.JscwJRGRGErrorConfig1 = "AND A.JscwJRGRGErrorConfig1='" + QingBiaoCfg.JscwJRGRGErrorConfig("JscwJRGRGErrorConfig") + "'";
            else
                this.JscwJRGRGErrorConfig1 = "";

            // For the JRG settings from here on, both "1" and "2" are SQL fragments over the same
            // value, differing only in the column they test.
            if (QingBiaoCfg.JscwJRGRGErrorConfig("JscwJRGRGErrorConfig") != "")
                this.JscwJRGRGErrorConfig2 = "AND A.JscwJRGRGErrorConfig2='" + QingBiaoCfg.JscwJRGRGErrorConfig("JscwJRGRGErrorConfig") + "'";
            else
                this.JscwJRGRGErrorConfig2 = "";

            if (QingBiaoCfg.JscwJRGCLErrorConfig("JscwJRGCLErrorConfig") != "")
                this.JscwJRGCLErrorConfig1 = "AND A.JscwJRGCLErrorConfig1='" + QingBiaoCfg.JscwJRGCLErrorConfig("JscwJRGCLErrorConfig") + "'";
            else
                this.JscwJRGCLErrorConfig1 = "";

            if (QingBiaoCfg.JscwJRGCLErrorConfig("JscwJRGCLErrorConfig") != "")
                this.JscwJRGCLErrorConfig2 = "AND A.JscwJRGCLErrorConfig2='" + QingBiaoCfg.JscwJRGCLErrorConfig("JscwJRGCLErrorConfig") + "'";
            else
                this.JscwJRGCLErrorConfig2 = "";

            if (QingBiaoCfg.JscwJRGJXErrorConfig("JscwJRGJXErrorConfig") != "")
                this.JscwJRGJXErrorConfig1 = "AND A.JscwJRGJXErrorConfig1='" + QingBiaoCfg.JscwJRGJXErrorConfig("JscwJRGJXErrorConfig") + "'";
            else
                this.JscwJRGJXErrorConfig1 = "";

            if (QingBiaoCfg.JscwJRGJXErrorConfig("JscwJRGJXErrorConfig") != "")
                this.JscwJRGJXErrorConfig2 = "AND A.JscwJRGJXErrorConfig2='" + QingBiaoCfg.JscwJRGJXErrorConfig("JscwJRGJXErrorConfig") + "'";
            else
                this.JscwJRGJXErrorConfig2 = "";

            if (QingBiaoCfg.JscwJRGXMFYZJErrorConfig("JscwJRGXMFYZJErrorConfig") != "")
                this.JscwJRGXMFYZJErrorConfig1 = "AND A.JscwJRGXMFYZJErrorConfig1='" + QingBiaoCfg.JscwJRGXMFYZJErrorConfig("JscwJRGXMFYZJErrorConfig") + "'";
            else
                this.JscwJRGXMFYZJErrorConfig1 = "";

            if (QingBiaoCfg.JscwJRGXMFYZJErrorConfig("JscwJRGXMFYZJErrorConfig") != "")
                this.JscwJRGXMFYZJErrorConfig2 = "AND A.JscwJRGXMFYZJErrorConfig2='" + QingBiaoCfg.JscwJRGXMFYZJErrorConfig("JscwJRGXMFYZJErrorConfig") + "'";
            else
                this.JscwJRGXMFYZJErrorConfig2 = "";

            // A single setting with no "1"/"2" pair; the fragment tests column
            // A.JscwZCBFUFXMQDJJBErrorConfig.
            if (QingBiaoCfg.JscwZCBFUFXMQDJJBErrorConfig("JscwZCBFUFXMQDJJBErrorConfig") != "")
                this.JscwZCBFUFXMQDJJBErrorConfig = "AND A.JscwZCBFUFXMQDJJBErrorConfig='" + QingBiaoCfg.JscwZCBFUFXMQDJJBErrorConfig("JscwZCBFUFXMQDJJBErrorConfig") + "'";
            else
                this.JscwZCBFUFXMQDJJBErrorConfig = "";
            //单位工程总价
            if (QingBiaoCfg.JscwDwgczjConfig("JscwDwgczjConfig") != "")
                this.JscwDwgczjConfig1 = "AND (A.JscwDwgczjConfig1='" + QingBiaoCfg.JscwDwgczjConfig("JscwDwgczjConfig") + "')";
            else
                this.JscwDwgczjConfig1 = "";

            // These two fragments wrap their condition in parentheses, e.g. "AND
            // (A.JscwDwgczjConfig2='X')", which reads the same as the unwrapped form when appended
            // after other AND conditions.
            if (QingBiaoCfg.JscwDwgczjConfig("JscwDwgczjConfig") != "")
                this.JscwDwgczjConfig2 = "AND (A.JscwDwgczjConfig2='" + QingBiaoCfg.JscwDwgczjConfig("JscwDwgczjConfig") + "')";
            else
                this.JscwDwgczjConfig2 = "";


            // One setting with no parentheses: a value "X" gives "AND A.JscwGCZZJConfig='X'".
            if (QingBiaoCfg.JscwGCZZJConfig("JscwGCZZJConfig") != "")
                this.JscwGCZZJConfig = "AND A.JscwGCZZJConfig='" + QingBiaoCfg.JscwGCZZJConfig("JscwGCZZJConfig") + "'";
            else
                this.JscwGCZZJConfig = "";

            // The fragment has a space before the closing parenthesis, e.g. "AND
            // (A.JscwCSXM1JEConfig='X' )", which SQL treats the same as without it.
            if (QingBiaoCfg.JscwCSXM1JEConfig("JscwCSXM1JEConfig") != "")
                this.JscwCSXM1JEConfig = "AND (A.JscwCSXM1JEConfig='" + QingBiaoCfg.JscwCSXM1JEConfig("JscwCSXM1JEConfig") + "' )";
            else
                this.JscwCSXM1JEConfig = "";
        }
        /// <summary>
        /// Requires Db to be set, as Init does. The check relies on the factory's ToString
        /// returning its full type name, which is what object.ToString gives unless the factory
        /// overrides it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSqlite()
        {
            // Provider detection compares type names as strings, so a renamed or wrapped factory
            // will not be recognised.
            if (Db.DbProviderFactory.ToString() == "System.Data.SQLite.SQLiteFactory")
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The expected name is a nested type, with "+" separating it from its outer class, so only
        /// that Enterprise Library factory is recognised; a provider factory used on its own
        /// reports a different name and this returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOracle()
        {
            if (Db.DbProviderFactory.ToString() == "Microsoft.Practices.EnterpriseLibrary.Data.OracleDatabase+OracleProviderFactory")
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Unlike the two checks above, this reads Connection and not Db, and ToLower makes the
        /// match case-insensitive, so mixed-case provider names in the connection string still
        /// match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAccess()
        {
            // Access is detected by the Jet OLE DB provider name in the connection string; ACE
            // connection strings do not match.
            return Connection.ConnectionString.ToLower().Contains("microsoft.jet.oledb");
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal; null stays null
        /// and concatenates as an empty string.
        /// </summary>
        private static string SqlValue(string value)
        {
            if (value == null)
                return null;
            // Example: a'b becomes a''b, which SQL reads back as the literal a'b inside quotes.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Runs the SQL on the shared Connection and returns a view over the result. OLE DB
        /// connections are recognised by the connection's short type name; every other provider
        /// goes through Db.ExecuteDataView with the command already bound to Connection. The OLE DB
        /// path needs Connection open, since ExecuteReader requires an open connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView ExecuteDataView(string strSQL)
        {
            DbCommand cmd = Db.GetSqlStringCommand(strSQL);
            cmd.Connection = Connection;
            // A timeout of 0 means the command waits indefinitely.
            cmd.CommandTimeout = 0;
            // OLE DB results are copied by hand, taking the column types from the provider type
            // names. Unknown type names become string columns unless the provider reports binary
            // data, which assumes every other value of such a column is convertible to a string.
            if (Connection.GetType().Name.Equals("OleDbConnection"))
            {
                DataTable dt = new DataTable();
                DbDataReader reader = cmd.ExecuteReader();
                int fCount = reader.FieldCount;
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    DataColumn dc = new DataColumn();
                    dc.ColumnName = reader.GetName(i);
                    string dataType = reader.GetDataTypeName(i);
                    // The names are matched with exact case, so "Int" matches but "INT" or "int"
                    // falls to the last branch. Examples: "VARCHAR2" gives string, "NUMBER" and
                    // "REAL" give double, "BLOB" gives byte[].
                    if (dataType.Equals("VARCHAR") || dataType.Equals("VARCHAR2"))
                    {
                        dc.DataType = typeof(string);
                    }
                    else if (dataType.Equals("Int"))
                    {
                        dc.DataType = typeof(int);
                    }
                    else if (dataType.Equals("REAL"))
                    {
                        dc.DataType = typeof(double);
                    }
                    else if (dataType.Equals("BLOB"))
                    {
                        dc.DataType = typeof(byte[]);
                    }
                    else if (dataType.Equals("NUMBER"))
                    {
                        dc.DataType = typeof(double);
                    }
                    else
                    {
                        dc.DataType = reader.GetFieldType(i) == typeof(byte[]) ? typeof(byte[]) : typeof(string);
                    }
                    dt.Columns.Add(dc);
                }
                // Values are copied by position, so column i of the row receives field i of the
                // reader; database nulls arrive as DBNull, which a DataRow accepts for any column
                // type.
                while (reader.Read())
                {
                    DataRow dr = dt.NewRow();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dr[i] = reader.GetValue(i);
                    }
                    dt.Rows.Add(dr);
                }
                // Closing the reader releases it from the shared connection before the view is
                // returned.
                reader.Close();
                // AcceptChanges moves every added row to Unchanged, so the table reports no
                // pending changes, like a result loaded by an adapter.
                dt.AcceptChanges();
                return dt.DefaultView;
            }
            else
            {
                return Db.ExecuteDataView(cmd);
            }
        }

        /// <summary>
        /// Returns the first column of the first row as text, or "" when the query returns no rows.
        /// Example: a count query over 3 rows gives "3", which is how Load_ResourceCaiLiaoPrice can
        /// compare its count with the string "0".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExecuteToString(string strSQL)
        {
            string strReturn = "";
            DbCommand cmd = Db.GetSqlStringCommand(strSQL);
            cmd.Connection = Connection;
            cmd.CommandTimeout = 0;
            // A null result gives an empty string; DBNull also gives an empty string through
            // ToString.
            object val = cmd.ExecuteScalar();
            if (val != null)
            {
                strReturn = val.ToString();
            }
            return strReturn;
        }
        /// <summary>
        /// Example: a scalar of 12 gives 12, while "12.5", a value beyond Int32's range or text
        /// such as "abc" fails TryParse and leaves 0, the same result as a real zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteToInt(string strSQL)
        {
            int iReturn = 0;
            DbCommand cmd = Db.GetSqlStringCommand(strSQL);
            cmd.Connection = Connection;
            cmd.CommandTimeout = 0;
            // A null or non-integer result yields 0; DBNull also gives 0 because its text is
            // empty.
            object val = cmd.ExecuteScalar();
            if (val != null)
            {
                Int32.TryParse(val.ToString(), out iReturn);
            }
            return iReturn;
        }
        /// <summary>
        /// The affected-row count returned by the provider is discarded; failures surface only as
        /// exceptions from the provider.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteNonQuery(string strSQL)
        {
            DbCommand cmd = Db.GetSqlStringCommand(strSQL);
            cmd.Connection = Connection;
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns an empty DataTable whose columns are the requested fields, in a shape that can
        /// be filled and passed with the same field list to ExecDBSaveTable_SqlBulkCopy. Both
        /// queries run through Db rather than the shared Connection, and tableName and fieldList
        /// are placed in the SQL as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable BeginInsert(string tableName, string fieldList)
        {
            // The schema is read with a query that matches no rows, so only the column set is
            // returned. A field name not present in the table makes the Columns lookup return
            // null, and taking its ColumnName then throws.
            Db.CreateConnection();
            DbCommand cmd = Db.GetSqlStringCommand("select * from " + tableName + " where 1<>1");
            cmd.CommandTimeout = 0;
            // The list is split on commas without trimming, so "a, b" looks up " b", which matches
            // no column name.
            String[] fieldsList = fieldList.Split(',');
            string list = "";
            DataTable schema = Db.ExecuteDataSet(cmd).Tables[0];
            foreach (string field in fieldsList)
            {
                list += schema.Columns[field].ColumnName + ",";
            }
            // The second query selects just the requested fields, so the returned empty table has
            // exactly those columns, in the table's own spelling of their names.
            list = list.TrimEnd(',');
            // Example: fieldList "id,name" on table T whose columns are spelled "id" and "Name"
            // gives "select id,Name from T   where 1<>1", because the column lookup falls back to
            // a case-insensitive match.
            cmd = Db.GetSqlStringCommand("select " + list + " from " + tableName + "   where 1<>1");
            cmd.CommandTimeout = 0;
            return Db.ExecuteDataSet(cmd).Tables[0];
        }
        /// <summary>
        /// 使用自带的BulkCopy进行导入大数据表
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="tableName"></param>
        /// <param name="batchSize">一批次的大小</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecDBSaveTable_SqlBulkCopy(DataTable dtSource, string tableName, int batchSize, string fields)
        {
            // The bulk copy runs inside a TransactionScope, so rows are committed only if
            // WriteToServer finishes and Complete is reached. An empty or null table still
            // completes the scope without writing anything.
            if (Connection is System.Data.SqlClient.SqlConnection)
            {

                // Only a SqlConnection reaches this branch, so the cast to SqlConnection below
                // cannot fail.
                using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope())
                {
                    //bulk copy
                    using (var bulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)Connection))
                    {
                        //define table name
                        bulkCopy.DestinationTableName = tableName;
                        //one batch size
                        bulkCopy.BatchSize = 800;
                        // The whole copy is given 100 seconds before it times out, and rows go to
                        // the server in batches of 800 as set just above.
                        bulkCopy.BulkCopyTimeout = 100;
                        if (dtSource != null && dtSource.Rows.Count != 0)
                        {
                            // Columns are mapped by name, so each source column name must exist in
                            // the destination table.
                            for (int i = 0; i < dtSource.Columns.Count; i++)
                            {
                                // Example: a source column "Price" maps to destination "Price";
                                // mapping by name lets the source column order differ from the
                                // table's.
                                bulkCopy.ColumnMappings.Add(dtSource.Columns[i].ColumnName, dtSource.Columns[i].ColumnName);
                            }

                            try
                            {
                                bulkCopy.WriteToServer(dtSource);
                            }
                            catch (Exception ex)
                            {
                                // Rethrowing this way resets the exception's stack trace to this
                                // line.
                                throw ex;
                            }
                        }
                        ts.Complete();
                    }
                }

            }
            else if (Connection is System.Data.OleDb.OleDbConnection)
            {

                // This path uses an explicit transaction that is committed only after Update
                // succeeds. On failure it is neither rolled back nor disposed here.
                DbTransaction trans = Connection.BeginTransaction();
                // The select matches no rows; it exists so the command builder can read the schema
                // of the listed fields, which then form the INSERT column list.
                string cmdText = "select  " + fields + " from " + tableName + " where 1<>1";
                DbCommand selectCommand = Db.GetSqlStringCommand(cmdText);
                // Int32.MaxValue seconds, so in effect the command has no time limit.
                selectCommand.CommandTimeout = Int32.MaxValue;
                selectCommand.Transaction = trans;
                selectCommand.Connection = Connection;
                DbDataAdapter da = Db.GetDataAdapter();
                da.SelectCommand = selectCommand;
                // The builder derives the INSERT from the select command's columns; generating an
                // insert needs no primary key, unlike update or delete commands.
                System.Data.OleDb.OleDbCommandBuilder setlbuilder = new System.Data.OleDb.OleDbCommandBuilder();
                // Db.GetDataAdapter must return the matching OLE DB adapter here; the "as" cast
                // otherwise yields null, and GetInsertCommand throws for a builder with no
                // adapter. The Oracle branch below has the same requirement for its adapter.
                setlbuilder.DataAdapter = da as System.Data.OleDb.OleDbDataAdapter;
                da.InsertCommand = setlbuilder.GetInsertCommand();
                da.SelectCommand.Transaction = trans;
                da.InsertCommand.Transaction = trans;
                // None stops the adapter from reading values back into the row after each insert,
                // so no output parameters or returned rows are expected.
                da.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

                // Rows are copied into a fresh table so that every row is in the Added state; rows
                // already accepted or unchanged in the source would otherwise be skipped by
                // Update.
                DataTable tempdt = dtSource.Clone();
                // Clone copies the schema only, so tempdt has the same columns in the same order
                // and ItemArray can copy each row's values positionally.
                foreach (DataRow dr in dtSource.Rows)
                {
                    DataRow newdr = tempdt.NewRow();
                    newdr.ItemArray = dr.ItemArray;
                    tempdt.Rows.Add(newdr);
                }

                // Update runs the INSERT once for each Added row in tempdt, and Commit then makes
                // all of them visible together.
                da.Update(tempdt);
                trans.Commit();

            }
            else if (Connection is System.Data.OracleClient.OracleConnection)
            {
                // Same sequence as the OLE DB branch, with the Oracle client's command builder in
                // place of the OLE DB one.
                DbTransaction trans = Connection.BeginTransaction();
                string cmdText = "select " + fields + " from " + tableName + " where 1<>1";
                DbCommand selectCommand = Db.GetSqlStringCommand(cmdText);
                selectCommand.CommandTimeout = Int32.MaxValue;
                selectCommand.Transaction = trans;
                selectCommand.Connection = Connection;
                DbDataAdapter orda = Db.GetDataAdapter();
                orda.SelectCommand = selectCommand;
                System.Data.OracleClient.OracleCommandBuilder odbuilder = new System.Data.OracleClient.OracleCommandBuilder();
                odbuilder.DataAdapter = orda as System.Data.OracleClient.OracleDataAdapter;
                orda.InsertCommand = odbuilder.GetInsertCommand();
                orda.SelectCommand.Transaction = trans;
                orda.InsertCommand.Transaction = trans;
                orda.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

                DataTable otempdt = dtSource.Clone();
                foreach (DataRow dr in dtSource.Rows)
                {
                    DataRow newdr = otempdt.NewRow();
                    newdr.ItemArray = dr.ItemArray;
                    otempdt.Rows.Add(newdr);
                }

                orda.Update(otempdt);
                trans.Commit();
            }
            else
            {
                // Any provider that is not SQL Server, OLE DB, Oracle or SQLite falls through and
                // silently saves nothing.
                if (Connection.GetType().Name.Equals("SQLiteConnection"))
                {
                    // Disposing the transaction at the end of the using block rolls it back if
                    // Commit was not reached, so a failed Update leaves no partial rows.
                    using (DbTransaction trans = Connection.BeginTransaction())
                    {
                        String cmdText = "select  " + fields + " from " + tableName + " where 1<>1";
                        DbCommand selectCommand = Db.GetSqlStringCommand(cmdText);
                        selectCommand.CommandTimeout = Int32.MaxValue;
                        selectCommand.Transaction = trans;
                        selectCommand.Connection = Connection;
                        DbDataAdapter sqlda = Db.GetDataAdapter();
                        sqlda.SelectCommand = selectCommand;

                        // The builder comes from Db's provider factory, so its SQL dialect matches
                        // the database Db targets.
                        DbCommandBuilder dcbuilder = Db.DbProviderFactory.CreateCommandBuilder();
                        dcbuilder.DataAdapter = sqlda;

                        // When the provider's command builder cannot derive an insert, a
                        // hand-built parameterised insert is used. Only Int32 and Decimal keep
                        // their types; every other column is bound as a string.
                        try
                        {
                            sqlda.InsertCommand = dcbuilder.GetInsertCommand();
                        }
                        catch
                        {
                            DbCommand dcInsertCmd = Connection.CreateCommand();
                            // GetInsertCmd builds the text from the same field list, so the
                            // parameters added below line up one to one with its VALUES
                            // placeholders; fields "a,b" give two parameters, a then b.
                            dcInsertCmd.CommandText = GetInsertCmd(tableName, fields);
                            dcInsertCmd.CommandTimeout = Int32.MaxValue;
                            dcInsertCmd.Transaction = trans;
                            dcInsertCmd.Connection = Connection;
                            string[] listFields = fields.Split(',');
                            foreach (string field in listFields)
                            {
                                // CreateParameter on the select command yields a parameter of the
                                // provider's own type, which can then be added to the insert
                                // command of the same provider.
                                IDataParameter para = selectCommand.CreateParameter();
                                // Parameter names are the raw field names, without the "@" that
                                // GetInsertCmd puts in the VALUES list and without trimming; the
                                // column lookups here likewise use the untrimmed name.
                                para.ParameterName = field;
                                // dtSource must contain a column named exactly like the raw field;
                                // otherwise the lookup returns null and reading DataType throws.
                                if (dtSource.Columns[field].DataType == typeof(System.Int32))
                                {
                                    para.DbType = System.Data
                                        .DbType.Int32;
                                }
                                else if (dtSource.Columns[field].DataType == typeof(System.Decimal))
                                {
                                    para.DbType = System.Data.DbType.Decimal;

                                }
                                else
                                {
                                    para.DbType = System.Data
                                        .DbType.String;
                                }
                                para.Direction = System.Data.ParameterDirection
                                    .Input;
                                // SourceColumn makes Update copy each row's value of that column
                                // into the parameter before running the insert.
                                para.SourceColumn = dtSource.Columns[field].ColumnName;
                                dcInsertCmd.Parameters.Add(para);
                            }
                            sqlda.InsertCommand = dcInsertCmd;
                        }

                        // Set after the try so the transaction is attached whichever way the
                        // insert command was obtained.
                        sqlda.SelectCommand.Transaction = trans;
                        sqlda.InsertCommand.Transaction = trans;
                        sqlda.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

                        DataTable sqltempdt = dtSource.Clone();
                        foreach (DataRow dr in dtSource.Rows)
                        {
                            DataRow newdr = sqltempdt.NewRow();
                            newdr.ItemArray = dr.ItemArray;
                            sqltempdt.Rows.Add(newdr);
                        }

                        sqlda.Update(sqltempdt);
                        trans.Commit();
                    }
                }

            }
        }
        /// <summary>
        /// 取insert语句
        /// </summary>
        /// <param name="sTableName"></param>
        /// <param name="sFiled"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string GetInsertCmd(string sTableName, string sFiled)
        {
            // Builds "insert into <table> (<columns>) values(<placeholders>)" from a
            // comma-separated list, trimming each name. Example: "T" and "a, b" give "insert into
            // T ('a' , 'b') values(@a , @b)"; each column name is written inside single quotes.
            StringBuilder insertClauseBuilder = new StringBuilder();
            StringBuilder fromClauseBuilder = new StringBuilder();
            StringBuilder valuesClauseBuilder = new StringBuilder();
            int fieldCount = 1;
            string[] fieldArray = sFiled.Split(new char[] { ',' });
            foreach (string field in fieldArray)
            {
                fromClauseBuilder.AppendFormat("'{0}'", field.Trim());
                valuesClauseBuilder.AppendFormat("@{0}", field.Trim());
                // fieldCount counts from 1, so the separator is written after every field except
                // the last; with "a,b,c" it follows a and b. A trailing comma adds an empty field,
                // giving '' and @ as the final entries.
                if (fieldCount < fieldArray.Length)
                {
                    fromClauseBuilder.Append(" , ");
                    valuesClauseBuilder.Append(" , ");
                }
                fieldCount++;
            }
            insertClauseBuilder.AppendFormat("insert into {0} ({1}) values({2})", sTableName, fromClauseBuilder.ToString(), valuesClauseBuilder.ToString());
            return insertClauseBuilder.ToString();
        }
        /// <summary>
        /// 获取工程所有单位
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetAllDanWei(string BiaoDuanGuid)
        {
            // Only sections marked as confidential bids are returned, and only bidders whose
            // ExtendB is null, '0', '1' or '2'.
            string strSQL = @"select A.DangWeiCode as DanWeiName, A.ExtendA as DanWeiGuid, A.ExtendB as IsFeiBiao,A.DanWeiLeiXing
            from QingBiao_BiaoJiaTable A,QingBiao_BiaoDuan B where " +
            @" A.BiaoDuanGuid=B.BiaoDuanGuid AND A.BiaoDuanGuid=@BiaoDuanGuid AND  B.IsBaoMiBiao=1  and (A.ExtendB IS NULL OR A.ExtendB IN ('0','1','2')) ";

            // The aliases rename A.DangWeiCode to DanWeiName, A.ExtendA to DanWeiGuid and
            // A.ExtendB to IsFeiBiao, so callers read those names. The GUID is bound as a
            // parameter, and the command runs through Db without the shared Connection.
            DbCommand cmd = Db.GetSqlStringCommand(strSQL);
            Db.AddInParameter(cmd, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            return Db.ExecuteDataView(cmd);
        }
        /// <summary>
        /// 获取工程参与暂估投评审的单位
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetAllCanYuChuBuPSDanWei(string BiaoDuanGuid)
        {
            // Bidders of type '甲指' are excluded; a null type is still included.
            string strSQL = @"select *  FROM QingBiao_BiaoJiaTable A LEFT JOIN QingBiao_BiaoDuan B ON A.BiaoDuanGuid=B.BiaoDuanGuid 
LEFT JOIN QingBiao_GongChengTable C ON A.DanWeiGuid=C.DanWeiGuid 
WHERE A.BiaoDuanGuid=@BiaoDuanGuid AND A.ExtendA=0 and IsBaoMiBiao=1 AND (A.DanWeiLeiXing NOT IN('甲指') OR A.DanWeiLeiXing IS NULL)
";

            // The Oracle branch uses the same query text without the trailing line break, and both
            // keep the "@BiaoDuanGuid" parameter name.
            if (IsOracle())
            {
                strSQL = @"select *  FROM QingBiao_BiaoJiaTable A LEFT JOIN QingBiao_BiaoDuan B ON A.BiaoDuanGuid=B.BiaoDuanGuid 
LEFT JOIN QingBiao_GongChengTable C ON A.DanWeiGuid=C.DanWeiGuid 
WHERE A.BiaoDuanGuid=@BiaoDuanGuid AND A.ExtendA=0 and IsBaoMiBiao=1 AND (A.DanWeiLeiXing NOT IN('甲指') OR A.DanWeiLeiXing IS NULL)";
            }

            // Runs through Db with its own connection; the select * over three joined tables is
            // what CheckItem reads DanWeiGuid and DangWeiCode from.
            DbCommand cmd = Db.GetSqlStringCommand(strSQL);
            Db.AddInParameter(cmd, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            return Db.ExecuteDataView(cmd);
        }
        /// <summary>
        /// 查询是否已经建立了数据
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="IsFeiBiao"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView SelectPassRecord(string BiaoDuanGuid, string IsFeiBiao)
        {
            // The flag is compared with the bidder's ExtendB column as a separate condition.
            return ExecuteDataView("SELECT B.BiaoDuanGuid,A.DanWeiGuid FROM QingBiao_BiaoJiaTable A,QingBiao_BiaoDuan B where A.BiaoDuanGuid=B.BiaoDuanGuid and A.BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + "' and A.ExtendB='" + SqlValue(IsFeiBiao) + "' ");
        }

        /// <summary>
        /// 查询是否已经建立了数据
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView SelectPassRecord(string BiaoDuanGuid)
        {
            // This overload returns every bidder of the section with its ExtendB value, without
            // the confidential-bid filter that GetAllDanWei applies.
            string strSQL = @"SELECT B.BiaoDuanGuid,B.BiaoDuanName,A.DanWeiGuid,A.DangWeiCode,A.ExtendB from QingBiao_BiaoJiaTable A,QingBiao_BiaoDuan B where A.BiaoDuanGuid=B.BiaoDuanGuid and A.BiaoDuanGuid=@BiaoDuanGuid ";

            DbCommand cmd = Db.GetSqlStringCommand(strSQL);
            Db.AddInParameter(cmd, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            return Db.ExecuteDataView(cmd);
        }

        /// <summary>
        /// Entry point of the check cascade: for every bidder returned by GetAllCanYuChuBuPSDanWei
        /// it calls the three-argument overload, which in turn calls the per-project hook. Example:
        /// 3 bidders and 4 cached unit projects give 12 hook calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CheckItem(string BiaoDuanGuid)
        {
            DataView allDanWei_Dv = GetAllCanYuChuBuPSDanWei(BiaoDuanGuid);
            for (int i = 0; i < allDanWei_Dv.Count; i++)
            {
                // The three-argument overload walks every unit project, and the five-argument
                // overload does nothing unless a subclass overrides it.
                CheckItem(BiaoDuanGuid, allDanWei_Dv[i]["DanWeiGuid"].ToString(), allDanWei_Dv[i]["DangWeiCode"].ToString());
            }
        }

        /// <summary>
        /// Overridable per-bidder step; DanWeiGuid and DanWeiName are passed unchanged to every
        /// hook call for the cached unit projects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // The unit project list is loaded once and cached for the lifetime of this instance,
            // with an empty bidder GUID, so later sections reuse the first one's list.
            if (DanWeiGCNODv == null)
                DanWeiGCNODv = SelectDWGC(BiaoDuanGuid, "");

            for (int j = 0; j < DanWeiGCNODv.Count; j++)
            {
                // DanWeiGCNo and DanWeiGCName are read from each cached Qingbiao_gongchengtable
                // row; a missing column makes the row view throw ArgumentException.
                CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNODv[j]["DanWeiGCNo"].ToString(), DanWeiGCNODv[j]["DanWeiGCName"].ToString());
            }
        }

        /// <summary>
        /// Per-unit-project hook; the base body is empty, so a section yields no work until a
        /// subclass overrides it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
        }

        /// <summary>
        /// 获取单位所有单位工程
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataView SelectDWGC(string BiaoDuanGuid, string DanWeiGuid)
        {
            // Example: SelectDWGC(g, "") matches rows whose DanWeiGuid is the empty string, which
            // is how CheckItem loads the unit-project list shared by all bidders. Both values pass
            // through SqlValue before being placed inside the literals.
            string strSQL = @"SELECT * FROM Qingbiao_gongchengtable WHERE BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"'
AND DanWeiGuid='" + SqlValue(DanWeiGuid) + @"'
";
            return ExecuteDataView(strSQL);
        }
        /// <summary>
        /// 获取单位所有单位工程
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="GcType"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView SelectZhaoBiaoDWGC(string BiaoDuanGuid, string GcType)
        {
            // Returns the unit projects of type GcType that belong to bidders whose ExtendA is '0'
            // in this section; the section filter applies to the bidder table, not to the
            // unit-project rows themselves.
            string strSQL = @"SELECT * FROM Qingbiao_gongchengtable A WHERE A.DanWeiGuid IN(
SELECT DanWeiGuid FROM QingBiao_BiaoJiaTable WHERE  ExtendA='0' AND BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"') and DanWeiGCLeiXing='" + SqlValue(GcType) + @"'  
";
            return ExecuteDataView(strSQL);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataView SelectDXGC(string BiaoDuanGuid, string DanWeiGuid)
        {
            // Same shape as SelectDWGC, reading Qingbiao_dungchengtable instead of the
            // unit-project table.
            string strSQL = @"SELECT * FROM Qingbiao_dungchengtable WHERE BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"'
AND DanWeiGuid='" + SqlValue(DanWeiGuid) + @"'
";
            return ExecuteDataView(strSQL);
        }




        /// <summary>
        /// Each read runs a new query on the shared Connection; nothing is cached, and "" comes
        /// back when the section has no PB_BiaoDuan row or the column is null.
        /// </summary>
        public string PBJCalcType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string sql = "SELECT ClassCode FROM PB_BiaoDuan WHERE BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + "'";
                return ExecuteToString(sql);
            }
        }

        /// <summary>
        /// Reads ExtendC of the same PB_BiaoDuan row, with the same per-read query and "" fallback.
        /// </summary>
        public string Zgj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string sql = "SELECT ExtendC FROM PB_BiaoDuan WHERE BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + "'";
                return ExecuteToString(sql);
            }
        }

        /// <summary>
        /// Reads ExtendD of that row in the same way.
        /// </summary>
        public string Zlje
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string sql = "SELECT ExtendD FROM PB_BiaoDuan WHERE BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + "'";
                return ExecuteToString(sql);
            }
        }
        /// <summary>
        /// Returns the current performance-counter value to pass later to GetSpanSecond, and loads
        /// the shared frequency on the first call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetStartTick()
        {
            long tick = 0;
            // The frequency is cached on first use; GetSpanSecond divides by it, so GetStartTick
            // must have been called first or the division is by zero.
            if (freq == 0)
                QueryPerformanceFrequency(ref freq);
            QueryPerformanceCounter(ref tick);
            return tick;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSpanSecond(long startTick)
        {
            long tick = 0;
            QueryPerformanceCounter(ref tick);
            // Example: with a frequency of 10,000,000 and a difference of 25,000,000 ticks, this
            // returns "2.5" seconds.
            long esp = tick - startTick;
            // ToString uses the current culture, so the decimal separator may be a comma instead
            // of a point.
            return ((double)esp / freq).ToString();
        }
        /// <summary>
        /// Only DQInfo's backing field is set; the configuration objects, Db and Connection stay
        /// null until assigned or Init runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public QingBiaoBase()
        {
            _DQInfo = "";
        }

        /// <summary>
        /// Builds bidder GUID -&gt; inner key -&gt; (resource code -&gt; unit price string).
        /// Bidders with no usable price data are absent rather than mapped to an empty dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Dictionary<string, Dictionary<string, Hashtable>> Load_ResourceCaiLiaoPrice(string BiaoDuanGuid)
        {
            // Result map for the section: outer key bidder GUID, middle key from cxguid or ExtendA
            // depending on the branch, inner Hashtable from resource code to unit price text.
            Dictionary<string, Dictionary<string, Hashtable>> resourceClairaoPriceList = new Dictionary<string, Dictionary<string, Hashtable>>();

            // The count decides between the results table and the supplement table below; it comes
            // back as text, so the comparison is with the string "0".
            string sql = "Select Count(0) From QingBiao_JisuanResult WHERE BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + "'";
            string ResultCount = ExecuteToString(sql);
            // Access, Oracle and SQLite store the quoted prices as an XML blob, so each row is
            // parsed into /PricesConfig/Resource nodes.
            if (IsAccess() || IsOracle() || IsSqlite())
            {
                // The section's row count decides the source: once a calculation result exists for
                // this section, the results table is read, otherwise the raw price supplements are read.
                if (ResultCount != "0")
                {
                    string sql1 = "SELECT DanWeiGuid, ResourceCLPriceConfig FROM QingBiao_JisuanResult WHERE BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"' AND ResourceCLPriceConfig IS NOT NULL";

                    DataView dv = ExecuteDataView(sql1);
                    foreach (DataRowView dr in dv)
                    {

                        byte[] dataByte = null;
                        if (dv.Count > 0)
                            dataByte = dr["ResourceCLPriceConfig"] as byte[];

                        // Rows whose blob is not a byte array or is empty are skipped and add
                        // nothing to the map.
                        if (dataByte != null && dataByte.Length > 0)
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            MemoryStream ms = new MemoryStream(dataByte);
                            // Load throws XmlException on malformed XML, which ends the whole
                            // method and returns no partial result.
                            xmlDoc.Load(ms);
                            foreach (XmlNode node in xmlDoc.SelectNodes("/PricesConfig/Resource"))
                            {
                                // The bidder entry is created inside the node loop, so it appears
                                // only when the blob has at least one Resource node.
                                string dwguid = dr["DanWeiGuid"].ToString();
                                Dictionary<string, Hashtable> priceGuig = null;
                                if (resourceClairaoPriceList.ContainsKey(dwguid))
                                {
                                    priceGuig = resourceClairaoPriceList[dwguid];
                                }
                                else
                                {
                                    priceGuig = new Dictionary<string, Hashtable>();
                                    resourceClairaoPriceList.Add(dwguid, priceGuig);
                                }
                                // With results present, the inner key comes from each node's
                                // cxguid attribute; in the supplement branch it comes from the
                                // bidder table's ExtendA column instead.
                                string cxguid = node.Attributes["cxguid"].Value;
                                Hashtable kyhash = null;
                                if (priceGuig.ContainsKey(cxguid))
                                {
                                    kyhash = priceGuig[cxguid];
                                }
                                else
                                {
                                    kyhash = new Hashtable();
                                    priceGuig.Add(cxguid, kyhash);
                                }

                                // The first price seen for a code wins; later duplicates for the
                                // same bidder and key are ignored.
                                if (!kyhash.ContainsKey(node.Attributes["code"].Value))
                                {
                                    // Prices are kept as the attribute text and not parsed, so
                                    // callers convert them. A Resource node missing its code or
                                    // unitprice attribute makes the attribute lookup null and
                                    // throws NullReferenceException.
                                    kyhash.Add(node.Attributes["code"].Value, node.Attributes["unitprice"].Value);
                                }
                            }
                        }
                    }
                }
                else
                {

                    // The LEFT JOIN keeps supplement rows with no matching bidder; their ExtendA
                    // is DBNull, and ToString turns it into "" as the middle key.
                    string sql2 = @"
SELECT qr.DanWeiGuid, bjt.ExtendA, CompileDate, ResourceCLPriceConfig
FROM QingBiao_DanWeiJiaGeBuZheng AS qr
LEFT JOIN QingBiao_BiaoJiaTable AS bjt ON qr.DanWeiGuid=bjt.DanWeiGuid
WHERE qr.BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"' AND ResourceCLPriceConfig IS NOT NULL
";
                    DataView dv = ExecuteDataView(sql2);
                    foreach (DataRowView dr in dv)
                    {

                        byte[] dataByte = null;
                        if (dv.Count > 0)
                            dataByte =
                                dr["ResourceCLPriceConfig"] as byte[];

                        if (dataByte != null && dataByte.Length > 0)
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            MemoryStream ms = new
                                MemoryStream(dataByte);
                            xmlDoc.Load(ms);
                            foreach (XmlNode node in xmlDoc.SelectNodes("/PricesConfig/Resource"))
                            {
                                string dwguid =
                                    dr["DanWeiGuid"].ToString();
                                Dictionary<string, Hashtable> priceGuig = null;
                                if (resourceClairaoPriceList.ContainsKey(dwguid))
                                {
                                    priceGuig =
                                        resourceClairaoPriceList[dwguid];
                                }
                                else
                                {
                                    priceGuig = new
                                        Dictionary<string, Hashtable>();
                                    resourceClairaoPriceList.Add(dwguid, priceGuig);
                                }
                                string cxguid =
                                    dr["ExtendA"].ToString();
                                Hashtable kyhash =
                                    null;
                                if (priceGuig.ContainsKey(cxguid))
                                {
                                    kyhash =
                                        priceGuig[cxguid];
                                }
                                else
                                {
                                    kyhash = new
                                            Hashtable();
                                    priceGuig.Add(cxguid, kyhash);
                                }
                                if (!kyhash.ContainsKey(node.Attributes["code"].Value))
                                {
                                    kyhash.Add(node.Attributes["code"].Value,
                                        node.Attributes["unitprice"].Value);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // For SQL Server and any other provider, the XML blob is parsed too, but each row's
                // prices are keyed by the bidder table's ExtendA column, also when calculation
                // results exist.
                string sql1 = "";
                // This branch selects rows without the IS NOT NULL filter used above, so rows
                // lacking a blob still come back.
                if (ResultCount != "0")
                {
                    sql1 = "SELECT qr.DanWeiGuid, bjt.ExtendA, ResourceCLPriceConfig FROM QingBiao_JisuanResult AS qr LEFT JOIN QingBiao_BiaoJiaTable AS bjt ON qr.DanWeiGuid=bjt.DanWeiGuid WHERE qr.BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"'";

                }
                else
                {
                    sql1 = "select qr.DanWeiGuid,bjt.ExtendA,CompileDate,ResourceCLPriceConfig from QingBiao_DanWeiJiaGeBuZheng as qr LEFT JOIN QingBiao_BiaoJiaTable as bjt on qr.DanWeiGuid=bjt.DanWeiGuid where qr.BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"'";
                }

                DataView dv = ExecuteDataView(sql1);
                foreach (DataRowView dr in dv)
                {
                    // Here the bidder and key entries are created before the blob is examined, so
                    // a row without price data still leaves an empty Hashtable under its bidder
                    // GUID and ExtendA key.
                    string dwguid = dr["DanWeiGuid"].ToString();
                    Dictionary<string, Hashtable> priceGuig = null;
                    if (resourceClairaoPriceList.ContainsKey(dwguid))
                    {
                        priceGuig = resourceClairaoPriceList[dwguid];
                    }
                    else
                    {
                        priceGuig = new Dictionary<string, Hashtable>();
                        resourceClairaoPriceList.Add(dwguid, priceGuig);
                    }
                    string cxguid = dr["ExtendA"].ToString();
                    Hashtable kyhash = null;
                    if (priceGuig.ContainsKey(cxguid))
                    {
                        kyhash = priceGuig[cxguid];
                    }
                    else
                    {
                        kyhash = new Hashtable();
                        priceGuig.Add(cxguid, kyhash);
                    }

                    // "code" and "unitprice" are attributes of the Resource nodes in the selected
                    // ResourceCLPriceConfig XML, read the same way as in the branches above.
                    byte[] dataByte = dr["ResourceCLPriceConfig"] as byte[];
                    // dataByte is null when the column holds DBNull, because "as byte[]" gives
                    // null for anything that is not a byte array.
                    if (dataByte != null && dataByte.Length > 0)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(new MemoryStream(dataByte));
                        foreach (XmlNode node in xmlDoc.SelectNodes("/PricesConfig/Resource"))
                        {
                            if (!kyhash.ContainsKey(node.Attributes["code"].Value))
                            {
                                kyhash.Add(node.Attributes["code"].Value, node.Attributes["unitprice"].Value);
                            }
                        }
                    }


                }

            }
            // Never null; an empty dictionary means no rows produced prices.
            return resourceClairaoPriceList;
        }

        /// <summary>
        /// Reset hook whose base body is empty; it does not clear DanWeiGCNODv or any other state
        /// held by this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void QingBiao_Reset()
        {

        }
    }
}
