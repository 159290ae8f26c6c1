/*
 * Checks the provisional-sum rows a bidder entered against the ZB reference rows and writes one
 * error row per problem into PingBiao_Eval_OKZanLieJEMX. The public CheckItem overloads load the
 * ZB and TB item dictionaries and then hand off to the base class. The protected five-argument
 * overload runs the checks for one DanWeiGCNo: missing items, extra items, mismatched name, unit
 * or amount, and repeated entries. It collects the error rows in a DataTable from BeginInsert, and
 * GetTiaoZhengJE supplies the adjustment amount for each one. The rows are bulk-saved in one call
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    /// <summary>
    /// 1、暂列金额
    /// </summary>
    public class DB_PingBiao_Eval_OKZanLieJEMX : QingBiaoBase
    {
        protected string tableName;//保存数据表
        protected string fieldList = "";//保存的字段
        /// <summary>
        /// ZB items keyed by section, cached across bidders: the three-argument CheckItem only
        /// loads them when this is still null.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZanLieJEMX>> lstZBs;
        /// <summary>
        /// TB items for the bidder most recently passed to the three-argument CheckItem, replaced
        /// on every such call.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZanLieJEMX>> lstTBs;
        public DB_PingBiao_Eval_OKZanLieJEMX()
        {
            tableName = "PingBiao_Eval_OKZanLieJEMX";
            fieldList = "Row_ID,BiaoDuanGUID,DanWeiGCNO,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,ErrorSN,ErrorDescription,ErrorType,ZB_Row_ID";
        }
        public override void CheckItem(string BiaoDuanGuid)
        {
            lstZBs = new Entity.PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }
        /// <summary>
        /// Loads the ZB items lazily, so the first bidder pays for the query and later bidders
        /// reuse lstZBs, then loads this bidder's TB items before delegating to the base check.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (lstZBs == null)
            {
                lstZBs = new Entity.PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);
            }
            lstTBs = new Entity.PingBiao_TB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }
        /// <summary>
        /// Each check is gated by its own QingBiaoCfgTD flag, so turning a flag off removes that
        /// error type without affecting the others.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            DataTable dtError = BeginInsert(tableName, fieldList);
            Dictionary<string, PingBiao_TB_ZanLieJEMX> lstTBItems = new Entity.PingBiao_TB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            Dictionary<string, PingBiao_ZB_ZanLieJEMX> lstZBItems = new Entity.PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            // Rows here have an empty ManagerDWGuid and come from the whole DanWeiGCNo, not only
            // this bidder; they serve only to count rows per ZB_Row_ID.
            DataView dvTempTBItems = ExecuteDataView("Select * From PingBiao_TB_ZanLieJE Where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "' And DanWeiGCNO='" + SqlText(DanWeiGCNo) + "' And isnull(ManagerDWGuid,'')=''");
            //检查业务量的缺漏项
            if (QingBiaoCfgTD.ZljeQXError)
            {
                // A ZB key with no matching TB key is a missing item; its adjustment is positive
                // and it records ZB_Row_ID 0.
                foreach (KeyValuePair<string, PingBiao_ZB_ZanLieJEMX> item in lstZBItems)
                {
                    if (!lstTBItems.ContainsKey(item.Key))
                    {
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Xh, item.Value.Mc, "", item.Value.Mc, 1, GetTiaoZhengJE(item.Value.Xh, DanWeiGCNo, DanWeiGuid, "缺项"), "缺项", "缺项", "不能缺项", 0);
                    }
                }
            }
            // Shared across loop iterations; it is reassigned before each use.
            DataRow[] rows = null;
            foreach (KeyValuePair<string, PingBiao_TB_ZanLieJEMX> item in lstTBItems)
            {
                string XH = item.Value.Xh;
                string Mc = item.Value.Mc;
                string Dw = item.Value.Dw;
                decimal ZdJE = Convert.ToDecimal(item.Value.ZdJe);//怕出错，使用此方法
                string ErrorContent = "";
                string RightContent = "";
                string ErrorType = "";
                // If two or more of these rows share this item's XH, the item is skipped entirely,
                // so it gets no extra-item or content checks.
                rows = dvTempTBItems.Table.Select("ZB_Row_ID='" + XH + "'");
                if (rows.Length > 1)
                {
                    continue;
                }
                //检查多项
                if (!lstZBItems.ContainsKey(item.Key))
                {
                    // An extra item is reported only when its flag is on, but the continue below
                    // runs either way, because there is no ZB row to compare with.
                    if (QingBiaoCfgTD.ZljeDXError)
                    {
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Xh, item.Value.Mc, item.Value.Mc, "", 1, GetTiaoZhengJE(item.Value.Xh, item.Value.DanWeiGCNO, DanWeiGuid, "多项"), "多项", "多项", "不能多项", item.Value.Row_ID);
                    }
                    continue;
                }
                if (QingBiaoCfgTD.ZljeMcError)
                {
                    // Names and units are compared after FormatSpecialStr on both sides, so
                    // differences that function strips are not reported.
                    if (ComFunction.FormatSpecialStr(Mc) != ComFunction.FormatSpecialStr(lstZBItems[item.Key].Mc))
                    {
                        ErrorType += "内容错误;";
                        ErrorContent += "项目名称" + lstZBItems[item.Key].Mc + "。";
                        RightContent += "项目名称" + Mc + "。";
                    }
                }
                if (QingBiaoCfgTD.ZljeDWError)
                {
                    if (ComFunction.FormatSpecialStr(Dw) != ComFunction.FormatSpecialStr(lstZBItems[item.Key].Dw))
                    {
                        ErrorType += "内容错误;";
                        ErrorContent += "单位" + lstZBItems[item.Key].Dw + "。";
                        RightContent += "单位" + Dw + "。";
                    }
                }
                if (QingBiaoCfgTD.ZljeJEError)
                {
                    // Both amounts pass through FormatXiaoShuCount with 2, so 12.344 and 12.341
                    // compare equal, while 12.34 and 12.35 do not.
                    if (ComFunction.FormatXiaoShuCount(ZdJE, 2) != ComFunction.FormatXiaoShuCount(lstZBItems[item.Key].ZdJe, 2))
                    {
                        ErrorType += "内容错误;";
                        ErrorContent += "金额" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZBItems[item.Key].ZdJe), 2) + "。";
                        RightContent += "金额" + ComFunction.FormatXiaoShuCount(ZdJE, 2) + "。";
                    }
                }
                // Each failed check appends "内容错误;". For example, name and amount both wrong gives
                // "内容错误;内容错误;", which is trimmed to "内容错误;内容错误".
                if (ErrorType.EndsWith(";"))
                {
                    ErrorType = ErrorType.Substring(0, ErrorType.Length - 1);
                }
                if (ErrorType != "")
                {
                    // The ErrorType passed here never equals "缺项" or "多项" and never contains "重复",
                    // so GetTiaoZhengJE returns 0 for content errors.
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, XH, Mc, RightContent, ErrorContent, ErrorType.Split(new char[] { ',' }).Length, GetTiaoZhengJE(XH, item.Value.DanWeiGCNO, DanWeiGuid, ErrorType), "错误", "内容错误", ErrorType, item.Value.Row_ID);
                }
            }
            if (QingBiaoCfgTD.ZljeCFError)
            {
                // A separate entity instance is loaded because GetRepeatQD works on the items held
                // by the instance it is called on.
                PingBiao_TB_ZanLieJEMX M_TB_ItemJE = new Entity.PingBiao_TB_ZanLieJEMX(this);
                M_TB_ItemJE.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<PingBiao_TB_ZanLieJEMX> lstRepeats = M_TB_ItemJE.GetRepeatQD();
                foreach (PingBiao_TB_ZanLieJEMX item in lstRepeats)
                {
                    // Repeated entries are written with a zero adjustment and ZB_Row_ID 0, and
                    // they use the bidder fields from the item itself.
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.DanWeiGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName, item.Xh, item.Mc, "", "", 1, 0, "重复", "重复", "多项,", 0);
                }
            }


            // All errors for this DanWeiGCNo are saved together in batches of 500; if nothing is
            // found, an empty table is passed.
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }
        /// <summary>
        /// Builds one row whose values follow the order of fieldList, so adding a column means
        /// changing both places; TiaoZhengType is not written.
        /// </summary>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // Row_ID is a new GUID for each error, and ErrorSN is always stored as "0".
            object[] values = new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, XH, ItemName, ErrorContent, RightContent, ErrorNum, TiaoZhengTotal, "0", ErrorDescription, ErrorType, RowID_QingDanItem };
            dtError.Rows.Add(values);
        }
        /// <summary>
        /// Works out the adjustment amount from the error kind: positive for a missing item,
        /// negative for an extra one, and the difference for a repeat. Any other kind returns 0.
        /// </summary>
        public decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid, string ErrorType)
        {
            decimal MoneyCenPing = 0;
            decimal MoneyCenShen = 0;
            //当清单项缺失时，调整数为正数，调整预算技术标审核信息附录1材料暂估价金额表中暂列金额
            if (ErrorType == "缺项")
            {
                string MoneyTB = ExecuteToString(@"Select ZdJE From PingBiao_TB_ZaLieJE Where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + @"'
                And DanWeiGCNO='" + SqlText(DanWeiGCNo) + @"' And ZB_Row_ID='" + SqlText(XH) + @"' and ISNULL(ManagerDWGUID,'')=''");
                // An empty query result leaves the amount at 0 instead of failing in
                // Convert.ToDecimal.
                if (MoneyTB != "")
                {
                    MoneyCenPing = Convert.ToDecimal(MoneyTB);
                }
                return MoneyCenPing;
            }
            else if (ErrorType == "多项")
            {
                string MoneyZB = ExecuteToString(@"Select ZdJE From PingBiao_ZB_ZaLieJE 
	Where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + @"' 
	And DanWeiGCNO='" + SqlText(DanWeiGCNo) + @"' 
	And DanWeiGUID='" + SqlText(DanWeiGuid)
                + @"' And XH='" + SqlText(XH) + @"'");
                if (MoneyZB != "")
                {
                    MoneyCenShen = Convert.ToDecimal(MoneyZB);
                }
                // Negated so that an extra item reduces the total. For example, a ZdJE of 500
                // returns -500.
                return -MoneyCenShen;
            }
            else if (ErrorType.IndexOf("重复") != -1)
            {
                // Takes a single ZdJE for the row number without filtering by bidder, and this is
                // then compared with the bidder's summed amount.
                string MoneyCenPingZB = ExecuteToString(@"Select ZdJE From PingBiao_TB_ZaLieJE 
Where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + @"' 
And DanWeiGCNO='" + SqlText(DanWeiGCNo) + @"' 
And ZB_Row_ID='" + SqlText(XH) + @"'");
                if (MoneyCenPingZB != "")
                {
                    MoneyCenPing = Convert.ToDecimal(MoneyCenPingZB);
                }
                // Sum adds up every row this bidder has under the same ZB_Row_ID, so duplicates
                // add to the total.
                string MoneyCenShenZB = ExecuteToString(@"Select Sum(ZdJE) From PingBiao_TB_ZaLieJE 
	Where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + @"' 
	And DanWeiGCNO='" + SqlText(DanWeiGCNo) + @"' 
	And DanWeiGUID='" + SqlText(DanWeiGuid)
                    + @"' And ZB_Row_ID='" + SqlText(XH) + @"'");
                if (MoneyCenShenZB != "")
                {
                    MoneyCenShen = Convert.ToDecimal(MoneyCenShenZB);
                }
                // For example, a reference amount of 100 and a bidder sum of 250 return -150.
                return (MoneyCenPing - MoneyCenShen);
            }
            return 0;
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
