/*
 * Checks a bidder's special engineering provisional sum details against the bid document's
 * provisional sum list for one section and unit project. It records missing, extra, mismatched and
 * duplicated items as error rows, and every kind except duplicates carries an adjustment amount
 * from GetTiaoZhengJE. The public CheckItem overloads load the bid document items into lstZBs and
 * the bidder items into lstTBs before deferring to the base class. The protected five-argument
 * overload does the comparison itself: it collects rows in the DataTable from BeginInsert through
 * InsertError_OtherItem and writes them in one bulk copy at the end. SQL is built by concatenation
 * with values escaped through SqlStr.
 */
using Alvorio.PingBiao.QingBiao.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    /// <summary>
    /// 专项工程暂估价明细
    /// </summary>
    public class DB_PingBiao_Eval_OKZhuanYeGCZGJMX : QingBiaoBase
    {
        //表名
        protected string tableName = string.Empty;
        //输出字段
        protected string fieldList = string.Empty;

        /// <summary>
        /// 专项工程暂估价
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>> lstZBs = null;
        /// <summary>
        /// 专项工程暂估价明细
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>> lstTBs = null;
        #region 构造函数
        public DB_PingBiao_Eval_OKZhuanYeGCZGJMX()
        {
            tableName = "PingBiao_Eval_OKZhuanYeGCZGJMX";
            // InsertError_OtherItem fills this column order by position. Its 18 values cover every
            // column except the last, ProjectCode, which DataRowCollection.Add leaves at its
            // default.
            fieldList = "row_id,TenderProjectId,BiaoDuanId,DanWeiGCNO,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaozhengTotal,TiaozhengType,ApplyUserName,ApplyTime,ErrorDescription,ErrorType,ProjectCode";
        }
        #endregion

        #region 检查方法
        /// <summary>
        /// 开始计算
        /// </summary>
        /// <param name="BiaoDuanGuid">标段Id</param>
        public override void CheckItem(string BiaoDuanGuid)
        {
            // Loads the bid document items once for the whole section before the base class runs.
            lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }
        /// <summary>
        /// 开始计算
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Reuses lstZBs when the one-argument overload has already filled it, so the bid
            // document list is not reloaded for each unit.
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            }
            lstTBs = new PingBiao_TB_ZhuanYeGCZGJMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }
        /// <summary>
        /// 开始计算
        /// </summary>
        /// <param name="BiaoDuanGuid">标段Id</param>
        /// <param name="DanWeiGuid">清单Id</param>
        /// <param name="DanWeiName">清单名称</param>
        /// <param name="DanWeiGCNo">清单工程内码</param>
        /// <param name="DanWeiGCName">清单工程名称</param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Error rows build up in this table across all four checks and are saved together at
            // the end of the method.
            DataTable dtErrorInsert = BeginInsert(tableName, fieldList);
            // The bidder items and the bid document items are matched to each other only by
            // dictionary key, through ContainsKey below.
            Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX> lstZhuanYeMXQiTa = new PingBiao_TB_ZhuanYeGCZGJMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);//所有专业工程暂估项
            Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ> lstZhuanYeMX = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid, DanWeiGCNo);//所有专业工程暂估项
            // List item codes for this unit project; they are used only to skip provisional items
            // whose code matches more than one list item.
            DataView dvQingDan = ExecuteDataView(@"select ItemCode,row_id from PingBiao_TB_QingDanItem_Qian where TenderProjectId='" + SqlStr(BiaoDuanGuid) + @"' and GCBH='" + SqlStr(DanWeiGCNo) + @"'");
            if (QingBiaoCfgTL.ZygczgjQueXiang)
            {
                foreach (KeyValuePair<string, PingBiao_ZB_ZhuanYeGCZGJ> kvp in lstZhuanYeMX)
                {
                    if (!lstZhuanYeMXQiTa.ContainsKey(kvp.Key))
                    {
                        // Missing item (TiaoZhengType "1"): the bid name goes into RightContent,
                        // the adjustment uses type "1", and the count is 1.
                        InsertError_OtherItem(ref dtErrorInsert, BiaoDuanGuid, kvp.Value.DanWeiGCNO, kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kvp.Value.Xh, kvp.Value.Mc, "", kvp.Value.Mc, 1, GetTiaoZhengJE(kvp.Value.Xh, kvp.Value.DanWeiGCNO, DanWeiGuid, "1"), "1", "ZGJMX_QXZYGCZGJ", "缺项专项工程暂估项清单", 0);
                    }
                }
            }

            string xh = "";
            string mc = "";
            string gcnr = "";
            decimal je = 0;
            string ErrorDescription = "";
            string RightContent = "";
            string ErrorContent = "";
            foreach (KeyValuePair<string, PingBiao_TB_ZhuanYeGCZGJMX> kvp in lstZhuanYeMXQiTa)
            {
                xh = kvp.Value.Xh;
                mc = kvp.Value.Mc;
                gcnr = kvp.Value.Gcnr;
                je = Convert.ToDecimal(kvp.Value.Je);
                // These accumulators are filled with += below, so they must be cleared for each
                // item or earlier items' messages would carry over.
                ErrorContent = "";
                RightContent = "";
                ErrorDescription = "";
                // Select uses DataColumn expression syntax, where a doubled quote is also an
                // escape. Zero or one match goes on to the checks; two or more skip the item
                // entirely.
                DataRow[] sss = dvQingDan.Table.Select(@"ItemCode='" + SqlStr(xh) + "'");
                if (sss.Length > 1)
                {
                    continue;
                }
                else
                {
                    #region 错误
                    // Extra item (TiaoZhengType "2") when the key exists only on the bidder side.
                    // If this check is switched off, such items match neither branch and are not
                    // reported.
                    if (QingBiaoCfgTL.ZygczgjDuoXiang && !lstZhuanYeMX.ContainsKey(kvp.Key))
                    {
                        InsertError_OtherItem(ref dtErrorInsert, BiaoDuanGuid, kvp.Value.DanWeiGCNO, kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, kvp.Value.Mc, "", 1, GetTiaoZhengJE(xh, kvp.Value.DanWeiGCNO, DanWeiGuid, "3"), "2", "ZGJMX_DXZYGCZGJ", "多项专项工程暂估项清单", kvp.Value.Row_ID);
                    }
                    else if (lstZhuanYeMX.ContainsKey(kvp.Key))
                    {
                        // Names and, on the next check, contents are compared only after both pass
                        // through ComFunction.FormatSpecialStr, so differences that function
                        // removes are not reported.
                        if (QingBiaoCfgTL.ZygczgjMCError && ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(lstZhuanYeMX[kvp.Key].Mc))
                        {
                            ErrorContent += "名称不正确；";
                            RightContent = RightContent + "名称：" + lstZhuanYeMX[kvp.Key].Mc + "；";
                            ErrorDescription = ErrorDescription + "所填专项工程暂估价清单项名称错误！ 清标以工程量清单准，名称：" + mc + "；";
                        }
                        if (QingBiaoCfgTL.ZygczgjGCMRError && ComFunction.FormatSpecialStr(gcnr) != ComFunction.FormatSpecialStr(lstZhuanYeMX[kvp.Key].Gcnr))
                        {
                            ErrorContent += "工程内容不正确；";
                            RightContent = RightContent + "工程内容：" + lstZhuanYeMX[kvp.Key].Gcnr + "；";
                            ErrorDescription = ErrorDescription + "所填专项工程暂估价清单项工程内容错误！ 清标以工程量清单准，工程内容：" + gcnr + "；";
                        }
                        // Amounts are compared after both are passed through
                        // ComFunction.FormatXiaoShuCount with 2. RightContent shows the bid amount
                        // and the description shows the bidder's amount.
                        if (QingBiaoCfgTL.ZygczgjJEError && ComFunction.FormatXiaoShuCount(je, 2) != ComFunction.FormatXiaoShuCount(lstZhuanYeMX[kvp.Key].Je, 2))
                        {
                            ErrorContent += "金额不正确；";
                            RightContent = RightContent + "金额：" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZhuanYeMX[kvp.Key].Je), 2) + "；";
                            ErrorDescription = ErrorDescription + "所填专项工程暂估价项金额错误！ 清标以工程量清单准，工程量：" + ComFunction.FormatXiaoShuCount(je, 2) + "；";
                        }
                        // Each message ends in "；", so only the trailing separator is dropped. For
                        // example, "名称不正确；金额不正确；" becomes "名称不正确；金额不正确".
                        if (ErrorContent.EndsWith("；"))
                        {
                            ErrorContent = ErrorContent.Substring(0, ErrorContent.Length - 1);
                        }
                        if (ErrorContent != "")
                        {
                            // Mismatched item (TiaoZhengType "3", adjustment type "2"). By
                            // position, the description text fills the ErrorContent column, the
                            // code "ZGJMX_CWZYGCZGJ" fills ErrorDescription, and the short message
                            // list fills ErrorType.
                            InsertError_OtherItem(ref dtErrorInsert, BiaoDuanGuid, kvp.Value.DanWeiGCNO, kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, ErrorDescription, RightContent, ErrorContent.Split(',').Length, GetTiaoZhengJE(xh, kvp.Value.DanWeiGCNO, DanWeiGuid, "2"), "3", "ZGJMX_CWZYGCZGJ", ErrorContent, kvp.Value.Row_ID);
                        }
                    }
                    #endregion
                }
            }
            #region 重复项
            if (QingBiaoCfgTL.ZygczgjCFError)
            {
                PingBiao_TB_ZhuanYeGCZGJMX xmqd_qian = new PingBiao_TB_ZhuanYeGCZGJMX(this);
                // GetItems is called on this same instance before GetRepeatQD is read from it. Its
                // return value is discarded here.
                xmqd_qian.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach (PingBiao_TB_ZhuanYeGCZGJMX var in xmqd_qian.GetRepeatQD())
                {
                    // Duplicate item (TiaoZhengType "4"): the unit fields come from each repeated
                    // item rather than the caller, and the adjustment is fixed at zero.
                    InsertError_OtherItem(ref dtErrorInsert, BiaoDuanGuid, var.DanWeiGCNO, var.DanWeiGCName, var.DanWeiGuid, var.DanWeiName, var.Xh, var.Mc, "", "", 1, 0M, "4", "ZGJMX_CFZYGCZGJ", "重复专项工程暂估项清单", 0);
                }
            }
            #endregion
            // All collected rows are written in batches of 500 using the same column list that
            // BeginInsert received.
            ExecDBSaveTable_SqlBulkCopy(dtErrorInsert, this.tableName, 500, this.fieldList);
        }
        /// <summary>
        /// 插入错误
        /// </summary>
        /// <param name="dtError">错误详细</param>
        /// <param name="BiaoDuanGuid">标段Id</param>
        /// <param name="DanWeiGCNo">清单工程内码</param>
        /// <param name="DanWeiGCName">清单工程名称</param>
        /// <param name="DanWeiGuid">清单Id</param>
        /// <param name="DanWeiName">清单名称</param>
        /// <param name="XH">序号</param>
        /// <param name="ItemName">项目名称</param>
        /// <param name="ErrorContent">错误内容</param>
        /// <param name="RightContent">正确内容</param>
        /// <param name="ErrorNum">错误条数</param>
        /// <param name="TiaoZhengTotal">调整总价</param>
        /// <param name="TiaoZhengType">调整类型</param>
        /// <param name="ErrorDescription">错误描述</param>
        /// <param name="ErrorType">错误类型</param>
        /// <param name="RowID_QingDanItem">RowID_QingDanItem</param>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // A new Guid becomes row_id. BiaoDuanGuid fills both TenderProjectId and BiaoDuanId,
            // "系统" is the applicant and the apply time is left as an empty string.
            object[] objs = { Guid.NewGuid().ToString(), BiaoDuanGuid, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, XH, ItemName, ErrorContent, RightContent, ErrorNum, TiaoZhengTotal, TiaoZhengType, "系统", "", ErrorDescription, ErrorType };
            //把错误插入到错误列表里面
            dtError.Rows.Add(objs);
        }
        /// <summary>
        /// 获取调整金额
        /// </summary>
        /// <param name="XH">序号</param>
        /// <param name="DanWeiGCNo">清单工程内码</param>
        /// <param name="DanWeiGuid">清单Id</param>
        /// <param name="ErrorType">错误类型</param>
        public decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid, string ErrorType)
        {
            decimal TiaoZhengTotal = 0;//调整金额
            decimal Z = 0;
            // ExecuteToString yielding "" means no amount was found, and the adjustment stays 0. A
            // non-numeric result would make Convert.ToDecimal throw.
            if (ErrorType == "1")//缺项
            {
                // Oracle-style query (SUBSTR, DUAL) that returns the merged list item amount whose
                // unit code shares its first three characters with the item code. The outer select
                // drops a null result.
                string Str = ExecuteToString(@"select je from 
 (SELECT 
(
 select aa.Je from PingBiao_TK_KonJianLv_Sec_QD_Qian aa,PingBiao_TB_QingDanItem_Qian bb where aa.MergeQingDanRowId=bb.RowId_Qian and aa.TenderProjectId='" + SqlStr(BiaoDuanGuid) + @"' and bb.GCBH='" + SqlStr(DanWeiGCNo) + @"' and bb.ItemCode='" + SqlStr(XH) + @"' and SUBSTR(aa.DanWeiBH,1,3)=SUBSTR(bb.ItemCode,1,3)
)
 as je
 FROM DUAL)
 where je is not null");
                if (Str != "")
                {
                    TiaoZhengTotal = Convert.ToDecimal(Str);
                }
                return TiaoZhengTotal;
            }
            else if (ErrorType == "3")//多项
            {
                // For an extra item, the whole bidder amount is taken away. For example, a JE of
                // 5000 returns -5000.
                string Strd = ExecuteToString(@"select JE from PingBiao_TB_ZhuanYeGCZGJMX_Qian where BiaoDuanGuid='" + SqlStr(BiaoDuanGuid) + @"' and DanWeiGCNO='" + SqlStr(DanWeiGCNo) + @"' and DanWeiGuid='" + SqlStr(DanWeiGuid) + @"' and Xh='" + SqlStr(XH) + @"'");
                if (Strd != "")
                {
                    Z = Convert.ToDecimal(Strd);
                }
                return (0 - Z);
            }
            else if (ErrorType.IndexOf("2") != -1)//单错、价格错误、内容错
            {
                // Reached by any type string containing "2" that is not exactly "1" or "3". The
                // result is the list item JinE minus the bidder's JE, so JinE 10000 and JE 8000
                // give 2000; a missing side counts as 0.
                string Str = ExecuteToString(@"select JE from PingBiao_TB_ZhuanYeGCZGJMX_Qian where BiaoDuanGuid='" + SqlStr(BiaoDuanGuid) + @"' and DanWeiGCNO='" + SqlStr(DanWeiGCNo) + @"' and Xh='" + SqlStr(XH) + @"' and DanWeiGuid='" + SqlStr(DanWeiGuid) + @"'");
                if (Str != "")
                {
                    Z = Convert.ToDecimal(Str);
                }

                Str = ExecuteToString(@"select JinE from PingBiao_TB_QingDanItem_Qian where TenderProjectId='" + SqlStr(BiaoDuanGuid) + @"' and GCBH='" + SqlStr(DanWeiGCNo) + @"' and ItemCode='" + SqlStr(XH) + @"'");

                if (Str != "")
                {
                    TiaoZhengTotal = Convert.ToDecimal(Str);
                }
                return TiaoZhengTotal - Z;
            }
            else
            {
                // Any other type, including "4" for duplicates, has no adjustment.
                return 0;
            }
        }
        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        /// <param name="value">原字符串</param>
        private static string SqlStr(string value)
        {
            // Doubles single quotes so a value stays inside its SQL literal, turning O'Neil into
            // O''Neil; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
