/*
 * Compares the TB item rows of one DanWeiGuid with the ZB item rows of the same BiaoDuanGuid and
 * DanWeiGCNo, matching them by dictionary key, and writes one error row per missing, extra,
 * mismatched or repeated item. The public CheckItem overloads fill lstZBs and lstTBs and then hand
 * off to the base class. The protected overload fetches its own collections for one DanWeiGCNo,
 * fills a DataTable from BeginInsert through InsertError_OtherItem, and saves it with
 * ExecDBSaveTable_SqlBulkCopy at the end. Each kind of check runs only when its QingBiaoCfgTD flag
 * is on.
 */
using System.Collections.Generic;
namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    public class DB_PingBiao_Eval_OKFbrgyclMx : QingBiaoBase
    {
        /// <summary>
        /// Target table and its field list. Both are set in the constructor and always passed
        /// together, to BeginInsert and to the bulk save, so the error rows line up with the table.
        /// </summary>
        protected string tableName;

        protected string fieldList;

        /// <summary>
        /// ZB rows for the whole BiaoDuanGuid. The one-argument CheckItem fills this field, and the
        /// three-argument one reuses it.
        /// </summary>
        public Dictionary<string, Dictionary<string, Entity.PingBiao_ZB_JiaGongCL>> lstZBs;

        /// <summary>
        /// TB rows for one DanWeiGuid. Every call of the three-argument CheckItem replaces them.
        /// </summary>
        public Dictionary<string, Dictionary<string, Entity.PingBiao_TB_FbrgyclMx>> lstTBs;

        public DB_PingBiao_Eval_OKFbrgyclMx()
        {
            lU0Zp2Iu0ClH1ZVa8X.s9ZHK0p6BB6jZKyx1H.jGLqk43zIFaOV();
            // Both fields are first cleared and then overwritten with looked-up values. Keep them
            // as a pair, because they are always used together.
            tableName = "";
            fieldList = "";
            tableName = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27434);
            fieldList = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27498);
        }

        public override void CheckItem(string BiaoDuanGuid)
        {
            // Loaded before handing off to the base class and kept in lstZBs, so the
            // three-argument overload can skip its own load while the field is set.
            lstZBs = new Entity.PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Loads only when nothing is cached. A non-null lstZBs is kept as is, even if
            // BiaoDuanGuid differs from the earlier call.
            if (lstZBs == null)
            {
                lstZBs = new Entity.PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
            }
            lstTBs = new Entity.PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // dtError collects every error row of this DanWeiGCNo and is saved once at the end.
            // InsertError_OtherItem adds to it through a ref parameter.
            var dtError = BeginInsert(tableName, fieldList);
            var tbItems = new Entity.PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            var zbItems = new Entity.PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            // Missing-item check. A ZB key with no TB row gives one error row. Its right content
            // is the ZB name, its error content is empty, and its row id is 0, since there is no
            // TB row.
            if (QingBiaoCfgTD.JgclQueXiang)
            {
                foreach (KeyValuePair<string, Entity.PingBiao_ZB_JiaGongCL> zbItem in zbItems)
                {
                    if (!tbItems.ContainsKey(zbItem.Key))
                    {
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, zbItem.Value.DanWeiGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.Clbh, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, 0m, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27896), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27906), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27918), 0);
                    }
                }
            }
            foreach (KeyValuePair<string, Entity.PingBiao_TB_FbrgyclMx> tbItem in tbItems)
            {
                string clbh = tbItem.Value.Clbh;
                string mc = tbItem.Value.Mc;
                string ggxh = tbItem.Value.Ggxh;
                string dw = tbItem.Value.Dw;
                decimal dj = System.Convert.ToDecimal(tbItem.Value.Dj);
                string errorType = "";
                string rightContent = "";
                string errorContent = "";
                // Extra-item check. The continue matters: the field checks below index zbItems by
                // this key, which would throw for an unmatched row. When JgclDuoXiang is off, an
                // unmatched row is skipped without an error row.
                if (!zbItems.ContainsKey(tbItem.Key))
                {
                    if (QingBiaoCfgTD.JgclDuoXiang) InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, clbh, mc, tbItem.Value.Mc, "", 1, 0m, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27928), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27938), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27950), tbItem.Value.Row_ID);
                    continue;
                }
                // Field checks for matched rows. Each enabled mismatch appends a label to
                // errorType and appends the ZB and TB values to rightContent and errorContent, so
                // one row can report several fields. Text is compared after FormatSpecialStr runs
                // on both sides, so only differences that survive that helper count.
                if (QingBiaoCfgTD.JgclMcError && ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(zbItems[tbItem.Key].Mc))
                {
                    errorType += Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27960);
                    rightContent = rightContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27974) + zbItems[tbItem.Key].Mc + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27988);
                    errorContent = errorContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(27994) + mc + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28008);
                }
                if (QingBiaoCfgTD.JgclGGXHError && ComFunction.FormatSpecialStr(ggxh) != ComFunction.FormatSpecialStr(zbItems[tbItem.Key].Ggxh))
                {
                    errorType += Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28014);
                    rightContent = rightContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28032) + zbItems[tbItem.Key].Ggxh + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28050);
                    errorContent = errorContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28056) + ggxh + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28074);
                }
                if (QingBiaoCfgTD.JgclDWError && ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(zbItems[tbItem.Key].Dw))
                {
                    errorType += Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28080);
                    rightContent = rightContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28094) + zbItems[tbItem.Key].Dw + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28108);
                    errorContent = errorContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28114) + dw + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28128);
                }
                // Prices are compared as the outputs of FormatXiaoShuCount with 2 on each side,
                // not as raw decimals. The TB price was converted with Convert.ToDecimal above.
                if (QingBiaoCfgTD.JgclDJError && ComFunction.FormatXiaoShuCount(dj, 2) != ComFunction.FormatXiaoShuCount(zbItems[tbItem.Key].Dj, 2))
                {
                    errorType += Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28134);
                    rightContent = rightContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28148) + ComFunction.FormatXiaoShuCount(System.Convert.ToDecimal(zbItems[tbItem.Key].Dj), 2) + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28162);
                    errorContent = errorContent + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28168) + ComFunction.FormatXiaoShuCount(dj, 2) + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28182);
                }
                // Removes one character from the end when errorType ends with the looked-up
                // string. This happens before errorType is split and stored.
                if (errorType.EndsWith(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28188)))
                {
                    errorType = errorType.Substring(0, errorType.Length - 1);
                }
                // At most one error row per TB row, however many fields differ. ErrorNum is the
                // number of comma-separated entries in errorType, so a type such as "a,b" gives 2.
                if (errorType != "")
                {
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, clbh, mc, errorContent, rightContent, errorType.Split(new char[1]
                    {
                        ','
                    }).Length, 0m, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28198), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28208), errorType, tbItem.Value.Row_ID);
                }
            }
            // Repeat check. GetItems is called on the same instance before GetRepeatQD, and its
            // return value is not used. Each repeated row is reported with its own DanWeiGuid and
            // DanWeiName rather than this method's arguments.
            if (QingBiaoCfgTD.JgclCFError)
            {
                var pingBiao_TB_FbrgyclMx = new Entity.PingBiao_TB_FbrgyclMx(this);
                pingBiao_TB_FbrgyclMx.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<Entity.PingBiao_TB_FbrgyclMx> repeatQD = pingBiao_TB_FbrgyclMx.GetRepeatQD();
                foreach (Entity.PingBiao_TB_FbrgyclMx repeatItem in repeatQD)
                {
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Clbh, repeatItem.Mc, "", "", 1, 0m, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28220), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28230), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28242), repeatItem.Row_ID);
                }
            }
            // Rows from every enabled check are written in this single bulk save to tableName with
            // fieldList.
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }

        /// <summary>
        /// DataRowCollection.Add fills columns by position, so the 18 values must follow the column
        /// order of the table from BeginInsert. A row with more values than columns makes Add
        /// throw. The first value is a fresh Guid string, the fourteenth a fixed looked-up string
        /// and the fifteenth always empty.
        /// </summary>
        public void InsertError_OtherItem(ref System.Data.DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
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
                Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(28250),
                "",
                ErrorDescription,
                ErrorType,
                RowID_QingDanItem
            };
            dtError.Rows.Add(row);
        }
    }
}
