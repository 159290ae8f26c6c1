/*
 * Recomputes each fee item for one bidder sub-project and records whether the bid amount and the
 * bidder's rate agree with the computed amount and the reference rate. CheckItem walks every row
 * of the fee list. It collects the reference rate, bid amount, base and rate through the Get*
 * helpers, computes base × rate, and adds one result row per fee item to dtError_QuFeiItem, which
 * is then bulk-saved. The helpers share cached DataViews that are loaded once per instance and
 * narrowed with RowFilter on each call. GetTouBiaoPriced is the only helper that loads the bidder
 * views, and CheckItem calls it before GetQuFeiJS and GetFeiLv, which filter those views without
 * loading them.
 */
using System;
using System.Data;
using System.Reflection;

namespace Alvorio.PingBiao.QingBiao.Eco
{
    public class DB_PingBiao_Eval_QuFeiCheck : QingBiaoBase
    {
        /// <summary>
        /// These three views are loaded on first use in GetTouBiaoPriced with this.BiaoDuanGuid.
        /// They are then reused for every bidder and sub-project, and only their RowFilter changes
        /// between calls.
        /// </summary>
        public DataView FeiYongWjDv;
        public DataView OtherItemDV;
        public DataView QuFeiJSDv;
        protected string tableName = "";
        protected string fieldList = "";
        /// <summary>
        /// The fee list is loaded once. Its underlying Table rows drive the loop in CheckItem.
        /// </summary>
        protected DataView GuiFeiListDv;
        /// <summary>
        /// This view is loaded on the first GetZBFeiLv call using the BiaoDuanGuid passed then.
        /// Later calls reuse it whatever guid they pass.
        /// </summary>
        protected DataView dvGuiFeiProjectSet;
        /// <summary>
        /// This table is created once and cleared for each sub-project, so each save holds only
        /// that sub-project's rows.
        /// </summary>
        protected DataTable dtError_QuFeiItem;

        public DB_PingBiao_Eval_QuFeiCheck()
        {
            // The values array in InsertError_QuFei is added by position, so its order must follow
            // the columns named in fieldList.
            this.tableName = "".Extern("#s6086");
            this.fieldList = "".Extern("#s6138");
        }
        protected virtual DataView GetGuiFeiList()
        {
            // If the factory supplies an external type, it is created with its parameterless
            // constructor and its public GetGuiFeiList is invoked by reflection. A DataTable
            // result is used as is, and anything else falls through to the database query.
            Type outDllType = this.QingBiaoFactory.GetOutDllType("SelfPingBiaoLv_Eco");
            if (outDllType != null)
            {
                DataTable dtGuiFeiList = outDllType.GetMethod("GetGuiFeiList").Invoke(Activator.CreateInstance(outDllType), new object[0]) as DataTable;
                if (dtGuiFeiList != null)
                {
                    return dtGuiFeiList.DefaultView;
                }
            }
            return this.ExecuteDataView("".Extern("#s6184"));
        }
        protected virtual DataView GetGuiFeiProjectSet()
        {
            // This follows the same rule as GetGuiFeiList: an external DataTable wins, and
            // otherwise the query result is returned.
            Type outDllType = this.QingBiaoFactory.GetOutDllType("SelfPingBiaoLv_Eco");
            if (outDllType != null)
            {
                DataTable dtProjectSet = outDllType.GetMethod("GetGuiFeiProjectSet").Invoke(Activator.CreateInstance(outDllType), new object[0]) as DataTable;
                if (dtProjectSet != null)
                {
                    return dtProjectSet.DefaultView;
                }
            }
            return this.ExecuteDataView("".Extern("#s6236"));
        }
        /// <summary>
        /// The fee list is narrowed to this category and type, and the project set to this
        /// sub-project. The column to read is a prefix plus a field of the first matching fee-list
        /// row. That column of the first project-set row gives the rate. A missing row, an empty
        /// cell or unparseable text gives 0.0.
        /// </summary>
        public double GetZBFeiLv(string guifeitype, string GuifeiLb, string BiaoDuanGuid, string DanWeiGcNO)
        {
            if (this.GuiFeiListDv == null)
            {
                this.GuiFeiListDv = this.GetGuiFeiList();
            }
            if (this.dvGuiFeiProjectSet == null)
            {
                this.dvGuiFeiProjectSet = this.ExecuteDataView("".Extern("#s1450") + BiaoDuanGuid + "".Extern("#s2494"));
            }
            this.GuiFeiListDv.RowFilter = "".Extern("#s1462") + GuifeiLb + "".Extern("#s2506") + guifeitype + "".Extern("#s2546");
            this.dvGuiFeiProjectSet.RowFilter = "".Extern("#s2552") + DanWeiGcNO + "".Extern("#s2582");
            // With no matching fee-list row this returns 0 before any column name is built.
            if (this.GuiFeiListDv.Count == 0)
            {
                return 0.0;
            }
            string dataPropertyName = "".Extern("#s6290") + this.GuiFeiListDv[0]["".Extern("#s6344")];
            string feiLvText = "";
            if (this.dvGuiFeiProjectSet.Count > 0 && !string.IsNullOrEmpty(this.dvGuiFeiProjectSet[0][dataPropertyName].ToString()))
            {
                feiLvText = this.dvGuiFeiProjectSet[0][dataPropertyName].ToString();
            }
            double result = 0.0;
            double.TryParse(feiLvText, out result);
            return result;
        }
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (this.GuiFeiListDv == null)
            {
                this.GuiFeiListDv = this.GetGuiFeiList();
            }
            if (this.dtError_QuFeiItem == null)
            {
                this.dtError_QuFeiItem = this.BeginInsert(this.tableName, this.fieldList);
            }
            else
            {
                this.dtError_QuFeiItem.Clear();
            }
            // The loop indexes Table.Rows rather than the view, so the RowFilter that GetZBFeiLv
            // sets on GuiFeiListDv never shortens it.
            for (int i = 0; i < this.GuiFeiListDv.Table.Rows.Count; i++)
            {
                string quFeiName = this.GuiFeiListDv.Table.Rows[i]["".Extern("#s6364")].ToString();
                string guifeiType = this.GuiFeiListDv.Table.Rows[i]["".Extern("#s6388")].ToString();
                string guifeiLb = this.GuiFeiListDv.Table.Rows[i]["".Extern("#s6412")].ToString();
                double zBFeiLv = this.GetZBFeiLv(guifeiType, guifeiLb, BiaoDuanGuid, DanWeiGCNo);
                double touBiaoPriced = this.GetTouBiaoPriced(guifeiType, guifeiLb, DanWeiGuid, DanWeiGCNo);
                double quFeiJS = this.GetQuFeiJS(guifeiType, guifeiLb, DanWeiGuid, DanWeiGCNo);
                double feiLv = this.GetFeiLv(guifeiType, guifeiLb, DanWeiGuid, DanWeiGCNo);
                double feiYongPrice = this.GetFeiYongPrice(guifeiType, guifeiLb, DanWeiGuid, DanWeiGCNo);
                // The computed price is base × rate. A base of 10000 with a stored rate of 3.5,
                // which GetFeiLv turns into 0.035, gives 350.
                double calPrice = feiYongPrice * feiLv;
                decimal touBiaoPricedDec = System.Convert.ToDecimal(touBiaoPriced);
                decimal calPriceDec = System.Convert.ToDecimal(calPrice);
                string isOK = "".Extern("#s6432");
                double tiaoZhengPrice = 0.0;
                // Both amounts are rounded to two places away from zero before comparing. A bid of
                // 349.995 rounds to 350.00 and matches 350. On a mismatch the adjustment is
                // computed minus bid, so 350.00 − 340.50 = 9.50.
                if (Math.Round(touBiaoPricedDec, 2, MidpointRounding.AwayFromZero) != Math.Round(calPriceDec, 2, MidpointRounding.AwayFromZero))
                {
                    isOK = "".Extern("#s6438");
                    tiaoZhengPrice = System.Convert.ToDouble(Math.Round(calPriceDec, 2, MidpointRounding.AwayFromZero) - Math.Round(touBiaoPricedDec, 2, MidpointRounding.AwayFromZero));
                }
                // The rate test runs last, so its status replaces the one set by the price test,
                // while tiaoZhengPrice keeps its value. The rates are compared unrounded.
                if (System.Convert.ToDecimal(feiLv) != System.Convert.ToDecimal(zBFeiLv))
                {
                    isOK = "".Extern("#s6444");
                }
                // A row is written for every fee item whether or not it mismatches, and isOK holds
                // the outcome. The bid and computed amounts are stored rounded, and the rate and
                // base are stored as read.
                this.InsertError_QuFei(ref this.dtError_QuFeiItem, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, quFeiName, guifeiLb, quFeiJS, feiLv, System.Convert.ToDouble(Math.Round(touBiaoPricedDec, 2, MidpointRounding.AwayFromZero)), zBFeiLv, System.Convert.ToDouble(Math.Round(calPriceDec, 2, MidpointRounding.AwayFromZero)), feiYongPrice, isOK, tiaoZhengPrice);
            }
            // The table is bulk-saved in batches of 500, and only when this sub-project produced
            // rows.
            if (this.dtError_QuFeiItem.Rows.Count > 0)
            {
                this.ExecDBSaveTable_SqlBulkCopy(this.dtError_QuFeiItem, this.tableName, 500, this.fieldList);
            }
        }
        public void InsertError_QuFei(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QuFeiName, string FeiyongxLb, double QuFeiJS, double FeiLv, double TouBiaoPriced, double GuiDingFl, double CalPrice, double FeiYongPrice, string IsOK, double TiaoZhengPrice)
        {
            // Row_ID is a new guid, and the remaining values follow the parameter order.
            object[] values = new object[]
            {
                System.Guid.NewGuid().ToString(),
                BiaoDuanGuid,
                DanWeiGCNo,
                DanWeiGCName,
                DanWeiGuid,
                DanWeiName,
                QuFeiName,
                FeiyongxLb,
                QuFeiJS,
                FeiLv,
                TouBiaoPriced,
                GuiDingFl,
                CalPrice,
                FeiYongPrice,
                IsOK,
                TiaoZhengPrice
            };
            dtError.Rows.Add(values);
        }
        public override void QingBiao_Reset()
        {
            // The delete text is built around this.BiaoDuanGuid, so it clears this section's
            // result rows.
            this.ExecuteNonQuery("".Extern("#s6450") + this.BiaoDuanGuid + "".Extern("#s6570"));
        }
        protected virtual double GetTouBiaoPriced(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            // Only two fee types are priced. Any other type returns 0.0, and text that fails to
            // parse also leaves 0.0 because TryParse resets its out value.
            double result = 0.0;
            if (GuifeiType == "".Extern("#s6574"))
            {
                if (this.FeiYongWjDv == null)
                {
                    this.FeiYongWjDv = this.ExecuteDataView("".Extern("#s6580") + this.BiaoDuanGuid + "".Extern("#s6696"));
                }
                this.FeiYongWjDv.RowFilter = "".Extern("#s6702") + GuifeiLb + "".Extern("#s6734") + DanWeiGCNo + "".Extern("#s6774") + DanWeiGuid + "".Extern("#s6814");
                if (this.FeiYongWjDv.Count > 0)
                {
                    double.TryParse(this.FeiYongWjDv[0]["".Extern("#s1032")].ToString(), out result);
                }
            }
            else if (GuifeiType == "".Extern("#s6820"))
            {
                // The second type loads QuFeiJSDv here as well, although this method only reads
                // OtherItemDV. GetQuFeiJS later filters QuFeiJSDv.
                if (this.OtherItemDV == null)
                {
                    this.OtherItemDV = this.ExecuteDataView("".Extern("#s6826") + this.BiaoDuanGuid + "".Extern("#s6938"));
                }
                if (this.QuFeiJSDv == null)
                {
                    this.QuFeiJSDv = this.ExecuteDataView("".Extern("#s6944") + this.BiaoDuanGuid + "".Extern("#s7118"));
                }
                this.OtherItemDV.RowFilter = "".Extern("#s7126") + GuifeiLb + "".Extern("#s7142") + DanWeiGCNo + "".Extern("#s7182") + DanWeiGuid + "".Extern("#s7222");
                if (this.OtherItemDV.Count > 0)
                {
                    double.TryParse(this.OtherItemDV[0]["".Extern("#s1032")].ToString(), out result);
                }
            }
            return result;
        }
        protected virtual double GetQuFeiJS(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            // The base is read from the view matching the fee type under a filter built from
            // category, sub-project code and bidder. Other types, or no matching row, give 0.0.
            double result = 0.0;
            if (GuifeiType == "".Extern("#s7236"))
            {
                this.FeiYongWjDv.RowFilter = "".Extern("#s7242") + GuifeiLb + "".Extern("#s7126") + DanWeiGCNo + "".Extern("#s7182") + DanWeiGuid + "".Extern("#s7222");
                if (this.FeiYongWjDv.Count > 0)
                {
                    double.TryParse(this.FeiYongWjDv[0]["".Extern("#s7254")].ToString(), out result);
                }
            }
            else if (GuifeiType == "".Extern("#s7260"))
            {
                this.QuFeiJSDv.RowFilter = "".Extern("#s7268") + GuifeiLb + "".Extern("#s7142") + DanWeiGCNo + "".Extern("#s7182") + DanWeiGuid + "".Extern("#s7222");
                if (this.QuFeiJSDv.Count > 0)
                {
                    double.TryParse(this.QuFeiJSDv[0]["".Extern("#s7286")].ToString(), out result);
                }
            }
            return result;
        }
        protected virtual double GetFeiLv(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            // The stored rate is a percentage and is divided by 100, so 3.5 becomes 0.035. When no
            // row matches, both branches return 0.
            double result = 0.0;
            if (GuifeiType == "".Extern("#s7294"))
            {
                this.FeiYongWjDv.RowFilter = "".Extern("#s7300") + GuifeiLb + "".Extern("#s7126") + DanWeiGCNo + "".Extern("#s7182") + DanWeiGuid + "".Extern("#s7222");
                if (this.FeiYongWjDv.Count > 0)
                {
                    double.TryParse(this.FeiYongWjDv[0]["".Extern("#s7312")].ToString(), out result);
                    result /= 100.0;
                }
            }
            else if (GuifeiType == "".Extern("#s7328"))
            {
                this.OtherItemDV.RowFilter = "".Extern("#s7334") + GuifeiLb + "".Extern("#s7142") + DanWeiGCNo + "".Extern("#s7182") + DanWeiGuid + "".Extern("#s7222");
                if (this.OtherItemDV.Count > 0)
                {
                    double.TryParse(this.OtherItemDV[0]["".Extern("#s7352")].ToString(), out result);
                }
                result /= 100.0;
            }
            return result;
        }
        protected virtual double GetFeiYongPrice(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            // The fee price is the base itself, so CheckItem's computed price is GetQuFeiJS ×
            // GetFeiLv unless a subclass overrides this method.
            return this.GetQuFeiJS(GuifeiType, GuifeiLb, DanWeiGuid, DanWeiGCNo);
        }
    }
}
