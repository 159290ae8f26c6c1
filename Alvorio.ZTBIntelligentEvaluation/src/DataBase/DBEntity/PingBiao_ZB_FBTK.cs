/*
 * Maps rows of the PingBiao_ZB_FBTK table to an entity holding BiaoDuanGuid, OrderNum and
 * FeiBiaoReason plus the inherited RowGuid. Property setters pass each change to the base Record
 * method, while FillEntity loads a row straight into the backing fields. The instance CRUD methods
 * and the static QueryOne and QueryList all work through a DBTableHelper built on the supplied
 * DBOperateBase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// PingBiao_ZB_FBTK数据实体类。
    /// </summary>
    internal class PingBiao_ZB_FBTK : BaseDBEntity
    {
        #region 构造方法
        #endregion

        #region 参数定义
        /// <summary>
        /// 数据字段 BiaoDuanGuid
        /// </summary>
        private object _biaoDuanGuid;
        public string BiaoDuanGuid
        {
            get
            {
                return (string)_biaoDuanGuid;
            }
            set
            {
                // Record gets the column name, type and new value before the backing field
                // changes, so the name must match a column in GetTableFields.
                this.Record("BiaoDuanGuid", DbType.String, value);
                _biaoDuanGuid = value;
            }
        }
        /// <summary>
        /// 数据字段 OrderNum
        /// </summary>
        private int _orderNum;
        public int OrderNum
        {
            get
            {
                return _orderNum;
            }
            set
            {
                this.Record("OrderNum", DbType.Int32, value);
                _orderNum = value;
            }
        }
        /// <summary>
        /// 数据字段 FeiBiaoReason
        /// </summary>
        private object _feiBiaoReason;
        public string FeiBiaoReason
        {
            get
            {
                return (string)_feiBiaoReason;
            }
            set
            {
                this.Record("FeiBiaoReason", DbType.String, value);
                _feiBiaoReason = value;
            }
        }
        #endregion

        #region 实体方法
        /// <summary>
        /// Writes backing fields directly rather than through the setters, so loading a row does
        /// not call Record.
        /// </summary>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            _rowGuid = dataReader["RowGuid"].ToString();
            if (dataReader["BiaoDuanGuid"] != null)
                _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            if (dataReader["OrderNum"] != null)
                _orderNum = int.Parse(Common.CommonFunctions.GetDataReaderValue(dataReader, "OrderNum", "0"));
            if (dataReader["FeiBiaoReason"] != null)
                _feiBiaoReason = dataReader["FeiBiaoReason"].ToString();
            _IsInit = true;

            return this;
        }

        protected override string GetTableFields()
        {
            // Must list every column read in FillEntity, or the reader indexers there throw.
            return " RowGuid,BiaoDuanGuid,OrderNum,FeiBiaoReason ";
        }

        public override void Select(DBOperateBase dbOptBase)
        {
            // The callback fills this same instance, so Select updates the current object instead
            // of returning a new one.
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_ZB_FBTK)this.FillEntity(dataReader), this.GetSelectSqlCommand());
        }

        public override void Insert(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).ExecuteDBCommand(this, Common.ClmSpace.DBCmdType.Insert);
        }

        public override void Update(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).ExecuteDBCommand(this, Common.ClmSpace.DBCmdType.Update);
        }

        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_ZB_FBTK>(dbOptBase).ExecuteDBCommand(this, Common.ClmSpace.DBCmdType.Delete);
        }

        /// <summary>
        /// dbOptBase is cast to DBOperateBase, so any other type throws InvalidCastException. The
        /// parameters go into both InitEntitySqlCmd and the query call.
        /// </summary>
        public static PingBiao_ZB_FBTK QueryOne(object dbOptBase, string sSqlWhere = "", params Entity.DBCmdParameter[] p_lstCmdParameter)
        {
            PingBiao_ZB_FBTK entity = new PingBiao_ZB_FBTK();
            return new DBTableHelper<PingBiao_ZB_FBTK>((DBOperateBase)dbOptBase).QueryTableEntity(dataReader => (PingBiao_ZB_FBTK)entity.FillEntity(dataReader), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }


        public static List<PingBiao_ZB_FBTK> QueryList(object dbOptBase, string sSqlWhere = "", params Entity.DBCmdParameter[] p_lstCmdParameter)
        {
            // The factory lambda comes back as sender, and each row calls sender() to fill a fresh
            // entity. The separate instance here only builds the SQL.
            return new DBTableHelper<PingBiao_ZB_FBTK>((DBOperateBase)dbOptBase).QueryTableLstEntity(() => new PingBiao_ZB_FBTK(), (sender, dataReader) => (PingBiao_ZB_FBTK)sender().FillEntity(dataReader), new PingBiao_ZB_FBTK().InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }

        #endregion
    }
}
