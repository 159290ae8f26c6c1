// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (the maker's fork of Enterprise Library): the members
// the parts call, each handing on to the real ADO.NET provider factory (System.Data.SQLite, SqlClient, OracleClient).
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        /// <summary>
        /// This stub stores the connection string and factory without checking them, while
        /// Enterprise Library's constructor throws on an empty connection string or a null factory.
        /// </summary>
        public Database(string connectionString, DbProviderFactory factory)
        {
            this.connectionString = connectionString;
            this.factory = factory;
        }

        public string ConnectionString { get { return connectionString; } }

        public DbProviderFactory DbProviderFactory { get { return factory; } }

        public DbConnection CreateConnection()
        {
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = connectionString;
            return conn;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand cmd = factory.CreateCommand();
            cmd.CommandText = query;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter p = factory.CreateParameter();
            // The name goes to the provider without its marker, so it binds to the SQL's "@name" or
            // ":name" alike, whichever form the statement uses for this provider.
            p.ParameterName = name.TrimStart('@', ':');
            p.DbType = dbType;
            p.Direction = ParameterDirection.Input;
            p.Value = value ?? System.DBNull.Value;
            command.Parameters.Add(p);
        }

        public DbDataAdapter GetDataAdapter()
        {
            return factory.CreateDataAdapter();
        }

        // A command without a connection gets one of its own, opened here; the reader closes it.
        public IDataReader ExecuteReader(DbCommand command)
        {
            if (command.Connection != null)
            {
                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();
                return command.ExecuteReader();
            }
            DbConnection conn = CreateConnection();
            conn.Open();
            command.Connection = conn;
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(command, c => c.ExecuteNonQuery());
        }

        public object ExecuteScalar(DbCommand command)
        {
            return Run(command, c => c.ExecuteScalar());
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            return Run(command, c =>
            {
                DataSet ds = new DataSet();
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = c;
                adapter.Fill(ds);
                return ds;
            });
        }

        public DataView ExecuteDataView(DbCommand command)
        {
            return ExecuteDataSet(command).Tables[0].DefaultView;
        }

        private T Run<T>(DbCommand command, System.Func<DbCommand, T> work)
        {
            // This stub runs the command on a connection already set on it, opening that
            // connection first and closing it again afterwards if it was closed; Enterprise
            // Library instead always gives the command a newly opened connection of its own.
            if (command.Connection != null)
            {
                bool opened = command.Connection.State != ConnectionState.Open;
                if (opened)
                    command.Connection.Open();
                try { return work(command); }
                finally { if (opened) command.Connection.Close(); }
            }
            using (DbConnection conn = CreateConnection())
            {
                conn.Open();
                command.Connection = conn;
                try { return work(command); }
                finally { command.Connection = null; }
            }
        }
    }
}
