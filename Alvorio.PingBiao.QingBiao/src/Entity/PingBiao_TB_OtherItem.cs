/*
 * Reads rows of the PingBiao_TB_OtherItem table for one BiaoDuanGuid and DanWeiGuid and turns each
 * row into an instance of this same class, which serves as both the row model and the loader. Both
 * GetItems overloads query through the Database held by the QingBiaoBase passed to the
 * constructor, so that base must already expose a usable Db before either is called. One overload
 * groups the results by DanWeiGCNo and then by OrderNum. The other adds DanWeiGCNo to the filter
 * and keys the results by OrderNum alone. On each call, the SQL text and parameter prefix are
 * chosen from the provider factory's type name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// Row model plus loader. Instances built by GetItems share the caller's QingBiaoBase, so any
    /// of them can run GetItems again against the same database.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_OtherItem
    {
        /// <summary>
        /// Shared context whose Db property supplies the Enterprise Library Database for every
        /// query. It is copied by reference into every item that GetItems creates.
        /// </summary>
        private QingBiaoBase QdBase;

        #region ====构造函数====
        /// <summary>
        /// Stores the context without checking it. A null qdbase only fails later, when GetItems
        /// reads QdBase.Db.
        /// </summary>
        public PingBiao_TB_OtherItem(QingBiaoBase qdbase)
        {
            this.QdBase = qdbase;
        }
        #endregion ====构造函数====

        #region ====Model====
        #region ====表 1.招标端_OtherItem 的字段====
        /// <summary>
        /// GetItems never fills BelongXiaQuCode, OperateUserName, OperateDate, Row_ID, YearFlag,
        /// RowGuid, DanWeiGuid or DanWeiName, so on loaded items they keep their defaults: null
        /// strings, zero and DateTime.MinValue.
        /// </summary>
        private string _belongxiaqucode;
        public string BelongXiaQuCode
        {
            get { return _belongxiaqucode; }
            set { _belongxiaqucode = value; }
        }

        private string _operateusername;
        public string OperateUserName
        {
            get { return _operateusername; }
            set { _operateusername = value; }
        }

        private DateTime _operatedate;
        public DateTime OperateDate
        {
            get { return _operatedate; }
            set { _operatedate = value; }
        }

        private int _row_id;
        public int Row_ID
        {
            get { return _row_id; }
            set { _row_id = value; }
        }

        private string _yearflag;
        public string YearFlag
        {
            get { return _yearflag; }
            set { _yearflag = value; }
        }

        private string _rowguid;
        public string RowGuid
        {
            get { return _rowguid; }
            set { _rowguid = value; }
        }

        private string _biaoduanguid;
        public string BiaoDuanGuid
        {
            get { return _biaoduanguid; }
            set { _biaoduanguid = value; }
        }

        private string _ordernum;
        public string OrderNum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }

        private string _otheritemname;
        public string OtherItemName
        {
            get { return _otheritemname; }
            set { _otheritemname = value; }
        }

        private string _otheritemtype;
        public string OtherItemType
        {
            get { return _otheritemtype; }
            set { _otheritemtype = value; }
        }

        private decimal _totalprice;
        public decimal TotalPrice
        {
            get { return _totalprice; }
            set { _totalprice = value; }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        private string _danweigcno;
        public string DanWeiGCNo
        {
            get { return _danweigcno; }
            set { _danweigcno = value; }
        }

        private string _danweigcname;
        public string DanWeiGCName
        {
            get { return _danweigcname; }
            set { _danweigcname = value; }
        }

        private string _danweiguid;
        public string DanWeiGuid
        {
            get { return _danweiguid; }
            set { _danweiguid = value; }
        }

        private string _danweiname;
        public string DanWeiName
        {
            get { return _danweiname; }
            set { _danweiname = value; }
        }

        private string _otheritemtype_mx;
        public string OtherItemType_MX
        {
            get { return _otheritemtype_mx; }
            set { _otheritemtype_mx = value; }
        }

        private string _dw;
        public string DW
        {
            get { return _dw; }
            set { _dw = value; }
        }

        private decimal _totalprice_ok;
        public decimal TotalPrice_OK
        {
            get { return _totalprice_ok; }
            set { _totalprice_ok = value; }
        }

        private string _isvalidchecktz;
        public string ISValidCheckTZ
        {
            get { return _isvalidchecktz; }
            set { _isvalidchecktz = value; }
        }

        private string _isbiaodi;
        public string ISBiaoDi
        {
            get { return _isbiaodi; }
            set { _isbiaodi = value; }
        }

        private string _gctype;
        public string GCType
        {
            get { return _gctype; }
            set { _gctype = value; }
        }
        #endregion ====表 1.招标端_OtherItem 的字段====
        #endregion ====Model====

        /// <summary>
        /// 获得某个标段的辅助工程项的数据
        /// </summary>
        /// <param name="BiaoDuanGuid">标段的Guid</param>
        /// <param name="DanWeiGuid">单位Guid</param>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, PingBiao_TB_OtherItem>> GetItems(string BiaoDuanGuid,string DanWeiGuid)
        {
            // Outer key is DanWeiGCNo and inner key is OrderNum. For example, rows (A,1), (A,2),
            // (B,1) produce {A:{1,2}, B:{1}}. With no matching rows the result is an empty
            // dictionary, not null.
            Dictionary<string, Dictionary<string, PingBiao_TB_OtherItem>> rss = new Dictionary<string, Dictionary<string, PingBiao_TB_OtherItem>>();
            Database db = this.QdBase.Db;
            // Comparing the factory's ToString with the OracleClient type name selects the
            // dialect. The non-Oracle text uses @ parameters and orders by dbo.TO_NUMBER(OrderNum)
            // inside each DanWeiGCNo. The Oracle text uses : parameters and orders by the raw
            // OrderNum. Either text filters out rows whose ISValidCheckTZ is '无效'.
            string sql = db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? @"SELECT *,dbo.TO_NUMBER(OrderNum) OrderNum1 FROM [PingBiao_TB_OtherItem] WHERE [BiaoDuanGuid]=@BiaoDuanGuid AND DanWeiGuid=@DanWeiGuid AND ISValidCheckTZ!='无效'
ORDER BY DanWeiGCNo,dbo.TO_NUMBER(OrderNum)" : @"SELECT *!=RowGuid FROM [PingBiao_TB_OtherItem] WHERE [BiaoDuanGuid]=:BiaoDuanGuid AND DanWeiGuid=:DanWeiGuid AND ISValidCheckTZ!='无效'
ORDER BY DanWeiGCNo,OrderNum";
            DbCommand dc = db.GetSqlStringCommand(sql);
            // A CommandTimeout of 0 lets the command wait without a time limit instead of using
            // the provider default.
            dc.CommandTimeout = 0;
            // Parameter names are given without a prefix, and the same calls serve both the @ and
            // : forms of the SQL. Both values are passed as strings.
            db.AddInParameter(dc, "BiaoDuanGuid", DbType.String,BiaoDuanGuid);
            db.AddInParameter(dc, "DanWeiGuid", DbType.String, DanWeiGuid);
            // The using block closes the reader, and with it the connection Enterprise Library
            // opened for ExecuteReader, even if a conversion below throws.
            using (IDataReader rs = db.ExecuteReader(dc))
            {
                while (rs.Read())
                {
                    // The group key is read with ToString, not through the DBNull checks used for
                    // the properties. The group is therefore found or created before the row is
                    // mapped.
                    string danweigcno = rs["DanWeiGCNo"].ToString();
                    Dictionary<string, PingBiao_TB_OtherItem> Dic_Items = null;
                    // The first row seen for a DanWeiGCNo creates its inner dictionary and
                    // registers it. Later rows reuse the same instance, so items added afterward
                    // show up in rss.
                    if (rss.ContainsKey(danweigcno) == false)
                    {
                        Dic_Items = new Dictionary<string, PingBiao_TB_OtherItem>();
                        rss.Add(danweigcno, Dic_Items);
                    }
                    else
                    {
                        Dic_Items = rss[danweigcno];
                    }

                    // Each row gets a fresh instance bound to the same QdBase, so a loaded item
                    // can query through the same context.
                    PingBiao_TB_OtherItem m = new PingBiao_TB_OtherItem(this.QdBase);
                    {
                        #region ====实例化对象====
                        // BiaoDuanGuid comes from the argument rather than the row. Because the
                        // query filters on it, the value is the same either way.
                        m.BiaoDuanGuid = BiaoDuanGuid;
                        // Every string column is copied only when it is not DBNull. A NULL column
                        // leaves the property at null, not an empty string.
                        if (!Convert.IsDBNull(rs["OrderNum"]))
                        {
                            m.OrderNum = Convert.ToString(rs["OrderNum"]);
                        }
                        if (!Convert.IsDBNull(rs["OtherItemName"]))
                        {
                            m.OtherItemName = Convert.ToString(rs["OtherItemName"]);
                        }
                        if (!Convert.IsDBNull(rs["OtherItemType"]))
                        {
                            m.OtherItemType = Convert.ToString(rs["OtherItemType"]);
                        }
                        if (ComFunction.IsDBNullOrEmpty(rs["TotalPrice"]))
                        {
                            m.TotalPrice = Convert.ToDecimal(rs["TotalPrice"]);
                        }
                        if (!Convert.IsDBNull(rs["Remark"]))
                        {
                            m.Remark = Convert.ToString(rs["Remark"]);
                        }
                        if (!Convert.IsDBNull(rs["DanWeiGCNo"]))
                        {
                            m.DanWeiGCNo = Convert.ToString(rs["DanWeiGCNo"]);
                        }
                        if (!Convert.IsDBNull(rs["DanWeiGCName"]))
                        {
                            m.DanWeiGCName = Convert.ToString(rs["DanWeiGCName"]);
                        }
                        if (!Convert.IsDBNull(rs["OtherItemType_MX"]))
                        {
                            m.OtherItemType_MX = Convert.ToString(rs["OtherItemType_MX"]);
                        }
                        if (!Convert.IsDBNull(rs["DW"]))
                        {
                            m.DW = Convert.ToString(rs["DW"]);
                        }
                        if (ComFunction.IsDBNullOrEmpty(rs["TotalPrice_OK"]))
                        {
                            m.TotalPrice_OK = Convert.ToDecimal(rs["TotalPrice_OK"]);
                        }
                        if (!Convert.IsDBNull(rs["ISValidCheckTZ"]))
                        {
                            m.ISValidCheckTZ = Convert.ToString(rs["ISValidCheckTZ"]);
                        }
                        if (!Convert.IsDBNull(rs["ISBiaoDi"]))
                        {
                            m.ISBiaoDi = Convert.ToString(rs["ISBiaoDi"]);
                        }
                        if (!Convert.IsDBNull(rs["GCType"]))
                        {
                            m.GCType = Convert.ToString(rs["GCType"]);
                        }
                        #endregion ====实例化对象====

                        // Dictionary.Add throws for a repeated OrderNum inside the same
                        // DanWeiGCNo, and for a null OrderNum. The catch drops that row, so the
                        // first row read for a key stays and later duplicates are ignored without
                        // any error reaching the caller.
                        try
                        {
                            Dic_Items.Add(m.OrderNum, m);
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }

            // The caller gets every DanWeiGCNo group that had at least one row. A group can be
            // left empty if all of its rows were dropped by the catch above.
            return rss;
        }


        /// <summary>
        /// 获得某个标段下的某个单位工程下的辅助工程项的数据
        /// </summary>
        /// <param name="BiaoDuanGuid">标段的Guid</param>
        /// <param name="DanWeiGCNO">单位工程号</param>
        /// <param name="DanWeiGuid">单位Guid</param>
        /// <returns></returns>
        public Dictionary<string, PingBiao_TB_OtherItem> GetItems(string BiaoDuanGuid, string DanWeiGCNO
            , string DanWeiGuid)
        {
            // Flat map from OrderNum to item for a single unit project. An empty dictionary is
            // returned when nothing matches.
            Dictionary<string, PingBiao_TB_OtherItem> Dic_Items = new Dictionary<string, PingBiao_TB_OtherItem>();

            Database db = this.QdBase.Db;
            // Same dialect switch as the grouped overload, with DanWeiGCNo added to the WHERE
            // clause. Because the group is fixed, the ORDER BY uses only OrderNum:
            // dbo.To_Number(OrderNum) on the non-Oracle path and raw OrderNum on Oracle.
            string sql = db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? @"SELECT *,dbo.To_Number(OrderNum) OrderNum1 FROM [PingBiao_TB_OtherItem] WHERE [BiaoDuanGuid]=@BiaoDuanGuid AND DanWeiGCNo=@DanWeiGCNo AND DanWeiGuid=@DanWeiGuid AND ISValidCheckTZ!='无效'
ORDER BY dbo.To_Number(OrderNum)" : @"SELECT *!=RowGuid FROM [PingBiao_TB_OtherItem] WHERE [BiaoDuanGuid]=:BiaoDuanGuid AND DanWeiGCNo=:DanWeiGCNo AND DanWeiGuid=:DanWeiGuid AND ISValidCheckTZ!='无效'
ORDER BY OrderNum";            
            DbCommand dc = db.GetSqlStringCommand(sql);
            dc.CommandTimeout = 0;
            db.AddInParameter(dc, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            // The DanWeiGCNO argument binds to the DanWeiGCNo parameter. Its casing differs from
            // the property, but the parameter name matches the one in the SQL text.
            db.AddInParameter(dc, "DanWeiGCNo", DbType.String, DanWeiGCNO);
            db.AddInParameter(dc, "DanWeiGuid", DbType.String, DanWeiGuid);
            using (IDataReader rs = db.ExecuteReader(dc))
            {
                while (rs.Read())
                {
                    // Mapping is identical to the grouped overload. A change to one column's
                    // handling needs to be made in both places, or the two methods will return
                    // differently shaped items.
                    PingBiao_TB_OtherItem m = new PingBiao_TB_OtherItem(this.QdBase);
                    {
                        #region ====实例化对象====
                        // As in the grouped overload, the GUID is taken from the argument.
                        // DanWeiGCNo, by contrast, is read from the row even though it is also a
                        // filter.
                        m.BiaoDuanGuid = BiaoDuanGuid;
                        if (!Convert.IsDBNull(rs["OrderNum"]))
                        {
                            m.OrderNum = Convert.ToString(rs["OrderNum"]);
                        }
                        if (!Convert.IsDBNull(rs["OtherItemName"]))
                        {
                            m.OtherItemName = Convert.ToString(rs["OtherItemName"]);
                        }
                        if (!Convert.IsDBNull(rs["OtherItemType"]))
                        {
                            m.OtherItemType = Convert.ToString(rs["OtherItemType"]);
                        }
                        if (ComFunction.IsDBNullOrEmpty(rs["TotalPrice"]))
                        {
                            m.TotalPrice = Convert.ToDecimal(rs["TotalPrice"]);
                        }
                        if (!Convert.IsDBNull(rs["Remark"]))
                        {
                            m.Remark = Convert.ToString(rs["Remark"]);
                        }
                        if (!Convert.IsDBNull(rs["DanWeiGCNo"]))
                        {
                            m.DanWeiGCNo = Convert.ToString(rs["DanWeiGCNo"]);
                        }
                        if (!Convert.IsDBNull(rs["DanWeiGCName"]))
                        {
                            m.DanWeiGCName = Convert.ToString(rs["DanWeiGCName"]);
                        }
                        if (!Convert.IsDBNull(rs["OtherItemType_MX"]))
                        {
                            m.OtherItemType_MX = Convert.ToString(rs["OtherItemType_MX"]);
                        }
                        if (!Convert.IsDBNull(rs["DW"]))
                        {
                            m.DW = Convert.ToString(rs["DW"]);
                        }
                        if (ComFunction.IsDBNullOrEmpty(rs["TotalPrice_OK"]))
                        {
                            m.TotalPrice_OK = Convert.ToDecimal(rs["TotalPrice_OK"]);
                        }
                        if (!Convert.IsDBNull(rs["ISValidCheckTZ"]))
                        {
                            m.ISValidCheckTZ = Convert.ToString(rs["ISValidCheckTZ"]);
                        }
                        if (!Convert.IsDBNull(rs["ISBiaoDi"]))
                        {
                            m.ISBiaoDi = Convert.ToString(rs["ISBiaoDi"]);
                        }
                        if (!Convert.IsDBNull(rs["GCType"]))
                        {
                            m.GCType = Convert.ToString(rs["GCType"]);
                        }
                        #endregion ====实例化对象====

                        // A duplicate or null OrderNum makes Add throw. The catch skips that row,
                        // so only the first item per OrderNum, in query order, is kept.
                        try
                        {
                            Dic_Items.Add(m.OrderNum, m);
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }

            // Keys are the OrderNum strings exactly as read, with no trimming or numeric
            // normalisation, so "1" and "01" are separate entries.
            return Dic_Items;
        }
    }
}
