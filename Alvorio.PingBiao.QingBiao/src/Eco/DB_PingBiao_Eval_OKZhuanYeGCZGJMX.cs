/*
 * Compares the items a tender lists under each unit project with the items one bidder submitted,
 * and saves every mismatch as a row in the error table named in tableName. The public CheckItem
 * overloads load the tender items once, reload the bidder items for the bidder given, build a
 * per-unit-project map of tender sequence numbers that occur more than once, and prepare the error
 * DataTable before calling the base class. The five-argument overload does the per-unit-project
 * work: missing, extra, mismatched and repeated items become rows through InsertError_OtherItem,
 * each priced by GetTiaoZhengJE, and the rows are bulk-copied at the end. Each check runs only
 * when its QingBiaoCfg flag is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.Eco
{
    public class DB_PingBiao_Eval_OKZhuanYeGCZGJMX : QingBiaoBase
    {
        /// <summary>
        /// Both fields are set in the constructor and shared by BeginInsert and the bulk copy, so
        /// the error table's columns and the saved columns come from the same list.
        /// </summary>
        protected string tableName; //检查结果数据表
        protected string fieldList; //检查结果数据表字段列表

        /// <summary>
        /// Outer key is the unit project number, as looked up with DanWeiGCNo below; the inner keys
        /// of tender and bidder items are matched against each other to pair items.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>> lstZBs;
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>> lstTBs;

        /// <summary>
        /// 临时dt
        /// </summary>
        protected DataTable dtError_OtherItem;

        /// <summary>
        /// Unit project number, then sequence number, then whether the tender repeats that sequence
        /// number; null until the three-argument CheckItem first runs.
        /// </summary>
        protected Dictionary<string, Dictionary<string, bool>> dicZBZhuanYeGCZGJMXDv;
        public DB_PingBiao_Eval_OKZhuanYeGCZGJMX()
        {
            tableName = "PingBiao_ZB_ErrorTab_ZhuanYeGCZGJMX";
            fieldList = "BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,Order_ID,ErrorNum,TiaoZhengTotal,TiaoZhengType,Type,Stage,PingBiaoBiaoDuanType,ErrorDescription,ErrorType";
        }

        /// <summary>
        /// Tender items are reloaded on every call of this overload, unlike the three-argument one,
        /// which loads them only while lstZBs is null.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid)
        {
            lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid,string DanWeiName)
        {
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            }



            // Bidder items are reloaded on every call for the DanWeiGuid given, so each bidder
            // is checked against its own items.
            lstTBs = new PingBiao_TB_ZhuanYeGCZGJMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            if (dicZBZhuanYeGCZGJMXDv == null)
            {
                dicZBZhuanYeGCZGJMXDv = new Dictionary<string, Dictionary<string, bool>>();
                // Built once per instance and reused for every bidder and unit project. The value
                // for each sequence number is true when the tender lists that number more than
                // once under the unit project, whatever the item names.
                DataView dv = ExecuteDataView("SELECT  zb.DanWeiGCNO,zb.XH,count(*) AS CountNum FROM dbo.PingBiao_ZB_ZhuanYeGCZGJMX zb INNER JOIN dbo.BD_DanWeiGCInfo gcinfo on zb.DanWeiGCNo=gcinfo.DanWeiGCNo and zb.BiaoDuanGuid=gcinfo.BiaoDuanGuid WHERE zb.BiaoDuanGuid='" + EscapeSqlValue(BiaoDuanGuid) + "' GROUP BY zb.DanWeiGCNO,zb.XH");
                foreach (DataRowView drv in dv)
                {
                    if (!dicZBZhuanYeGCZGJMXDv.ContainsKey(drv["DanWeiGCNO"].ToString()))
                    {
                        dicZBZhuanYeGCZGJMXDv.Add(drv["DanWeiGCNO"].ToString(), new Dictionary<string, bool>());
                    }
                    // GROUP BY gives one row per unit project and sequence number, so Add never
                    // meets the same pair twice; for example an XH listed twice gets CountNum 2
                    // and the flag true.
                    dicZBZhuanYeGCZGJMXDv[drv["DanWeiGCNO"].ToString()].Add(drv["XH"].ToString(), int.Parse(drv["CountNum"].ToString()) > 1);
                }
            }

            // A fresh error table per bidder, so rows from the previous bidder are not carried
            // over.
            dtError_OtherItem = BeginInsert(tableName, fieldList);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid,DanWeiName);
        }

        /// <summary>
        /// Works on a single unit project: pairs tender and bidder items by inner key, records what
        /// differs, and saves this unit project's rows before returning.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (dtError_OtherItem == null)
            {
                dtError_OtherItem = BeginInsert(tableName, fieldList);
            }
            else
            {
                // The table is reused across calls, so it is emptied here; without this, rows
                // already saved by an earlier call would be bulk-copied again.
                dtError_OtherItem.Clear();
            }

            Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ> dicZbs = null;
            // Fallback loads let this overload run even when the public overloads did not fill the
            // caches first.
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            }
            if (lstZBs.ContainsKey(DanWeiGCNo))
            {
                dicZbs = lstZBs[DanWeiGCNo];
            }
            else
            {
                // A unit project missing on one side gets an empty dictionary, so the loops below
                // simply find nothing on that side.
                dicZbs = new Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>();
            }


            Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX> dicTbs = null;
            if (lstTBs == null)
            {
                lstTBs = new PingBiao_TB_ZhuanYeGCZGJMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            if (lstTBs.ContainsKey(DanWeiGCNo))
            {
                dicTbs = lstTBs[DanWeiGCNo];
            }
            else
            {
                dicTbs = new Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>();
            }




            if (QingBiaoCfg.ZygczgjQueXiang)
            {
                // Each tender item with no bidder item under the same key becomes one 缺项 row: the
                // error content is empty, the right content is the tender name, and the row id is
                // 0.
                foreach (KeyValuePair<string, PingBiao_ZB_ZhuanYeGCZGJ> kvpZb in dicZbs)
                {
                    if (!dicTbs.ContainsKey(kvpZb.Key))
                    {
                        InsertError_OtherItem(ref dtError_OtherItem,
                              BiaoDuanGuid, kvpZb.Value.DanWeiGCNO, kvpZb.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kvpZb.Value.Xh, kvpZb.Value.Mc
                              , "", kvpZb.Value.Mc, 1, GetTiaoZhengJE(kvpZb.Value.Xh, kvpZb.Value.DanWeiGCNO, DanWeiGuid, "缺项")
                              , 错误类型.缺项.ToString(), "", 工作内容Error.不一致.ToString(), 0);
                    }
                }
            }

            // These accumulators are reset for each bidder item, so messages never run on from one
            // item to the next.
            string Xh = "", ItemName = "", errorContents = "", rightContents = "";
            string errorContent = "";
            decimal je = 0;
            
            foreach (KeyValuePair<string, PingBiao_TB_ZhuanYeGCZGJMX> kvpTb in dicTbs)
            {
                Xh = kvpTb.Value.Xh;
                ItemName = kvpTb.Value.Mc;
                string gcnr = kvpTb.Value.Gcnr;
                je = Convert.ToDecimal(kvpTb.Value.Je);

                errorContent = ""; 
                errorContents = ""; rightContents = "";

                // The bidder item's sequence number is looked up in the tender duplicate map. When
                // the tender repeats that number, this item is skipped and the rest of this unit
                // project is still checked and saved.
                if (dicZBZhuanYeGCZGJMXDv != null && dicZBZhuanYeGCZGJMXDv.ContainsKey(DanWeiGCNo))
                {
                    if (dicZBZhuanYeGCZGJMXDv[DanWeiGCNo].ContainsKey(Xh) && dicZBZhuanYeGCZGJMXDv[DanWeiGCNo][Xh])
                    {
                        continue;
                    }
                }

                #region 一般检查
                // A bidder item with no tender counterpart is recorded as 多项 when that flag is on;
                // either way it is skipped, since there is nothing to compare it with.
                if (QingBiaoCfg.ZygczgjDuoXiang && !dicZbs.ContainsKey(kvpTb.Key))
                {
                    InsertError_OtherItem(ref dtError_OtherItem,
                     BiaoDuanGuid, kvpTb.Value.DanWeiGCNO, kvpTb.Value.DanWeiGCName, DanWeiGuid, DanWeiName, Xh, ItemName
                     , kvpTb.Value.Mc, "", 1, GetTiaoZhengJE(Xh, kvpTb.Value.DanWeiGCNO, DanWeiGuid, "多项"),
                     错误类型.多项.ToString(), "", "", kvpTb.Value.Row_ID);

                    continue;
                }
                if (!dicZbs.ContainsKey(kvpTb.Key))
                {
                    continue;
                }
                // Names and work content are compared only after both sides pass through
                // ComFunction.FormatSpecialStr, and the raw texts are what get reported.
                if (QingBiaoCfg.ZygczgjMCError && ComFunction.FormatSpecialStr(ItemName) != ComFunction.FormatSpecialStr(dicZbs[kvpTb.Key].Mc))
                {
                    errorContent += 工作内容Error.名称不一致.ToString() + "/";
                    errorContents += ItemName + "，";
                    rightContents += dicZbs[kvpTb.Key].Mc + "，";
                }
                if (QingBiaoCfg.ZygczgjGCMRError && ComFunction.FormatSpecialStr(gcnr) != ComFunction.FormatSpecialStr(dicZbs[kvpTb.Key].Gcnr))
                {
                    errorContent += 工作内容Error.工作内容不一致.ToString() + "/";
                    errorContents += gcnr + "，";
                    rightContents += dicZbs[kvpTb.Key].Gcnr + "，";
                }

                // Both amounts go through the same FormatXiaoShuCount(…, 2) call, and those
                // formatted strings are also what the row reports.
                if (QingBiaoCfg.ZygczgjJEError && ComFunction.FormatXiaoShuCount(je, 2) != ComFunction.FormatXiaoShuCount(dicZbs[kvpTb.Key].Je, 2))
                {
                    errorContent += 工作内容Error.金额不一致.ToString() + "/";
                    errorContents += ComFunction.FormatXiaoShuCount(je, 2) + "，";
                    rightContents += ComFunction.FormatXiaoShuCount(Convert.ToDecimal(dicZbs[kvpTb.Key].Je), 2) + "，";
                }
                #endregion

                // Trims the trailing separator and adds the prefix; a name and amount mismatch
                // ends as "违反了：名称不一致/金额不一致", while the two content strings keep their trailing
                // "，".
                if (errorContent.EndsWith("/"))
                {
                    errorContent = errorContent.Substring(0, errorContent.Length - 1);
                }
                if (!string.IsNullOrEmpty(errorContent))
                {
                    errorContent = "违反了：" + errorContent;
                }
                if (errorContent != "")
                {
                    InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, kvpTb.Value.DanWeiGCNO,
                        kvpTb.Value.DanWeiGCName, DanWeiGuid, DanWeiName, Xh, ItemName, errorContents, rightContents, errorContent.Split(new char[] { ',' }).Length,
                        GetTiaoZhengJE(Xh, kvpTb.Value.DanWeiGCNO, DanWeiGuid, 错误类型.格式.ToString()),
                        错误类型.格式.ToString(), "", errorContent, kvpTb.Value.Row_ID);
                }
            }

            #region 重复检查
            //重复检查
            if (QingBiaoCfg.ZygczgjCFError)
            {
                // The bidder items of this unit project are loaded into objQdTb first, and
                // GetRepeatQD is then called on that same object.
                PingBiao_TB_ZhuanYeGCZGJMX objQdTb = new PingBiao_TB_ZhuanYeGCZGJMX(this);
                objQdTb.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<PingBiao_TB_ZhuanYeGCZGJMX> lstTbRepeat = objQdTb.GetRepeatQD();
                foreach (PingBiao_TB_ZhuanYeGCZGJMX repeatModel in lstTbRepeat)
                {
                    // Repeat rows take the bidder and unit project from the repeated item itself,
                    // with an adjustment amount of 0 and row id 0.
                    InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid,
                        repeatModel.DanWeiGCNO, repeatModel.DanWeiGCName, repeatModel.DanWeiGuid, repeatModel.DanWeiName, repeatModel.Xh, repeatModel.Mc, "", "", 1,
                        0, 错误类型.重复.ToString(), "",
                        工作内容Error.重复.ToString(), 0);
                }
            }
            //如果该表出现错误条数大于0则往全部错误表插入
            if (dtError_OtherItem.Rows.Count > 0)
            {
                // Nothing is written when no check produced a row for this unit project.
                ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, tableName, 500, fieldList);
            }
            #endregion

        }

        /// <summary>
        /// 往费用项目错误表添加错误记录
        /// </summary>
        /// <param name="dtError"></param>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="XH"></param>
        /// <param name="ItemName"></param>
        /// <param name="ErrorContent"></param>
        /// <param name="RightContent"></param>
        /// <param name="ErrorNum"></param>
        /// <param name="TiaoZhengTotal"></param>
        /// <param name="TiaoZhengType"></param>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName,
            string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription,
            string ErrorType, int RowID_QingDanItem)
        {
            // Rows.Add fills columns by position, so reordering this array changes which column
            // each value lands in; the two empty strings fill the slots after TiaoZhengType.
            object[] objItem = {BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName,
                    XH, ItemName, ErrorContent, RightContent,RowID_QingDanItem, ErrorNum, TiaoZhengTotal,TiaoZhengType,"","", ErrorDescription,ErrorType };
            dtError.Rows.Add(objItem);
        }

        /// <summary>
        /// Returns the amount adjustment for an error by querying both item tables. For 缺项 it is
        /// the tender's largest Je for that sequence number; for 多项 it is the bidder's Je negated;
        /// for any type containing 格式 it is tender Je minus bidder Je, so tender 1000 against bid
        /// 800 gives 200. An empty query result leaves that side at 0, and any other type returns
        /// 0.
        /// </summary>
        public decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid, string ErrorType)
        {
            decimal rtnTotal = 0;
            decimal tTotal = 0;
            if (ErrorType == "缺项")
            {
                string jeText = ExecuteToString("SELECT max(Je) FROM dbo.PingBiao_ZB_ZhuanYeGCZGJMX WHERE BiaoDuanGuid='" + EscapeSqlValue(BiaoDuanGuid) + "' AND DanWeiGCNo='" + EscapeSqlValue(DanWeiGCNo) + "' AND Xh='" + EscapeSqlValue(XH) + "'");
                if (jeText != "")
                {
                    rtnTotal = Convert.ToDecimal(jeText);
                }
                return rtnTotal;
            }
            if (ErrorType == "多项")
            {
                string jeText = ExecuteToString("SELECT final.je FROM dbo.PingBiao_TB_ZhuanYeGCZGJMX final WHERE final.BiaoDuanGuid='" + EscapeSqlValue(BiaoDuanGuid) + "' AND final.DanWeiGCNo='" + EscapeSqlValue(DanWeiGCNo) + "' AND final.DanWeiGuid='" + EscapeSqlValue(DanWeiGuid) + "' AND final.XH='" + EscapeSqlValue(XH) + "'");
                if (jeText != "")
                {
                    tTotal = Convert.ToDecimal(jeText);
                }
                return -tTotal;
            }
            // IndexOf matches any type string that contains 格式, not only the exact value.
            if (ErrorType.IndexOf("格式") != -1)
            {
                string jeText = ExecuteToString("SELECT final.je FROM dbo.PingBiao_TB_ZhuanYeGCZGJMX final WHERE final.BiaoDuanGuid='" + EscapeSqlValue(BiaoDuanGuid) + "' AND final.DanWeiGCNo='" + EscapeSqlValue(DanWeiGCNo) + "' AND final.XH='" + EscapeSqlValue(XH) + "' AND final.DanWeiGuid='" + EscapeSqlValue(DanWeiGuid) + "'");
                if (jeText != "")
                {
                    tTotal = Convert.ToDecimal(jeText);
                }
                jeText = ExecuteToString("SELECT zb.je FROM dbo.PingBiao_ZB_ZhuanYeGCZGJMX zb WHERE zb.BiaoDuanGuid='" + EscapeSqlValue(BiaoDuanGuid) + "' AND zb.DanWeiGCNo='" + EscapeSqlValue(DanWeiGCNo) + "' AND zb.XH='" + EscapeSqlValue(XH) + "'");
                if (jeText != "")
                {
                    rtnTotal = Convert.ToDecimal(jeText);
                }
                return rtnTotal - tTotal;
            }
            return 0;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal; null becomes an
        /// empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
