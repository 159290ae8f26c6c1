/*
 * Compares a section's material items from the tender (ZB) with each bidder's items (TB), per unit
 * project, and stores each mismatch as a row in PingBiao_Eval_OKCaiLiaoZGMX.
 * CheckItem(BiaoDuanGuid) caches all tender items in lstZBs, and the three-argument CheckItem
 * caches one bidder's items in lstTBs; both then call the base class. The protected five-argument
 * override pairs items by dictionary key for one unit project, and QingBiaoCfg switches decide
 * which checks run. That override then bulk-saves the rows, which InsertError_OtherItem builds in
 * fieldList order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alvorio.PingBiao.QingBiao.Entity;
namespace Alvorio.PingBiao.QingBiao.Eco
{
	public class DB_PingBiao_Eval_OKCaiLiaoZGMX : QingBiaoBase
	{
		protected string tableName;

		protected string fieldList;

		/// <summary>
		/// Tender items keyed first by unit-project number, then by item key; read by the
		/// per-unit-project check.
		/// </summary>
		public Dictionary<string, Dictionary<string, PingBiao_ZB_CaiLiaoZGMX>> lstZBs;

		/// <summary>
		/// Bid items in the same two-level shape, replaced on every three-argument CheckItem call,
		/// so it holds one bidder at a time.
		/// </summary>
		public Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>> lstTBs;

		private Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>>> tbCaiLiaoItems;

		private Dictionary<string, Dictionary<string, PingBiao_ZB_CaiLiaoZGMX>> zbCaiLiaoItems;

		private Dictionary<string, Dictionary<string, Hashtable>> resourceCaiLiaoPrice;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DB_PingBiao_Eval_OKCaiLiaoZGMX()
		{
			this.tableName = "";
			this.fieldList = "";
			// fieldList names 16 columns and InsertError_OtherItem fills its array in exactly this
			// order, so a column added here needs a value at the same position there.
			this.tableName = "PingBiao_Eval_OKCaiLiaoZGMX";
			this.fieldList = "ROW_ID, BiaoDuanGuid, DanWeiGCNO, DanWeiGCName, DanWeiGuid, DanWeiName, XuHao, ItemName, ErrorContent, RightContent, ErrorNum, TiaoZhengTotal, TiaoZhengType, ClbhErrorType, ErrorDescription, ErrorType";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void CheckItem(string BiaoDuanGuid)
		{
			this.lstZBs = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);
			base.CheckItem(BiaoDuanGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			// Reuses tender items already loaded by CheckItem(BiaoDuanGuid) and only loads them if
			// this overload runs first.
			if (this.lstZBs == null)
			{
				this.lstZBs = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);
			}
			this.lstTBs = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void StartCheck()
		{
			// Reads the BiaoDuanGuid field rather than a parameter, so that field must already be
			// set; the bid dictionary it fills has one level more than the tender one.
			this.GetAllCanYuChuBuPSDanWei(this.BiaoDuanGuid);
			this.SelectDWGC(this.BiaoDuanGuid, "PingBiao_Eval_OKCaiLiaoZGMX");
			this.resourceCaiLiaoPrice = this.Load_ResourceCaiLiaoPrice(this.BiaoDuanGuid);
			this.tbCaiLiaoItems = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(this.BiaoDuanGuid);
			this.zbCaiLiaoItems = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(this.BiaoDuanGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// A fresh error table for each unit project; the save at the end runs even when no row
			// was added.
			DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);
			Dictionary<string, PingBiao_ZB_CaiLiaoZGMX> lstZB = null;
			// Falls back to a query for just this unit project when the cache is empty or lacks
			// its number; bid items below follow the same rule.
			if (this.lstZBs != null && this.lstZBs.ContainsKey(DanWeiGCNo))
			{
				lstZB = this.lstZBs[DanWeiGCNo];
			}
			else
			{
				lstZB = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
			}
			Dictionary<string, PingBiao_TB_CaiLiaoZGMX> lstTB = null;
			if (this.lstTBs != null && this.lstTBs.ContainsKey(DanWeiGCNo))
			{
				lstTB = this.lstTBs[DanWeiGCNo];
			}
			else
			{
				lstTB = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
			}
			if (QingBiaoCfg.ZgclQueXiang)
			{
				// Missing items: a tender key absent from the bid gives a row with the tender name
				// as RightContent, an empty ErrorContent, ErrorNum 1 and row id 0.
				foreach (KeyValuePair<string, PingBiao_ZB_CaiLiaoZGMX> zbItem in lstZB)
				{
					if (!lstTB.ContainsKey(zbItem.Key))
					{
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, zbItem.Value.DanWeiGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.Clbh, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, 0m, "", "", "", 0);
					}
				}
			}
			foreach (KeyValuePair<string, PingBiao_TB_CaiLiaoZGMX> tbItem in lstTB)
			{
				string xh = tbItem.Value.Xh;
				string clbh = tbItem.Value.Clbh;
				string rcjId = tbItem.Value.RcjId;
				string mc = tbItem.Value.Mc;
				string ggxh = tbItem.Value.Ggxh;
				string dw = tbItem.Value.Dw;
				decimal dj = tbItem.Value.Dj;
				string errorType = "";
				string errorDescription = "";
				string tiaoZhengType = "";
				// Extra items: a bid key absent from the tender is recorded with the bid name as
				// ErrorContent and an empty RightContent.
				if (QingBiaoCfg.ZgclDuoXiang && !lstZB.ContainsKey(tbItem.Key))
				{
					this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, tbItem.Value.Clbh, tbItem.Value.Mc, tbItem.Value.Mc, "", 1, 0m, "", "", "", tbItem.Value.Row_ID);
				}
				else if (lstZB.ContainsKey(tbItem.Key))
				{
					// This branch is reached whenever the bid item's key exists in the tender; a
					// bid item missing from the tender is skipped when ZgclDuoXiang is off.
					if (QingBiaoCfg.ZgclMcError && ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Mc))
					{
						// Each enabled check that fails appends a code to errorType, adds the
						// tender value to errorDescription and adds the bid value to
						// tiaoZhengType, comparing values after FormatSpecialStr. Example: if both
						// name and unit differ, errorType is "ClbhMc~1ClbhDW~1", and the step
						// below prefixes it to "#ClbhMc~1ClbhDW~1".
						errorType += "ClbhMc~1";
						errorDescription = errorDescription + "材料：【" + lstZB[tbItem.Key].Mc + "】";
						tiaoZhengType = tiaoZhengType + "清单：【" + mc + "】";
					}
					if (QingBiaoCfg.ZgclGEXHError && ComFunction.FormatSpecialStr(ggxh) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Ggxh))
					{
						errorType += "ClbhGgxh~1";
						errorDescription = errorDescription + "材料：【" + lstZB[tbItem.Key].Ggxh + "】";
						tiaoZhengType = tiaoZhengType + "清单：【" + ggxh + "】";
					}
					if (QingBiaoCfg.ZgclDWError && ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Dw))
					{
						errorType += "ClbhDW~1";
						errorDescription = errorDescription + "材料：【" + lstZB[tbItem.Key].Dw + "】";
						tiaoZhengType = tiaoZhengType + "清单：【" + dw + "】";
					}
					// Unit prices are compared as FormatXiaoShuCount renders them with 2 as the
					// decimal count, and the same strings appear in the row.
					if (QingBiaoCfg.ZgclDJError && ComFunction.FormatXiaoShuCount(dj, 2) != ComFunction.FormatXiaoShuCount(lstZB[tbItem.Key].Dj, 2))
					{
						errorType += "ClbhDJ~1";
						errorDescription = errorDescription + "材料：【" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZB[tbItem.Key].Dj), 2) + "】";
						tiaoZhengType = tiaoZhengType + "清单：【" + ComFunction.FormatXiaoShuCount(dj, 2) + "】";
					}
					if (errorType.EndsWith("#"))
					{
						errorType = errorType.Substring(0, errorType.Length - 6);
					}
					if (!string.IsNullOrEmpty(errorType))
					{
						errorType = "#" + errorType;
					}
					if (errorType != "")
					{
						// tiaoZhengType (bid values) goes to ErrorContent and errorDescription
						// (tender values) goes to RightContent, while the TiaoZhengType and
						// ErrorDescription columns get empty strings; XuHao receives Clbh.
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, tbItem.Value.Clbh, tbItem.Value.Mc, tiaoZhengType, errorDescription, errorType.Split(new char[]
						{
							','
						}).Length, 0m, "", "", errorType, tbItem.Value.Row_ID);
					}
				}
			}
			if (QingBiaoCfg.ZgclCFError)
			{
				// GetItems runs on this separate instance with its return value dropped, and
				// GetRepeatQD is then read from the same instance. Duplicate rows carry the item's
				// own bidder fields rather than the method's parameters.
				PingBiao_TB_CaiLiaoZGMX pingBiao_TB_CaiLiaoZGMX = new PingBiao_TB_CaiLiaoZGMX(this);
				pingBiao_TB_CaiLiaoZGMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
				foreach (PingBiao_TB_CaiLiaoZGMX repeatItem in pingBiao_TB_CaiLiaoZGMX.GetRepeatQD())
				{
					this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Clbh, repeatItem.Mc, "", "", 1, 0m, "", "", "", repeatItem.Row_ID);
				}
			}
			base.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
		}

		/// <summary>
		/// Appends one row whose ROW_ID is a new GUID string; dtError is passed by ref, but only
		/// its Rows collection is changed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
		{
			// The order must match fieldList column for column. ClbhErrorType, the 14th column,
			// is always empty, and RowID_QingDanItem is not stored because fieldList has no
			// column for it.
			object[] values = new object[]
			{
				Guid.NewGuid().ToString(),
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
				"",
				ErrorDescription,
				ErrorType
			};
			dtError.Rows.Add(values);
		}
	}
}
