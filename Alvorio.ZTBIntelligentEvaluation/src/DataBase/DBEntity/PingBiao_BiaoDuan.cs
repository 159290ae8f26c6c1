/*
 * Maps database rows to and from an entity whose seven text properties mirror table columns. Each
 * property setter first passes its key, DbType.String and the new value to Record, then stores the
 * value in its backing field. FillEntity does the reverse: it copies reader columns straight into
 * the fields without calling Record, then sets _IsInit. Insert, Update and Delete hand this
 * instance to a fresh DBTableHelper with a command type. Select, QueryOne and QueryList run a
 * query and turn each row into an entity through FillEntity.
 */
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// PingBiao_BiaoDuan数据库访问类
    /// </summary>
    public partial class PingBiao_BiaoDuan : BaseDBEntity
    {
        /// <summary>
        /// Backing fields, all strings and null until a setter or FillEntity writes them.
        /// FillEntity assigns them directly, so loading a row makes no Record calls.
        /// </summary>
        private string _biaoDuanGuid;
        private string _biaoDuanName;
        private string _biaoDuanNo;
        private string _kaiBiaoDate;
        private string _jianSheDw;
        private string _zhaoBiaoDL;
        /// <summary>
        /// _programName backs the ProjectName property even though the names differ.
        /// </summary>
        private string _programName;
        
        /// <summary>
        /// 标段ID
        /// </summary>
        public string BiaoDuanGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _biaoDuanGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // Record runs before the field is assigned, so during that call the field still
                // holds the previous value. Every setter below keeps this order.
                Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21816), DbType.String, value);
                _biaoDuanGuid = value;
            }
        }

        /// <summary>
        /// 标段名称
        /// </summary>
        public string BiaoDuanName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _biaoDuanName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21844), DbType.String, value);
                _biaoDuanName = value;
            }
        }

        /// <summary>
        /// 标段编号
        /// </summary>
        public string BiaoDuanNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _biaoDuanNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21872), DbType.String, value);
                _biaoDuanNo = value;
            }
        }

        /// <summary>
        /// 开标时间
        /// </summary>
        public string KaiBiaoDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _kaiBiaoDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21896), DbType.String, value);
                _kaiBiaoDate = value;
            }
        }

        /// <summary>
        /// 建设单位
        /// </summary>
        public string JianSheDw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _jianSheDw;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21922), DbType.String, value);
                _jianSheDw = value;
            }
        }

        /// <summary>
        /// 招标代理
        /// </summary>
        public string ZhaoBiaoDL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _zhaoBiaoDL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21952), DbType.String, value);
                _zhaoBiaoDL = value;
            }
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return _programName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21974), DbType.String, value);
                _programName = value;
            }
        }

        /// <summary>
        /// 填充实体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // _rowGuid is read with no null test, unlike the columns below. ToString therefore
            // needs the indexer to return an object.
            _rowGuid = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(21996)].ToString();
            // Each block tests one reader key for null, then reads with a separate call. A
            // database NULL normally arrives as DBNull.Value, which passes the test and becomes an
            // empty string through ToString.
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22014)] != null)
            {
                _biaoDuanGuid = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22042)].ToString();
            }
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22070)] != null)
            {
                _biaoDuanName = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22098)].ToString();
            }
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22126)] != null)
            {
                _biaoDuanNo = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22150)].ToString();
            }
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22174)] != null)
            {
                _kaiBiaoDate = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22200)].ToString();
            }
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22226)] != null)
            {
                _jianSheDw = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22256)].ToString();
            }
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22286)] != null)
            {
                _zhaoBiaoDL = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22308)].ToString();
            }
            if (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22330)] != null)
            {
                _programName = dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22352)].ToString();
            }
            // A field whose test above fails keeps its earlier value. Refilling a reused instance
            // can therefore leave data from a previous row.
            _IsInit = true;
            // Returning this lets the reader delegates cast the result back to PingBiao_BiaoDuan.
            return this;
        }

        /// <summary>
        /// 获取表包含的字段
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetTableFields()
        {
            // Overrides the base hook with one fixed string, so adding a column means changing
            // this value as well as the properties and FillEntity.
            return a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22374);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="dbOptBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Insert(DBOperateBase dbOptBase)
        {
            // Each write builds a new helper on the caller's dbOptBase, so no helper state carries
            // from one call to the next. The helper receives this instance and the command type.
            DBTableHelper<PingBiao_BiaoDuan> helper = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            helper.ExecuteDBCommand(this, DBCmdType.Insert);
        }

        /// <summary>
        /// 查询实体
        /// </summary>
        /// <param name="dbOptBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Select(DBOperateBase dbOptBase)
        {
            // Passes an empty SQL string and exactly one parameter taken from dicDataCmdParameter,
            // so an entry under that key must exist before Select is called. ReadEntity fills this
            // same instance rather than creating a new one.
            new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).QueryTableEntity(new DBTableHelper<PingBiao_BiaoDuan>.DBReaderEntityHandle(ReadEntity), "", new DBCmdParameter[] {
                base.dicDataCmdParameter[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(22558)] });
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="dbOptBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(DBOperateBase dbOptBase)
        {
            // Same pattern as Insert; only the command type differs.
            DBTableHelper<PingBiao_BiaoDuan> helper = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            helper.ExecuteDBCommand(this, DBCmdType.Update);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="dbOptBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Delete(DBOperateBase dbOptBase)
        {
            // Same pattern as Insert; only the command type differs.
            DBTableHelper<PingBiao_BiaoDuan> helper = new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase);
            helper.ExecuteDBCommand(this, DBCmdType.Delete);
        }

        /// <summary>
        ///  执行SQL,返回实体Entity
        /// </summary>
        /// <param name="sSqlWhere">SQL语句，带上WHERE(OR,AND)以及条件</param>
        /// <param name="p_lstCmdParameter">参数列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PingBiao_BiaoDuan QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // sSqlWhere goes to InitEntitySqlCmd, and the same parameter array is passed again for
            // binding, so placeholders in the clause must match p_lstCmdParameter. The lambda
            // captures entity: if the helper reads several rows, each overwrites that one object,
            // and with the FillEntity rule above, columns that test null keep values from earlier
            // rows.
            PingBiao_BiaoDuan entity = new PingBiao_BiaoDuan();
            return new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).QueryTableEntity(
                new DBTableHelper<PingBiao_BiaoDuan>.DBReaderEntityHandle(dataReader => (PingBiao_BiaoDuan)entity.FillEntity(dataReader)),
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        ///  执行SQL,返回实体Entity列表
        /// </summary>
        /// <param name="sSqlWhere">SQL语句，带上WHERE(OR,AND)以及条件</param>
        /// <param name="p_lstCmdParameter">参数列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PingBiao_BiaoDuan> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // This entity only builds the SQL text. Rows are filled into objects from the
            // CreateEntityHandle factory, because the list delegate calls sender() for every row.
            // For example, three rows yield three separate instances, none of them this one.
            PingBiao_BiaoDuan entity = new PingBiao_BiaoDuan();
            return new DBTableHelper<PingBiao_BiaoDuan>(dbOptBase).QueryTableLstEntity(
                new DBTableHelper<PingBiao_BiaoDuan>.CreateEntityHandle(() => new PingBiao_BiaoDuan()),
                new DBTableHelper<PingBiao_BiaoDuan>.DBReaderListEntityHandle((sender, dataReader) => (PingBiao_BiaoDuan)sender().FillEntity(dataReader)),
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        /// <summary>
        /// Adapter matching DBReaderEntityHandle, so Select can fill the current instance through
        /// FillEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PingBiao_BiaoDuan ReadEntity(IDataReader dataReader)
        {
            return (PingBiao_BiaoDuan)this.FillEntity(dataReader);
        }
    }
}
