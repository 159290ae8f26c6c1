/*
 * Compares the "other items" totals of a bid's price list between the evaluation stage and the
 * tender-document stage, and stores each mismatch as an error row. The public CheckItem loads
 * evaluation-stage (PB) and tender-stage (ZB) rows from the ZLD and ZYGCZGJ tables. It groups each
 * result set by DanWeiGCNo into per-project DataTables, opens an error buffer and then calls
 * base.CheckItem. The protected per-project overload reads those four dictionaries, compares first
 * rows, fills the buffer through InsertError_OtherItem and bulk-saves it, so the public overload
 * must run before it. Two reset methods run SQL scoped to the member BiaoDuanGuid.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace Alvorio.PingBiao.QingBiao.Eco
{
    /// <summary>
    /// 评标清标
    /// </summary>
    public class DB_PingBiao_Eval_OKOtherItem : QingBiaoBase
    {
        #region 初始
        /// <summary>
        /// Target table for the error rows; it is passed to BeginInsert and to the bulk copy.
        /// </summary>
        protected string tableName;
        /// <summary>
        /// Column list for the error table; InsertError_OtherItem adds rows by position, so the
        /// order of the buffer's columns decides where each value lands.
        /// </summary>
        protected string fieldList;
        public DB_PingBiao_Eval_OKOtherItem() : base()
        {
            this.tableName = "";
            this.fieldList = "";

            this.tableName = "T_QingDanBsMap_Error_OtherItem";
            this.fieldList = "GUID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,ErrorType,ErrorDescription,ErrorSource,RowID_QingDanItem";
        }

        /// <summary>
        /// Each dictionary maps DanWeiGCNo to a DataTable holding that project's rows in query
        /// order; PB tables hold one bidder's rows, ZB tables hold the tender-stage rows of the
        /// whole section. They stay null until the public CheckItem runs, and the protected
        /// overload calls ContainsKey on them without a null check.
        /// </summary>
        protected Dictionary<string, DataTable> lstPBOtherItemZLDv = null;
        protected Dictionary<string, DataTable> lstPBOtherItemZYGCZGJDv = null;
        protected Dictionary<string, DataTable> lstZBOtherItemZLDv = null;
        protected Dictionary<string, DataTable> lstZBOtherItemZYGCZGJDv = null;

        /// <summary>
        /// Error buffer shared by every per-project call; it is created once and cleared at the
        /// start of each call.
        /// </summary>
        protected DataTable dtError_OtherItem = null;
        #endregion

        /// <summary>
        /// SQL 字符串值转义
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles single quotes so a value can sit inside a '...' SQL literal; null becomes an
            // empty string, so a null guid yields a condition like BiaoDuanGuid=''.
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 重载父类方法区
        /// <summary>
        /// 执行其他清标项的清标比较
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            //评标阶段其他清标项数据行:只取当前标段当前单位所有单位工程
            this.lstPBOtherItemZLDv = new Dictionary<string, DataTable>();
            // Evaluation-stage provisional-sum rows for this section and this bidder;
            // PBOtherItemZLConfig is appended unchanged as the ORDER BY clause, so it must be a
            // valid column list for this table.
            DataTable dtPBTemp = base.ExecuteDataView("SELECT GUID,System_RowID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ZhaoBiaoFalv,ItemName,ItemParent,Remark,ZhaoBiaoContent" +
                " ,TouBiao01Content,TouBiao02Content,TouBiao03Content,TouBiao04Content,TouBiao05Content,TouBiao06Content,TouBiao07Content,TouBiao08Content,TouBiao09Content,TouBiao10Content,TouBiao11Content,TouBiao00Content,JudgeResult,Bool01,Int01,OrderID" +
                " ,MappingPCName,Type,Bool02,Bool03,Bool04,Bool05,Bool06,Bool07,Bool08,Bool09,Bool10,Bool11,Bool12,Bool13,Bool14,Bool15,Bool16,Bool17,Bool18,Bool19,Bool20 " +
                " FROM T_PingBiao_Eval_OtherZLD WHERE BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "' AND DanWeiGuid='" + SqlEscape(DanWeiGuid) + "'" +
                " ORDER BY " + PBOtherItemZLConfig + "").Table;

            // Splits the result by project: the first row of a new DanWeiGCNo creates a
            // schema-only Clone, and later rows append to it. For example, rows with DanWeiGCNo
            // "01", "02", "01" give table "01" with two rows and table "02" with one, each keeping
            // the sorted order.
            foreach (DataRow drp in dtPBTemp.Rows)
            {
                if (!this.lstPBOtherItemZLDv.ContainsKey(drp["DanWeiGCNo"].ToString()))
                    this.lstPBOtherItemZLDv.Add(drp["DanWeiGCNo"].ToString(), dtPBTemp.Clone());

                // A DataRow can belong to only one table, so a new row is created from the target
                // table and filled column by column instead of adding drp itself.
                DataRow dr = this.lstPBOtherItemZLDv[drp["DanWeiGCNo"].ToString()].NewRow();
                foreach (DataColumn item in dtPBTemp.Columns)
                {
                    dr[item.ColumnName] = drp[item.ColumnName];
                }

                this.lstPBOtherItemZLDv[drp["DanWeiGCNo"].ToString()].Rows.Add(dr);
            }

            this.lstPBOtherItemZYGCZGJDv = new Dictionary<string, DataTable>();
            // Same load and grouping for the evaluation-stage ZYGCZGJ table, sorted by
            // PBOtherItemZYConfig.
            DataTable dtPBTemp0 = base.ExecuteDataView("SELECT GUID,DataType,ItemNo,DanWeiGCNo,DanWeiGCName,SysPID,Name,SysReportProcess_TableNo, SysReportProcess_FieldNo, "
                + "SysReportProcess_ItemNo, SysReportProcess_KuoZhan01,SysReportProcess_SummaryField1,SysReportProcess_SummaryField2,SysReportProcess_SummaryField3, "
                + "ZhaoBiaoFalv,ZhaoBiaoContent,TouBiao01Content, "
                + "TouBiao02Content,TouBiao03Content,TouBiao04Content,TouBiao05Content,TouBiao06Content,TouBiao07Content,TouBiao08Content,TouBiao09Content,TouBiao10Content,TouBiao11Content,TouBiao00Content, "
                + "SortID,Remark,JudgeResult,Bool01,Bool02,Bool03,Bool04,Bool05,Bool06,Bool07,Bool08,Bool09,Bool10,Bool11,Bool12,Bool13,Bool14,Bool15 "
                + " FROM T_PingBiao_Eval_OtherZYGCZGJ WHERE BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "' AND DanWeiGuid='" + SqlEscape(DanWeiGuid) + "'"
                + " ORDER BY " + PBOtherItemZYConfig + "").Table;
            foreach (DataRow drp in dtPBTemp0.Rows)
            {
                if (!this.lstPBOtherItemZYGCZGJDv.ContainsKey(drp["DanWeiGCNo"].ToString()))
                    this.lstPBOtherItemZYGCZGJDv.Add(drp["DanWeiGCNo"].ToString(), dtPBTemp0.Clone());

                DataRow dr = this.lstPBOtherItemZYGCZGJDv[drp["DanWeiGCNo"].ToString()].NewRow();
                foreach (DataColumn item in dtPBTemp0.Columns)
                {
                    dr[item.ColumnName] = drp[item.ColumnName];
                }
                this.lstPBOtherItemZYGCZGJDv[drp["DanWeiGCNo"].ToString()].Rows.Add(dr);
            }

            //招标阶段其他清标项数据行:只取当前标段
            this.lstZBOtherItemZLDv = new Dictionary<string, DataTable>();
            // Tender-stage rows are filtered by section only, so every bidder of the section is
            // compared against the same per-project rows.
            DataTable dtZBTemp = base.ExecuteDataView("SELECT GUID,System_RowID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ZhaoBiaoFalv,ItemName,ItemParent,Remark,ZhaoBiaoContent" +
                " ,TouBiao01Content,TouBiao02Content,TouBiao03Content,TouBiao04Content,TouBiao05Content,TouBiao06Content,TouBiao07Content,TouBiao08Content,TouBiao09Content,TouBiao10Content,TouBiao11Content,TouBiao00Content,JudgeResult,Bool01,Int01,OrderID" +
                " ,MappingPCName,Type,Bool02,Bool03,Bool04,Bool05,Bool06,Bool07,Bool08,Bool09,Bool10,Bool11,Bool12,Bool13,Bool14,Bool15,Bool16,Bool17,Bool18,Bool19,Bool20 " +
                " FROM T_PingBiao_Eval_ZB_OtherZLD WHERE BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "' "
                + " ORDER BY " + PBOtherItemZLConfig + "").Table;
            foreach (DataRow drp in dtZBTemp.Rows)
            {
                if (!this.lstZBOtherItemZLDv.ContainsKey(drp["DanWeiGCNo"].ToString()))
                    this.lstZBOtherItemZLDv.Add(drp["DanWeiGCNo"].ToString(), dtZBTemp.Clone());

                DataRow dr = this.lstZBOtherItemZLDv[drp["DanWeiGCNo"].ToString()].NewRow();
                foreach (DataColumn item in dtZBTemp.Columns)
                {
                    dr[item.ColumnName] = drp[item.ColumnName];
                }
                this.lstZBOtherItemZLDv[drp["DanWeiGCNo"].ToString()].Rows.Add(dr);
            }

            this.lstZBOtherItemZYGCZGJDv = new Dictionary<string, DataTable>();
            DataTable dtZBTemp0 = base.ExecuteDataView("SELECT GUID,DataType,ItemNo,DanWeiGCNo,DanWeiGCName,SysPID,Name,SysReportProcess_TableNo, SysReportProcess_FieldNo, "
                + "SysReportProcess_ItemNo, SysReportProcess_KuoZhan01,SysReportProcess_SummaryField1,SysReportProcess_SummaryField2,SysReportProcess_SummaryField3, "
                + "ZhaoBiaoFalv,ZhaoBiaoContent,TouBiao01Content, "
                + "TouBiao02Content,TouBiao03Content,TouBiao04Content,TouBiao05Content,TouBiao06Content,TouBiao07Content,TouBiao08Content,TouBiao09Content,TouBiao10Content,TouBiao11Content,TouBiao00Content, "
                + "SortID,Remark,JudgeResult,Bool01,Bool02,Bool03,Bool04,Bool05,Bool06,Bool07,Bool08,Bool09,Bool10,Bool11,Bool12,Bool13,Bool14,Bool15 "
                + " FROM T_PingBiao_Eval_ZB_OtherZYGCZGJ WHERE BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "' "
                + " ORDER BY " + PBOtherItemZYConfig + "").Table;
            foreach (DataRow drp in dtZBTemp0.Rows)
            {
                if (!this.lstZBOtherItemZYGCZGJDv.ContainsKey(drp["DanWeiGCNo"].ToString()))
                    this.lstZBOtherItemZYGCZGJDv.Add(drp["DanWeiGCNo"].ToString(), dtZBTemp0.Clone());

                DataRow dr = this.lstZBOtherItemZYGCZGJDv[drp["DanWeiGCNo"].ToString()].NewRow();
                foreach (DataColumn item in dtZBTemp0.Columns)
                {
                    dr[item.ColumnName] = drp[item.ColumnName];
                }
                this.lstZBOtherItemZYGCZGJDv[drp["DanWeiGCNo"].ToString()].Rows.Add(dr);
            }

            // The error buffer is opened before control passes to the base class; the per-project
            // overload then only clears it.
            this.dtError_OtherItem = base.BeginInsert(this.tableName, this.fieldList);

            // Hands control to the base implementation once all four dictionaries are filled.
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        /// 执行其他清标项的清标比较
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Clearing per project keeps each bulk save to this project's errors; without it, rows
            // from earlier projects would be inserted again.
            if (this.dtError_OtherItem == null)
                this.dtError_OtherItem = base.BeginInsert(this.tableName, this.fieldList);
            else
                this.dtError_OtherItem.Clear();

            DataView dvPB_ZLD = new DataView(), dvPB_ZYGCZGJ = new DataView(), dvZB_ZLD = new DataView(), dvZB_ZYGCZGJ = new DataView();
            // A project with no rows in a source gets an empty DataView with no table, whose Count
            // is 0, so the comparison that needs it is skipped.
            if (this.lstPBOtherItemZLDv.ContainsKey(DanWeiGCNo))
                dvPB_ZLD = this.lstPBOtherItemZLDv[DanWeiGCNo].DefaultView;
            else
                dvPB_ZLD = new DataView();

            if (this.lstPBOtherItemZYGCZGJDv.ContainsKey(DanWeiGCNo))
                dvPB_ZYGCZGJ = this.lstPBOtherItemZYGCZGJDv[DanWeiGCNo].DefaultView;
            else
                dvPB_ZYGCZGJ = new DataView();

            if (this.lstZBOtherItemZLDv.ContainsKey(DanWeiGCNo))
                dvZB_ZLD = this.lstZBOtherItemZLDv[DanWeiGCNo].DefaultView;
            else
                dvZB_ZLD = new DataView();

            if (this.lstZBOtherItemZYGCZGJDv.ContainsKey(DanWeiGCNo))
                dvZB_ZYGCZGJ = this.lstZBOtherItemZYGCZGJDv[DanWeiGCNo].DefaultView;
            else
                dvZB_ZYGCZGJ = new DataView();

            #region 清标（其他项-暂列金额），空值按0处理
            // Only row 0 of each view is compared: the bid total in TouBiao00Content against the
            // tender total in ZhaoBiaoContent. Convert.ToString turns DBNull into "", so missing
            // values count as 0. Non-numeric text makes Convert.ToDecimal throw.
            if (QingBiaoCfg.QtxmZLJEError && dvPB_ZLD.Count > 0 && dvZB_ZLD.Count > 0)
            {
                decimal QtxmZLJEPB = string.IsNullOrEmpty(Convert.ToString(dvPB_ZLD[0]["TouBiao00Content"])) ? 0m : Convert.ToDecimal(dvPB_ZLD[0]["TouBiao00Content"]);
                decimal QtxmZLJEZB = string.IsNullOrEmpty(Convert.ToString(dvZB_ZLD[0]["ZhaoBiaoContent"])) ? 0m : Convert.ToDecimal(dvZB_ZLD[0]["ZhaoBiaoContent"]);

                // Example: bid 1000.50 against tender 1200 adds one error row with ErrorNum 1 and
                // a difference of 1200 - 1000.50 = 199.50, while the contents are shown with two
                // decimals.
                if (QtxmZLJEPB != QtxmZLJEZB)
                {
                    // Project number, name, XH, ItemName and System_RowID come from the
                    // evaluation-side row; System_RowID must convert to an int or the call throws.
                    InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, dvPB_ZLD[0]["DanWeiGCNo"].ToString(), dvPB_ZLD[0]["DanWeiGCName"].ToString(), DanWeiGuid, DanWeiName,
                        dvPB_ZLD[0]["XH"].ToString(), dvPB_ZLD[0]["ItemName"].ToString(), "投标清单:" + ComFunction.FormatXiaoShuCount(QtxmZLJEPB, 2),
                        "招标清单:" + ComFunction.FormatXiaoShuCount(QtxmZLJEZB, 2), 1, (QtxmZLJEZB - QtxmZLJEPB), "其他项合计", "XMLX_ZLJE", "其他项_暂列金额不一致"
                        , Convert.ToInt32(dvPB_ZLD[0]["System_RowID"]));
                }
            }
            #endregion

            #region 清标（其他项_专业工程暂估价）
            // Unlike the provisional sum, both sides here read TouBiao00Content. The values are
            // kept as strings, with empty or DBNull turned into "0", and are converted to decimal
            // at each use.
            if (QingBiaoCfg.QtxmZYGCZGJError && dvPB_ZYGCZGJ.Count > 0 && dvZB_ZYGCZGJ.Count > 0)
            {
                string QtxmZYGCZGJPB = string.IsNullOrEmpty(dvPB_ZYGCZGJ[0]["TouBiao00Content"].ToString()) ? "0" : dvPB_ZYGCZGJ[0]["TouBiao00Content"].ToString();
                string QtxmZYGCZGJZB = string.IsNullOrEmpty(dvZB_ZYGCZGJ[0]["TouBiao00Content"].ToString()) ? "0" : dvZB_ZYGCZGJ[0]["TouBiao00Content"].ToString();

                if (Convert.ToDecimal(QtxmZYGCZGJPB) != Convert.ToDecimal(QtxmZYGCZGJZB))
                {
                    // On this table the XH argument is taken from the Name column, because the
                    // ZYGCZGJ query selects no XH column.
                    InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, dvPB_ZYGCZGJ[0]["DanWeiGCNo"].ToString(), dvPB_ZYGCZGJ[0]["DanWeiGCName"].ToString(), DanWeiGuid, DanWeiName,
                        dvPB_ZYGCZGJ[0]["Name"].ToString(), dvPB_ZYGCZGJ[0]["ItemName"].ToString(), "投标清单:" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(QtxmZYGCZGJPB), 2),
                        "招标清单:" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(QtxmZYGCZGJZB), 2), 1, (Convert.ToDecimal(QtxmZYGCZGJZB) - Convert.ToDecimal(QtxmZYGCZGJPB)), "其他项合计", "XMLX_ZYGCZJ", "其他项_专业工程暂估价不一致"
                        , Convert.ToInt32(dvPB_ZYGCZGJ[0]["System_RowID"]));
                }
            }
            #endregion

            // Saves only when this project produced errors, sending rows to the bulk copy in
            // batches of 500.
            if (this.dtError_OtherItem.Rows.Count > 0)
                base.ExecDBSaveTable_SqlBulkCopy(this.dtError_OtherItem, this.tableName, 500, this.fieldList);
        }

        /// <summary>
        /// 插入清标结果到新表
        /// </summary>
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
        /// <param name="ErrorDescription"></param>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH,
             string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType
            , int RowID_QingDanItem)
        {
            // Every row gets a fresh GUID as its first value. The remaining values follow the
            // argument order, with two empty strings placed after TiaoZhengType.
            object[] oa = {Guid.NewGuid().ToString() , BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName,
                                              XH, ItemName, ErrorContent,RightContent, ErrorNum, TiaoZhengTotal, TiaoZhengType,"", "", ErrorDescription, ErrorType };
            // Rows.Add(object[]) fills columns in order and throws ArgumentException if the array
            // has more values than the table has columns.
            dtError.Rows.Add(oa);
        }

        /// <summary>
        /// 重新取值
        /// </summary>
        public void PingBiao_OtherAccordCheck_Reset()
        {
            //查找条件
            string Reset_findstring = "UPDATE T_PingBiao_Eval_OtherZLD SET Bool01=0,Bool02=0,Bool04=0"
                 + "      ,Bool05=0,Bool06=0,Bool07=0,Bool08=0,Bool09=0,Bool10=0,Bool11=0,Bool12=0,Bool13=0,Bool14=0,Bool15=0"
                 + "      ,Bool16=0,Bool17=0,Bool18=0,Bool19=0,Bool20=0"
                 + " WHERE BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "'";
            // Runs as one statement against all matching rows and is not limited to one bidder.
            base.ExecuteNonQuery(Reset_findstring);
        }

        /// <summary>
        /// 重新取值
        /// </summary>
        public override void QingBiao_Reset()
        {

            //查找条件
            string Reset_findstring = "DELETE FROM T_QingDanBsMap_Error WHERE BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "'";
            base.ExecuteNonQuery(Reset_findstring);
        }
        #endregion
    }
}
