/*
 * Checks each bidder's estimated-material (材料暂估) list for a unit project against the tender's list
 * and records every finding as a row of Eval_ErrorByAccord. The public CheckItem overloads load
 * and cache the tender lists for the section and the bidder lists for one unit, then pass control
 * to the base class. The protected five-argument override takes the lists for one unit project
 * from those caches, or reads them fresh, and runs the checks that QingBiaoCfgTL turns on: missing
 * items, extra items, field mismatches and repeated entries. It buffers each finding in one
 * DataTable and bulk-copies it at the end.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Security.Cryptography;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    /// <summary>
    /// Material list check whose findings go to Eval_ErrorByAccord with the 17 columns named in
    /// fieldList, in that order.
    /// </summary>
    public class DB_PingBiao_Eval_OKCaiLiaoZGMX : QingBiaoBase
    {
        /// <summary>
        /// 表名
        /// </summary>
        protected string tableName = "";
        /// <summary>
        /// 对应表字段
        /// </summary>
        protected string fieldList = "";

        /// <summary>
        ///  工程项
        /// </summary>
        /// <remarks></remarks>
        public Dictionary<string, Dictionary<string,PingBiao_ZB_CaiLiaoZGMX>> lstZBs;
        /// <summary>
        /// 招标工程项
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>> lstTBs;

        /// <summary>
        /// 材料暂估明细信息
        /// </summary>
        /// <remarks></remarks>
        private Dictionary<string,Dictionary<string,Dictionary<string,PingBiao_TB_CaiLiaoZGMX>>> tbCaiLiaoItems;
        /// <summary>
        /// 造价材料明细
        /// </summary>
        /// <remarks></remarks>
        private Dictionary<string,Dictionary<string,PingBiao_ZB_CaiLiaoZGMX>> zbCaiLiaoItems;
        /// <summary>
        /// 材料价格录入（资源库里）
        /// </summary>
        /// <remarks></remarks>
        private Dictionary<string,Dictionary<string,System.Collections.Hashtable>> caiLiaoPrices;

        public DB_PingBiao_Eval_OKCaiLiaoZGMX()
        {
            tableName = "Eval_ErrorByAccord";
            // This column order must match the object array built in InsertError_OtherItem,
            // because rows are added by position and bulk-copied under these names.
            fieldList = "Row_Id,BiaoDuanGuid,DANWEIGCNO,DanWeiGCName,DANWEIGuid,DANWEIName,XH,GCName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,DataFrom,FileLoadType,ErrorDescription,ErrorType";
        }


        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <remarks></remarks>
        public override void CheckItem(string BiaoDuanGuid)
        {
            // Tender items for the whole section, keyed by unit project number and then by item
            // key, are kept in lstZBs so the per-unit checks can reuse them instead of reading
            // them again.
            lstZBs = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);

            base.CheckItem(BiaoDuanGuid);
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <remarks></remarks>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // The tender list is loaded here only when the section-level overload has not run
            // first, so it is read once per instance.
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);
            }

            //材料暂估表存储的时候直接存的工程项次而非XH，需要注意：
            lstTBs = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            // The bidder lists are reloaded for each unit (DanWeiGuid) before the base class runs,
            // and they replace the previous unit's entries in lstTBs.
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }


        /// <summary>
        /// Fills section-wide state from the inherited BiaoDuanGuid: it calls
        /// GetAllCanYuChuBuPSDanWei, selects unit projects by a name filter, and loads the price
        /// table and both item sets into the private fields.
        /// </summary>
        public void StartCheck()
        {
            GetAllCanYuChuBuPSDanWei(BiaoDuanGuid);
            // The filter is an SQL LIKE pattern, so a unit project is selected when its
            // DanWeiGCName contains 材料暂估 anywhere.
            SelectDWGC(BiaoDuanGuid, "DanWeiGCName Like '%材料暂估%'");
            // 加载材料价格数据库
            caiLiaoPrices = Load_ResourceCaiLiaoPrice(BiaoDuanGuid);
            tbCaiLiaoItems = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);
            zbCaiLiaoItems = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);
        }


        /// <summary>
        /// 20203-11-3 重写了检查单位的接口 <br />
        /// 报错写入和直接检查工程选择目录有点不同;
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        /// <remarks></remarks>
        override protected void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            
            // The price table is loaded here on demand when StartCheck has not been called.
            if (caiLiaoPrices == null)
            {
                caiLiaoPrices = Load_ResourceCaiLiaoPrice(BiaoDuanGuid);
            }
            //报错表
            DataTable dtError = BeginInsert(tableName, fieldList);
            //工程项清单
            Dictionary<string, PingBiao_ZB_CaiLiaoZGMX> lstZBItemGC;
            //若已传入工程，则引用，否则重新读取
            if (lstZBs != null && lstZBs.ContainsKey(DanWeiGCNo))
            {
                // The cached tender items are reused when the section-level load holds this unit
                // project. When there is no cache, or the project is absent from it, only this
                // project is read from the database.
                lstZBItemGC = lstZBs[DanWeiGCNo];
            }
            else
            {
                lstZBItemGC = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            }

            //工程项清单价 
            Dictionary<string, PingBiao_TB_CaiLiaoZGMX> lstTBItemGC;
            //若已传入工程，则引用，否则重新读取
            if (lstTBs != null && lstTBs.ContainsKey(DanWeiGCNo))
            {
                // The bidder items follow the same rule; lstTBs holds only the current unit, which
                // is why DanWeiGuid is passed to the fresh read.
                lstTBItemGC = lstTBs[DanWeiGCNo];
            }
            else
            {
                lstTBItemGC = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            }

            //形，1.数量相符检查 - 基本可以确定准确性98%以上
            if (QingBiaoCfgTL.ZgclQueXiang)
            {
                // A tender item with no bidder item under the same key is reported as missing,
                // with ErrorNum 1, no adjustment amount, the item name as the right content and
                // row id 0, since no bidder row exists.
                foreach(KeyValuePair<string,PingBiao_ZB_CaiLiaoZGMX> kv in lstZBItemGC) {
                    if (!lstTBItemGC.ContainsKey(kv.Key))
                    {
                        //插入报错表
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.Clbh,
                          kv.Value.Mc, "", kv.Value.Mc, 1, 0.00M, "限时30分钟内修改完成，逾期按" + (int)QingBiaoCfgTL.FanHeZGMXKouJin + "%倍数扣款", "工程量毛刺", "STAT1_MAOCI", 0);
                    }
                }
            }

            // Each bidder item is visited and matched by dictionary key, so an item whose key
            // differs from the tender's is treated as missing on one side and extra on the other.
            foreach (KeyValuePair<string, PingBiao_TB_CaiLiaoZGMX> kv in lstTBItemGC)
            {

                string Mc = kv.Value.Mc;
                string GgXh = kv.Value.Ggxh;
                string Dw = kv.Value.Dw;
                decimal Dj = kv.Value.Dj;

                // ErrorContent collects the names of the mismatched fields, RightContent the
                // tender values and ErrorCount the bidder values, each written as ["value"]
                // followed by a comma.
                string ErrorContent = "";//错误值
                string RightContent = "";//正确值
                string ErrorCount = "";
                //形，2.名称检查 - 增加或删除的清单
                if (!lstZBItemGC.ContainsKey(kv.Key))
                {
                    //插入报错表
                    if (QingBiaoCfgTL.ZgclDuoXiang)
                        InsertError_OtherItem(ref dtError, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.Clbh,
                           kv.Value.Mc, "", "", 1, 0.00M, "限时30分钟内修改完成，逾期按" + (int)QingBiaoCfgTL.FanHeZGMXKouJin + "%倍数扣款", "投材料平台未跟踪", "TAIZHANG_WEIGENZONG", kv.Value.Row_ID);
                    // The continue sits outside the ZgclDuoXiang test, so an extra item is never
                    // field-compared, even when the extra-item report is turned off.
                    continue;
                }
                //材料名称不一致
                if (QingBiaoCfgTL.ZgclMcError && ComFunction.FormatSpecialStr(Mc) != ComFunction.FormatSpecialStr(lstZBItemGC[kv.Key].Mc))
                {
                    // Both sides pass through ComFunction.FormatSpecialStr before the text fields
                    // are compared, so any difference that formatting removes is not reported.
                    ErrorContent += "材料名称,";
                    RightContent += "[\"" + lstZBItemGC[kv.Key].Mc + "\"],";
                    ErrorCount += "[\"" + Mc + "\"],";
                }
                //规格型号不一致
                if (QingBiaoCfgTL.ZgclGEXHError && ComFunction.FormatSpecialStr(GgXh) != ComFunction.FormatSpecialStr(lstZBItemGC[kv.Key].Ggxh))
                {
                    ErrorContent += "规格型号,";
                    RightContent += "[\"" + lstZBItemGC[kv.Key].Ggxh + "\"],";
                    ErrorCount += "[\"" + GgXh + "\"],";
                }
                //单位不一致
                if (QingBiaoCfgTL.ZgclDWError && ComFunction.FormatSpecialStr(Dw) != ComFunction.FormatSpecialStr(lstZBItemGC[kv.Key].Dw))
                {
                    ErrorContent += "单位,";
                    RightContent += "[\"" + lstZBItemGC[kv.Key].Dw + "\"],";
                    ErrorCount += "[\"" + Dw + "\"],";
                }
                //单价不一致
                if (QingBiaoCfgTL.ZgclDJError && ComFunction.FormatXiaoShuCount(Dj, 2) !=
                  ComFunction.FormatXiaoShuCount(lstZBItemGC[kv.Key].Dj, 2))
                {
                    // Prices are compared as their FormatXiaoShuCount(…, 2) results, so only a
                    // difference that survives that formatting counts, and the same formatted
                    // values go into the message.
                    ErrorContent += "单价,";
                    RightContent += "[\"" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZBItemGC[kv.Key].Dj), 2) + "\"],";
                    ErrorCount += "[\"" + ComFunction.FormatXiaoShuCount(Dj, 2) + "\"],";
                }

                // The trailing comma is cut off the end whenever the text ends with one.
                if (ErrorContent.EndsWith(",")) ErrorContent = ErrorContent.Substring(0, ErrorContent.Length - 1);

                // For example, when the name and the price both differ, ErrorContent becomes
                // "材料名称,单价" after trimming, so ErrorNum is Split(',').Length = 2. RightContent
                // holds two ["…"] parts and keeps its trailing comma. The bidder values
                // (ErrorCount) fill the ErrorContent column, and the list of field names is stored
                // as ErrorType.
                if (ErrorContent != "")
                {
                    //插入报错表
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.Clbh,
                      kv.Value.Mc, ErrorCount, RightContent, ErrorContent.Split(',').Length, 0.00M, "限时30分钟内修改完成，逾期按" + (int)QingBiaoCfgTL.FanHeZGMXKouJin + "%倍数扣款", "MAOCI_STAT1",
                      ErrorContent, kv.Value.Row_ID);
                }
            }


            //材料暂估条目重复的检查
            if (QingBiaoCfgTL.ZgclCFError)
            {
                // A separate loader instance is used here. Its GetItems result is discarded, so
                // the call matters for what it loads into dbItem, and it must come before
                // GetRepeatQD. Each repeat report takes the unit identity from the item itself
                // rather than from the method's arguments.
                PingBiao_TB_CaiLiaoZGMX  dbItem = new PingBiao_TB_CaiLiaoZGMX(this);
                dbItem.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<PingBiao_TB_CaiLiaoZGMX> lstRepeat = dbItem.GetRepeatQD();
                foreach (PingBiao_TB_CaiLiaoZGMX repeatItem in lstRepeat)
                {
                    //插入报错表
                    InsertError_OtherItem(ref dtError, BiaoDuanGuid, repeatItem.DanWeiGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Clbh,
                      repeatItem.Mc, "", "", 1, 0.00M, "限时30分钟内修改完成，逾期按" + (int)QingBiaoCfgTL.FanHeZGMXKouJin + "%倍数扣款", "材料暂估条目重复检查", "QDCOPY", repeatItem.Row_ID);
                }
            }


            //------------------------------------
            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }
                
        //<summary>
        //保存错误信息到报错表（ForTL）
        //</summary>
        //<remarks></remarks>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, 
            string XH, string ItemName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, 
            string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // Values are placed by position against fieldList: a new GUID for Row_Id, DataFrom
            // fixed to STAT1_YiceCLZG and an empty FileLoadType.
            object[] row = { Guid.NewGuid().ToString(),
                      BiaoDuanGuid,
                      DanWeiGCNo,
                      DanWeiGCName,
                      DanWeiGuid,
                      DanWeiName,
                      XH, //XH
                      ItemName,//清单名称
                      ErrorContent,
                      RightContent,
                      ErrorNum,//错误数量
                      TiaoZhengTotal,//调整总额
                      TiaoZhengType,//调整方式
                      "STAT1_YiceCLZG", //DataFrom
                      "",
                      ErrorDescription,//错误描述
                      ErrorType//错误类型
            };
            //向报错表插入数据
            dtError.Rows.Add(row);
        }  


    }
}
