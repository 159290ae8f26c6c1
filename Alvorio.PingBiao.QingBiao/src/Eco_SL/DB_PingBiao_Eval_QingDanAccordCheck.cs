/*
 * Compares a bidder's bill items for one unit project with the reference items stored under the
 * same keys, and records each difference as an error row. The item sets come from the lstZBs and
 * lstTBs caches when these hold the project number, and are loaded otherwise. Each kind of finding
 * has its own config flag: reference items with no bidder match, bidder items with no reference
 * match, and matched items whose name, features, unit or quantity differ. A repeated-name check
 * runs last, and all rows are saved together in one bulk call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.Eco_SL
{
    public class DB_PingBiao_Eval_QingDanAccordCheck : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_QingDanAccordCheck
    {
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            string QingDanNO;
            string QingDanName;
            string QingDanXMTZ;
            string QingDanDW;
            decimal QingDanSL;
            string QingDanSL2;
            string errorMsg;
            string errorMsg2;
            string problemDescription;
            int ErrorType;
            // The error table is created fresh on each call, so rows from a previous unit project
            // never carry over.
            DataTable ErrorItem = BeginInsert(tableName, fieldList);
            Dictionary<string, PingBiao_ZB_QingDanItem> QingDanItemsZB = null;
            // A cached set is used only when the cache holds this project number. Otherwise the
            // items are loaded from the database for this project.
            if (lstZBs != null && lstZBs.ContainsKey(DanWeiGCNo))
            {
                QingDanItemsZB = lstZBs[DanWeiGCNo];
            }
            else
            {
                QingDanItemsZB = (new PingBiao_ZB_QingDanItem(this)).GetItems(BiaoDuanGuid,DanWeiGCNo);
            }
            Dictionary<string, PingBiao_TB_QingDanItem> QingDanItemsTB = null;
            if (lstTBs != null && lstTBs.ContainsKey(DanWeiGCNo))
            {
                QingDanItemsTB = lstTBs[DanWeiGCNo];
            }
            else
            {
                QingDanItemsTB = (new PingBiao_TB_QingDanItem(this)).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            }
            // A reference item missing from the bidder side has no bidder row, so its row id is
            // passed as 0 and the adjustment kind as an empty string.
            if (QingBiaoCfg.QueQingDan)
            {
                foreach (KeyValuePair<string, PingBiao_ZB_QingDanItem> item in QingDanItemsZB)
                {
                    if (!QingDanItemsTB.ContainsKey(item.Key))
                    {
                        InsertError_QingDanItem(ref ErrorItem, BiaoDuanGuid, item.Value.DANWEIGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.QingDanNO, item.Value.QingDanName, "", item.Value.QingDanName, 1, GetTiaoZhengJE(item.Value.QingDanNO, DanWeiGCNo, DanWeiGuid, "broval", "", BiaoDuanGuid, QingDanItemsZB, QingDanItemsTB), "", "", 0);
                    }
                }
            }
            foreach (KeyValuePair<string, PingBiao_TB_QingDanItem> item in QingDanItemsTB)
            {
                QingDanNO = item.Value.QingDanNO;
                QingDanName = item.Value.QingDanName;
                QingDanXMTZ = item.Value.XiangMuTZ;
                QingDanDW = item.Value.Unit;
                QingDanSL = item.Value.Quantity;
                QingDanSL2 = ComFunction.GetQuantity(QingDanSL.ToString());
                // The message parts are reset for each item so mismatches do not build up across
                // items.
                errorMsg = "";
                errorMsg2 = "";
                problemDescription = "";
                // An extra bidder item is skipped for the field comparisons whether or not
                // DuoQingDan is on, because there is no reference item to compare it with.
                if (!QingDanItemsZB.ContainsKey(item.Key))
                {
                    if (QingBiaoCfg.DuoQingDan)
                    {
                        InsertError_QingDanItem(ref ErrorItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, QingDanNO, QingDanName, QingDanName, "", 1, GetTiaoZhengJE(QingDanNO, DanWeiGCNo, DanWeiGuid, "broval", "多", BiaoDuanGuid, QingDanItemsZB, QingDanItemsTB), "", "", item.Value.Row_ID);
                    }
                    continue;
                }
                
                // Names and features are compared only when the related IsCheck flag holds the value
                // the base class sets ("/MC/" or "/TZ/"). FormatSpecialStr is applied to both sides,
                // so both sides are normalised the same way before comparing.
                if (IsCheckQingDanMC == "/MC/" && QingBiaoCfg.QingDanMcError && ComFunction.FormatSpecialStr(QingDanName) != ComFunction.FormatSpecialStr(QingDanItemsZB[item.Key].QingDanName))
                {
                    errorMsg += "、";
                    errorMsg2 += "【中标清单名称:" + QingDanItemsZB[item.Key].QingDanName + "】";
                    problemDescription += "【投标清单名称:" + QingDanName + "】";
                }
                if (IsCheckQingDanTZ == "/TZ/" && QingBiaoCfg.QingDanXMTZError && ComFunction.FormatSpecialStr(QingDanXMTZ) != ComFunction.FormatSpecialStr(QingDanItemsZB[item.Key].XiangMuTZ))
                {
                    errorMsg += "、";
                    errorMsg2 += " 【中标清单项目特征:" + QingDanItemsZB[item.Key].XiangMuTZ + "】";
                    problemDescription += "【投标清单项目特征:" + QingDanXMTZ + "】";
                }
                if (QingBiaoCfg.QingDanDwError && ComFunction.FormatSpecialStr(QingDanDW) != ComFunction.FormatSpecialStr(QingDanItemsZB[item.Key].Unit))
                {
                    errorMsg += "、";
                    errorMsg2 += " 【中标清单单位:" + QingDanItemsZB[item.Key].Unit + "】";
                    problemDescription += " 【投标清单单位:" + QingDanDW + "】";
                }
                if (QingBiaoCfg.QingDanSlError)
                {
                    // Both quantities are formatted with ComFunction.GetQuantity and then compared
                    // as strings.
                    if (QingDanSL2 != ComFunction.GetQuantity(QingDanItemsZB[item.Key].Quantity.ToString()))
                    {
                        errorMsg += "、";
                        errorMsg2 += " 【中标清单工程量:" + ComFunction.GetQuantity(QingDanItemsZB[item.Key].Quantity.ToString()) + "】";
                        problemDescription += " 【投标清单工程量:" + QingDanSL2 + "】";
                    }
                }
                // errorMsg gets one separator per mismatch, so a unit and quantity mismatch gives
                // two. GetErrorType turns it into a '~'-separated pair. The part after '~' becomes
                // the integer ErrorType, and the part before is passed to GetTiaoZhengJE and
                // stored on the row.
                if (errorMsg != "")
                {
                    ErrorType = Convert.ToInt32(ComFunction.GetErrorType(errorMsg).Split('~')[1]);
                    InsertError_QingDanItem(ref ErrorItem, BiaoDuanGuid, DanWeiGCNo, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, QingDanNO, QingDanName, problemDescription, errorMsg2, ErrorType, GetTiaoZhengJE(QingDanNO, DanWeiGCNo, DanWeiGuid, "broval", ComFunction.GetErrorType(errorMsg).Split('~')[0], BiaoDuanGuid, QingDanItemsZB, QingDanItemsTB), "", ComFunction.GetErrorType(errorMsg).Split('~')[0], item.Value.Row_ID);
                }
            }
            if (QingBiaoCfg.QingDanCFError)
            {
                // The items are loaded again through a new instance rather than taken from the
                // cache, so GetRepeatQD works on what that instance has loaded.
                PingBiao_TB_QingDanItem repearQdName = new PingBiao_TB_QingDanItem(this);
                repearQdName.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                foreach(PingBiao_TB_QingDanItem ce in repearQdName.GetRepeatQD())
                {
                    // Every repeated item is recorded with error type 1 and an adjustment of 0.
                    InsertError_QingDanItem(ref ErrorItem, BiaoDuanGuid, ce.DanWeiGCNO, ce.DanWeiGCName, ce.DanWeiGuid, ce.DanWeiName, ce.QingDanNO, ce.QingDanName, "", "", 1, 0, "存在清单名称重复二重计算的问题", ComFunction.GetErrorType("清单重复错误").Split('~')[0], ce.Row_ID);
                }
            }
            // All rows gathered in this call are written in a single call to
            // ExecDBSaveTable_SqlBulkCopy.
            ExecDBSaveTable_SqlBulkCopy(ErrorItem, tableName, 500, fieldList);
                
            
        }
    }
}
