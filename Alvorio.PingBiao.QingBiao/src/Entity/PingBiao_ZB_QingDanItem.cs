/*
 * Holds one row of a bill-of-quantities child table and loads such rows through the database
 * connection of a QingBiaoBase. The constructor keeps that QingBiaoBase. Both GetItems overloads
 * read its Db, pick SQL text by comparing the provider factory's string form with three known
 * values, bind the section GUID, and build a new item for each result row that shares the same
 * QingBiaoBase. The one-argument overload streams rows through a data reader and groups them by
 * one column into nested dictionaries. The two-argument overload loads a single group into a
 * DataTable and returns a flat dictionary. In both, items are keyed by QingDanNO, and rows whose
 * key cannot be added are dropped silently.
 */
using System;

using System.Collections.Generic;

using System.Data;



namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// 清单子表实体类
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_QingDanItem
    {
        /// <summary>
        /// This field, operateUserName, operateDate, rowId, yearFlag and rowGuid are set only
        /// through their properties. Neither GetItems overload fills them, so loaded items keep
        /// null, DateTime.MinValue or 0 here.
        /// </summary>
        private string belongXiaQuCode;
        private string operateUserName;
        private System.DateTime operateDate;
        private int rowId;
        private string yearFlag;
        private string rowGuid;
        /// <summary>
        /// The one-argument GetItems copies this from its method argument, while the two-argument
        /// overload reads it from a result column.
        /// </summary>
        private string biaoDuanGuid;
        /// <summary>
        /// Used as the key of every dictionary GetItems builds. A row whose value is null, or
        /// repeats one already added to the same dictionary, is not kept.
        /// </summary>
        private string qingDanNO;
        private string qingDanName;
        private string xiangMuTZ;
        private string unit;
        /// <summary>
        /// The three decimal fields start at 0 and stay 0 unless a loader assigns them.
        /// </summary>
        private decimal quantity;
        /// <summary>
        /// Unit price and the total in the next field are stored as separate values. No code here
        /// derives one from the other, for example total = Quantity × unit price.
        /// </summary>
        private decimal zongheUnitPrice;
        private decimal zongheTotalPrice;
        private string remark;
        private string qingDanType;
        private string danWeiGCNO;
        private string danWeiGCName;
        /// <summary>
        /// Filled only by the one-argument GetItems. The two-argument overload never reads a value
        /// for it, so the items it returns keep null here.
        /// </summary>
        private string zgj;
        /// <summary>
        /// Supplies the Db connection used by both GetItems methods. It is handed to every item
        /// they create, so those items can run the same queries.
        /// </summary>
        private QingBiaoBase qingBiaoBase;
        /// <summary>
        /// Needs the QingBiaoBase whose Db the loaders use. A null argument is stored as is and
        /// fails only when a GetItems call dereferences qingBiaoBase.Db.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PingBiao_ZB_QingDanItem(QingBiaoBase qbBase)
        {
            lU0Zp2Iu0ClH1ZVa8X.s9ZHK0p6BB6jZKyx1H.jGLqk43zIFaOV();
            qingBiaoBase = qbBase;
        }
        public string BelongXiaQuCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.belongXiaQuCode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.belongXiaQuCode = value; }
        }
        public string OperateUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.operateUserName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.operateUserName = value; }
        }
        public System.DateTime OperateDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.operateDate; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.operateDate = value; }
        }
        /// <summary>
        /// Row_ID
        /// </summary>
        public int Row_ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.rowId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.rowId = value; }
        }
        public string YearFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.yearFlag; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.yearFlag = value; }
        }
        public string RowGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.rowGuid; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.rowGuid = value; }
        }
        public string BiaoDuanGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.biaoDuanGuid; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.biaoDuanGuid = value; }
        }
        public string QingDanNO
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.qingDanNO; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.qingDanNO = value; }
        }
        public string QingDanName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.qingDanName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.qingDanName = value; }
        }
        public string XiangMuTZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.xiangMuTZ; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.xiangMuTZ = value; }
        }
        public string Unit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.unit; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.unit = value; }
        }
        public decimal Quantity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.quantity; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.quantity = value; }
        }
        public decimal ZongheUnitPrice
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.zongheUnitPrice; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.zongheUnitPrice = value; }
        }
        public decimal ZongheTotalPrice
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.zongheTotalPrice; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.zongheTotalPrice = value; }
        }
        public string Remark
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.remark; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.remark = value; }
        }
        public string QingDanType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.qingDanType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.qingDanType = value; }
        }
        public string DANWEIGCNO
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.danWeiGCNO; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.danWeiGCNO = value; }
        }
        public string DanWeiGCName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.danWeiGCName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.danWeiGCName = value; }
        }
        public string Zgj
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.zgj; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.zgj = value; }
        }
        #region   获取子表中所有单位工程的清单
        /// <summary>
        /// 获取子表中所有单位工程的清单
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string,Dictionary<string, PingBiao_ZB_QingDanItem>> GetItems(string BiaoDuanGuid)
        {
            // The outer key is the grouping column's value for each row. Each inner dictionary
            // maps QingDanNO to its item.
            Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem>> rows = new Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem>>();
            // The connection comes from the QingBiaoBase given to this instance's constructor.
            // This instance therefore acts only as a loader, and its own property values play no
            // part in the query.
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = this.qingBiaoBase.Db;
            string sql = "";
            // The SQL text is chosen by the provider factory's ToString() result. Three known
            // providers each get their own statement, and any other provider falls through to the
            // last one. Supporting another provider means adding a branch here and in the other
            // overload.
            if (db.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(215634))
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(215726);
            }
            else if (db.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(216120))
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(216184);
            }
            else if (db.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(216592))
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(216660);
            }
            else
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217068);
            }
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // A timeout of 0 makes ADO.NET wait without limit, so a slow query blocks the caller
            // instead of raising a timeout error.
            dbCommand.CommandTimeout = 0;
            // Only the section GUID is bound, and its parameter name has to match the placeholder
            // in whichever statement was chosen above.
            db.AddInParameter(dbCommand, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217496), DbType.String, BiaoDuanGuid);
            // The using block disposes the reader even when a conversion inside the loop throws.
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // The grouping column is turned into the outer key with ToString(). A group's
                    // dictionary is created the first time its value appears and is reused for
                    // later rows with the same value, so rows need not arrive sorted.
                    string danweigcno = dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217524)].ToString();
                    // dic is always assigned by one of the two branches below before it is used.
                    Dictionary<string, PingBiao_ZB_QingDanItem> dic =null;
                    if (rows.ContainsKey(danweigcno))
                    {
                        dic = rows[danweigcno];
                    }
                    else {
                        dic = new Dictionary<string, PingBiao_ZB_QingDanItem>();
                        rows.Add(danweigcno, dic);
                    }
                    // Each row gets a new item bound to the same QingBiaoBase. Its BiaoDuanGuid
                    // comes from the method argument, not from the result.
                    PingBiao_ZB_QingDanItem item = new PingBiao_ZB_QingDanItem(this.qingBiaoBase);
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    // String columns are assigned only when they are not DBNull, so a NULL column
                    // leaves the property at null.
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217548)]))
                    {
                        item.QingDanNO = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217570)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217592)]))
                    {
                        item.QingDanName = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217618)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217644)]))
                    {
                        item.XiangMuTZ = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217666)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217688)]))
                    {
                        item.Unit = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217700)]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217712)]))
                    {
                        item.Quantity = Convert.ToDecimal(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217732)]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217752)]))
                    {
                        item.ZongheUnitPrice = Convert.ToDecimal(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217786)]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217820)]))
                    {
                        item.ZongheTotalPrice = Convert.ToDecimal(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217856)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217892)]))
                    {
                        item.Remark = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217908)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217924)]))
                    {
                        item.QingDanType = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217950)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(217976)]))
                    {
                        item.DANWEIGCNO = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218000)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218024)]))
                    {
                        item.DanWeiGCName = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218052)]);
                    }
                    if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218080)]))
                    {
                        item.Zgj = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218090)]);
                    }

                    // Dictionary.Add throws for a null QingDanNO or for one already present in
                    // this group, and the empty catch swallows it. The first row with a given
                    // number is kept, while later duplicates and rows without a number are dropped
                    // without notice.
                    try
                    {
                        dic.Add(item.QingDanNO, item);
                    }
                    catch
                    {

                    }
                }
            }
            // A query that returns no rows yields an empty outer dictionary, never null.
            return rows;

        }
        #endregion
        #region   获取子表中单位工程的清单
        /// <summary>
        /// 获取子表中单位工程的清单
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DANWEIGCNO"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string, PingBiao_ZB_QingDanItem> GetItems(string BiaoDuanGuid, string DANWEIGCNO)
        {
            // Flat result for one group, mapping QingDanNO to its item.
            Dictionary<string, PingBiao_ZB_QingDanItem> rows = new Dictionary<string, PingBiao_ZB_QingDanItem>();
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = this.qingBiaoBase.Db;
            string sql = "";
            // Same provider switch as the one-argument overload, but with statements of its own,
            // and any unmatched provider again takes the last branch.
            if (db.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218100))
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218192);
            }
            else if (db.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218660))
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(218724);
            }
            else if (db.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(219214))
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(219282);
            }
            else
            {
                sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(219792);
            }
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // As in the other overload, 0 removes the command timeout.
            dbCommand.CommandTimeout = 0;
            // Both the section GUID and the group number are bound, and each name must match a
            // placeholder in the chosen statement.
            db.AddInParameter(dbCommand, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220302), DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220330), DbType.String, DANWEIGCNO);
            // The rows come from the DataTable behind the returned DataView, so the whole result
            // is held in memory before the loop starts. This differs from the streaming reader in
            // the other overload.
            DataTable dt = db.ExecuteDataView(dbCommand).Table;
            PingBiao_ZB_QingDanItem item;
            foreach (DataRow dr in dt.Rows)
            {
                // Here BiaoDuanGuid is read from the row instead of copied from the argument, and
                // no value is read for Zgj.
                item = new PingBiao_ZB_QingDanItem(this.qingBiaoBase);
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220354)]))
                {
                    item.BiaoDuanGuid = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220382)]);
                }
                // String columns follow the same rule as in the other overload: DBNull leaves the
                // property null.
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220410)]))
                {
                    item.QingDanNO = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220432)]);
                }
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220454)]))
                {
                    item.QingDanName = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220480)]);
                }
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220506)]))
                {
                    item.XiangMuTZ = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220528)]);
                }
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220550)]))
                {
                    item.Unit = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220562)]);
                }
                if (ComFunction.IsDBNullOrEmpty(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220574)]))
                {
                    item.Quantity = Convert.ToDecimal(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220594)]);
                }
                if (ComFunction.IsDBNullOrEmpty(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220614)]))
                {
                    item.ZongheUnitPrice = Convert.ToDecimal(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220648)]);
                }
                if (ComFunction.IsDBNullOrEmpty(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220682)]))
                {
                    item.ZongheTotalPrice = Convert.ToDecimal(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220718)]);
                }
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220754)]))
                {
                    item.Remark = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220770)]);
                }
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220786)]))
                {
                    item.QingDanType = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220812)]);
                }
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220838)]))
                {
                    item.DANWEIGCNO = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220862)]);
                }
                if (!Convert.IsDBNull(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220886)]))
                {
                    item.DanWeiGCName = Convert.ToString(dr[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(220914)]);
                }
                // As in the other overload, a null or repeated QingDanNO makes Add throw, and the
                // empty catch drops that row, keeping the first one seen.
                try
                {
                    rows.Add(item.QingDanNO, item);
                }
                catch
                {

                }
            }
            // An empty table skips the loop, so the caller gets an empty dictionary rather than
            // null.
            return rows; 
        }
        #endregion
    }
}
