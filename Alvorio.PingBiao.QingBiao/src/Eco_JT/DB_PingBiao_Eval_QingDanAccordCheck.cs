/*
 * Compares the bill-of-quantities rows of one section, unit and sub-project in Bid_DividualDBS
 * against the rows in PingBiao_TB_QingDanItem, and records each mismatch as an error row.
 * CheckItem loads both views and calls StartCheck with an empty parent number. StartCheck walks
 * the Bid_DividualDBS tree one parent at a time and recurses into each matched item. Each
 * StartCheck call collects its errors in its own table from BeginInsert and bulk-saves that table
 * before returning. The QingBiaoCfgJT and QingBiaoCfg flags switch the missing, extra and
 * duplicate checks, and QingBiao_Reset deletes the section's error rows.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Transactions;
using Alvorio.PingBiao.QingBiao.Entity;
using Alvorio.PingBiao.QingBiao;

namespace Alvorio.PingBiao.QingBiao.Eco_JT
{
    /// <summary>
    /// 清单符合性检查
    /// </summary>
    public class DB_PingBiao_Eval_QingDanAccordCheck : QingBiaoBase
    {
        //需要自定义修改的值【开始】
        //集土专用的
        protected string tableName = DBTableName.PingBiao_Eval_QingDanErrorItem_JianTu;
        //纯企业数据的
        protected string fieldList = DBTableField.PingBiao_Eval_QingDanErrorItemList;
        //需要自定义修改的值【结束】

        /// <summary>
        /// 错误检查项目
        /// </summary>
        /// <param name="BiaoDuanGuid">标段Guid</param>
        /// <param name="DanWeiGuid">单位Guid</param>
        protected override void CheckItem(String BiaoDuanGuid, String DanWeiGuid, String DanWeiName, String DanWeiGCNo, String DanWeiGCName)
        {
            // Values are spliced into the SQL text after QuoteSqlValue doubles each single quote,
            // so a'b is sent as a''b.
            DataView dvTB = this.ExecuteDataView("SELECT d.* FROM Bid_DividualDBS d WHERE d.ValueListGuid='" + QuoteSqlValue(BiaoDuanGuid) + "' and d.ScchemaRulesGuid='" + QuoteSqlValue(DanWeiGuid) + "' and d.SortCode='" + QuoteSqlValue(DanWeiGCNo) + "' ORDER BY ParentScchema,SortCode");
            DataView dvZB = this.ExecuteDataView("SELECT * FROM [dbo].[PingBiao_TB_QingDanItem] WHERE BiaoDuanGuid='" + QuoteSqlValue(BiaoDuanGuid) + "' AND DanweiGCNo='" + QuoteSqlValue(DanWeiGCNo) + "' ORDER BY ParentQingDanNO,QingDanNO");

            // An empty parent number starts at the top level, and it is also the only case where
            // StartCheck runs the duplicate check.
            StartCheck(dvZB, dvTB, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName, "");
        }


        /// <summary>
        /// 根据目录对照清单
        /// </summary>
        public void StartCheck(DataView dvZB, DataView dvTB, String BiaoDuanGuid, String DanWeiGuid, String DanWeiName, String DanWeiGCNo, String DanWeiGCName, String ParentQingDanNo)
        {
            //错误结果
            DataTable dtError = this.BeginInsert(tableName, fieldList);
            //如果清单缺失
            if (QingBiaoCfgJT.QueQingDan)
            {
                #region 投标未找到清单
                // Each PingBiao_TB_QingDanItem row under the current parent that has no
                // Bid_DividualDBS row with the same parent and number gets a SHALE error.
                foreach (DataRow item in dvZB.Table.Select("ParentQingDanNO='" + ParentQingDanNo + "'"))
                {
                    string qingDanNo = item["QingDanNO"].ToString();
                    // Setting RowFilter here changes dvTB itself; the row-by-row pass below sets
                    // its own filter for the current parent.
                    dvTB.RowFilter = "ParentScchema='" + ParentQingDanNo + "' AND SortCode='" + qingDanNo + "'";
                    if (dvTB.Count == 0)
                    {
                        // GetErrorType returns a '~'-separated pair: part 1 is passed as the error
                        // number and part 0 as the error type.
                        InsertError_QingDanItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, qingDanNo, item["QingDanName"].ToString(), "", item["QingDanName"].ToString(), ComFunction.GetErrorType("SHALE").Split('~')[1], ComFunction.GetErrorType("SHALE").Split('~')[0]);
                    }
                }
                #endregion
            }

            // dvTB.Count is read again on every pass, and the recursive call below resets
            // RowFilter on the same view, so the filter for this parent is set again after each
            // return.
            dvTB.RowFilter = "ParentScchema='" + ParentQingDanNo + "'";
            for (int i = 0; i < dvTB.Count; i++)
            {
                string qingDanNo = dvTB[i]["SortCode"].ToString();
                // The lookup uses Select on the underlying table, so it is not affected by any
                // RowFilter on dvZB.
                DataRow[] rows = dvZB.Table.Select("ParentQingDanNO='" + ParentQingDanNo + "' AND QingDanNO='" + qingDanNo + "'");
                //多清单处理
                if (rows.Length == 0)
                {
                    // With no match, a DMORE error is added only when DuoQingDan is set, and the
                    // continue below skips both the comparisons and the recursion into this row's
                    // children.
                    if (QingBiaoCfg.DuoQingDan) //如果勾选多清单则错误
                    {
                        // Like the other error rows, this one stores the sub-project number and
                        // name in the sub-project columns.
                        InsertError_QingDanItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, qingDanNo, dvTB[i]["ScchemaName"].ToString(), dvTB[i]["ScchemaName"].ToString(), "", ComFunction.GetErrorType("DMORE").Split('~')[1], ComFunction.GetErrorType("DMORE").Split('~')[0]);
                    }
                    continue;
                }
                String Name = dvTB[i]["ScchemaName"].ToString();
                String Fig = dvTB[i]["Fig"].ToString();
                // Both sides go through GetQuantity before they are compared.
                String QingDanItemQuantity = ComFunction.GetQuantity(dvTB[i]["OPQuantity"].ToString());

                // Each failed check appends a code ending in ';'. For example, a wrong name and a
                // wrong quantity give "CHGQD_LN;CHGQD_GCL;", which GetErrorType looks up once, so
                // one error row covers every mismatch of the item.
                String itemErrorType = "";
                String itemErrorContent = "";
                String itemRightConent = "";
                #region 清单一般信息

                //清单名称
                if (ComFunction.FormatSpecialStr(Name) != ComFunction.FormatSpecialStr(rows[0]["QingDanName"].ToString()))
                {
                    // Names count as different only after FormatSpecialStr has been applied to
                    // both sides.
                    itemErrorType += "CHGQD_LN;";
                    itemErrorContent += "<br/>清单错误名称：<span style='color:blue'>" + rows[0]["QingDanName"] + "</span>";
                    itemRightConent += "<br/>清单正确名称：<span style='color:red'>" + Name + "</span>";
                }

                //特征信息
                if (ComFunction.FormatSpecialStr(Fig) != ComFunction.FormatSpecialStr(rows[0]["QingDanTZInfo"].ToString()))
                {
                    itemErrorType += "CHGQD_TZ;";
                    itemErrorContent += "<br/>清单错误描述：<span style='color:blue'>" + rows[0]["QingDanTZInfo"] + "</span>";
                    itemRightConent += "<br/>清单正确描述：<span style='color:red'>" + Fig + "</span>";
                }

                //工程量
                if (QingDanItemQuantity != ComFunction.GetQuantity(rows[0]["QingDanItemQuantity"].ToString()))
                {
                    itemErrorType += "CHGQD_GCL;";
                    itemErrorContent += "<br/>清单错误工程量：<span style='color:blue'>" + ComFunction.GetQuantity(rows[0]["QingDanItemQuantity"].ToString()) + "</span>";
                    itemRightConent += "</br>清单正确工程量：<span style='color:red'>" + QingDanItemQuantity + "</span>";
                }

                //类型检查
                if (itemErrorType != "")
                {
                    // No row is added when all three checks pass, because itemErrorType is then
                    // still empty.
                    InsertError_QingDanItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, qingDanNo, Name, itemRightConent, itemErrorContent, ComFunction.GetErrorType(itemErrorType).Split('~')[1], ComFunction.GetErrorType(itemErrorType).Split('~')[0]);
                }
                #endregion

                // This row's ProjectGuid becomes the next parent number. Children are then matched
                // by ParentScchema in Bid_DividualDBS and by ParentQingDanNO in
                // PingBiao_TB_QingDanItem.
                StartCheck(dvZB, dvTB, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName, dvTB[i]["ProjectGuid"].ToString());
                dvTB.RowFilter = "ParentScchema='" + ParentQingDanNo + "'";

            }

            //清单重复

            if (QingBiaoCfgJT.QingDanCFError && ParentQingDanNo == "")
            {
                // The duplicate check covers the whole sub-project, not just the current parent,
                // so it runs only at the top level.
                PingBiao_TB_QingDanItem qDItem = new PingBiao_TB_QingDanItem(this);
                // The items are loaded for this section, sub-project and unit, and each item that
                // GetRepeatQD yields becomes a QDCF error row.
                qDItem.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach (PingBiao_TB_QingDanItem item in qDItem.GetRepeatQD())
                {
                    InsertError_QingDanItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, item.QingDanNO, item.QingDanName, item.QingDanName, "", ComFunction.GetErrorType("QDCF").Split('~')[1], ComFunction.GetErrorType("QDCF").Split('~')[0]);
                }
            }

            // Only the rows gathered by this call are saved here, so a nested call's errors reach
            // the table before its caller's errors.
            this.ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }

        /// <summary>
        /// 插入错误信息
        /// </summary>
        /// <param name="BiaoDuanGuid">标段Guid</param>
        protected void InsertError_QingDanItem(ref DataTable dtError, string BiaoDuanGuid, String DanWeiGCNo, String DanWeiGCName, String DanWeiGuid, String DanWeiName, String QingDanNO, String QingDanName, String ErrorContent, String RightContent, String ErrorNum, String ErrorType)
        {
            // Rows.Add places the values by position, so this order has to follow the columns that
            // BeginInsert built from fieldList. A new Guid string leads each row as its key.
            object[] row = { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, QingDanNO, QingDanName, ErrorContent, RightContent, ErrorNum, ErrorType };
            dtError.Rows.Add(row);
        }

        /// <summary>
        /// 将当前子项目检查重置
        /// </summary>
        public override void QingBiao_Reset()
        {
            // Rows are removed for the whole section in this.BiaoDuanGuid, across all units and
            // sub-projects, from the table that tableName starts with.
            this.ExecuteNonQuery("DELETE FROM " + DBTableName.PingBiao_Eval_QingDanErrorItem_JianTu + " WHERE BiaoDuanGuid = '" + QuoteSqlValue(this.BiaoDuanGuid) + "'");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            // A null value stays null. Otherwise each ' becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
