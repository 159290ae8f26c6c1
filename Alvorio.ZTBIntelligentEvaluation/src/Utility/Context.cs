using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Utility
{
    /// <summary>
    /// 上下文对象: objects shared by name in this process (the framework database among them).
    /// </summary>
    public static class Context
    {
        private static readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        public static bool HasContextObj(string name)
        {
            return objects.ContainsKey(name);
        }

        public static object GetContextObj(string name)
        {
            return objects[name];
        }

        public static void SetContextObj(string name, object obj)
        {
            objects[name] = obj;
        }
    }

    /// <summary>
    /// 数据库连接的上下文名
    /// </summary>
    public static class DBConnect
    {
        public const string CONTEXTOBJ = "DBConnect";
    }

    /// <summary>
    /// 框架数据库: the working database of the current evaluation session.
    /// </summary>
    public static class AlvorioFrameDbContext
    {
        public static Database GetDbObject()
        {
            return DatabaseFactory.CreateDatabase(Common.ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString(), "System.Data.SQLite");
        }
    }

    /// <summary>
    /// 文件读取
    /// </summary>
    public static class File
    {
        public static byte[] ReadFileByLocalFile(string path)
        {
            return System.IO.File.ReadAllBytes(path);
        }
    }
}
