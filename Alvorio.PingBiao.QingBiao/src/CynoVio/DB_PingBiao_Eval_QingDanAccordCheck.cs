/*
 * Compares a tenderer's bill-of-quantities items with the tender-side list for each unit project
 * and stores every mismatch as a row in PingBiao_Eval_QingDanAccordCheck. The public overloads
 * load the tender-side items once into lstZBs and the tenderer's items per unit into lstTBs, then
 * hand off to the base implementation. The five-argument overload reads those caches, or queries
 * when a cache is missing or lacks the project number. It reports items missing from the tenderer,
 * extra items, field mismatches and repeated items, and saves them in one bulk write. Each
 * mismatch gets an adjustment amount from GetTiaoZhengJE.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Alvorio.PingBiao.QingBiao.Entity;

using System.Collections.Generic;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    /// <summary>
    /// DB_PingBiao_Eval_QingDanAccordCheck 的摘要说明
    /// </summary>
    public class DB_PingBiao_Eval_QingDanAccordCheck : QingBiaoBase
    {
        #region 自定义变量

        /// <summary>
        /// 设置表名
        /// </summary>
        protected string tableName = "";
        /// <summary>
        /// 设置字段
        /// </summary>
        protected string fieldList = "";
        /// <summary>
        /// 清单名称一致性检查
        /// </summary>
        protected string IsCheckQingDanMC = "1";
        /// <summary>
        /// 清单项目特征一致性检查
        /// </summary>
        protected string IsCheckQingDanTZ = "1";

        /// <summary>
        /// 清填项目
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem>> lstZBs = null;
        /// <summary>
        /// Tenderer-side items for the unit most recently loaded by the three-argument CheckItem,
        /// keyed by unit project number; each unit call replaces it.
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_TB_QingDanItem>> lstTBs = null;


        #endregion 自定义变量

        #region 初始化

        /// <summary>
        /// 声明
        /// </summary>
        public DB_PingBiao_Eval_QingDanAccordCheck()
        {
            // The table that CheckItem bulk-writes to and that
            // PingBiao_QingDanItemAccordCheck_Reset deletes from.
            tableName = "PingBiao_Eval_QingDanAccordCheck";
            // Comma-separated column list passed to both BeginInsert and the bulk save, so the two
            // calls work on the same columns.
            fieldList = "guid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,QingDanNo,QingDanName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,BiaoDuanGuid,TiaoZhengType,Id,ErrorType,RowID_QingDanItem";
        }

        /// <summary>
        /// 全部检查
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid)
        {
            // Loads every tender-side item for the section up front, so per-project checks reuse
            // it instead of querying once per project.
            lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);

            // The cache is filled before this call, so it is already in place for whatever work
            // the base method starts.
            base.CheckItem(BiaoDuanGuid);
        }

        /// <summary>
        /// 单位检查
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // The tender-side cache is loaded here only if the whole-section overload has not
            // filled it, so it is shared across all units checked afterwards.
            if (lstZBs == null)
            {
                // Same query as the whole-section overload, run when this overload is called on
                // its own.
                lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);
            }
            // Reloaded on every call, because tenderer items belong to one unit (DanWeiGuid) and
            // cannot be shared between units.
            lstTBs = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            // Both caches are set before the base call, so the project-level checks can read them.
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        /// 单位工程检查
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // All rows for this unit project collect in dt and are written only once, at the end
            // of the method.
            DataTable dt = BeginInsert(tableName, fieldList);

            //招标方清单
            Dictionary<string, PingBiao_ZB_QingDanItem> lstZB = null;
            // The cache is used when it has this project number; otherwise the items come from a
            // query limited to this one project.
            if (lstZBs != null && lstZBs.ContainsKey(DanWeiGCNo))
            {
                lstZB = lstZBs[DanWeiGCNo];
            }
            else
            {
                // Fallback query scoped to the section and project number.
                lstZB = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            }

            //投标方清单
            Dictionary<string, PingBiao_TB_QingDanItem> lstTB = null;
            // Same cache-or-query choice for the tenderer side; the fallback also filters by
            // DanWeiGuid.
            if (lstTBs != null && lstTBs.ContainsKey(DanWeiGCNo))
            {
                lstTB = lstTBs[DanWeiGCNo];
            }
            else
            {
                lstTB = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            }

            //漏报
            if (QingBiaoCfgTL.QueQingDan)
            {
                // Missing-item check: each tender-side key that the tenderer lacks becomes a "Del"
                // row, with the tender-side name as the expected content and adjustment type "2".
                foreach (KeyValuePair<string, PingBiao_ZB_QingDanItem> kv in lstZB)
                {
                    if (!lstTB.ContainsKey(kv.Key))
                    {
                        // Row_ID is 0 because the tenderer has no item row to point to.
                        InsertError_QingDanItem(ref dt, BiaoDuanGuid, kv.Value.DANWEIGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.QingDanNO, kv.Value.QingDanName, "", kv.Value.QingDanName, 1, GetTiaoZhengJE(kv.Value.QingDanNO, DanWeiGCNo, DanWeiGuid, "Del", "2", BiaoDuanGuid, lstZB, lstTB), "Del", "1", 0);
                    }
                }
            }
            // Each tenderer item is either extra (key absent on the tender side) or compared field
            // by field against the tender-side item with the same key.
            foreach (KeyValuePair<string, PingBiao_TB_QingDanItem> kv in lstTB)
            {
                string qdno = kv.Value.QingDanNO;
                string qdname = kv.Value.QingDanName;
                string xmtz = kv.Value.XiangMuTZ;
                string dw = kv.Value.Unit;
                string sl = ComFunction.GetQuantity(kv.Value.Quantity.ToString());

                // er collects one code per mismatched field; qdname_zb and qdname_tb collect
                // matching bracketed tender-side and tenderer-side text.
                string er = "";
                string qdname_zb = "";
                string qdname_tb = "";

                //多报
                //如果招标方清单和投标方清单不相同
                if (!lstZB.ContainsKey(kv.Key))
                {
                    if (QingBiaoCfgTL.DuoQingDan)
                    {
                        // Extra items are written with the "Err" adjustment type, so
                        // GetTiaoZhengJE gives them an amount of 0.
                        InsertError_QingDanItem(ref dt, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, qdno, qdname, qdname, "", 1, GetTiaoZhengJE(qdno, DanWeiGCNo, DanWeiGuid, "Err", "5", BiaoDuanGuid, lstZB, lstTB), "Err", "14", kv.Value.Row_ID);
                    }
                }
                //如果招标方清单和投标方清单相同
                else
                {
                    //清单名称一致
                    if (IsCheckQingDanMC == "1" && QingBiaoCfgTL.QingDanMcError)
                    {
                        // Both names go through FormatSpecialStr before the comparison, so
                        // differences that it normalizes away are not reported.
                        if (ComFunction.FormatSpecialStr(qdname) != ComFunction.FormatSpecialStr(lstZB[kv.Key].QingDanName))
                        {
                            // Codes are appended in a fixed order (name 6, features 10, unit 1,
                            // quantity 2). For example, a name and quantity mismatch gives "62".
                            er += "6";
                            qdname_zb += "[招标项目：" + lstZB[kv.Key].QingDanName + "]";
                            qdname_tb += "[投标项目：" + qdname + "]";
                        }
                    }
                    //清单项目特征一致性检查
                    if (IsCheckQingDanTZ == "1" && QingBiaoCfgTL.QingDanXMTZError)
                    {
                        // Project-feature comparison, which runs only when both the instance flag
                        // and the configuration switch are on.
                        if (ComFunction.FormatSpecialStr(xmtz) != ComFunction.FormatSpecialStr(lstZB[kv.Key].XiangMuTZ))
                        {
                            er += "10";
                            qdname_zb += "[招标项目特征：" + lstZB[kv.Key].XiangMuTZ + "]";
                            qdname_tb += "[投标项目特征：" + xmtz + "]";
                        }
                    }
                    //单位
                    if (QingBiaoCfgTL.QingDanDwError)
                    {
                        // Unit-of-measure comparison, normalized the same way as the name.
                        if (ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(lstZB[kv.Key].Unit))
                        {
                            er += "1";
                            qdname_zb += "[招标单位单位：" + lstZB[kv.Key].Unit + "]";
                            qdname_tb += "[投标单位单位：" + dw + "]";
                        }
                    }
                    //数量
                    if (QingBiaoCfgTL.QingDanSlError)
                    {
                        // The comparison is between the formatted strings, not the decimal values.
                        if (sl != ComFunction.GetQuantity(lstZB[kv.Key].Quantity.ToString()))
                        {
                            er += "2";
                            qdname_zb += "[招标数量：" + ComFunction.GetQuantity(lstZB[kv.Key].Quantity.ToString()) + "]";
                            qdname_tb += "[投标数量：" + sl + "]";
                        }
                    }
                    // One row is written per item that has any mismatch, not one per field, with
                    // the combined text in the content columns.
                    if (er != "")
                    {
                        // The combined code is mapped by ComFunction.GetErrorType into a
                        // "~"-separated pair. Part 0 is the stored error type and also picks the
                        // adjustment formula; part 1 becomes ErrorNum.
                        InsertError_QingDanItem(ref dt, BiaoDuanGuid, DanWeiGCNo, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, qdno, qdname, qdname_tb, qdname_zb, Convert.ToInt32(ComFunction.GetErrorType(er).Split('~')[1]), GetTiaoZhengJE(qdno, DanWeiGCNo, DanWeiGuid, "Edit", ComFunction.GetErrorType(er).Split('~')[0], BiaoDuanGuid, lstZB, lstTB), "Edit", ComFunction.GetErrorType(er).Split('~')[0], kv.Value.Row_ID);
                    }
                }
            }
            //查询重复清单
            if (QingBiaoCfgTL.QingDanCFError)
            {
                // A separate instance is used, and the result of GetItems is discarded;
                // GetRepeatQD is then called on that same instance.
                PingBiao_TB_QingDanItem mBase = new PingBiao_TB_QingDanItem(this); mBase.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                // Each repeated item is written with an adjustment of 0, an empty adjustment type
                // and the error type mapped from code "38".
                foreach (PingBiao_TB_QingDanItem t in mBase.GetRepeatQD())
                {
                    InsertError_QingDanItem(ref dt, BiaoDuanGuid, t.DanWeiGCNO, t.DanWeiGCName, t.DanWeiGuid, t.DanWeiName, t.QingDanNO, t.QingDanName, "", ""
                        , 1, 0, "", ComFunction.GetErrorType("38").Split('~')[0], t.Row_ID);
                }
            }

            // The single write for this project; 500 is passed as the batch argument. An exception
            // before this line means no rows are saved for the project.
            ExecDBSaveTable_SqlBulkCopy(dt, tableName, 500, fieldList);
        }

        /// <summary>
        /// 获取调整金额
        /// </summary>
        protected virtual decimal GetTiaoZhengJE(string QingDanNo, string DanWeiGCNo, string DanWeiGuid, string TiaoZhengType, string ErrorType, string BiaoDuanGuid, Dictionary<string, PingBiao_ZB_QingDanItem> lstZB, Dictionary<string, PingBiao_TB_QingDanItem> lstTB)
        {
            // Any value whose item is absent from its dictionary stays 0, so the formulas below
            // still return a number.
            decimal tb_price = 0;
            decimal zb_sl = 0;
            decimal tb_sl = 0;

            if (lstTB.ContainsKey(QingDanNo))
            {
                tb_price = lstTB[QingDanNo].ZongHeUnitPrice;
            }

            if (lstZB.ContainsKey(QingDanNo))
            {
                zb_sl = lstZB[QingDanNo].Quantity;
            }

            if (lstTB.ContainsKey(QingDanNo))
            {
                tb_sl = lstTB[QingDanNo].Quantity;
            }

            // "Del" gives tenderer unit price × tender-side quantity. For example, a price of 12.5
            // and a quantity of 10 give 125.
            if (TiaoZhengType == "Del")
            {
                return tb_price * zb_sl;
            }
            else if (TiaoZhengType == "Err")
            {
                return 0;
            }
            else if (TiaoZhengType == "Add")
            {
                return 0;
            }
            else if (TiaoZhengType == "Sub")
            {
                // "Sub" returns the negated tenderer unit price on its own, without any quantity.
                return -tb_price;
            }
            else if (TiaoZhengType == "Non")
            {
                return 0;
            }
            else if (TiaoZhengType == "Edit")
            {
                // Only the listed error types get an amount. For example, type "2" with price
                // 12.5, tender quantity 10 and tenderer quantity 8 gives 12.5 × (10 − 8) = 25. Any
                // other type gives 0.
                if (ErrorType == "2" || ErrorType == "4" || ErrorType == "5" || ErrorType == "6" || ErrorType == "7" || ErrorType == "8" || ErrorType == "9" || ErrorType == "10")
                {
                    return tb_price * (zb_sl - tb_sl);
                }
                else
                {
                    return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// 重新计算
        /// </summary>
        public virtual void PingBiao_QingDanItemAccordCheck_Reset()
        {
            // Deletes every stored result for the current section. A null section becomes an empty
            // string, and single quotes are doubled before the value is embedded in the SQL.
            ExecuteNonQuery("delete from PingBiao_Eval_QingDanAccordCheck where BiaoDuanGuid='" + (BiaoDuanGuid ?? "").Replace("'", "''") + "'");
        }

        public override void QingBiao_Reset()
        {
            // Clears the temporary table for the same section, using the same null handling and
            // quote escaping.
            ExecuteNonQuery("delete from PingBiao_Eval_QingDanAccordCheckTemp where BiaoDuanGuid='" + (BiaoDuanGuid ?? "").Replace("'", "''") + "'");
        }

        #endregion 初始化

        #region 功能函数

        /// <summary>
        /// 插入错误清单数据
        /// </summary>
        /// <param name="dtError">错误表</param>
        /// <param name="BiaoDuanGuid">标段</param>
        /// <param name="DanWeiGCNo">单位工程编号(招标)</param>
        /// <param name="DanWeiGCName">单位工程名称(招标)</param>
        /// <param name="DanWeiGuid">单位Row_id(投标)</param>
        /// <param name="DanWeiName">单位名称(投标)</param>
        /// <param name="QingDanNo">清单编码</param>
        /// <param name="QingDanName">清单名称</param>
        /// <param name="ErrorContent">错误描述</param>
        /// <param name="RightContent">正确描述</param>
        /// <param name="ErrorNum">正确性错误数量</param>
        /// <param name="TiaoZhengTotal">调整金额</param>
        /// <param name="TiaoZhengType">调整类型</param>
        /// <param name="ErrorType">错误类型</param>
        /// <param name="RowID_QingDanItem">对应清单主键</param>
        protected void InsertError_QingDanItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QingDanNo, string QingDanName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorType, int RowID_QingDanItem)
        {
            // Values are added to the row by position, so this order must match the column layout
            // of the table returned by BeginInsert. Each row gets a fresh Guid.
            object[] qdo = {
                               System.Guid.NewGuid().ToString(),BiaoDuanGuid ,DanWeiGCNo ,DanWeiGCName ,DanWeiGuid ,DanWeiName ,QingDanNo ,QingDanName ,
                               ErrorContent ,RightContent ,ErrorNum ,TiaoZhengTotal ,"0",TiaoZhengType ,
                               "",ErrorType,RowID_QingDanItem
                            };

            // The row goes into the shared table that CheckItem later bulk-saves.
            dtError.Rows.Add(qdo);

        }

        /// <summary>
        /// 错误清单对应的类型
        /// </summary>
        /// <param name="ErrorType">类型</param>
        /// <returns>备注</returns>
        public DataView GetErrorType(string ErrorType)
        {
            DataView view = null;
            // Convert.ToInt16 throws on a non-numeric or out-of-range string, so ErrorType must be
            // a small integer.
            switch (Convert.ToInt16(ErrorType))
            {
                // Cases 9 and 8 run the same query; IsOracle only switches between bracketed
                // identifiers and double-quoted ones.
                case 9:
                    if (!IsOracle())
                    {
                        view = ExecuteDataView("select SUGGESTION from (select  [20102] as 'SUGGESTION' ,1 as 'GroupID' from  ErrorEvidence where ErrorType=5 and [20101]<>'')t");
                    }
                    else
                    {
                        view = ExecuteDataView("select SUGGESTION from (select  20102 as \"1\" ,1 as \"GroupID\" from  \"ERROREVIDENCE\" where ERRORTYPE=5 and \"20101\"<>'')t");
                    }
                    break;
                case 8:
                    if (!IsOracle())
                    {
                        view = ExecuteDataView("select SUGGESTION from (select  [20102] as 'SUGGESTION' ,1 as 'GroupID' from  ErrorEvidence where ErrorType=5 and [20101]<>'')t");
                    }
                    else
                    {
                        view = ExecuteDataView("select SUGGESTION from (select  20102 as \"1\" ,1 as \"GroupID\" from  \"ERROREVIDENCE\" where ERRORTYPE=5 and \"20101\"<>'')t");
                    }
                    break;
                default:
                    if (!IsOracle())
                    {
                        // The default branch unions three row sources, each tagged with a GroupID,
                        // and orders the result by that tag. The section guid is embedded with its
                        // quotes doubled.
                        view = ExecuteDataView("select SUGGESTION from (select  [20082] as '1','认为错误' as '2',null as '3',null as '4',null as '5',null as '6',null as '7',null as '8',null as '9',null as '10',null as '11',null as '12' ,6 as 'GroupID' from  ErrorEvidence where ErrorType=4 and [20081]<>'' union all select  [20102] as '1','清单错漏项' as '2',null as '3',null as '4',null as '5',null as '6',null as '7',null as '8',null as '9',null as '10',null as '11',null as '12' ,1 as 'GroupID' from  ErrorEvidence where ErrorType=5 and [20101]<>'' union all select suggestion as '1',TYPEDESC as '2',E.tbdwgcunitname as '3',C.DanWeiGCName as '4',tb.QingDanNo as '5',QingDanName as '6',KuoZhanZiDuan1 as '7',zwhtotalprice as '8',A.RowGuid as '9',A.tbunitguid as '10',A.tbprojguid as '11',tb.QingDanNo as '12' from rule A left join dictionary D on A.ERROR_NAME=D.VALUE and D.TABLE_NAME='rule' and D.COLUMN_NAME='ERROR_NAME' inner join PingBiao_Eval_QingDanAccordCheck B on A.Row_ID=B.Id and B.Row_ID =B.ErrorNum left join PingBiao_TB_QingDanItem tb on A.sectionname=tb.biaoduanguid and A.tbunitguid =tb.DanWeiGuid and A.tenderguid=tb.QingDanNo inner join PingBiao_Project_TB_GongCheng C on tb.DanWeiGCNo=C.DanWeiGCNo and tb.BiaoDuanGuid=C.BiaoDuanGuid inner join PingBiao_Project_TB_DanWeiGC E on tb.DanWeiGCUid=E.TBDanWeiGCGuid where B.TiaoZhengType=4 and A.sectionname='" +
                                                 (BiaoDuanGuid ?? "").Replace("'", "''") + "')t where t.10='' order by GroupID");
                    }
                    else
                    {
                        // Oracle form of the same union, using double-quoted aliases and
                        // upper-case table names.
                        view = ExecuteDataView("select SUGGESTION from (select  \"20082\" as \"1\",'认为错误' as \"2\",null as \"3\",null as \"4\",null as \"5\",null as \"6\",null as \"7\",null as \"8\",null as \"9\",null as \"10\",null as \"11\",null as \"12\" ,6 as \"GroupID\" from  \"ERROREVIDENCE\" where ERRORTYPE=4 and \"20081\"<>'' union all select  \"20102\" as \"1\",'清单错漏项' as \"2\",null as \"3\",null as \"4\",null as \"5\",null as \"6\",null as \"7\",null as \"8\",null as \"9\",null as \"10\",null as \"11\",null as \"12\" ,1 as \"GroupID\" from  \"ERROREVIDENCE\" where ERRORTYPE=5 and \"20101\"<>'' union all select suggestion as \"1\",TYPEDESC as \"2\",E.TBDWGCUNITNAME as \"3\",C.DanWeiGCName as \"4\",tb.QingDanNo as \"5\",QingDanName as \"6\",KuoZhanZiDuan1 as \"7\",zwhtotalprice as \"8\",A.RowGuid as \"9\",A.tbunitguid as \"10\",A.tbprojguid as \"11\",tb.QingDanNo as \"12\" from \"RULE\" A left join \"DICTIONARY\" D on A.ERROR_NAME=D.VALUE and D.TABLE_NAME='RULE' and D.COLUMN_NAME='ERROR_NAME' inner join"
                                                + "            PingBiao_Eval_QingDanAccordCheck B on A.Row_ID=B.Id and B.Row_ID=B.ErrorNum left join PingBiao_TB_QingDanItem tb on A.sectionname=tb.biaoduanguid and A.tbunitguid=tb.DanWeiGuid and A.tenderguid=tb.QingDanNo"
                                                + "            inner join PingBiao_Project_TB_GongCheng C on tb.DanWeiGCNo=C.DanWeiGCNo and tb.BiaoDuanGuid=C.BiaoDuanGuid inner join PingBiao_Project_TB_DanWeiGC E on tb.DanWeiGCUid=E.TBDanWeiGCGuid where B.TiaoZhengType=4 and A.sectionname='"
                                                + "'            )t where t.\"10\"=''" + @" order by ""GroupID""");
                    }
                    break;
            }

            // Returns whatever ExecuteDataView produced for the selected branch.
            return view;
        }

        #endregion 功能函数
    }
}
