/*
 * Reads the CheckPointError table from the SQLite file whose path is given to the constructor, and
 * turns the rows into CheckPointError lists, either all rows or only those of one check-point
 * type. Both public queries go through Read, which uses a new connection for each call.
 * ConstHelper holds XPath node paths and attribute names as constants.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Alvorio.QB.ZLGLEntity;

namespace Alvorio.QB.AnBiaoBizlogic
{
    /// <summary>
    /// 暗标自检结果库（WNQBData.db）的 CheckPointError 表
    /// </summary>
    public class DBOperate
    {
        private readonly string _dbPath;

        public DBOperate(string dbPath)
        {
            _dbPath = dbPath;
        }

        /// <summary>全部错误</summary>
        public List<CheckPointError> GetShowErrorInfo()
        {
            return Read("select * from CheckPointError", null);
        }

        /// <summary>一类检查点的错误</summary>
        public List<CheckPointError> GetErrorInfo(string checkPointType)
        {
            return Read("select * from CheckPointError where CheckPointType = @type", checkPointType);
        }

        private List<CheckPointError> Read(string sql, string checkPointType)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + _dbPath))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                // Both queries share this call; the all-rows query never uses @type.
                cmd.Parameters.AddWithValue("@type", checkPointType);
                // Fill opens the closed connection itself and closes it again, so no explicit Open
                // is needed.
                new SQLiteDataAdapter(cmd).Fill(dt);
            }
            return QingBiaoHelper.OldQingBiaoDataHelper.DatabTableToList<CheckPointError>(dt);
        }
    }

    /// <summary>投标、签到、递送文件中读取投标单位所用的节点（XPath）与属性名</summary>
    public static class ConstHelper
    {
        /// <summary>
        /// The two //TouBiaoSQXX constants hold the same path.
        /// </summary>
        public const string NGXML_TOUBIAOSQXX = "//TouBiaoSQXX";
        public const string NGXML_TOUBIAOSQXX_DWMC = "DWMC";
        public const string QDXML_TOUBIAOSQXX = "//TouBiaoSQXX";
        public const string QDXML_TOUBIAOSQXX26 = "//TouBiaoSQXX26";
        public const string QDXML_TBSQXX_DWMC = "DWMC";
        public const string QDXML_TBTXXX = "//TBTXXX";
        public const string QDXML_TBTXXX24 = "//TBTXXX24";
        public const string QDXML_TBTXXX_TXDWMC = "TXDWMC";
        public const string BDXML_BDFJ = "//BDFJ";
        public const string BDXML_BDFJ24 = "//BDFJ24";
    }
}
