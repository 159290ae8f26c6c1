/*
 * Holds one measure-item record (unit, quantity, price breakdown and project grouping fields) and
 * loads such records from the database into dictionaries keyed by OrderNum. An instance built with
 * a QingBiaoBase acts as the loader: both GetItems overloads take its Db and IsOracle to choose
 * and run the same named query, copy each row through the DBColNames column names into a new
 * instance sharing that QingBiaoBase, and key it by OrderNum. The three-argument overload returns
 * one flat dictionary, while the two-argument overload first groups rows by the DANWEIGCNO column
 * and keys by OrderNum inside each group. Rows whose key cannot be added go into the loader's
 * DuplicateRowList, which GetRepeatQD returns, and both they and the row already stored under that
 * key get Isduplicate set. GetRepeatQD therefore holds rows only after a GetItems call on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// Binary serialization of an instance also walks its fields, including xmQB and
    /// DuplicateRowList, so the objects they point to are serialized along with it.
    /// </summary>
    [Serializable()]
    public class PingBiao_TB_MeasureItem
    {
        /// <summary>
        /// Set to true by GetItems when this record's OrderNum collides with another row's in the
        /// same dictionary; it stays false otherwise, because nothing else in this class sets it.
        /// </summary>
        public bool Isduplicate { get; set; }
        /// <summary>
        /// Every record needs a QingBiaoBase, even the ones built per row inside GetItems, and each
        /// gets its own empty duplicate list. GetItems reads xmQB.Db and xmQB.IsOracle without a
        /// null check, so the loader instance must be built with a non-null argument before either
        /// overload is called.
        /// </summary>
        public PingBiao_TB_MeasureItem(QingBiaoBase qbBase)
        {
            DuplicateRowList = new Collection<PingBiao_TB_MeasureItem>();
            xmQB = qbBase;
        }
        #region 数据表字段映射
        /// <summary>
        /// 行政区划编码
        /// </summary>
        public string BelongXiaQuCode { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string OperateUserName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime OperateDate { get; set; }
        /// <summary>
        /// 标识
        /// </summary>
        public Int32 Row_ID { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string YearFlag { get; set; }
        /// <summary>
        /// 标识ID
        /// </summary>
        public string RowGuid { get; set; }
        /// <summary>
        /// 标段guid
        /// </summary>
        public string BiaoDuanGuid { get; set; }
        /// <summary>
        /// 清单项人工ID(自动生成)
        /// </summary>
        public string MeasureItemID { get; set; }
        /// <summary>
        /// 自动编码
        /// </summary>
        public string OrderNum { get; set; }
        /// <summary>
        /// 取费类别编码（JS后台返回）
        /// </summary>
        public string MeasureItemType { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Quantity { get; set; }
        /// <summary>
        /// 综合单价结果
        /// </summary>
        public Decimal ZongHeUnitPrice { get; set; }
        /// <summary>
        /// 人工单价结果
        /// </summary>
        public Decimal LaborUnitPrice { get; set; }
        /// <summary>
        /// 材料单价结果
        /// </summary>
        public Decimal MaterialUnitPrice { get; set; }
        /// <summary>
        /// 机械单价结果
        /// </summary>
        public Decimal MachineUnitPrice { get; set; }
        /// <summary>
        /// 管理单价结果（管理费）
        /// </summary>
        public Decimal OverheadUnitPrice { get; set; }
        /// <summary>
        /// 利润结果
        /// </summary>
        public Decimal Profit { get; set; }
        /// <summary>
        /// 风险结果
        /// </summary>
        public Decimal RiskUnitPrice { get; set; }
        /// <summary>
        /// 综合合价结果
        /// </summary>
        public Decimal ZongHeTotalPrice { get; set; }
        /// <summary>
        /// 单项工程编码
        /// </summary>
        public string DANWEIGCNO { get; set; }
        /// <summary>
        /// 单项工程名称
        /// </summary>
        public string DanWeiGCName { get; set; }
        /// <summary>
        /// 单位工程编码
        /// </summary>
        public string DanWeiGuid { get; set; }
        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiName { get; set; }
        /// <summary>
        /// 取费基数
        /// </summary>
        public Decimal QuFeiJS { get; set; }
        /// <summary>
        /// 费率
        /// </summary>
        public Decimal FeiLv { get; set; }
        /// <summary>
        /// 工程内容
        /// </summary>
        public string Gcnr { get; set; }
        /// <summary>
        /// 增长费
        /// </summary>
        public Decimal Zcf { get; set; }
        /// <summary>
        /// 风险费
        /// </summary>
        public Decimal Fcf { get; set; }
        /// <summary>
        /// 计算规则
        /// </summary>
        public string Jsgz { get; set; }
        /// <summary>
        /// 名称（清单名称）
        /// </summary>
        public string MeasureItemName { get; set; }
        /// <summary>
        /// 总管价
        /// </summary>
        public Decimal Zgj { get; set; }
        /// <summary>
        /// 增费
        /// </summary>
        public Decimal Zgr { get; set; }
        /// <summary>
        /// 项目特征
        /// </summary>
        public string Xmtz { get; set; }
        /// <summary>
        /// 标段中是否存在该清单项识别
        /// </summary>
        public string ISBiaoDi { get; set; }
        /// <summary>
        /// 判断是否修过综合单价
        /// </summary>
        public Decimal ZongHeUnitPrice_OK { get; set; }
        /// <summary>
        /// 判断是否修过综合合价
        /// </summary>
        public Decimal ZongHeTotalPrice_OK { get; set; }
        /// <summary>
        /// 判断是否修改过项目特征标识：如果清单来自于定额定价则项目特征用
        /// </summary>
        public string ISValidCheckTZ { get; set; }
        /// <summary>
        /// 数学检查错误项
        /// </summary>
        public string ISMathErrCheckTZ { get; set; }

        /// <summary>
        /// 清单类型（清单，可计量，不可计量）
        /// </summary>
        public string GCType { get; set; }
        /// <summary>
        /// 多曲标识
        /// </summary>
        public string DuoQueX { get; set; }
        /// <summary>
        /// 清单项名称(这个清单名称不能修改)
        /// </summary>
        public string MeasureItemName_OK { get; set; }
        #endregion
        /// <summary>
        /// Source of the database handle and the provider check used by both GetItems overloads; it
        /// is passed on unchanged to every record they create.
        /// </summary>
        private QingBiaoBase xmQB;

        //重复的清单项
        Collection<PingBiao_TB_MeasureItem> DuplicateRowList = null;
        /// <summary>
        /// 获取重复的清单项
        /// </summary>
        public Collection<PingBiao_TB_MeasureItem> GetRepeatQD()
        {
            // Returns the field itself, not a copy, so changes the caller makes show up in later
            // calls. Nothing in this class clears the list, so repeated GetItems calls on the same
            // instance keep adding to it.
            return DuplicateRowList;
        }
        /// <summary>
        /// 获取子目清单集合
        /// </summary>
        public Dictionary<string, PingBiao_TB_MeasureItem> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        {
            // Result keyed by OrderNum; the first row read for a key is the one kept here.
            Dictionary<string, PingBiao_TB_MeasureItem> items = new Dictionary<string, PingBiao_TB_MeasureItem>();
            Database db = xmQB.Db;
            // Oracle, as QingBiaoBase.IsOracle tells it, gets the plain command name; every other
            // provider gets the _New name.
            string sql = !xmQB.IsOracle() ? "PingBiao_TB_MeasureItem_SelectForTreeView_New" : "PingBiao_TB_MeasureItem_SelectForTreeView";
            // The command name is passed as command text through GetSqlStringCommand, with the
            // three filter values bound as named input parameters.
            DbCommand cmd = db.GetSqlStringCommand(sql);
            // A timeout of zero tells ADO.NET to wait with no limit, so a slow query blocks this
            // call instead of throwing a timeout error.
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, "@DanWeiGCNO", DbType.String, DanWeiGCNO);
            db.AddInParameter(cmd, "@DanWeiGuid", DbType.String, DanWeiGuid);
            // The using block disposes the reader even if a conversion or the query throws partway
            // through the rows.
            using (IDataReader dr = db.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    // Each row becomes a new record that shares this loader's QingBiaoBase but has
                    // its own empty duplicate list.
                    var item = new PingBiao_TB_MeasureItem(xmQB);
                    // Each column is copied only when it is not DBNull; a null integer column
                    // leaves Row_ID at 0, and a null text column leaves the matching string
                    // property null.
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Rowid]))
                    {
                        item.Row_ID = Convert.ToInt32(dr[DBColNames.MeasureItem_Rowid]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_BiaoDuanGuid]))
                    {
                        item.BiaoDuanGuid = Convert.ToString(dr[DBColNames.MeasureItem_BiaoDuanGuid]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_BiaoDuanGuid]))
                    {
                        item.BiaoDuanGuid = Convert.ToString(dr[DBColNames.MeasureItem_BiaoDuanGuid]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_MeasureItemID]))
                    {
                        item.MeasureItemID = Convert.ToString(dr[DBColNames.MeasureItem_MeasureItemID]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_OrderNum]))
                    {
                        item.OrderNum = Convert.ToString(dr[DBColNames.MeasureItem_OrderNum]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_MeasureItemType]))
                    {
                        item.MeasureItemType = Convert.ToString(dr[DBColNames.MeasureItem_MeasureItemType]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Unit]))
                    {
                        item.Unit = Convert.ToString(dr[DBColNames.MeasureItem_Unit]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Quantity]))
                    {
                        item.Quantity = Convert.ToDecimal(dr[DBColNames.MeasureItem_Quantity]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeUnitPrice]))
                    {
                        item.ZongHeUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_LaborUnitPrice]))
                    {
                        item.LaborUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_LaborUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_MaterialUnitPrice]))
                    {
                        item.MaterialUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_MaterialUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_MachineUnitPrice]))
                    {
                        item.MachineUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_MachineUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_OverheadUnitPrice]))
                    {
                        item.OverheadUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_OverheadUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Profit]))
                    {
                        item.Profit = Convert.ToDecimal(dr[DBColNames.MeasureItem_Profit]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_RiskUnitPrice]))
                    {
                        item.RiskUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_RiskUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeTotalPrice]))
                    {
                        item.ZongHeTotalPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeTotalPrice]);
                    }
                    // These text columns carry the grouping context of the row (project number,
                    // names and the unit guid), copied as strings with the same DBNull guard.
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DANWEIGCNO]))
                    {
                        item.DANWEIGCNO = Convert.ToString(dr[DBColNames.MeasureItem_DANWEIGCNO]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DanWeiGCName]))
                    {
                        item.DanWeiGCName = Convert.ToString(dr[DBColNames.MeasureItem_DanWeiGCName]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DanWeiGuid]))
                    {
                        item.DanWeiGuid = Convert.ToString(dr[DBColNames.MeasureItem_DanWeiGuid]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DanWeiName]))
                    {
                        item.DanWeiName = Convert.ToString(dr[DBColNames.MeasureItem_DanWeiName]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_QuFeiJS]))
                    {
                        item.QuFeiJS = Convert.ToDecimal(dr[DBColNames.MeasureItem_QuFeiJS]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_FeiLv]))
                    {
                        item.FeiLv = Convert.ToDecimal(dr[DBColNames.MeasureItem_FeiLv]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Gcnr]))
                    {
                        item.Gcnr = Convert.ToString(dr[DBColNames.MeasureItem_Gcnr]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Zcf]))
                    {
                        item.Zcf = Convert.ToDecimal(dr[DBColNames.MeasureItem_Zcf]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Fcf]))
                    {
                        item.Fcf = Convert.ToDecimal(dr[DBColNames.MeasureItem_Fcf]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Jsgz]))
                    {
                        item.Jsgz = Convert.ToString(dr[DBColNames.MeasureItem_Jsgz]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_MeasureItemName]))
                    {
                        item.MeasureItemName = Convert.ToString(dr[DBColNames.MeasureItem_MeasureItemName]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Zgj]))
                    {
                        item.Zgj = Convert.ToDecimal(dr[DBColNames.MeasureItem_Zgj]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Zgr]))
                    {
                        item.Zgr = Convert.ToDecimal(dr[DBColNames.MeasureItem_Zgr]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Xmtz]))
                    {
                        item.Xmtz = Convert.ToString(dr[DBColNames.MeasureItem_Xmtz]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_ISBiaoDi]))
                    {
                        item.ISBiaoDi = Convert.ToString(dr[DBColNames.MeasureItem_ISBiaoDi]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeUnitPrice_OK]))
                    {
                        item.ZongHeUnitPrice_OK = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeUnitPrice_OK]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeTotalPrice_OK]))
                    {
                        item.ZongHeTotalPrice_OK = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeTotalPrice_OK]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_ISValidCheckTZ]))
                    {
                        item.ISValidCheckTZ = Convert.ToString(dr[DBColNames.MeasureItem_ISValidCheckTZ]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_ISMathErrCheckTZ]))
                    {
                        item.ISMathErrCheckTZ = Convert.ToString(dr[DBColNames.MeasureItem_ISMathErrCheckTZ]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_GCType]))
                    {
                        item.GCType = Convert.ToString(dr[DBColNames.MeasureItem_GCType]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DuoQueX]))
                    {
                        item.DuoQueX = Convert.ToString(dr[DBColNames.MeasureItem_DuoQueX]);
                    }
                    // This column is read through DBColNames.Measure_OK, not a MeasureItem_ name
                    // like the other columns, and fills MeasureItemName_OK.
                    if (!Convert.IsDBNull(dr[DBColNames.Measure_OK]))
                    {
                        item.MeasureItemName_OK = Convert.ToString(dr[DBColNames.Measure_OK]);
                    }
                    try
                    {
                        // Dictionary.Add throws on a key already present and on a null key, and
                        // the catch below handles both. Example: rows with OrderNum "001", "002",
                        // "001" give a dictionary of two entries, one row in DuplicateRowList (the
                        // third), and Isduplicate true on the first and third rows.
                        items.Add(item.OrderNum, item);
                    }
                    catch
                    {
                        // The current row goes into the loader's list, not into the dictionary, so
                        // callers who only read the returned dictionary never see it. With three
                        // rows sharing a key, the dictionary keeps the first row and the list gets
                        // the second and third.
                        DuplicateRowList.Add(item);
                        // This looks up the item already stored under the same key. A null OrderNum
                        // never got into the dictionary, so only the current row is flagged.
                        if (item.OrderNum != null)
                        {
                            items[item.OrderNum].Isduplicate = true;
                        }
                        // The current row is flagged in every branch, including the null-key case,
                        // so each row in DuplicateRowList has Isduplicate set.
                        item.Isduplicate = true;
                    }
                }
            }

            // If the query returns no rows, the result is an empty dictionary and DuplicateRowList
            // is left as it was.
            return items;
        }

        /// <summary>
        /// 获取所有子目清单集合 包括复杂工程
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            // Outer key is the DANWEIGCNO text of the row and inner key is OrderNum, so OrderNum
            // only has to be unique within one group.
            Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>> items = new Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>>();
            Database db = xmQB.Db;
            // Same command choice as the other overload, but only the bid section and unit guid
            // are bound here, so rows of every DANWEIGCNO value under that unit come back
            // together.
            string sql = !xmQB.IsOracle() ? "PingBiao_TB_MeasureItem_SelectForTreeView_New" : "PingBiao_TB_MeasureItem_SelectForTreeView";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            // Zero again means no time limit for this query.
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, "@DanWeiGuid", DbType.String, DanWeiGuid);
            using (IDataReader dr = db.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    // DBNull.ToString() returns an empty string, so rows with a null DANWEIGCNO
                    // are grouped under the key "". The DANWEIGCNO property further down is read
                    // separately through DBColNames and stays null in that case, so the group key
                    // and the property can differ.
                    string SUBITEM_GCNO = dr["DANWEIGCNO"].ToString();
                    Dictionary<string, PingBiao_TB_MeasureItem> dicGCNO_ITEMS = null;
                    // A group dictionary is created the first time its DANWEIGCNO value appears
                    // and reused for later rows with the same value, so rows do not have to arrive
                    // sorted by group.
                    if (items.ContainsKey(SUBITEM_GCNO))
                    {
                        dicGCNO_ITEMS = items[SUBITEM_GCNO];
                    }
                    else
                    {
                        dicGCNO_ITEMS = new Dictionary<string, PingBiao_TB_MeasureItem>();
                        items.Add(SUBITEM_GCNO, dicGCNO_ITEMS);
                    }

                    // The record is built the same way as in the three-argument overload, with the
                    // same DBNull guards on each column.
                    var item = new PingBiao_TB_MeasureItem(xmQB);
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Rowid]))
                    {
                        item.Row_ID = Convert.ToInt32(dr[DBColNames.MeasureItem_Rowid]);
                    }
                    // BiaoDuanGuid is taken from the argument, not from the row, so every returned
                    // record carries exactly the value passed in.
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_MeasureItemID]))
                    {
                        item.MeasureItemID = Convert.ToString(dr[DBColNames.MeasureItem_MeasureItemID]);
                    }
                    // OrderNum becomes the key inside the group; a null column leaves it null,
                    // which makes the Add below throw.
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_OrderNum]))
                    {
                        item.OrderNum = Convert.ToString(dr[DBColNames.MeasureItem_OrderNum]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_MeasureItemType]))
                    {
                        item.MeasureItemType = Convert.ToString(dr[DBColNames.MeasureItem_MeasureItemType]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Unit]))
                    {
                        item.Unit = Convert.ToString(dr[DBColNames.MeasureItem_Unit]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Quantity]))
                    {
                        item.Quantity = Convert.ToDecimal(dr[DBColNames.MeasureItem_Quantity]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeUnitPrice]))
                    {
                        item.ZongHeUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_LaborUnitPrice]))
                    {
                        item.LaborUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_LaborUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_MaterialUnitPrice]))
                    {
                        item.MaterialUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_MaterialUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_MachineUnitPrice]))
                    {
                        item.MachineUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_MachineUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_OverheadUnitPrice]))
                    {
                        item.OverheadUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_OverheadUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Profit]))
                    {
                        item.Profit = Convert.ToDecimal(dr[DBColNames.MeasureItem_Profit]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_RiskUnitPrice]))
                    {
                        item.RiskUnitPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_RiskUnitPrice]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeTotalPrice]))
                    {
                        item.ZongHeTotalPrice = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeTotalPrice]);
                    }
                    // These fields are filled from the row even though DANWEIGCNO was already used
                    // for grouping above.
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DANWEIGCNO]))
                    {
                        item.DANWEIGCNO = Convert.ToString(dr[DBColNames.MeasureItem_DANWEIGCNO]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DanWeiGCName]))
                    {
                        item.DanWeiGCName = Convert.ToString(dr[DBColNames.MeasureItem_DanWeiGCName]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DanWeiGuid]))
                    {
                        item.DanWeiGuid = Convert.ToString(dr[DBColNames.MeasureItem_DanWeiGuid]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DanWeiName]))
                    {
                        item.DanWeiName = Convert.ToString(dr[DBColNames.MeasureItem_DanWeiName]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_QuFeiJS]))
                    {
                        item.QuFeiJS = Convert.ToDecimal(dr[DBColNames.MeasureItem_QuFeiJS]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_FeiLv]))
                    {
                        item.FeiLv = Convert.ToDecimal(dr[DBColNames.MeasureItem_FeiLv]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Gcnr]))
                    {
                        item.Gcnr = Convert.ToString(dr[DBColNames.MeasureItem_Gcnr]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Zcf]))
                    {
                        item.Zcf = Convert.ToDecimal(dr[DBColNames.MeasureItem_Zcf]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Fcf]))
                    {
                        item.Fcf = Convert.ToDecimal(dr[DBColNames.MeasureItem_Fcf]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Jsgz]))
                    {
                        item.Jsgz = Convert.ToString(dr[DBColNames.MeasureItem_Jsgz]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_MeasureItemName]))
                    {
                        item.MeasureItemName = Convert.ToString(dr[DBColNames.MeasureItem_MeasureItemName]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Zgj]))
                    {
                        item.Zgj = Convert.ToDecimal(dr[DBColNames.MeasureItem_Zgj]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_Zgr]))
                    {
                        item.Zgr = Convert.ToDecimal(dr[DBColNames.MeasureItem_Zgr]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_Xmtz]))
                    {
                        item.Xmtz = Convert.ToString(dr[DBColNames.MeasureItem_Xmtz]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_ISBiaoDi]))
                    {
                        item.ISBiaoDi = Convert.ToString(dr[DBColNames.MeasureItem_ISBiaoDi]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeUnitPrice_OK]))
                    {
                        item.ZongHeUnitPrice_OK = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeUnitPrice_OK]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr[DBColNames.MeasureItem_ZongHeTotalPrice_OK]))
                    {
                        item.ZongHeTotalPrice_OK = Convert.ToDecimal(dr[DBColNames.MeasureItem_ZongHeTotalPrice_OK]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_ISValidCheckTZ]))
                    {
                        item.ISValidCheckTZ = Convert.ToString(dr[DBColNames.MeasureItem_ISValidCheckTZ]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_ISMathErrCheckTZ]))
                    {
                        item.ISMathErrCheckTZ = Convert.ToString(dr[DBColNames.MeasureItem_ISMathErrCheckTZ]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_GCType]))
                    {
                        item.GCType = Convert.ToString(dr[DBColNames.MeasureItem_GCType]);
                    }
                    if (!Convert.IsDBNull(dr[DBColNames.MeasureItem_DuoQueX]))
                    {
                        item.DuoQueX = Convert.ToString(dr[DBColNames.MeasureItem_DuoQueX]);
                    }
                    // The name read from Measure_OK is kept apart from MeasureItemName, which
                    // comes from its own column above.
                    if (!Convert.IsDBNull(dr[DBColNames.Measure_OK]))
                    {
                        item.MeasureItemName_OK = Convert.ToString(dr[DBColNames.Measure_OK]);
                    }
                    try
                    {
                        // The key is checked only inside the current group. Example: (GC1, "001")
                        // and (GC2, "001") land in separate dictionaries and are not duplicates,
                        // but a second (GC1, "001") throws here and goes to the catch.
                        dicGCNO_ITEMS.Add(item.OrderNum, item);
                    }
                    catch
                    {
                        // Duplicates from every group share one list on the loader, so the list
                        // alone does not show which group a row belongs to; its DANWEIGCNO
                        // property does.
                        DuplicateRowList.Add(item);
                        // A null OrderNum never made it into the group dictionary, so there is no
                        // stored row to flag and only the current row is marked.
                        if (item.OrderNum != null)
                        {
                            // The row that was stored first under this key in the same group is
                            // flagged as well, so callers of the returned dictionaries can spot
                            // rows that have duplicates elsewhere.
                            dicGCNO_ITEMS[item.OrderNum].Isduplicate = true;
                        }
                        // The current row is flagged whether or not an earlier row could be found.
                        item.Isduplicate = true;
                    }
                }
            }
            // Only groups with at least one row exist as keys, since a group dictionary is created
            // only when a row for it is read.
            return items;
        }
    }

}
