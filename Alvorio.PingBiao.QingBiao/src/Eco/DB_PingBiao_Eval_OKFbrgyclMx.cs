/*
 * Compares the unit's TB entries against the section's ZB entries, one sub-project number at a
 * time, and writes each finding as a row of db_pingbiao_evaldetail_other. The public CheckItem
 * overloads load the ZB map for the section and the TB map for the unit into lstZBs and lstTBs.
 * They then prepare dtError_OtherItem through BeginInsert and hand over to the base class. The
 * protected five-argument overload compares the entries of one DanWeiGCNo, matching them on the
 * inner dictionary key, and bulk-copies its rows at the end. Missing, extra, name, spec, unit,
 * price and repeat findings each depend on their own QingBiaoCfg flag.
 */
using Alvorio.PingBiao.QingBiao.Entity;
using Alvorio.PingBiao.QingBiao.Eco;
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Eco
{
    //完成发包人供应材料明细范本检查
    public class DB_PingBiao_Eval_OKFbrgyclMx : QingBiaoBase
    {
        #region 基本资料
        protected string tableName = "";
        /// <summary>
        /// Passed to both BeginInsert and the bulk copy. InsertError_OtherItem builds its value
        /// array in this same column order, so adding or moving a column means changing both
        /// places.
        /// </summary>
        protected string fieldList = "";
        #endregion

        /// <summary>
        /// The outer key is DanWeiGCNo and the inner key is the item key that TB entries are
        /// matched on. Once it is non-null, later calls reuse it instead of reloading.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_JiaGongCL>> lstZBs;
        /// <summary>
        /// Same shape as lstZBs, but for one unit's entries. It is loaded only while null, so a
        /// later call for another DanWeiGuid on this same instance keeps the map that is already
        /// loaded.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>> lstTBs;

        /// <summary>
        /// Holds the error rows of the current sub-project. The rows are saved at the end of each
        /// pass and cleared at the start of the next.
        /// </summary>
        protected DataTable dtError_OtherItem = null;

        public DB_PingBiao_Eval_OKFbrgyclMx()
        {
            tableName = "db_pingbiao_evaldetail_other";
            fieldList = "Guid,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,ErrorInfo,BriefInfo,IssueInfo,ErrorDescription,ErrorType";
        }       
        public override void CheckItem(string BiaoDuanGuid)
        {
            // The ZB map is reloaded unconditionally, so ZB data from a section checked earlier on
            // this instance is replaced before the base walk.
            lstZBs = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
            }

            if (lstTBs == null)
            {
                lstTBs = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            // Each unit gets a fresh table. The five-argument overload only clears it afterwards.
            dtError_OtherItem = base.BeginInsert(tableName, fieldList);       
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // The table is null when this overload runs without the three-argument one. Otherwise
            // the previous sub-project's rows were already bulk-copied, and clearing them keeps
            // them from being saved a second time.
            if (dtError_OtherItem == null)
            {
                dtError_OtherItem = base.BeginInsert(tableName, fieldList);
            }
            else
            {
                dtError_OtherItem.Clear();
            }
            
            Dictionary<string, PingBiao_ZB_JiaGongCL> lstZB = null;
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
            }
            // A sub-project with no ZB entries is compared against an empty map. Nothing is then
            // reported missing, and every TB entry counts as extra.
            if (lstZBs.ContainsKey(DanWeiGCNo))
            {
                lstZB = lstZBs[DanWeiGCNo];
            }
            else
            {
                lstZB = new Dictionary<string, PingBiao_ZB_JiaGongCL>();
            }

            Dictionary<string, PingBiao_TB_FbrgyclMx> lstTB = null;
            if (lstTBs == null)
            {
                lstTBs = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            // An absent TB map works the other way: every ZB entry becomes missing, and the
            // comparison loop below does nothing.
            if (lstTBs.ContainsKey(DanWeiGCNo))
            {
                lstTB = lstTBs[DanWeiGCNo];
            }
            else
            {
                lstTB = new Dictionary<string, PingBiao_TB_FbrgyclMx>();
            }

            if (QingBiaoCfg.JgclQueXiang)//缺项
            {
                foreach (KeyValuePair<string, PingBiao_ZB_JiaGongCL> item in lstZB)
                {
                    if (!lstTB.ContainsKey(item.Key))
                    {
                        // For a missing entry, ErrorContent is empty and RightContent carries the
                        // expected ZB name. The row id passed is 0 because no TB row exists.
                        this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Clbh,
                        item.Value.Mc, "", item.Value.Mc, 1, 0m, PingBiao_StaticString.CF_QueXiang, PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_QueXiang_JianLi
                        , PingBiao_StaticString.ErrorTypeName_Eval_OK_Fbrgycl, 0);
                    }
                }
            }

            foreach (KeyValuePair<string, PingBiao_TB_FbrgyclMx> item in lstTB)
            {
                string strXH = item.Value.Xh;
                string strClbh = item.Value.Clbh;
                string intRowIDDetaiItem = item.Value.RcjId;
                string xmMC = item.Value.Mc;
                string ggxh = item.Value.Ggxh;
                string dw = item.Value.Dw;
                // A null value converts to 0. Text that is not a number throws FormatException,
                // which ends this pass before any of its rows are saved.
                decimal dj = Convert.ToDecimal(item.Value.Dj);
                if (!lstZB.ContainsKey(item.Key))
                {
                    if (QingBiaoCfg.JgclDuoXiang)//多项
                    {
                        // This is the reverse of the missing case: ErrorContent holds the TB name
                        // and RightContent stays empty.
                        this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, strClbh,
                        xmMC, item.Value.Mc, "", 1, 0m,
                        PingBiao_StaticString.CF_DuoXiang, PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_DuoXiang_JianLi, PingBiao_StaticString.ErrorTypeName_Eval_OK_Fbrgycl, item.Value.Row_ID);
                    }
                }
                else
                {
                    string strErrorContent = "";
                    string strRightContent = "";
                    string strErrorNow = "";
                    // Each enabled check that fails appends "," plus its label to strErrorNow and
                    // adds one fragment to each content string. Several mismatches on one item
                    // therefore end up in a single row.
                    if (QingBiaoCfg.JgclMcError)//名称不相符
                    {
                        // Both sides go through FormatSpecialStr first, so the comparison is made
                        // on the formatted text rather than the raw values.
                        if (ComFunction.FormatSpecialStr(xmMC) != ComFunction.FormatSpecialStr(lstZB[item.Key].Mc))
                        {
                            strErrorNow += "," + PingBiao_StaticString.CF_NotEquals;
                            strRightContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian + lstZB[item.Key].Mc + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi;
                            strErrorContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi + xmMC + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi;
                        }
                    }
                    if (QingBiaoCfg.JgclGGXHError)//规格型号不相符
                    {
                        if (ComFunction.FormatSpecialStr(ggxh) != ComFunction.FormatSpecialStr(lstZB[item.Key].Ggxh))
                        {
                            strErrorNow += "," + PingBiao_StaticString.CF_GuiGeBuXiangFu;
                            strRightContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian + lstZB[item.Key].Ggxh + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi;
                            strErrorContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi + ggxh + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi;
                        }
                    }
                    if (QingBiaoCfg.JgclDWError)//单位不一致
                    {
                        if (ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(lstZB[item.Key].Dw))
                        {
                            strErrorNow += "," + PingBiao_StaticString.CF_DanWeiBuXiangFu;
                            strRightContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian + lstZB[item.Key].Dw + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi;
                            strErrorContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi + dw + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi;
                        }
                    }
                    if (QingBiaoCfg.JgclDJError)//单价约定两位小数
                    {
                        // Both prices are passed through FormatXiaoShuCount with 2 before
                        // comparing. The same call produces the price text shown in the row.
                        if (ComFunction.FormatXiaoShuCount(dj, 2) != ComFunction.FormatXiaoShuCount(lstZB[item.Key].Dj, 2))
                        {
                            strErrorNow += "," + PingBiao_StaticString.CF_DanJiBuXiangFu;
                            strRightContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZB[item.Key].Dj), 2) + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi;
                            strErrorContent += PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi + ComFunction.FormatXiaoShuCount(dj, 2) + PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi;
                        }
                    }
                    if (strErrorNow.EndsWith(","))
                    {
                        strErrorNow = strErrorNow.Substring(0, strErrorNow.Length - 3);
                    }
                    if (!string.IsNullOrEmpty(strErrorNow))
                    {
                        // Example: if the name and the unit differ, strErrorNow becomes CF_Equals
                        // followed by ",", the name label, "," and the unit label.
                        strErrorNow = PingBiao_StaticString.CF_Equals + strErrorNow;
                    }
                    if (strErrorNow != "")
                    {
                        // ErrorNum is the number of comma-separated parts. In the two-mismatch
                        // example, with labels that contain no comma, this is 3, counting the
                        // CF_Equals prefix.
                        this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, strClbh,
                    xmMC, strErrorContent, strRightContent, strErrorNow.Split(',').Length, 0m,
                    strErrorNow,
                    PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_Equals, strErrorNow, item.Value.Row_ID);
                    }
                }
            }

            if (QingBiaoCfg.JgclCFError)//重复
            {
                // A separate loader is used that is also filtered by DanWeiGCNo. Unit and
                // sub-project fields for these rows come from each returned entry, not from the
                // method arguments.
                PingBiao_TB_FbrgyclMx pingBiao_TB_FbrgyclMx = new PingBiao_TB_FbrgyclMx(this);
                pingBiao_TB_FbrgyclMx.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach (var item in pingBiao_TB_FbrgyclMx.GetRepeatQD())
                {
                    this.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.DanWeiGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName, item.Clbh,
                        item.Mc, "", "", 1, 0m,
                        PingBiao_StaticString.CF_ChongFu, PingBiao_StaticString.Eval_OKFbrqd_ErrorDescription_Detail2Other_ChongFu, PingBiao_StaticString.ErrorTypeName_Eval_OK_Fbrgycl, item.Row_ID);
                }
            }
            // Nothing is saved when no row was added. Saving after every sub-project is why the
            // table is cleared at the start of the next pass.
            if (dtError_OtherItem.Rows.Count>0)
            {
                ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, tableName, 500, fieldList);
            }
        }
        /// <summary>
        /// 追加异常项
        /// </summary>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum,
            decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // The values follow fieldList order. A new Guid is generated for every row, and
            // ErrorInfo, BriefInfo and IssueInfo are empty strings.
            object[] arr = new object[]
            {
                Guid.NewGuid().ToString(),BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, XH, ItemName, ErrorContent, RightContent, ErrorNum,
                TiaoZhengTotal, TiaoZhengType, "", "", "", ErrorDescription, ErrorType
            };
            // DataRowCollection.Add throws ArgumentException if the array holds more values than
            // the table has columns.
            dtError.Rows.Add(arr);
        }
    }
}
