/*
 * Compares the parameter values a bidder reported for each bill-of-quantities item against the
 * tender's standard values, and writes any mismatches as error rows. CheckItem runs the check for
 * one bid section: it clears earlier results, loads the standard values once, and then calls
 * QingDan_ValidCheck once per passing bidder and parameter row. InsertError buffers each error in
 * the first table of insertDataSet. CommonData writes that buffer through insertAdapter whenever
 * it reaches 100 rows, and EndInsert writes whatever is left. Separate helpers compute adjustment
 * amounts, count earlier errors by type, and reset a section's results.
 */
namespace Alvorio.PingBiao.QingBiao.Eco_H
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using Alvorio.PingBiao.QingBiao.Entity;
    using System.Runtime.CompilerServices;
    public class DB_PingBiao_Eval_QingDanAccordCheck : QingBiaoBase
    {        
        /// <summary>
        /// Standard parameter data. The outer key is the unit project number and the inner key is
        /// the item key. CheckItem fills it before calling QingDan_ValidCheck, which reads it
        /// without a null check.
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_ZB_QdCSData>> lstZBs;

        /// <summary>
        /// The adapter and dataset hold the pending error rows. CommonData uses and clears them,
        /// and EndInsert disposes of them.
        /// </summary>
        private SqlDataAdapter insertAdapter;
        private DataSet insertDataSet;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CheckItem(string BiaoDuanGuid)
        {
            // Earlier results for this section are deleted before new errors are buffered, so a
            // rerun does not add duplicate rows.
            BeginInsert();
            ExecuteNonQuery("delete from PingBiao_Eval_QdCSAccordCheck where BiaoDuanGuid = '" + SqlEscape(BiaoDuanGuid) + "'");// 删除表里的当前标段下的信息                       
            lstZBs = new PingBiao_ZB_QdCSData(this).GetItems(BiaoDuanGuid); //标准文件清单参数

            // Each row is expected to give DanWeiGCNo, DanWeiGuid and DanWeiName for one bidder.
            DataView dv = SelectPassRecord(BiaoDuanGuid); //通过招标单位答题卡，返回单位工程
            DataView dv_items = ExecuteDataView("select * from PingBiao_QdCanShu where (BiaoDuanGuid ='" + SqlEscape(BiaoDuanGuid) + "'  )");

            for (int i = 0; i < dv.Count; i++)
            {
                // The bidder's data is looked up per row of dv and keyed by the Number column of
                // PingBiao_QdCanShu, which is why the inner loop uses that column for lookups.
                Dictionary<string, Dictionary<string, PingBiao_TB_QdCSData>> lstTBs = new PingBiao_TB_QdCSData(this).GetItems(BiaoDuanGuid, dv[i]["DanWeiGCNo"].ToString());                 
                for (int j = 0; j < dv_items.Count; j++)
                {
                    Dictionary<string, PingBiao_TB_QdCSData> lstTB = new Dictionary<string, PingBiao_TB_QdCSData>();
                    // If the bidder has nothing for this number, an empty dictionary is passed on,
                    // so every standard item is then reported as missing.
                    if (lstTBs.ContainsKey(dv_items[j]["Number"].ToString()))
                    {
                        lstTB = lstTBs[dv_items[j]["Number"].ToString()];
                    }

                    //执行判断
                    QingDan_ValidCheck(BiaoDuanGuid, dv_items[j]["DanWeiGCNo"].ToString(), dv[i]["DanWeiGuid"].ToString(),
                        dv[i]["DanWeiName"].ToString(), lstTB); //一个清单检查，相当于多次调用该方法，传入的单位工程和清单不一样
                }
            }
            // This must run after the loops so that the last batch of fewer than 100 rows is
            // written.
            EndInsert();
        }

        private static string SqlEscape(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal: "a'b"
            // becomes "a''b". Null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 执行漏报检查
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void QingDan_ValidCheck(string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGuid, string DanWeiName,
           Dictionary<string, PingBiao_TB_QdCSData> lstPB)
        {

            Dictionary<string, PingBiao_ZB_QdCSData> lstZB = null;
            // A unit project with no standard data gets an empty dictionary, so the first pass
            // reports nothing and the second finds no matches.
            if (lstZBs.ContainsKey(DanWeiGCNo))
            {
                lstZB = lstZBs[DanWeiGCNo];
            }
            else
            {
                lstZB = new Dictionary<string, PingBiao_ZB_QdCSData>();
            }

            string c1 = "";
            string c2 = "";
            string c3 = "";
            //首先对Key进行标记并记录
            foreach (KeyValuePair<string, PingBiao_ZB_QdCSData> item in lstZB)
            {
                // First pass: each standard item missing from the bidder's data gets an error with
                // ErrorNum 1, TiaoZhengType "1" and ErrorType "0".
                if (!lstPB.ContainsKey(item.Key))
                {
                    InsertError(BiaoDuanGuid, DanWeiGCNo, item.Value.DanWeiGcName,
                        DanWeiGuid, DanWeiName, Convert.ToString(item.Value.CanShuNumber),
                        item.Value.CanShuName, "", "", 1, 0, "1", "0", item.Value.Row_ID);
                }
            }
            //再查漏规

            foreach (KeyValuePair<string, PingBiao_TB_QdCSData> item in lstPB)
            {
                //存储
                c1 = item.Value.CanShuData.ToString();

                //临时
                c2 = "";
                c3 = "";
                string s = "";
                

                // Second pass: values are compared as strings, so "1.0" and "1" count as
                // different. Bidder items with no standard entry are skipped. For example, a
                // standard value of 12.5 against a reported 13 gives s "投标人报值13;" and c3
                // "正确核算值12.5;".
                if (lstZB.ContainsKey(item.Key) && c1 != lstZB[item.Key].CanShuData.ToString())
                {
                    c2 = c2 + "参数计算部分值被修改;";
                    c3 = c3 + "正确核算值" + lstZB[item.Key].CanShuData.ToString() + ";";
                    s = s + "投标人报值" + c1 + ";";
                }

                // GetErrorType returns a '~'-separated string. Part [1] becomes ErrorNum and part
                // [0] becomes ErrorType.
                if (c2 != "")
                {
                    //检查报错
                    InsertError(BiaoDuanGuid, DanWeiGCNo, item.Value.DanWeiGcName,
                             DanWeiGuid, DanWeiName, Convert.ToString(item.Value.CanShuNumber),
                             item.Value.CanShuName, s, c3, Convert.ToInt32(
                    ComFunction.GetErrorType(c2).Split('~')[1]), 0, "1", ComFunction.GetErrorType(c2).Split('~')[0], item.Value.Row_ID);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginInsert()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CommonData()
        {
            // The connection string is read from configuration on each flush, and the using block
            // closes the connection after each batch.
            string connStr = System.Configuration.ConfigurationManager.ConnectionStrings["temp_sql_connectionString"].ConnectionString;

            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                insertAdapter.SelectCommand.Connection = conn;
                insertAdapter.InsertCommand.Connection = conn;
                // Update writes the buffered rows. Clearing the table afterwards stops the same
                // rows from being sent again on the next flush.
                insertAdapter.Update(insertDataSet.Tables[0]);
                insertDataSet.Tables[0].Clear();
                conn.Close();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndInsert()
        {
            CommonData();
            // The final flush must come before disposal, because CommonData still uses both
            // objects.
            insertAdapter.Dispose();
            insertDataSet.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertError(string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName,
             string DanWeiGuid, string DanWeiName, string QingDanNo, string QingDanName,
            string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal,
            string TiaoZhengType, string ErrorType, int RowID_QingDanItem)
        {

            // Values are listed in the column order of the buffer table. Positions 13 and 15 are
            // always empty strings.
            object[] Re520 = new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, 
                    DanWeiName, QingDanNo,QingDanName,ErrorContent, RightContent, ErrorNum, TiaoZhengTotal,
                    "", TiaoZhengType, "", ErrorType,RowID_QingDanItem};
            insertDataSet.Tables[0].Rows.Add(Re520);
            // Writes in batches of 100. For example, 250 errors are flushed at 100 and at 200, and
            // EndInsert writes the last 50.
            if (insertDataSet.Tables[0].Rows.Count >= 100)
            {
                CommonData();
            }
        }

        /// <summary>
        /// 调整额度计算（值的正负不能在这里确定，应该在数据表中的字段说明中增加 
        /// </summary>
        /// <param name="v_number"></param>
        /// <param name="errortype"></param>
        /// <param name="lstZB"></param>
        /// <param name="lstTB"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal CalcTiaoZhengTotal(string v_number, string q, string tzType, string errortype, string q1, string q2,
            Dictionary<string, PingBiao_ZB_QingDanItem> lstZB, Dictionary<string, PingBiao_TB_QingDanItem> lstTB)
        {
            // A key that is missing from either dictionary leaves its value at 0, so that product
            // comes out as 0.
            decimal zbprice = 0; //综合单价
            decimal zbnumber = 0; //50限价答题卡清单数量
            decimal tbnumber = 0; //50投标答题卡清单数量
            if (lstTB.ContainsKey(v_number))
            {
                zbprice = lstTB[v_number].ZongHeUnitPrice;
            }
            if (lstZB.ContainsKey(v_number))
            {
                zbnumber = lstZB[v_number].Quantity;
            }
            if (lstTB.ContainsKey(v_number))
            {
                tbnumber = lstTB[v_number].Quantity;
            }

            // Type "9" charges the full standard amount. For example, price 20 and standard
            // quantity 10 give 200.
            if (errortype == "9")
            {
                return zbprice * zbnumber;
            }
            else if (errortype == "8")
            {
                return 0;
            }
            else if (errortype == "7")
            {
                return 0;
            }
            else if (errortype == "6")
            {
                // Type "6" returns the unit price as a negative adjustment.
                return -1 * zbprice;
            }
            else if (errortype == "5")
            {
                return 0;
            }
            else if (errortype == "3")
            {
                // Every alternative tests q1, so type "3" applies only when q1 is empty or "项目特征".
                // For example, price 20 with standard quantity 10 and bidder quantity 7 gives 60.
                if (q1 == "" || q1 == "" || q1 == "" || q1 == "" || q1 == "" || q1 == "" || q1 == "" || q1 == "项目特征")
                {
                    return zbprice * (zbnumber - tbnumber);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取错误类型信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetErrorType(string ErrorType)
        {
            DataView dwerrortype;
            // Convert.ToInt16 turns a null string into 0, which falls through to the default
            // query. Non-numeric text throws.
            switch (Convert.ToInt16(ErrorType))
            {
                case 9:
                    // Case 9 counts earlier errors of type 8 and case 8 counts type 5, both
                    // limited to content about item features, quantities or single-project cost.
                    // The default case filters on format-related content instead.
                    dwerrortype = ExecuteDataView("select count(*) as counttype from PingBiao_QingDanErrorList where DanWeiGuid ='{0}' and BiaoDuanGuid = '{1}' and ChuLiPangFa='{2}' and CheckSortNumber ='{3}' AND ErrorType =8 AND (ErrorContent LIKE '%项目特征%' OR ErrorContent LIKE '%工程数量%' or ErrorContent like '%单项 工程费%' or ErrorContent like '%单项工程费%')");
                    break;
                case 8:                    
                    dwerrortype = ExecuteDataView("select count(*) as counttype from PingBiao_QingDanErrorList where DanWeiGuid ='{0}' and BiaoDuanGuid = '{1}' and ChuLiPangFa='{2}' and CheckSortNumber ='{3}' AND ErrorType =5  AND (ErrorContent LIKE '%项目特征%' OR ErrorContent LIKE '%工程数量%' or ErrorContent like '%单项 工程费%' or ErrorContent like '%单项工程费%')");
                    break;                
                default:                    
                    dwerrortype = ExecuteDataView("select count(*) as counttype from PingBiao_QingDanErrorList where DanWeiGuid ='{0}' and BiaoDuanGuid = '{1}' and ChuLiPangFa='{2}' and CheckSortNumber ='{3}' AND ErrorType ='{4}'  AND (ErrorContent LIKE '%引用专用计算方法%' OR ErrorContent LIKE '%格式模板%' OR ErrorContent LIKE '%特征描述格式%' OR ErrorContent LIKE '%结构性格式错误%')");
                    break;                   
            }
            return dwerrortype;
        }

        /// <summary>
        /// 重置检查表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PingBiao_QingDanItemAccordCheck_Reset(string BiaoDuanGuid)
        {           
            // Removes this section's check rows. Type 1 and type 7 entries in the error list that
            // have no handling method are only flagged with Is_Delete = '1'; they are not removed.
            ExecuteNonQuery("delete from PingBiao_Eval_QdCSAccordCheck where BiaoDuanGuid = '" + SqlEscape(BiaoDuanGuid) + "'");
            ExecuteNonQuery("update PingBiao_QingDanErrorList set Is_Delete = '1' where BiaoDuanGuid='" + SqlEscape(BiaoDuanGuid) + "' and ErrorType = '1' and (ChuLiPangFa  = '' or ChuLiPangFa is null)");
            ExecuteNonQuery("update PingBiao_QingDanErrorList set Is_Delete = '1' where BiaoDuanGuid = '" + SqlEscape(BiaoDuanGuid) + "' and ErrorType = '7' and (ChuLiPangFa  = '' or ChuLiPangFa is null)");
        }
    }
}
