/*
 * Checks a bidder's measure items and other-item fees against the tender bill and turns each
 * mismatch into an error row for later bulk saving. Both classes follow the same flow: BeginInsert
 * gives an empty error DataTable built from the class's table and field list, the checks add rows
 * to it, and ExecDBSaveTable_SqlBulkCopy writes them in batches of 500. For the measure-item
 * check, the public CheckItem overloads load the tender (ZB) and bid (TB) item dictionaries into
 * shared fields and then call the base class. The protected five-argument override then fetches
 * its own dictionaries for a single unit project and matches them by dictionary key. Which checks
 * run is decided by flags on QingBiaoCfgTD.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    /// <summary>
    /// Finds three kinds of measure-item errors: tender items the bid lacks, matching items whose
    /// name, unit or quantity differ, and bid items marked as duplicates.
    /// </summary>
    public class DB_PingBiao_Eval_OKMeasureItem : QingBiaoBase
    {
        /// <summary>
        /// Stays empty until Init runs, so Init has to be called before any CheckItem overload,
        /// because they pass these values to BeginInsert and to the bulk save.
        /// </summary>
        protected string tableName = "";
        protected string fieldList = "";
        /// <summary>
        /// Both dictionaries are filled by the public CheckItem overloads; the protected
        /// per-unit-project check does not read them and loads its own narrower dictionaries
        /// instead.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>> lstZBs;
        public Dictionary<string, Dictionary<string, PingBiao_TB_MeasureItem>> lstTBs;

        public DB_PingBiao_Eval_OKMeasureItem()
            : base()
        {

        }

        /// <summary>
        /// Calls base.Init first so that IsOracle and the database members it sets are ready; both
        /// database branches choose the same error table.
        /// </summary>
        public override void Init(string BiaoDuanGuid, Database db, System.Data.Common.DbConnection conn)
        {
            base.Init(BiaoDuanGuid, db, conn);

            if (IsOracle())
            {
                tableName = "PingBiao_Eval_ErrorMeasureItem";
            }
            else
            {
                tableName = "PingBiao_Eval_ErrorMeasureItem";
            }
            // The column order here must match the value order built in InsertError_Csxm2Item,
            // position by position, across all 19 columns.
            fieldList = "ErrorItem_Guid,BiaoDuanGuid,QingDanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,MeasureItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,OperateMan,OperateDate,ErrorDescription,ErrorType,RowID_QingDanItem";

        }

        /// <summary>
        /// Loads the tender items for the whole section before the base check runs, replacing any
        /// dictionary left over from an earlier call.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid)
        {
            lstZBs = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // The tender dictionary is loaded only when it is missing, so one section-wide load is
            // reused across calls for each bidder, while the bid dictionary is loaded fresh for
            // every bidder.
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid);
            }
            lstTBs = new PingBiao_TB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        ///  验证措施项1(vc_XH)、措施项2(vc_MeasureItem)
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Every check below adds rows to this single table, and it is saved once at the end,
            // so a failure partway through saves nothing for this unit project.
            DataTable dtError = BeginInsert(tableName, fieldList);
            // Tender and bid items are paired only when their dictionary keys are equal; a key on
            // one side only counts as missing (tender only) or is skipped (bid only).
            Dictionary<string, PingBiao_TB_MeasureItem> lstTB = new PingBiao_TB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            Dictionary<string, PingBiao_ZB_MeasureItem> lstZB = new PingBiao_ZB_MeasureItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            // For each tender item with no bid item under the same key, one error row is added
            // with ErrorNum 1, taking the row's unit project number, name and order number from
            // the tender item.
            if (QingBiaoCfgTD.QueCsxm2)
            {
                foreach (KeyValuePair<string, PingBiao_ZB_MeasureItem> zb in lstZB)
                {
                    if (!lstTB.ContainsKey(zb.Key))
                    {
                        //少做措施项
                        InsertError_Csxm2Item(ref dtError
                             , BiaoDuanGuid
                             , zb.Value.DanWeiGcNO
                             , zb.Value.DanWeiGCName
                             , DanWeiGuid
                             , DanWeiName
                             , zb.Value.OrderNum
                             , zb.Value.MeasureItemName
                             , ""
                             , zb.Value.MeasureItemName
                             , 1
                             , GetTiaoZhengJE(zb.Value.OrderNum, DanWeiGCNo, DanWeiGuid, "",""), "未投措施项的余额不调整", "少做措施项", "", 0);
                    }
                }
            }
            string sXH;
            string item;
            string error;
            string right;
            string errorContent;
            // The same string variables are reset for each matched pair so that the messages of
            // one item do not carry over into the next.
            if (QingBiaoCfgTD.Csxm2MCError)
            {
                foreach (KeyValuePair<string, PingBiao_TB_MeasureItem> tb in lstTB)
                {
                    if (lstZB.ContainsKey(tb.Key))
                    {
                        sXH = tb.Value.OrderNum;
                        item = tb.Value.MeasureItemName;
                        error = "";
                        right = "";
                        errorContent = "";
                        // Names and units are compared after FormatSpecialStr is applied to both
                        // sides, so differences it removes do not count; the quantity below is
                        // compared as an exact value.
                        if (ComFunction.FormatSpecialStr(item) != ComFunction.FormatSpecialStr(lstZB[tb.Key].MeasureItemName))
                        {
                            error += "措施项1不对;";
                            right += "措施项描述为[" + lstZB[tb.Key].MeasureItemName + "];";
                            errorContent += "措施项1[" + item + "];";
                        }

                        if (ComFunction.FormatSpecialStr(tb.Value.Unit) != ComFunction.FormatSpecialStr(lstZB[tb.Key].Unit))
                        {
                            error += "单位不对;";
                            right += "单位名称为[" + lstZB[tb.Key].Unit + "];";
                            errorContent += "单位名称[" + tb.Value.Unit + "];";
                        }

                        if (tb.Value.Quantity != lstZB[tb.Key].Quantity)
                        {
                            error += "工程量不对;";
                            right += "工程量为[" + ComFunction.GetQuantity(lstZB[tb.Key].Quantity.ToString()) + "];";
                            errorContent += "工程量[" + ComFunction.GetQuantity(tb.Value.Quantity.ToString());
                        }
                        // One row is added per item however many fields differ. For example, a
                        // wrong name plus a wrong unit add two segments to each message string,
                        // one per field, in the same row.
                        if (error != "")
                        {
                            // GetErrorType turns the accumulated message into a string split on
                            // '~'; part 0 becomes ErrorType and part 1 is parsed as ErrorNum, so a
                            // return value without a '~' would make arr_return[1] throw.
                            string[] arr_return = ComFunction.GetErrorType(error).Split('~');
                            InsertError_Csxm2Item(ref dtError
                                , BiaoDuanGuid
                                , tb.Value.DANWEIGCNO
                                , tb.Value.DanWeiGCName
                                , DanWeiGuid
                                , DanWeiName
                                , tb.Value.OrderNum
                                , tb.Value.MeasureItemName
                                , errorContent
                                , right
                                , Convert.ToInt32(arr_return[1]), 0, "按实列支，依规调整项目余额", "措施项错误", arr_return[0], tb.Value.Row_ID);

                        }
                    }
                }

            }
            // Looks at every bid item in this unit project, not only the ones that match a tender
            // key, and adds one row for each item whose Isduplicate flag is set.
            if (QingBiaoCfgTD.Csxm2CFError)
            {
                foreach (PingBiao_TB_MeasureItem tb in lstTB.Values)
                {
                    if (tb.Isduplicate)
                    {
                        InsertError_Csxm2Item(ref dtError
                            , BiaoDuanGuid
                            , tb.DANWEIGCNO
                            , tb.DanWeiGCName
                            , tb.DanWeiGuid
                            , tb.DanWeiName
                            , tb.OrderNum
                            , tb.MeasureItemName, ""
                            , "", 1, 0, "按实列支，依规调整项目余额", "出现重复的措施项", "", tb.Row_ID);
                    }
                }
            }
            // Writes all collected rows in batches of 500; when no check fired, the table is
            // empty.
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }

        /// <summary>
        /// Returns the adjustment amount for a given adjustment type. Only "少做措施项" and "出现重复的措施项"
        /// query the database; every other type, known or not, returns 0.
        /// </summary>
        public decimal GetTiaoZhengJE(string OrderNum, string DanWeiGCNo,string DanWeiGuid,string TiaoZhengType,string ErrorType)
        {
            decimal errorJE = 0;
            if (TiaoZhengType == "少做措施项")
            {
                // The LIKE pattern matches any OrderNum that starts with the given order number.
                // For example, "2.1" also matches "2.1.3" and "2.10", so child rows are summed
                // together with the item. BiaoDuanGuid here is the inherited field, not a
                // parameter.
                string result = this.ExecuteToString(@"SELECT Sum(cast(isnull(TotalPrice,0) as decimal(18,6))) from PingBiao_ErrorMeasureItem where ErrorType='0' and OrderNum LIKE '"+ EscapeSql(OrderNum) + "%' and BiaoDuanGuid='"+EscapeSql(BiaoDuanGuid)+"' and DanWeiGCNo='"+ EscapeSql(DanWeiGCNo) + "'");
                // An empty result is treated as no amount, so errorJE stays 0; any other text goes
                // through Convert.ToDecimal.
                if(result!="")
                {
                    errorJE = Convert .ToDecimal (result);
                }
                return errorJE;
            }
            else if (TiaoZhengType == "多做措施项")
            {
                return 0;
            }
            else if (TiaoZhengType == "措施项错误")
            {
                return 0;
            }
            else if (TiaoZhengType == "出现重复的措施项")
            {
                // Sums the difference between the two fee columns for rows that are not deleted
                // and belong to this section, unit project number and unit guid, again matching
                // OrderNum by prefix.
                string result= this.ExecuteToString(@"	SELECT sum(isnull(cast(MeasureItemFee  as decimal(18,6)),0)-isnull(cast(MeasureItemFeeT as decimal(18,6)),0)) 
		FROM dbo.PingBiao_ExpFeeMeasureItem
		WHERE OrderNum LIKE '"+ EscapeSql(OrderNum) + "%' AND DELETED = '0'	AND Vc_BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "'		AND DANWEIGCNO = '"+EscapeSql(DanWeiGCNo)+"'     AND ISDUPLICATE = '0'		AND ISDUPLICATE NOT IN ('0', '1')		AND Vc_DanWeiGCGuid = '"+EscapeSql(DanWeiGuid)+"'");
                if (result != "")
                {
                    errorJE = Convert.ToDecimal (result);
                }
                // The sum is negated. For example, a summed difference of 350.00 returns -350.00.
                return -errorJE;
            }
            else if (TiaoZhengType == "措施项1顺序错误")
            {
                return 0;
            }
            else if (TiaoZhengType == "措施项1漏编号")
            {
                return 0;
            }
            return 0;
        }


        /// <summary>
        /// 插入审核错误数据
        /// </summary>
        /// <param name="dtError">错误内容表</param>
        /// <param name="ErrorNum">错误个数</param>
        /// <param name="TiaoZhengTotal">调整金额</param>
        /// <param name="TiaoZhengType">调整类型</param>
        /// <param name="ErrorDescription">备注</param>
        /// <param name="ErrorType">错误类型</param>
		/// <param name="RowID_QingDanItem">防止清单相同，是措施项个数</param>
        public void InsertError_Csxm2Item(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string MeasureItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // The values follow fieldList: ErrorItem_Guid is a fresh Guid, QingDanGuid is empty,
            // OperateMan gets "00" and OperateDate is empty. The parameter named ErrorDescription
            // fills the ErrorDescription column.
            object[] values = new object[]{
                System.Guid.NewGuid().ToString()
                , BiaoDuanGuid
                , ""
                , DanWeiGCNo
                , DanWeiGCName
                , DanWeiGuid
                , DanWeiName
                , XH
                , MeasureItemName
                , ErrorContent
                , RightContent
                , ErrorNum
                , TiaoZhengTotal
                , TiaoZhengType
                , "00"
                , ""
                , ErrorDescription
                , ErrorType
                , RowID_QingDanItem
            };
            // DataRowCollection.Add takes the values by position, so the array has to follow the
            // table's column order exactly.
            dtError.Rows.Add(values);
        }

        /// <summary>
        /// Doubles single quotes so that a value stays inside its quoted SQL literal, and turns
        /// null into an empty string; the % and _ characters are left unchanged in LIKE patterns.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

    }



    /// <summary>
    /// Compares two other-item amounts for each unit project, each identified by a configured item
    /// name, and records an error row with the difference when they do not match.
    /// </summary>
    public class DB_PingBiao_Eval_OKOtherItem : QingBiaoBase
    {
        // The bid bill and the tender bill that the provisional-sum checks read.
        protected string QingDanTableName = "PingBiao_TB_QingDan";
        protected string ZhaoBiaoGCTableName = "PingBiao_ZB_QingDan";
        /// <summary>
        /// Unlike the measure-item class, these are set in the constructor, so they are ready
        /// without an Init override.
        /// </summary>
        protected string tableName = "";
        protected string fieldList = "";

        public DB_PingBiao_Eval_OKOtherItem()
            : base()
        {
            this.tableName = "PingBiao_Eval_ErrorOtherItem";
            this.fieldList = "ErrorItem_Guid,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,OperateMan,OperateDate,Memo,ErrorType";
        }

        /// <summary>
        /// 工程检查 验证规费项目(vc_ItemName) 税金项目(vc_ItemName)
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Of the four views, the ZL pair both read the tender table and the ZY pair both read
            // the bid table. In each pair the first view is filtered by the unit guid and the
            // second is not, and each lookup uses only leaf rows (B_HaveChildren='0') whose item
            // name equals the configured name.
            DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);
            DataView dv_ZLdata = this.ExecuteDataView("select Vc_JiJianFee,vc_ItemName,RowID_Qingdan AS Row_ID from " + this.ZhaoBiaoGCTableName + " where Vc_BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and Vc_DanWeiGCGuid='" + EscapeSql(DanWeiGuid) + "' and B_HaveChildren='0' and Vc_ItemName='" + EscapeSql(PBOtherItemZLConfig) + "' and vc_dwgcno='" + EscapeSql(DanWeiGCNo) + "'");
            DataView dv_ZYdata = this.ExecuteDataView("select Vc_ItemName,Vc_TotalPrice_1,Vc_UnitPrice_1,Vc_Quantity,Vc_Unit,RowID_Qingdan AS Row_ID from " + this.QingDanTableName + " where Vc_BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and Vc_DanWeiGCGuid='" + EscapeSql(DanWeiGuid) + "' and B_HaveChildren='0' and Vc_ItemName='" + EscapeSql(PBOtherItemZYConfig) + "' and vc_dwgcno='" + EscapeSql(DanWeiGCNo) + "'");
            DataView dv_ZLGCZGJdata = this.ExecuteDataView("select Vc_JiJianFee,vc_ItemName,RowID_Qingdan AS Row_ID from " + this.ZhaoBiaoGCTableName + " where Vc_BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and B_HaveChildren='0' and Vc_ItemName='" + EscapeSql(PBOtherItemZLConfig) + "' and vc_dwgcno='" + EscapeSql(DanWeiGCNo) + "'");
            DataView dv_ZYGCZGJdata = this.ExecuteDataView("select Vc_ItemName,Vc_TotalPrice_1,Vc_UnitPrice_1,Vc_Quantity,Vc_Unit,RowID_Qingdan AS Row_ID from " + this.QingDanTableName + " where Vc_BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and B_HaveChildren='0' and Vc_ItemName='" + EscapeSql(PBOtherItemZYConfig) + "' and vc_dwgcno='" + EscapeSql(DanWeiGCNo) + "'");
            //招标其他项目费用纪检监察费
            if (QingBiaoCfgTD.QtxmZLJEError && dv_ZLdata.Count > 0 && dv_ZLGCZGJdata.Count > 0)
            {
                // Only the first row of each view is compared. An empty or null value counts as 0,
                // so an empty fee compared with 0 gives no error.
                decimal dZLJE = string.IsNullOrEmpty(Convert.ToString(dv_ZLdata[0]["Vc_JiJianFee"])) ? 0 : Convert.ToDecimal(dv_ZLdata[0]["Vc_JiJianFee"]);
                decimal dTBJE = string.IsNullOrEmpty(Convert.ToString(dv_ZLGCZGJdata[0]["Vc_JiJianFee"])) ? 0 : Convert.ToDecimal(dv_ZLGCZGJdata[0]["Vc_JiJianFee"]);
                if (dZLJE != dTBJE)
                {
                    // The adjustment is the second amount minus the first. For example, amounts of
                    // 1000.00 and 1200.00 record 200.00, and the texts show both amounts formatted
                    // to two decimals.
                    this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, "", dv_ZLdata[0]["vc_ItemName"].ToString(), "应缴金额：" + ComFunction.FormatXiaoShuCount ( dZLJE ,2), "实际缴费金额：" + ComFunction.FormatXiaoShuCount ( dTBJE ,2), 1, dTBJE - dZLJE, "依规调整", "", "其他项目错误", Convert.ToInt32(dv_ZLdata[0]["Row_ID"]));
                }
            }

            //招标其他项目费用工程转供应电费
            if (QingBiaoCfgTD.QtxmZYGCZGJError && dv_ZYdata.Count > 0 && dv_ZYGCZGJdata.Count > 0)
            {
                // The amounts stay strings here and are converted with Convert.ToDecimal at each
                // use; empty values default to "0.00" and "0", which both compare as zero.
                string dZLJE = string.IsNullOrEmpty(dv_ZYdata[0]["Vc_TotalPrice_1"].ToString()) ? "0.00" : dv_ZYdata[0]["Vc_TotalPrice_1"].ToString();
                string dTBJE = string.IsNullOrEmpty(dv_ZYGCZGJdata[0]["Vc_TotalPrice_1"].ToString()) ? "0" : dv_ZYGCZGJdata[0]["Vc_TotalPrice_1"].ToString();
                // Only numeric equality matters here, so "0.00" and "0" count as equal.
                if (Convert.ToDecimal(dZLJE) != Convert.ToDecimal(dTBJE))
                {
                    this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, "", dv_ZYdata[0]["Vc_ItemName"].ToString(), "合计"+ComFunction.FormatXiaoShuCount(Convert.ToDecimal(dZLJE),2), "合计"+ComFunction.FormatXiaoShuCount(Convert.ToDecimal(dTBJE),2), 1, Convert.ToDecimal(dTBJE) - Convert.ToDecimal(dZLJE), "依规调整", "", "其他项目错误", Convert.ToInt32(dv_ZYdata[0]["Row_ID"]));
                }
            }

            // Saves the rows from both checks in one bulk write of up to 500 rows per batch.
            this.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
        }

        /// <summary>
        /// 插入其他表检查项
        /// </summary>
        /// <param name="dtError"></param>
        /// <param name="ItemName"></param>
        /// <param name="ErrorContent"></param>
        /// <param name="RightContent"></param>
        /// <param name="ErrorNum"></param>
        /// <param name="TiaoZhengTotal"></param>
        /// <param name="TiaoZhengType"></param>
        /// <param name="ErrorDescription"></param>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // There are 17 values, matching fieldList; ErrorDescription goes into the Memo column
            // and RowID_QingDanItem is not stored, because the field list has no column for it.
            object[] values = new object[]{
                System.Guid.NewGuid().ToString()
                , BiaoDuanGuid
                , DanWeiGCNo
                , DanWeiGCName
                , DanWeiGuid
                , DanWeiName
                , XH
                , ItemName
                , ErrorContent
                , RightContent
                , ErrorNum
                , TiaoZhengTotal
                , TiaoZhengType
                , "00"
                , ""
                , ErrorDescription
                , ErrorType
            };
            dtError.Rows.Add(values);
        }

        /// <summary>
        /// Deletes only this section's rows whose ErrorType equals the literal "其他项目错误", the same
        /// text CheckItem stores, and only where Deleted is '0'.
        /// </summary>
        public void PingBiao_OtherAccordCheck_Reset()
        {
            this.ExecuteNonQuery("DELETE FROM  " + this.tableName + "  where BiaoDuanGuid ='" + EscapeSql(this.BiaoDuanGuid) + "' and ErrorType='" + "其他项目错误" + "' and Deleted ='0'");
        }

        /// <summary>
        /// Deletes every row in the error table for the current section where Deleted is '0',
        /// whatever its ErrorType.
        /// </summary>
        public override void QingBiao_Reset()
        {
            this.ExecuteNonQuery("DELETE FROM " + this.tableName + " where  BiaoDuanGuid ='" + EscapeSql(this.BiaoDuanGuid) + "' and Deleted ='0'");
        }

        /// <summary>
        /// The same quote-doubling helper as in the measure-item class, kept private here so that
        /// each class has its own copy.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
