// TEMPORARY until branch issue4 (part 009 and the EnterpriseLibrary stand-in) lands: the 009 and
// EnterpriseLibrary members part 008 calls, so 008 builds alone. Delete this file on merging issue4.
namespace Alvorio.PingBiao.QingBiao
{
    public class PingBiao_ParamManage
    {
        public static PingBiao_ParamManage Default = new PingBiao_ParamManage();
        public string BiaoDuanGuid { get; set; }
        public string DanWeiGuid { get; set; }
        public string DanWeiName { get; set; }
        public string ClientFilesDirPath { get; set; }
    }

    public class QingBiaoFactory
    {
        public static System.Reflection.Assembly QDassembly;
        public static System.Type[] GetTypes(System.Reflection.Assembly a) { return a.GetTypes(); }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        public abstract System.Data.Common.DbConnection CreateConnection();
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string connStr, string provider) { throw new System.NotSupportedException("pending issue4"); }
    }
}
