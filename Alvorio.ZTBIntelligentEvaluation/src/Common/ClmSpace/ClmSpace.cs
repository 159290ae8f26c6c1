namespace Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace
{
    /// <summary>
    /// 数据库类型; SQLite is the spelling 005 uses for Sqlite.
    /// </summary>
    public enum ProviderType { Access2007, Sqlite, SqlClient, OracleClient, SQLite = Sqlite }

    /// <summary>
    /// 数据库操作类型
    /// </summary>
    public enum DBCmdType { Insert, Update, Select, Delete }

    public static class ClmString
    {
        public static class ObjConstVariable_ClmSpace
        {
            /// <summary>
            /// 查询结果表名
            /// </summary>
            public const string TableName = "Table";
        }
    }
}
