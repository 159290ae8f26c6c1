/*
 * Loads bill-of-quantities rows from the PingBiao_V_BTQingDan view for one BiaoDuanGuid and
 * DanWeiGuid, and turns each row into an item of this same class keyed by its 编号 value. An
 * instance built with a QingBiaoBase acts as the loader through its GetItems overloads, and it is
 * also the record type those loaders return. Every item created from a row gets the same
 * QingBiaoBase. A row whose 编号 is already taken in its dictionary, or is null, is flagged with
 * Isduplicate and kept in the loader's own repeat list, which GetRepeatQD exposes afterwards. One
 * overload groups rows by DanWeiGCNO, and the other filters to a single DanWeiGCNO.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    [Serializable]
    public class PingBiao_TB_QingDanBTItem
    {
        // The pinyin names the checks read, for the same values.
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        public string Xh { get { return SerialNumber; } set { SerialNumber = value; } }
        private string serialNumber;
        private string itemName;
        private string remark;
        private string biaoDuanGuid;
        private string danWeiName;
        private string danWeiGuid;
        private string danWeiGCName;
        private decimal amount;
        private string danWeiGCNO;
        private decimal provisionalPrice;
        private decimal quantity;
        private string unit;
        private int rowId;
        private decimal zongheTotalPrice;
        private decimal zongheUnitPrice;
        /// <summary>
        /// GetItems sets this on the first item that holds a 编号 and on every later item that
        /// repeats it within the same dictionary.
        /// </summary>
        private bool isDuplicate;
        /// <summary>
        /// Supplies the Database that GetItems queries, and is passed on unchanged to every item
        /// built from a row.
        /// </summary>
        private QingBiaoBase qingBiaoBase;
        /// <summary>
        /// Only GetItems on this instance fills this list, across all of its calls. Nothing in this
        /// class clears it, so a second load appends to the repeats from the first load.
        /// </summary>
        private Collection<PingBiao_TB_QingDanBTItem> repeatItems;

        public bool Isduplicate
        {
            get { return this.isDuplicate; }
            set { this.isDuplicate = value; }
        }

        /// <summary>
        /// The repeat list is created here, so GetRepeatQD returns an empty list rather than null
        /// before any load.
        /// </summary>
        public PingBiao_TB_QingDanBTItem(QingBiaoBase qbBase)
        {
            this.repeatItems = new Collection<PingBiao_TB_QingDanBTItem>();
            this.qingBiaoBase = qbBase;
        }

        public int Row_ID
        {
            get { return this.rowId; }
            set { this.rowId = value; }
        }

        public string SerialNumber
        {
            get { return this.serialNumber; }
            set { this.serialNumber = value; }
        }

        public string ItemName
        {
            get { return this.itemName; }
            set { this.itemName = value; }
        }

        public string Remark
        {
            get { return this.remark; }
            set { this.remark = value; }
        }

        public string BiaoDuanGuid
        {
            get { return this.biaoDuanGuid; }
            set { this.biaoDuanGuid = value; }
        }

        public string DanWeiName
        {
            get { return this.danWeiName; }
            set { this.danWeiName = value; }
        }

        public string DanWeiGuid
        {
            get { return this.danWeiGuid; }
            set { this.danWeiGuid = value; }
        }

        public string DanWeiGCName
        {
            get { return this.danWeiGCName; }
            set { this.danWeiGCName = value; }
        }

        public decimal Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }

        public string DanWeiGCNO
        {
            get { return this.danWeiGCNO; }
            set { this.danWeiGCNO = value; }
        }

        public decimal ProvisionalPrice
        {
            get { return this.provisionalPrice; }
            set { this.provisionalPrice = value; }
        }

        public decimal Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }


        public string Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }
        public decimal ZongheTotalPrice
        {
            get { return this.zongheTotalPrice; }
            set { this.zongheTotalPrice = value; }
        }

        public decimal ZongheUnitPrice
        {
            get { return this.zongheUnitPrice; }
            set { this.zongheUnitPrice = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes the caller makes are seen by this
        /// instance.
        /// </summary>
        public Collection<PingBiao_TB_QingDanBTItem> GetRepeatQD()
        {
            return this.repeatItems;
        }


        /// <summary>
        /// Returns a two-level map: the outer key is the DanWeiGCNO column as text, and the inner
        /// key is 编号. Duplicates are checked per group, so the same 编号 under two different
        /// DanWeiGCNO values is kept in both groups without a flag.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_QingDanBTItem>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_TB_QingDanBTItem>> result = new Dictionary<string, Dictionary<string, PingBiao_TB_QingDanBTItem>>();
            Database db = this.qingBiaoBase.Db;
            string sql = db.DbProviderFactory.ToString() == "Microsoft.Data.SqlClient.SqlClientFactory" ? @"select * from PingBiao_V_BTQingDan where BiaoDuanGuid = @BiaoDuanGuid and DanWeiGuid=@DanWeiGuid order by 编号" : @"select * from PingBiao_V_BTQingDan where BiaoDuanGuid = @BiaoDuanGuid and DanWeiGuid=@DanWeiGuid order by 编号";
            DbCommand sp = db.GetSqlStringCommand(sql);
            // A timeout of 0 lets the query run with no time limit, so a large view is not cut
            // off, but a stalled query also blocks the caller.
            sp.CommandTimeout = 0;
            // Both values are bound as parameters rather than concatenated into the SQL text.
            db.AddInParameter(sp, "@BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);
            db.AddInParameter(sp, "@DanWeiGuid", System.Data.DbType.String, DanWeiGuid);
            // The using block closes the reader even if a conversion below throws.
            using (System.Data.IDataReader dataReader = db.ExecuteReader(sp))
            {
                while (dataReader.Read())
                {
                    // ToString gives every DBNull the same text, so all rows with no DanWeiGCNO
                    // land in one shared group.
                    string groupKey = dataReader["DanWeiGCNO"].ToString();
                    Dictionary<string, PingBiao_TB_QingDanBTItem> stringPingBiaoTBQingDanBTItemDictionary;
                    // The group is looked up or created before the item is built, so a group
                    // exists even when its row is later sent to repeatItems. A group whose only
                    // rows have a null 编号 therefore stays empty.
                    if (result.ContainsKey(groupKey))
                    {
                        stringPingBiaoTBQingDanBTItemDictionary = result[groupKey];
                    }
                    else
                    {
                        stringPingBiaoTBQingDanBTItemDictionary = new Dictionary<string, PingBiao_TB_QingDanBTItem>();
                        result.Add(groupKey, stringPingBiaoTBQingDanBTItemDictionary);
                    }
                    PingBiao_TB_QingDanBTItem qingDanBtItem = new PingBiao_TB_QingDanBTItem(this.qingBiaoBase);
                    // The GUIDs are copied from the arguments instead of being read from the row;
                    // the WHERE clause has already limited rows to these values.
                    qingDanBtItem.BiaoDuanGuid = BiaoDuanGuid;
                    qingDanBtItem.DanWeiGuid = DanWeiGuid;
                    // Row_ID and the text columns are read only when they are not DBNull, so a
                    // null leaves the field at its default: 0 for Row_ID and null for strings.
                    if (!Convert.IsDBNull(dataReader["Row_ID"]))
                        qingDanBtItem.Row_ID = Convert.ToInt32(dataReader["Row_ID"]);
                    if (!Convert.IsDBNull(dataReader["编号"]))
                        qingDanBtItem.SerialNumber = Convert.ToString(dataReader["编号"]);
                    if (!Convert.IsDBNull(dataReader["名称"]))
                        qingDanBtItem.ItemName = Convert.ToString(dataReader["名称"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["总合综合单价"]))
                        qingDanBtItem.ZongheTotalPrice = Convert.ToDecimal(dataReader["总合综合单价"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["总合综合合价"]))
                        qingDanBtItem.ZongheUnitPrice = Convert.ToDecimal(dataReader["总合综合合价"]);
                    if (!Convert.IsDBNull(dataReader["备注"]))
                        qingDanBtItem.Remark = Convert.ToString(dataReader["备注"]);
                    if (!Convert.IsDBNull(dataReader["分标段1名称"]))
                        qingDanBtItem.DanWeiName = Convert.ToString(dataReader["分标段1名称"]);
                    if (!Convert.IsDBNull(dataReader["分标段1编号"]))
                        qingDanBtItem.DanWeiGCNO = Convert.ToString(dataReader["分标段1编号"]);
                    if (!Convert.IsDBNull(dataReader["分标段1名称"]))
                        qingDanBtItem.DanWeiGCName = Convert.ToString(dataReader["分标段1名称"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["合价"]))
                        qingDanBtItem.Amount = Convert.ToDecimal(dataReader["合价"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["单价"]))
                        qingDanBtItem.ProvisionalPrice = Convert.ToDecimal(dataReader["单价"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["工程量"]))
                        qingDanBtItem.Quantity = Convert.ToDecimal(dataReader["工程量"]);
                    if (!Convert.IsDBNull(dataReader["单位"]))
                        qingDanBtItem.Unit = Convert.ToString(dataReader["单位"]);
                    // Dictionary.Add throws on a key that already exists and on a null key, and
                    // the catch turns both cases into a duplicate flag instead of failing the
                    // load. Example: 编号 values 1.1, 1.2, 1.1 in one group give a group of two
                    // entries; the stored 1.1 and the new 1.1 are both flagged, and the new one is
                    // added to repeatItems.
                    try
                    {
                        stringPingBiaoTBQingDanBTItemDictionary.Add(qingDanBtItem.SerialNumber, qingDanBtItem);
                    }
                    catch
                    {
                        // With a null 编号 there is no stored entry to flag, and the indexer would
                        // throw, so only the new item is marked and kept.
                        if (qingDanBtItem.SerialNumber != null)
                        {
                            stringPingBiaoTBQingDanBTItemDictionary[qingDanBtItem.SerialNumber].Isduplicate = true;
                        }
                        qingDanBtItem.Isduplicate = true;
                        // Repeats go to this loader's list rather than into the returned map, so
                        // the map holds only the first item per 编号 in 编号 sort order.
                        repeatItems.Add(qingDanBtItem);
                    }
                }
            }
            // Returns an empty outer map when no rows match.
            return result;
        }

        /// <summary>
        /// Maps rows the same way as the grouped overload, restricted to one DanWeiGCNO, and
        /// returns a single dictionary keyed by 编号. It does not read the two 总合 columns, so
        /// ZongheTotalPrice and ZongheUnitPrice stay at 0. Its repeats land in the same repeatItems
        /// list the other overload fills.
        /// </summary>
        public Dictionary<string, PingBiao_TB_QingDanBTItem> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        {
            Dictionary<string, PingBiao_TB_QingDanBTItem> stringPingBiaoTBQingDanBTItemDictionary = new Dictionary<string, PingBiao_TB_QingDanBTItem>();
            Database db = this.qingBiaoBase.Db;
            // The extra DanWeiGCNO filter means duplicates are only checked among rows of that one
            // group.
            string sql = db.DbProviderFactory.ToString() == "Microsoft.Data.SqlClient.SqlClientFactory" ? @"select * from PingBiao_V_BTQingDan where BiaoDuanGuid = @BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and DanWeiGCNO =@DanWeiGCNO order by 编号" : @"select * from PingBiao_V_BTQingDan where BiaoDuanGuid = @BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and DanWeiGCNO =@DanWeiGCNO order by 编号";
            DbCommand sp = db.GetSqlStringCommand(sql);
            sp.CommandTimeout = 0;
            db.AddInParameter(sp, "@BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);
            db.AddInParameter(sp, "@DanWeiGCNO", System.Data.DbType.String, DanWeiGCNO);
            db.AddInParameter(sp, "@DanWeiGuid", System.Data.DbType.String, DanWeiGuid);
            using (System.Data.IDataReader dataReader = db.ExecuteReader(sp))
            {
                while (dataReader.Read())
                {
                    // Each row gets a fresh item that shares this loader's QingBiaoBase, so a
                    // returned item can itself run GetItems.
                    PingBiao_TB_QingDanBTItem qingDanBtItem = new PingBiao_TB_QingDanBTItem(this.qingBiaoBase);
                    qingDanBtItem.BiaoDuanGuid = BiaoDuanGuid;
                    qingDanBtItem.DanWeiGuid = DanWeiGuid;
                    // A null column leaves its field at the default, as in the grouped overload.
                    if (!Convert.IsDBNull(dataReader["Row_ID"]))
                        qingDanBtItem.Row_ID = Convert.ToInt32(dataReader["Row_ID"]);
                    if (!Convert.IsDBNull(dataReader["编号"]))
                        qingDanBtItem.SerialNumber = Convert.ToString(dataReader["编号"]);
                    if (!Convert.IsDBNull(dataReader["名称"]))
                        qingDanBtItem.ItemName = Convert.ToString(dataReader["名称"]);
                    if (!Convert.IsDBNull(dataReader["备注"]))
                        qingDanBtItem.Remark = Convert.ToString(dataReader["备注"]);
                    if (!Convert.IsDBNull(dataReader["分标段1名称"]))
                        qingDanBtItem.DanWeiName = Convert.ToString(dataReader["分标段1名称"]);
                    if (!Convert.IsDBNull(dataReader["分标段1编号"]))
                        qingDanBtItem.DanWeiGCNO = Convert.ToString(dataReader["分标段1编号"]);
                    if (!Convert.IsDBNull(dataReader["分标段1名称"]))
                        qingDanBtItem.DanWeiGCName = Convert.ToString(dataReader["分标段1名称"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["合价"]))
                        qingDanBtItem.Amount = Convert.ToDecimal(dataReader["合价"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["单价"]))
                        qingDanBtItem.ProvisionalPrice = Convert.ToDecimal(dataReader["单价"]);
                    if (ComFunction.IsDBNullOrEmpty(dataReader["工程量"]))
                        qingDanBtItem.Quantity = Convert.ToDecimal(dataReader["工程量"]);
                    if (!Convert.IsDBNull(dataReader["单位"]))
                        qingDanBtItem.Unit = Convert.ToString(dataReader["单位"]);
                    // A repeated or null 编号 is flagged and sent to repeatItems instead of into the
                    // returned dictionary, the same as in the grouped overload.
                    try
                    {
                        stringPingBiaoTBQingDanBTItemDictionary.Add(qingDanBtItem.SerialNumber, qingDanBtItem);
                    }
                    catch
                    {
                        if (qingDanBtItem.SerialNumber != null)
                        {
                            stringPingBiaoTBQingDanBTItemDictionary[qingDanBtItem.SerialNumber].Isduplicate = true;
                        }
                        qingDanBtItem.Isduplicate = true;
                        repeatItems.Add(qingDanBtItem);
                    }
                }
            }
            // When no row matches, an empty dictionary is returned, not null.
            return stringPingBiaoTBQingDanBTItemDictionary;
        }
    }
}
