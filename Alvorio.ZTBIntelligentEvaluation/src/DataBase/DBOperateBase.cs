/*
 * Runs SQL text against one of several ADO.NET providers through a single connection object chosen
 * when the class is built. The constructor maps the provider type to an OleDb, SQLite or SQL
 * Server connection. The public Execute methods open that connection, dispatch by provider to the
 * matching internal helper, and close it in a finally block, so no connection stays open between
 * those calls. The internal helpers assume the connection is already open and cast it to the
 * provider's concrete type; the cast matches because the constructor and each dispatch switch on
 * the same stored provider value. The transaction helpers leave opening, closing and ending the
 * transaction to the caller.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase
{
    /// <summary>
    /// Holds the connection string, provider and connection for its whole lifetime; the properties
    /// expose only getters, so none of them can change after construction.
    /// </summary>
    public class DBOperateBase
    {
        private string _connectionString;
        private ProviderType _dbPrividerType;

        /// <summary>
        /// Shared by every helper and created once in the constructor, then reused for each
        /// open/close cycle.
        /// </summary>
        private IDbConnection connection;
        public ZTBIntelligentEvaluation.Common.ClmSpace.ProviderType DBProviderType
        {
            get
            {
                return _dbPrividerType;
            }
        }
        public string ConnectionString
        {
            get
            {
                return this._connectionString;
            }
        }

        public IDbConnection Connection
        {

            get
            {
                return this.connection;
            }

        }



        /// <summary>
        /// DBOperateBase base class
        /// </summary>
        public DBOperateBase(string connectionString, ProviderType ProviderType)
        {
            _connectionString = string.Empty;

            this._connectionString = connectionString;
            this._dbPrividerType = ProviderType;

            // Picks the connection class from the provider and passes the connection string to it
            // unchanged.
            switch (DBProviderType)
            {
                case ProviderType.Access2007:
                    {
                        this.connection = new OleDbConnection(this._connectionString);

                        break;
                    }
                case ProviderType.Sqlite:
                    {
                        this.connection = new SQLiteConnection(this._connectionString);
                        break;
                    }
                case ProviderType.SqlClient:
                    {
                        this.connection = new SqlConnection(this._connectionString);
                        break;
                    }
                // No connection is created for this provider, so Connection remains null.
                case ProviderType.OracleClient:
                    {
                        break;
                    }
            }

            return;

        }

        /// <summary>
        /// The public Execute methods call this before each statement; callers of the internal
        /// helpers must call it themselves first.
        /// </summary>
        public void OpenConn()
        {
            try
            {
                this.connection.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Called from the finally blocks of the Execute methods, so it runs even when the
        /// statement or Open itself failed.
        /// </summary>
        public void CloseConn()
        {
            try
            {
                this.connection.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a view over a table filled by a data adapter. The rows are copied into memory,
        /// so the view stays usable after CloseConn runs in finally. A provider without a case gets
        /// null.
        /// </summary>
        public DataView ExecuteDataView(string strSql)
        {
            try
            {
                OpenConn();

                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        {
                            return ExecuteDataView_Access(strSql);
                        }
                    case ProviderType.Sqlite:
                        {
                            return ExecuteDataView_SQLite(strSql);
                        }
                    case ProviderType.SqlClient:
                        {
                            return ExecuteDataView_SQL(strSql);
                        }
                    default:
                        {
                            return null;
                        }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }

        /// <summary>
        /// Reads the first column of the first row via ExecuteScalar and converts it to int. An
        /// empty result gives 0 because Convert.ToInt32(null) is 0. A database NULL throws
        /// InvalidCastException, and a value above int.MaxValue throws OverflowException.
        /// </summary>
        public int ExecuteToInt(string strSql)
        {
            try
            {
                OpenConn();
                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        {
                            return ExecuteToInt_Access(strSql);
                        }
                    case ProviderType.Sqlite:
                        {
                            return ExecuteToInt_SQLite(strSql);
                        }
                    case ProviderType.SqlClient:
                        {
                            return ExecuteToInt_SQL(strSql);
                        }
                    default:
                        {
                            return 0;
                        }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }

        /// <summary>
        /// Follows the same pattern as ExecuteToInt but converts the scalar with Convert.ToString.
        /// An empty result and a database NULL both come back as an empty string.
        /// </summary>
        public string ExecuteToString(string strSql)
        {
            try
            {
                OpenConn();

                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        {
                            return ExecuteToString_Access(strSql);
                        }
                    case ProviderType.Sqlite:
                        {
                            return ExecuteToString_SQLite(strSql);
                        }
                    case ProviderType.SqlClient:
                        {
                            return ExecuteToString_SQL(strSql);
                        }
                    default:
                        {
                            return null;
                        }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }

        /// <summary>
        /// Runs a statement whose rows are not read; the affected-row count is not returned. A
        /// provider without a case runs nothing between open and close.
        /// </summary>
        public void ExecuteNonQuery(string strSql)
        {
            try
            {
                OpenConn();

                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        {
                            // The row count returned by the Access helper is discarded here.
                            ExecuteNoQuery_Access(strSql);
                            break;
                        }
                    case ProviderType.Sqlite:
                        {
                            // The cast holds because the constructor created a SQLiteConnection
                            // for this same provider value.
                            SQLiteCommand SQLiteCommand = new SQLiteCommand(strSql 
                                , (SQLiteConnection)this.connection);

                            SQLiteCommand.ExecuteNonQuery();

                            break;
                        }
                    case ProviderType.SqlClient:
                        {

                            SqlCommand SqlCommand = new SqlCommand(strSql
                                , (SqlConnection)this.connection);
                                
                            SqlCommand.ExecuteNonQuery();

                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }


        #region methods start with Access


        /// <summary>
        /// Returns the affected-row count. The command is disposed in finally whether or not
        /// execution succeeded.
        /// </summary>
        internal int ExecuteNoQuery_Access(string strSql)
        {
            int intTemp = 0;
            OleDbCommand SqlCommand = new OleDbCommand(strSql
                , (OleDbConnection)this.connection);

            try
            {

                intTemp = SqlCommand.ExecuteNonQuery();


            }
            catch (OleDbException ex)
            {
                // Only OleDbException is rewrapped here, as a plain Exception carrying just its
                // message; any other exception passes through unchanged.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (SqlCommand != null)
                {
                    SqlCommand.Dispose();
                }

            }
            return intTemp;
        }
        internal DataView ExecuteDataView_Access(string strSql)
        {
            DataSet ds = null;
            DataView dvReturn = null;
            try
            {
                OleDbDataAdapter SqlDataAdapter = new OleDbDataAdapter(strSql
                    , (OleDbConnection)connection);

                ds = new DataSet();

                // The filled table is named from the shared constant in ClmString. Tables[0] below
                // is the first table Fill adds to this new DataSet.
                SqlDataAdapter.Fill(ds, ClmString.ObjConstVariable_ClmSpace.TableName);
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }

            // Reached only when Fill succeeded, since any failure above has already been rethrown.
            dvReturn = (DataView)(ds.Tables[0].DefaultView);

            return dvReturn;
        }
        /// <summary>
        /// OleDb errors raised by ExecuteScalar are rewrapped as plain Exception. Conversion errors
        /// from Convert.ToInt32, such as a NULL or an overflowing value, are not OleDbException and
        /// propagate as they are.
        /// </summary>
        internal int ExecuteToInt_Access(string strSql)
        {
            object scalarValue;
            int intResult;
            try
            {
                OleDbCommand SqlCommand = new OleDbCommand(strSql
                    , (OleDbConnection)connection);

                scalarValue = SqlCommand.ExecuteScalar();

                intResult = Convert.ToInt32(scalarValue);

            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }

            return intResult;
        }
        /// <summary>
        /// An empty result or a database NULL both convert to an empty string.
        /// </summary>
        internal string ExecuteToString_Access(string strSql)
        {
            object scalarValue;
            string strResult;
            try
            {
                OleDbCommand SqlCommand = new OleDbCommand(strSql
                    , (OleDbConnection)connection);

                scalarValue = SqlCommand.ExecuteScalar();

                strResult = Convert.ToString(scalarValue);
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }

            return strResult;
        }
        #endregion



        /// <summary>
        /// Executes one statement on the shared connection without opening or closing it, so the
        /// caller must open the connection first and end the transaction afterwards. When trans is
        /// null the command runs with no explicit transaction. Otherwise trans is attached to the
        /// command, so it must have been begun on this same connection.
        /// </summary>
        internal void Execute_Trans_SQLite(string strSql, SQLiteTransaction trans)
        {
            SQLiteCommand SqlCommand = null;

            SqlCommand = new SQLiteCommand();

            SqlCommand.Connection = (SQLiteConnection)connection;


            if (trans != null)
            {
                SqlCommand.Transaction = trans;
            }

            SqlCommand.CommandText = strSql;

            SqlCommand.ExecuteNonQuery();
        }

        #region methods start with SQLite

        /// <summary>
        /// Fills a standalone DataTable rather than a DataSet, so no table name constant is used
        /// here.
        /// </summary>
        internal DataView ExecuteDataView_SQLite(string strSql)
        {
            SQLiteDataAdapter SQLiteDataAdapter;
            DataTable dt;
            DataView dvReturn;
            SQLiteDataAdapter = new SQLiteDataAdapter(strSql
                , (SQLiteConnection)connection);

            dt = new DataTable();
            // Gives this select a 600-second timeout. The scalar and non-query commands keep the
            // provider default.
            SQLiteDataAdapter.SelectCommand.CommandTimeout = 600;
            SQLiteDataAdapter.Fill(dt);

            dvReturn = (DataView)dt.DefaultView;
            return dvReturn;
        }

        /// <summary>
        /// Any SQLiteException propagates unchanged, with no rewrapping as in the Access helpers.
        /// </summary>
        internal int ExecuteToInt_SQLite(string strSql)
        {
            SQLiteCommand SqlCommand = new SQLiteCommand(strSql, (SQLiteConnection)connection);

            // SQLite reports integers such as COUNT(*) as Int64. Convert.ToInt32 narrows them, so
            // 42L becomes 42, while a value past int.MaxValue throws OverflowException.
            return Convert.ToInt32(SqlCommand.ExecuteScalar());
        }

        /// <summary>
        /// Convert.ToString maps both an empty result and a database NULL to an empty string.
        /// </summary>
        internal string ExecuteToString_SQLite(string strSql)
        {
            SQLiteCommand SqlCommand = new SQLiteCommand(strSql, (SQLiteConnection)connection);

            return Convert.ToString(SqlCommand.ExecuteScalar());
        }

        #endregion



        #region methods start with SQLServer

        /// <summary>
        /// SQL Server counterpart of Execute_Trans_SQLite. It has the same requirements: an already
        /// open connection and a transaction begun on it.
        /// </summary>
        internal void Execute_Trans_SQL(string strSql, SqlTransaction trans)
        {
            SqlCommand SqlCommand = null;

            SqlCommand = new SqlCommand();

            SqlCommand.Connection = (SqlConnection)connection;


            if (trans != null)
            {
                SqlCommand.Transaction = trans;
            }

            SqlCommand.CommandText = strSql;

            SqlCommand.ExecuteNonQuery();
        }


        /// <summary>
        /// Works like the SQLite version: it uses a 600-second timeout and a standalone DataTable,
        /// and returns the table's default, unfiltered view.
        /// </summary>
        internal DataView ExecuteDataView_SQL(string strSql)
        {
            SqlDataAdapter SqlDataAdapter;
            DataTable dt;

            SqlDataAdapter = new SqlDataAdapter(strSql
                , (SqlConnection)connection);

            dt = new DataTable();
            SqlDataAdapter.SelectCommand.CommandTimeout = 600;
            SqlDataAdapter.Fill(dt);

            DataView dvReturn = (DataView)dt.DefaultView;

            return dvReturn;
        }

        /// <summary>
        /// SQL Server returns COUNT(*) as Int32, so no narrowing occurs. An empty result still
        /// gives 0 through Convert.ToInt32(null).
        /// </summary>
        internal int ExecuteToInt_SQL(string strSql)
        {
            SqlCommand SqlCommand = new SqlCommand(strSql
                , (SqlConnection)connection);

            return Convert.ToInt32(SqlCommand.ExecuteScalar());
        }

        /// <summary>
        /// An empty result or a database NULL both come back as an empty string.
        /// </summary>
        internal string ExecuteToString_SQL(string strSql)
        {
            SqlCommand SqlCommand = new SqlCommand(strSql
                , (SqlConnection)connection);

            return Convert.ToString(SqlCommand.ExecuteScalar());
        }

        #endregion



    }
}
