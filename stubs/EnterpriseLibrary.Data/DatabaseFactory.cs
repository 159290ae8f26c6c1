// Stand-in for Enterprise Library's DatabaseFactory, with the fork's CreateDatabase(connectionString, providerName):
// "System.Data.SQLite" -> System.Data.SQLite, "Sql" -> SqlClient, "Oracle" -> OracleClient.
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        // Takes the name of a connection string in the config file, or else a connection string itself (SqlClient).
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[name];
            if (cs == null)
                return CreateDatabase(name, "Sql");
            return CreateDatabase(cs.ConnectionString, string.IsNullOrEmpty(cs.ProviderName) ? "Sql" : cs.ProviderName);
        }

        public static Database CreateDatabase(string connectionString, string providerName)
        {
            DbProviderFactory factory;
            switch (providerName)
            {
                case "System.Data.SQLite":
                    factory = System.Data.SQLite.SQLiteFactory.Instance;
                    break;
                case "Oracle":
                case "System.Data.OracleClient":
                    factory = OracleDatabase.OracleProviderFactory.Instance;
                    break;
                default:
                    factory = System.Data.SqlClient.SqlClientFactory.Instance;
                    break;
            }
            return new Database(connectionString, factory);
        }
    }

    public static class OracleDatabase
    {
        // Enterprise Library wraps OracleClient in a factory of this name; the callers test for it by its name.
        public sealed class OracleProviderFactory : DbProviderFactory
        {
            public static readonly OracleProviderFactory Instance = new OracleProviderFactory();
            private static DbProviderFactory Inner { get { return System.Data.OracleClient.OracleClientFactory.Instance; } }
            public override DbCommand CreateCommand() { return Inner.CreateCommand(); }
            public override DbCommandBuilder CreateCommandBuilder() { return Inner.CreateCommandBuilder(); }
            public override DbConnection CreateConnection() { return Inner.CreateConnection(); }
            public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return Inner.CreateConnectionStringBuilder(); }
            public override DbDataAdapter CreateDataAdapter() { return Inner.CreateDataAdapter(); }
            public override DbParameter CreateParameter() { return Inner.CreateParameter(); }
        }
    }
}
