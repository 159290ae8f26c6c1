/*
 * Maps one table row to an entity holding a row key and six string columns, and routes select,
 * insert, update and delete through DBTableHelper. Property setters store the value and pass the
 * column name, DbType.String and the new value to Record. FillEntity writes the backing fields
 * directly, so loading a row never goes through Record. Instance methods act on the current
 * object, while the static QueryOne and QueryList build their SQL through InitEntitySqlCmd and
 * fill newly created objects.
 */
using System.Data;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// 评标_招标技术文件表（表PingBiao_ZB_TechFile的实体类）
    /// </summary>
    public class PingBiao_ZB_TechFile : BaseDBEntity
    {
        /// <summary>
        /// 标段Id
        /// </summary>
        private string _biaoDuanGuid;
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            // The assignment expression stores the value first and hands that same value to
            // Record, so the field and the recorded value always match; the other five setters
            // follow the same pattern.
            set { Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32778), DbType.String, _biaoDuanGuid = value); }
        }

        /// <summary>
        /// 文件目录
        /// </summary>
        private string _fileCatalog;
        public string FileCatalog
        {
            get { return _fileCatalog; }
            set { Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32806), DbType.String, _fileCatalog = value); }
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set { Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32832), DbType.String, _fileName = value); }
        }

        /// <summary>
        /// 招标类型
        /// </summary>
        private string _tenderLx;
        public string TenderLx
        {
            get { return _tenderLx; }
            set { Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32852), DbType.String, _tenderLx = value); }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private string _nType;
        public string nType
        {
            get { return _nType; }
            set { Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32872), DbType.String, _nType = value); }
        }

        /// <summary>
        /// 路径
        /// </summary>
        private string _filePath;
        public string FilePath
        {
            get { return _filePath; }
            set { Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32886), DbType.String, _filePath = value); }
        }

        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // The key column is read without a null check, unlike the six columns below, and a
            // DBNull key becomes an empty string through ToString().
            _rowGuid = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32906)].ToString();

            // Each column is read only when the reader returns a non-null object. A database NULL
            // comes back as DBNull.Value, passes the check and is stored as an empty string. A
            // null result leaves the field as it was.
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32924)] != null)
            {
                _biaoDuanGuid = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32952)].ToString();
            }

            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32980)] != null)
            {
                _fileCatalog = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33006)].ToString();
            }

            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33032)] != null)
            {
                _fileName = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33052)].ToString();
            }

            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33072)] != null)
            {
                _tenderLx = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33092)].ToString();
            }

            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33112)] != null)
            {
                _nType = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33126)].ToString();
            }

            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33140)] != null)
            {
                _filePath = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33160)].ToString();
            }

            // Marks the entity as filled from a row; returning this lets the handler delegates
            // cast the result back to PingBiao_ZB_TechFile.
            _IsInit = true;

            return this;
        }

        /// <summary>
        /// 数据表指定字段
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // Returns a fixed field-list string from the lookup call; the result does not depend
            // on any instance state.
            return a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33180);
        }

        #region 查询
        /// <summary>
        /// 根据DBCmdParameter.Value查询（查询结果，绑定当前实体类）
        /// </summary>
        /// <param name="dbOptBase"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Select(DBOperateBase dbOptBase)
        {
            // Fills this instance: QueryTableEntityHandle calls FillEntity on the current object,
            // the SQL argument is empty, and the only parameter is the one read from
            // dicDataCmdParameter under a looked-up key.
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableEntity(new DBTableHelper<PingBiao_ZB_TechFile>.DBReaderEntityHandle(QueryTableEntityHandle), "", new DBCmdParameter[] { dicDataCmdParameter[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(33314)] });
        }

        /// <summary>
        /// 插入数据（插入当前实体类数据）
        /// </summary>
        /// <param name="dbOptBase"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Insert(DBOperateBase dbOptBase)
        {
            // Passes the whole current object along with the command type; Update and Delete below
            // differ only in the DBCmdType value.
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, Common.ClmSpace.DBCmdType.Insert);
        }

        /// <summary>
        /// 更新数据（更新当前实体类数据）
        /// </summary>
        /// <param name="dbOptBase"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, Common.ClmSpace.DBCmdType.Update);
        }

        /// <summary>
        /// 删除数据（删除当前实体类数据）
        /// </summary>
        /// <param name="dbOptBase"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).ExecuteDBCommand(this, Common.ClmSpace.DBCmdType.Delete);
        }

        /// <summary>
        /// 根据查询条件获取实体类（按照主键排序）
        /// </summary>
        /// <param name="dbOptBase">操作数据库实体类</param>
        /// <param name="sSqlWhere">条件（XXX=0 and XXX = @XXX）</param>
        /// <param name="p_lstCmdParameter">参数化查询对象</param>
        /// <returns>返回数据实体类</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PingBiao_ZB_TechFile QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // One new entity serves two roles: it builds the SQL from sSqlWhere and the
            // parameters, and it is the object the row handler fills and returns.
            PingBiao_ZB_TechFile entity = new PingBiao_ZB_TechFile();

            return new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableEntity(delegate(IDataReader dataReader)
            {
                return (PingBiao_ZB_TechFile)entity.FillEntity(dataReader);
            }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        /// 根据查询条件获取实体类（按照主键排序）
        /// </summary>
        /// <param name="dbOptBase">操作数据库实体类</param>
        /// <param name="sSqlWhere">条件（XXX=0 and XXX = @XXX）</param>
        /// <param name="p_lstCmdParameter">参数化查询对象</param>
        /// <returns>返回数据实体类</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<PingBiao_ZB_TechFile> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            PingBiao_ZB_TechFile entity = new PingBiao_ZB_TechFile();

            // The local entity is used only to build the SQL text. The first delegate creates a
            // fresh entity, and the row delegate calls sender() each time it runs, so each row it
            // handles is filled into its own new object instead of a shared one.
            return new DBTableHelper<PingBiao_ZB_TechFile>(dbOptBase).QueryTableLstEntity(delegate()
            {
                return new PingBiao_ZB_TechFile();
            }, delegate(DBTableHelper<PingBiao_ZB_TechFile>.CreateEntityHandle sender, IDataReader dataReader)
            {
                return (PingBiao_ZB_TechFile)sender().FillEntity(dataReader);
            }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        /// 返回数据实体类的委托
        /// </summary>
        /// <param name="dataReader">IDataReader对象</param>
        /// <returns>返回数据实体类</returns>
        private PingBiao_ZB_TechFile QueryTableEntityHandle(IDataReader dataReader)
        {
            // Used by Select: it fills and returns the current instance rather than a new one, so
            // the query result overwrites this object's fields.
            return (PingBiao_ZB_TechFile)FillEntity(dataReader);
        }
        #endregion
    }
}
