/*
 * Builds SQL text for a table-backed entity out of a dictionary of recorded field parameters.
 * Property setters such as RowGuid call Record, which stores one DBCmdParameter per field name.
 * GetSqlCommand picks an insert, update, select or delete builder, and the helpers GetSelectSql,
 * GetInsertSql, GetSetSql and GetWhereSql join the recorded entries into column lists,
 * ':'-prefixed placeholders and equality clauses. Rows are addressed by RowGuid, which
 * GetWhereCondition inlines as a quoted literal, but only once _IsInit is true. InitEntitySqlCmd
 * builds a separate select from caller-supplied where text and parameters, without reading the
 * recorded fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    public abstract partial class BaseDBEntity
    {

        /// <summary>
        /// 操作数据库字段的参数集
        /// </summary>
        protected readonly Dictionary<string, DBCmdParameter> dicDataCmdParameter;

         /// <summary>
        /// 表名称
        /// 同tablename
        /// </summary>
        protected string m_sTableName;

        /// <summary>
        /// RowGuid
        /// </summary>
        protected string _rowGuid;

        /// <summary>
        /// 当前实体是否已经初始化
        /// </summary>
        protected bool _IsInit;

        /// <summary>
        /// Runs before any derived constructor, so the parameter dictionary and table name exist
        /// before a subclass setter can call Record.
        /// </summary>
        protected BaseDBEntity()
        {
            dicDataCmdParameter = new Dictionary<string, DBCmdParameter>();
            // The base InitTableAttribute sets m_sTableName to the runtime class name, so an
            // entity class named Project maps to table Project unless the method is overridden.
            InitTableAttribute();
            // Left false so where-based commands throw until something marks the entity ready;
            // Save in the other part of this class sets it to true before building its count
            // query.
            _IsInit = false;
        }

        /// <summary>
        /// Returns the column text placed verbatim after select, both in GetSelectSqlCommand and in
        /// InitEntitySqlCmd.
        /// </summary>
        protected abstract string GetTableFields();

        public abstract IBaseDBEntity FillEntity(IDataReader dataReader);

        public abstract void Select(DBOperateBase dbOptBase);


        public abstract void Insert(DBOperateBase dbOptBase);

        public abstract void Delete(DBOperateBase dbOptBase);


        public abstract void Update(DBOperateBase dbOptBase);

        /// <summary>
        /// 表名称
        /// </summary>
        public string TableName
        {
            get { return m_sTableName; }
        }

        /// <summary>
        /// Returns the entity's own dictionary, so entries a caller adds or removes change the next
        /// generated insert or update.
        /// </summary>
        public Dictionary<string, DBCmdParameter> DataCmdParameter
        {
            get { return dicDataCmdParameter; }
        }

        /// <summary>
        /// RowGuid
        /// </summary>
        public string RowGuid
        {
            get { return _rowGuid; }
            set
            {
                // Recording before storing makes RowGuid part of the insert column list and the
                // update set list, as well as the where condition.
                Record("RowGuid", DbType.String, value);
                _rowGuid = value;
            }
        }




        /// <summary>
        /// 重载,记录字段的参数
        /// </summary>
        /// <param name="p_sFieldName"></param>
        /// <param name="p_dbType"></param>
        /// <param name="p_Value"></param>
        protected virtual void Record(string p_sFieldName, DbType p_dbType, object p_Value)
        {
            // Replaces any earlier entry for the same field, so setting a property twice keeps one
            // parameter with the last value.
            dicDataCmdParameter[p_sFieldName] = new DBCmdParameter();
            dicDataCmdParameter[p_sFieldName].FieldName = p_sFieldName;
            dicDataCmdParameter[p_sFieldName].DbType = p_dbType;
            dicDataCmdParameter[p_sFieldName].Value = p_Value;
        }



        #region 初始化SQL

        /// <summary>
        /// 重载初始化SqlCommand的串
        /// </summary>
        /// <returns>返回特定字符串</returns>
        protected virtual string GetSelectSqlCommand()
        {
            var sbSqlBuilder = new StringBuilder();
            // The select builder takes its columns from GetTableFields, yet it still refuses to
            // run when no field has been recorded.
            if (dicDataCmdParameter.Count == 0)
            {
                throw new Exception("要查询的字段不能为空！");
            }
            StringBuilder builder = sbSqlBuilder.Append(" select ");
            builder.Append(GetTableFields());
            builder = sbSqlBuilder.Append(" from ");
            builder.Append(TableName);
            builder = sbSqlBuilder.Append(" where ");
            builder.Append(GetWhereCondition());
            return sbSqlBuilder.ToString();
        }

        protected virtual string GetUpdateSqlCommand()
        {
            var sbSqlBuilder = new StringBuilder();
            if (dicDataCmdParameter.Count == 0)
            {
                throw new Exception("要更新的字段不能为空！");
            }
            else
            {
                StringBuilder builder = sbSqlBuilder.Append("update ");
                builder.Append(TableName);
                builder = sbSqlBuilder.Append(" set ");
                // Every recorded field is set, RowGuid included; e.g. RowGuid "x" and Name
                // recorded give "update T set RowGuid = :RowGuid,Name = :Name where  RowGuid = 'x'
                // ".
                builder = sbSqlBuilder.Append(GetSetSql(dicDataCmdParameter));
                builder = sbSqlBuilder.Append(" where ");
                builder = sbSqlBuilder.Append(GetWhereCondition());
                return sbSqlBuilder.ToString();
            }
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <returns></returns>
        protected virtual string GetInsertSqlCommand()
        {
            var sbSqlBuilder = new StringBuilder();

            StringBuilder builder = sbSqlBuilder.Append("insert into ");
            builder.Append(TableName);

            // The table name has already been appended, but an empty dictionary still aborts the
            // whole insert with an exception.
            if (dicDataCmdParameter.Count == 0)
            {
                throw new Exception("要插入的字段不能为空！");
            }

            else
            {
                builder = sbSqlBuilder.Append("(");
                // Columns and placeholders both come from the same unchanged dictionary, so
                // position n in the column list matches position n in the values list.
                builder.Append(GetSelectSql(dicDataCmdParameter));
                builder = sbSqlBuilder.Append(")");
                builder = sbSqlBuilder.Append(" values ");
                builder = sbSqlBuilder.Append("(");
                // Each placeholder gets a leading space, so Name and Age give "( :Name, :Age)".
                builder.Append(GetInsertSql(dicDataCmdParameter));
                builder = sbSqlBuilder.Append(")");

                return sbSqlBuilder.ToString();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected virtual string GetDeleteSqlCommand()
        {
            var sbSqlBuilder = new StringBuilder();
            // Delete has no empty-field check; it needs only an initialized entity, because the
            // condition uses RowGuid alone.
            StringBuilder builder = sbSqlBuilder.Append("delete from ");

            builder.Append(TableName);
            builder = sbSqlBuilder.Append(" where ");
            builder.Append(GetWhereCondition());
            return sbSqlBuilder.ToString();
        }

        /// <summary>
        /// WHERE条件语句
        /// </summary>
        protected virtual string GetWhereCondition()
        {
            // Any select, update or delete built before _IsInit is true throws here rather than
            // producing a statement without a row filter.
            if (!_IsInit)
            {
                throw new Exception(" 当前实体没有初始化，请先初始化实体：请先调用InitEntitySqlCmd函数；");
            }
            // Single quotes are doubled and a null RowGuid becomes an empty literal, e.g. a'b
            // yields " RowGuid = 'a''b' " and null yields " RowGuid = '' ".
            return " RowGuid = '" + (_rowGuid ?? string.Empty).Replace("'", "''") + "' ";
        }

        /// <summary>
        /// 重载初始化SqlCommand的串
        /// </summary>
        /// <param name="sSqlWhere">查询条件</param>
        /// <param name="p_lstCmdParameter">操作条件</param>
        /// <returns>返回特定字符串</returns>
        public virtual string InitEntitySqlCmd(string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter)
        {
            var stringBuilder = new StringBuilder();
            var dicCmdParameter = new Dictionary<string, DBCmdParameter>();
            stringBuilder.Append(" select ");
            stringBuilder.Append(GetTableFields());
            stringBuilder.Append(" from ");
            stringBuilder.Append(m_sTableName);
            // The caller's where text is inserted raw. The connecting " and " is added only when
            // parameter tests will follow it.
            if (!string.IsNullOrEmpty(sSqlWhere))
            {
                stringBuilder.Append(" where ");
                stringBuilder.Append(sSqlWhere);
                // The trailing " and " is added only when at least one parameter follows.
                if (p_lstCmdParameter.Length > 0)
                {
                    stringBuilder.Append(" and ");
                }
            }
            for (int i = 0; i < p_lstCmdParameter.Length; i++)
            {
                DBCmdParameter dBCmdParameter = p_lstCmdParameter[i];
                // Dictionary.Add throws when two parameters share a FieldName, so each field may
                // appear once per call.
                dicCmdParameter.Add(dBCmdParameter.FieldName, dBCmdParameter);
            }
            // With sSqlWhere "Status=1" and one parameter Name, this yields "... where Status=1
            // and Name = :Name"; with no where text, " where " is added here instead.
            string sSelectSql = GetWhereSql(dicCmdParameter);
            if (!string.IsNullOrEmpty(sSelectSql))
            {
                if (string.IsNullOrEmpty(sSqlWhere))
                {
                    stringBuilder.Append(" where ");
                }
                stringBuilder.Append(sSelectSql);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 根据不同的类型返回不同的串
        /// </summary>
        /// <param name="p_cmdType">类型</param>
        /// <returns>字符串</returns>
        public virtual string GetSqlCommand(DBCmdType p_cmdType)
        {
            switch (p_cmdType)
            {
                case DBCmdType.Insert:
                    return GetInsertSqlCommand();
                case DBCmdType.Update:
                    return GetUpdateSqlCommand();
                case DBCmdType.Select:
                    return GetSelectSqlCommand();
                case DBCmdType.Delete:
                    return GetDeleteSqlCommand();
                // Command types other than the four handled give an empty string rather than an
                // exception.
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region 与 数据库字段 相关的函数



        /// <summary>
        /// 根据DBCmdParameter类型的字典返回一个字符串以做为select
        /// </summary>
        /// <param name="p_dicDataCmdParameter"></param>
        /// <returns></returns>
        protected string GetSelectSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
        {
            var stringBuilder = new StringBuilder();
            // The flag puts a comma before every entry except the first, so fields A and B yield
            // "A,B" and an empty or null dictionary yields "".
            var isFirst = true;
            if (p_dicDataCmdParameter != null)
            {
                foreach (DBCmdParameter cmdParameter in p_dicDataCmdParameter.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        stringBuilder.Append(',');
                    }
                    stringBuilder.Append(cmdParameter.FieldName);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 根据DBCmdParameter类型的字典返回一个字符串以做为where
        /// </summary>
        /// <param name="p_dicWhereCmdParameter"></param>
        /// <returns></returns>
        protected string GetWhereSql(Dictionary<string, DBCmdParameter> p_dicWhereCmdParameter)
        {
            var stringBuilder = new StringBuilder();
            var isFirst = true;
            if (p_dicWhereCmdParameter != null)
            {
                foreach (DBCmdParameter cmdParameter in p_dicWhereCmdParameter.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        // Tests are joined with " and ", so fields A and B yield "A = :A and B =
                        // :B".
                        stringBuilder.Append(" and ");
                    }
                    stringBuilder.Append(cmdParameter.FieldName);
                    stringBuilder.Append(" = :");
                    stringBuilder.Append(cmdParameter.FieldName);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 把字典中的字段以insert的语法返回
        /// </summary>
        /// <param name="p_dicDataCmdParameter"></param>
        /// <returns></returns>
        protected string GetInsertSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
        {
            var stringBuilder = new StringBuilder();
            var isFirst = true;
            if (p_dicDataCmdParameter != null)
            {
                foreach (DBCmdParameter cmdParameter in p_dicDataCmdParameter.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        stringBuilder.Append(',');
                    }
                    // Only placeholder names are written here; the values stay in the
                    // DBCmdParameter entries for whoever executes the command.
                    stringBuilder.Append(" :" + cmdParameter.FieldName);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 把字典中的字段以update的语法返回
        /// </summary>
        /// <param name="p_dicDataCmdParameter"></param>
        /// <returns></returns>
        protected string GetSetSql(Dictionary<string, DBCmdParameter> p_dicDataCmdParameter)
        {
            var stringBuilder = new StringBuilder();
            var isFirst = true;
            if (p_dicDataCmdParameter != null)
            {
                foreach (DBCmdParameter cmdParameter in p_dicDataCmdParameter.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        stringBuilder.Append(',');
                    }
                    // Each entry becomes "Field = :Field", and the entries are comma-separated,
                    // forming the update's set clause.
                    stringBuilder.Append(cmdParameter.FieldName);
                    stringBuilder.Append(" = :");
                    stringBuilder.Append(cmdParameter.FieldName);
                }
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
