/*
 * Checks each bidder's provisional-amount items for one bid section against the ZB items and
 * writes every mismatch as a row in T_Error_OtherItem. The section-level CheckItem loads the ZB
 * items and clears the bind map. The bidder-level overload loads that bidder's TB items and the
 * bind map, and opens the error table. The unit-project overload compares the two sides for one
 * DanWeiGCNo and bulk-saves the rows it found. InsertError_OtherItem builds each row, and
 * GetTiaoZhengJE queries the adjustment amount stored with it.
 */
namespace Alvorio.PingBiao.QingBiao.Eco
{
    using Alvorio.PingBiao.QingBiao.Entity;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Error type codes written to TiaoZhengType: "1" for a ZB item with no TB match, "2" for a TB
    /// item with no ZB match, "3" for a name, unit or amount mismatch, "4" for a repeated item.
    /// </summary>
    public class DB_PingBiao_Eval_OKZanLieJEMX : QingBiaoBase
    {
        /// <summary>
        /// Target table for the bulk save; fieldList names its columns in the same order as the
        /// values array built in InsertError_OtherItem.
        /// </summary>
        protected string tableName;
        protected string fieldList;
        /// <summary>
        /// Outer key is the unit project number (DanWeiGCNo); inner keys are matched against the
        /// inner keys of lstTBs. Loaded once per bid section and reused across bidders.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZanLieJEMX>> lstZBs;
        /// <summary>
        /// Same shape as lstZBs, but holds one bidder's items; it is reloaded on each bidder-level
        /// call, so it belongs to the current DanWeiGuid.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZanLieJEMX>> lstTBs;
        /// <summary>
        /// Row buffer for error rows; cleared at the start of each unit project so a save never
        /// repeats rows already written.
        /// </summary>
        protected DataTable dtError_OtherItem;
        /// <summary>
        /// DanWeiGCNo, then XH, mapped to whether bindcount is above 1. Null until the first
        /// bidder-level call after a section-level call rebuilds it.
        /// </summary>
        protected Dictionary<string, Dictionary<string, bool>> dicZBZanLieJEMXDv;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DB_PingBiao_Eval_OKZanLieJEMX()
        {
            this.tableName = "";
            this.fieldList = "";
            this.tableName = "T_Error_OtherItem";
            // The 17 names must line up one-to-one with the 17 values in InsertError_OtherItem.
            this.fieldList = "PK,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,BindType,ItemGuid,ErrorDescription,ErrorType";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null is
        /// returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CheckItem(string BiaoDuanGuid)
        {
            // The ZB items are reloaded and the bind map is cleared before the base run, so data
            // from a previous section is not reused.
            this.lstZBs = new PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);
            this.dicZBZanLieJEMXDv = null;
            base.CheckItem(BiaoDuanGuid);
        }

        /// <summary>
        /// Runs once per bidder. The ZB items load only if no section-level call has loaded them,
        /// while the TB items are always reloaded for this DanWeiGuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (this.lstZBs == null)
            {
                this.lstZBs = new PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);
            }
            this.lstTBs = null;
            if (this.lstTBs == null)
            {
                this.lstTBs = new PingBiao_TB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            if (this.dicZBZanLieJEMXDv == null)
            {
                this.dicZBZanLieJEMXDv = new Dictionary<string, Dictionary<string, bool>>();
                // Only rows with RowID 1 are read, so each unit project and XH pair comes from
                // that row alone.
                DataView zbView = base.ExecuteDataView("select * from Gc_ZanLieJEMXSubmit where BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "' AND RowID= 1");
                foreach (DataRowView zbRow in zbView)
                {
                    if (!this.dicZBZanLieJEMXDv.ContainsKey(zbRow["DanWeiGCNo"].ToString()))
                    {
                        this.dicZBZanLieJEMXDv.Add(zbRow["DanWeiGCNo"].ToString(), new Dictionary<string, bool>());
                    }
                    // Dictionary.Add throws if the same XH appears twice under one DanWeiGCNo, and
                    // int.Parse throws if bindcount is not an integer.
                    this.dicZBZanLieJEMXDv[zbRow["DanWeiGCNo"].ToString()].Add(zbRow["XH"].ToString(), int.Parse(zbRow["bindcount"].ToString()) > 1);
                }
            }
            this.dtError_OtherItem = base.BeginInsert(this.tableName, this.fieldList);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Creates the buffer if no bidder-level call has done so, otherwise empties it.
            if (this.dtError_OtherItem == null)
            {
                this.dtError_OtherItem = base.BeginInsert(this.tableName, this.fieldList);
            }
            else
            {
                this.dtError_OtherItem.Clear();
            }
            Dictionary<string, PingBiao_ZB_ZanLieJEMX> lstZB = null;
            if (this.lstZBs == null)
            {
                this.lstZBs = new PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);
            }
            // A unit project absent on either side gets an empty dictionary, so the loops below
            // just find nothing for it.
            if (this.lstZBs.ContainsKey(DanWeiGCNo))
            {
                lstZB = this.lstZBs[DanWeiGCNo];
            }
            else
            {
                lstZB = new Dictionary<string, PingBiao_ZB_ZanLieJEMX>();
            }
            Dictionary<string, PingBiao_TB_ZanLieJEMX> lstTB = null;
            if (this.lstTBs == null)
            {
                this.lstTBs = new PingBiao_TB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            if (this.lstTBs.ContainsKey(DanWeiGCNo))
            {
                lstTB = this.lstTBs[DanWeiGCNo];
            }
            else
            {
                lstTB = new Dictionary<string, PingBiao_TB_ZanLieJEMX>();
            }
            if (QingBiaoCfg.ZljeQXError)
            {
                // Reports each ZB item with no TB counterpart as type "1": ErrorContent is empty,
                // RightContent holds the ZB name, and TiaoZhengTotal is the ZB amount.
                foreach (KeyValuePair<string, PingBiao_ZB_ZanLieJEMX> zbItem in lstZB)
                {
                    if (!lstTB.ContainsKey(zbItem.Key))
                    {
                        this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, zbItem.Value.DanWeiGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.Xh, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, this.GetTiaoZhengJE(zbItem.Value.Xh, DanWeiGCNo, DanWeiGuid, "1"), "1", "清单项与账面不一致", "Error", 0);
                    }
                }
            }
            foreach (KeyValuePair<string, PingBiao_TB_ZanLieJEMX> tbItem in lstTB)
            {
                string xh = tbItem.Value.Xh;
                string mc = tbItem.Value.Mc;
                string dw = tbItem.Value.Dw;
                decimal zdJe = Convert.ToDecimal(tbItem.Value.ZdJe);
                string tztype = "";
                string rightContent = "";
                string errorContent = "";
                // A bound item (bindcount above 1) is skipped here. Later items, the duplicate
                // check and the save still run for this unit project.
                if (((this.dicZBZanLieJEMXDv != null) && this.dicZBZanLieJEMXDv.ContainsKey(DanWeiGCNo)) && (this.dicZBZanLieJEMXDv[DanWeiGCNo].ContainsKey(xh) && this.dicZBZanLieJEMXDv[DanWeiGCNo][xh]))
                {
                    continue;
                }
                // When ZljeDXError is off, an unmatched TB item fails both branches and is passed
                // over without a row.
                if (QingBiaoCfg.ZljeDXError && !lstZB.ContainsKey(tbItem.Key))
                {
                    this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, tbItem.Value.Xh, tbItem.Value.Mc, tbItem.Value.Mc, "", 1, this.GetTiaoZhengJE(tbItem.Value.Xh, tbItem.Value.DanWeiGCNO, DanWeiGuid, "2"), "2", "账面项与清单不一致", "Error", tbItem.Value.Row_ID);
                }
                else if (lstZB.ContainsKey(tbItem.Key))
                {
                    // Names and units are compared after both sides pass through FormatSpecialStr,
                    // and amounts after FormatXiaoShuCount with 2.
                    if (QingBiaoCfg.ZljeMcError && (ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Mc)))
                    {
                        tztype = tztype + "1,";
                        rightContent = rightContent + "工程量清单名称:" + lstZB[tbItem.Key].Mc + ";";
                        errorContent = errorContent + "自定义名称:" + mc + ";";
                    }
                    if (QingBiaoCfg.ZljeDWError && (ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Dw)))
                    {
                        tztype = tztype + "2,";
                        rightContent = rightContent + "工程量清单单位:" + lstZB[tbItem.Key].Dw + ";";
                        errorContent = errorContent + "自定义单位:" + dw + ";";
                    }
                    if (QingBiaoCfg.ZljeJEError && (ComFunction.FormatXiaoShuCount(zdJe, 2) != ComFunction.FormatXiaoShuCount(lstZB[tbItem.Key].ZdJe, 2)))
                    {
                        tztype = tztype + "3,";
                        rightContent = rightContent + "工程量清单金额:" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZB[tbItem.Key].ZdJe), 2) + ";";
                        errorContent = errorContent + "自定义金额:" + ComFunction.FormatXiaoShuCount(zdJe, 2) + ";";
                    }
                    // Example: a name and an amount mismatch build "1,3,". The trailing comma is
                    // trimmed to "1,3", the prefix is added, and Split(',') yields 2 parts, so
                    // ErrorNum is 2.
                    if (tztype.EndsWith(","))
                    {
                        tztype = tztype.Substring(0, tztype.Length - 1);
                    }
                    if (!string.IsNullOrEmpty(tztype))
                    {
                        tztype = "异常原因：" + tztype;
                    }
                    if (tztype != "")
                    {
                        // The full tztype string goes to GetTiaoZhengJE, which returns ZB minus TB
                        // only when the string contains "3". A name-only or unit-only mismatch
                        // therefore records 0.
                        this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, errorContent, rightContent, tztype.Split(new char[] { ',' }).Length, this.GetTiaoZhengJE(xh, tbItem.Value.DanWeiGCNO, DanWeiGuid, tztype), "3", "不一致", tztype, tbItem.Value.Row_ID);
                    }
                }
            }
            if (QingBiaoCfg.ZljeCFError)
            {
                // GetRepeatQD is called on the same instance right after GetItems with this unit
                // project number, so these two calls must stay in this order.
                PingBiao_TB_ZanLieJEMX pingBiao_TB_ZanLieJEMX = new PingBiao_TB_ZanLieJEMX(this);
                pingBiao_TB_ZanLieJEMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach (PingBiao_TB_ZanLieJEMX repeatItem in pingBiao_TB_ZanLieJEMX.GetRepeatQD())
                {
                    this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Xh, repeatItem.Mc, "", "", 1, 0M, "4", "清单项重复", "Error", 0);
                }
            }
            // Nothing is written when no errors were found. Rows go to the database in batches of
            // 500.
            if (this.dtError_OtherItem.Rows.Count > 0)
            {
                base.ExecDBSaveTable_SqlBulkCopy(this.dtError_OtherItem, this.tableName, 500, this.fieldList);
            }
        }

        /// <summary>
        /// Adds one row with a new Guid as PK, the fixed BindType "H2204_Eval_ZanLieJE_OK" and an
        /// empty ItemGuid. RowID_QingDanItem does not go into the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            object[] values = new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, XH, ItemName, ErrorContent, RightContent, ErrorNum, TiaoZhengTotal, TiaoZhengType, "H2204_Eval_ZanLieJE_OK", "", ErrorDescription, ErrorType };
            dtError.Rows.Add(values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid, string ErrorType)
        {
            // The section key comes from the inherited BiaoDuanGuid member, not a parameter. An
            // empty query result counts as 0.
            decimal zbJe = 0M;
            decimal tbJe = 0M;
            // Exact match, so a type-"3" string such as the prefixed "1,3" never takes this
            // branch. Only ZB rows with qdpro '1' are read, and the amount is returned positive.
            if (ErrorType == "1")
            {
                string zdJeText = base.ExecuteToString("select zdje from gc_zb_zanliejemx where biaoduanguid='" + SqlEscape(this.BiaoDuanGuid) + "' and danweigcno='" + SqlEscape(DanWeiGCNo) + "' and xh='" + SqlEscape(XH) + "' and qdpro='1'");
                if (zdJeText != "")
                {
                    zbJe = Convert.ToDecimal(zdJeText);
                }
                return zbJe;
            }
            if (ErrorType == "2")
            {
                string zdJeText = base.ExecuteToString("select ZdJE from gc_tb_zanliejemx where BiaoDuanGuid='" + SqlEscape(this.BiaoDuanGuid) + "' and DanWeiGCNo='" + SqlEscape(DanWeiGCNo) + "' and DanWeiGuid='" + SqlEscape(DanWeiGuid) + "' and XH='" + SqlEscape(XH) + "'");
                if (zdJeText != "")
                {
                    tbJe = Convert.ToDecimal(zdJeText);
                }
                // The TB amount is returned negated, so an unmatched TB item of 200.00 records
                // -200.00.
                return -tbJe;
            }
            // Matches any string containing "3". Example: ZB 1000.00 and TB 950.00 give 50.00, and
            // TB 1050.00 gives -50.00.
            if (ErrorType.IndexOf("3") != -1)
            {
                string zdJeText = base.ExecuteToString("SELECT ZdJE FROM GC_ZB_ZanLieJEMX WHERE BiaoDuanGuid='" + SqlEscape(this.BiaoDuanGuid) + "' AND DanWeiGCNo='" + SqlEscape(DanWeiGCNo) + "' AND XH='" + SqlEscape(XH) + "'");
                if (zdJeText != "")
                {
                    zbJe = Convert.ToDecimal(zdJeText);
                }
                zdJeText = base.ExecuteToString("SELECT ZdJE FROM GC_TB_ZanLieJEMX WHERE BiaoDuanGuid='" + SqlEscape(this.BiaoDuanGuid) + "' AND DanWeiGCNo='" + SqlEscape(DanWeiGCNo) + "' AND DanWeiGuid='" + SqlEscape(DanWeiGuid) + "' AND XH='" + SqlEscape(XH) + "'");
                if (zdJeText != "")
                {
                    tbJe = Convert.ToDecimal(zdJeText);
                }
                return (zbJe - tbJe);
            }
            return 0M;
        }
    }
}
