/*
 * Checks a bidder's measure items against the tender list for each unit project and records every
 * difference as an error row. The tender list is loaded once per section and kept in lstZBs. The
 * bidder's list is reloaded for each bidder into lstTBs. The per-unit check reads both lists by
 * unit project number and then by order number. Errors for one unit collect in dtError_Csxm2Item,
 * which is emptied when the unit starts and bulk-saved when it ends, so no row is written twice.
 * GetTiaoZhengJE supplies adjustment amounts and, for type "0004", reads lstTBs, so that list must
 * already be loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Eco
{
    /// <summary>
    /// 错误处理
    /// </summary>
    public class DB_PingBiao_Eval_OKMeasureItem : QingBiaoBase
    {
        #region 变量
        /// <summary>
        /// Target table for error rows. Init adds a "dbo." prefix unless the database is Oracle;
        /// until Init runs, the name is empty.
        /// </summary>
        protected string tableName;
        /// <summary>
        /// Column list passed both to BeginInsert and to the bulk save, so the built table and the
        /// saved columns line up.
        /// </summary>
        protected string fieldList;
        /// <summary>
        /// 招标清单 key:单位工程编号，序号
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>> lstZBs;
        /// <summary>
        /// 投标清单 key:单位工程编号，序号
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>> lstTBs;
        /// <summary>
        /// Tender maximum composite prices, keyed by unit project number and then by order number.
        /// It is filled on the first type "0002" call to GetTiaoZhengJE and reused afterwards.
        /// </summary>
        public Dictionary<string, Dictionary<string, decimal>> dicMaxZongHePrice;

        /// <summary>
        ///  清单错误
        /// </summary>
        protected DataTable dtError_Csxm2Item;
        #endregion

        #region 构造函数
        public DB_PingBiao_Eval_OKMeasureItem()
            : base()
        {
            tableName = "";
            fieldList = "";
        }
        #endregion

        #region 基本方法
        /// <summary>
        /// Must run before any check, because BeginInsert and the bulk save depend on the table
        /// name and field list set here.
        /// </summary>
        public override void Init(string BiaoDuanGuid, Microsoft.Practices.EnterpriseLibrary.Data.Database db, DbConnection conn)
        {
            base.Init(BiaoDuanGuid, db, conn);
            if (IsOracle())
            {
                tableName = "PingBiao_Eval_OKItem";
            }
            else
            {
                tableName = "dbo.PingBiao_Eval_OKItem";
            }
            fieldList = "newGUID,BiaoDuanGuid,IsHeGe,Row_ID";
        }
        #endregion

        #region 处理方法
        /// <summary>
        /// 需要获取清单项的，在此方法中获取
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public override void CheckItem(string BiaoDuanGuid)
        {
            // Loads the tender list once for the whole section, so the per-bidder and per-unit
            // checks can share it.
            lstZBs = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Covers callers that reach this overload without running the section-level one first.
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid);
            }
            // The bidder's list is loaded for each bidder and is kept for the unit checks of
            // that bidder.
            lstTBs = new PingBiao_TB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            // Starts a fresh error table for each bidder. The unit check clears it again before
            // each unit.
            dtError_Csxm2Item = BeginInsert(tableName, fieldList);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (dtError_Csxm2Item == null)
            {
                dtError_Csxm2Item = BeginInsert(tableName, fieldList);
            }
            else
            {
                // Clearing keeps the table's columns but drops the rows already saved for the
                // previous unit.
                dtError_Csxm2Item.Clear();
            }

            Dictionary<string, PingBiao_ZB_MeasureItem> dicZBs = null;
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid);
            }
            // A unit missing from either list gets an empty dictionary, so the loops below run
            // zero times for that side. If the bidder left out a whole unit, each of its tender
            // items is reported as missing. If the tender list lacks a unit, that unit can only
            // produce duplicate errors.
            if (lstZBs.ContainsKey(DanWeiGCNo))
            {
                dicZBs = lstZBs[DanWeiGCNo];
            }
            else
            {
                dicZBs = new Dictionary<string, PingBiao_ZB_MeasureItem>();
            }
            Dictionary<string, PingBiao_TB_MeasureItem> dicTBs = null;
            if (lstTBs == null)
            {
                lstTBs = new PingBiao_TB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            if (lstTBs.ContainsKey(DanWeiGCNo))
            {
                dicTBs = lstTBs[DanWeiGCNo];
            }
            else
            {
                dicTBs = new Dictionary<string, PingBiao_TB_MeasureItem>();
            }


            //招标清单不存在投标清单
            if (QingBiaoCfg.QueCsxm2)
            {
                // Each tender item with no bid item under the same order number is reported with
                // error number 1. Its amount comes from GetTiaoZhengJE with type "0004". Because
                // the item is absent from lstTBs, that call queries the bid table, and it yields 0
                // when the query finds nothing.
                foreach (KeyValuePair<string, PingBiao_ZB_MeasureItem> keyValue in dicZBs)
                {
                    if (!dicTBs.ContainsKey(keyValue.Key))
                    {
                        #region 插入错误

                        // By parameter order, "0004" goes into TiaoZhengType, "Alvorio.3002" into
                        // ErrorDescription, an empty string into ErrorType, and 0 into the row id.
                        InsertError_Csxm2Item(ref dtError_Csxm2Item, BiaoDuanGuid, keyValue.Value.DanWeiGcNO,
                            keyValue.Value.DanWeiGCName, DanWeiGuid, DanWeiName,
                            keyValue.Value.OrderNum, keyValue.Value.MeasureItemName, "", keyValue.Value.MeasureItemName, 1,
                            GetTiaoZhengJE(keyValue.Value.OrderNum, DanWeiGCNo, DanWeiGuid, "0004", "Alvorio.3002"), 
                            "0004", "Alvorio.3002", "",0
  );

                        #endregion
                    }
                }
            }

            if (QingBiaoCfg.Csxm2MCError)
            {
                // Only order numbers present in both lists are compared. Name and unit are
                // compared after ComFunction.FormatSpecialStr is applied to both sides; quantity
                // is compared directly.
                foreach (KeyValuePair<string, PingBiao_TB_MeasureItem> keyValue in dicTBs)
                {
                    if (dicZBs.ContainsKey(keyValue.Key))
                    {
                        string XH = keyValue.Value.OrderNum;
                        string CSXM = keyValue.Value.MeasureItemName;
                        // Each mismatch appends one sentence to ErrorContent and one HTML row to
                        // each of RightContent (tender value) and TiaoZhengTotal (bid value). For
                        // example, a differing unit and quantity produce two sentences and two
                        // rows in each.
                        string ErrorContent = ""; //描述错误
                        string RightContent = ""; //正确描述
                        string TiaoZhengTotal = "";//调整金额总计
                        if (ComFunction.FormatSpecialStr(CSXM) != ComFunction.FormatSpecialStr(dicZBs[keyValue.Key].MeasureItemName))
                        {
                            ErrorContent += "项目名称不对应。";
                            RightContent += "<tr><td>招标清单项目名称：" + dicZBs[keyValue.Key].MeasureItemName + "</td></tr>";
                            TiaoZhengTotal += "<tr><td>投标清单项目名称：" + CSXM + "</td></tr>";
                        }
                        if (ComFunction.FormatSpecialStr(keyValue.Value.Unit) != ComFunction.FormatSpecialStr(dicZBs[keyValue.Key].Unit))
                        {
                            ErrorContent += "单位不对应。";
                            RightContent += "<tr><td>招标清单单位名称：" + dicZBs[keyValue.Key].Unit + "</td></tr>";
                            TiaoZhengTotal += "<tr><td>投标清单单位名称：" + keyValue.Value.Unit + "</td></tr>";
                        }
                        if (keyValue.Value.Quantity != dicZBs[keyValue.Key].Quantity)
                        {
                            ErrorContent += "工程量不对应。";
                            RightContent += "<tr><td>招标清单工程量：" + ComFunction.GetQuantity(dicZBs[keyValue.Key].Quantity.ToString()) + "</td></tr>";
                            TiaoZhengTotal += "<tr><td>投标清单工程量：" + ComFunction.GetQuantity(keyValue.Value.Quantity.ToString());
                        }

                        // ErrorContent decides whether to report and which error type to use. The
                        // text stored as the error content is the bid-side rows held in
                        // TiaoZhengTotal.
                        if (ErrorContent != "")
                        {
                            #region 插入错误

                            // ComFunction.GetErrorType returns a string split on '~'. The part
                            // after the '~' becomes the integer error number, and the part before
                            // it goes into the ErrorType parameter. The amount is 0.
                            InsertError_Csxm2Item(ref dtError_Csxm2Item, BiaoDuanGuid, keyValue.Value.DANWEIGCNO,
                                keyValue.Value.DanWeiGCName, DanWeiGuid, DanWeiName,
                                XH, CSXM, TiaoZhengTotal, RightContent,
                                Convert.ToInt32(ComFunction.GetErrorType(ErrorContent).Split('~')[1]),
                                0, "0004", "Alvorio.3003", ComFunction.GetErrorType(ErrorContent).Split('~')[0], keyValue.Value.Row_ID);

                            #endregion
                        }
                    }

                }
            }
            if (QingBiaoCfg.Csxm2CFError)
            {
                // Duplicate errors come from the item's own Isduplicate flag. The bidder fields
                // are taken from the item itself, not from the method arguments.
                foreach (PingBiao_TB_MeasureItem tbmodel in dicTBs.Values)
                {
                    if (tbmodel.Isduplicate)
                    {
                        #region 添加错误
                        InsertError_Csxm2Item(ref dtError_Csxm2Item, BiaoDuanGuid, tbmodel.DANWEIGCNO,
                            tbmodel.DanWeiGCName, tbmodel.DanWeiGuid, tbmodel.DanWeiName,
                            tbmodel.OrderNum, tbmodel.MeasureItemName, "", "", 1,
                            0, "0004", "Alvorio.3004", "", tbmodel.Row_ID
                            );

                        #endregion
                    }
                }
            }
            // Rows are written in batches of 500, and only when this unit produced at least one
            // error.
            if (dtError_Csxm2Item.Rows.Count > 0)
            {
                ExecDBSaveTable_SqlBulkCopy(dtError_Csxm2Item, tableName, 500, fieldList);
            }
        }

        /// <summary>
        /// Returns one item's adjustment amount by type code. "0002" gives the tender maximum
        /// composite price, "0004" gives the bid's composite total negated, and every other code
        /// gives 0.
        /// </summary>
        public decimal GetTiaoZhengJE(string OrderNum, string DanWeiGCNo, string DanWeiGuid, string TiaoZhengType, string ErrorType)
        {
            decimal TiaoZhengTotal = 0;
            // The price cache is built on the first "0002" call and is not refreshed on later
            // calls.
            if (TiaoZhengType == "0002")
            {
                //因为清单对应项目错了代价记取最高限价
                if (dicMaxZongHePrice == null)
                {
                    dicMaxZongHePrice = new Dictionary<string, Dictionary<string, decimal>>();
                    System.Data.DataView dv = ExecuteDataView("select * from PingBiao_ZB_MaxZongHePrice  where 1=1"
                        + "  and BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and  MeasureItemStr='1'");
                    string gcno;
                    foreach (DataRowView dr in dv)
                    {
                        gcno = dr["DANWEIGCNO"].ToString();
                        if (!dicMaxZongHePrice.ContainsKey(gcno))
                        {
                            dicMaxZongHePrice.Add(gcno, new Dictionary<string, decimal>());
                        }
                        // If two rows share the same unit and order number, Add throws an
                        // exception.
                        dicMaxZongHePrice[gcno].Add(dr["OrderNum"].ToString(), Convert.ToDecimal(dr["ZongHePrice"].ToString()));
                    }
                }
                // On a cache miss, one query runs on OrderNum4L1 instead of OrderNum. An empty
                // result leaves the amount at 0.
                if (dicMaxZongHePrice.ContainsKey(DanWeiGCNo) && dicMaxZongHePrice[DanWeiGCNo].ContainsKey(OrderNum))
                {
                    TiaoZhengTotal = dicMaxZongHePrice[DanWeiGCNo][OrderNum];
                }
                else
                {
                    string a = ExecuteToString("select ZongHePrice from " + (IsOracle() ? "" : "dbo.") + "PingBiao_ZB_MaxZongHePrice where OrderNum4L1 = '" + SqlText(OrderNum) + "' and BiaoDuanGuid  = '" + SqlText(BiaoDuanGuid) + "' and DANWEIGCNO = '" + SqlText(DanWeiGCNo) + "' and MeasureItemStr = '1'");
                    if (a != "")
                    {
                        TiaoZhengTotal = Convert.ToDecimal(a);
                    }
                }
                return TiaoZhengTotal;
            }
            else if (TiaoZhengType == "0003")
            {
                return 0;
            }
            else if(TiaoZhengType=="0005")
            {
                return 0;
            }
            else if (TiaoZhengType == "0004")
            {
                // The in-memory bid item is used first. The database is queried only when the unit
                // or the order number is absent from lstTBs.
                if (lstTBs.ContainsKey(DanWeiGCNo) && lstTBs[DanWeiGCNo].ContainsKey(OrderNum))
                {
                    TiaoZhengTotal = lstTBs[DanWeiGCNo][OrderNum].ZongHeTotalPrice;

                }
                else
                {
                    string a = ExecuteToString("select ZongHeTotalPrice from " + (IsOracle() ? "" : "dbo.") + "PingBiao_TB_MeasureItem where ORDERCODE = '" + SqlText(OrderNum)
                        + "' and BiaoDuanGuid  = '" + SqlText(BiaoDuanGuid) + "' and DANWEIGCNO = '"
                        + SqlText(DanWeiGCNo) + "' and DANWEIGUID='" + SqlText(DanWeiGuid) + "'");
                    if (a != "")
                    {
                        TiaoZhengTotal = Convert.ToDecimal(a);
                    }
                }
                // The value is returned negated; for example, a bid total of 1200 becomes -1200.
                return -TiaoZhengTotal;
            }
            if (TiaoZhengType == "0008")
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal; for
            // example, a'b becomes a''b. Null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 按照表结构插入单位工程错误
        /// </summary>
        /// <param name="dtError"></param>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="TiaoZhengTotal"></param>
        /// <param name="TiaoZhengType"></param>
        /// <param name="ErrorDescription"></param>
        /// <param name="ErrorType"></param>
        public void InsertError_Csxm2Item(ref DataTable dtError, string BiaoDuanGuid,
            string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH,
            string MeasureItemName, string ErrorContent, 
            string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType,
            string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            #region 插入数据
            
            // Values are added by position, so their order must match the columns of the table
            // from BeginInsert. A new GUID comes first, then the arguments in order. The fixed
            // code "0007" sits between the amount and TiaoZhengType, and an empty remark sits
            // between TiaoZhengType and ErrorDescription.
            object[] val ={
                              System.Guid.NewGuid().ToString(),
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
                              "0007",
                              TiaoZhengType,//TiaoZhengType
                              "",//Remark
                              ErrorDescription,//ErrorDescription
                              ErrorType,
                              RowID_QingDanItem
                          };
            // The ref parameter is never reassigned; the row is only added to the caller's table,
            // which the caller saves later.
            dtError.Rows.Add(val);
            #endregion
        }
        #endregion
    }
}
