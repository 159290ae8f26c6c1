/*
 * Checks, for each fee item of a tender section and one bidding unit project, whether the bid
 * amount matches a computed amount, and saves one result row per item. CheckItem walks the fee
 * list and, for each item, looks up the reference rate, bid amount, quantity, rate and base price.
 * It compares the bid amount with the base price times the reference rate, rounded to two
 * decimals, and records the difference. Data views are loaded once, cached on the instance and
 * narrowed with RowFilter on each lookup. QingBiao_Reset deletes earlier results for the section.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Web.UI;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
	/// <summary>
	/// Target table and column list are set once in the constructor and shared by CheckItem,
	/// InsertError_QuFei and the bulk save.
	/// </summary>
	public class DB_PingBiao_Eval_QuFeiCheck : QingBiaoBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DB_PingBiao_Eval_QuFeiCheck()
		{
			this.tableName = "";
			this.fieldList = "";
			this.tableName = "TBG_PingBiao_GuifeiItemError";
			// The 16 names here must stay in the same order as the value array built in
			// InsertError_QuFei, since rows are added positionally.
			this.fieldList = "guid,biaoduan_guid,danweigc_no,danweigc_name,danwei_guid,danwei_name,GuifeiLb,guifeiType,QuFeiJS,FeiLv,TouBiaoPriced,GuiDingFl,CalPrice,FeiYongPrice,IsOK,TiaoZhengPrice";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual DataView GetGuiFeiList()
		{
            // The external type is optional: when it is absent or its method returns no DataTable,
            // the database view below supplies the fee list instead.
            Type outDllType = this.QingBiaoFactory.GetOutDllType("XmlDB.XmlDB_GuiFeiItemSet");
			if (outDllType != null)
			{
				object outDllInstance = Activator.CreateInstance(outDllType);
				DataTable dtGuiFeiList = outDllType.GetMethod("GetDataSourceDV_ItemByCode").Invoke(outDllInstance, new object[0]) as DataTable;
				if (dtGuiFeiList != null)
				{
					return dtGuiFeiList.DefaultView;
				}
			}
            return this.ExecuteDataView("SELECT * FROM QB_Eval_GuifeiListItemAll ");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual DataView GetGuiFeiProjectSet()
		{
            // Uses the same fallback as GetGuiFeiList: an external type first, then a database
            // view.
            Type outDllType = this.QingBiaoFactory.GetOutDllType("XmlDB.XmlDB_XmlProjSetItem_");
			if (outDllType != null)
			{
				object outDllInstance = Activator.CreateInstance(outDllType);
				DataTable dtProjectSet = outDllType.GetMethod("GetDataSourceDV_ItemByCode").Invoke(outDllInstance, new object[0]) as DataTable;
				if (dtProjectSet != null)
				{
					return dtProjectSet.DefaultView;
				}
			}
            return this.ExecuteDataView("SELECT * FROM QB_Eval_XmlProjSetItemAll ");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetZBFeiLv(string guifeitype, string GuifeiLb, string BiaoDuanGuid, string DanWeiGcNO)
		{
			// Both views are loaded only on the first call and reused afterwards, so the project
			// set keeps the rows of the first section guid passed.
			if (this.GuiFeiListDv == null)
			{
				this.GuiFeiListDv = this.GetGuiFeiList();
			}
			if (this.dvGuiFeiProjectSet == null)
			{
                this.dvGuiFeiProjectSet = this.ExecuteDataView("SELECT * FROM tbg_PingBiao_GuiFei_projectset where BiaoDuan_Guid='" + SqlQuote(BiaoDuanGuid) + "'");
			}
			// Callers pass the row's GuifeiLb value as guifeitype and its GuifeiType value as
			// GuifeiLb, so the guifeitype column is matched to GuifeiType and BGPID to GuifeiLb.
			this.GuiFeiListDv.RowFilter = "bzp_grade='招标'  and guifeitype='" + GuifeiLb + "' and BGPID='" + guifeitype + "'";
			this.dvGuiFeiProjectSet.RowFilter = "DanWeiGC_No='" + DanWeiGcNO + "' ";
			if (this.GuiFeiListDv.Count == 0)
			{
				return 0.0;
			}
			// The rate column is chosen per item, for example a ProjectSET_ID of 3 gives the
			// column "projectset03".
			string columnName = "projectset0";
			columnName += this.GuiFeiListDv[0]["ProjectSET_ID"];
			string feiLvText = "";
			if (this.dvGuiFeiProjectSet.Count > 0 && !string.IsNullOrEmpty(this.dvGuiFeiProjectSet[0][columnName].ToString()))
			{
				feiLvText = this.dvGuiFeiProjectSet[0][columnName].ToString();
			}
			double result = 0.0;
			// An empty or unparsable cell leaves the result at 0.
			double.TryParse(feiLvText, out result);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// The loop walks Table.Rows rather than the view because GetZBFeiLv changes the view's
			// RowFilter on every call; the view's Count and indexer would shift mid-loop.
			if (this.GuiFeiListDv == null)
			{
				this.GuiFeiListDv = this.GetGuiFeiList();
			}
			DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);
			for (int i = 0; i < this.GuiFeiListDv.Table.Rows.Count; i++)
			{
				string quFeiName = this.GuiFeiListDv.Table.Rows[i]["feiyongxLb"].ToString();
				string guifeiLb = this.GuiFeiListDv.Table.Rows[i]["GuifeiLb"].ToString();
				string guifeiType = this.GuiFeiListDv.Table.Rows[i]["GuifeiType"].ToString();
				double zBFeiLv = this.GetZBFeiLv(guifeiLb, guifeiType, BiaoDuanGuid, DanWeiGCNo);
				// GetTouBiaoPriced must run before the other getters: it loads the rate-item,
				// other-item and quantity views that GetQuFeiJS and GetFeiLv use without a null
				// check.
				double touBiaoPriced = this.GetTouBiaoPriced(guifeiLb, guifeiType, DanWeiGuid, DanWeiGCNo);
				double quFeiJS = this.GetQuFeiJS(guifeiLb, guifeiType, DanWeiGuid, DanWeiGCNo);
				double feiLv = this.GetFeiLv(guifeiLb, guifeiType, DanWeiGuid, DanWeiGCNo);
				double feiYongPrice = this.GetFeiYongPrice(guifeiLb, guifeiType, DanWeiGuid, DanWeiGCNo);
				// GetFeiYongPrice returns the quantity, so for example 4 units at a reference rate
				// of 250 give 1000.
				double calPrice = feiYongPrice * zBFeiLv;
				// Comparison goes through decimal so the two-decimal rounding is exact. A value
				// outside the decimal range makes Convert.ToDecimal throw.
				decimal touBiaoPricedDec = Convert.ToDecimal(touBiaoPriced);
				decimal calPriceDec = Convert.ToDecimal(calPrice);
				string isOK = "true";
				double tiaoZhengPrice = 0.0;
				// For example a bid of 12.345 rounds to 12.35 and a computed 12.344 to 12.34, so
				// the item fails with an adjustment of -0.01. Matching items keep an adjustment of
				// 0.
				if (Math.Round(touBiaoPricedDec, 2, MidpointRounding.AwayFromZero) != Math.Round(calPriceDec, 2, MidpointRounding.AwayFromZero))
				{
					isOK = "false";
					tiaoZhengPrice = Convert.ToDouble(Math.Round(calPriceDec, 2, MidpointRounding.AwayFromZero) - Math.Round(touBiaoPricedDec, 2, MidpointRounding.AwayFromZero));
				}
				this.InsertError_QuFei(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, quFeiName, guifeiType, quFeiJS, feiLv, Convert.ToDouble(Math.Round(touBiaoPricedDec, 2, MidpointRounding.AwayFromZero)), zBFeiLv, Convert.ToDouble(Math.Round(calPriceDec, 2, MidpointRounding.AwayFromZero)), feiYongPrice, isOK, tiaoZhengPrice);
			}
			// All rows of this unit project are written in one save after the loop, not per item.
			this.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertError_QuFei(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QuFeiName, string FeiyongxLb, double QuFeiJS, double FeiLv, double TouBiaoPriced, double GuiDingFl, double CalPrice, double FeiYongPrice, string IsOK, double TiaoZhengPrice)
		{
			// A fresh guid fills the first column; the reference rate goes into GuiDingFl. The bid
			// and computed amounts arrive already rounded, while the base price is stored
			// unrounded.
			object[] values = new object[]
			{
				Guid.NewGuid().ToString(),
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void QingBiao_Reset()
		{
            // Uses the section guid held by the instance, not a parameter.
            this.ExecuteNonQuery("delete TBG_PingBiao_GuifeiItemError where BiaoDuan_Guid='" + SqlQuote(this.BiaoDuanGuid) + "'");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual double GetTouBiaoPriced(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
		{
			double result = 0.0;
			// Only types "1" and "2" are handled; any other value yields 0.
			if (GuifeiType == "1")
			{
				if (this.FeiYongWjDv == null)
				{
					// Rate items are read for the instance's section guid only where Al_State is
					// '1'.
					this.FeiYongWjDv = this.ExecuteDataView("SELECT * FROM tbg_PingBiao_RateItem where BiaoDuan_Guid='" + SqlQuote(this.BiaoDuanGuid) + "' and Al_State = '1' ");
				}
				this.FeiYongWjDv.RowFilter = "GuifeiLb='" + GuifeiLb + "' and DanWeiGC_No='" + DanWeiGCNo + "' and DanWei_Guid='" + DanWeiGuid + "' ";
				if (this.FeiYongWjDv.Count > 0)
				{
					double.TryParse(this.FeiYongWjDv[0]["FeiLv"].ToString(), out result);
				}
			}
			else if (GuifeiType == "2")
			{
				if (this.OtherItemDV == null)
				{
                    this.OtherItemDV = this.ExecuteDataView("SELECT * FROM TBG_PingBiao_OtherItem where BiaoDuan_Guid='" + SqlQuote(this.BiaoDuanGuid) + "' and  al_enable=1 and al_state=1 ");
				}
				if (this.QuFeiJSDv == null)
				{
                    // The quantity view is loaded here, not in GetQuFeiJS or GetFeiLv, which rely
                    // on it already existing.
                    this.QuFeiJSDv = this.ExecuteDataView("SELECT * FROM TBG_PingBiao_QuFeiJS where BiaoDuan_Guid='" + SqlQuote(this.BiaoDuanGuid) + "' and al_state=1 and DanWeiGC_No is not null ");
				}
				this.OtherItemDV.RowFilter = "GuifeiLb='" + GuifeiLb + "' and DanWeiGC_No='" + DanWeiGCNo + "' and DanWei_Guid='" + DanWeiGuid + "' ";
				if (this.OtherItemDV.Count > 0)
				{
					double.TryParse(this.OtherItemDV[0]["FeiLv"].ToString(), out result);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual double GetQuFeiJS(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
		{
			double result = 0.0;
			if (GuifeiType == "1")
			{
				// For type "1" the quantity is taken from the same FeiLv cell as the bid amount.
				this.FeiYongWjDv.RowFilter = "GuifeiLb='" + GuifeiLb + "' and DanWeiGC_No='" + DanWeiGCNo + "' and DanWei_Guid='" + DanWeiGuid + "' ";
				if (this.FeiYongWjDv.Count > 0)
				{
					double.TryParse(this.FeiYongWjDv[0]["FeiLv"].ToString(), out result);
				}
			}
			else if (GuifeiType == "2")
			{
				this.QuFeiJSDv.RowFilter = "GuifeiLb='" + GuifeiLb + "' and DanWeiGC_No='" + DanWeiGCNo + "' and DanWei_Guid='" + DanWeiGuid + "' ";
				if (this.QuFeiJSDv.Count > 0)
				{
					double.TryParse(this.QuFeiJSDv[0]["ShuLiang"].ToString(), out result);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual double GetFeiLv(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
		{
			double result = 0.0;
			if (GuifeiType == "1")
			{
				this.FeiYongWjDv.RowFilter = "GuifeiLb='" + GuifeiLb + "' and DanWeiGC_No='" + DanWeiGCNo + "' and DanWei_Guid='" + DanWeiGuid + "' ";
				if (this.FeiYongWjDv.Count > 0)
				{
					double.TryParse(this.FeiYongWjDv[0]["FeiLv"].ToString(), out result);
					// The stored rate is a percentage, for example 3.5 becomes 0.035.
					result /= 100.0;
				}
			}
			else if (GuifeiType == "2")
			{
				double feiYong = 0.0;
				double shuLiang = 0.0;
				this.OtherItemDV.RowFilter = "GuifeiLb='" + GuifeiLb + "' and DanWeiGC_No='" + DanWeiGCNo + "' and DanWei_Guid='" + DanWeiGuid + "' ";
				if (this.OtherItemDV.Count > 0)
				{
					double.TryParse(this.OtherItemDV[0]["FeiYong"].ToString(), out feiYong);
				}
				this.QuFeiJSDv.RowFilter = "GuifeiLb='" + GuifeiLb + "' and DanWeiGC_No='" + DanWeiGCNo + "' and DanWei_Guid='" + DanWeiGuid + "' ";
				if (this.QuFeiJSDv.Count > 0)
				{
					double.TryParse(this.QuFeiJSDv[0]["ShuLiang"].ToString(), out shuLiang);
				}
				// The unit rate is cost per quantity, for example 1200 over 4 gives 300. A zero
				// quantity yields 0 instead of a division result.
				result = ((shuLiang != 0.0) ? (feiYong / shuLiang) : 0.0);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual double GetFeiYongPrice(string GuifeiType, string GuifeiLb, string DanWeiGuid, string DanWeiGCNo)
		{
			return this.GetQuFeiJS(GuifeiType, GuifeiLb, DanWeiGuid, DanWeiGCNo);
		}

		private static string SqlQuote(string value)
		{
			// Doubles single quotes for the SQL string literals built above. A null stays null,
			// which string concatenation then treats as empty.
			return value == null ? null : value.Replace("'", "''");
		}

        protected string tableName;

        protected string fieldList;

        /// <summary>
        /// Fee item list, filled on first use by GetZBFeiLv or CheckItem.
        /// </summary>
        protected DataView GuiFeiListDv;

        protected DataView dvGuiFeiProjectSet;

        /// <summary>
        /// Cached rate items of the section, filled by GetTouBiaoPriced for type "1".
        /// </summary>
        public DataView FeiYongWjDv;

        public DataView OtherItemDV;

        /// <summary>
        /// Cached quantities of the section, filled by GetTouBiaoPriced for type "2".
        /// </summary>
        public DataView QuFeiJSDv;
	}
}
