/*
 * Compares a bidder's processing-material rows with the tender's rows for one bid section and unit
 * project, and records each missing, extra, mismatched or repeated row as an error row. Each
 * CheckItem overload loads its data and then calls the base class. The five-argument override does
 * the comparison: it reads both sides as dictionaries, matches them by key, collects errors in the
 * table from BeginInsert and writes them with one bulk copy. Each check runs only when its
 * QingBiaoCfgTL flag is on.
 */
using Alvorio.PingBiao.QingBiao.Entity;
using System;
using System.Collections.Generic;
using System.Data;
namespace Alvorio.PingBiao.QingBiao.CynoVio
{
	public class DB_PingBiao_Eval_OKFbrgyclMx : QingBiaoBase
	{
		protected string tableName;
		protected string fieldList;
		/// <summary>
		/// The one-argument overload always reloads these tender rows, while the three-argument
		/// overload reloads them only when the field is still null, so it reuses an earlier load.
		/// </summary>
		public Dictionary<string, Dictionary<string, PingBiao_ZB_JiaGongCL>> lstZBs;
		public Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>> lstTBs;
		public DB_PingBiao_Eval_OKFbrgyclMx()
		{
			// Both fields start empty and are then set to the shared error table and column list,
			// the same pair that DB_PingBiao_Eval_OKJiRiGMX uses.
			this.tableName = "";
			this.fieldList = "";
			this.tableName = EvalTableAndField.tableName_PingBiao_Error_OtherItem;
			this.fieldList = EvalTableAndField.fieldList_PingBiao_Error_OtherItem;
		}
		public override void CheckItem(string BiaoDuanGuid)
		{
			this.lstZBs = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
			base.CheckItem(BiaoDuanGuid);
		}
		public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			if (this.lstZBs == null)
			{
				this.lstZBs = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
			}
			// Bid rows depend on DanWeiGuid, so they are reloaded for each bidder.
			this.lstTBs = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
		}
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// Errors for this unit project build up in dtError and are written only by the bulk
			// copy at the end, so an exception before that line saves none of them.
			DataTable dtError = base.BeginInsert(this.tableName, this.fieldList);
			// Both sides are read again for this unit project rather than taken from lstZBs or
			// lstTBs, and the checks below match rows by the keys these calls return.
			Dictionary<string, PingBiao_TB_FbrgyclMx> items_TB = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
			Dictionary<string, PingBiao_ZB_JiaGongCL> items_ZB = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
			if (QingBiaoCfgTL.JgclQueXiang)
			{
				foreach (KeyValuePair<string, PingBiao_ZB_JiaGongCL> zbItem in items_ZB)
				{
					// A tender key with no bid entry gives a missing-item row with RowID 0,
					// because there is no bid row. The tender name fills both ItemName and
					// RightContent.
					if (!items_TB.ContainsKey(zbItem.Key))
					{
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, zbItem.Value.DanWeiGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.Clbh, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, 0m, "缺", "加工材料缺项", "缺项错误", 0);
					}
				}
			}
			string Clbh = "";
			string Xh = "";
			string RcjId = "";
			string Mc = "";
			string Ggxh = "";
			string Dw = "";
			decimal Dj = 0m;
			string itemMsg = "";
			string editItemMsg = "";
			string editItemValue = "";
			// A bid row is either extra (its key is not in the tender) or compared field by field.
			// The message strings are reset for each row so that errors never carry over between
			// rows.
			foreach (KeyValuePair<string, PingBiao_TB_FbrgyclMx> tbItem in items_TB)
			{
				Xh = tbItem.Value.Xh;
				Clbh = tbItem.Value.Clbh;
				RcjId = tbItem.Value.RcjId;
				Mc = tbItem.Value.Mc;
				Ggxh = tbItem.Value.Ggxh;
				Dw = tbItem.Value.Dw;
				Dj = Convert.ToDecimal(tbItem.Value.Dj);
				itemMsg = "";
				editItemMsg = "";
				editItemValue = "";
				// When the extra-item check is switched off, an unmatched key is skipped and is
				// not compared field by field.
				if (!items_ZB.ContainsKey(tbItem.Key))
				{
					if (QingBiaoCfgTL.JgclDuoXiang)
					{
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, Clbh, Mc, tbItem.Value.Mc, "", 1, 0m, "多", "加工材料多项", "多项错误", tbItem.Value.Row_ID);
					}
				}
				else
				{
					// Text fields count as different only if their FormatSpecialStr results
					// differ. Each failed field adds its label to itemMsg, the tender value to
					// editItemMsg and the bid value to editItemValue.
					if (QingBiaoCfgTL.JgclMcError && ComFunction.FormatSpecialStr(Mc) != ComFunction.FormatSpecialStr(items_ZB[tbItem.Key].Mc))
					{
						itemMsg += "名称,";
						editItemMsg = editItemMsg + "【名称错误】：清单写" + items_ZB[tbItem.Key].Mc + "；错写：";
						editItemValue = editItemValue + "名称,清单写" + Mc + ";";
					}
					if (QingBiaoCfgTL.JgclGGXHError && ComFunction.FormatSpecialStr(Ggxh) != ComFunction.FormatSpecialStr(items_ZB[tbItem.Key].Ggxh))
					{
						itemMsg += "规格型号,";
						editItemMsg = editItemMsg + "【规格型号错误】：清单写" + items_ZB[tbItem.Key].Ggxh + "；错写：";
						editItemValue = editItemValue + "规格型号,清单写" + Ggxh + ";";
					}
					if (QingBiaoCfgTL.JgclDWError && ComFunction.FormatSpecialStr(Dw) != ComFunction.FormatSpecialStr(items_ZB[tbItem.Key].Dw))
					{
						itemMsg += "单位,";
						editItemMsg = editItemMsg + "【单位错误】：清单写" + items_ZB[tbItem.Key].Dw + "；错写：";
						editItemValue = editItemValue + "单位,清单写" + Dw + ";";
					}
					// Prices are compared by their FormatXiaoShuCount output with argument 2, and
					// the same output appears in the message.
					if (QingBiaoCfgTL.JgclDJError && ComFunction.FormatXiaoShuCount(Dj, 2) != ComFunction.FormatXiaoShuCount(items_ZB[tbItem.Key].Dj, 2))
					{
						itemMsg += "单价,";
						editItemMsg = editItemMsg + "【单价错误】：清单写" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(items_ZB[tbItem.Key].Dj), 2) + "；错写：";
						editItemValue = editItemValue + "单价,清单写" + ComFunction.FormatXiaoShuCount(Dj, 2) + ";";
					}
					// itemMsg only ever ends in a comma, which is stripped here.
					if (itemMsg.EndsWith(","))
					{
						itemMsg = itemMsg.Substring(0, itemMsg.Length - 1);
					}
					// All field errors of one bid row go into a single row: editItemValue becomes
					// ErrorContent, editItemMsg becomes RightContent, and the adjustment stays 0.
					if (itemMsg != "")
					{
						// The split yields one entry per field: a name and a price error give
						// "名称,单价" and an error count of 2.
						this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, Clbh, Mc, editItemValue, editItemMsg, itemMsg.Split(new char[]
						{
							','
						}).Length, 0m, "错", "加工材料错项", itemMsg, tbItem.Value.Row_ID);
					}
				}
			}
			// GetItems runs first on the same new instance and its result is ignored, and
			// GetRepeatQD is read afterwards, so this call order must be kept. The unit and bidder
			// fields come from each repeated row, not from the arguments.
			if (QingBiaoCfgTL.JgclCFError)
			{
				PingBiao_TB_FbrgyclMx tableClass = new PingBiao_TB_FbrgyclMx(this);
				tableClass.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
				foreach (PingBiao_TB_FbrgyclMx repeatItem in tableClass.GetRepeatQD())
				{
					this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Clbh, repeatItem.Mc, "", "", 1, 0m, "错", "加工材料重复", "清单重复错误", repeatItem.Row_ID);
				}
			}
			this.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
		}
		/// <summary>
		/// Rows.Add(object[]) fills columns by position, so this array must stay in step with the
		/// columns of the table that BeginInsert returned. Each row gets a new Guid string and the
		/// current local time.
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
