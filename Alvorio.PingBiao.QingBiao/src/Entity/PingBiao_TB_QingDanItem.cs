/*
 * Loads bill-of-quantities rows from the PingBiao_TB_QingDan table into item objects and flags
 * rows whose QingDanNO repeats. An instance built with a QingBiaoBase acts as both a row record
 * and a loader. Its GetItems overloads query through QBase.Db and build new items that share the
 * same QBase. The two-argument overload nests them by DanWeiGCNO and then by QingDanNO, while the
 * three-argument overload keys them by QingDanNO only. Rows whose number collides are marked and
 * appended to the calling instance's DuplicateQD list, so GetItems must run before GetRepeatQD
 * returns anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// Each instance carries one row's column values plus loader state, so the same class serves as
    /// what GetItems returns and as what performs the query.
    /// </summary>
    [Serializable ]
    public class PingBiao_TB_QingDanItem
    {
        /// <summary>
        /// Supplies the Database for both GetItems overloads; every item built by GetItems receives
        /// this same reference, so items loaded from one another query through the same connection
        /// settings.
        /// </summary>
        private QingBiaoBase QBase;

        /// <summary>
        /// 归属区划编码
        /// </summary>
        private string field_BelongXiaQuCode;
        /// <summary>
        /// 修改人姓名
        /// </summary>
        private string field_OperateUserName;
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime field_OperateDate;
        /// <summary>
        /// 动态表格关系记录ID
        /// </summary>
        private Int32 field_Row_ID;
        /// <summary>
        /// 年份标识
        /// </summary>
        private string field_YearFlag;
        /// <summary>
        /// 行GUID
        /// </summary>
        private string field_RowGuid;
        /// <summary>
        /// 清单标段GUID
        /// </summary>
        private string field_BiaoDuanGuid;
        /// <summary>
        /// 清单编号
        /// </summary>
        private string field_QingDanNO;
        /// <summary>
        /// 清单名称
        /// </summary>
        private string field_QingDanName;
        /// <summary>
        /// 清单类型(1、清单项目，2、子目，3、子项)
        /// </summary>
        private Int32 field_QingDanType;
        /// <summary>
        /// 项目特征
        /// </summary>
        private string field_XiangMuTZ;
        /// <summary>
        /// 单位
        /// </summary>
        private string field_Unit;
        /// <summary>
        /// 工程量
        /// </summary>
        private decimal field_Quantity;
        /// <summary>
        /// 综合单价
        /// </summary>
        private decimal field_ZongHeUnitPrice;
        /// <summary>
        /// 人工费单价
        /// </summary>
        private decimal field_LaborUnitPrice;
        /// <summary>
        /// 材料费单价
        /// </summary>
        private decimal field_MaterialUnitPrice;
        /// <summary>
        /// 机械费单价
        /// </summary>
        private decimal field_MachineUnitPrice;
        /// <summary>
        /// 管理费单价
        /// </summary>
        private decimal field_OverheadUnitPrice;
        /// <summary>
        /// 利润单价
        /// </summary>
        private decimal field_Profit;
        /// <summary>
        /// 风险费用单价
        /// </summary>
        private decimal field_RiskUnitPrice;
        /// <summary>
        /// 综合合价
        /// </summary>
        private decimal field_ZongHeTotalPrice;
        /// <summary>
        /// 备注
        /// </summary>
        private string field_Remark;
        /// <summary>
        /// 单位工程子节点编号
        /// </summary>
        private string field_DanWeiGCNO;
        /// <summary>
        /// 单位工程子节点名称
        /// </summary>
        private string field_DanWeiGCName;
        /// <summary>
        /// 单位工程GUID
        /// </summary>
        private string field_DanWeiGuid;
        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string field_DanWeiName;
        /// <summary>
        /// 工程内容
        /// </summary>
        private string field_Gcnr;
        /// <summary>
        /// 计算规则
        /// </summary>
        private string field_Jsgz;
        /// <summary>
        /// 暂估价
        /// </summary>
        private decimal field_Zcf;
        /// <summary>
        /// 发承包人确认价
        /// </summary>
        private decimal field_Fcf;
        /// <summary>
        /// 暂估人工费
        /// </summary>
        private decimal field_Zgr;
        /// <summary>
        /// 序列号
        /// </summary>
        private string field_Xh;
        /// <summary>
        /// 暂估机械费
        /// </summary>
        private decimal field_Zgj;
        /// <summary>
        /// 是否重复数据
        /// </summary>
        private bool isduplicate;

        /// <summary>
        /// 归属区划编码
        /// </summary>
        public string BelongXiaQuCode
        {
            // Neither GetItems overload reads this column, so loaded items keep null here;
            // OperateUserName, OperateDate, YearFlag and RowGuid likewise keep their defaults
            // after a load.
            get
            {
                return field_BelongXiaQuCode;
            }
            set
            {
                field_BelongXiaQuCode = value;
            }
        }


        /// <summary>
        /// 修改人姓名
        /// </summary>
        public string OperateUserName
        {
            get
            {
                return field_OperateUserName;
            }
            set
            {
                field_OperateUserName = value;
            }
        }


        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime OperateDate
        {
            get
            {
                return field_OperateDate;
            }
            set
            {
                field_OperateDate = value;
            }
        }


        /// <summary>
        /// 动态表格关系记录ID
        /// </summary>
        public Int32 Row_ID
        {
            // Both queries sort by Row_ID, which decides which of two rows sharing a QingDanNO is
            // read first and kept, but the value itself is never copied into the item, so it stays
            // 0.
            get
            {
                return field_Row_ID;
            }
            set
            {
                field_Row_ID = value;
            }
        }


        /// <summary>
        /// 年份标识
        /// </summary>
        public string YearFlag
        {
            get
            {
                return field_YearFlag;
            }
            set
            {
                field_YearFlag = value;
            }
        }


        /// <summary>
        /// 行GUID
        /// </summary>
        public string RowGuid
        {
            get
            {
                return field_RowGuid;
            }
            set
            {
                field_RowGuid = value;
            }
        }


        /// <summary>
        /// 清单标段GUID
        /// </summary>
        public string BiaoDuanGuid
        {
            get
            {
                return field_BiaoDuanGuid;
            }
            set
            {
                field_BiaoDuanGuid = value;
            }
        }


        /// <summary>
        /// 清单编号
        /// </summary>
        public string QingDanNO
        {
            get
            {
                return field_QingDanNO;
            }
            set
            {
                field_QingDanNO = value;
            }
        }


        /// <summary>
        /// 清单名称
        /// </summary>
        public string QingDanName
        {
            get
            {
                return field_QingDanName;
            }
            set
            {
                field_QingDanName = value;
            }
        }


        /// <summary>
        /// 清单类型(1、清单项目，2、子目，3、子项)
        /// </summary>
        public Int32 QingDanType
        {
            // Filled through Convert.ToInt32 only when the column is not DBNull; otherwise it
            // stays 0, which is none of the codes listed above.
            get
            {
                return field_QingDanType;
            }
            set
            {
                field_QingDanType = value;
            }
        }


        /// <summary>
        /// 项目特征
        /// </summary>
        public string XiangMuTZ
        {
            get
            {
                return field_XiangMuTZ;
            }
            set
            {
                field_XiangMuTZ = value;
            }
        }


        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get
            {
                return field_Unit;
            }
            set
            {
                field_Unit = value;
            }
        }


        /// <summary>
        /// 工程量
        /// </summary>
        public decimal Quantity
        {
            get
            {
                return field_Quantity;
            }
            set
            {
                field_Quantity = value;
            }
        }


        /// <summary>
        /// 综合单价
        /// </summary>
        public decimal ZongHeUnitPrice
        {
            get
            {
                return field_ZongHeUnitPrice;
            }
            set
            {
                field_ZongHeUnitPrice = value;
            }
        }


        /// <summary>
        /// 人工费单价
        /// </summary>
        public decimal LaborUnitPrice
        {
            get
            {
                return field_LaborUnitPrice;
            }
            set
            {
                field_LaborUnitPrice = value;
            }
        }


        /// <summary>
        /// 材料费单价
        /// </summary>
        public decimal MaterialUnitPrice
        {
            get
            {
                return field_MaterialUnitPrice;
            }
            set
            {
                field_MaterialUnitPrice = value;
            }
        }


        /// <summary>
        /// 机械费单价
        /// </summary>
        public decimal MachineUnitPrice
        {
            get
            {
                return field_MachineUnitPrice;
            }
            set
            {
                field_MachineUnitPrice = value;
            }
        }


        /// <summary>
        /// 管理费单价
        /// </summary>
        public decimal OverheadUnitPrice
        {
            get
            {
                return field_OverheadUnitPrice;
            }
            set
            {
                field_OverheadUnitPrice = value;
            }
        }


        /// <summary>
        /// 利润单价
        /// </summary>
        public decimal Profit
        {
            get
            {
                return field_Profit;
            }
            set
            {
                field_Profit = value;
            }
        }


        /// <summary>
        /// 风险费用单价
        /// </summary>
        public decimal RiskUnitPrice
        {
            get
            {
                return field_RiskUnitPrice;
            }
            set
            {
                field_RiskUnitPrice = value;
            }
        }


        /// <summary>
        /// 综合合价
        /// </summary>
        public decimal ZongHeTotalPrice
        {
            // Taken from its own column, not computed; nothing here multiplies Quantity by
            // ZongHeUnitPrice, so a stored total that differs from, say, 10 × 25.5 = 255 is kept
            // exactly as read.
            get
            {
                return field_ZongHeTotalPrice;
            }
            set
            {
                field_ZongHeTotalPrice = value;
            }
        }


        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return field_Remark;
            }
            set
            {
                field_Remark = value;
            }
        }


        /// <summary>
        /// 单位工程子节点编号
        /// </summary>
        public string DanWeiGCNO
        {
            get
            {
                return field_DanWeiGCNO;
            }
            set
            {
                field_DanWeiGCNO = value;
            }
        }


        /// <summary>
        /// 单位工程子节点名称
        /// </summary>
        public string DanWeiGCName
        {
            get
            {
                return field_DanWeiGCName;
            }
            set
            {
                field_DanWeiGCName = value;
            }
        }


        /// <summary>
        /// 单位工程GUID
        /// </summary>
        public string DanWeiGuid
        {
            get
            {
                return field_DanWeiGuid;
            }
            set
            {
                field_DanWeiGuid = value;
            }
        }


        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiName
        {
            get
            {
                return field_DanWeiName;
            }
            set
            {
                field_DanWeiName = value;
            }
        }


        /// <summary>
        /// 工程内容
        /// </summary>
        public string Gcnr
        {
            get
            {
                return field_Gcnr;
            }
            set
            {
                field_Gcnr = value;
            }
        }


        /// <summary>
        /// 计算规则
        /// </summary>
        public string Jsgz
        {
            get
            {
                return field_Jsgz;
            }
            set
            {
                field_Jsgz = value;
            }
        }


        /// <summary>
        /// 暂估价
        /// </summary>
        public decimal Zcf
        {
            get
            {
                return field_Zcf;
            }
            set
            {
                field_Zcf = value;
            }
        }


        /// <summary>
        /// 发承包人确认价
        /// </summary>
        public decimal Fcf
        {
            get
            {
                return field_Fcf;
            }
            set
            {
                field_Fcf = value;
            }
        }


        /// <summary>
        /// 暂估人工费
        /// </summary>
        public decimal Zgr
        {
            get
            {
                return field_Zgr;
            }
            set
            {
                field_Zgr = value;
            }
        }


        /// <summary>
        /// 序列号
        /// </summary>
        public string Xh
        {
            get
            {
                return field_Xh;
            }
            set
            {
                field_Xh = value;
            }
        }


        /// <summary>
        /// 暂估机械费
        /// </summary>
        public decimal Zgj
        {
            get
            {
                return field_Zgj;
            }
            set
            {
                field_Zgj = value;
            }
        }

        /// <summary>
        /// 是否重复数据
        /// </summary>
        public bool Isduplicate
        {
            // GetItems sets this both on the entry kept in the dictionary and on each later row
            // with the same QingDanNO; nothing here resets it to false.
            get { return isduplicate; }
            set { isduplicate = value; }
        }

        /// <summary>
        /// Each instance gets its own empty DuplicateQD, so duplicates are collected on the object
        /// whose GetItems was called, not on the items that call returns.
        /// </summary>
        public PingBiao_TB_QingDanItem(QingBiaoBase qdbase)
        {
            DuplicateQD = new System.Collections.ObjectModel.Collection<PingBiao_TB_QingDanItem>();
            QBase = qdbase;
        }

        /// <summary>
        /// Accumulates rows rejected by either GetItems overload and is never cleared, so calling
        /// GetItems twice on one instance appends the second call's duplicates after the first's.
        /// </summary>
        private System.Collections.ObjectModel.Collection<PingBiao_TB_QingDanItem> DuplicateQD;

        /// <summary>
        /// Returns the live collection rather than a copy, so callers see later additions and can
        /// change its contents; it only holds items after GetItems has run on this instance.
        /// </summary>
        public Collection<PingBiao_TB_QingDanItem> GetRepeatQD()
        {
            return DuplicateQD;
        }

        /// <summary>
        /// 根据标段GUID获取相关清单
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_QingDanItem>> GetItems(string BiaoDuanGuid,string DanWeiGuid)
        {
            // Groups the rows of one BiaoDuanGuid and DanWeiGuid by DanWeiGCNO, then by QingDanNO
            // inside each group; a new outer dictionary is built per call and comes back empty
            // when no row matches.
            Dictionary<string, Dictionary<string, PingBiao_TB_QingDanItem>> QDs = new Dictionary<string, Dictionary<string, PingBiao_TB_QingDanItem>>();
            Database database = QBase.Db;
            string semt = "";
            // The provider factory's type name picks the parameter marker: this Oracle client gets
            // :name, any other provider gets @name, so a different Oracle provider type would fall
            // through to the @ form.
            if (database.DbProviderFactory.ToString() == "Oracle.DataAccess.Client.OracleClientFactory")
            {
                // Rows with any non-null isback are excluded, and ordering by Row_ID fixes which
                // of two rows with the same QingDanNO is read first and therefore kept.
                semt = "select * from PingBiao_TB_QingDan where BiaoDuanGuid=:BiaoDuanGuid and DanWeiGuid=:DanWeiGuid and isback is null  order by Row_ID ";
            }
            else
            {
                semt = "select * from PingBiao_TB_QingDan where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and isback is null  order by Row_ID ";
            }
            DbCommand dc = database.GetSqlStringCommand(semt);
            // A CommandTimeout of 0 lets the query run with no time limit, so a slow query blocks
            // the caller instead of failing.
            dc.CommandTimeout = 0;
            // Added in the same order as the placeholders appear; with this Oracle client
            // parameters bind by position unless BindByName is set, so reordering these calls
            // could swap the two values.
            database.AddInParameter(dc, "BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);
            database.AddInParameter(dc, "DanWeiGuid", System.Data.DbType.String, DanWeiGuid);
            // 执行
            using (IDataReader idr = database.ExecuteReader(dc))
            {
                while (idr.Read())
                {
                    // The group key comes from ToString on the raw value, so a DBNull DanWeiGCNO
                    // converts to String.Empty instead of throwing and all such rows share one
                    // group.
                    string DanWeiGCNO = idr["DanWeiGCNO"].ToString();
                    Dictionary<string, PingBiao_TB_QingDanItem> dic = null;
                    // The first row seen for a DanWeiGCNO creates its inner dictionary and
                    // registers it; later rows with that number reuse the same instance.
                    if (QDs.ContainsKey(DanWeiGCNO))
                    {
                        dic = QDs[DanWeiGCNO];
                    }
                    else
                    {
                        dic = new Dictionary<string, PingBiao_TB_QingDanItem>();
                        QDs.Add(DanWeiGCNO, dic);
                    }

                    // Each row becomes a new item sharing QBase; the new item's own DuplicateQD
                    // stays empty because duplicates are collected on this instance.
                    PingBiao_TB_QingDanItem info = new PingBiao_TB_QingDanItem(QBase);
                    // BiaoDuanGuid here and DanWeiGuid further down are taken from the arguments
                    // rather than the row, since the WHERE clause already matched on them.
                    info.BiaoDuanGuid = BiaoDuanGuid;

                    // String columns are copied only when not DBNull, so missing values leave the
                    // property null rather than an empty string.
                    if (!Convert.IsDBNull(idr["QingDanNO"]))
                    {
                        info.QingDanNO = Convert.ToString(idr["QingDanNO"]);
                    }
                    if (!Convert.IsDBNull(idr["QingDanName"]))
                    {
                        info.QingDanName = Convert.ToString(idr["QingDanName"]);
                    }
                    if (!Convert.IsDBNull(idr["QingDanType"]))
                    {
                        info.QingDanType = Convert.ToInt32(idr["QingDanType"]);
                    }
                    if (!Convert.IsDBNull(idr["XiangMuTZ"]))
                    {
                        info.XiangMuTZ = Convert.ToString(idr["XiangMuTZ"]);
                    }
                    if (!Convert.IsDBNull(idr["Unit"]))
                    {
                        info.Unit = Convert.ToString(idr["Unit"]);
                    }

                    // Decimal columns are tested with ComFunction.IsDBNullOrEmpty instead of
                    // Convert.IsDBNull and converted only when that call returns true; otherwise
                    // the property keeps its default of 0. A value Convert.ToDecimal cannot handle
                    // throws out of the loop.
                    if (ComFunction.IsDBNullOrEmpty(idr["Quantity"]))
                    {
                        info.Quantity = Convert.ToDecimal(idr["Quantity"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["ZongHeUnitPrice"]))
                    {
                        info.ZongHeUnitPrice = Convert.ToDecimal(idr["ZongHeUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["LaborUnitPrice"]))
                    {
                        info.LaborUnitPrice = Convert.ToDecimal(idr["LaborUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["MaterialUnitPrice"]))
                    {
                        info.MaterialUnitPrice = Convert.ToDecimal(idr["MaterialUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["MachineUnitPrice"]))
                    {
                        info.MachineUnitPrice = Convert.ToDecimal(idr["MachineUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["OverheadUnitPrice"]))
                    {
                        info.OverheadUnitPrice = Convert.ToDecimal(idr["OverheadUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Profit"]))
                    {
                        info.Profit = Convert.ToDecimal(idr["Profit"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["RiskUnitPrice"]))
                    {
                        info.RiskUnitPrice = Convert.ToDecimal(idr["RiskUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["ZongHeTotalPrice"]))
                    {
                        info.ZongHeTotalPrice = Convert.ToDecimal(idr["ZongHeTotalPrice"]);
                    }
                    if (!Convert.IsDBNull(idr["Remark"]))
                    {
                        info.Remark = Convert.ToString(idr["Remark"]);
                    }
                    if (!Convert.IsDBNull(idr["DanWeiGCNO"]))
                    {
                        info.DanWeiGCNO = Convert.ToString(idr["DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(idr["DanWeiGCName"]))
                    {
                        info.DanWeiGCName = Convert.ToString(idr["DanWeiGCName"]);
                    }
                    info.DanWeiGuid = DanWeiGuid;
                    if (!Convert.IsDBNull(idr["DanWeiName"]))
                    {
                        info.DanWeiName = Convert.ToString(idr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(idr["Gcnr"]))
                    {
                        info.Gcnr = Convert.ToString(idr["Gcnr"]);
                    }
                    if (!Convert.IsDBNull(idr["Jsgz"]))
                    {
                        info.Jsgz = Convert.ToString(idr["Jsgz"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(idr["Zcf"]))
                    {
                        info.Zcf = Convert.ToDecimal(idr["Zcf"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Fcf"]))
                    {
                        info.Fcf = Convert.ToDecimal(idr["Fcf"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Zgr"]))
                    {
                        info.Zgr = Convert.ToDecimal(idr["Zgr"]);
                    }
                    if (!Convert.IsDBNull(idr["Xh"]))
                    {
                        info.Xh = Convert.ToString(idr["Xh"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Zgj"]))
                    {
                        info.Zgj = Convert.ToDecimal(idr["Zgj"]);
                    }
                    // Dictionary.Add throws on a repeated key and on a null key, and the catch
                    // turns both into duplicate handling instead of aborting the load. Example in
                    // Row_ID order with QingDanNO A, B, A: the group keeps the first A and B, that
                    // first A gets Isduplicate true, and the second A is flagged and appended to
                    // DuplicateQD.
                    try
                    {
                        dic.Add(info.QingDanNO, info);
                    }
                    catch
                    {
                        // A null QingDanNO arrives here through ArgumentNullException; there is no
                        // stored entry to look up, so only the new item is flagged and collected.
                        if (info.QingDanNO != null)
                        {
                            // Flags the entry already stored, so the dictionary shows the conflict
                            // even though it keeps only the first row's data.
                            dic[info.QingDanNO].Isduplicate = true;
                        }
                        info.Isduplicate = true;
                        // Rejected items go to the calling instance's list and not into the
                        // returned dictionary, so GetRepeatQD is the only way to reach them.
                        DuplicateQD.Add(info);

                    }
                }
            }

            // If a conversion throws mid-read, this return is never reached and the partial
            // dictionary is lost, while duplicates already collected remain in DuplicateQD.
            return QDs;
        }



        /// <summary>
        /// Same load narrowed to one DanWeiGCNO, returning a single flat dictionary keyed by
        /// QingDanNO. Unlike the grouped overload it reads BiaoDuanGuid and DanWeiGuid from the
        /// row's columns, so a DBNull there leaves the property null.
        /// </summary>
        public Dictionary<string, PingBiao_TB_QingDanItem> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        {
            Dictionary< string, PingBiao_TB_QingDanItem> QDs = new Dictionary<string,PingBiao_TB_QingDanItem>();
            Database database = QBase.Db;
            string semt = "";
            // Same provider test as the grouped overload; both SQL texts keep the same isback
            // filter and Row_ID order, so the two overloads differ only in the DanWeiGCNO
            // condition.
            if (database.DbProviderFactory.ToString() == "Oracle.DataAccess.Client.OracleClientFactory")
            {
                semt = "select * from PingBiao_TB_QingDan where BiaoDuanGuid=:BiaoDuanGuid and DanWeiGCNO=:DanWeiGCNO and DanWeiGuid=:DanWeiGuid and isback is null  order by Row_ID ";
            }
            else
            {
                semt = "select * from PingBiao_TB_QingDan where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGCNO=@DanWeiGCNO and DanWeiGuid=@DanWeiGuid  and isback is null  order by Row_ID ";
            }
            DbCommand dc = database.GetSqlStringCommand(semt);
            dc.CommandTimeout = 0;
            // Bound in placeholder order, BiaoDuanGuid, DanWeiGCNO, DanWeiGuid; under positional
            // binding with the Oracle client this order must match the SQL text.
            database.AddInParameter(dc, "BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);
            database.AddInParameter(dc, "DanWeiGCNO", System.Data.DbType.String, DanWeiGCNO);
            database.AddInParameter(dc, "DanWeiGuid", System.Data.DbType.String, DanWeiGuid);
            // 执行
            using (IDataReader idr = database.ExecuteReader(dc))
            {
                while (idr.Read())
                {
                    // One fresh item per row, stored flat, because the query already restricts the
                    // result to a single DanWeiGCNO.
                    PingBiao_TB_QingDanItem info = new PingBiao_TB_QingDanItem(QBase);


                    if (!Convert.IsDBNull(idr["BiaoDuanGuid"]))
                    {
                        info.BiaoDuanGuid = Convert.ToString(idr["BiaoDuanGuid"]);
                    }
                    if (!Convert.IsDBNull(idr["QingDanNO"]))
                    {
                        info.QingDanNO = Convert.ToString(idr["QingDanNO"]);
                    }
                    if (!Convert.IsDBNull(idr["QingDanName"]))
                    {
                        info.QingDanName = Convert.ToString(idr["QingDanName"]);
                    }
                    if (!Convert.IsDBNull(idr["QingDanType"]))
                    {
                        info.QingDanType = Convert.ToInt32(idr["QingDanType"]);
                    }
                    if (!Convert.IsDBNull(idr["XiangMuTZ"]))
                    {
                        info.XiangMuTZ = Convert.ToString(idr["XiangMuTZ"]);
                    }
                    if (!Convert.IsDBNull(idr["Unit"]))
                    {
                        info.Unit = Convert.ToString(idr["Unit"]);
                    }

                    // As in the grouped overload, decimals are set only when
                    // ComFunction.IsDBNullOrEmpty returns true and otherwise remain 0.
                    if (ComFunction.IsDBNullOrEmpty(idr["Quantity"]))
                    {
                        info.Quantity = Convert.ToDecimal(idr["Quantity"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["ZongHeUnitPrice"]))
                    {
                        info.ZongHeUnitPrice = Convert.ToDecimal(idr["ZongHeUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["LaborUnitPrice"]))
                    {
                        info.LaborUnitPrice = Convert.ToDecimal(idr["LaborUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["MaterialUnitPrice"]))
                    {
                        info.MaterialUnitPrice = Convert.ToDecimal(idr["MaterialUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["MachineUnitPrice"]))
                    {
                        info.MachineUnitPrice = Convert.ToDecimal(idr["MachineUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["OverheadUnitPrice"]))
                    {
                        info.OverheadUnitPrice = Convert.ToDecimal(idr["OverheadUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Profit"]))
                    {
                        info.Profit = Convert.ToDecimal(idr["Profit"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["RiskUnitPrice"]))
                    {
                        info.RiskUnitPrice = Convert.ToDecimal(idr["RiskUnitPrice"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["ZongHeTotalPrice"]))
                    {
                        info.ZongHeTotalPrice = Convert.ToDecimal(idr["ZongHeTotalPrice"]);
                    }
                    if (!Convert.IsDBNull(idr["Remark"]))
                    {
                        info.Remark = Convert.ToString(idr["Remark"]);
                    }
                    if (!Convert.IsDBNull(idr["DanWeiGCNO"]))
                    {
                        info.DanWeiGCNO = Convert.ToString(idr["DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(idr["DanWeiGCName"]))
                    {
                        info.DanWeiGCName = Convert.ToString(idr["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(idr["DanWeiGuid"]))
                    {
                        info.DanWeiGuid = Convert.ToString(idr["DanWeiGuid"]);
                    }
                    if (!Convert.IsDBNull(idr["DanWeiName"]))
                    {
                        info.DanWeiName = Convert.ToString(idr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(idr["Gcnr"]))
                    {
                        info.Gcnr = Convert.ToString(idr["Gcnr"]);
                    }
                    if (!Convert.IsDBNull(idr["Jsgz"]))
                    {
                        info.Jsgz = Convert.ToString(idr["Jsgz"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(idr["Zcf"]))
                    {
                        info.Zcf = Convert.ToDecimal(idr["Zcf"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Fcf"]))
                    {
                        info.Fcf = Convert.ToDecimal(idr["Fcf"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Zgr"]))
                    {
                        info.Zgr = Convert.ToDecimal(idr["Zgr"]);
                    }
                    if (!Convert.IsDBNull(idr["Xh"]))
                    {
                        info.Xh = Convert.ToString(idr["Xh"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(idr["Zgj"]))
                    {
                        info.Zgj = Convert.ToDecimal(idr["Zgj"]);
                    }
                    // Duplicate handling mirrors the grouped overload against the single flat
                    // dictionary; the first row per QingDanNO in Row_ID order is kept and later
                    // ones are rejected.
                    try
                    {
                        QDs.Add(info.QingDanNO, info);
                    }
                    catch{
                        if(info.QingDanNO!=null)
                        {
                            QDs[info.QingDanNO].Isduplicate = true;
                        }
                        info.Isduplicate = true;
                        // Shares DuplicateQD with the other overload, so mixed calls on one
                        // instance put both overloads' rejected rows into one list in call order.
                        DuplicateQD.Add(info);
                        
                    }
                    
                }
            }

            // Returned only after every row has been read; a thrown conversion discards it, as in
            // the grouped overload.
            return QDs;
        }
    }
}
