/*
 * Compares a bidder's priced list of specialist project items against the tender's list for one
 * unit project and records every difference as a row in an error table. The public CheckItem
 * overloads load the tender list and the bidder's list before handing control to the base class.
 * The protected five-argument CheckItem collects error rows in a DataTable in memory: missing
 * items, extra items, mismatched name, quantity or amount, and repeated items. It then writes them
 * in one bulk save at the end. GetTiaoZhengJE prices each error from summed amounts, and SqlValue
 * escapes the values built into its queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    public class DB_PingBiao_Eval_OKZhuanYeGCZGJMX : QingBiaoBase
    {
        /// <summary>
        /// Target table for the error rows; the constructor sets it, and both BeginInsert and the
        /// final bulk save use it.
        /// </summary>
        protected string tableName = "";
        /// <summary>
        /// Column names of the error table, in the same order as the object array built in
        /// InsertError_OtherItem.
        /// </summary>
        protected string fieldList =  "";
        /// <summary>
        /// Tender items as nested dictionaries, filled by the public CheckItem overloads; the
        /// protected CheckItem declares locals of the same name, which hide this field there.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>> lstZBs;
        /// <summary>
        /// Bidder items as nested dictionaries, reloaded for each bidder by the three-argument
        /// CheckItem.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>> lstTBs;

        /// <summary>
        /// 单位工程错误表相关
        /// </summary>
        public DB_PingBiao_Eval_OKZhuanYeGCZGJMX()
        {
            tableName = "QingBiao_TB_ERROR_ZhuanYeGCZGJMX";
            fieldList = @"Guid,
BiaoDuanGuid,
DanWeiGCNo,
DanWeiGCName,
DanWeiGuid,
DanWeiName,
XH,
IMCODE,
ItemName,
ErrorContent,
RightContent,
ErrorNum,
TiaoZhengTotal,
TiaoZhengType,
ErrorDescription,
ErrorType,
RowID_QingDanItem";
        }

        /// <summary>
        /// 扫描前先获取中标清单
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public override void CheckItem(string BiaoDuanGuid)
        {
            // The tender list for the whole section is loaded before the base scan begins.
            lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        /// <summary>
        /// 扫描前先获取中标清单
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public override void CheckItem(string BiaoDuanGuid,string DanWeiGuid,string DanWeiName)
        {
            // A tender list that an earlier call already loaded is reused, so only the bidder's
            // list is fetched again for each bidder.
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            }
            lstTBs = new PingBiao_TB_ZhuanYeGCZGJMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            base.CheckItem(BiaoDuanGuid,DanWeiGuid,DanWeiName);
        }

        /// <summary>
        /// 扫描清标
        /// </summary>
        /// <param name="BiaoDuanGuid">标段Guid</param>
        /// <param name="DanWeiGuid">单位GUID</param>
        /// <param name="DanWeiName">单位名称</param>
        /// <param name="DanWeiGCNo">单位工程编号</param>
        /// <param name="DanWeiGCName">单位工程名称</param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Starts an empty error table for these columns; rows are only added in memory until
            // the bulk save at the end of this method.
            DataTable dtError = BeginInsert(tableName, fieldList);

            //获取当前【招标清单】
            Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX> lstTBs = new PingBiao_TB_ZhuanYeGCZGJMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            // These locals hold only this unit project's items, and both dictionaries are looked
            // up by the same key below.
            Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ> lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid, DanWeiGCNo);

            #region 清单保存
            // This view holds every bid row of this bidder's unit project, sorted by XH. It is used only to
            // count rows that share the same XH.
            DataView dvTbQD = ExecuteDataView(@"select * from PingBiao_TB_ZhuanYeGCZGJMX a 
where BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"' and DanWeiGCNo='" + SqlValue(DanWeiGCNo) + @"' and DanWeiGuid='" + SqlValue(DanWeiGuid) + @"' 
order by XH");

            #endregion

            #region 清单缺漏项
            // Missing items: any tender key absent from the bid is reported with ErrorContent
            // empty and the tender name as RightContent, and is priced with a negative tender
            // amount.
            if (QingBiaoCfgTD.ZygczgjQueXiang)
            {
                foreach (var item in lstZBs)
                {
                    if (!lstTBs.ContainsKey(item.Key))
                    {
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName,
                            DanWeiGuid, DanWeiName, item.Value.Xh, item.Value.Mc, "", item.Value.Mc,
                            1, GetTiaoZhengJE(item.Value.Xh, item.Value.DanWeiGCNO, DanWeiGuid, "QUEXIANG"), "1", "QX", "门窗", 0);
                       
                    }
                }
            }
            #endregion

            #region 清单多项
            // Each bid item falls into one of three cases: it is skipped as a repeat, it is
            // reported as extra, or it is compared field by field with the tender item of the same
            // key.
            foreach (var item in lstTBs)
            {
                string strXh = item.Value.Xh;
                string strMc = item.Value.Mc;
                string strGcnr = item.Value.Gcnr;
                // Convert.ToDecimal throws if Je holds text that is not a number.
                decimal dJE = Convert.ToDecimal(item.Value.Je);
                
                string strErrorType = "";
                string strErrorContent = "";
                string strRightContent = "";
                
                // This counts the non-deleted rows that carry this XH. If there is more than one,
                // this item is skipped and left to the duplicate check.
                DataRow[] dr02 = dvTbQD.Table.Select("xh='" + strXh + "' and isdelete<>1");
                // More than one live row with this XH means the item belongs to the repeat check
                // at the end, so it gets no extra-item or content error here.
                if (dr02.Length > 1)
                {
                    continue;
                }

                if (!lstZBs.ContainsKey(item.Key))
                {
                    // Extra items are priced at the bidder's own summed amount for that XH and
                    // keep the bid row's Row_ID.
                    if (QingBiaoCfgTD.ZygczgjDuoXiang)
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.Value.DanWeiGCNO, 
                        item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, strXh, strMc, item.Value.Mc,
                        "", 1, GetTiaoZhengJE(strXh, item.Value.DanWeiGCNO, DanWeiGuid, "DUOXIANG"),
                        "3", "DX", "门窗", item.Value.Row_ID);
                }
                else
                {
                    if (QingBiaoCfgTD.ZygczgjMCError)
                    {
                        // Names are compared after ComFunction.FormatSpecialStr is applied to both
                        // sides, so any difference that function removes is not reported.
                        if (ComFunction.FormatSpecialStr(strMc) != ComFunction.FormatSpecialStr(lstZBs[item.Key].Mc))
                        {
                            // Each failed check adds one code plus a trailing comma, and a text
                            // fragment for the tender value and another for the bid value.
                            strErrorType += "M1,";
                            strErrorContent += "子目名称【" + lstZBs[item.Key].Mc + "】,";
                            strRightContent += "子目名称【" + strMc + "】,";
                        }
                    }
                 
                    if (QingBiaoCfgTD.ZygczgjGCMRError)
                        if (ComFunction.FormatSpecialStr(strGcnr) != ComFunction.FormatSpecialStr(lstZBs[item.Key].Gcnr))
                        {
                            strErrorType += "R1,";
                            strErrorContent += "工程量【" + lstZBs[item.Key].Gcnr + "】,";
                            strRightContent += "工程量【" + strGcnr + "】,";
                        }
                    if (QingBiaoCfgTD.ZygczgjJEError)
                        if (ComFunction.FormatXiaoShuCount(dJE, 2) != ComFunction.FormatXiaoShuCount(lstZBs[item.Key].Je, 2))
                        {
                            strErrorType += "D1,";
                            strErrorContent += "单价【" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZBs[item.Key].Je), 2) + "】,";
                            strRightContent += "单价【" + ComFunction.FormatXiaoShuCount(dJE, 2) + "】,";
                        }

                    

                    // The trailing comma is removed so that Split counts the codes exactly:
                    // "M1,D1," becomes "M1,D1", which gives an ErrorNum of 2.
                    if (strErrorType.EndsWith(","))
                    {
                        strErrorType = strErrorType.Substring(0, strErrorType.Length - 1);
                    }

                    if (strErrorType != "")
                    {
                        #region
                        // The bid values (strRightContent) go into the ErrorContent column and the
                        // tender values (strErrorContent) into RightContent. The joined codes are
                        // passed to GetTiaoZhengJE as its ErrorType.
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName,
                            DanWeiGuid, DanWeiName, strXh, strMc, strRightContent, strErrorContent,
                            strErrorType.Split(',').Length, GetTiaoZhengJE(strXh, item.Value.DanWeiGCNO, DanWeiGuid, strErrorType),
                            "1", "XM", strErrorType, item.Value.Row_ID);
                        #endregion

                    }
                }
            }
            #endregion

            #region 重项
            // A fresh object is loaded so that GetRepeatQD works on this unit project's bid rows.
            // Each repeated item is recorded with adjustment 0 and Row_ID 0.
            if (QingBiaoCfgTD.ZygczgjCFError)
            {
                PingBiao_TB_ZhuanYeGCZGJMX lstTB1 = new PingBiao_TB_ZhuanYeGCZGJMX(this);
                lstTB1.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach (var item in lstTB1.GetRepeatQD())
                {
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, item.DanWeiGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName,
                        item.Xh, item.Mc, "", "", 1, 0, "4", "CF", "", 0);

                }
            }
            #endregion


            //提交错误清单
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }

        /// <summary>
        /// 往错误清单表插入一记录(其他错误类型)
        /// </summary>
        /// <param name="BiaoDuanGuid">标段Guid</param>
        /// <param name="DanWeiGCNo">单位工程编号</param>
        /// <param name="DanWeiGCName">单位工程名称</param>
        /// <param name="DanWeiGuid">单位GUID</param>
        /// <param name="DanWeiName">单位名称</param>
        /// <param name="XH">错误LX_GCLNo</param>
        /// <param name="ItemName">名称</param>
        /// <param name="ErrorContent">错误值</param>
        /// <param name="ErrorNum">错误总数</param>
        /// <param name="TiaoZhengTotal">调整金额</param>
        /// <param name="TiaoZhengType">调整类型</param>
        /// <param name="ErrorType"></param>
        /// <param name="RowID_QingDanItem"></param>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo,
            string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH,
            string ItemName, string ErrorContent, string RightContent, int ErrorNum,
            decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {

            // Values are added by position: the 17 entries line up with the 17 names in fieldList,
            // and the empty string fills IMCODE. Inserting or reordering a column in one place
            // without the other moves values into the wrong fields.
            object[] dr = 
            { 
                Guid.NewGuid().ToString(),
                BiaoDuanGuid,
                DanWeiGCNo,
                DanWeiGCName,
                DanWeiGuid,
                DanWeiName,
                XH,
                "",
                ItemName,
                ErrorContent,
                RightContent,
                ErrorNum,
                TiaoZhengTotal,
                TiaoZhengType,
                ErrorDescription,
                ErrorType,
                RowID_QingDanItem,
            };
            dtError.Rows.Add(dr);

        }
       
        /// <summary>
        /// 计算调整总价
        /// </summary>
        /// <param name="XH"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="ErrorType"></param>
        /// <returns></returns>
        public decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid, string ErrorType)
        {
            // dGCLTotal holds the tender sum and dGCLTotal1 the bid sum; both stay 0 when a query
            // returns an empty string.
            decimal dGCLTotal = 0;
            decimal dGCLTotal1 = 0;
            // Extra item: the amount is the bidder's total for this XH, taken from the quote sheet
            // and the schedule sheet together, using gsjshj where present and jehj otherwise.
            if (ErrorType == "DUOXIANG")//多项
            {
                string strV = ExecuteToString(@"select sum(a.Je*1) from 
(
select ifnull(gsjshj,jehj) as Je,gclxh,row_id,ssdwgc_guid from pingbiao_tb_baojiadan union all
select ifnull(gsjshj,jehj) as Je,gclxh,row_id,ssdwgc_guid from pingbiao_tb_jindudan
) a
where a.BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"' and a.DanWeiGCNo='" + SqlValue(DanWeiGCNo) + @"' and a.XH='" + SqlValue(XH) + @"'
and ssdwgc_guid='" + SqlValue(DanWeiGuid) + "'");
                if (strV != "")
                {
                    dGCLTotal = Convert.ToDecimal(strV);
                }
                return dGCLTotal;
            }
            else if (ErrorType == "QUEXIANG")//缺项
            {
                // Missing item: the tender amount for this XH is returned as a negative value, for
                // example 500 becomes -500.
                string strV = ExecuteToString(@"select sum(je) from pingbiao_zb_zhuanyegczgj where 
BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + "' and DanWeiGCNo='" + SqlValue(DanWeiGCNo) + "' and DanWeiGuid='" + SqlValue(DanWeiGuid) + "' and xh='" + SqlValue(XH) + "'");
                if (strV != "")
                {
                    dGCLTotal1 = Convert.ToDecimal(strV);
                }
                return -dGCLTotal1;
            }
            else if (ErrorType.IndexOf("XM") != -1)//项目内容错误
            {
                // Content error: the result is the tender sum minus the bid sum, for example 1200
                // - 1000 = 200. Any other ErrorType value returns 0.
                string strV = ExecuteToString(@"select sum(a.Je*1) from 
(
select ifnull(gsjshj,jehj) as Je,gclxh,row_id,ssdwgc_guid from pingbiao_tb_baojiadan union all
select ifnull(gsjshj,jehj) as Je,gclxh,row_id,ssdwgc_guid from pingbiao_tb_jindudan
) a
where a.BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + @"' and a.DanWeiGCNo='" + SqlValue(DanWeiGCNo) + @"' and a.XH='" + SqlValue(XH) + @"'
and ssdwgc_guid='" + SqlValue(DanWeiGuid) + "'");
                if (strV != "")
                {
                    dGCLTotal1 = Convert.ToDecimal(strV);
                }

                strV = ExecuteToString(@"select sum(je) from pingbiao_zb_zhuanyegczgj where 
BiaoDuanGuid='" + SqlValue(BiaoDuanGuid) + "' and DanWeiGCNo='" + SqlValue(DanWeiGCNo) + "' and xh='" + SqlValue(XH) + "'");
                if (strV != "")
                {
                    dGCLTotal = Convert.ToDecimal(strV);
                }
                return  dGCLTotal-dGCLTotal1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal, for
            // example O'Neil becomes O''Neil; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        
    }
}
