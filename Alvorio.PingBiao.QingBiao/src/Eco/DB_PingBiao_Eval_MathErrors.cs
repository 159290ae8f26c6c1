/*
 * Recomputes the arithmetic in each bidder's priced bill of quantities for one bid section and
 * stores every mismatch as a row in pb_eval_mathcheckerrors. CheckItem(BiaoDuanGuid) walks the
 * bidders, and the three-argument CheckItem clears the shared MethErrorItem buffer, runs
 * MathCheck1 to MathCheck5, MathCheckTBInfo and MathCheckDXGC in that fixed order, then bulk-saves
 * the buffer. Each check is switched on by a QingBiaoCfg flag, reads two figures, turns them into
 * decimals with ToDecimal and, when IsPriceError reports a gap, appends a row through
 * InsertError_MathError. Per-unit checks iterate the lists cached by LoopDanWeiGC and LoopDXGC.
 * The bidder-level total checks record a row only when nothing earlier in the run flagged that
 * bidder, so the order of calls matters.
 */
using System;
using System.Text;
using System.Data;


namespace Alvorio.PingBiao.QingBiao.Eco
{
    public class DB_PingBiao_Eval_MathErrors : QingBiaoBase
    {
        /// <summary>
        /// Target table for the bulk save. BeginInsert also uses it to shape the MethErrorItem
        /// buffer.
        /// </summary>
        protected string tableName;
        protected string fieldList;
        /// <summary>
        /// Buffer of error rows for the bidder being checked. It is created on the first bidder and
        /// emptied for each later one, so it holds only the current bidder's rows when it is saved
        /// and when the total checks query it.
        /// </summary>
        protected DataTable MethErrorItem;

        public DB_PingBiao_Eval_MathErrors()
            : base()
        {
            tableName = "";
            fieldList = "";
            this.tableName = "pb_eval_mathcheckerrors";
            // The list names 23 columns, in the same order as the value array built in
            // InsertError_MathError. Adding, removing or moving a column means changing both
            // places.
            this.fieldList = "id,BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCName,DanWeiGCNO,Formula,TSXX,ErrorDW,TotalPrice,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,Quantity,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit";
        }

        /// <summary>
        /// Runs the per-bidder overload for each bidder that GetAllCanYuChuBuPSDanWei returns for
        /// the section, in view order. Each bidder is checked and saved before the next one starts.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid)//初始化标段
        {
            long StartTicks = QingBiaoBase.GetStartTick();

            DataView canyuchubu_danweiDv = GetAllCanYuChuBuPSDanWei(BiaoDuanGuid);
            for (int i = 0; i < canyuchubu_danweiDv.Count; i++)
            {
                CheckItem(BiaoDuanGuid, canyuchubu_danweiDv[i]["DanWeiGuid"].ToString(), canyuchubu_danweiDv[i]["DanWeiName"].ToString());
            }
        }

        /// <summary>
        /// Per-bidder entry point. Reusing one DataTable and clearing its rows, rather than
        /// rebuilding it, still gives each bulk save only the current bidder's rows.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位
        {
            if (MethErrorItem == null)
            {
                MethErrorItem = BeginInsert(tableName, fieldList);
            }
            else
            {
                MethErrorItem.Rows.Clear();
            }
            // Keep this order. MathCheck5, MathCheckTBInfo and the second half of MathCheckDXGC
            // skip their total check when MethErrorItem already has a row for the bidder, so each
            // of them sees only what the checks above it have added.
            MathCheck1(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck2(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck3(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck4(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck5(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheckTBInfo(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheckDXGC(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            // A single save per bidder writes every row gathered by the checks above, passing 500
            // and the same field list used to build the buffer.
            ExecDBSaveTable_SqlBulkCopy(MethErrorItem, tableName, 500, fieldList);
        }

   

        /// <summary>
        /// Callback for LoopDanWeiGC. It receives the work unit's name first and its number second.
        /// </summary>
        public delegate void LoopDanWeiGCFunc(string DanWeiGCName,string DanWeiGCNo);
        /// <summary>
        /// Loads the section's work units, sorted by FSort, only while DanWeiGCNODv is null, so
        /// every bidder and every region loops over the same cached list. It reads the instance
        /// BiaoDuanGuid, not the one passed to CheckItem. It passes each row's Name and ProjectNo
        /// to the callback.
        /// </summary>
        public void LoopDanWeiGC(LoopDanWeiGCFunc Func)
        {
            if (DanWeiGCNODv == null)
            {
                DanWeiGCNODv = SelectDWGC(BiaoDuanGuid, "FSort");
            }
            foreach (DataRowView dr in DanWeiGCNODv)
            {
                Func.Invoke(dr["Name"].ToString(), dr["ProjectNo"].ToString());
            }
        }
        /// <summary>
        /// Callback for LoopDXGC. It has the same shape as LoopDanWeiGCFunc.
        /// </summary>
        public delegate void LoopDXGCFunc(string DanWeiGCName, string DanWeiGCNo);
        /// <summary>
        /// Works like LoopDanWeiGC but for single projects. It caches DXGCDv from
        /// SelectZhaoBiaoDWGC ordered by Seq, and passes FeeDivide as the name and Code as the
        /// number.
        /// </summary>
        public void LoopDXGC(LoopDXGCFunc Func)
        {
            if (DXGCDv == null)
            {
                DXGCDv = SelectZhaoBiaoDWGC(BiaoDuanGuid, "Seq");
            }
            foreach (DataRowView dr in DXGCDv)
            {
                Func.Invoke(dr["FeeDivide"].ToString(), dr["Code"].ToString());
            }
        }

        /// <summary>
        /// This class checks one bidder at a time through the three-argument overload, which loops
        /// the work units itself. Calling the per-work-unit overload therefore always throws.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)//校验单位工程
        {
            throw new Exception("此方法无效");
        }

        /// <summary>
        /// Runs ten config-gated reconciliations for each work unit of one bidder. Each region
        /// queries the bidder's fee rows once, then for each unit from LoopDanWeiGC picks the row
        /// whose Marker equals the unit number. A missing row gives "" and then 0, so an absent
        /// figure is compared as zero.
        /// </summary>
        protected virtual void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位工程
        {
            // Every anonymous method below captures and overwrites these two locals on each call.
            // They carry no meaningful value from one unit or region to the next.
            decimal SumTotalPrice = 0;
            decimal TotalPrice = 0;

            DataView fywjmxDV = new DataView();
            // The bidder's root fee rows are shared by five regions. These are reached through
            // GetDataViewValue, which puts the previous filter back, so each region starts from
            // the unfiltered root rows.
            fywjmxDV = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and DataGuid='Root'");
            #region 单位工程=各专业直接费之和
            if (QingBiaoCfg.JscwXMQDHJError)
            {
                DataView dv = ExecuteDataView("select ProjectNo,TotalPrice from View_Eval_DanWeiGC where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    // Compares the unit's TotalPrice from View_Eval_DanWeiGC with the root
                    // SumValue under the configured fee item code. For example, 1000.00 against
                    // 998.50 gives an adjustment of 1.50.
                    SumTotalPrice = ToDecimal(GetDvValue(dv, "ProjectNo='" + DanWeiGCNo + "'", "TotalPrice"), 0);
                    TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV, "Marker='" + DanWeiGCNo + "'" + "and FeeItemCode='" + JscwXMQDHJErrorConfig + "'", "SumValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        // The TotalPrice column gets the root figure and the CalTotalPrice column
                        // gets the recomputed one. TiaoZhengPrice is SumTotalPrice − TotalPrice,
                        // the same order these arguments use in every region of this method.
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程" + DanWeiGCName + "各专业直接费之和与本级发承包计价汇总 不相等!", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                           , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion

            #region 单位工程=分部工程费+措施项目费+其他项目费

            if (QingBiaoCfg.JscwCSXMQDJJHJError)
            {
                DataView dv1 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwCSXMQDJJHJErrorConfig1 + "'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and DataGuid<>'Root'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    decimal FirstPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    // GetDvValue returns the SumValue of the first matching non-root row only, not
                    // a total over all matching rows. For example, FirstPrice 800 plus SecondPrice
                    // 200 gives 1000, which is then compared with the root figure.
                    decimal SecondPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    SumTotalPrice = FirstPrice + SecondPrice;
                    TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV, "Marker='" + DanWeiGCNo + "'" + "and FeeItemCode='" + JscwCSXMQDJJHJErrorConfig2 + "'", "SumValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程" + DanWeiGCName + "总价=分部工程费+措施项目费+其他项目费！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                           , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }

            #endregion

            #region 单位工程=分部工程费
            if (QingBiaoCfg.JscwQTXMHJError)
            {
                DataView dv = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwQTXMHJErrorConfig1 + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    // Here the unit's SumValue under one configured code is compared directly with
                    // the root SumValue under the second code. No other terms are added.
                    SumTotalPrice = ToDecimal(GetDvValue(dv, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV, "Marker='" + DanWeiGCNo + "'" + "and FeeItemCode='" + JscwQTXMHJErrorConfig2 + "'", "SumValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程" + DanWeiGCName + "汇总表其他费用合计与不等于分部工程费！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                            , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion
            #region 单位工程       人工费+材料费+机械费+管理费+利润+税金+总承包服务费=单位工程总价
            if (QingBiaoCfg.JscwJRGRGError)
            {
                DataView dv1 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGRGErrorConfig1 + "'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGRGErrorConfig2 + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    // Regions four to seven share one shape: the SumValue under the first
                    // configured code is compared with the MarkValue, not the SumValue, under the
                    // second code, both matched on the unit's Marker.
                    SumTotalPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-人工费不等于《分部分项工程费用汇总表_本级发承包计价》栏内”合计”对应的“人工费”！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                            , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion

            #region 单位工程       人工费+材料费+机械费= 分部分项工程费用汇总_本级发承包计价（材料记人工材机费用汇总表）"栏内"合计”对应的“材料费

            if (QingBiaoCfg.JscwJRGCLError)
            {
                DataView dv1 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGCLErrorConfig1 + "'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGCLErrorConfig2 + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    SumTotalPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-材料费不等于《分部分项工程费用汇总表_本级发承包计价》栏内”合计”对应的“材料费！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                          , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion
            #region 人工费+材料费+机械费 =  措施项目清单/计价表(二)栏内“合计”对应的“人工费+材料费+机械费-暂估材料费”
            if (QingBiaoCfg.JscwJRGJXError)
            {
                DataView dv1 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGJXErrorConfig1 + "'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGJXErrorConfig2 + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    SumTotalPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-机械费不等于《措施项目清单/计价表(二)》栏内”合计”对应的“机械费", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                           , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion

            #region 单位工程       人工费+材料费+机械费+管理费 = 分部分项工程费用汇总_本级发承包计价（材料记人工材机费用汇总表）"栏内"合计"对应的"管理费"

            if (QingBiaoCfg.JscwJRGXMFYZJError)
            {
                DataView dv1 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGXMFYZJErrorConfig1 + "'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwJRGXMFYZJErrorConfig2 + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    SumTotalPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-管理费不等于《分部分项工程费用汇总表_本级发承包计价》栏内”合计”对应的“管理费！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                            , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }

            #endregion

            #region //单位工程      人工费+材料费+机械费+管理费+利润+总承包服务费=单位工程“总价措施项目费/总价措施项目费用表(三)”栏内“合计”对应的“人工费+材料费+机械费+管理费+利润+总承包服务费
            if (QingBiaoCfg.JscwZCBFUFXMQDJJBError)
            {
                DataView dv1 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and DataGuid='Root'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwZCBFUFXMQDJJBErrorConfig + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    // dv1 holds root rows, so this takes the SumValue of the first root row marked
                    // with the unit. It is compared with the MarkValue under the configured code.
                    SumTotalPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-总价措施项目费(人工费+材料费+机械费+管理费+利润+总承包服务费)不等于《总价措施项目费用表(三)》栏内”合计”对应的“人工费+材料费+机械费+管理费+利润+总承包服务费！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                            , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion




            #region 单位工程        暂列金额=单位工程发承包报价--招标控制价（单项）招标工程量清单(四)栏内“合计”对应的“暂列金额”
            if (QingBiaoCfg.JscwQdzgjError)
            {
                // This region uses a fixed fee item code instead of a configured one. It compares
                // that code's SumValue with the root MarkValue under the same code whose SumValue
                // the first region reads.
                DataView dv = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='PZ02_Eval'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    SumTotalPrice = ToDecimal(GetDvValue(dv, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV, "Marker='" + DanWeiGCNo + "'" + "and FeeItemCode='" + JscwXMQDHJErrorConfig + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-暂列金额不等于《单位工程招标控制价汇总表(四)》分部分项工程费用汇总(招标工程量清单)表页”合计”对应的“暂列金额！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                            , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion
            #region 单位工程   材料暂列= 《单位工程招标控制价汇总表(四)》分部分项工程费用汇总（招标控制价）表页”合计”对应的“暂估价材料费

            if (QingBiaoCfg.JscwCszgjError)//材料暂列预留金=暂估材料费
            {
                // Same pattern with a different fixed code. The comparison figure is the root
                // MarkValue under JscwCSXMQDJJHJErrorConfig2.
                DataView dv = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='PZ03_Eval'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    SumTotalPrice = ToDecimal(GetDvValue(dv, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV, "Marker='" + DanWeiGCNo + "'" + "and FeeItemCode='" + JscwCSXMQDJJHJErrorConfig2 + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-材料暂列预留金不等于《单位工程招标控制价汇总表(四)》分部分项工程费用汇总（招标控制价）表页”合计”对应的“暂估价材料费！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                            , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });
            }
            #endregion
        }

        /// <summary>
        /// Makes one comparison per work unit: the SumValue under JscwDwgczjConfig1 against the
        /// MarkValue under JscwDwgczjConfig2. Its locals are declared inside the callback, so
        /// nothing is shared between units.
        /// </summary>
        protected virtual void MathCheck2(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位工程
        {
            #region 单位工程汇总表       总价= 发承包单位工程报价--招标控制价单位工程汇总表
            if (QingBiaoCfg.JscwDwgczj)
            {
                DataView dv1 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwDwgczjConfig1 + "'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwDwgczjConfig2 + "'");
                LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    decimal SumTotalPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    decimal TotalPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单位工程'" + DanWeiGCName + "'-发承包报价不等于《单位工程招标控制价汇总表》 栏内”合计”或“金额”！", "合计", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                         , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });

            }
            #endregion

        }
        /// <summary>
        /// Runs six row-level "quantity × price = amount" checks, one per bill source, for one
        /// bidder. Each error row carries the item name, unit, quantity and unit price, and its
        /// message ends with the item's DisplayNo. tempDv, TotalPrice and CalTotalPrice are reused
        /// by each source in turn.
        /// </summary>
        protected virtual void MathCheck3(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位工程
        {
            DataView tempDv = new DataView();
            decimal TotalPrice = 0;
            decimal CalTotalPrice = 0;

            if (QingBiaoCfg.JscwQDZJ)
            {
                #region 清单综合单价的合价=清单工程量x综合单价
                StringBuilder sb = new StringBuilder();
                // For this source the view supplies both amounts. Every returned row goes through
                // IsPriceError in C#, with no SQL pre-filter.
                sb.Append("select * from View_Eval_GLJEDECLGC where Source='QDS' AND BiaoDuanGuid='" + BiaoDuanGuid + "' AND QingDanUnitGuid='" + DanWeiGuid + "'");
                tempDv = ExecuteDataView(sb.ToString());
                for (int i = 0; i < tempDv.Count; i++)
                {
                    TotalPrice = ToDecimal(tempDv[i]["TotalPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["CalTotalPrice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        // The row's TotalPrice column receives the local CalTotalPrice and its
                        // CalTotalPrice column the local TotalPrice. The adjustment is TotalPrice
                        // − CalTotalPrice; for example, 500.00 and 499.80 give 0.20.
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "综合单价合价=工程量X综合单价"
                            , "清单数据处综合单价合价=工程量X综合单价！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                           , tempDv[i]["Name"].ToString(), tempDv[i]["Unit"].ToString(), ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                    }
                }
                #endregion
            }
            if (QingBiaoCfg.JscwCSXM1JE)
            {

                #region 措施项目1清单金额=数量X单价
                StringBuilder sb = new StringBuilder();
                // JscwCSXM1JEConfig is appended right after the closing quote of the WHERE clause.
                // It must therefore be empty or start with its own " and …" condition.
                sb.Append(@"
select dataguid,name,quantity,unitprice,TotalPrice,DanWeiGuid,ProjectNo,DisplayNo
                          from View_Eval_CSXM1EX where Source='QDS' And BiaoDuanGuid='" + BiaoDuanGuid + "' AND QingDanUnitGuid='" + DanWeiGuid + "'" + JscwCSXM1JEConfig);
                tempDv = ExecuteDataView(sb.ToString());
                #region 强制要求相关计算公式,否则不做错误判断
                for (int i = 0; i < tempDv.Count; i++)
                {


                    // The product is computed in C# at full decimal precision, with no rounding.
                    // For example, 2.5 × 10.04 = 25.100, which matches a stored 25.10 with a zero
                    // difference.
                    TotalPrice = ToDecimal(tempDv[i]["Quantity"], 0) * ToDecimal(tempDv[i]["UnitPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["TotalPrice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "数量X综合单价=合价"
                            , "清单数据处合价计算公式与综合单价及工程量相乘的结果不符！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                           , tempDv[i]["Name"].ToString(), "", ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                    }

                }
                #endregion

                #endregion

            }




            if (QingBiaoCfg.JscwCSXM2HJ)
            {
                #region 措施项目2清单金额=数量X单价
                StringBuilder sb = new StringBuilder();
                // The SQL casts both factors to decimal(18,2), which rounds each one to two
                // places, and names the product TotalPrice and the stored amount CalTotalPrice. It
                // returns only rows where these differ, and IsPriceError then applies the
                // tolerance. For example, a quantity of 1.235 becomes 1.24, and 1.24 × 10.00 =
                // 12.40 against a stored 12.35.
                sb.Append(@"select dataguid,name,quantity,unitprice, DanWeiGuid,ProjectNo,TotalPrice,CalTotalPrice,displayno,unit
from ( select dataguid,name,quantity,unitprice, DanWeiGuid,projectno,displayno,unit,cast(quantity as decimal(18,2))*cast(unitprice as decimal(18,2)) as TotalPrice,totalprice as CalTotalPrice
                          from View_Eval_CSXM2EX where Source='QDS' And BiaoDuanGuid='" + BiaoDuanGuid + "' AND QingDanUnitGuid='" + DanWeiGuid + @"')  as a
where TotalPrice<>CalTotalPrice  ");
                tempDv = ExecuteDataView(sb.ToString());
                for (int i = 0; i < tempDv.Count; i++)
                {
                    TotalPrice = ToDecimal(tempDv[i]["TotalPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["CalTotalPrice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "数量X综合单价=合价"
                            , "清单数据处合价计算公式与综合单价及工程量相乘的结果不符！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                           , tempDv[i]["Name"].ToString(), tempDv[i]["Unit"].ToString(), ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                    }
                }
                #endregion

            }

            if (QingBiaoCfg.JscwJRGXMHJ)
            {
                #region 人工及施工机具使用费x数量=合价
                StringBuilder sb = new StringBuilder();
                // This query shape repeats for the three sources below; only the Source value
                // changes. Only the bidder's own rows (QingDanUnitGuid = DanWeiGuid) are read, and
                // the same cast-and-rounding rule applies.
                sb.Append(@"select name,projectno,
quantity,unitprice,totalprice,CalTotalPrice,displayno,unit
                  from (
select name,
quantity,unitprice, cast(quantity as decimal(18,2))*cast(unitprice as decimal(18,2)) as totalprice, projectno,fsort,totalprice as CalTotalPrice,displayno,unit
from View_Eval_JRGXMEX where BiaoDuanGuid='" + BiaoDuanGuid + "' AND DanWeiGuid='" + DanWeiGuid + @"'
 and QingDanUnitGuid=DanWeiGuid and Source='LBS'
) as a
where totalprice<>CalTotalPrice
order by fsort ");
                tempDv = ExecuteDataView(sb.ToString());
                for (int i = 0; i < tempDv.Count; i++)
                {
                    TotalPrice = ToDecimal(tempDv[i]["TotalPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["CalTotalPrice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "人工及施工机具使用费X数量=合价"
                            , "人工及施工机具使用费计算公式与单价及工程量相乘的结果不符！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                          , tempDv[i]["Name"].ToString(), tempDv[i]["Unit"].ToString(), ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                    }
                }
                #endregion
            }

            if (QingBiaoCfg.JscwZGJCLHJ)
            {
                #region 材料单价x数量=合价
                StringBuilder sb = new StringBuilder();
                sb.Append(@"select name,projectno,
quantity,unitprice,totalprice,CalTotalPrice,displayno,unit
                  from (
select name,
quantity,unitprice, cast(quantity as decimal(18,2))*cast(unitprice as decimal(18,2)) as totalprice, projectno,fsort,totalprice as CalTotalPrice,displayno,unit
from View_Eval_JRGXMEX where BiaoDuanGuid='" + BiaoDuanGuid + "' AND DanWeiGuid='" + DanWeiGuid + @"'
 and QingDanUnitGuid=DanWeiGuid and Source='CLHZS'
) as a
where totalprice<>CalTotalPrice
order by fsort");
                tempDv = ExecuteDataView(sb.ToString());
                for (int i = 0; i < tempDv.Count; i++)
                {
                    TotalPrice = ToDecimal(tempDv[i]["TotalPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["CalTotalPrice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "材料单价X数量=合价"
                         , "材料汇总料单价计算公式与单价及工程量相乘的结果不符！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                      , tempDv[i]["Name"].ToString(), tempDv[i]["Unit"].ToString(), ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                    }
                }
                #endregion
            }
            if (QingBiaoCfg.JscwJGCLHJ)
            {
                #region 机械单价x数量=合价
                StringBuilder sb = new StringBuilder();
                sb.Append(@"select name,projectno,
quantity,unitprice,totalprice,CalTotalPrice,displayno,unit
 from (select name,
quantity,unitprice, cast(quantity as decimal(18,2))*cast(unitprice as decimal(18,2)) as totalprice, projectno,fsort,totalprice as CalTotalPrice,displayno,unit
from View_Eval_JRGXMEX where BiaoDuanGuid='" + BiaoDuanGuid + "' AND DanWeiGuid='" + DanWeiGuid + @"'
 and QingDanUnitGuid=DanWeiGuid and Source='JCLHZS'
) as a
where totalprice<>CalTotalPrice
");
                tempDv = ExecuteDataView(sb.ToString());
                for (int i = 0; i < tempDv.Count; i++)
                {
                    TotalPrice = ToDecimal(tempDv[i]["TotalPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["CalTotalPrice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "机械单价X数量=合价"
                       , "机械汇总表中机械单价计算公式与单价及工程量相乘的结果不符！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                      , tempDv[i]["Name"].ToString(), tempDv[i]["Unit"].ToString(), ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// The SQL sums the five component unit prices of each item's breakdown rows, rounded to
        /// three decimals and grouped by section, bidder and DataGuid. It joins them to item rows
        /// whose UnitPrice is rebuilt as the sum of the item's own five components, and keeps rows
        /// where the total or any component differs. C# then compares totals only, so a row that
        /// differs only in one component has a zero difference.
        /// </summary>
        protected virtual void MathCheck4(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位工程
        {
            decimal TotalPrice = 0;
            decimal CalTotalPrice = 0;
            DataView tempDv = new DataView();
            if (QingBiaoCfg.JscwQDZHDJ)
            {
                #region 清单的综合单价=综合单价组成的各项费用合价
                StringBuilder sb = new StringBuilder();
                sb.Append(@"select dv.DanWeiGuid,dv.name,dv.projectno,dv.unitprice, ls.totalprice,dv.displayno,dv.Unit,dv.Quantity,dv.LaborUnitPrice,dv.MaterialUnitPrice,dv.MachineUnitPrice,dv.ManagementUnitPrice,dv.ProfitUnitPrice from(
select sum(CAST(LaborUnitPrice AS DECIMAL(18,3))) as LaborUnitPrice,
sum(CAST(MaterialUnitPrice AS DECIMAL(18,3))) as MaterialUnitPrice,
sum(CAST(MachineUnitPrice AS DECIMAL(18,3))) as MachineUnitPrice,
sum(CAST(ManagementUnitPrice AS DECIMAL(18,3))) as ManagementUnitPrice,
sum(CAST(ProfitUnitPrice AS DECIMAL(18,3))) as ProfitUnitPrice, 
sum(CAST(LaborUnitPrice AS DECIMAL(18,3)))+
sum(CAST(MaterialUnitPrice AS DECIMAL(18,3)))+
sum(CAST(MachineUnitPrice AS DECIMAL(18,3)))+
sum(CAST(ManagementUnitPrice AS DECIMAL(18,3)))+
sum(CAST(ProfitUnitPrice AS DECIMAL(18,3))) as totalprice, 
BiaoDuanGuid,DanWeiGuid,DataGuid
from View_Eval_QDZHDJFX group by BiaoDuanGuid,DanWeiGuid,DataGuid)as ls inner join (select DataGuid, Name, ProjectNo, Unit, Quantity, LaborUnitPrice, MaterialUnitPrice,
MachineUnitPrice, ManagementUnitPrice, ProfitUnitPrice, CAST(LaborUnitPrice AS DECIMAL(18,3))+ CAST(MaterialUnitPrice AS DECIMAL(18,3))+ CAST(MachineUnitPrice AS DECIMAL(18,3))+ CAST(ManagementUnitPrice AS DECIMAL(18,3))+ CAST(ProfitUnitPrice AS DECIMAL(18,3)) as UnitPrice
,BiaoDuanGuid,DanWeiGuid,QingDanUnitGuid,displayno from
View_Eval_QDZHDJEx)  as dv on ls.BiaoDuanGuid=dv.BiaoDuanGuid and ls.DanWeiGuid=dv.DanWeiGuid and ls.DataGuid=dv.DataGuid where (ls.totalprice<>dv.UnitPrice OR ls.LaborUnitPrice<>dv.LaborUnitPrice OR ls.MaterialUnitPrice<>dv.MaterialUnitPrice OR ls.MachineUnitPrice<>dv.MachineUnitPrice OR ls.ManagementUnitPrice<>dv.ManagementUnitPrice OR ls.ProfitUnitPrice<>dv.ProfitUnitPrice) and dv.DanWeiGuid=dv.QingDanUnitGuid AND dv.BiaoDuanGuid='" + BiaoDuanGuid + "' AND dv.QingDanUnitGuid='" + DanWeiGuid + "'");
                tempDv = ExecuteDataView(sb.ToString());
                for (int i = 0; i < tempDv.Count; i++)
                {
                    // UnitPrice here is the sum rebuilt in SQL, not a stored unit price. For
                    // example, components 10 + 5 + 2 + 1.5 + 0.5 = 19.000 against breakdown totals
                    // of 19.200 give an adjustment of −0.2.
                    TotalPrice = ToDecimal(tempDv[i]["UnitPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["totalprice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "综合单价=所有分（清单直接工程费+企业管理费+利润）各子项直接工程费+企业管理费+利润总和"
                        , "清单直接工程费+企业管理费+利润的直接工程费+企业管理费+利润分表的各子项合计 不等于综合单价！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                     , tempDv[i]["Name"].ToString(), tempDv[i]["Unit"].ToString(), ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                    }
                }

                #endregion
            }
            if (QingBiaoCfg.JscwCSXMZHDJ)
            {
                #region 措施项目综合单价=所有分（措施项目直接工程费+企业管理费+利润）的措施直接工程费+企业管理费+利润的各子项合计
                StringBuilder sb = new StringBuilder();
                // Here the six values on each side, each rounded to three decimals, are joined
                // into one string and the two strings are compared. Unlike the branch above, the
                // error row carries the five component prices instead of zeros.
                sb.Append(@"select dv.DanWeiGuid,dv.name,dv.projectno,dv.unitprice, ls.totalprice,dv.displayno,dv.Unit,dv.Quantity,dv.LaborUnitPrice,dv.MaterialUnitPrice,dv.MachineUnitPrice,dv.ManagementUnitPrice,dv.ProfitUnitPrice from(select BiaoDuanGuid,DanWeiGuid,DataGuid, sum(CAST(LaborUnitPrice AS DECIMAL(18, 3))) as LaborUnitPrice,
sum(CAST(MaterialUnitPrice AS DECIMAL(18, 3))) as MaterialUnitPrice,
sum(CAST(MachineUnitPrice AS DECIMAL(18, 3))) as MachineUnitPrice,
sum(CAST(ManagementUnitPrice AS DECIMAL(18, 3))) as ManagementUnitPrice,
sum(CAST(ProfitUnitPrice AS DECIMAL(18, 3))) as ProfitUnitPrice, 
sum(CAST(LaborUnitPrice AS DECIMAL(18, 3)))+ sum(CAST(MaterialUnitPrice AS DECIMAL(18, 3)))+ sum(CAST(MachineUnitPrice AS DECIMAL(18, 3)))+ sum(CAST(ManagementUnitPrice AS DECIMAL(18, 3)))+ sum(CAST(ProfitUnitPrice AS DECIMAL(18, 3))) as totalprice
from View_Eval_CSXMZHDJFX group by BiaoDuanGuid,DanWeiGuid,DataGuid)as ls  Inner join (select DataGuid, Name, ProjectNo, Unit, Quantity, LaborUnitPrice, MaterialUnitPrice,
MachineUnitPrice, ManagementUnitPrice, ProfitUnitPrice, CAST(LaborUnitPrice AS DECIMAL(18,3))+ CAST(MaterialUnitPrice AS DECIMAL(18,3))+ CAST(MachineUnitPrice AS DECIMAL(18,3))+ CAST(ManagementUnitPrice AS DECIMAL(18,3))+ CAST(ProfitUnitPrice AS DECIMAL(18,3)) as UnitPrice
,BiaoDuanGuid,DanWeiGuid,QingDanUnitGuid,displayno from
View_Eval_CSXMZHDJEx)  as dv on ls.BiaoDuanGuid=dv.BiaoDuanGuid and ls.DanWeiGuid=dv.DanWeiGuid and ls.DataGuid=dv.DataGuid where ( (CAST(CAST(ls.totalprice AS DECIMAL(18,3)) AS VARCHAR)+CAST(CAST(ls.LaborUnitPrice AS DECIMAL(18,3)) AS VARCHAR)+CAST(CAST(ls.MaterialUnitPrice AS DECIMAL(18,3)) AS VARCHAR) + CAST(CAST(ls.MachineUnitPrice AS DECIMAL(18,3)) AS  VARCHAR) + CAST(CAST(ls.ManagementUnitPrice AS DECIMAL(18,3)) AS VARCHAR)       + CAST(CAST(ls.ProfitUnitPrice AS DECIMAL(18,3)) AS VARCHAR))  <> (CAST(CAST(dv.UnitPrice AS DECIMAL(18,3)) AS VARCHAR)+CAST(CAST(dv.LaborUnitPrice AS DECIMAL(18,3)) AS VARCHAR)+CAST(CAST(dv.MaterialUnitPrice AS DECIMAL(18,3))AS VARCHAR) + CAST(CAST(dv.MachineUnitPrice AS DECIMAL(18,3)) AS VARCHAR) + CAST(CAST(dv.ManagementUnitPrice AS DECIMAL(18,3)) AS VARCHAR) + CAST(CAST(dv.ProfitUnitPrice AS DECIMAL(18,3)) AS VARCHAR))) and dv.DanWeiGuid=dv.QingDanUnitGuid AND dv.BiaoDuanGuid='" + BiaoDuanGuid + "' AND dv.QingDanUnitGuid='" + DanWeiGuid + "'");
                tempDv = ExecuteDataView(sb.ToString());
                for (int i = 0; i < tempDv.Count; i++)
                {
                    TotalPrice = ToDecimal(tempDv[i]["UnitPrice"], 0);
                    CalTotalPrice = ToDecimal(tempDv[i]["totalprice"], 0);
                    if (IsPriceError(TotalPrice, CalTotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, tempDv[i]["Name"].ToString(), tempDv[i]["ProjectNo"].ToString(), "综合单价=所有分（清单直接工程费+企业管理费+利润）各子项直接工程费+企业管理费+利润总和"
                        , "措施项目直接工程费+企业管理费+利润的直接工程费+企业管理费+利润分表的各子项合计 不等于综合单价！" + tempDv[i]["DisplayNo"].ToString(), tempDv[i]["Name"].ToString(), CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                      , tempDv[i]["Name"].ToString(), tempDv[i]["Unit"].ToString(), ToDecimal(tempDv[i]["Quantity"], 0), ToDecimal(tempDv[i]["UnitPrice"], 0), ToDecimal(tempDv[i]["LaborUnitPrice"], 0), ToDecimal(tempDv[i]["MaterialUnitPrice"], 0), ToDecimal(tempDv[i]["MachineUnitPrice"], 0), ToDecimal(tempDv[i]["ManagementUnitPrice"], 0), ToDecimal(tempDv[i]["ProfitUnitPrice"], 0));
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Makes one bidder-level comparison: the root totalprice, with JscwGCZZJConfig appended to
        /// the WHERE clause, against the sum of all non-root totalprice values. Every row in this
        /// class is inserted with an empty ErrorType, so the Select test means the error is
        /// recorded only if no earlier check flagged this bidder.
        /// </summary>
        protected virtual void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位工程
        {
            if (QingBiaoCfg.JscwGCZZJ)//工程直费之和
            {
                decimal TotalPrice = 0;
                decimal CalTotalPrice = 0;
                DataView tempDv = new DataView();
                #region 工程直接费之和
                TotalPrice = ToDecimal(ExecuteToString("select totalprice from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and DataGuid='Root'" + JscwGCZZJConfig), 0);
                // SUM over no rows yields SQL NULL. ToDecimal turns empty or unparsable text into
                // 0, so a bidder with no child rows is compared against 0.
                CalTotalPrice = ToDecimal(ExecuteToString("select SUM(totalprice) from View_Eval_Fywjmx where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "'  and DataGuid<>'Root'"), 0);
                if (IsPriceError(TotalPrice, CalTotalPrice) && MethErrorItem.Select("DanWeiGuid='" + DanWeiGuid + "' and errortype=''")
                    .Length == 0)
                { 
                InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "工程直接费之和"
                         , "本级发承包计价汇总表中总价与下级总价之和不符！", "", CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                        , "", "", 0, 0, 0, 0, 0, 0, 0);
                }
                #endregion
            }

        }
        /// <summary>
        /// For each single project from LoopDXGC, this compares the SumValue under
        /// JscwDwgczjConfig1 with the root MarkValue in View_Eval_DXGCFYWJMX. It reuses the same
        /// config code as MathCheck2.
        /// </summary>
        protected virtual void MathCheckDXGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位工程
        {
            if (QingBiaoCfg.JscwDXGC1)
            {
                #region 单项工程综合费=单位工程总价之和
                DataView dv1 = ExecuteDataView("select * from View_Eval_DXGCFYWJMX where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and FeeItemCode='" + JscwDwgczjConfig1 + "'");
                DataView dv2 = ExecuteDataView("select * from View_Eval_DXGCFYWJMX where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and DataGuid='Root'");
                this.LoopDXGC(delegate(string DanWeiGCName, string DanWeiGCNo)
                {
                    decimal SumTotalPrice = ToDecimal(GetDvValue(dv1, "Marker='" + DanWeiGCNo + "'", "SumValue"), 0);
                    decimal TotalPrice = ToDecimal(GetDvValue(dv2, "Marker='" + DanWeiGCNo + "'", "MarkValue"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "", "单项工程'" + DanWeiGCName + "'-发承包报价不等于《单位工程招标控制价汇总表》 栏内”合计”或“金额”！", "", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                          , "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                });


                #endregion
            }
            // Compares the root totalprice with the sum of the non-root rows, where ISNULL makes
            // an empty sum 0. Root is passed first, so in the percentage mode of IsPriceError the
            // child sum is the base. This check also sees rows added by MathCheck5 and
            // MathCheckTBInfo.
            if (QingBiaoCfg.JscwDXGC2)
            {
                decimal CalTotalPrice = 0;
                decimal TotalPrice = 0;
                DataView tempDv = new DataView();
                CalTotalPrice = ToDecimal(ExecuteToString("select totalprice from View_Eval_DXGCFYWJMX where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "' and DataGuid='Root'"), 0);
                TotalPrice = ToDecimal(ExecuteToString("select ISNULL(SUM(totalprice),0) from View_Eval_DXGCFYWJMX where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "'  and DataGuid<>'Root'"), 0);

                if (IsPriceError(CalTotalPrice, TotalPrice) && MethErrorItem.Select("DanWeiGuid='" + DanWeiGuid + "' and errortype=''")
                   .Length == 0)
                {
                    InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "单项工程综合费之和"
                       , "本级发承包计价汇总表中总价与下级总价之和不符！", "", TotalPrice, CalTotalPrice, "", "", CalTotalPrice - TotalPrice
                      , "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            }

        }

        /// <summary>
        /// Compares the bidder's summed Price in pb_geinfo_edtn2, matched on RefUnitGuid, with its
        /// summed TotalPrice in pb_geinfo_eva_unitfees. Both sums are cast to two decimals.
        /// </summary>
        protected virtual void MathCheckTBInfo(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)//校验单位工程
        {
            if (QingBiaoCfg.QingDanBJYZ)
            {
                #region 单位工程-报价一致

                decimal TotalPrice = 0;
                decimal CalTotalPrice = 0;
                DataView tempDv = new DataView();
                TotalPrice = ToDecimal(ExecuteToString("select sum(cast(Price as decimal (18,2))) from pb_geinfo_edtn2 with(nolock) where BiaoDuanGuid='" + BiaoDuanGuid + "' and RefUnitGuid='" + DanWeiGuid + "' group by RefUnitGuid"), 0);
                // The same query runs again as raw text. When that text is null or empty the check
                // stops, so an empty result is not compared as the 0 that ToDecimal would have
                // made of it.
                string dsds = ExecuteToString("select sum(cast(Price as decimal (18,2))) from pb_geinfo_edtn2 with(nolock) where BiaoDuanGuid='" + BiaoDuanGuid + "' and RefUnitGuid='" + DanWeiGuid + "' group by RefUnitGuid");
                if (string.IsNullOrEmpty(dsds))
                {
                    return;
                }
                CalTotalPrice = ToDecimal(ExecuteToString("select sum(cast(TotalPrice as decimal (18,2))) from pb_geinfo_eva_unitfees with(nolock) where BiaoDuanGuid='" + BiaoDuanGuid + "' and DanWeiGuid='" + DanWeiGuid + "'"), 0);
                if (IsPriceError(TotalPrice, CalTotalPrice) && MethErrorItem.Select("DanWeiGuid='" + DanWeiGuid + "' and errortype=''")
                .Length == 0)
                {
                    InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "单位工程报价一致"
                       , "单位工程总价与下级总价之和不符！", "", CalTotalPrice, TotalPrice, "", "", TotalPrice - CalTotalPrice
                      , "", "", 0, 0, 0, 0, 0, 0, 0);
                }
                #endregion
            }
        }
        /// <summary>
        /// Chooses the comparison by configuration. With "数据比对" it flags an absolute gap above
        /// MathCheckData; for example, 100.02 vs 100.00 is flagged at 0.01. Otherwise it flags a
        /// relative gap measured against the second argument; for example, (101 − 100) / 100 = 0.01
        /// is flagged at 0.005. A zero second argument is never flagged in that mode.
        /// </summary>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice)
        {
            bool Flag = false;
            #region 由配置项决定数据的比对方式
            if (QingBiaoCfg.MathCheckMothed == "数据比对")
            {
                if (Math.Abs(SumTotalPrice - TotalPrice) > QingBiaoCfg.MathCheckData)
                {
                    Flag = true;
                }
            }
            else
            {
                if (TotalPrice != 0 && Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > QingBiaoCfg.MathCheckData)
                {
                    Flag = true;
                }
            }
            #endregion
            return Flag;
        }

        /// <summary>
        /// Leaves the filter on the view, so each caller must set its own filter before reading. It
        /// reads the first matching row only and returns "" when nothing matches.
        /// </summary>
        protected string GetDvValue(DataView dv, string RowFilter, string Field)
        {
            dv.RowFilter = RowFilter;
            if (dv.Count == 0)
            {
                return "";
            }
            return dv[0][Field].ToString();
        }

        /// <summary>
        /// Null, empty text (which includes DBNull.Value) and text that decimal.TryParse rejects in
        /// the current culture all return defaultValue. For example, "12.5" gives 12.5 and "abc"
        /// gives 0 when defaultValue is 0.
        /// </summary>
        protected decimal ToDecimal(object str, decimal defaultValue)
        {
            if (str == null)
            {
                return defaultValue;
            }
            if (str.ToString() == "")
            {
                return defaultValue;
            }
            else
            {
                decimal temp = 0;
                if (!decimal.TryParse(str.ToString(), out temp))
                {
                    temp = defaultValue;
                }
                return temp;
            }
        }

        /// <summary>
        /// Appends one row with a fresh GUID id. The array order must follow fieldList column by
        /// column. dtError is only added to, never replaced.
        /// </summary>
        public void InsertError_MathError(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCName, string DanWeiGCNO
            , string Formula, string TSXX, string ErrorDW, decimal TotalPrice, decimal CalTotalPrice, string ISTiaoZheng, string ErrorType, decimal TiaoZhengPrice, string Name
            , string Unit, decimal Quantity, decimal UnitPrice, decimal LaborUnitPrice, decimal MaterialUnitPrice, decimal MachineUnitPrice, decimal OverheadUnitPrice, decimal Profit)
        {
            #region 数据准备
            object[] VALUES = new object[]{
                Guid.NewGuid().ToString(),BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCName,DanWeiGCNO
            ,Formula,TSXX,ErrorDW,TotalPrice,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name
                ,Unit,Quantity,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit
            };
            #endregion
            dtError.Rows.Add(VALUES);
        }

        //删除
        public void DeleteMathErrorsItems()
        {
            // Deletes every stored error row for the instance BiaoDuanGuid, across all bidders and
            // units, using the same statement as QingBiao_Reset.
            ExecuteNonQuery("delete FROM pb_eval_mathcheckerrors WHERE BiaoDuanGuid='" + BiaoDuanGuid + "'");
        }

        /// <summary>
        /// Saved rows get fresh GUIDs, so re-running CheckItem without this delete would store each
        /// error again alongside the old rows.
        /// </summary>
        public override void QingBiao_Reset()
        {
            ExecuteNonQuery("delete FROM pb_eval_mathcheckerrors WHERE BiaoDuanGuid='" + BiaoDuanGuid + "'"); //清除需要重新校验的错误
        }
        /// <summary>
        /// Unlike GetDvValue, this puts the previous RowFilter back, so a shared view keeps its
        /// filter. It returns the raw field value, which may be DBNull, or null when no row
        /// matches; ToDecimal turns both into the default.
        /// </summary>
        protected object GetDataViewValue(DataView dv, string RowFilter, string Field)
        {
            string oldFilter = dv.RowFilter;
            dv.RowFilter = RowFilter;
            object value = null;
            if (dv.Count > 0)
            {
                value = dv[0][Field];
            }
            dv.RowFilter = oldFilter;
            return value;
        }
    }
}
