/*
 * Checks each bidder's measure-item (措施项目) list for a unit project against the tender's measure
 * items and records findings in Eval_ErrorByAccord. The public CheckItem overloads load the tender
 * and bidder lists into lstZBs and lstTBs before passing control to the base class, while the
 * protected five-argument override reads both lists for one unit project straight from the
 * database. That override reports tender items the bidder lacks, with an amount from
 * GetTiaoZhengJE, then name mismatches and repeated entries, each behind its own QingBiaoCfgTL
 * flag, and it bulk-copies the buffered rows at the end. The reset methods delete earlier findings
 * for each unit that Eval_Tb_CS1_Main lists for the section, whichever check wrote them.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    /// <summary>
    /// Measure-item check that writes to the same table, with the same column list, as the material
    /// check.
    /// </summary>
    public class DB_PingBiao_Eval_OKCsxm1Mx : QingBiaoBase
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
        public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem_Main>> lstZBs;
        /// <summary>
        /// 招标工程项
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_Csxm1Mx>> lstTBs;


        public DB_PingBiao_Eval_OKCsxm1Mx()
        {
            tableName = "Eval_ErrorByAccord";
            // InsertError_Csxm1Item's positional array must follow this column order.
            fieldList = "Row_Id,BiaoDuanGuid,DANWEIGCNO,DanWeiGCName,DANWEIGuid,DANWEIName,XH,GCName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,DataFrom,FileLoadType,ErrorDescription,ErrorType";

        }


        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <remarks></remarks>
        public override void CheckItem(string BiaoDuanGuid)
        {
            // Tender measure items for the section, keyed by unit project number and then by item
            // key.
            lstZBs = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);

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
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
            }
            // Bidder measure items for the current unit, reloaded on every call to this overload.
            lstTBs = new PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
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

            //报错表
            DataTable dtError = BeginInsert(tableName, fieldList);
            //工程技术措施项目清单
            Dictionary<string, PingBiao_ZB_MeasureItem_Main> lstZBItemGC = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid, DanWeiGCNo);

            //工程技术措施项目清单
            Dictionary<string, PingBiao_TB_Csxm1Mx> lstTBItemGC = new PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);

            //形，1.数量相符检查 - 基本可以确定准确性98%以上
            if (QingBiaoCfgTL.QueCsxm1)
            {
                // A tender item without a bidder item of the same key is reported with ErrorNum 1
                // and row id 0. Its amount comes from GetTiaoZhengJE, which picks its branch by
                // its fourth argument.
                foreach(KeyValuePair<string,PingBiao_ZB_MeasureItem_Main> kv in lstZBItemGC) {
                    if (!lstTBItemGC.ContainsKey(kv.Key))
                    {
                        InsertError_Csxm1Item(ref dtError, BiaoDuanGuid, kv.Value.DanWeiGcNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.Xh,
                         kv.Value.Mc, "", kv.Value.Mc, 1, this.GetTiaoZhengJE(kv.Value.Xh, DanWeiGCNo, DanWeiGuid, QingBiaoCfgTL.FanHeCsxm1KouJin, QingBiaoCfgTL.FanHeCsxm1KouJinType),
                         "限时30分钟内修改完成，逾期按" + QingBiaoCfgTL.FanHeCsxm1KouJinType + "%倍数扣款", QingBiaoCfgTL.FanHeCsxm1KouJinType, "MAOCI_STAT2", 0);
                    }
                }
            }

            //-------正式检查工作
            if (QingBiaoCfgTL.Csxm1MCError)
            {
                // Only items present in both lists are compared, and only by name, so extra bidder
                // items are not reported in this pass.
                foreach (KeyValuePair<string, PingBiao_TB_Csxm1Mx> kv in lstTBItemGC)
                {
                    if (lstZBItemGC.ContainsKey(kv.Key))
                    {
                        string XH = kv.Value.Xh;
                        string MeasureItemName = kv.Value.Mc;

                        //---错误的详细内容描述
                        string ErrorContent = "";
                        string RightContent = "";
                        string ErrorCount = "";

                        //清单名称
                        if (ComFunction.FormatSpecialStr(MeasureItemName) != ComFunction.FormatSpecialStr(lstZBItemGC[kv.Key].Mc))
                        {
                            // Names are compared after ComFunction.FormatSpecialStr on both sides.
                            // A mismatch stores the tender name as the right content and the
                            // bidder name as the error value, each as ["name"] with a trailing
                            // comma.
                            ErrorContent += "措施项目名称,";
                            RightContent += "[\"" + lstZBItemGC[kv.Key].Mc + "\"],";
                            ErrorCount += "[\"" + MeasureItemName + "\"],";
                        }

                        //检查差异
                        if (ErrorContent != "")
                        {
                            // ComFunction.GetErrorType must return text that holds a '~' followed
                            // by an integer: part 0 becomes the type and part 1 the error count,
                            // and any other text makes the indexing or ToInt32 throw. GetErrorType
                            // is called once for each part.
                            string strTiaoZhengType = ComFunction.GetErrorType(ErrorContent).Split('~')[0];
                            int iErrorNum = System.Convert.ToInt32(ComFunction.GetErrorType(ErrorContent).Split('~')[1]);

                            //插入报错表
                            InsertError_Csxm1Item(ref dtError, BiaoDuanGuid, kv.Value.DANWEIGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, XH, MeasureItemName,
                             ErrorCount, RightContent, iErrorNum, 0.00M,
                             "限时30分钟内修改完成，逾期按"+ Convert.ToInt32(QingBiaoCfgTL.FanHeCsxm1KouJinType) + "%倍数扣款", "MaoCi_STAT64", strTiaoZhengType, kv.Value.Row_ID);
                        }
                    }
                }
            }


            //措施项目条目重复检查
            if (QingBiaoCfgTL.Csxm1CFError)
            {
                // GetItems runs for its effect on dbCsxm1, since its result is discarded, and it
                // must come before GetRepeatQD. Each repeated entry is reported with its own unit
                // identity.
                PingBiao_TB_Csxm1Mx dbCsxm1 = new PingBiao_TB_Csxm1Mx(this);
                dbCsxm1.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<PingBiao_TB_Csxm1Mx> lstRepeat = dbCsxm1.GetRepeatQD();
                foreach (PingBiao_TB_Csxm1Mx repeatItem in lstRepeat)
                {
                    //插入报错表
                    InsertError_Csxm1Item(ref dtError, BiaoDuanGuid, repeatItem.DANWEIGCNO, repeatItem.DanWeiGCName, repeatItem.DanWeiGuid, repeatItem.DanWeiName, repeatItem.Xh,
                     repeatItem.Mc, "", "", 1, 0.00M, "限时30分钟内修改完成，逾期按" + QingBiaoCfgTL.FanHeCsxm1KouJinType + "%倍数扣款", "清单条目重复检查", "QDCOPY", repeatItem.Row_ID);
                }
            }


            //------------------------------------

            ExecDBSaveTable_SqlBulkCopy(dtError, tableName, 500, fieldList);
        }
                
        //<summary>
        //获取调整额
        //</summary>
        //<remarks></remarks>
        protected virtual decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid,string TiaoZhengType, string ErrorType)
        {
            // Looks up an earlier adjustment amount for the item in Eval_ErrorByAccord; the
            // BiaoDuanGuid used here is the inherited member, not a parameter.
            decimal ChuBuTiaoZheng = 0.00M;

            if (TiaoZhengType == "STAT1_19QC")
            {
                // The query returns, as text, the TiaoZhengTotal of the first STAT1_19QC row for
                // this item, section and unit project, with each value embedded through SqlText.
                // An empty result leaves the amount at 0.
                string PAN = ExecuteToString("SELECT top 1 x5.TiaoZhengTotal FROM Eval_ErrorByAccord as x5 WHERE " +
                " x5.XH = N'" + SqlText(XH) + "' " +
                " and x5.BiaoDuanGuid = '" + SqlText(BiaoDuanGuid) + "' " +
                " and x5.TiaoZhengType = N'STAT1_19QC'" +
                " and x5.DANWEIGCNO = N'" + SqlText(DanWeiGCNo) + "'");


                if (PAN != "")
                {
                    ChuBuTiaoZheng = Convert.ToDecimal(PAN);
                }
                return ChuBuTiaoZheng;
            }
            else if (TiaoZhengType == "STAT1_YiceaoZG")
            {
                return 0.00M;
            }
            else if (TiaoZhengType == "STAT1_WB")
            {
                return 0.00M;
            }
            else if (TiaoZhengType == "STAT2")
            {
                string PAN2 = ExecuteToString("SELECT top 1 x5.TiaoZhengTotal FROM Eval_ErrorByAccord as x5 WHERE " +
                " x5.XH = N'" + SqlText(XH) + "' " +
                " and x5.BiaoDuanGuid = '" + SqlText(BiaoDuanGuid) + "' " +
                " and x5.TiaoZhengType = N'STAT1_19QC'" +
                " and x5.DANWEIGCNO = N'" + SqlText(DanWeiGCNo) + "'" +
                " and x5.DanWeiGuid = '" + SqlText(DanWeiGuid) + "'");

                if (PAN2 != "")
                {
                    ChuBuTiaoZheng = Convert.ToDecimal(PAN2);
                }

                // The STAT2 branch runs the same lookup, also limited to DanWeiGuid, and returns
                // the amount negated, so a stored 1200.50 gives -1200.50.
                return -ChuBuTiaoZheng;
            }
            else if (TiaoZhengType == "STAT1_YZF")
            {
                return 0.00M;
            }
            else if (TiaoZhengType == "STAT1_NoRule")
            {
                return 0.00M;
            }
            // A type that none of the branches above matches yields 0, as the listed zero branches
            // do.
            return 0.00M;
        }
        /// <summary>
        /// The TiaoZhengType column always gets STAT1_NoRule, the TiaoZhengType argument lands in
        /// the DataFrom position and FileLoadType is left empty.
        /// </summary>
        protected void InsertError_Csxm1Item(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string MeasureItemName,
       string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType, int RowID_QingDanItem)
        {
            // This array holds the 17 columns of fieldList; from the TiaoZhengType position on it
            // has a different order from InsertError_OtherItem.
            object[] row = { Guid.NewGuid().ToString(),
                   BiaoDuanGuid,
                   DanWeiGCNo,
                   DanWeiGCName,
                   DanWeiGuid,
                   DanWeiName,
                   XH,
                   MeasureItemName,
                   ErrorContent,
                   RightContent,
                   ErrorNum,
                   TiaoZhengTotal,
                   "STAT1_NoRule", //STAT1_NoRule 无计算规则 , STAT1_AccordWH 按实际完成
                   TiaoZhengType,
                   "",
                   ErrorDescription,
                   ErrorType
            };
            //向报错表插入数据
            dtError.Rows.Add(row);

        }

        //<summary>
        //清除检查数据
        //</summary>
        //<remarks></remarks>
        public void PingBiao_MeasureItemAccordCheck_Reset()
        {
            //全专业删除
            ExecuteNonQuery("DELETE FROM Eval_ErrorByAccord WHERE (RTRIM(BiaoDuanGuid) + '_' + DanWeiGuid) IN("
          + "SELECT(RTRIM(BiaoDuanGuid) + '_' + DanWeiGuid) as keyWork "
          + "  FROM(SELECT TOP 100 PERCENT* FROM Eval_Tb_CS1_Main WHERE BiaoDuanGuid = '" + SqlText(BiaoDuanGuid) + "') as x1)");

        }

        //<summary>
        //清除检查数据
        //</summary>
        //<remarks></remarks>
        public override void QingBiao_Reset()
        {
            //全专业删除
            ExecuteNonQuery("DELETE FROM Eval_ErrorByAccord WHERE (RTRIM(BiaoDuanGuid) + '_' + DanWeiGuid) IN("
          + "SELECT(RTRIM(BiaoDuanGuid) + '_' + DanWeiGuid) as keyWork "
          + "  FROM(SELECT TOP 100 PERCENT* FROM Eval_Tb_CS1_Main WHERE BiaoDuanGuid = '" + SqlText(BiaoDuanGuid) + "') as x1)");

        }

        //<summary>
        //转义SQL字符串中的单引号
        //</summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal: a'b
            // becomes a''b, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
