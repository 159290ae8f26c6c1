/*
 * Compares one bidder's day-labour rows with the tender's reference rows for each unit project and
 * records every finding as a row in an error table. The section-level and bidder-level CheckItem
 * overloads fill lstZBs and lstTBs and then call the base implementation. The protected
 * per-project overload does not read those fields; it reloads both sides by unit project number.
 * Within it, missing, extra, name and quantity findings, plus duplicates when enabled, are
 * gathered in the DataTable from BeginInsert and bulk-saved once at the end. Only quantity gaps
 * carry a cost adjustment; every other finding records 0.
 */
using System.Collections.Generic;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    /// <summary>
    /// Checks one bidder's day-labour list against the tender's reference list, including a cost
    /// adjustment for quantity gaps.
    /// </summary>
    public class DB_PingBiao_Eval_OKJiRiGMX : QingBiaoBase
    {
        protected string tableName;

        protected string fieldList;

        public Dictionary<string, Dictionary<string, Entity.PingBiao_ZB_JiRiGMX>> lstZBs;

        public Dictionary<string, Dictionary<string, Entity.PingBiao_TB_JiRiGMX>> lstTBs;

        public DB_PingBiao_Eval_OKJiRiGMX()
        {
            lU0Zp2Iu0ClH1ZVa8X.s9ZHK0p6BB6jZKyx1H.jGLqk43zIFaOV();
            tableName = "";
            fieldList = "";
            // Table name and column list must describe the same columns, since rows are built by
            // position.
            tableName = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28256);
            fieldList = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28320);
        }

        /// <summary>
        /// Fills lstZBs before calling base.CheckItem, so a later bidder-level call finds it
        /// non-null and does not query the reference rows again.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid)
        {
            lstZBs = new Entity.PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        /// <summary>
        /// Reloads the reference rows only if the section-level entry did not already load them.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (lstZBs == null)
            {
                lstZBs = new Entity.PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);
            }
            // lstTBs is replaced on every bidder-level call, so it only ever holds the most recent
            // bidder's rows.
            lstTBs = new Entity.PingBiao_TB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            var dtError = BeginInsert(tableName, fieldList);
            // Both lists are keyed the same way, so a row matches its counterpart only when the
            // keys are equal, whatever its name or number says.
            var tbItems = new Entity.PingBiao_TB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            var zbItems = new Entity.PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            // Missing-item check; row id 0 because there is no bidder row.
            if (QingBiaoCfgTD.JrgQueXiang)
            {
                // Each missing row takes its unit project number and name from the reference row,
                // but the bidder guid and name come from the parameters.
                foreach (KeyValuePair<string, Entity.PingBiao_ZB_JiRiGMX> zbItem in zbItems)
                {
                    if (!tbItems.ContainsKey(zbItem.Key))
                    {
                        // The error content is empty and the right content is the reference name,
                        // with a count of 1 and an amount of 0.
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, zbItem.Value.DanWeiGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.Xh, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, 0m, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28900), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28910), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28920), 0);
                    }
                }
            }
            foreach (KeyValuePair<string, Entity.PingBiao_TB_JiRiGMX> tbItem in tbItems)
            {
                var xh = tbItem.Value.Xh;
                string mc = tbItem.Value.Mc;
                var zdSl = System.Convert.ToDecimal(tbItem.Value.ZdSl);
                var zhdj = System.Convert.ToDecimal(tbItem.Value.Zhdj);
                string errorType = "";
                string rightContent = "";
                string errorContent = "";
                // Unlike the material check, continue runs whether or not extra items are
                // reported, so the zbItems lookups below never see a missing key.
                if (!zbItems.ContainsKey(tbItem.Key))
                {
                    if (QingBiaoCfgTD.JrgDuoXiang)
                    {
                        // An extra row is the reverse of a missing row: the bidder's name is the
                        // error content and the right content stays empty.
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, tbItem.Value.Mc, "", 1, 0m, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28948), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28958), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28968), tbItem.Value.Row_ID);
                    }
                    continue;
                }
                // Each field check appends to all three strings independently, so a row with both
                // a name and a quantity mismatch yields a single combined error row.
                if (QingBiaoCfgTD.JrgMcError && ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(zbItems[tbItem.Key].Mc))
                {
                    errorType += Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28978);
                    rightContent = rightContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28992) + zbItems[tbItem.Key].Mc + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29006);
                    errorContent = errorContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29012) + mc + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29026);
                }
                // Quantities are compared after rounding to 2 decimals on both sides.
                if (QingBiaoCfgTD.JrgSLError && ComFunction.FormatXiaoShuCount(zdSl, 2) != ComFunction.FormatXiaoShuCount(zbItems[tbItem.Key].ZdSl, 2))
                {
                    errorType += Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29032);
                    rightContent = rightContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29046) + ComFunction.FormatXiaoShuCount(System.Convert.ToDecimal(zbItems[tbItem.Key].ZdSl), 2) + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29060);
                    errorContent = errorContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29066) + ComFunction.FormatXiaoShuCount(zdSl, 2) + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29080);
                }
                if (errorType.EndsWith(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29086)))
                {
                    // Removes two characters here, against one in the material check, so the
                    // separator's length must match.
                    errorType = errorType.Substring(0, errorType.Length - 2);
                }
                // A matched row with no differences, or whose checks are all switched off, adds
                // nothing to the table.
                if (errorType == "")
                {
                    continue;
                }
                // Stays 0 when only the name differs, because the adjustment is tied to the
                // quantity finding alone.
                decimal tiaoZhengTotal = 0m;
                // Adjustment applies only when the quantity check fired: unit price times
                // (reference quantity minus bid quantity). For example, 50.00 × (10 − 8) = 100.00;
                // it is negative when the bid quantity exceeds the reference.
                if (errorType.IndexOf(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29094)) != -1)
                {
                    // The bidder's unit price zhdj is used for the product, not a reference price,
                    // and the bid quantity is not rounded here, although the comparison above
                    // rounds it.
                    tiaoZhengTotal = zhdj * (System.Convert.ToDecimal(zbItems[tbItem.Key].ZdSl) - zdSl);
                }
                // ErrorNum counts the comma-separated parts left in errorType after trimming, so
                // one finding with no comma gives 1.
                InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, errorContent, rightContent, errorType.Split(new char[1]
                {
                    ','
                }).Length, tiaoZhengTotal, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29102), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29112), errorType, tbItem.Value.Row_ID);
            }
            if (QingBiaoCfgTD.JrgCFError)
            {
                // GetItems runs on this same instance before GetRepeatQD and its return value is
                // discarded, so the two calls must stay in this order.
                var pingBiao_TB_JiRiGMX = new Entity.PingBiao_TB_JiRiGMX(this);
                pingBiao_TB_JiRiGMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<Entity.PingBiao_TB_JiRiGMX> repeatQD = pingBiao_TB_JiRiGMX.GetRepeatQD();
                // Each duplicate row carries its own unit guid and name, not the DanWeiGuid and
                // DanWeiName parameters of this call.
                foreach (Entity.PingBiao_TB_JiRiGMX repeatItem in repeatQD)
                {
                    // Duplicate rows are recorded with row id 0, unlike the material check, which
                    // records each duplicate's own row id.
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Xh, repeatItem.Mc, "", "", 1, 0m, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29122), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29132), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29142), 0);
                }
            }
            // Single bulk save of all findings for this project, in batches of 500.
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }

        public void InsertError_OtherItem(ref System.Data.DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // The 18 values go in by position into the table from BeginInsert, so adding, removing
            // or reordering one shifts every later column in fieldList. The constant sits at index
            // 13 and the empty string at index 14.
            object[] row = new object[18]
            {
                System.Guid.NewGuid().ToString(),
                BiaoDuanGuid,
                DanWeiGCNo,
                DanWeiGCName,
                DanWeiGuid,
                DanWeiName,
                XH,
                ItemName,
                ErrorContent,
                RightContent,
                ErrorNum,
                TiaoZhengTotal,
                TiaoZhengType,
                Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(29150),
                "",
                ErrorDescription,
                ErrorType,
                RowID_QingDanItem
            };
            dtError.Rows.Add(row);
        }
    }
}
