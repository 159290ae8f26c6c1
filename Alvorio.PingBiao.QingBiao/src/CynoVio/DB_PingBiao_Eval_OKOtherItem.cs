/*
 * Compares a bidder's summed other-item values with section-wide sums for one unit project and
 * records each mismatch for PingBiao_Error with ErrorType "23" or "24". Four aggregate queries
 * join PingBiao_TB_Item, its values and the matching PingBiao_ZB_Item. They are split by two
 * configured LIKE patterns and by whether the bidder filter applies. Each pattern's pair of sums
 * is checked under its own QingBiaoCfgTL flag. Rows are built by InsertError_OtherItem and
 * bulk-copied at the end. The two reset methods delete the section's "23" and "24" rows so a later
 * run can write them again.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    public class DB_PingBiao_Eval_OKOtherItem : QingBiaoBase
    {
        //表名
        protected string tableName;
        // 字段列表
        protected string fieldList;

        public DB_PingBiao_Eval_OKOtherItem()
            : base()
        {
            this.tableName = "";
            this.fieldList = "";
            this.tableName = "PingBiao_Error";
            // Seventeen columns, filled by position in InsertError_OtherItem, with empty strings
            // for TiaoZhengJE and Spec.
            this.fieldList = "RowID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,TiaoZhengJE,Spec,ErrorDescription,ErrorType";

        }
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            //执行错误项插入
            DataTable dtError = this.BeginInsert(tableName, fieldList);

            // Bidder-side sums for items whose tender entry matches PBOtherItemZLConfig. Only
            // top-level items count, meaning Supper_ItemNo is null or empty and IsDanXiang is not
            // 1. TRIM(...)+0 turns the stored text into a number for SUM. With no matching rows,
            // the ungrouped aggregate still returns one row whose sums are NULL.
            DataView dvLabel_TB_LD_Ltem = this.ExecuteDataView(@"select sum(TRIM(iv.Parameter_Value)+0) as LaoDongCount
						 ,sum(TRIM(iv.Exception1)+0) as XianJinCount
						   from PingBiao_TB_Item  p 
						  left join PingBiao_TB_ItemValue iv
							on p.BiaoDuanGuid =  iv.BiaoDuanGuid
									 and p.DanWeiGuid = iv.DanWeiGuid
									 and p.ItemNo = iv.ItemNo
						  left join PingBiao_ZB_Item iz
							on p.BiaoDuanGuid = iz.BiaoDuanGuid
									 and p.ItemNo = iz.ItemNo
						  where p.BiaoDuanGuid = '" + SqlSafe(BiaoDuanGuid) + @"' and p.DANWEIGUID='" + SqlSafe(DanWeiGuid) + @"'
									and ifnull(p.Supper_ItemNo,'')='' and p.IsDanXiang!=1
									and iz.Exception1 like '" + PBOtherItemZLConfig + @"' and p.DANWEIGCNO='" + SqlSafe(DanWeiGCNo) + @"'");

            // The same query for the PBOtherItemZYConfig pattern, with its sums aliased YDCount
            // and YDTotalPrice.
            DataView dvLabel_TB_YD_Ltem = this.ExecuteDataView(@"select sum(TRIM(iv.Parameter_Value)+0) as YDCount
						 ,sum(TRIM(iv.Exception1)+0) as YDTotalPrice
						   from PingBiao_TB_Item  p 
						  left join PingBiao_TB_ItemValue iv
							on p.BiaoDuanGuid =  iv.BiaoDuanGuid
									 and p.DanWeiGuid = iv.DanWeiGuid
									 and p.ItemNo = iv.ItemNo
						  left join PingBiao_ZB_Item iz
							on p.BiaoDuanGuid = iz.BiaoDuanGuid
									 and p.ItemNo = iz.ItemNo
						  where p.BiaoDuanGuid = '" + SqlSafe(BiaoDuanGuid) + @"' and p.DANWEIGUID='" + SqlSafe(DanWeiGuid) + @"'
									and ifnull(p.Supper_ItemNo,'')='' and p.IsDanXiang!=1
									and iz.Exception1 like '" + PBOtherItemZYConfig + @"'
									and p.DANWEIGCNO='" + SqlSafe(DanWeiGCNo) + @"'");


            // The first query again without the DanWeiGuid condition, so it sums over every bidder
            // in the section for this unit project.
            DataView dvLabel_TB_ZG_Ltem = this.ExecuteDataView(@"select sum(TRIM(iv.Parameter_Value)+0) as LaoDongCount
						 ,sum(TRIM(iv.Exception1)+0) as XianJinCount
						   from PingBiao_TB_Item  p 
						  left join PingBiao_TB_ItemValue iv
							on p.BiaoDuanGuid =  iv.BiaoDuanGuid
									 and p.DanWeiGuid = iv.DanWeiGuid
									 and p.ItemNo = iv.ItemNo
						  left join PingBiao_ZB_Item iz
							on p.BiaoDuanGuid = iz.BiaoDuanGuid
									 and p.ItemNo = iz.ItemNo
						  where p.BiaoDuanGuid = '" + SqlSafe(BiaoDuanGuid) + @"'
									and ifnull(p.Supper_ItemNo,'')='' and p.IsDanXiang!=1
									and iz.Exception1 like '" + PBOtherItemZLConfig + @"'
									and p.DANWEIGCNO='" + SqlSafe(DanWeiGCNo) + @"'");

            // The second pattern without the DanWeiGuid condition. Here YDTotalPrice is the sum of
            // Parameter_Value.
            DataView dvLabel_TB_ZG_Ltem2 = this.ExecuteDataView(@"select sum(TRIM(iv.Parameter_Value)+0) as YDTotalPrice
						 ,sum(TRIM(iv.Exception1)+0) as XianJinCount
						   from PingBiao_TB_Item  p 
						  left join PingBiao_TB_ItemValue iv
							on p.BiaoDuanGuid =  iv.BiaoDuanGuid
									 and p.DanWeiGuid = iv.DanWeiGuid
									 and p.ItemNo = iv.ItemNo
						  left join PingBiao_ZB_Item iz
							on p.BiaoDuanGuid = iz.BiaoDuanGuid
									 and p.ItemNo = iz.ItemNo
						  where p.BiaoDuanGuid = '" + SqlSafe(BiaoDuanGuid) + @"'
									and ifnull(p.Supper_ItemNo,'')='' and p.IsDanXiang!=1
									and iz.Exception1 like '" + PBOtherItemZYConfig + @"'
									and p.DANWEIGCNO='" + SqlSafe(DanWeiGCNo) + @"'");



            if (QingBiaoCfgTL.QtxmZLJEError)
            {
                // Count > 0 is normally met, because each ungrouped aggregate returns one row. A
                // NULL sum converts to an empty string and is treated as 0.
                if (dvLabel_TB_LD_Ltem.Count > 0 && dvLabel_TB_ZG_Ltem.Count > 0)
                {
                    decimal RightContentJE = string.IsNullOrEmpty(Convert.ToString(dvLabel_TB_LD_Ltem[0]["LaoDongCount"])) ? 0 : Convert.ToDecimal(dvLabel_TB_LD_Ltem[0]["LaoDongCount"]);
                    decimal ErrorContentJE = string.IsNullOrEmpty(Convert.ToString(dvLabel_TB_ZG_Ltem[0]["LaoDongCount"])) ? 0 : Convert.ToDecimal(dvLabel_TB_ZG_Ltem[0]["LaoDongCount"]);
                    // TiaoZhengTotal is ErrorContentJE minus RightContentJE. For example, 5200
                    // against 5000 records 200, and 4800 against 5000 records -200.
                    if (RightContentJE != ErrorContentJE)
                    {
                        this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, "", "", "暂估价:" + ComFunction.FormatXiaoShuCount(RightContentJE, 2), "暂估价:" + ComFunction.FormatXiaoShuCount(ErrorContentJE, 2), 1, ErrorContentJE - RightContentJE, "追加", "已扣", "23", 0);

                    }
                }
            }
            //暂估价
            if (QingBiaoCfgTL.QtxmZYGCZGJError)
            {
                if (dvLabel_TB_YD_Ltem.Count > 0 && dvLabel_TB_ZG_Ltem2.Count > 0)
                {
                    // DBNull.ToString() is empty, so a NULL sum becomes "0" before
                    // Convert.ToDecimal runs.
                    string RightContentJE = string.IsNullOrEmpty(dvLabel_TB_YD_Ltem[0]["YDTotalPrice"].ToString()) ? "0" : dvLabel_TB_YD_Ltem[0]["YDTotalPrice"].ToString();
                    string ErrorContentJE = string.IsNullOrEmpty(dvLabel_TB_ZG_Ltem2[0]["YDTotalPrice"].ToString()) ? "0" : dvLabel_TB_ZG_Ltem2[0]["YDTotalPrice"].ToString();
                    if (Convert.ToDecimal(RightContentJE) != Convert.ToDecimal(ErrorContentJE))
                    {
                        // ErrorType "24" marks this check. The adjustment is again the
                        // section-wide sum minus the bidder sum.
                        this.InsertError_OtherItem(ref dtError, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, "", "", "暂估价:" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(RightContentJE), 2), "暂估价:" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(ErrorContentJE), 2), 1, Convert.ToDecimal(ErrorContentJE) - Convert.ToDecimal(RightContentJE), "追加", "已扣", "24", 0);

                    }
                }
            }

            //执行插入错误项
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }
        /// <summary>
        /// 插入错误项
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
        /// <param name="ErrorDescription"></param>
        /// <param name="ErrorType"></param>
        /// <param name="RowID_QingDanItem"></param>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {

            // RowID gets a new Guid string. The other values are taken in fieldList order, with
            // empty strings in the TiaoZhengJE and Spec slots.
            object[] o = new object[] {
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
                "",
                "",
                ErrorDescription,
                ErrorType
                };

            dtError.Rows.Add(o);
        }



        /// <summary>
        /// 评标综合重比标段
        /// </summary>
        public void PingBiao_OtherAccordCheck_Reset()
        {
            // Deletes only this section's rows of types "23" and "24", using the BiaoDuanGuid
            // property from the base class.
            this.ExecuteNonQuery("delete from  PingBiao_Error where BiaoDuanGuid='" + SqlSafe(BiaoDuanGuid) + "' and ErrorType in('23','24')");

        }
        /// <summary>
        /// 评标综合重置开始
        /// </summary>
        public override void QingBiao_Reset()
        {
            // The same delete as PingBiao_OtherAccordCheck_Reset, run through the QingBiao_Reset
            // override.
            this.ExecuteNonQuery("delete from  PingBiao_Error where BiaoDuanGuid='" + SqlSafe(BiaoDuanGuid) + "' and ErrorType in('23','24')");

        }

        private static string SqlSafe(string value)
        {
            // Doubles each single quote for use inside a '...' SQL literal; null is passed through
            // unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

    }
}
