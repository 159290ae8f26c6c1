/*
 * Matches the unit's TB entries against the section's ZB entries per sub-project number and item
 * key, recording missing, extra, mismatched and repeated entries as rows of
 * db_pingbiao_evaldetail_other. lstZBs and lstTBs are loaded when null and kept on the instance.
 * The three-argument CheckItem prepares dtError_OtherItem before the base class takes over. The
 * five-argument overload compares one DanWeiGCNo and bulk-copies its rows. Name, unit and quantity
 * are compared when their QingBiaoCfg flags are on, and a quantity mismatch also yields an amount
 * in TiaoZhengTotal.
 */
using Alvorio.PingBiao.QingBiao.Entity;
using Alvorio.PingBiao.QingBiao.Eco;
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Eco
{
    //完成计日工明细范本检查
    public class DB_PingBiao_Eval_OKJiRiGMX : QingBiaoBase
    {
        #region 基本资料
        protected string tableName = "";
        /// <summary>
        /// The same string is given to BeginInsert and to the bulk copy, so the table's columns and
        /// the saved columns always agree.
        /// </summary>
        protected string fieldList = "";
        #endregion

        /// <summary>
        /// Keyed by DanWeiGCNo, then by the item key that TB entries are matched on. Loaded for a
        /// whole section.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_JiRiGMX>> lstZBs;
        /// <summary>
        /// Only loaded while null, so once filled it stays as loaded for the first DanWeiGuid
        /// checked by this instance.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_JiRiGMX>> lstTBs;

        /// <summary>
        /// Rows for one sub-project pass. It is cleared at the start of each pass because the
        /// previous pass already saved its rows.
        /// </summary>
        protected DataTable dtError_OtherItem = null;

        public DB_PingBiao_Eval_OKJiRiGMX()
        {
            tableName = "db_pingbiao_evaldetail_other";
            fieldList = "Guid,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,ErrorInfo,BriefInfo,IssueInfo,ErrorDescription,ErrorType";
        }
        public override void CheckItem(string BiaoDuanGuid)
        {
            // Reloading here means a second section checked on the same instance does not compare
            // against the first section's ZB map.
            lstZBs = new PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);
            }
            if (lstTBs == null)
            {
                lstTBs = new PingBiao_TB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            // The table is recreated for each unit, whatever the previous state.
            dtError_OtherItem = base.BeginInsert(tableName, fieldList);        
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // The table is created here only if this overload is reached with no table prepared.
            // Clearing it otherwise prevents the last pass's saved rows from being copied again.
            if (dtError_OtherItem == null)
            {
                dtError_OtherItem = base.BeginInsert(tableName, fieldList);
            }
            else
            {
                dtError_OtherItem.Clear();
            }

            Dictionary<string, PingBiao_ZB_JiRiGMX> lstZB = null;
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);
            }
            // A DanWeiGCNo with no ZB entries gets an empty map. Every TB entry then counts as
            // extra, and none is missing.
            if (lstZBs.ContainsKey(DanWeiGCNo))
            {
                lstZB = lstZBs[DanWeiGCNo];
            }
            else
            {
                lstZB = new Dictionary<string, PingBiao_ZB_JiRiGMX>();
            }

            Dictionary<string, PingBiao_TB_JiRiGMX> lstTB = null;
            if (lstTBs == null)
            {
                lstTBs = new PingBiao_TB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            // Without TB entries for this sub-project, every ZB entry is reported missing and the
            // loop below does nothing.
            if (lstTBs.ContainsKey(DanWeiGCNo))
            {
                lstTB = lstTBs[DanWeiGCNo];
            }
            else
            {
                lstTB = new Dictionary<string, PingBiao_TB_JiRiGMX>();
            }

            if (QingBiaoCfg.JrgQueXiang)//缺项
            {
                foreach (KeyValuePair<string, PingBiao_ZB_JiRiGMX> item in lstZB)
                {
                    if (!lstTB.ContainsKey(item.Key))
                    {
                        // RightContent gets the expected ZB name, and Xh is used as the item
                        // number. 0 is passed as the row id since there is no TB row.
                        this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Xh,
                        item.Value.Mc, "", item.Value.Mc, 1, 0m, PingBiao_StaticString.JrgNF_QueXiang, PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_QueXiang_JianLi
                        , PingBiao_StaticString.ErrorTypeName_Eval_OK_JiRiGMX, 0);
                    }
                }
            }

            foreach (KeyValuePair<string, PingBiao_TB_JiRiGMX> item in lstTB)
            {
                string strXH = item.Value.Xh;
                string xmMC = item.Value.Mc;
                // ZdSl and Zhdj are converted before the key check, so a non-numeric value throws
                // FormatException even for an entry that would only be reported as extra.
                decimal sl = Convert.ToDecimal(item.Value.ZdSl);
                decimal dj = Convert.ToDecimal(item.Value.Zhdj);
                string dw = item.Value.Dw;

                if (!lstZB.ContainsKey(item.Key))
                {
                    if (QingBiaoCfg.JrgDuoXiang)//多项
                    {
                        this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, strXH,
                        xmMC, item.Value.Mc, "", 1, 0m,
                        PingBiao_StaticString.JrgNF_DuoXiang, PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_DuoXiang_JianLi, PingBiao_StaticString.ErrorTypeName_Eval_OK_JiRiGMX, item.Value.Row_ID);
                    }
                    // Skipping here stops the lstZB[item.Key] lookups below from throwing
                    // KeyNotFoundException.
                    continue;
                }

                string strErrorContent = "";
                string strRightContent = "";
                string strErrorNow = "";
                // Each failed check appends "," and its label to strErrorNow. It also adds the
                // expected value to strRightContent and the found value to strErrorContent.
                if (QingBiaoCfg.JrgMcError)//名称不相符
                {
                    if (ComFunction.FormatSpecialStr(xmMC) != ComFunction.FormatSpecialStr(lstZB[item.Key].Mc))
                    {
                        strErrorNow += "," + PingBiao_StaticString.JrgNF_NotEquals;
                        strRightContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian + lstZB[item.Key].Mc + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi;
                        strErrorContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi + xmMC + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi;
                    }
                }
                if (QingBiaoCfg.JrgDwError)//单位不一致
                {
                    if (ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(lstZB[item.Key].Dw))
                    {
                        strErrorNow += "," + PingBiao_StaticString.JrgNF_DanWeiBuXiangFu;
                        strRightContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian + lstZB[item.Key].Dw + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi;
                        strErrorContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi + dw + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi;
                    }
                }
                if (QingBiaoCfg.JrgSLError)//数量约定两位小数
                {
                    // Both quantities are passed through FormatXiaoShuCount with 2, and the same
                    // call produces the quantity text written into the row.
                    if (ComFunction.FormatXiaoShuCount(sl, 2) != ComFunction.FormatXiaoShuCount(lstZB[item.Key].ZdSl, 2))
                    {
                        strErrorNow += "," + PingBiao_StaticString.JrgNF_SLBuXiangFu;
                        strRightContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZB[item.Key].ZdSl), 2) + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi;
                        strErrorContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi + ComFunction.FormatXiaoShuCount(sl, 2) + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi;
                    }
                }
                if (strErrorNow.EndsWith(","))
                {
                    strErrorNow = strErrorNow.Substring(0, strErrorNow.Length - 3);
                }
                if (!string.IsNullOrEmpty(strErrorNow))
                {
                    // Example: a unit and a quantity mismatch leave CF_Equals followed by ",", the
                    // unit label, "," and the quantity label.
                    strErrorNow = PingBiao_StaticString.CF_Equals + strErrorNow;
                }
                if (strErrorNow != "")
                {
                    decimal zhdj = 0m;
                    // The amount is computed only when the quantity label appears in strErrorNow.
                    // Name or unit mismatches alone keep it at 0.
                    if (strErrorNow.IndexOf(PingBiao_StaticString.JrgNF_SLBuXiangFu) != -1)
                    {
                        // Example: a TB Zhdj of 50, a ZB ZdSl of 10 and a TB ZdSl of 8 give 50 ×
                        // (10 − 8) = 100. A TB quantity above the ZB one gives a negative amount.
                        zhdj = dj * (Convert.ToDecimal(lstZB[item.Key].ZdSl) - sl);
                    }
                    // ErrorNum counts the comma-separated parts. With the unit-and-quantity
                    // example and labels that contain no comma, it is 3, including the CF_Equals
                    // prefix.
                    this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, strXH,
                    xmMC, strErrorContent, strRightContent, strErrorNow.Split(',').Length, zhdj,
                    strErrorNow,
                    PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_Equals, strErrorNow, item.Value.Row_ID);
                }
            }

            if (QingBiaoCfg.JrgCFError) //重复
            {
                // Uses a separate loader that is also filtered by DanWeiGCNo. The unit fields of
                // each row come from the returned entry, not from the arguments.
                PingBiao_TB_JiRiGMX pingBiao_TB_JiRiGMX = new PingBiao_TB_JiRiGMX(this);
                pingBiao_TB_JiRiGMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach (var item in pingBiao_TB_JiRiGMX.GetRepeatQD())
                {
                    this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.DanWeiGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName, item.Xh,
                        item.Mc, "", "", 1, 0m,
                        PingBiao_StaticString.JrgNF_ChongFu, PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_ChongFu, PingBiao_StaticString.ErrorTypeName_Eval_OK_JiRiGMX, 0);
                }
            }

            // An empty bulk copy is skipped. Rows are saved here once per sub-project, not once
            // per unit.
            if (dtError_OtherItem.Rows.Count > 0)
            {
                ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, tableName, 500, fieldList);
            }          
        }

        /// <summary>
        /// Appends one error row. The values must follow fieldList order. ErrorInfo, BriefInfo and IssueInfo
        /// are always empty strings.
        /// </summary>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum,
            decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // A new Guid is created per row, so repeated findings for the same item never share a
            // key value.
            object[] arr = new object[]
            {
                Guid.NewGuid().ToString(),BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, XH, ItemName, ErrorContent, RightContent, ErrorNum,
                TiaoZhengTotal, TiaoZhengType, "", "", "", ErrorDescription, ErrorType
            };
            // DataRowCollection.Add throws ArgumentException if the array is longer than the
            // table's column count.
            dtError.Rows.Add(arr);
        }
    }
}
