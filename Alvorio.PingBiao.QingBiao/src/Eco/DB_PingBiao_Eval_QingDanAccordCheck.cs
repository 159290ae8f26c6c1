/*
 * Compares the TB items of one unit with the ZB items of a bid section and writes each difference
 * as a row into an error table, whose name depends on IsOracle. RightContent always comes from the
 * ZB side and ErrorContent from the TB side. The public CheckItem overloads load the item
 * dictionaries into fields keyed first by DanWeiGCNo. The protected five-argument overload reads
 * them per project number, records missing, extra, mismatched and duplicated items, and bulk-saves
 * the rows. Depending on QingBiaoCfg switches it then checks project structure, parent numbers,
 * single-item projects and BT option items, each in its own batch. Init must run before any check,
 * because it sets the table name and column list every insert and delete uses.
 */
using Alvorio.PingBiao.QingBiao.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;


namespace Alvorio.PingBiao.QingBiao.Eco
{
	/// <summary>
	/// Keeps the loaded dictionaries, the current error table and the record of finished structure
	/// checks in fields, so one instance carries state across the CheckItem calls made on it.
	/// </summary>
	public class DB_PingBiao_Eval_QingDanAccordCheck : QingBiaoBase
	{
		/// <summary>
		/// Target table, set in Init according to IsOracle; empty until Init has run.
		/// </summary>
		protected string tableName;

		/// <summary>
		/// Comma-separated columns; the value order built in InsertError_QingDanItem must match it
		/// exactly.
		/// </summary>
		protected string fieldList;

		/// <summary>
		/// The constructor sets this to "/MC/", which turns the item-name comparison in CheckItem
		/// on; a subclass can assign another value to switch it off.
		/// </summary>
		protected string IsCheckQingDanMC;

		/// <summary>
		/// Same switch as IsCheckQingDanMC, for the XiangMuTZ comparison.
		/// </summary>
		protected string IsCheckQingDanTZ;

		/// <summary>
		/// Outer key is DanWeiGCNo and inner key is the item key shared with lstTBs; null until
		/// first loaded.
		/// </summary>
		protected Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem>> lstZBs;

		protected Dictionary<string, Dictionary<string, PingBiao_TB_QingDanItem>> lstTBs;

		/// <summary>
		/// Error rows for the item checks; created by BeginInsert and later cleared rather than
		/// recreated.
		/// </summary>
		protected DataTable dtError_QingDanItem;

		protected Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanBTItem>> lstZBBTs;

		protected Dictionary<string, Dictionary<string, PingBiao_TB_QingDanBTItem>> lstTBBTs;

		/// <summary>
		/// Keys of structure checks already run: DanWeiGuid alone, DanWeiGuid + ",Dx" and
		/// DanWeiGuid + "Parent". Each of those three checks therefore runs at most once per unit
		/// for this instance.
		/// </summary>
		protected Collection<string> ischecked;

		public DB_PingBiao_Eval_QingDanAccordCheck()
		{
			this.tableName = "";
			this.fieldList = "";
			this.IsCheckQingDanMC = "/MC/";
			this.IsCheckQingDanTZ = "/TZ/";
			this.ischecked = new Collection<string>();
		}

		public override void Init(string BiaoDuanGuid, Database db, DbConnection conn)
		{
			// base.Init runs before IsOracle is asked; non-Oracle databases get the "contract_"
			// prefixed table.
			base.Init(BiaoDuanGuid, db, conn);
			if (this.IsOracle())
			{
				this.tableName = "PingBiao_Eval_QingDanItemErrorAccord";
			}
			else
			{
				this.tableName = "contract_PingBiao_Eval_QingDanItemErrorAccord";
			}
			this.fieldList = "Row_ID,PingBiaoBDGUID,DanWeiGCNO,DanWeiGCName,DanWeiGuid,DanWeiName,QingDanNO,QingDanName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,RevMoneyDescribe,TiaoZhengType,TiaoZhengMemo,ErrorType,RowID_QingDanItem";
		}

		public override void CheckItem(string BiaoDuanGuid)
		{
			// Loads the ZB items, and the BT items when enabled, once for the whole section before
			// the base class runs. Later per-unit calls then find lstZBs already filled.
			this.lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);
			if (QingBiaoCfg.QingDanBTValidCheck)
			{
				this.lstZBBTs = new PingBiao_ZB_QingDanBTItem(this).GetItems(BiaoDuanGuid);
			}
			base.CheckItem(BiaoDuanGuid);
		}

		public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			// Each list is loaded only while its field is null, so a list already present is
			// reused.
			if (this.lstZBs == null)
			{
				this.lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);
			}
			if (this.lstTBs == null)
			{
				this.lstTBs = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			}
			if (QingBiaoCfg.QingDanBTValidCheck)
			{
				if (this.lstZBBTs == null)
				{
					this.lstZBBTs = new PingBiao_ZB_QingDanBTItem(this).GetItems(BiaoDuanGuid);
				}
				this.lstTBBTs = new PingBiao_TB_QingDanBTItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			}
			// Creating the table here means the per-project overload finds it non-null and clears
			// it instead of creating it.
			this.dtError_QingDanItem = base.BeginInsert(this.tableName, this.fieldList);
			base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
		}

		/// <summary>
		/// Runs every check for one project number DanWeiGCNo of one unit. A project number absent
		/// from either side yields an empty dictionary, so every item on the other side is then
		/// reported as missing or extra.
		/// </summary>
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			if (this.dtError_QingDanItem == null)
			{
				this.dtError_QingDanItem = base.BeginInsert(this.tableName, this.fieldList);
			}
			else
			{
				// Clear keeps the columns but drops rows already saved for the previous project
				// number, so they are not bulk-saved twice.
				this.dtError_QingDanItem.Clear();
			}
			Dictionary<string, PingBiao_ZB_QingDanItem> lstZB = null;
			if (this.lstZBs == null)
			{
				this.lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);
			}
			if (this.lstZBs.ContainsKey(DanWeiGCNo))
			{
				lstZB = this.lstZBs[DanWeiGCNo];
			}
			else
			{
				lstZB = new Dictionary<string, PingBiao_ZB_QingDanItem>();
			}
			Dictionary<string, PingBiao_TB_QingDanItem> lstTB = null;
			if (this.lstTBs == null)
			{
				this.lstTBs = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			}
			if (this.lstTBs.ContainsKey(DanWeiGCNo))
			{
				lstTB = this.lstTBs[DanWeiGCNo];
			}
			else
			{
				lstTB = new Dictionary<string, PingBiao_TB_QingDanItem>();
			}
			// A ZB item with no TB counterpart becomes 漏填, with empty ErrorContent, the ZB name as
			// RightContent and RowID_QingDanItem 0, since no TB row exists.
			if (QingBiaoCfg.QueQingDan)
			{
				foreach (KeyValuePair<string, PingBiao_ZB_QingDanItem> zbItem in lstZB)
				{
					if (!lstTB.ContainsKey(zbItem.Key))
					{
						this.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, zbItem.Value.DANWEIGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.QingDanNO, zbItem.Value.QingDanName, "", zbItem.Value.QingDanName, 1, this.GetTiaoZhengJE(zbItem.Value.QingDanNO, DanWeiGCNo, DanWeiGuid, "QueQingDan", "", BiaoDuanGuid, lstZB, lstTB), "漏填", "QingDanValidError", 0);
					}
				}
			}
			foreach (KeyValuePair<string, PingBiao_TB_QingDanItem> tbItem in lstTB)
			{
				string qingDanNO = tbItem.Value.QingDanNO;
				string qingDanName = tbItem.Value.QingDanName;
				string xiangMuTZ = tbItem.Value.XiangMuTZ;
				string unit = tbItem.Value.Unit;
				decimal rawQuantity = tbItem.Value.Quantity;
				// Both sides pass through GetQuantity as strings, so quantities are compared in
				// their formatted form rather than as raw decimals.
				string quantity = ComFunction.GetQuantity(rawQuantity.ToString());
				string tztype = "";
				string rightContent = "";
				string errorContent = "";
				// A TB item with no ZB counterpart becomes 多填; its own name goes into ErrorContent
				// and RightContent stays empty.
				if (!lstZB.ContainsKey(tbItem.Key))
				{
					if (QingBiaoCfg.DuoQingDan)
					{
						this.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, qingDanNO, qingDanName, qingDanName, "", 1, this.GetTiaoZhengJE(qingDanNO, DanWeiGCNo, DanWeiGuid, "DuoQingDan", "", BiaoDuanGuid, lstZB, lstTB), "多填", "QingDanValidError", tbItem.Value.Row_ID);
					}
				}
				else
				{
					// Each failed field comparison appends its tag to tztype and a label/value
					// pair to both content strings. For example, a name and quantity mismatch
					// gives tztype "MC/Quantity/" and two pairs in each content string.
					if (this.IsCheckQingDanMC == "/MC/" && QingBiaoCfg.QingDanMcError && ComFunction.FormatSpecialStr(qingDanName) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].QingDanName))
					{
						tztype += "MC/";
						rightContent = rightContent + "项目名称：" + lstZB[tbItem.Key].QingDanName + ";";
						errorContent = errorContent + "项目名称：" + qingDanName + ";";
					}
					if (this.IsCheckQingDanTZ == "/TZ/" && QingBiaoCfg.QingDanXMTZError && ComFunction.FormatSpecialStr(xiangMuTZ) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].XiangMuTZ))
					{
						tztype += "TZ/";
						rightContent = rightContent + "项目特征：" + lstZB[tbItem.Key].XiangMuTZ + ";";
						errorContent = errorContent + "项目特征：" + xiangMuTZ + ";";
					}
					if (QingBiaoCfg.QingDanDwError && ComFunction.FormatSpecialStr(unit) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Unit))
					{
						tztype += "Unit/";
						rightContent = rightContent + "清单计量单位：" + lstZB[tbItem.Key].Unit + ";";
						errorContent = errorContent + "清单计量单位：" + unit + ";";
					}
					if (QingBiaoCfg.QingDanSlError && quantity != ComFunction.GetQuantity(lstZB[tbItem.Key].Quantity.ToString()))
					{
						tztype += "Quantity/";
						rightContent = rightContent + "清单工程量：" + ComFunction.GetQuantity(lstZB[tbItem.Key].Quantity.ToString()) + ";";
						errorContent = errorContent + "清单工程量：" + quantity + ";";
					}
					// ComFunction.GetErrorType returns a '~'-separated string. Part 0 becomes
					// ErrorType and is also passed to GetTiaoZhengJE; part 1 is parsed with
					// Convert.ToInt32 as ErrorNum.
					if (tztype != "")
					{
						InsertError_QingDanItem(ref dtError_QingDanItem, BiaoDuanGuid, DanWeiGCNo, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, qingDanNO, qingDanName, errorContent, rightContent, Convert.ToInt32(ComFunction.GetErrorType(tztype).Split(new char[]{'~'})[1]), this.GetTiaoZhengJE(qingDanNO, DanWeiGCNo, DanWeiGuid, "错填", ComFunction.GetErrorType(tztype).Split(new char[]{'~'})[0], BiaoDuanGuid, lstZB, lstTB), "错填", ComFunction.GetErrorType(tztype).Split(new char[]{'~'})[0], tbItem.Value.Row_ID);
					}
				}
			}
			// Duplicates come from each TB item's Isduplicate flag and carry no adjustment amount.
			// Their unit GUID and name are taken from the item rather than from the method
			// arguments.
			if (QingBiaoCfg.QingDanCFError)
			{
				foreach (PingBiao_TB_QingDanItem tbItem in lstTB.Values)
				{
					if (tbItem.Isduplicate)
					{
						InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, tbItem.DanWeiGCNO, tbItem.DanWeiGCName, tbItem.DanWeiGuid, tbItem.DanWeiName, tbItem.QingDanNO, tbItem.QingDanName, "", "", 1, 0m, "重复填写", ComFunction.GetErrorType("DuoLianQingDanItem").Split(new char[]{'~'})[0], tbItem.Row_ID);
					}
				}
			}
			// Item errors are saved before the further checks, which build and save their own
			// tables.
			if (this.dtError_QingDanItem.Rows.Count > 0)
			{
				base.ExecDBSaveTable_SqlBulkCopy(this.dtError_QingDanItem, this.tableName, 500, this.fieldList);
			}
			// These three checks are guarded by ischecked, so for a unit they do their work only
			// on the first project number, even though every project number reaches this point.
			if (QingBiaoCfg.CheckDanWeiGC)
			{
				this.CheckDanWeiGC(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
			}
			if (QingBiaoCfg.CheckDanWeiGC_ParentNo)
			{
				this.CheckDanWeiGC_ParentNo(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
			}
			if (QingBiaoCfg.CheckDanXiangGC)
			{
				this.CheckDanXiangGC(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
			}
			if (QingBiaoCfg.QingDanBTValidCheck)
			{
				this.CheckItemBT(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
			}
		}

		/// <summary>
		/// Follows the same pattern as the item check, but for BT items from lstZBBTs and lstTBBTs;
		/// a null field counts as a missing project number. It writes to a new table that is saved
		/// even when empty, and every adjustment amount is 0.
		/// </summary>
		protected virtual void CheckItemBT(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			DataTable dtError = base.BeginInsert(this.tableName, this.fieldList);
			Dictionary<string, PingBiao_ZB_QingDanBTItem> lstZB = null;
			if (this.lstZBBTs != null && this.lstZBBTs.ContainsKey(DanWeiGCNo))
			{
				lstZB = this.lstZBBTs[DanWeiGCNo];
			}
			else
			{
				lstZB = new Dictionary<string, PingBiao_ZB_QingDanBTItem>();
			}
			Dictionary<string, PingBiao_TB_QingDanBTItem> lstTB = null;
			if (this.lstTBBTs != null && this.lstTBBTs.ContainsKey(DanWeiGCNo))
			{
				lstTB = this.lstTBBTs[DanWeiGCNo];
			}
			else
			{
				lstTB = new Dictionary<string, PingBiao_TB_QingDanBTItem>();
			}
			if (QingBiaoCfg.QueQingDanBT)
			{
				foreach (KeyValuePair<string, PingBiao_ZB_QingDanBTItem> zbItem in lstZB)
				{
					if (!lstTB.ContainsKey(zbItem.Key))
					{
						this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, zbItem.Value.DanWeiGCNO, zbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, zbItem.Value.QingDanNo, zbItem.Value.Mc, "", zbItem.Value.Mc, 1, 0m, "漏填", "BTValidError", 0);
					}
				}
			}
			foreach (KeyValuePair<string, PingBiao_TB_QingDanBTItem> tbItem in lstTB)
			{
				string xh = tbItem.Value.Xh;
				string mc = tbItem.Value.Mc;
				string unit = tbItem.Value.Unit;
				decimal quantity = tbItem.Value.Quantity;
				string tztype = "";
				string rightContent = "";
				string errorContent = "";
				if (!lstZB.ContainsKey(tbItem.Key))
				{
					if (QingBiaoCfg.DuoQingDanBT)
					{
						this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, tbItem.Value.DanWeiGCNO, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, mc, "", 1, 0m, "多填", "BTValidError", tbItem.Value.Row_ID);
					}
				}
				else
				{
					// Tags here start with a comma, so a name and unit mismatch gives ",Mc,Unit".
					if (QingBiaoCfg.QingDanBTMcError && ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Mc))
					{
						tztype += ",Mc";
						rightContent = rightContent + "选项名称：" + lstZB[tbItem.Key].Mc + ";";
						errorContent = errorContent + "选项名称：" + mc + ";";
					}
					if (QingBiaoCfg.QingDanBTDwError && ComFunction.FormatSpecialStr(unit) != ComFunction.FormatSpecialStr(lstZB[tbItem.Key].Unit))
					{
						tztype += ",Unit";
						rightContent = rightContent + "清单计量单位：" + lstZB[tbItem.Key].Unit + ";";
						errorContent = errorContent + "清单计量单位：" + unit + ";";
					}
					// Quantities are compared as decimals; GetQuantity only formats them for the
					// message text.
					if (QingBiaoCfg.QingDanBTSlError && quantity != lstZB[tbItem.Key].Quantity)
					{
						tztype += ",Quantity";
						rightContent = rightContent + "选项工程量：" + ComFunction.GetQuantity(lstZB[tbItem.Key].Quantity.ToString()) + ";";
						errorContent = errorContent + "选项工程量：" + ComFunction.GetQuantity(quantity.ToString()) + ";";
					}
					// TrimEnd removes only trailing commas, so the leading one stays and
					// ",Mc,Unit" becomes "UE,Mc,Unit". This whole string is stored as ErrorType,
					// while ErrorNum still comes from part 1 of GetErrorType.
					if (!string.IsNullOrEmpty(tztype.TrimEnd(new char[]{','})))
					{
						tztype = "UE" + tztype.TrimEnd(new char[]{','});
					}
					if (tztype != "")
					{
						this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, tbItem.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, errorContent, rightContent, Convert.ToInt32(ComFunction.GetErrorType(tztype).Split(new char[]{'~'})[1]), 0m, "错填", tztype, tbItem.Value.Row_ID);
					}
				}
			}
			if (QingBiaoCfg.QingDanBTCFError)
			{
				// Duplicates are found by loading the unit's BT items again into a fresh object
				// and asking it for GetRepeatQD, independent of the dictionaries used above.
				PingBiao_TB_QingDanBTItem pingBiao_TB_QingDanBTItem = new PingBiao_TB_QingDanBTItem(this);
				pingBiao_TB_QingDanBTItem.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
				foreach (PingBiao_TB_QingDanBTItem repeatItem in pingBiao_TB_QingDanBTItem.GetRepeatQD())
				{
					this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Xh, repeatItem.Mc, "", "", 1, 0m, "重复填写", "DuoLianQingDanBTItem", repeatItem.Row_ID);
				}
			}
			base.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
		}

		/// <summary>
		/// Compares the unit's structure rows (tbView) with rows loaded for an empty unit GUID
		/// (zbView) in three passes. Name mismatches become FuHaoError, ZB rows without a TB row
		/// become LouTianError, and leftover TB rows become DuoTianError.
		/// </summary>
		protected virtual void CheckDanWeiGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			if (!this.ischecked.Contains(DanWeiGuid))
			{
				this.ischecked.Add(DanWeiGuid);
				DataView zbView = this.SelectDWGC(BiaoDuanGuid, "");
				DataView tbView = this.SelectDWGC(BiaoDuanGuid, DanWeiGuid);
				DataTable dtError = base.BeginInsert(this.tableName, this.fieldList);
				foreach (DataRowView tbRow in tbView)
				{
					// This filter also limits the ZB rows to DWtype 1 or 2, and only the first
					// matching row's name is compared.
					zbView.RowFilter = "ChildNo " + tbRow["ChildNo"] + " and DWtype in (1,2)";
					if (zbView.Count != 0 && zbView[0]["ChildName"].ToString() != tbRow["ChildName"].ToString())
					{
						this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, zbView[0]["ChildNo"].ToString(), zbView[0]["ChildName"].ToString(), DanWeiGuid, DanWeiName, "", "", tbRow["ChildName"].ToString(), zbView[0]["ChildName"].ToString(), 1, 0m, "", "FuHaoError", 0);
					}
				}
				// Clearing the filter makes the second pass walk every ZB row, not only DWtype 1
				// or 2.
				zbView.RowFilter = "";
				foreach (DataRowView zbRow in zbView)
				{
					tbView.RowFilter = "ChildNo " + zbRow["ChildNo"] + "";
					if (tbView.Count == 0)
					{
						this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, zbRow["ChildNo"].ToString(), zbRow["Childname"].ToString(), DanWeiGuid, DanWeiName, "", "", "", zbRow["ChildName"].ToString(), 1, 0m, "", "LouTianError", 0);
					}
					else
					{
						// Removing the matched TB row from the table behind tbView lets one TB row
						// satisfy only one ZB row, so whatever remains has no ZB match. This
						// changes that DataTable itself.
						tbView.Table.Rows.Remove(tbView[0].Row);
					}
				}
				// AcceptChanges commits the removals, and clearing the filter exposes every
				// remaining TB row to the third pass.
				tbView.Table.AcceptChanges();
				tbView.RowFilter = "";
				foreach (DataRowView tbRow in tbView)
				{
					this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, tbRow["childNo"].ToString(), tbRow["childName"].ToString(), DanWeiGuid, DanWeiName, "", "", tbRow["childName"].ToString(), "", 1, 0m, "", "DuoTianError", 0);
				}
				base.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
			}
		}

		/// <summary>
		/// Uses the same match-and-remove scheme as CheckDanWeiGC, with ZB rows from
		/// SelectZhaoBiaoDWGC and TB rows from SelectDXGC. It reports LouDanXianError and
		/// DuoDanXianError and has no name-comparison pass.
		/// </summary>
		protected virtual void CheckDanXiangGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			if (!this.ischecked.Contains(DanWeiGuid + ",Dx"))
			{
				this.ischecked.Add(DanWeiGuid + ",Dx");
				DataView zbView = this.SelectZhaoBiaoDWGC(BiaoDuanGuid, "");
				DataView tbView = this.SelectDXGC(BiaoDuanGuid, DanWeiGuid);
				DataTable dtError = base.BeginInsert(this.tableName, this.fieldList);
				foreach (DataRowView zbRow in zbView)
				{
					tbView.RowFilter = "ChildNo " + zbRow["childno"] + "";
					if (tbView.Count == 0)
					{
						this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, zbRow["childNo"].ToString(), zbRow["childName"].ToString(), DanWeiGuid, DanWeiName, "", "", "", zbRow["childName"].ToString(), 1, 0m, "", "LouDanXianError", 0);
					}
					else
					{
						tbView.Table.Rows.Remove(tbView[0].Row);
					}
				}
				tbView.Table.AcceptChanges();
				tbView.RowFilter = "";
				foreach (DataRowView tbRow in tbView)
				{
					this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, tbRow["childNo"].ToString(), tbRow["childName"].ToString(), DanWeiGuid, DanWeiName, "", "", tbRow["childName"].ToString(), "", 1, 0m, "", "DuoDanXianError", 0);
				}
				base.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
			}
		}

		protected virtual void CheckDanWeiGC_ParentNo(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// For each TB row, takes the ParentNo of the first ZB row whose ParentNo equals the TB
			// ChildNo and compares it with the TB row's ParentNo. With no matching ZB row the
			// expected value is "", so any TB row with a non-empty ParentNo is reported. ErrorType
			// carries the ChildNo before "|ParentNoError".
			if (!this.ischecked.Contains(DanWeiGuid + "Parent"))
			{
				this.ischecked.Add(DanWeiGuid + "Parent");
				DataView zbView = this.SelectDWGC(BiaoDuanGuid, "");
				DataView tbView = this.SelectDWGC(BiaoDuanGuid, DanWeiGuid);
				DataTable dtError = base.BeginInsert(this.tableName, this.fieldList);
				foreach (DataRowView tbRow in tbView)
				{
					string dvValue = this.GetDvValue(zbView, "ParentNo='" + tbRow["ChildNo"].ToString() + "'", "ParentNo");
					if (tbRow["ParentNo"].ToString() != dvValue)
					{
						this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, tbRow["ChildNo"].ToString(), tbRow["ChildName"].ToString(), DanWeiGuid, DanWeiName, "", "", tbRow["ParentNo"].ToString(), "", 1, 0m, "", tbRow["ChildNo"].ToString() + "|ParentNoError", 0);
					}
				}
				base.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
			}
		}

		protected string GetDvValue(DataView dv, string RowFilter, string Field)
		{
			// RowFilter stays set on the caller's view afterward, so later reads of dv see only
			// the filtered rows until the filter changes.
			dv.RowFilter = RowFilter;
			string result;
			// Returns "" when no row passes the filter.
			if (dv.Count == 0)
			{
				result = "";
			}
			else
			{
				result = dv[0][Field].ToString();
			}
			return result;
		}

		/// <summary>
		/// This works out the price adjustment for one item from the bidder's unit price (tbUnitPrice), the
		/// reference quantity (zbQuantity) and the bidder quantity (tbQuantity). For "错填" with a quantity mismatch,
		/// a price of 50 with reference quantity 10 and bid quantity 8 gives 50 × (10 − 8) = 100.
		/// Every other type returns 0 here, except "Muti", which returns −tbUnitPrice.
		/// </summary>
		protected virtual decimal GetTiaoZhengJE(string QingDanNo, string DanWeiGCNo, string DanWeiGuid, string TiaoZhengType, string ErrorType, string BiaoDuanGuid, Dictionary<string, PingBiao_ZB_QingDanItem> lstZB, Dictionary<string, PingBiao_TB_QingDanItem> lstTB)
		{
			// A QingDanNo absent from a dictionary leaves its value at 0, which makes the products
			// below 0 as well.
			decimal tbUnitPrice = 0m;
			decimal zbQuantity = 0m;
			decimal tbQuantity = 0m;
			if (lstTB.ContainsKey(QingDanNo))
			{
				tbUnitPrice = lstTB[QingDanNo].ZongHeUnitPrice;
			}
			if (lstZB.ContainsKey(QingDanNo))
			{
				zbQuantity = lstZB[QingDanNo].Quantity;
			}
			if (lstTB.ContainsKey(QingDanNo))
			{
				tbQuantity = lstTB[QingDanNo].Quantity;
			}
			decimal result;
			if (TiaoZhengType == "QueQingDan")
			{
				// In this class "QueQingDan" is only passed for codes missing from the bidder's
				// list, so tbUnitPrice stays 0 and this branch gives 0.
				result = tbUnitPrice * zbQuantity;
			}
			else
			{
				if (TiaoZhengType == "DuoQingDan")
				{
					result = 0m;
				}
				else
				{
					if (TiaoZhengType == "Quantity")
					{
						result = 0m;
					}
					else
					{
						if (TiaoZhengType == "Muti")
						{
							result = -tbUnitPrice;
						}
						else
						{
							if (TiaoZhengType == "UnitPriceError")
							{
								result = 0m;
							}
							else
							{
								if (TiaoZhengType == "错填")
								{
									// Only these eight exact ErrorType strings count as quantity
									// errors; any other string, including another order of the
									// same tags, gives 0. With price 50, ZB quantity 8 and TB
									// quantity 10, the result is 50 × (8 − 10) = −100.
									if (ErrorType == "UE/Quantity" || ErrorType == "TZ/Quantity" || ErrorType == "MC/Quantity" || ErrorType == "MC/TZ/Quantity" || ErrorType == "UE/MC/TZ/Quantity" || ErrorType == "TZ/UE/Quantity" || ErrorType == "MC/UE/Quantity" || ErrorType == "UE/TZ/MC/Quantity")
									{
										result = tbUnitPrice * (zbQuantity - tbQuantity);
									}
									else
									{
										result = 0m;
									}
								}
								else
								{
									result = 0m;
								}
							}
						}
					}
				}
			}
			return result;
		}

		public virtual void PingBiao_QingDanItemAccordCheck_Reset()
		{
			// Deletes this section's rows whose ErrorType ends with QingDanValidError and whose
			// TiaoZhengType is empty, while keeping QingDanBTValidError rows.
			this.ExecuteNonQuery("delete from " + this.tableName + " where pingbiaobdguid='" + EscapeSql(this.BiaoDuanGuid) + "' and errortype like '%QingDanValidError' and TiaoZhengType='' and ErrorType!='QingDanBTValidError'");
		}

		public override void QingBiao_Reset()
		{
			// Deletes every row of this section whose ErrorType ends with ValidError; rows with
			// other error types, such as those from the structure checks, stay.
			this.ExecuteNonQuery("delete from " + this.tableName + " where pingbiaobdguid='" + EscapeSql(this.BiaoDuanGuid) + "' and ErrorType like '%ValidError'");
		}

		private static string EscapeSql(string value)
		{
			// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays
			// null.
			return value == null ? null : value.Replace("'", "''");
		}

		public void InsertError_QingDanItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QingDanNo, string QingDanName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorType, int RowID_QingDanItem)
		{
			// Builds one row in fieldList order: a new GUID as Row_ID, empty RevMoneyDescribe and
			// TiaoZhengMemo, and the arguments in the remaining columns.
			object[] values = new object[]
			{
				Guid.NewGuid().ToString(),
				BiaoDuanGuid,
				DanWeiGCNo,
				DanWeiGCName,
				DanWeiGuid,
				DanWeiName,
				QingDanNo,
				QingDanName,
				ErrorContent,
				RightContent,
				ErrorNum,
				TiaoZhengTotal,
				"",
				TiaoZhengType,
				"",
				ErrorType,
				RowID_QingDanItem
			};
			dtError.Rows.Add(values);
		}

		public DataView GetErrorType(string ErrorType)
		{
			DataView result;
			// ErrorType must be numeric text in Int16 range, or Convert.ToInt16 throws before any
			// query runs. The value 9 selects the quantity tag combinations, 8 selects the unit
			// ones, and any other number is matched exactly against setitem.
			switch (Convert.ToInt16(ErrorType))
			{
			case 9:
				if (this.IsOracle())
				{
					return this.ExecuteDataView("select * from PingBiao_TaoZhuang_Set where settype='ErrorType' and setitem in('MC/Quantity','MC/TZ/Quantity','TZ/Quantity','UE/MC/Quantity','UE/MC/TZ/Quantity','UE/Quantity','UE/TZ/Quantity','MC/TZ/UE/Quantity','TZ/MC/UE/Quantity','TZ/UE/MC/Quantity','UE/TZ/MC/Quantity','MC/UE/TZ/Quantity','TZ/UE/Quantity','TZ/MC/UE/Quantity','TZ/UE/Quantity')");
				}
				return this.ExecuteDataView("select * from contract_PingBiao_TaoZhuang_Set where settype='ErrorType' and setitem in('MC/Quantity','MC/TZ/Quantity','TZ/Quantity','UE/MC/Quantity','UE/MC/TZ/Quantity','UE/Quantity','UE/TZ/Quantity','MC/TZ/UE/Quantity','TZ/MC/UE/Quantity','TZ/UE/MC/Quantity','UE/TZ/MC/Quantity','MC/UE/TZ/Quantity','TZ/UE/Quantity','TZ/MC/UE/Quantity','TZ/UE/Quantity')");
			case 8:
				if (this.IsOracle())
				{
					return this.ExecuteDataView("select * from PingBiao_TaoZhuang_Set where settype='ErrorType' and setitem in('MC/UE/Unit','MC/Unit','TZ/UE/Unit','TZ/Unit','UE/Unit')");
				}
				return this.ExecuteDataView("select * from contract_PingBiao_TaoZhuang_Set where settype='ErrorType' and setitem in('MC/UE/Unit','MC/Unit','TZ/UE/Unit','TZ/Unit','UE/Unit')");
			}
			if (this.IsOracle())
			{
				result = this.ExecuteDataView("select * from PingBiao_TaoZhuang_Set where settype='ErrorType' and setitem='" + ErrorType + "'");
			}
			else
			{
				result = this.ExecuteDataView("select * from contract_PingBiao_TaoZhuang_Set where settype='ErrorType' and setitem='" + ErrorType + "'");
			}
			return result;
		}
	}
}
