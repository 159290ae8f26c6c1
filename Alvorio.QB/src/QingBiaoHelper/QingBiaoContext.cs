/*
 * Holds shared settings and small helpers for a bid-check run: result keys and startup arguments,
 * one process-wide run state reached through SystemContext, per-region ServerSet.xml paths, a
 * request shape for the anonymous-bid plugin, and a bulk copy of DataTable rows into SQLite.
 * GetSystemCache and ShowMessage read GlobalQingBiao's state, so GlobalQingBiao.InitQingBiao must
 * run before them.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>解压、导入结果字典的键及启动参数</summary>
    public static class QBConfigHelper
    {
        public const string ZBFilePath = "ZBFilePath";
        public const string TBFilePath = "TBFilePath";
        public const string KZJFilePath = "KZJFilePath";
        public const string Result_DecompressPath = "DecompressPath";
        public const string Is_Success_Key = "IsSuccess";
        public const string Is_Success_True = "True";
        public const string Is_Success_False = "False";
        /// <summary>
        /// Element 0 of GetCommandLineArgs is the program itself, so skipping it leaves only the
        /// user's arguments.
        /// </summary>
        public static string[] StartupArgs = Environment.GetCommandLineArgs().Skip(1).ToArray();
    }

    /// <summary>本次清标的运行状态</summary>
    public class SystemConfig
    {
        public string OriginalZBFilePath { get; set; }
        public string OriginalTBFilePath { get; set; }
        public string QBErrorMessage { get; set; }
        public bool IsNewQingDan { get; set; }
        public string UnencryptedTBDirPath { get; set; }
        public bool GenerateMedium { get; set; }
        public bool IsUnencryptedTBSplitSuccess { get; set; } = true;
    }

    public static class SystemContext
    {
        /// <summary>
        /// The process has one instance, and GetCurrentConfig hands out this same object, so a
        /// change made by one caller is seen by every other caller.
        /// </summary>
        private static readonly SystemConfig currentConfig = new SystemConfig();

        public static SystemConfig GetCurrentConfig()
        {
            return currentConfig;
        }

        /// <summary>缓存的清标设置就是 GlobalQingBiao.gSet</summary>
        public static object GetSystemCache(string key)
        {
            // Any other key gives null. The object returned is whatever gSet holds at the time of
            // the call, so after InitQBSetInfo replaces gSet, later calls get the new object.
            return key == Constant.CACHE_KEY.QINGBIAO_SET ? GlobalQingBiao.gSet : null;
        }
    }

    /// <summary>区域插件所在的目录</summary>
    public static class AreaCodeHelper
    {
        public const string ZTBReportWebThumb = "ZTBReportWebThumb\\";
    }

    /// <summary>合肥市的服务端资源配置</summary>
    public static class HF
    {
        /// <summary>
        /// Each region helper joins the program folder, its region folder and ServerSet.xml. For
        /// example, HF gives &lt;base&gt;\HF\ServerSet.xml. The file is not checked for existence.
        /// </summary>
        public static string GetServerSetXmlPath() { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HF", "ServerSet.xml"); }
    }

    public static class FY
    {
        public static string GetServerSetXmlPath() { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FY", "ServerSet.xml"); }
    }

    public static class TZ
    {
        public static string GetServerSetXmlPath() { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TZ", "ServerSet.xml"); }
    }

    public static class CFX
    {
        public static string GetServerSetXmlPath() { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CFX", "ServerSet.xml"); }
    }

    /// <summary>暗标检查插件的请求</summary>
    public class AnBiaoJson
    {
        public string MethodName { get; set; }
        public string XiaQuCode { get; set; }
        public string DQArea { get; set; }
        public string DanWeiName { get; set; }
        public string anbiaoFormatPath { get; set; }
        public string[] filePath { get; set; }
        public string file { get; set; }
    }

    /// <summary>把 DataTable 的行写入 SQLite 库的同名表，表不存在时按列建表</summary>
    public class DTableToSqlLite
    {
        private readonly string _tableName;

        public DTableToSqlLite(DataTable dt, string tableName)
        {
            _tableName = tableName;
        }

        public void ImportToSqliteBatch(DataTable dt, string dbPath)
        {
            // The same bracketed list is used for both the create and the insert, so parameter
            // positions stay aligned with the columns.
            string[] columns = dt.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "]").ToArray();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    // The columns are declared without types, which SQLite accepts. An existing
                    // table is reused as it is, so it must already have every DataTable column.
                    new SQLiteCommand("create table if not exists [" + _tableName + "] (" + string.Join(", ", columns) + ")", conn, tran).ExecuteNonQuery();
                    // One command is reused for every row. For example, three columns give values
                    // (@p0, @p1, @p2).
                    SQLiteCommand insert = new SQLiteCommand("insert into [" + _tableName + "] (" + string.Join(", ", columns) + ") values ("
                        + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")", conn, tran);
                    foreach (DataRow row in dt.Rows)
                    {
                        insert.Parameters.Clear();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            // Values are taken by column index, so parameter @pi is filled from
                            // column i of the list above.
                            insert.Parameters.AddWithValue("@p" + i, row[i]);
                        }
                        insert.ExecuteNonQuery();
                    }
                    // If any statement throws, Commit is skipped and disposing the transaction
                    // rolls back the whole import.
                    tran.Commit();
                }
            }
        }
    }

    public partial class QingBiaoCommonHelper
    {
        /// <summary>清标失败的提示：由清标进度界面显示</summary>
        private static void ShowMessage(string msg)
        {
            // gPro must already exist here, or this line throws.
            GlobalQingBiao.gPro.BackXsdMsg = msg;
            ZTBIntelligentEvaluation.Common.Log.Write2LogFiles(msg);
        }

        private static Assembly LoadAssembly(string path)
        {
            return Assembly.LoadFrom(path);
        }
    }
}
