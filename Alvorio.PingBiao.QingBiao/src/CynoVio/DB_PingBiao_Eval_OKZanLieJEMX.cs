/*
 * Compares the detail lines a bidding unit entered (PingBiao_TB_ZanLieJEMX) with the reference
 * lines (PingBiao_ZB_ZanLieJEMX) for each unit project of a section, and records every mismatch as
 * a row in the PingBiao_Eval_OKZanLieJEMX table. The public CheckItem overloads load the reference
 * and entered dictionaries into lstZBs and lstTBs and then hand over to the base class. The
 * protected five-argument overload runs the configured checks against PingBiao_Doc_QD: missing
 * item, extra item, name, unit, amount and repeated entry. Each finding becomes a row through
 * InsertError_OtherItem, and GetTiaoZhengJE supplies its adjustment amount. The rows are
 * bulk-saved once all checks have run.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Runtime.CompilerServices;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    public class DB_PingBiao_Eval_OKZanLieJEMX : QingBiaoBase
    {
        /// <summary>
        /// Target table for the error rows; set in the constructor and used both to open the insert
        /// buffer and to bulk-save it.
        /// </summary>
        protected string tableName;
        /// <summary>
        /// Comma-separated column list whose order must match the value array built in
        /// InsertError_OtherItem (16 columns, 16 values).
        /// </summary>
        protected string fieldList;

        /// <summary>
        /// Reference items, keyed first by an outer string and then by item key; filled by either
        /// public CheckItem overload.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZanLieJEMX>> lstZBs;
        /// <summary>
        /// Entered items for the unit most recently passed to the three-argument CheckItem.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZanLieJEMX>> lstTBs;



    /// <summary>
    /// Sets the fixed target table and column list; the first "" assignments are overwritten
    /// straight away.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        public DB_PingBiao_Eval_OKZanLieJEMX()
        {
            tableName = "";

            fieldList = "";
            tableName = @"PingBiao_Eval_OKZanLieJEMX";
            fieldList = @"RowID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XuHao,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,TiaoZhengReason,ErrorDescription,ErrorType";
        }
    /// <summary>
    /// 检查暂列金额明细
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CheckItem(string BiaoDuanGuid)
        {
            
            // Reloads the reference items on every call, so a second section never reuses the
            // previous section's data.
            this.lstZBs = new PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);

            base.CheckItem(BiaoDuanGuid);
        }
    /// <summary>
    /// 检查
    /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Reference items are loaded only when no earlier call has filled them, so repeated
            // per-unit calls share one load.
            if (this.lstZBs == null)
            {
                this.lstZBs = new PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);
            }
            // Entered items are always reloaded, because they differ for each bidding unit.
            this.lstTBs = new PingBiao_TB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);

        }

    /// <summary>
    /// 检查单位工程的暂列金额明细
    /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Error rows collect in this table and are written only by the bulk save at the end of
            // the method, so nothing is stored if an exception occurs first.
            DataTable dtError = BeginInsert(tableName, this.fieldList);

            Dictionary<string, PingBiao_TB_ZanLieJEMX> tbs = new PingBiao_TB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            Dictionary<string, PingBiao_ZB_ZanLieJEMX> Zbs = new PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);

            // Quote-doubled values are placed straight into the SQL; GCType=1 narrows the view to
            // one kind of list row for this unit project.
            DataView dvQD = ExecuteDataView(@"SELECT * FROM PingBiao_Doc_QD where PingBiaoDuanGuid='"+EscapeQuote(BiaoDuanGuid)+@"' and DanWeiGCNO='"+EscapeQuote(DanWeiGCNo)+@"'  AND GCType=1 " );

           //判断是否清单不对应正对的错误
            if (QingBiaoCfgTL.ZljeQXError)
            {
                // Missing-item check: any reference key with no matching entered key is reported
                // as "qsbf", and its adjustment is the summed bzTotal for that item number.
                foreach( KeyValuePair<string, PingBiao_ZB_ZanLieJEMX> kv in Zbs)
                {
                    if (!tbs.ContainsKey( kv.Key))
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.Xh, kv.Value.Mc, "",  kv.Value.Mc, 1, GetTiaoZhengJE(kv.Value.Xh, DanWeiGCNo, DanWeiGuid, "qsbf"),"qsbf", "漏报正确清单", "缺项", 0);
                }
            }

            
            //检查清单不对应项目的错误
            //检查名称不一致，单位不一致，金额不一致
            foreach ( KeyValuePair<string, PingBiao_TB_ZanLieJEMX> kv  in tbs)
            {
                // Each entered line starts with empty error strings; the checks below append to
                // them, and one row is written only when at least one check fails.
                string xh = kv.Value.Xh;
                string mc = kv.Value.Mc;
                string dw = kv.Value.Dw;
                decimal je = System.Convert.ToDecimal(kv.Value.ZdJe);
                string errorcontent = "";
                string errordescription = "";
                string rightcontent = "";
                int del = 0;
                // Matches the entered item number against the QD rows. Zero matches still go on to
                // be checked; more than one match skips the line entirely, so none of its errors
                // are reported.
                DataRow[] drs = dvQD.Table.Select(@"xh='" + EscapeQuote(xh) + "'");
                if (drs.Length > 1)
                { 
                    continue;
                }
                //检查清单不对应错误
                if(QingBiaoCfgTL.ZljeDXError)
                {
                     // Extra-item check: an entered key with no reference counterpart is reported
                     // once, and the loop moves to the next line.
                     if (!Zbs.ContainsKey(kv.Key))
                    {
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.Xh, kv.Value.Mc, kv.Value.Mc, "", 1, GetTiaoZhengJE(kv.Value.Xh, kv.Value.DanWeiGCNO, DanWeiGuid, "dxcw"), "dxcw", "清单不对应", "多项", kv.Value.Row_ID);
                        continue;
                    }
                }
                // Keeps the field comparisons below from indexing Zbs with a missing key when the
                // extra-item check is switched off.
                if (!Zbs.ContainsKey(kv.Key))
                    continue;
               
                //检查名称错误
                if(QingBiaoCfgTL.ZljeMcError)
                {
                        // Both sides go through FormatSpecialStr before comparing, so differences
                        // that it normalises away are not counted as errors.
                        if (ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(Zbs[kv.Key].Mc))
                        {
                            errorcontent = errorcontent + "/名称";
                            errordescription = errordescription + "清单是：" + Zbs[kv.Key].Mc + "";
                            rightcontent = rightcontent + "录入时是：" + mc + "";
                        }
                }
                
                //检查单位错误
                if (QingBiaoCfgTL.ZljeDWError)
                {
                        if (ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(Zbs[kv.Key].Dw))
                        {
                            errorcontent = errorcontent + "/单位";
                            errordescription = errordescription + "清单是：" + Zbs[kv.Key].Dw + "";
                            rightcontent = rightcontent + "录入时是：" + dw + "";
                        }

                }
                
                
                      
                //检查金额错误
                if (QingBiaoCfgTL.ZljeJEError)
                {
                        // Amounts are compared after both are formatted to 2 decimals, so 10.004
                        // and 10.00 count as equal.
                        if (ComFunction.FormatXiaoShuCount(je, 2) != ComFunction.FormatXiaoShuCount(Zbs[kv.Key].ZdJe, 2))
                        {
                            errorcontent = errorcontent + "/工程量";
                            errordescription = errordescription + "清单是：" + ComFunction.FormatXiaoShuCount(System.Convert.ToDecimal(Zbs[kv.Key].ZdJe), 2) + "";
                            rightcontent = rightcontent + "录入时量是：" + ComFunction.FormatXiaoShuCount(je, 2) + "";
                        }
                }
                
                // Trims a trailing "/金额" marker (6 characters were meant for it); the labels
                // appended above are "/名称", "/单位" and "/工程量".
                if (errorcontent.EndsWith("/金额"))
                {
                    errorcontent = errorcontent.Substring(0, errorcontent.Length - 6);
                }
                if (errorcontent != "")
                {
                        // Positional mapping: rightcontent goes to ErrorContent, errordescription
                        // to RightContent, "清单录入错误" to ErrorDescription and errorcontent to
                        // ErrorType. For errorcontent such as "/名称/单位", GetTiaoZhengJE matches
                        // none of its branches and returns 0.
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, rightcontent, errordescription, errorcontent.Split(',').Length, GetTiaoZhengJE(xh, kv.Value.DanWeiGCNO, DanWeiGuid, errorcontent), "dxcw", "清单录入错误", errorcontent, kv.Value.Row_ID);
                }

            }

            //检查重复录入错误
            if (QingBiaoCfgTL.ZljeCFError)
            {
                //检查录入重复的相关清单并显示
                PingBiao_TB_ZanLieJEMX po = new PingBiao_TB_ZanLieJEMX(this);
                // GetItems is called on po before GetRepeatQD, and its returned dictionary is not
                // used here.
                po.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach (PingBiao_TB_ZanLieJEMX th in po.GetRepeatQD())
                {
                    // Repeated entries carry no adjustment amount and no row id, and are reported
                    // with the duplicate item's own unit values.
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, th.DanWeiGCNO, th.DanWeiGCName, th.DanWeiGuid, th.DanWeiName, th.Xh, th.Mc, "", "", 1, 0, "cfcw", "重复录入", "重复", 0);
                }
            }
            // Writes all collected rows for this unit project in one bulk copy, passing 500 and
            // the same field list used to open the buffer.
            ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
        }
    /// <summary>
    /// Appends one error row; the values follow fieldList order: a fresh GUID as RowID, then the
    /// arguments, with TiaoZhengReason fixed to "强制调整差值". RowID_QingDanItem is not placed in the
    /// row.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            object[] oValues =  {
									System.Guid.NewGuid().ToString(),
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
                                    TiaoZhengType ,
									"强制调整差值",
									ErrorDescription,
									ErrorType
								};
            dtError.Rows.Add(oValues);
        }

    /// <summary>
    /// Chooses the adjustment amount by exact ErrorType, then by substring; any other type gives 0.
    /// An empty query result counts as 0 in every branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid, string ErrorType)
        {
            decimal zbTotal = 0;
            decimal tbTotal = 0;
            if (ErrorType == "qsbf")
            {
                 // BiaoDuanGuid here is not a parameter but a class member, so it must already
                 // hold the current section when this runs.
                 string TiaoZhengTotal = this.ExecuteToString(
                                            "SELECT SUM(bzTotal) tzTotal FROM PingBiao_Doc_QD "
                                            + "WHERE PingBiaoDuanGuid='" + EscapeQuote(BiaoDuanGuid) + "' "
                                            + "AND PingBiao_Doc_QD.DanWeiGCNo='" + EscapeQuote(DanWeiGCNo) + "' and xuhao='" + EscapeQuote(XH) + "'"
                                            );
                 if (TiaoZhengTotal != "")
                     zbTotal = Convert.ToDecimal(TiaoZhengTotal);
                 return zbTotal;
            }
            else if (ErrorType == "dxcw")
            {
                 // Returns the negated difference, so with bzTotal 100 and dxTotal 120 the query
                 // yields -20 and the method returns 20.
                 string TiaoZhengTotal = this.ExecuteToString(
                                            "SELECT bzTotal-dxTotal tzTotal FROM PingBiao_Doc_QD "
                                            + "WHERE PingBiaoDuanGuid='" + EscapeQuote(BiaoDuanGuid) + "' "
                                            + "AND PingBiao_Doc_QD.DanWeiGCNo='" + EscapeQuote(DanWeiGCNo) + "' AND PingBiao_Doc_QD.DanWeiGuid='" + EscapeQuote(DanWeiGuid) + "' and xuhao='" + EscapeQuote(XH) + "'  "
                                        );
                if (TiaoZhengTotal != "")
                    tbTotal = Convert.ToDecimal(TiaoZhengTotal);
                return -tbTotal;

            }

            // Reached only when the type contains "dxcw" without equalling it. The reference total
            // ignores the unit and the entered total is for this unit, so 100 and 120 give -20.
            if (ErrorType.IndexOf("dxcw") != -1)
            {
                string zhiling = "SELECT bzTotal  FROM PingBiao_Doc_QD "
                + "WHERE PingBiaoDuanGuid='" + EscapeQuote(BiaoDuanGuid) + "' "
                + "AND PingBiao_Doc_QD.DanWeiGCNo='" + EscapeQuote(DanWeiGCNo) + "'  and xuhao='" + EscapeQuote(XH) + "'";
                string s = this.ExecuteToString(zhiling);
                if (s != "")
                    zbTotal = Convert.ToDecimal(s);
                zhiling = "SELECT dxtotal FROM PingBiao_Doc_QD "
                + "WHERE PingBiaoDuanGuid='" + EscapeQuote(BiaoDuanGuid) + "' "
                + "AND PingBiao_Doc_QD.DanWeiGCNo='" + EscapeQuote(DanWeiGCNo) + "' AND PingBiao_Doc_QD.DanWeiGuid='" + EscapeQuote(DanWeiGuid) + "'  and xuhao='" + EscapeQuote(XH) + "'";
                s = this.ExecuteToString(zhiling);
                if (s != "")
                    tbTotal = Convert.ToDecimal(s);
                return zbTotal - tbTotal;
            }
            return 0;
        }

        /// <summary>
        /// Doubles single quotes so values can sit inside quoted SQL and DataTable filter literals;
        /// null is returned unchanged.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
    }
}
