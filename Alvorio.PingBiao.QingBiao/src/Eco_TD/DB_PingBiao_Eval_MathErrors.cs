/*
 * Runs arithmetic consistency checks on each bidder's priced cost rows in Eco_Info_Fywjmx and
 * records each mismatch found as a row of Eco_PingBiao_Eval_MathErrors. The section-level
 * CheckItem walks the bidders, and the per-bidder CheckItem resets a shared in-memory buffer, runs
 * MathCheck1 to MathCheck5 and the list-comparison check, then bulk-saves that buffer. Each check
 * is switched on by a QingBiaoCfgTD flag, reads totals either per sub-project through LoopDanWeiGC
 * or row by row, and compares two decimals with IsPriceError. The last two checks write only when
 * nothing earlier was recorded for the bidder, so their place at the end matters. QingBiao_Reset
 * and DeleteMathErrorsItems remove a section's saved rows.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    //验证错误表[Eco_PingBiao_Eval_MathErrors],如果出现比较升级，就要处理这个表格
    public class DB_PingBiao_Eval_MathErrors : QingBiaoBase
    {
        /// <summary>
        /// Target table for the bulk save; the constructor sets it and the delete statements below
        /// name the same table literally.
        /// </summary>
        protected string tableName;

        /// <summary>
        /// Column order for both the buffer and the bulk save. InsertError_MathError adds its
        /// values by position, so any column added, removed or moved here must be matched in that
        /// method's array.
        /// </summary>
        protected string fieldList;

        /// <summary>
        /// Error rows for the bidder now being checked. It is created on the first per-bidder call,
        /// emptied at the start of every later one, filled by the checks and written out by
        /// ExecDBSaveTable_SqlBulkCopy at the end of that call.
        /// </summary>
        protected DataTable MethErrorItem;

        public DB_PingBiao_Eval_MathErrors()
        {
            tableName = "";
            fieldList = "";
            tableName = "Eco_PingBiao_Eval_MathErrors";
            // Twenty-three columns; GUIDKey comes first and is filled with a fresh Guid for each
            // error row.
            fieldList = "GUIDKey,BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCName,DanWeiGCNO,Formula,TSXX,ErrorDW,TotalPrice,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,Quantity,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit";
        }

        #region 成员函数
        /// <summary>
        ///  自动检测数学符合错误表 递归全部单位工程
        ///  表明:Eco_PingBiao_Eval_MathErrors
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public override void CheckItem(string BiaoDuanGuid)
        {

            long ticks = GetStartTick();

            //获取参与出报告的所有单位工程
            DataView ViewDanWeiGC = GetAllCanYuChuBuPSDanWei(BiaoDuanGuid);

            // Each bidder row supplies DanWeiGUID and DWMC to the per-bidder overload. Since that
            // overload saves before returning, an exception for one bidder comes after the save
            // call has already run for the bidders before it.
            for (int i = 0; i < ViewDanWeiGC.Count; i++)
            {
                CheckItem(BiaoDuanGuid, ViewDanWeiGC[i]["DanWeiGUID"].ToString(), ViewDanWeiGC[i]["DWMC"].ToString());
            }
            string secondStr = GetSpanSecond(ticks);
            
        }
        /// <summary>
        /// 自动检测数学符合错误表 单个单位工程形式
        /// 表名[Eco_PingBiao_Eval_MathErrors]
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        // The bidder whose unit projects LoopDanWeiGC walks.
        string DanWeiGuid;
        /// <summary>
        /// Checks one bidder across all of its sub-projects and saves the errors found. The section
        /// key comes in as a parameter here, but LoopDanWeiGC reads the BiaoDuanGuid member
        /// instead, so both must refer to the same section.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Stored in the field because LoopDanWeiGC takes the bidder from this field rather
            // than from a parameter; without it the delegates would walk the previous bidder's
            // sub-projects.
            this.DanWeiGuid = DanWeiGuid;
            //满足几个条件的也要写报错记录，故改成类型
            if (MethErrorItem == null)
            {
                // Created once and then only cleared, so each save writes only this bidder's rows.
                // The DanWeiGUID guards in MathCheck5 and CheckQingDanDuiZhao also depend on this
                // clearing, or a prior bidder's rows could be counted.
                MethErrorItem = BeginInsert(tableName, fieldList);
            }
            else
            {
                MethErrorItem.Rows.Clear();
            }

            // The sub-project list is reloaded for each bidder.
            DanWeiGCNODv = null;

            // The order matters: MathCheck5 and CheckQingDanDuiZhao skip writing when any row for
            // this bidder is already in the buffer, so they act as fallbacks only when the checks
            // before them found nothing.
            MathCheck1(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck2(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck3(BiaoDuanGuid, DanWeiGuid, DanWeiName);

            MathCheck4(BiaoDuanGuid, DanWeiGuid, DanWeiName);

            MathCheck5(BiaoDuanGuid, DanWeiGuid, DanWeiName);

            CheckQingDanDuiZhao(BiaoDuanGuid, DanWeiGuid, DanWeiName);

            // Writes the buffered rows in batches of 500 using the same column list the buffer was
            // built from.
            ExecDBSaveTable_SqlBulkCopy(MethErrorItem, tableName, 500, fieldList);
        }
        /// <summary>
        /// 使用外部方法，循环处理单个单位工程的全部费用文件

        /// 表名[Eco_PingBiao_Eval_MathErrors]
        /// </summary>
        /// <param name="Func"></param>
        /// <remarks>用法示例
        /// LoopDanWeiGC(
        ///         delegate(string DanWeiGCName, string DanWeiGCNo)
        ///         {
        ///         }
        ///      );
        /// </remarks>
        public void LoopDanWeiGC(LoopDanWeiGCFunc Func)
        {
            // Loads the sub-project list lazily and keeps it in DanWeiGCNODv, so the many sections
            // that call this method for one bidder share a single query. The per-bidder CheckItem
            // sets it to null to force a reload.
            if (DanWeiGCNODv == null)
            {
                DanWeiGCNODv = SelectDWGC(BiaoDuanGuid, DanWeiGuid);

            }
            // The callback receives the name first and the number second. If the bidder has no
            // sub-projects, no callback runs and none of the per-sub-project sections can record
            // an error.
            foreach (DataRowView row in DanWeiGCNODv)
            {
                Func(row["DanWeiGCName"].ToString(), row["DanWeiGCNo"].ToString());
            }
        }

        /// <summary>
        /// 此类不支持按单个费用文件检查
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Always throws; this model checks only at bidder level, so callers must use the two
            // overloads above.
            throw new Exception("此model不支持这种方法。");
        }


        /// <summary>
        /// 数学符合性检查 1
        /// 1、建设项目|单项工程——单位工程里的工程总造价
        /// 2、单项工程——单位工程的工程总造价
        /// 3、单位工程的工程总造价
        /// 4、单位工程的人工费
        /// 5、单位工程的材料费
        /// 6、单位工程的机械费
        /// 7、单位工程的管理费
        /// 8、单位工程的利润
        /// </summary>

        protected virtual void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Both locals are captured by every anonymous delegate below and outlive each section;
            // each iteration overwrites them before comparing, so no value carries from one
            // sub-project to the next.
            decimal SumTotalPrice = 0.0M;//总价计算
            decimal TotalPrice = 0.0M;//总价比较
            DataView fywjmxDV = new DataView();

            // Holds only rows whose ChargeCodeGUID equals the literal '单位工程总造价'. Sections 1, 2, 3,
            // 9 and 10 read it through GetDataViewValue, which restores the filter, so each lookup
            // starts from the full set.
            fywjmxDV = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and ChargeCodeGUID='单位工程总造价'");

            #region 1、建设项目|单项工程——单位工程里的工程总造价
            // Section 1 compares a sub-project's first listed cost value with the total row
            // narrowed by JscwXMQDHJErrorConfig.
            if (QingBiaoCfgTD.JscwXMQDHJError)
            {
                // No charge-code condition here, so GetDvValue returns whichever row for the
                // sub-project comes first in this view.
                DataView dvXM = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");

                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           // A missing row gives an empty string, which ToDecimal turns into 0.
                           SumTotalPrice = ToDecimal(GetDvValue(dvXM, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           // The config fragment is joined into a DataView RowFilter here, not
                           // into SQL, so it must use RowFilter expression syntax.
                           TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV,
                                "DanWeiGCNo='" + danWeiGCNo + "' and " + JscwXMQDHJErrorConfig,
                                "TotalPriceSum"
                                ), 0);

                           // The computed side goes first; in relative mode IsPriceError divides
                           // by the second argument.
                           if (IsPriceError(SumTotalPrice, TotalPrice))
                           {
                               // Layout shared by every insert in this method: TotalPrice gets the
                               // compared value, CalTotalPrice the computed one, and
                               // TiaoZhengPrice their difference, computed minus compared.
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwXMQDHJError", "单项工程算总造价:" + danWeiGCName + "， 与单项工程的总造价相比却", "单位工程", TotalPrice, SumTotalPrice,
                                   "", "",
                                   SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );
            }
            #endregion

            #region 2、单项工程——单位工程的工程总造价
            if (QingBiaoCfgTD.JscwCSXMQDJJHJError)
            {
                // The config fragment is joined into the SQL where clause as a raw condition.
                DataView feiYongView1 = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwCSXMQDJJHJErrorConfig1);
                DataView feiYongView2 = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and ChargeCodeGUID='单位工程总造价'");

                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           decimal SumTotalPrice1 = ToDecimal(GetDvValue(feiYongView1, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);
                           decimal SumTotalPrice2 = ToDecimal(GetDvValue(feiYongView2, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);
                           // The two sources are added before comparing; for example, 800 from the
                           // first view plus 200 from the second gives 1000, which matches a total
                           // row of 1000 with no error.
                           SumTotalPrice = SumTotalPrice1 + SumTotalPrice2;

                           // Compared against the total row narrowed by
                           // JscwCSXMQDJJHJErrorConfig2.
                           TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV,
                                "DanWeiGCNo='" + danWeiGCNo + "' and " + JscwCSXMQDJJHJErrorConfig2,
                                "TotalPriceSum"
                                ), 0);

                           if (IsPriceError(SumTotalPrice, TotalPrice))
                           {
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwCSXMQDJJHJError", "单位工程算总造价:" + danWeiGCName + "， 与单位工程的计价费用合计相比却", "单位工程", TotalPrice, SumTotalPrice,
                                   "", "",
                                   SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );
            }
            #endregion

            #region 3、单位工程的工程总造价
            if (QingBiaoCfgTD.JscwQTXMHJError)
            {
                // Computed side comes from rows selected by JscwQTXMHJErrorConfig1 in SQL, while
                // JscwQTXMHJErrorConfig2 narrows the total rows in memory below.
                DataView dvQTXM = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwQTXMHJErrorConfig1);

                LoopDanWeiGC(
                    delegate(string danWeiGCName, string danWeiGCNo)
                    {
                        SumTotalPrice = ToDecimal(GetDvValue(dvQTXM, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                        TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV,
                             "DanWeiGCNo='" + danWeiGCNo + "' and " + JscwQTXMHJErrorConfig2,
                             "TotalPriceSum"
                             ), 0);

                        if (IsPriceError(SumTotalPrice, TotalPrice))
                        {
                            InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwQTXMHJError", "单位工程算总造价:" + danWeiGCName + "， 与设定费用相比却", "单位工程", TotalPrice, SumTotalPrice,
                                "", "",
                                SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                );

                        }
                    }
                    );
                }
            #endregion

            #region 4、单位工程的人工费
            if (QingBiaoCfgTD.JscwJRGRGError)
            {

                // Both config fragments go into SQL, so both sides of this labour-cost check are
                // read with GetDvValue from their own views.
                DataView dvJSCWF = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGRGErrorConfig1);
                DataView dvFY = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGRGErrorConfig2);

                LoopDanWeiGC(
                        delegate(string danWeiGCName, string danWeiGCNo)
                        {
                            SumTotalPrice = ToDecimal(GetDvValue(dvJSCWF, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                            // GetDvValue leaves its filter on the view, which causes no harm here
                            // because both views are local and every call replaces the filter
                            // outright.
                            TotalPrice = ToDecimal(GetDvValue(dvFY, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                            if (IsPriceError(SumTotalPrice, TotalPrice))
                            {
                                InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwJRGRGError", "单位工程算人工费:" + danWeiGCName
                                    + "， 与设定费用相比却"
                                    , "单位工程", TotalPrice, SumTotalPrice,
                                    "", "",
                                    SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                    );

                            }
                        }
                        );

                    }
                    #endregion

            #region 5、单位工程的材料费
            if (QingBiaoCfgTD.JscwJRGCLError)
            {
                // Same two-view pattern as the labour-cost section, with the material-cost config
                // pair.
                DataView dvJSCWF = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGCLErrorConfig1);
                DataView dvFY = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGCLErrorConfig2);

                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           SumTotalPrice = ToDecimal(GetDvValue(dvJSCWF, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           TotalPrice = ToDecimal(GetDvValue(dvFY, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           if (IsPriceError(SumTotalPrice, TotalPrice))
                           {
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwJRGCLError", "单位工程算材料费:" + danWeiGCName
                                   + "， 与设定费用相比却"
                                   , "单位工程", TotalPrice, SumTotalPrice,
                                   "", "",
                                   SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );

            }
            #endregion

            #region 6、单位工程的机械费
            if (QingBiaoCfgTD.JscwJRGJXError)
            {
                // Same two-view pattern, with the machinery-cost config pair.
                DataView dvJSCWF = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGJXErrorConfig1);
                DataView dvFY = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGJXErrorConfig2);

                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           SumTotalPrice = ToDecimal(GetDvValue(dvJSCWF, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           TotalPrice = ToDecimal(GetDvValue(dvFY, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           if (IsPriceError(SumTotalPrice, TotalPrice))
                           {
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwJRGJXError", "单位工程算机械费:" + danWeiGCName
                                   + "， 与设定费用相比却"
                                   , "单位工程", TotalPrice, SumTotalPrice,
                                   "", "",
                                   SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );

            }
            #endregion

            #region 7、单位工程的管理费
            if (QingBiaoCfgTD.JscwJRGXMFYZJError)
            {
                // Same two-view pattern, with the JscwJRGXMFYZJ config pair.
                DataView dvJSCWF = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGXMFYZJErrorConfig1);
                DataView dvFY = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwJRGXMFYZJErrorConfig2);

                LoopDanWeiGC(
                        delegate(string danWeiGCName, string danWeiGCNo)
                        {
                            SumTotalPrice = ToDecimal(GetDvValue(dvJSCWF, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                            TotalPrice = ToDecimal(GetDvValue(dvFY, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                            if (IsPriceError(SumTotalPrice, TotalPrice))
                            {
                                InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwJRGXMFYZJError", "单位工程算项目费用之和:" + danWeiGCName
                                    + "， 与设定费用相比却"
                                    , "单位工程", TotalPrice, SumTotalPrice,
                                    "", "",
                                    SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                    );

                            }
                        }
                        );

                    }
                    #endregion

            #region 8、单位工程的利润
            if (QingBiaoCfgTD.JscwZCBFUFXMQDJJBError)
            {
                // The computed side has no charge-code filter, so the first row per sub-project is
                // compared with the row chosen by JscwZCBFUFXMQDJJBErrorConfig.
                DataView dvJSCWF = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                DataView dvFY = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwZCBFUFXMQDJJBErrorConfig);

                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           SumTotalPrice = ToDecimal(GetDvValue(dvJSCWF, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           TotalPrice = ToDecimal(GetDvValue(dvFY, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           if (IsPriceError(SumTotalPrice, TotalPrice))
                           {
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwZCBFUFXMQDJJBError", "单位工程算项目费用之和:" + danWeiGCName
                                   + "， 与设定费用相比却"
                                   , "单位工程", TotalPrice, SumTotalPrice,
                                   "", "",
                                   SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );

            }
            #endregion

            #region 9、取定造价
            if (QingBiaoCfgTD.JscwQdzgjError)
            {
                // Unfiltered bidder rows again: the first row per sub-project is compared with the
                // total row narrowed by the same config as section 1.
                DataView dv = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           SumTotalPrice = ToDecimal(GetDvValue(dv, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV,
                                "DanWeiGCNo='" + danWeiGCNo + "' and " + JscwXMQDHJErrorConfig,
                                "TotalPriceSum"
                                ), 0);

                           if (IsPriceError(SumTotalPrice, TotalPrice))
                           {
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwQdzgjError", "项目算取定造价:" + danWeiGCName
                                    + "， 与取定造价相比却",
                                   "单位工程",
                                   TotalPrice, SumTotalPrice,
                                   "",
                                   "",
                                   SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );

            }
            #endregion

            #region 10、测算造价
            if (QingBiaoCfgTD.JscwCszgjError)
            {
                // Like section 9, but the total row is narrowed by JscwCSXMQDJJHJErrorConfig2, the
                // fragment section 2 uses.
                DataView dv = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           SumTotalPrice = ToDecimal(GetDvValue(dv, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);

                           TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV,
                                "DanWeiGCNo='" + danWeiGCNo + "' and " + JscwCSXMQDJJHJErrorConfig2,
                                "TotalPriceSum"
                                ), 0);

                           if (IsPriceError(SumTotalPrice, TotalPrice))
                           {
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwCszgjError", "项目算测算造价:" + danWeiGCName
                                   + "， 与测算造价相比却",
                                   "单位工程",
                                   TotalPrice, SumTotalPrice,
                                   "",
                                   "",
                                   SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );
            }
            #endregion
        }
        #region MathCheck2单位工程总价数学符合错误



        /// <summary>
        /// 数学符合性检查 2
        /// 单位工程两组费用之和的比较
        /// </summary>

        protected virtual void MathCheck2(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            #region 项目层级数学符合错误
            if (QingBiaoCfgTD.JscwDwgczj)
            {

                // Both sides come from SQL conditions given by the JscwDwgczj config pair.
                DataView dvJSCWF = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwDwgczjConfig1);
                DataView dvFY = ExecuteDataView("select DanWeiGCNo,TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwDwgczjConfig2);

                LoopDanWeiGC(
                       delegate(string danWeiGCName, string danWeiGCNo)
                       {
                           decimal SumTotalPrice1 = ToDecimal(GetDvValue(dvJSCWF, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);
                           decimal TotalPrice1 = ToDecimal(GetDvValue(dvFY, "DanWeiGCNo='" + danWeiGCNo + "'", "TotalPriceSum"), 0);
                           if (IsPriceError(SumTotalPrice1, TotalPrice1))
                           {
                               // Unlike MathCheck1, ErrorDW is left empty for this error code.
                               InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, danWeiGCName, danWeiGCNo, "JscwDwgczjError", "单位工程算数学费用之和:" + danWeiGCName
                                   + "， 与设定费用相比却"
                                   , "", TotalPrice1, SumTotalPrice1,
                                   "", "",
                                   SumTotalPrice1 - TotalPrice1, "", "", 0, 0, 0, 0, 0, 0, 0
                                   );

                           }
                       }
                       );

            }
            #endregion

        }

        #endregion
        #region MathCheck3费用明细数学符合错误
        /// <summary>
        /// 数学符合性检查 3
        /// 费用明细中总价与各项单价合计的比较
        /// </summary>

        protected virtual void MathCheck3(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Shared by all sections below; each section reassigns dv and both prices before use.
            DataView dv = new DataView();
            decimal p1 = 0.0M;
            decimal p2 = 0.0M;

            #region 清单子目
            if (QingBiaoCfgTD.JscwQDZJ)
            {
                StringBuilder selSql = new StringBuilder();
                // Restricted to a fixed list of six FeiYongGuid values and compared row by row, so
                // each mismatching cost row produces its own error record.
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,Unit,Quantity,UnitPriceSum,TotalPriceSum,SumTotalPrice from Eco_Info_Fywjmx where FeiYongGuid in ("
                    + "'AB818D72AC14214E448BBFB1C3B23C4B','5F8195BD19C568409251C1256421D399',"
                    + "'71766BB7BAB325448D1CBCAA8D1525E1','EC107479916F18448B5A9E1AD7043E30',"
                    + "'EE60C7C1645DBE44A394F2322C768F45','3F5CCD868E6DB34FBDDBE545F1D587E9')"
                    + " and BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");

                dv = ExecuteDataView(selSql.ToString());
                // Row-level rather than per sub-project, so LoopDanWeiGC is not used; the
                // sub-project name and number are taken from each row.
                for (int i = 0; i < dv.Count; i++)
                {
                    p1 = ToDecimal(dv[i]["TotalPriceSum"], 0);
                    p2 = ToDecimal(dv[i]["SumTotalPrice"], 0);
                    // With TotalPriceSum first, relative mode measures the difference against
                    // SumTotalPrice.
                    if (IsPriceError(p1, p2))
                    {
                        // The arguments are swapped relative to the check: TotalPrice gets p2 and
                        // CalTotalPrice gets p1, which keeps TiaoZhengPrice equal to CalTotalPrice
                        // minus TotalPrice as in MathCheck1.
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwQDZJError",
                            "总价与子目的单价之和不符:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "",
                            "",
                            p1 - p2, dv[i]["Name"].ToString(), dv[i]["Unit"].ToString(), ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["UnitPriceSum"], 0), 0, 0, 0, 0, 0
                            );
                    }

                }
            }
            #endregion
            #region 措施项目第1行
            if (QingBiaoCfgTD.JscwCSXM1JE)
            {
                StringBuilder selSql = new StringBuilder();
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,TotalPrice,NeedJobQuantity,UnitPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and ");
                // JscwCSXM1JEConfig is appended after a trailing 'and', so it must be a complete
                // SQL condition.
                selSql.Append(JscwCSXM1JEConfig);
                dv = ExecuteDataView(selSql.ToString());
                for (int i = 0; i < dv.Count; i++)
                {
                    // Product of the row's TotalPrice and NeedJobQuantity; for example 12.5 times
                    // 4 gives 50, which against a UnitPriceSum of 49 differs by 1.
                    p1 = ToDecimal(dv[i]["TotalPrice"], 0) * ToDecimal(dv[i]["NeedJobQuantity"], 0);
                    p2 = ToDecimal(dv[i]["UnitPriceSum"], 0);
                    if (IsPriceError(p1, p2))
                    {
                        // Unit is left empty, Quantity receives NeedJobQuantity and UnitPrice
                        // receives the row's TotalPrice, so the stored row shows the two factors
                        // of the product.
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwCSXM1JEError",
                            "工程量与基础单价乘积应为综合单价:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "", "",
                            p1 - p2, dv[i]["Name"].ToString(), "", ToDecimal(dv[i]["NeedJobQuantity"], 0), ToDecimal(dv[i]["TotalPrice"], 0), 0, 0, 0, 0, 0
                            );
                    }
                }
            }
            #endregion

            #region 措施项目 ─ 安全生产、文明施工、临时设施
            if (QingBiaoCfgTD.JscwCSXM2HJ)
            {
                StringBuilder selSql = new StringBuilder();
                // No charge-code condition, so every cost row of the bidder is compared.
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,Unit,Quantity,UnitPriceSum,TotalPriceSum,SumTotalPrice from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                dv = ExecuteDataView(selSql.ToString());
                for (int i = 0; i < dv.Count; i++)
                {
                    p1 = ToDecimal(dv[i]["TotalPriceSum"], 0);
                    p2 = ToDecimal(dv[i]["SumTotalPrice"], 0);
                    if (IsPriceError(p1, p2))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwCSXM2HJError",
                            "项目总价错误的费用项目编号是:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "",
                            "",
                            p1 - p2, dv[i]["Name"].ToString(), dv[i]["Unit"].ToString(), ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["UnitPriceSum"], 0), 0, 0, 0, 0, 0
                            );
                    }
                }
            }
            #endregion

            #region 主材表：单组合工程价合计＝主材表中本序列：单价 #+bUnitAssetTable=invoice2.dsItemPrice2 + 本序列：单价 #+bUnitLabor=invoice2.dsItemPrice1 + 本序列：单价 #+bUnitMachine=invoice2.dsItemPrice3 + 本序列：单价 #+bUnitManager=invoice2.dsItemPrice5 + 本序列：单价 #+bUnitProfit=invoice2.dsItemPrice6
            if (QingBiaoCfgTD.JscwJRGXMHJ)
            {
                StringBuilder selSql = new StringBuilder();
                // Same query and comparison as the section above, differing only in flag, error
                // code and message; with both flags on, one mismatching row yields two error
                // records.
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,Unit,Quantity,UnitPriceSum,TotalPriceSum,SumTotalPrice from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                dv = ExecuteDataView(selSql.ToString());
                for (int i = 0; i < dv.Count; i++)
                {
                    p1 = ToDecimal(dv[i]["TotalPriceSum"], 0);
                    p2 = ToDecimal(dv[i]["SumTotalPrice"], 0);
                    if (IsPriceError(p1, p2))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwJRGXMHJ",
                            "总价与基础单价之和不符:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "",
                            "",
                            p1 - p2, dv[i]["Name"].ToString(), dv[i]["Unit"].ToString(), ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["UnitPriceSum"], 0), 0, 0, 0, 0, 0
                            );
                    }
                }
            }
            #endregion

            #region 主材表：本序列：综合单价#+bCompUnitPrice=RoundForPrice2(@bUnitAssetTable+@bUnitLabor+@bUnitMachine+@bUnitManager+@bUnitProfit)
            if (QingBiaoCfgTD.JscwZGJCLHJ)
            {
                StringBuilder selSql = new StringBuilder();
                // Same query and comparison again, under the JscwZGJCLHJ flag.
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,Unit,Quantity,UnitPriceSum,TotalPriceSum,SumTotalPrice from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                dv = ExecuteDataView(selSql.ToString());
                for (int i = 0; i < dv.Count; i++)
                {
                    p1 = ToDecimal(dv[i]["TotalPriceSum"], 0);
                    p2 = ToDecimal(dv[i]["SumTotalPrice"], 0);
                    if (IsPriceError(p1, p2))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwZGJCLHJError",
                             "本序列：综合单价 不等于 单价的合计:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "",
                            "",
                            p1 - p2, dv[i]["Name"].ToString(), dv[i]["Unit"].ToString(), ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["UnitPriceSum"], 0), 0, 0, 0, 0, 0
                            );
                    }
                }
            }
            #endregion

            #region 甲供材表：本序列：综合单价#+bCompUnitPrice=RoundForPrice2(@bUnitAssetTable+@bUnitLabor+@bUnitMachine+@bUnitManager+@bUnitProfit)
            if (QingBiaoCfgTD.JscwJGCLHJ)
            {
                StringBuilder selSql = new StringBuilder();
                // Same query and comparison again, under the JscwJGCLHJ flag; message text matches
                // the section above, only the error code differs.
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,Unit,Quantity,UnitPriceSum,TotalPriceSum,SumTotalPrice from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                dv = ExecuteDataView(selSql.ToString());
                for (int i = 0; i < dv.Count; i++)
                {
                    p1 = ToDecimal(dv[i]["TotalPriceSum"], 0);
                    p2 = ToDecimal(dv[i]["SumTotalPrice"], 0);
                    if (IsPriceError(p1, p2))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwJGCLHJError",
                            "本序列：综合单价 不等于 单价的合计:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "",
                            "",
                            p1 - p2, dv[i]["Name"].ToString(), dv[i]["Unit"].ToString(), ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["UnitPriceSum"], 0), 0, 0, 0, 0, 0
                            );
                    }
                }
            }
            #endregion
        }
        #endregion
        #region MathCheck4甲乙丙数学符合错误
        /// <summary>
        /// 数学符合性检查 4、合同数学符合错误
        /// </summary>

        protected virtual void MathCheck4(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {

            decimal p1 = 0.0M;
            decimal p2 = 0.0M;
            DataView dv = new DataView();

            #region 清单子目

            if (QingBiaoCfgTD.JscwQDZHDJ)
            {
                StringBuilder selSql = new StringBuilder();
                // Fixed FeiYongGuid list of six values that differs from MathCheck3's list in one
                // entry.
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,Unit,Quantity,UnitPriceSum,TotalPriceSum,SumTotalPrice from Eco_Info_Fywjmx where FeiYongGuid in ("
                    + "'AB818D72AC14214E448BBFB1C3B23C4B','5F8195BD19C568409251C1256421D399',"
                    + "'71766BB7BAB325448D1CBCAA8D1525E1','EC107479916F18448B5A9E1AD7043E30',"
                    + "'124BB986639E2749AE09478403B1A97A','3F5CCD868E6DB34FBDDBE545F1D587E9')"
                    + " and BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");

                dv = ExecuteDataView(selSql.ToString());
                for (int i = 0; i < dv.Count; i++)
                {
                    p1 = ToDecimal(dv[i]["TotalPriceSum"], 0);
                    p2 = ToDecimal(dv[i]["SumTotalPrice"], 0);
                    if (IsPriceError(p1, p2))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwQDZHDJError",
                            "总价与子目的合价之和不符:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "", "",
                            p1 - p2, dv[i]["Name"].ToString(), dv[i]["Unit"].ToString(), ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["UnitPriceSum"], 0), 0, 0, 0, 0, 0
                            );
                    }
                }
            }
            #endregion

            #region 措施项目 ─ 安全生产、文明施工、临时设施
            if (QingBiaoCfgTD.JscwCSXMZHDJ)
            {
                StringBuilder selSql = new StringBuilder();
                // Also reads the labour, material, machinery, overhead and profit unit prices so
                // they can be stored with the error.
                selSql.Append("select ChargeCodeGUID,DanWeiGCName,DanWeiGCNo,ChargeName,Name,Unit,TotalPriceSum,SumTotalPrice,Quantity,UnitPriceSum,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'");
                dv = ExecuteDataView(selSql.ToString());
                for (int i = 0; i < dv.Count; i++)
                {
                    p1 = ToDecimal(dv[i]["TotalPriceSum"], 0);
                    p2 = ToDecimal(dv[i]["SumTotalPrice"], 0);
                    if (IsPriceError(p1, p2))
                    {
                        // Fills all five breakdown columns from the row, where other inserts pass
                        // zeros.
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "JscwCSXM2ZHJError",
                            "总价与子目的合价之和不符:" + dv[i]["ChargeCodeGUID"].ToString(),
                            dv[i]["ChargeName"].ToString(),
                            p2, p1,
                            "",
                            "",
                            p1 - p2, dv[i]["Name"].ToString(), dv[i]["Unit"].ToString(), ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["UnitPriceSum"], 0), ToDecimal(dv[i]["LaborUnitPrice"], 0), ToDecimal(dv[i]["MaterialUnitPrice"], 0), ToDecimal(dv[i]["MachineUnitPrice"], 0), ToDecimal(dv[i]["OverheadUnitPrice"], 0), ToDecimal(dv[i]["Profit"], 0)
                            );
                    }
                }
            }
            #endregion

        }
        #endregion

        #region MathCheck5取费费率数学符合错误


        /// <summary>
        /// 数学符合性检查 5、工程总造价数学符合错误
        /// </summary>

        protected virtual void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            #region 工程总造价
            if (QingBiaoCfgTD.JscwGCZZJ)
            {
                string selSql = "";
                decimal p1 = 0.0M;
                decimal p2 = 0.0M;
                DataView dv = new DataView();

                // JscwGCZZJConfig is expected to select the row holding the bidder's total; an
                // empty or non-numeric result becomes 0 through ToDecimal.
                selSql = "select TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and " + JscwGCZZJConfig;

                p1 = ToDecimal(ExecuteToString(selSql), 0);

                // The sum has no charge-code condition, so it covers every cost row of the bidder,
                // the row read into p1 included.
                p2 = ToDecimal(ExecuteToString("select SUM(TotalPriceSum) from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "'"), 0);

                // Writes only if no error for this bidder is already buffered, so this
                // bidder-level check records something only when every earlier check found
                // nothing.
                if (IsPriceError(p1, p2) && MethErrorItem.Select("DanWeiGUID='" + DanWeiGuid + "'").Length == 0)
                {
                    // Bidder-level record, so the sub-project name and number are empty.
                    InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "JscwGCZZJError",
                        "工程总造价与包括的子费用之和不符",
                        "单位工程",
                        p2, p1,
                        "",
                        "",
                        p1 - p2, "", "", 0, 0, 0, 0, 0, 0, 0
                        );
                }

            }
            #endregion

        }

        #endregion

        /// <summary>
        /// 清单对比验证，如果报表中含有清单的话，验证清单与报价清单的合价是否相等。
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        private void CheckQingDanDuiZhao(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (QingBiaoCfgTD.QingDanBJYZ)
            {
                string selSql = "";
                decimal p1 = 0.0M;
                decimal p2 = 0.0M;
                DataView dv = new DataView();

                // Sums every charge flagged for list comparison except the one whose VariableCode
                // is 'QINGDAN35'.
                selSql = "select SUM(TotalPriceSum) from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and ChargeCodeGUID in(select FeiYongGuid from Eco_Info_BJConstFeeV where bIsQingDanDuiZhao='1' and VariableCode<>'QINGDAN35')";

                p1 = ToDecimal(ExecuteToString(selSql), 0);

                // Reads the value of the 'QINGDAN35' charge, which the sum above is checked
                // against.
                selSql = "select TotalPriceSum from Eco_Info_Fywjmx where BiaoDuanGUID='" + SqlEscape(BiaoDuanGuid) + "' and DanWeiGUID='" + SqlEscape(DanWeiGuid) + "' and ChargeCodeGUID in(select FeiYongGuid from Eco_Info_BJConstFeeV where bIsQingDanDuiZhao='1' and VariableCode='QINGDAN35')";

                string TatalPriceSum = ExecuteToString(selSql);

                // A bidder with no value for that charge is skipped entirely, so no
                // list-comparison error can be recorded for it.
                if (string.IsNullOrEmpty(TatalPriceSum))
                {
                    return;
                }

                p2 = ToDecimal(ExecuteToString(selSql), 0);

                // Same guard as MathCheck5; since this runs last, it writes only when neither
                // MathCheck1 to MathCheck5 recorded anything for the bidder.
                if (IsPriceError(p1, p2) && MethErrorItem.Select("DanWeiGUID='" + DanWeiGuid + "'").Length == 0)
                {
                    InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "QingDanBJYZError",
                        "报价与清单对照合价不相等",
                        "单位工程",
                        p2, p1,
                        "",
                        "",
                        p1 - p2, "", "", 0, 0, 0, 0, 0, 0, 0
                        );
                }

            }

        }
        #region 工具

        /// <summary>
        /// 获得对应的价格是否出错
        /// </summary>
        /// <param name="SumTotalPrice"></param>
        /// <param name="TotalPrice"></param>
        /// <returns></returns>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice)
        {
            // Shared test used by every check. The first argument is the computed value and the
            // second the compared one, and the order matters in relative mode.
            bool isError = false;
            if (QingBiaoCfgTD.MathCheckMothed == "双向检查-相对误差")
            {
                // Absolute test: with MathCheckData 2, values 103 and 100 differ by 3, which is
                // flagged.
                if (Math.Abs((SumTotalPrice - TotalPrice)) > QingBiaoCfgTD.MathCheckData)
                {
                    isError = true;
                }
            }
            else
            {
                // Relative test for any other mode value: the same 103 and 100 give 3 divided by
                // 100, which is 0.03 and is not flagged against 2. A compared value of 0 is never
                // flagged, so in this mode a missing total (read as 0) raises no error.
                if (TotalPrice != 0 && Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > QingBiaoCfgTD.MathCheckData)
                {
                    isError = true;
                }
            }
            return isError;
        }


        /// <summary>
        /// 通过 DataView 获得类似
        /// 原先Select('****')[0]形式获得的获得'Dv1'DataView 内 列名是'Dv2' 的值
        /// 增加RowFilter 的设置
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="RowFilter"></param>
        /// <param name="Field"></param>
        /// <returns></returns>
        protected string GetDvValue(DataView dv, string RowFilter, string Field)
        {
            // The filter stays on the view after the call, so callers reusing the view for another
            // lookup get a fresh filter each time but never the unfiltered view.
            dv.RowFilter = RowFilter;
            if (dv.Count == 0)
            {
                // No match yields an empty string, which ToDecimal maps to its default.
                return "";
            }
            // Only the first matching row is read, in the view's current order.
            return dv[0][Field].ToString();
        }

        /// <summary>
        /// 将字符串转换为decimal，转换失败时返回缺省值
        /// </summary>
        /// <param name="str">要转换的字符串</param>
        /// <param name="defaultValue">缺省值</param>
        protected decimal ToDecimal(object str, decimal defaultValue)
        {
            // Null and empty text both give the default; a DBNull value becomes empty text through
            // ToString and so also gives the default.
            if (str == null)
            {
                return defaultValue;
            }
            else
            {
                if (str.ToString() == "")
                {
                    return defaultValue;
                }

            }

            decimal result = 0.0M;
            // Parses using the current culture; text such as "abc" falls back to the default,
            // while "12.50" gives 12.50.
            if (!Decimal.TryParse(str.ToString(), out result))
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Returns the raw cell of the first matching row, or null when none match, and restores
        /// the view's previous filter so a shared view such as fywjmxDV is left as it was.
        /// </summary>
        protected object GetDataViewValue(DataView dv, string RowFilter, string Field)
        {
            //保存当前的状态
            string tempFilter = dv.RowFilter;

            //筛选结果
            dv.RowFilter = RowFilter;
            object v = null;
            if (dv.Count > 0)
            {
                v = dv[0][Field];
            }

            //重置回原先状态
            dv.RowFilter = tempFilter;
            return v;
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        protected string SqlEscape(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal; for example
            // a'b becomes a''b, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }


        /// <summary>
        /// Appends one error row to the given table; the parameters follow the order of fieldList
        /// after the generated key.
        /// </summary>
        public void InsertError_MathError(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName,
            string DanWeiGCName,
            string DanWeiGCNO,
            string Formula,
            string TSXX,
            string ErrorDW,
            decimal TotalPrice,
            decimal CalTotalPrice,
            string ISTiaoZheng,
            string ErrorType,
            decimal TiaoZhengPrice,
            string Name,
            string Unit,
            decimal Quantity,
            decimal UnitPrice,
            decimal LaborUnitPrice,
            decimal MaterialUnitPrice,
            decimal MachineUnitPrice,
            decimal OverheadUnitPrice,
            decimal Profit
        )
        {
            // Rows.Add with an object array assigns values by column position, so this array must
            // have the same 23 entries in the same order as the buffer's columns.
            object[] bjError = { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNO, Formula, TSXX, ErrorDW, TotalPrice, CalTotalPrice, ISTiaoZheng, ErrorType, TiaoZhengPrice ,Name,
Unit ,
Quantity ,
UnitPrice ,
LaborUnitPrice ,
MaterialUnitPrice ,
MachineUnitPrice ,
OverheadUnitPrice ,

Profit };
            dtError.Rows.Add(bjError);
        }
        #endregion

        /// <summary>
        /// 删除验证表里所有的条目
        /// </summary>
        public void DeleteMathErrorsItems()
        {
            // Deletes by the inherited BiaoDuanGuid member, removing every saved error of the
            // section for all bidders.
            this.ExecuteNonQuery("delete from Eco_PingBiao_Eval_MathErrors where BiaoDuanGuid = '" + SqlEscape(BiaoDuanGuid) + "'");
        }

        /// <summary>
        /// 重置报表验证
        /// </summary>
        public override void QingBiao_Reset()
        {
            // Same delete as DeleteMathErrorsItems, run when the section's checks are reset.
            this.ExecuteNonQuery("delete from Eco_PingBiao_Eval_MathErrors where BiaoDuanGuid = '" + SqlEscape(BiaoDuanGuid) + "'");
        }
        #endregion

        #region 内部类
        /// <summary>
        /// Callback for LoopDanWeiGC; it takes the sub-project name first and its number second,
        /// matching how LoopDanWeiGC passes them.
        /// </summary>
        public delegate void LoopDanWeiGCFunc(string DanWeiGCName, string DanWeiGCNo);

        #endregion
    }
}
