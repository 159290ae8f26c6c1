/*
 * Checks a section's measure items by pairing tender items with each bidder's items per unit
 * project and bulk-saving error rows. Init must run first: it sets the table name for the database
 * kind and a 17-column fieldList, both of which are empty after construction.
 * CheckItem(BiaoDuanGuid) caches tender items in lstZBs. The three-argument CheckItem reloads one
 * bidder's items and creates the shared table dtError_Csxm1Item, which the protected five-argument
 * override clears, refills for one unit project and saves. Two reset methods delete selected rows
 * for the section.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.PingBiao.QingBiao.Entity;
namespace Alvorio.PingBiao.QingBiao.Eco
{
	public class DB_PingBiao_Eval_OKCsxm1Mx : QingBiaoBase
	{
		protected string tableName;

		protected string fieldList;

		/// <summary>
		/// Tender items keyed by unit-project number, then by item key.
		/// </summary>
		public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem_Main>> lstZBs;

		/// <summary>
		/// Items of the current bidder only, reloaded on each three-argument CheckItem.
		/// </summary>
		public Dictionary<string, Dictionary<string, PingBiao_TB_Csxm1Mx>> lstTBs;

		/// <summary>
		/// Error table shared across unit projects; it is cleared at the start of each
		/// per-unit-project check so that rows already saved are not saved again.
		/// </summary>
		protected DataTable dtError_Csxm1Item;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DB_PingBiao_Eval_OKCsxm1Mx()
		{
			this.tableName = "";
			this.fieldList = "";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Init(string BiaoDuanGuid, Microsoft.Practices.EnterpriseLibrary.Data.Database db, System.Data.Common.DbConnection conn)
		{
			base.Init(BiaoDuanGuid, db, conn);
			// The Oracle table name has an extra underscore; fieldList is the same for both
			// database kinds.
			if (this.IsOracle())
			{
				this.tableName = "PingBiao_Eval_OK_Csxm1Mx";
			}
			else
			{
				this.tableName = "PingBiao_Eval_OKCsxm1Mx";
			}
			// Has one column more than the material check, row_id_qingdanitem, which
			// InsertError_Csxm1Item fills last.
			this.fieldList = "ROW_ID, BiaoDuanGuid, DanWeiGCNO, DanWeiGCName, DanWeiGuid, DanWeiName, XuHao, ItemName, ErrorContent, RightContent, ErrorNum, TiaoZhengTotal, TiaoZhengType, ClbhErrorType, ErrorDescription, ErrorType, row_id_qingdanitem";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void CheckItem(string BiaoDuanGuid)
		{
			this.lstZBs = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
			base.CheckItem(BiaoDuanGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			if (this.lstZBs == null)
			{
				this.lstZBs = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
			}
			// Setting null right before the test makes the load below run on every call, so one
			// bidder's items never carry over to the next.
			this.lstTBs = null;
			if (this.lstTBs == null)
			{
				this.lstTBs = new PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			}
			this.dtError_Csxm1Item = this.BeginInsert(this.tableName, this.fieldList);
			base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// Clear keeps the column schema and drops the previous unit project's rows, which were
			// already saved.
			if (this.dtError_Csxm1Item == null)
			{
				this.dtError_Csxm1Item = this.BeginInsert(this.tableName, this.fieldList);
			}
			else
			{
				this.dtError_Csxm1Item.Clear();
			}
			Dictionary<string, PingBiao_ZB_MeasureItem_Main> lstZB = null;
			if (this.lstZBs == null)
			{
				this.lstZBs = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
			}
			// A unit project with no entries on one side gets an empty dictionary, so the loops
			// below report nothing from that side.
			if (this.lstZBs.ContainsKey(DanWeiGCNo))
			{
				lstZB = this.lstZBs[DanWeiGCNo];
			}
			else
			{
				lstZB = new Dictionary<string, PingBiao_ZB_MeasureItem_Main>();
			}
			Dictionary<string, PingBiao_TB_Csxm1Mx> lstTB = null;
			if (this.lstTBs == null)
			{
				this.lstTBs = new PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			}
			if (this.lstTBs.ContainsKey(DanWeiGCNo))
			{
				lstTB = this.lstTBs[DanWeiGCNo];
			}
			else
			{
				lstTB = new Dictionary<string, PingBiao_TB_Csxm1Mx>();
			}
			// Missing items take TiaoZhengTotal from GetTiaoZhengJE and pass "GCL_QD" as the
			// TiaoZhengType argument, which InsertError_Csxm1Item writes into the ClbhErrorType
			// column.
			if (QingBiaoCfg.QueCsxm1)
			{
				foreach (KeyValuePair<string, PingBiao_ZB_MeasureItem_Main> zbItem in lstZB)
				{
					if (!lstTB.ContainsKey(zbItem.Key))
					{
						this.InsertError_Csxm1Item(ref this.dtError_Csxm1Item, BiaoDuanGuid, zbItem.Value.DanWeiGcNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.Xh, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, this.GetTiaoZhengJE(zbItem.Value.Xh, DanWeiGCNo, DanWeiGuid, "1", "CL_MX"), "GCL_QD", "pb_quechuangfayong", "清单合同gclqd表中缺少清单", 0);
					}
				}
			}
			// Only items present on both sides are compared, by name after FormatSpecialStr; a
			// mismatch sets tztype to "M" and puts the bid name in ErrorContent and the tender
			// name in RightContent.
			if (QingBiaoCfg.Csxm1MCError)
			{
				foreach (KeyValuePair<string, PingBiao_TB_Csxm1Mx> tbItem in lstTB)
				{
					if (lstZB.ContainsKey(tbItem.Key))
					{
						string xh = tbItem.Value.Xh;
						string mc = tbItem.Value.Mc;
						string tztype = "";
						string rightContent = "";
						string errorContent = "";
						if (ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Mc))
						{
							tztype += "M";
							rightContent = rightContent + "招标：[" + lstZB[tbItem.Key].Mc + "]";
							errorContent = errorContent + "投标：[" + mc + "]";
						}
						if (tztype != "")
						{
							// The result of GetErrorType is split on '~': part 1 goes through
							// Convert.ToInt32 to become ErrorNum and part 0 becomes ErrorType; a
							// result without '~' makes index 1 throw.
							this.InsertError_Csxm1Item(ref this.dtError_Csxm1Item, BiaoDuanGuid, tbItem.Value.DANWEIGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, errorContent, rightContent, Convert.ToInt32(ComFunction.GetErrorType(tztype).Split(new char[]
							{
								'~'
							})[1]), 0m, "", "", ComFunction.GetErrorType(tztype).Split(new char[]
							{
								'~'
							})[0], tbItem.Value.Row_ID);
						}
					}
				}
			}
			// Duplicates are taken from each bid item's Isduplicate flag and recorded with the
			// item's own bidder fields.
			if (QingBiaoCfg.Csxm1CFError)
			{
				foreach (PingBiao_TB_Csxm1Mx tbItem in lstTB.Values)
				{
					if (tbItem.Isduplicate)
					{
						this.InsertError_Csxm1Item(ref this.dtError_Csxm1Item, BiaoDuanGuid, tbItem.DANWEIGCNO, tbItem.DanWeiGCName, tbItem.DanWeiGuid, tbItem.DanWeiName, tbItem.Xh, tbItem.Mc, "", "", 1, 0m, "", "", "", tbItem.Row_ID);
					}
				}
			}
			// Skips the bulk save when no rows were found.
			if (this.dtError_Csxm1Item.Rows.Count > 0)
			{
				base.ExecDBSaveTable_SqlBulkCopy(this.dtError_Csxm1Item, this.tableName, 500, this.fieldList);
			}
		}

		/// <summary>
		/// Returns an amount taken from a row_id lookup: GCL_QD reads zhb_gclqd, CL_MX reads
		/// zhb_sncl filtered also by bidder and negates the result, and any other TiaoZhengType
		/// gives 0. Example: if CL_MX finds row_id "15", the result is -15; an empty result gives
		/// 0, and a non-numeric result makes Convert.ToDecimal throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid, string TiaoZhengType, string ErrorType)
		{
			decimal result = 0m;
			if (TiaoZhengType == "GCL_QD")
			{
				// DanWeiGCNo is matched against the danweigcguid column, and every value passes
				// through EscapeSql before it is joined into the SQL text.
				string rowId = base.ExecuteToString(" select row_id from zhb_gclqd where xh = '" + EscapeSql(XH) + "' and biaoduanguid = '" + EscapeSql(this.BiaoDuanGuid) + "' and danweigcguid = '" + EscapeSql(DanWeiGCNo) + "'");
				if (rowId != "")
				{
					result = Convert.ToDecimal(rowId);
				}
				return result;
			}
			if (TiaoZhengType == "CL_RC")
			{
				return 0m;
			}
			if (TiaoZhengType == "CL_RC_Extra2")
			{
				return 0m;
			}
			if (TiaoZhengType == "CL_MX")
			{
				string rowId = base.ExecuteToString("select row_id from zhb_sncl where xuhao = '" + EscapeSql(XH) + "' and biaoduanguid = '" + EscapeSql(this.BiaoDuanGuid) + "' and danweigcguid = '" + EscapeSql(DanWeiGCNo) + "' and qddanweiguid = '" + EscapeSql(DanWeiGuid) + "'");
				if (rowId != "")
				{
					result = Convert.ToDecimal(rowId);
				}
				return -result;
			}
			if (TiaoZhengType == "RCZJ_MI")
			{
				return 0m;
			}
			if (TiaoZhengType == "CL_RC_Extra1")
			{
				return 0m;
			}
			return 0m;
		}

		/// <summary>
		/// Values follow fieldList order: the TiaoZhengType column gets an empty string, the
		/// TiaoZhengType argument lands in ClbhErrorType, and RowID_QingDanItem fills
		/// row_id_qingdanitem.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InsertError_Csxm1Item(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string MeasureItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
		{
			object[] values = new object[]
			{
				Guid.NewGuid().ToString(),
				BiaoDuanGuid,
				DanWeiGCNo,
				DanWeiGCName,
				DanWeiGuid,
				DanWeiName,
				XH,
				MeasureItemName,
				ErrorContent,
				RightContent,
				ErrorNum,
				TiaoZhengTotal,
				"",
				TiaoZhengType,
				ErrorDescription,
				ErrorType,
				RowID_QingDanItem
			};
			dtError.Rows.Add(values);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void PingBiao_MeasureItemAccordCheck_Reset()
		{
			// Deletes only this section's rows whose ClbhErrorType starts with ZB_MXZJ; all other
			// rows stay.
			base.ExecuteNonQuery(" delete from " + this.tableName + " where biaoduanguid = '" + EscapeSql(this.BiaoDuanGuid) + "' and ClbhErrorType like 'ZB_MXZJ%'");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void QingBiao_Reset()
		{
			// Deletes only this section's rows whose ErrorType is QingDanPriceDown or
			// QingDanPriceUp.
			base.ExecuteNonQuery(" delete from " + this.tableName + " where biaoduanguid = '" + EscapeSql(this.BiaoDuanGuid) + "' and ErrorType in ('QingDanPriceDown', 'QingDanPriceUp')");
		}

		private static string EscapeSql(string value)
		{
			// Null becomes an empty string and each single quote is doubled, so a'b becomes a''b
			// and stays inside its SQL string literal.
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
