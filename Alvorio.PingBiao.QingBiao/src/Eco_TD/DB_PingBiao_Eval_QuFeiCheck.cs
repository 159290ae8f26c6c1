/*
 * Checks each fee entry of a bidder's sub-project: is the fee the bidder priced equal to the fee
 * recomputed from a base amount and the section's prescribed rate? Every entry is recorded in a
 * result table. CheckItem walks the fee list and, for each entry, calls GetZBFeiLv for the
 * prescribed rate and the GetTouBiaoPriced, GetQuFeiJS, GetFeiLv and GetFeiYongPrice lookups, then
 * compares the priced and recomputed amounts at two decimals. All lookups share DataViews that are
 * loaded on first use, stay cached on the instance and are narrowed by setting RowFilter before
 * each read, so a read depends on the filter set just before it. The result rows are gathered in
 * memory and written in one bulk save at the end.
 */
namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    public class DB_PingBiao_Eval_QuFeiCheck : QingBiaoBase
    {
        /// <summary>
        /// Target table and column list for the result rows. BeginInsert shapes the in-memory table
        /// from them and the bulk save writes with the same pair, so both must describe the same
        /// columns.
        /// </summary>
        protected string tableName;
        protected string fieldList;
        /// <summary>
        /// Fee list, cached on first use by CheckItem or GetZBFeiLv; GetZBFeiLv changes its
        /// RowFilter on every call.
        /// </summary>
        protected System.Data.DataView GuiFeiListDv;
        /// <summary>
        /// Prescribed-rate rows. They are loaded once per instance, for the BiaoDuanGuid of the
        /// first GetZBFeiLv call, and reused for every later call.
        /// </summary>
        protected System.Data.DataView dvGuiFeiProjectSet;
        /// <summary>
        /// These three views are loaded on demand by GetTouBiaoPriced, which never reloads one once
        /// it is set. GetQuFeiJS and GetFeiLv read them without loading them.
        /// </summary>
        public System.Data.DataView FeiYongWjDv;
        public System.Data.DataView OtherItemDV;
        public System.Data.DataView QuFeiJSDv;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DB_PingBiao_Eval_QuFeiCheck()
        {
            ModuleRuntime.Initialize();
            this.tableName = "";
            this.fieldList = "";
            this.tableName = EncryptedStrings.Get(40014);
            this.fieldList = EncryptedStrings.Get(40066);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataView GetGuiFeiList()
        {
            // When the factory yields a type for this key, the fee list comes from that type: an
            // instance made with its parameterless constructor, on which a named method is called
            // with no arguments. No type, or a result that is not a DataTable, falls back to the
            // query on the last line.
            System.Type outDllType = this.QingBiaoFactory.GetOutDllType(EncryptedStrings.Get(40404));
            if (outDllType != null)
            {
                object outDllInstance = System.Activator.CreateInstance(outDllType);
                System.Data.DataTable dtGuiFeiList = outDllType.GetMethod(EncryptedStrings.Get(40456)).Invoke(outDllInstance, new object[0]) as System.Data.DataTable;
                if (dtGuiFeiList != null)
                {
                    return dtGuiFeiList.DefaultView;
                }
            }
            return this.ExecuteDataView(EncryptedStrings.Get(40486));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataView GetGuiFeiProjectSet()
        {
            System.Type outDllType = this.QingBiaoFactory.GetOutDllType(EncryptedStrings.Get(40664));
            if (outDllType != null)
            {
                object outDllInstance = System.Activator.CreateInstance(outDllType);
                System.Data.DataTable dtProjectSet = outDllType.GetMethod(EncryptedStrings.Get(40716)).Invoke(outDllInstance, new object[0]) as System.Data.DataTable;
                if (dtProjectSet != null)
                {
                    return dtProjectSet.DefaultView;
                }
            }
            return this.ExecuteDataView(EncryptedStrings.Get(40758));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetZBFeiLv(string guifeitype, string GuifeiLb, string BiaoDuanGuid, string DanWeiGcNO)
        {
            if (this.GuiFeiListDv == null)
            {
                this.GuiFeiListDv = this.GetGuiFeiList();
            }
            if (this.dvGuiFeiProjectSet == null)
            {
                this.dvGuiFeiProjectSet = this.ExecuteDataView(EncryptedStrings.Get(40906) + BiaoDuanGuid + EncryptedStrings.Get(41610));
            }
            // The fee list is filtered on both category and type, so an entry must match both
            // before a rate is looked up.
            this.GuiFeiListDv.RowFilter = EncryptedStrings.Get(41616) + GuifeiLb + EncryptedStrings.Get(41640) + guifeitype + EncryptedStrings.Get(41680);
            this.dvGuiFeiProjectSet.RowFilter = EncryptedStrings.Get(41686) + DanWeiGcNO + EncryptedStrings.Get(41716);
            // No matching fee entry gives a rate of 0, which in turn makes calPrice 0 in
            // CheckItem.
            if (this.GuiFeiListDv.Count == 0)
            {
                return 0.0;
            }
            // The rate column is not fixed. Its name is a stored prefix joined with the value the
            // first matching fee entry holds in another column, so each entry can point to its own
            // column of the project-set row.
            string columnName = EncryptedStrings.Get(41722) + this.GuiFeiListDv[0][EncryptedStrings.Get(41738)];
            string feiLvText = "";
            if (this.dvGuiFeiProjectSet.Count > 0 && !string.IsNullOrEmpty(this.dvGuiFeiProjectSet[0][columnName].ToString()))
            {
                feiLvText = this.dvGuiFeiProjectSet[0][columnName].ToString();
            }
            double result = 0.0;
            // TryParse leaves 0 when the text is empty or not a number; no project-set row for
            // DanWeiGcNO, or an empty cell, both give 0.0. Its return value is ignored.
            double.TryParse(feiLvText, out result);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (this.GuiFeiListDv == null)
            {
                this.GuiFeiListDv = this.GetGuiFeiList();
            }
            System.Data.DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);
            // The loop runs over the underlying Table.Rows, not the view, so the RowFilter that
            // GetZBFeiLv sets inside the loop never changes which entries are visited; every row
            // of the fee list is checked.
            for (int i = 0; i < this.GuiFeiListDv.Table.Rows.Count; i++)
            {
                string fYx_Name = this.GuiFeiListDv.Table.Rows[i][EncryptedStrings.Get(41758)].ToString();
                string fYType = this.GuiFeiListDv.Table.Rows[i][EncryptedStrings.Get(41782)].ToString();
                string fYlb_Name = this.GuiFeiListDv.Table.Rows[i][EncryptedStrings.Get(41806)].ToString();
                double zBFeiLv = this.GetZBFeiLv(fYType, fYlb_Name, BiaoDuanGuid, DanWeiGCNo);
                // GetTouBiaoPriced must run before GetQuFeiJS and GetFeiLv, because it is the call
                // that loads the views they filter.
                double touBiaoPriced = this.GetTouBiaoPriced(fYType, fYlb_Name, DanWeiGuid, DanWeiGCNo);
                double quFeiJS = this.GetQuFeiJS(fYType, fYlb_Name, DanWeiGuid, DanWeiGCNo);
                double feiLv = this.GetFeiLv(fYType, fYlb_Name, DanWeiGuid, DanWeiGCNo);
                // feiYongPrice is the base amount. Unless GetFeiYongPrice is overridden, it equals
                // quFeiJS.
                double feiYongPrice = this.GetFeiYongPrice(fYType, fYlb_Name, DanWeiGuid, DanWeiGCNo);
                // Only feiYongPrice and zBFeiLv make the recomputed amount; feiLv is recorded but
                // takes no part in the comparison.
                double calPrice = feiYongPrice * zBFeiLv;
                decimal touBiaoPricedDec = System.Convert.ToDecimal(touBiaoPriced);
                decimal calPriceDec = System.Convert.ToDecimal(calPrice);
                string isOK = EncryptedStrings.Get(41826);
                double tiaoZhengPrice = 0.0;
                // Both sides are converted to decimal and rounded to two places, midpoint away
                // from zero, before comparing. Example: priced 349.996 rounds to 350.00, and a
                // base of 10000 times a rate of 0.035 gives 350.00, so the entry keeps the first
                // mark.
                if (System.Math.Round(touBiaoPricedDec, 2, System.MidpointRounding.AwayFromZero) != System.Math.Round(calPriceDec, 2, System.MidpointRounding.AwayFromZero))
                {
                    isOK = EncryptedStrings.Get(41832);
                    // The adjustment is recomputed minus priced, both rounded: a priced 348.50
                    // against a recomputed 350.00 gives 1.50, while a higher priced amount gives a
                    // negative value. When the two match, it stays 0.
                    tiaoZhengPrice = System.Convert.ToDouble(System.Math.Round(calPriceDec, 2, System.MidpointRounding.AwayFromZero) - System.Math.Round(touBiaoPricedDec, 2, System.MidpointRounding.AwayFromZero));
                }
                // Every entry gets a row, whether it matches or not. The stored amounts are the
                // rounded ones, while the rates and the base stay unrounded.
                this.InsertError_QuFei(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, fYx_Name, fYlb_Name, quFeiJS, feiLv, System.Convert.ToDouble(System.Math.Round(touBiaoPricedDec, 2, System.MidpointRounding.AwayFromZero)), zBFeiLv, System.Convert.ToDouble(System.Math.Round(calPriceDec, 2, System.MidpointRounding.AwayFromZero)), feiYongPrice, isOK, tiaoZhengPrice);
            }
            // The rows for this bidder and sub-project are saved in one bulk write, passing 500
            // and the same table and column list as BeginInsert.
            base.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertError_QuFei(ref System.Data.DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QuFeiName, string FeiyongxLb, double QuFeiJS, double FeiLv, double TouBiaoPriced, double GuiDingFl, double CalPrice, double FeiYongPrice, string IsOK, double TiaoZhengPrice)
        {
            // Rows.Add maps these values to columns by position, so this order must follow the
            // column order BeginInsert built from fieldList; each row starts with a fresh GUID.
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void QingBiao_Reset()
        {
            // Runs one statement built from two stored parts with this.BiaoDuanGuid spliced
            // between them.
            base.ExecuteNonQuery(EncryptedStrings.Get(41838) + this.BiaoDuanGuid + EncryptedStrings.Get(41958));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual double GetTouBiaoPriced(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            double result = 0.0;
            // Only two fee types are handled; any other type returns 0 without loading a view.
            if (GuifeiType == EncryptedStrings.Get(41964))
            {
                if (this.FeiYongWjDv == null)
                {
                    // Loaded once per instance. Each call then narrows it through RowFilter by
                    // category, sub-project code and bidder, and reads the first matching row.
                    this.FeiYongWjDv = this.ExecuteDataView(EncryptedStrings.Get(41970) + this.BiaoDuanGuid + EncryptedStrings.Get(42086));
                }
                this.FeiYongWjDv.RowFilter = EncryptedStrings.Get(42092) + GuifeiLb + EncryptedStrings.Get(42124) + DanWeiGCNo + EncryptedStrings.Get(42164) + DanWeiGuid + EncryptedStrings.Get(42204);
                if (this.FeiYongWjDv.Count > 0)
                {
                    double.TryParse(this.FeiYongWjDv[0][EncryptedStrings.Get(42210)].ToString(), out result);
                }
            }
            else if (GuifeiType == EncryptedStrings.Get(42234))
            {
                if (this.OtherItemDV == null)
                {
                    this.OtherItemDV = this.ExecuteDataView(EncryptedStrings.Get(42240) + this.BiaoDuanGuid + EncryptedStrings.Get(42352));
                }
                // This branch also loads QuFeiJSDv, which GetQuFeiJS reads for this type without
                // loading it itself.
                if (this.QuFeiJSDv == null)
                {
                    this.QuFeiJSDv = this.ExecuteDataView(EncryptedStrings.Get(42358) + this.BiaoDuanGuid + EncryptedStrings.Get(42532));
                }
                this.OtherItemDV.RowFilter = EncryptedStrings.Get(42540) + GuifeiLb + EncryptedStrings.Get(42556) + DanWeiGCNo + EncryptedStrings.Get(42596) + DanWeiGuid + EncryptedStrings.Get(42636);
                if (this.OtherItemDV.Count > 0)
                {
                    double.TryParse(this.OtherItemDV[0][EncryptedStrings.Get(42642)].ToString(), out result);
                }
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual double GetQuFeiJS(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            double result = 0.0;
            // Each branch reuses the view that GetTouBiaoPriced loaded for the same fee type and
            // resets its filter to the same three keys before reading another column. The view
            // must already be loaded, or it is still null here.
            if (GuifeiType == EncryptedStrings.Get(42650))
            {
                this.FeiYongWjDv.RowFilter = EncryptedStrings.Get(42656) + GuifeiLb + EncryptedStrings.Get(42688) + DanWeiGCNo + EncryptedStrings.Get(42728) + DanWeiGuid + EncryptedStrings.Get(42768);
                if (this.FeiYongWjDv.Count > 0)
                {
                    double.TryParse(this.FeiYongWjDv[0][EncryptedStrings.Get(42774)].ToString(), out result);
                }
            }
            else if (GuifeiType == EncryptedStrings.Get(42792))
            {
                this.QuFeiJSDv.RowFilter = EncryptedStrings.Get(42798) + GuifeiLb + EncryptedStrings.Get(42814) + DanWeiGCNo + EncryptedStrings.Get(42854) + DanWeiGuid + EncryptedStrings.Get(42894);
                if (this.QuFeiJSDv.Count > 0)
                {
                    double.TryParse(this.QuFeiJSDv[0][EncryptedStrings.Get(42900)].ToString(), out result);
                }
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual double GetFeiLv(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            double result = 0.0;
            if (GuifeiType == EncryptedStrings.Get(42908))
            {
                this.FeiYongWjDv.RowFilter = EncryptedStrings.Get(42914) + GuifeiLb + EncryptedStrings.Get(42946) + DanWeiGCNo + EncryptedStrings.Get(42986) + DanWeiGuid + EncryptedStrings.Get(43026);
                if (this.FeiYongWjDv.Count > 0)
                {
                    double.TryParse(this.FeiYongWjDv[0][EncryptedStrings.Get(43032)].ToString(), out result);
                    // The stored rate is a percentage, so 3.5 becomes 0.035; with no matching row
                    // the result stays 0.
                    result /= 100.0;
                }
            }
            else if (GuifeiType == EncryptedStrings.Get(43046))
            {
                this.OtherItemDV.RowFilter = EncryptedStrings.Get(43052) + GuifeiLb + EncryptedStrings.Get(43068) + DanWeiGCNo + EncryptedStrings.Get(43108) + DanWeiGuid + EncryptedStrings.Get(43148);
                if (this.OtherItemDV.Count > 0)
                {
                    double.TryParse(this.OtherItemDV[0][EncryptedStrings.Get(43154)].ToString(), out result);
                }
                // Here the division runs even without a matching row, which still yields 0.
                result /= 100.0;
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual double GetFeiYongPrice(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
        {
            // By default the base amount is the same value GetQuFeiJS reads; a subclass can
            // override this to supply a different amount.
            return this.GetQuFeiJS(GuifeiType, GuifeiLb, DanWeiGuid, DanWeiGCNo);
        }
    }
}
