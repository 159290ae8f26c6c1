/*
 * Compares a bidder's 计日工明细 rows with the tender's for one bid section and unit project, and
 * writes missing, extra, mismatched and repeated rows to the shared error table. It follows the
 * same path as DB_PingBiao_Eval_OKFbrgyclMx: the overloads load data and call the base class, and
 * the five-argument override compares rows by key and saves them with one bulk copy. Only the name
 * and ZdSl fields are compared. A ZdSl error carries a money adjustment computed from the bid's
 * Zhdj, and rows from PingBiao_ZB_VJiRiGSyncGUS are also read.
 */
using Alvorio.PingBiao.QingBiao.Entity;
using System;
using System.Collections.Generic;
using System.Data;
namespace Alvorio.PingBiao.QingBiao.CynoVio
{
	public class DB_PingBiao_Eval_OKJiRiGMX : QingBiaoBase
	{
		protected string tableName;
		protected string fieldList;
		/// <summary>
		/// The one-argument overload always reloads this field, while the three-argument overload
		/// loads it only when it is null.
		/// </summary>
		public Dictionary<string, Dictionary<string, PingBiao_ZB_JiRiGMX>> lstZBs;
		public Dictionary<string, Dictionary<string, PingBiao_TB_JiRiGMX>> lstTBs;
		public DB_PingBiao_Eval_OKJiRiGMX()
		{
			this.tableName = "";
			this.fieldList = "";
			this.tableName = EvalTableAndField.tableName_PingBiao_Error_OtherItem;
			this.fieldList = EvalTableAndField.fieldList_PingBiao_Error_OtherItem;
		}
		public override void CheckItem(string BiaoDuanGuid)
		{
			this.lstZBs = new PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);
			base.CheckItem(BiaoDuanGuid);
		}
		public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			if (this.lstZBs == null)
			{
				this.lstZBs = new PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);
			}
			// Bid rows are reloaded for each bidder because they depend on DanWeiGuid.
			this.lstTBs = new PingBiao_TB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
		}
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// Nothing reaches the database until the bulk copy at the end, so an exception partway
			// through saves no rows for this unit project.
			DataTable dtError = base.BeginInsert(this.tableName, this.fieldList);
			Dictionary<string, PingBiao_TB_JiRiGMX> items_TB = new PingBiao_TB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
			Dictionary<string, PingBiao_ZB_JiRiGMX> items_ZB = new PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
			// The view is queried once for each unit project. A null key becomes an empty string,
			// and quotes in either key are doubled before the key goes into the SQL literal.
			DataView dvGus = this.ExecuteDataView(string.Concat(new string[]
			{
				"select * from PingBiao_ZB_VJiRiGSyncGUS where  BiaoDuanGuid= '",
				(BiaoDuanGuid ?? "").Replace("'", "''"),
				"' and DanWeiGCNO='",
				(DanWeiGCNo ?? "").Replace("'", "''"),
				"' "
			}));
			if (QingBiaoCfgTL.JrgQueXiang)
			{
				foreach (KeyValuePair<string, PingBiao_ZB_JiRiGMX> zbItem in items_ZB)
				{
					// A tender key with no bid entry gives a missing-item row with Xh as XH and
					// RowID 0.
					if (!items_TB.ContainsKey(zbItem.Key))
					{
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, zbItem.Value.DanWeiGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.Xh, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, 0m, "缺", "计日工明细缺项", "缺项错误", 0);
					}
				}
			}
			string Xh = "";
			string Mc = "";
			decimal dZdSl = 0m;
			decimal dZhdj = 0m;
			string itemMsg = "";
			string editItemMsg = "";
			string editItemValue = "";
			decimal TiaoZhengJinE = 0m;
			foreach (KeyValuePair<string, PingBiao_TB_JiRiGMX> tbItem in items_TB)
			{
				Xh = tbItem.Value.Xh;
				Mc = tbItem.Value.Mc;
				dZdSl = Convert.ToDecimal(tbItem.Value.ZdSl);
				dZhdj = Convert.ToDecimal(tbItem.Value.Zhdj);
				itemMsg = "";
				editItemMsg = "";
				editItemValue = "";
				// DataTable.Select picks the view rows whose XH equals this item's Xh, with quotes
				// doubled for the filter expression, and their count goes into Count.
				DataRow[] gusRows = dvGus.Table.Select("XH='" + (Xh ?? "").Replace("'", "''") + "'");
				int Count = gusRows.Length;
				if (!items_ZB.ContainsKey(tbItem.Key))
				{
					if (QingBiaoCfgTL.JrgDuoXiang)
					{
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, Xh, Mc, tbItem.Value.Mc, "", 1, 0m, "多", "计日工明细多项", "多项错误", tbItem.Value.Row_ID);
					}
				}
				else
				{
					// Names are compared after FormatSpecialStr on both sides. Each failed field
					// adds its label to itemMsg, the tender value to editItemMsg and the bid value
					// to editItemValue.
					if (QingBiaoCfgTL.JrgMcError && ComFunction.FormatSpecialStr(Mc) != ComFunction.FormatSpecialStr(items_ZB[tbItem.Key].Mc))
					{
						itemMsg += "名称,";
						editItemMsg = editItemMsg + "【名称错误】：清单写" + items_ZB[tbItem.Key].Mc + "；错写：";
						editItemValue = editItemValue + "名称,清单写" + Mc + ";";
					}
					// ZdSl values are compared by their FormatXiaoShuCount output with argument 2,
					// and the same output is shown in the message.
					if (QingBiaoCfgTL.JrgSLError && ComFunction.FormatXiaoShuCount(dZdSl, 2) != ComFunction.FormatXiaoShuCount(items_ZB[tbItem.Key].ZdSl, 2))
					{
						itemMsg += "暂定数量,";
						editItemMsg = editItemMsg + "【暂定数量错误】：清单写" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(items_ZB[tbItem.Key].ZdSl), 2) + "；错写：";
						editItemValue = editItemValue + "暂定数量,清单写" + ComFunction.FormatXiaoShuCount(dZdSl, 2) + ";";
					}
					// itemMsg ends in a comma, and this cut of one character removes it.
					if (itemMsg.EndsWith(","))
					{
						itemMsg = itemMsg.Substring(0, itemMsg.Length - 1);
					}
					if (!(itemMsg == ""))
					{
						// Resetting the amount keeps a name-only error at 0. Only a ZdSl error
						// adds Zhdj × (tender ZdSl − bid ZdSl); for example, Zhdj 50 with a tender
						// value of 10 and a bid value of 8 gives 50 × 2 = 100, and a bid value
						// above the tender's gives a negative amount.
						TiaoZhengJinE = 0m;
						if (itemMsg.IndexOf("暂定数量") != -1)
						{
							TiaoZhengJinE = dZhdj * (Convert.ToDecimal(items_ZB[tbItem.Key].ZdSl) - dZdSl);
						}
						// The error count is the number of comma-separated entries, so a lone
						// quantity error gives 1.
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, Xh, Mc, editItemValue, editItemMsg, itemMsg.Split(new char[]
						{
							','
						}).Length, TiaoZhengJinE, "错", "计日工明细错项", itemMsg, tbItem.Value.Row_ID);
					}
				}
			}
			// GetItems must run on this instance before GetRepeatQD is read. Each repeated row
			// supplies its own unit and bidder fields and is recorded with RowID 0.
			if (QingBiaoCfgTL.JrgCFError)
			{
				PingBiao_TB_JiRiGMX tableClass = new PingBiao_TB_JiRiGMX(this);
				tableClass.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
				foreach (PingBiao_TB_JiRiGMX repeatItem in tableClass.GetRepeatQD())
				{
					this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Xh, repeatItem.Mc, "", "", 1, 0m, "错", "计日工明细重复", "清单重复错误", 0);
				}
			}
			this.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
		}
		/// <summary>
		/// Columns are filled by position, so the order of this array must match the table that
		/// BeginInsert returned. Each row gets a new Guid string and the current local time.
		/// </summary>
		public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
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
				ItemName,
				ErrorContent,
				RightContent,
				ErrorNum,
				TiaoZhengTotal,
				TiaoZhengType,
				DateTime.Now,
				"",
				ErrorDescription,
				ErrorType
			};
			dtError.Rows.Add(values);
		}
	}
}
