/*
 * Checks a bidder's measure-item list against the tender's list for a section and records each
 * finding as a row for PingBiao_Error. The public CheckItem overloads load the section's tender
 * items into lstZBs and the bidder's items into lstTBs, then pass control to the base class. The
 * protected five-argument overload works per unit project: it loads keyed dictionaries for both
 * sides and runs up to three checks, each switched on by a QingBiaoCfgTL flag. All findings go
 * into one DataTable through InsertError_Csxm2Item and are written by a single bulk copy at the
 * end, so nothing reaches the database until every enabled check has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    /// <summary>
    /// 清单子目一致性
    /// </summary>
    public class DB_PingBiao_Eval_OKMeasureItem : QingBiaoBase
    {
        //表名
        protected string tableName;
        // 字段列表
        protected string fieldList;

        /// <summary>
        /// Tender items for the whole section, as returned by GetItems. The one-argument overload
        /// always reloads it; the three-argument overload loads it only while it is still null.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>> lstZBs = null;
        /// <summary>
        /// Bidder items for the section, replaced on each three-argument call for the given
        /// DanWeiGuid.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>> lstTBs = null;

        public DB_PingBiao_Eval_OKMeasureItem()
            : base()
        {
            this.tableName = "";
            this.fieldList = "";
            this.tableName = "PingBiao_Error";
            // Seventeen column names. InsertError_Csxm2Item adds rows by position, so its object
            // array must keep this exact order.
            this.fieldList = "RowID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,MeasureItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,TiaoZhengJE,ErrorDescription,ErrorType,RowID_QingDanItem";

        }
        public override void CheckItem(string BiaoDuanGuid)
        {
            //招标项
            lstZBs = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid);
            // lstZBs is set before the base call, so the three-argument overload finds it non-null
            // and skips a second load if it is reached on this same instance.
            base.CheckItem(BiaoDuanGuid);
        }

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Covers a direct call that did not come through the one-argument overload.
            if (lstZBs == null)
            {
                //招标项
                lstZBs = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid);

            }
            //投标项
            lstTBs = new PingBiao_TB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // dtError collects the rows from all three checks and is written only once, at the end
            // of this method.
            DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);

            //获取投标单位清单
            Dictionary<string, PingBiao_TB_MeasureItem> htb = new PingBiao_TB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            //获取招标清单
            Dictionary<string, PingBiao_ZB_MeasureItem> hzb = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            //缺清单项
            if (QingBiaoCfgTL.QueCsxm2)
            {
                // Missing items: each tender key with no bidder entry under the same key adds one
                // row with ErrorNum 1 and ErrorType "1". The expected name goes to RightContent
                // and ErrorContent stays empty. GetTiaoZhengJE is asked with "追加", which always
                // yields 0.
                foreach (var item in hzb)
                {
                    if (!htb.ContainsKey(item.Key))
                    {
                        //加入到错误项
                        this.InsertError_Csxm2Item(ref dtError, BiaoDuanGuid, item.Value.DanWeiGcNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.OrderNum, item.Value.MeasureItemName, "", item.Value.MeasureItemName, 1, this.GetTiaoZhengJE(item.Value.OrderNum, DanWeiGCNo, DanWeiGuid, "追加", "0"), "追加", "缺清单项", "1", 0);

                    }
                }
            }



            //清单与招标文件完全一致
            if (QingBiaoCfgTL.Csxm2MCError)
            {
                // Content check, only for keys present on both sides. Name and unit are compared
                // after ComFunction.FormatSpecialStr is applied to each side; quantity is compared
                // by plain inequality.
                foreach (var item in htb)
                {
                    //序号与招标文件一致
                    if (hzb.ContainsKey(item.Key))
                    {
                        string XH = item.Value.OrderNum;
                        string ItemName = item.Value.MeasureItemName;
                        // ZYNR gains "不一致," once per mismatching field, so two mismatches give
                        // that text twice. RightContent collects the tender values and
                        // ErrorContent the bidder values, field by field.
                        string ZYNR = "";
                        string RightContent = "";
                        string ErrorContent = "";
                        if (ComFunction.FormatSpecialStr(ItemName) != ComFunction.FormatSpecialStr(hzb[item.Key].MeasureItemName))
                        {
                            ZYNR += "不一致,";
                            RightContent += "名称:" + hzb[item.Key].MeasureItemName + "\t\n";
                            ErrorContent += "名称:" + ItemName + "\t\n";

                        }
                        if (ComFunction.FormatSpecialStr(item.Value.Unit) != ComFunction.FormatSpecialStr(hzb[item.Key].Unit))
                        {
                            ZYNR += "不一致,";
                            RightContent += "单位:" + hzb[item.Key].Unit + "\t\n";
                            ErrorContent += "单位:" + item.Value.Unit + "\t\n";

                        }
                        if (item.Value.Quantity != hzb[item.Key].Quantity)
                        {
                            ZYNR += "不一致,";
                            RightContent += "工程数量:" + ComFunction.GetQuantity(hzb[item.Key].Quantity.ToString()) + "\t\n";
                            ErrorContent += "工程数量:" + ComFunction.GetQuantity(item.Value.Quantity.ToString());

                        }



                        // A row is added only when at least one field differed. A key whose name,
                        // unit and quantity all match adds nothing.
                        if (ZYNR != "")
                        {
                            // GetErrorType(ZYNR) returns a '~'-separated string. Its second field
                            // is parsed as ErrorNum and its first becomes ErrorType. The bidder
                            // item's Row_ID links the finding to that list item.
                            this.InsertError_Csxm2Item(ref dtError, BiaoDuanGuid, item.Value.DANWEIGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, XH, ItemName, ErrorContent, RightContent, Convert.ToInt32(ComFunction.GetErrorType(ZYNR).Split('~')[1]), 0, "追加", "清单子目内容与招标文件不一致", ComFunction.GetErrorType(ZYNR).Split('~')[0], item.Value.Row_ID);

                        }

                    }
                }
            }


            //清单序号不按招标文件重新修改编号，导致序号重复
            if (QingBiaoCfgTL.Csxm2CFError)
            {
                // GetItems is called on mitem before GetRepeatQD, which is then read from the same
                // instance. Each item it returns becomes one row with ErrorType "1", carrying that
                // item's own DanWeiGuid and DanWeiName.
                PingBiao_TB_MeasureItem mitem = new PingBiao_TB_MeasureItem(this);
                mitem.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<PingBiao_TB_MeasureItem> lstitem = mitem.GetRepeatQD();
                foreach (var mi in lstitem)
                {
                    this.InsertError_Csxm2Item(ref dtError, BiaoDuanGuid, mi.DANWEIGCNO, mi.DanWeiGCName, mi.DanWeiGuid, mi.DanWeiName, mi.OrderNum, mi.MeasureItemName, "", "", 1, 0, "追加", "清单序号不按招标文件重新修改编号，导致序号重复", "1", mi.Row_ID);
                }
            }

            //执行插入
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);

        }
        /// <summary>
        /// 获取调整金额
        /// </summary>
        /// <param name="OrderNum"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="TiaoZhengType"></param>
        /// <param name="ErrorType"></param>
        /// <returns></returns>
        public decimal GetTiaoZhengJE(string OrderNum, string DanWeiGCNo, string DanWeiGuid, string TiaoZhengType, string ErrorType)
        {
            // Chooses the amount by TiaoZhengType. "扣减" returns the sum of MeasureUnitPrice ×
            // Quantity over matching bidder items, and "暂估价" returns that sum negated, with an
            // extra DanWeiGuid filter. Every other type, including an unrecognised one, returns 0.
            // The section filter uses this.BiaoDuanGuid rather than a parameter.
            decimal TiaoZhengTotal = 0;
            if (TiaoZhengType == "扣减")
            {
                string repstr = this.ExecuteToString(@"select sum(mi.MeasureUnitPrice*mi.Quantity) 
						from PingBiao_TB_MeasureItem mi
						where Mi.OrderNum='" + SqlSafe(OrderNum) + @"' 
													and mi.BiaoDuanGuid='" + SqlSafe(this.BiaoDuanGuid) + @"'
													and mi.DANWEIGCNO='" + SqlSafe(DanWeiGCNo) + @"'");
                // An empty result string leaves the total at 0 instead of reaching
                // Convert.ToDecimal.
                if (repstr != "")
                {
                    TiaoZhengTotal = Convert.ToDecimal(repstr);
                }
                return TiaoZhengTotal;
            }
            else if (TiaoZhengType == "追加")
            {
                return 0;

            }
            else if (TiaoZhengType == "跳行已扣")
            {
                return 0;

            }
            else if (TiaoZhengType == "暂估价")
            {
                string repstr = this.ExecuteToString(@"select sum(mi.MeasureUnitPrice*mi.Quantity) 
						from PingBiao_TB_MeasureItem mi
						where Mi.OrderNum='" + SqlSafe(OrderNum) + @"' 
													and mi.BiaoDuanGuid='" + SqlSafe(this.BiaoDuanGuid) + @"'
													and mi.DANWEIGCNO='" + SqlSafe(DanWeiGCNo) + @"' and mi.DanWeiGuid='" + SqlSafe(DanWeiGuid) + "'");
                if (repstr != "")
                {
                    TiaoZhengTotal = Convert.ToDecimal(repstr);
                }
                // If the query sums to 1200, this branch returns -1200.
                return -TiaoZhengTotal;

            }
            else if (TiaoZhengType == "优惠")
            {
                return 0;

            }
            else if (TiaoZhengType == "其他")
            {
                return 0;

            }
            return 0;
        }
        /// <summary>
        /// 插入错误状态另建项
        /// </summary>
        /// <param name="dtError"></param>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="XH"></param>
        /// <param name="MeasureItemName"></param>
        /// <param name="ErrorContent"></param>
        /// <param name="RightContent"></param>
        /// <param name="ErrorNum"></param>
        /// <param name="TiaoZhengTotal"></param>
        /// <param name="TiaoZhengType"></param>
        /// <param name="ErrorDescription"></param>
        /// <param name="ErrorType"></param>
        public void InsertError_Csxm2Item(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string MeasureItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // RowID gets a new Guid string and the other values follow fieldList. The TiaoZhengJE
            // slot gets an empty string and RowID_QingDanItem comes last.
            object[] o = new object[] {
                Guid.NewGuid().ToString(),
                BiaoDuanGuid,
                DanWeiGCNo,
                DanWeiGCName,
                DanWeiGuid,
                DanWeiName,
                XH,
                MeasureItemName,
                ErrorContent,
                RightContent,
                ErrorNum,
                TiaoZhengTotal,
                TiaoZhengType,
                "",
                ErrorDescription,
                ErrorType,
                RowID_QingDanItem
                };

            // Only appends to the in-memory table; the bulk copy in the caller writes it out.
            dtError.Rows.Add(o);
        }

        private static string SqlSafe(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal; null is
            // returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
