using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase
{
    /// <summary>
    /// 表实体的数据库操作: runs the SQL an entity builds on the connection of a DBOperateBase,
    /// with the entity's recorded fields (or the given DBCmdParameter list) as parameters.
    /// </summary>
    public class DBTableHelper<T> where T : BaseDBEntity
    {
        public delegate T DBReaderEntityHandle(IDataReader dataReader);
        public delegate T CreateEntityHandle();
        public delegate T DBReaderListEntityHandle(CreateEntityHandle sender, IDataReader dataReader);

        private readonly DBOperateBase m_dbOptBase;

        public DBTableHelper(DBOperateBase dbOptBase)
        {
            m_dbOptBase = dbOptBase;
        }

        /// <summary>
        /// 执行增删改, returns the number of rows changed
        /// </summary>
        public int ExecuteDBCommand(T entity, DBCmdType cmdType)
        {
            try
            {
                var parameters = new List<DBCmdParameter>(entity.DataCmdParameter.Values);
                return Execute(entity.GetSqlCommand(cmdType), parameters.ToArray(), cmd => cmd.ExecuteNonQuery());
            }
            catch (Exception ex)
            {
                // A failed write is logged and reported as -1 rows, the caller goes on.
                Common.Log.Write2LogFiles(typeof(T).Name + " " + cmdType + ": " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 查询第一行, filled through the handle; null when no row matches
        /// </summary>
        public T QueryTableEntity(DBReaderEntityHandle handle, string sql, params DBCmdParameter[] parameters)
        {
            if (string.IsNullOrEmpty(sql))
            {
                // No SQL given (Select): the entity's own select on the given key.
                sql = ((T)Activator.CreateInstance(typeof(T), true)).InitEntitySqlCmd("", parameters);
            }
            return Execute(sql, parameters, cmd =>
            {
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    return reader.Read() ? handle(reader) : null;
                }
            });
        }

        /// <summary>
        /// 查询列表, one entity per row
        /// </summary>
        public List<T> QueryTableLstEntity(CreateEntityHandle create, DBReaderListEntityHandle handle, string sql, params DBCmdParameter[] parameters)
        {
            return Execute(sql, parameters, cmd =>
            {
                var entityList = new List<T>();
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        entityList.Add(handle(create, reader));
                    }
                }
                return entityList;
            });
        }

        private R Execute<R>(string sql, DBCmdParameter[] parameters, Func<IDbCommand, R> run)
        {
            m_dbOptBase.OpenConn();
            try
            {
                using (IDbCommand cmd = m_dbOptBase.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    foreach (DBCmdParameter p in parameters ?? new DBCmdParameter[0])
                    {
                        IDbDataParameter dp = cmd.CreateParameter();
                        dp.ParameterName = (p.ParameterName ?? p.FieldName).TrimStart('@', ':');
                        dp.DbType = p.DbType;
                        dp.Value = p.Value ?? DBNull.Value;
                        cmd.Parameters.Add(dp);
                    }
                    return run(cmd);
                }
            }
            finally
            {
                m_dbOptBase.CloseConn();
            }
        }
    }
}
