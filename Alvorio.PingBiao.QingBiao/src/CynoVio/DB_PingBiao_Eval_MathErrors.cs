/*
 * Checks the arithmetic in one bid section's priced data. It recomputes totals from detail rows
 * and compares them with the stated totals stored alongside them. The protected five-argument
 * CheckItem creates an in-memory error table and runs MathCheck1 to MathCheck5 and then
 * MathQingDan against the same unit project. It then bulk-saves the collected rows to
 * Eval_MathErrors. Each check is switched on by its own QingBiaoCfgTL flag and hands a recomputed
 * value and a stated value to IsPriceError; a mismatch becomes a row through
 * InsertError_MathError. MathCheck5 and MathQingDan keep per-instance lists of DanWeiGuid values,
 * so their unit-wide checks run once per unit however many unit projects are checked.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    /// <summary>
    /// Relies on QingBiaoBase for the query helpers, BeginInsert, the bulk save, the BiaoDuanGuid
    /// property, the QingBiaoCfgTL switches and thresholds, and the ...Config filter strings used
    /// in the queries below.
    /// </summary>
    public class DB_PingBiao_Eval_MathErrors : QingBiaoBase
    {
        //核对工程量数据
        protected string tableName ="";
        /// <summary>
        /// Both strings start empty and are filled only by the constructor, so CheckItem depends on
        /// the instance having been built through it.
        /// </summary>
        protected string fieldList ="";
        
        //核对错误存储
        protected DataTable MethErrorItem;

        /// <summary>
        /// Sets the target table and its column list once; every error row this instance produces
        /// goes to that table.
        /// </summary>
        public DB_PingBiao_Eval_MathErrors()
        { 
            // The deletes in DeleteMathErrorsItems and QingBiao_Reset write the same table name as
            // a literal, so renaming it here alone would split reads and writes.
            tableName = "Eval_MathErrors";
            // 23 columns in the exact order InsertError_MathError builds its value array, so
            // adding or moving a column means changing both places together.
            fieldList = "ID, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNO, Formula, TSXX, ErrorDW, TotalPrice, CalTotalPrice, ISTiaoZheng, ErrorType, TiaoZhengPrice, Name, Unit, Quantity, UnitPrice, LaborUnitPrice, MaterialUnitPrice, MachineUnitPrice, OverheadUnitPrice, Profit";
        }

        /// <summary>
        /// DanWeiGuid values MathCheck5 has already handled. The list lives as long as the
        /// instance, and QingBiao_Reset does not clear it, so a reused instance skips units it saw
        /// earlier.
        /// </summary>
        protected Collection<string> ischecked = new Collection<string>();
        /// <summary>
        /// Bid-section entry point; it only forwards to the base implementation.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid)
        {
            base.CheckItem(BiaoDuanGuid);
        }
        /// <summary>
        /// Unit-level entry point, likewise only forwarded to the base implementation.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }
        /// <summary>
        /// Runs every check for one unit project. MethErrorItem must come from BeginInsert before
        /// any check, because each check appends to it. The save runs only after the last check, so
        /// an exception in any check means nothing from this call is saved. Each call replaces
        /// MethErrorItem, so the duplicate guards in MathCheck5 and MathQingDan that search it see
        /// only the rows gathered in this call.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo,string DanWeiGCName)
        {

            //============核对前，创建错误数据表============
            MethErrorItem = this.BeginInsert(tableName, fieldList);

            //单位工程核对1
            MathCheck1(BiaoDuanGuid, DanWeiGuid, DanWeiName,DanWeiGCNo,DanWeiGCName); 
            //单位工程核对2
            MathCheck2(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            //单位工程核对3
            MathCheck3(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            //单位工程核对4
            MathCheck4(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            //单位工程核对5
            MathCheck5(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            //总清单与分部核对
            MathQingDan(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            //===========执行数据存储===============
            ExecDBSaveTable_SqlBulkCopy(MethErrorItem, tableName, 500, fieldList);

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static string SqlText(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal: a'b
            // becomes a''b. Null stays null, and concatenating null into the query text gives an
            // empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        
        /// <summary>
        /// 单位工程核对1
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        protected virtual void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo,string DanWeiGCName)
        {
            
            // Each block either sums T_PingBiao_Eval_ECData rows for this unit project or sums HJ
            // in a JSCW table, and compares that sum with a stated value. SumTotalPrice is the
            // recomputed side and is stored as CalTotalPrice; TotalPrice is the stated side. Both
            // variables are shared by all blocks, so each block assigns both before testing.
            DataView MathErrorDV = new DataView();
            decimal SumTotalPrice = 0;
            decimal TotalPrice = 0;

            //取出单位工程数据
            DataView DanWeiDataView = ExecuteDataView("select * from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "'");

            //1 建筑工程费
            if (QingBiaoCfgTL.JscwXMQDHJError)
            {
                // Sums the GCLB '0105' rows and compares them with the TotalPrice of the first
                // DanWeiDataView row matching JscwXMQDHJErrorConfig. When no row matches,
                // GetDataViewValue gives null and the stated value becomes 0. isnull(...,0)
                // likewise turns an empty sum into 0.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and GCLB='0105'"), 0);
                TotalPrice = ToDecimal(GetDataViewValue(DanWeiDataView, JscwXMQDHJErrorConfig, "TotalPrice"), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.01.0105", "建筑工程费:差值=" +DanWeiGCName +":", "01", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
            //2 建筑工程费-措施项目费清单计价1
            if (QingBiaoCfgTL.JscwCSXMQDJJHJError)
            {
                // The recomputed side is two sums added together: GCLB '0106' rows narrowed by
                // JscwCSXMQDJJHJErrorConfig1, plus all GCLB '0107' rows. For example, 300 + 200
                // gives 500, which is compared with the summary row chosen by
                // JscwCSXMQDJJHJErrorConfig2.
                decimal JscwCSXMQDJJHJErrorConfig1_V = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and GCLB='0106'"+" and "+JscwCSXMQDJJHJErrorConfig1), 0);
                decimal JscwCSXMQDJJHJErrorConfig2_V = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and GCLB='0107'"), 0);
                SumTotalPrice = JscwCSXMQDJJHJErrorConfig1_V + JscwCSXMQDJJHJErrorConfig2_V;
                TotalPrice = ToDecimal(GetDataViewValue(DanWeiDataView, JscwCSXMQDJJHJErrorConfig2, "TotalPrice"), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.7.0105", "建筑工程费-措施项目费:差值=" +DanWeiGCName+":", "01", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
            //3 其他项目费
            if (QingBiaoCfgTL.JscwQTXMHJError)
            {
                // Only GCLB '0108' rows passing JscwQTXMHJErrorConfig1 are summed; the stated
                // value is the summary row chosen by JscwQTXMHJErrorConfig2.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and GCLB='0108'"+" and "+ JscwQTXMHJErrorConfig1), 0);
                TotalPrice = ToDecimal(GetDataViewValue(DanWeiDataView, JscwQTXMHJErrorConfig2, "TotalPrice"), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.7.0105", "其他项目费:差值=" + DanWeiGCName + ":", "01", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }

            //建筑费-人工费
            if (QingBiaoCfgTL.JscwJRGRGError)
            {
                // From here the recomputed side is a unit rate times FWHJ, summed per row, and the
                // stated side is SUM(HJ) of T_PingBiao_Evla_JSCW_JZZGC; each side has its own
                // configured where clause. For example, rows with LaborUnitPrice 20 and FWHJ 3,
                // and with 10 and 5, give 60 + 50 = 110. These checks report ErrorDW '02', and
                // their TSXX ends with the unit-project name without a trailing colon.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(LaborUnitPrice*FWHJ),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and "+JscwJRGRGErrorConfig1), 0);
                TotalPrice = ToDecimal(ExecuteToString("select isnull(SUM(HJ),0) from T_PingBiao_Evla_JSCW_JZZGC where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and " + JscwJRGRGErrorConfig2), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.2.0105", "建筑工程费-人工费:差值=" +DanWeiGCName, "02", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
            //建筑费-材料费
            if (QingBiaoCfgTL.JscwJRGCLError)
            {
                // Same shape as the labour check; only the rate column and the two filter strings
                // differ, so a change to the query shape usually applies to all four of these
                // blocks.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(MaterialUnitPrice*FWHJ),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and " + JscwJRGCLErrorConfig1), 0);
                TotalPrice = ToDecimal(ExecuteToString("select isnull(SUM(HJ),0) from T_PingBiao_Evla_JSCW_JZZGC where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and " + JscwJRGCLErrorConfig2), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.2.0105", "建筑工程费-材料费:差值=" + DanWeiGCName, "02", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
            //建筑费-机械费
            if (QingBiaoCfgTL.JscwJRGJXError)
            {
                // Machine-rate version of the same comparison, narrowed by JscwJRGJXErrorConfig1
                // and JscwJRGJXErrorConfig2.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(MachineUnitPrice*FWHJ),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "'" +" and "+ JscwJRGJXErrorConfig1), 0);
                TotalPrice = ToDecimal(ExecuteToString("select isnull(SUM(HJ),0) from T_PingBiao_Evla_JSCW_JZZGC where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and " + JscwJRGJXErrorConfig2), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.2.0105", "建筑工程费-机械费:差值=" +DanWeiGCName, "02", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
            //建筑费-人工费+材料费+机械费
            if (QingBiaoCfgTL.JscwJRGXMFYZJError)
            {
                // The labour, material and machine columns are summed here. The rows counted depend entirely on
                // JscwJRGXMFYZJErrorConfig1.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum((LaborUnitPrice+MaterialUnitPrice+MachineUnitPrice)*FWHJ),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "'" + " and " + JscwJRGXMFYZJErrorConfig1), 0);
                // The stated side is again SUM(HJ) of JZZGC, narrowed by
                // JscwJRGXMFYZJErrorConfig2.
                TotalPrice = ToDecimal(ExecuteToString("select isnull(SUM(HJ),0) from T_PingBiao_Evla_JSCW_JZZGC where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and " + JscwJRGXMFYZJErrorConfig2), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.2.0105", "建筑工程费-人工费+材料费+机械费:差值=" +DanWeiGCName, "02", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }

            //建筑费-总承包服务费+总包人工+零星工作
            if (QingBiaoCfgTL.JscwZCBFUFXMQDJJBError)
            {
                // The recomputed side is all GCLB '0105' rows, the same sum as the first check.
                // The stated side is SUM(HJ) of T_PingBiao_Evla_JSCW_QingDanJiJIa under
                // JscwZCBFUFXMQDJJBErrorConfig, and the Formula code is '2.2.0105'.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "'  and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and GCLB='0105'"), 0);
                TotalPrice = ToDecimal(ExecuteToString("select isnull(sum(HJ),0) from T_PingBiao_Evla_JSCW_QingDanJiJIa where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and " + JscwZCBFUFXMQDJJBErrorConfig), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "2.2.0105", "建筑工程费-总承包服务费+总包人工+零星工作:差值=" + DanWeiGCName, "02", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
            //建筑费-签单暂估价
            if (QingBiaoCfgTL.JscwQdzgjError)
            {
                // No GCLB code or configured filter applies, so every ECData row of the unit
                // project is summed. The stated value is the same summary row the first check
                // reads through JscwXMQDHJErrorConfig, and Formula is '05'.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "'  and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "'"), 0);
                TotalPrice = ToDecimal(GetDataViewValue(DanWeiDataView, JscwXMQDHJErrorConfig, "TotalPrice"), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "05", "建筑工程费-签单暂估价:差值=" + DanWeiGCName, "02", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
            //建筑费-市场暂估价
            if (QingBiaoCfgTL.JscwCszgjError)
            {
                // Same whole-unit-project sum, this time against the row chosen by
                // JscwCSXMQDJJHJErrorConfig2. The filter runs on DanWeiDataView, so the value
                // comes from the data loaded at the top of the method, not from a fresh query.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "'  and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "'"), 0);
                TotalPrice = ToDecimal(GetDataViewValue(DanWeiDataView, JscwCSXMQDJJHJErrorConfig2, "TotalPrice"), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "05", "建筑工程费-市场暂估价:差值=" + DanWeiGCName, "02", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }


        }
        /// <summary>
        /// 单位工程核对2
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        protected virtual void MathCheck2(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // One switch guards the whole method; with it off nothing is queried. ECData
            // TotalPrice under JscwDwgczjConfig1 is compared with SUM(HJ) of JZZGC under
            // JscwDwgczjConfig2 and reported with ErrorDW '04'.
            if (QingBiaoCfgTL.JscwDwgczj)
            {
                decimal SumTotalPrice = 0;
                decimal TotalPrice = 0;
                //代表工程造价
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and " + JscwDwgczjConfig1), 0);
                TotalPrice = ToDecimal(ExecuteToString("select isnull(SUM(HJ),0) from T_PingBiao_Evla_JSCW_JZZGC where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "'" +" and "+ JscwDwgczjConfig2), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice))
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "01.4.0105", "代表工程造价:差值=" + DanWeiGCName, "04", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }

        }
        /// <summary>
        /// 单位工程核对3
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        protected virtual void MathCheck3(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Group-level checks: each block groups detail rows by BID, RowFilter and the
            // descriptive columns, and raises one error per mismatching group, so one unit project
            // can produce many rows. RowFilter is appended to TSXX and ErrorDW is read from the
            // data, so the reported location comes from the source row rather than a fixed code.
            DataView MathErrorDV = new DataView();
            decimal SumTotalPrice = 0;
            decimal TotalPrice = 0;


            //清单综合单价*清单工程量，工料机总价
            if (QingBiaoCfgTL.JscwQDZJ)
            {
                StringBuilder sbZJ = new StringBuilder();
                // The aggregates are grouped by the remaining selected columns, so one row is
                // returned per group.
                sbZJ.Append("select sum(TotalPrice) as TotalPrice1,sum(UnitPrice*QDSL) as TotalPrice2, BID, RowFilter ,Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,sum(Quantity) as Quantity ,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit");
                sbZJ.Append(" from T_PingBiao_Eval_GongCheng where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='"+SqlText(DanWeiGCNo)+"'");
                sbZJ.Append(" group by BID,RowFilter,Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit");
                MathErrorDV = ExecuteDataView(sbZJ.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    // Per group, TotalPrice1 is the stored line totals summed and TotalPrice2 is
                    // UnitPrice times QDSL summed. For example, two lines with UnitPrice 10 and
                    // QDSL 5 and 3 give 80; stored totals of 50 and 35 give 85, so TiaoZhengPrice
                    // is 85 − 80 = 5.
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice2"], 0);
                    // The error row carries the group's summed Quantity and its UnitPrice; the
                    // labour-to-profit slots are left at 0.
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "综合单价*清单工程量", "清单总价:" + MathErrorDV[i]["RowFilter"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["Name"].ToString(), MathErrorDV[i]["Unit"].ToString(), ToDecimal(MathErrorDV[i]["Quantity"], 0), ToDecimal(MathErrorDV[i]["UnitPrice"], 0),0,0,0,0,0);
                }
            }

            //清单工程工料机总价求和
            if (QingBiaoCfgTL.JscwCSXM1JE)
            {
                StringBuilder sbCSXM1JE = new StringBuilder();
                sbCSXM1JE.Append("select sum(LaborMaterialMachineTotalPrice) as TotalPrice1, BID, RowFilter , Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,sum(Quantity) as Quantity,CLF,ZZF,JXF,QTF");
                // Only rows passing JscwCSXM1JEConfig take part; no other block in this method
                // adds a configured filter to T_PingBiao_Eval_GongCheng.
                sbCSXM1JE.Append(" from T_PingBiao_Eval_GongCheng where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and "+JscwCSXM1JEConfig);
                sbCSXM1JE.Append(" group by BID,RowFilter,Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,CLF,ZZF,JXF,QTF");

                MathErrorDV = ExecuteDataView(sbCSXM1JE.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    // The recomputed side is the group's summed Quantity times CLF alone; ZZF, JXF
                    // and QTF are grouped but unused here. For example, quantity 4 and CLF 25 give
                    // 100, compared with the summed LaborMaterialMachineTotalPrice. Unit is passed
                    // empty for these rows.
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["Quantity"], 0) * ToDecimal(MathErrorDV[i]["CLF"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "工程量*材料费", "清单工料机总价:" + MathErrorDV[i]["RowFilter"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["Name"].ToString(), "", ToDecimal(MathErrorDV[i]["Quantity"], 0), ToDecimal(MathErrorDV[i]["CLF"], 0),0,0,0,0,0);
                }
            }
            //措施项目清单工料机合计
            if (QingBiaoCfgTL.JscwCSXM2HJ)
            {
                StringBuilder sbCSXM2HJ = new StringBuilder();
                // sum(Quantity)*(CLF+ZZF+JXF+QTF) is accepted only because all four rates are in
                // the group by; dropping one from the group by would make the query fail. For
                // example, quantity 2 with rates 10, 5, 3 and 2 gives 2 × 20 = 40.
                sbCSXM2HJ.Append("select sum(LaborMaterialMachineTotalPrice) as TotalPrice1,sum(Quantity)*(CLF+ZZF+JXF+QTF) as TotalPrice2, BID, RowFilter , Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,sum(Quantity) as Quantity,CLF,ZZF,JXF,QTF");
                sbCSXM2HJ.Append(" from T_PingBiao_Eval_GongCheng where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' ");
                sbCSXM2HJ.Append(" group by BID,RowFilter,Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,CLF,ZZF,JXF,QTF");
                MathErrorDV = ExecuteDataView(sbCSXM2HJ.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    // Here TotalPrice2 is the recomputed side and TotalPrice1 the stored one; the
                    // UnitPrice slot of the error row receives CLF.
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice2"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "工程量*工料机单价", "措施项目工料机合计:" + MathErrorDV[i]["RowFilter"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["Name"].ToString(), MathErrorDV[i]["Unit"].ToString(), ToDecimal(MathErrorDV[i]["Quantity"], 0), ToDecimal(MathErrorDV[i]["CLF"], 0), 0, 0, 0, 0, 0);
                }
            }
            //建筑费-人工费+材料费+机械费
            if (QingBiaoCfgTL.JscwJRGXMHJ)
            {
                StringBuilder sbJRGXMHJ = new StringBuilder();
                sbJRGXMHJ.Append("select sum(LaborMaterialMachineTotalPrice) as TotalPrice1,sum(Quantity)*(CLF+ZZF+JXF+QTF) as TotalPrice2, BID, RowFilter , Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,sum(Quantity) as Quantity,CLF,ZZF,JXF,QTF");
                // Same query shape as the block above, but over T_PingBiao_Eval_Ecdata and with no
                // configured filter.
                sbJRGXMHJ.Append("  from T_PingBiao_Eval_Ecdata where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' ");
                sbJRGXMHJ.Append(" group by BID,RowFilter,Formula,TSXX,ErrorDW,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,CLF,ZZF,JXF,QTF");
                
                MathErrorDV = ExecuteDataView(sbJRGXMHJ.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    // The combined labour, material and machine rate is the sum of the four rates,
                    // as in the 工料机 check above, times the summed quantity.
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice2"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "人工费+材料费+机械费", "建筑工程费-人工费+材料费+机械费:" + MathErrorDV[i]["RowFilter"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["Name"].ToString(), MathErrorDV[i]["Unit"].ToString(), ToDecimal(MathErrorDV[i]["Quantity"], 0), ToDecimal(MathErrorDV[i]["CLF"], 0), 0, 0, 0, 0, 0);
                }
            }

            //总包工程材料费+总包工程材料确定价
            if (QingBiaoCfgTL.JscwZGJCLHJ)
            {
                StringBuilder sbZGJCLHJ = new StringBuilder();
                // TotalPrice1 sums QDGCCL and TotalPrice3 sums cb.hj; TotalPrice2, the sum of
                // ZGJCLHJ, is only carried into the error row. Under the left join, each cb row
                // counts once per matching zb row, or once with null zb columns when none match.
                // The sums therefore depend on how many zb rows share the bid section, unit and
                // unit-project number.
                sbZGJCLHJ.Append("select sum(QDGCCL) as TotalPrice1,sum(ZGJCLHJ) TotalPrice2,sum(cb.hj) as TotalPrice3, cb.BID, cb.RowFilter , cb.Formula,cb.TSXX,cb.ErrorDW,cb.CalTotalPrice,cb.ISTiaoZheng,cb.ErrorType,cb.TiaoZhengPrice,cb.Name,cb.Unit");
                sbZGJCLHJ.Append(" from T_PingBiao_Eval_ClBb as cb ");
                sbZGJCLHJ.Append(" left join T_PingBiao_Evla_JSCW_ZB as zb on zb.bduan=cb.biaoduanguid and zb.dwguid=cb.danweiguid and zb.dwgcno=cb.danweigcno");
                sbZGJCLHJ.Append(" where cb.BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and cb.DanWeiGuid='" + SqlText(DanWeiGuid) + "' and cb.DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' ");
                sbZGJCLHJ.Append(" group by cb.BID,cb.RowFilter,cb.Formula,cb.TSXX,cb.ErrorDW,cb.CalTotalPrice,cb.ISTiaoZheng,cb.ErrorType,cb.TiaoZhengPrice,cb.Name,cb.Unit");
                
                MathErrorDV = ExecuteDataView(sbZGJCLHJ.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    // TotalPrice3 is compared against TotalPrice1. The error row's Quantity slot
                    // receives TotalPrice3 and its UnitPrice slot receives TotalPrice2, not a
                    // quantity and a rate.
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice3"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice)) 
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "材料费+材料确定价", "总包工程材料费:" + MathErrorDV[i]["RowFilter"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["Name"].ToString(), MathErrorDV[i]["Unit"].ToString(), ToDecimal(MathErrorDV[i]["TotalPrice3"], 0), ToDecimal(MathErrorDV[i]["TotalPrice2"], 0), 0, 0, 0, 0, 0);
                }
            }

            //建筑工程材料费+建筑工程材料确定价
            if (QingBiaoCfgTL.JscwJGCLHJ)
            {
                StringBuilder sbJGCLHJ = new StringBuilder();
                // Same shape as the block above but joined to T_PingBiao_Evla_JSCW_JZZGCHJ; the
                // comparison is again TotalPrice3 against TotalPrice1, reported with the 建筑工程材料费
                // prefix.
                sbJGCLHJ.Append("select sum(QDGCCL) as TotalPrice1,sum(HJ) TotalPrice2,sum(cb.hj) as TotalPrice3, cb.BID, cb.RowFilter , cb.Formula,cb.TSXX,cb.ErrorDW,cb.CalTotalPrice,cb.ISTiaoZheng,cb.ErrorType,cb.TiaoZhengPrice,cb.Name,cb.Unit");
                sbJGCLHJ.Append(" from T_PingBiao_Eval_ClBb as cb ");
                sbJGCLHJ.Append(" left join T_PingBiao_Evla_JSCW_JZZGCHJ as zb on zb.bduan=cb.biaoduanguid and zb.dwguid=cb.danweiguid and zb.dwgcno=cb.danweigcno");
                sbJGCLHJ.Append(" where cb.BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and cb.DanWeiGuid='" + SqlText(DanWeiGuid) + "' and cb.DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' ");
                sbJGCLHJ.Append(" group by cb.BID,cb.RowFilter,cb.Formula,cb.TSXX,cb.ErrorDW,cb.CalTotalPrice,cb.ISTiaoZheng,cb.ErrorType,cb.TiaoZhengPrice,cb.Name,cb.Unit");
                
                MathErrorDV = ExecuteDataView(sbJGCLHJ.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice3"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "材料费+材料确定价", "建筑工程材料费:" + MathErrorDV[i]["RowFilter"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["Name"].ToString(), MathErrorDV[i]["Unit"].ToString(), ToDecimal(MathErrorDV[i]["TotalPrice3"], 0), ToDecimal(MathErrorDV[i]["TotalPrice2"], 0), 0, 0, 0, 0, 0);
                }
            }
        }
        /// <summary>
        /// 单位工程核对4
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        protected virtual void MathCheck4(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {

            // Line-item checks without grouping: each returned row is compared on its own. The
            // aliases map the generically named model-table columns onto the names the error row
            // uses, and that mapping exists only in these select lists.
            decimal SumTotalPrice = 0;
            decimal TotalPrice = 0;
            DataView MathErrorDV = new DataView();

            //清单工程_子目合价计算明细=综合单价*工程数量
            if (QingBiaoCfgTL.JscwQDZHDJ)
            {
                StringBuilder sbQDZHDJ = new StringBuilder();
                // TotalPrice1 is ZongHeDanJia times num22 for the row, compared with number561
                // (aliased UnitPrice); num22 is reported as the quantity. For example, 12.5 × 8 =
                // 100 against a stored 98 gives TiaoZhengPrice 2, which is reported under
                // 'absolute' mode with MathCheckData 1.
                sbQDZHDJ.Append("select ZongHeDanJia*num22 as TotalPrice1,BianHao as ZiMuCode ,ZiMuBeiZhu as Formula,TSXX as TSXX,ErrorDW as ErrorDW,CalTotalPrice as CalTotalPrice,ISTiaoZheng as ISTiaoZheng,ErrorType as ErrorType,TiaoZhengPrice as TiaoZhengPrice");
                sbQDZHDJ.Append(",name as name,unit as unit,num22 as quantity,number561 as UnitPrice,number563 as MaterialUnitPrice,number564 as MachineUnitPrice");
                // Only TableType=1 rows of t_Setp_model_table_1 take part.
                sbQDZHDJ.Append("  from t_Setp_model_table_1 where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='"+SqlText(DanWeiGCNo)+"' and TableType=1");

                MathErrorDV = ExecuteDataView(sbQDZHDJ.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["UnitPrice"], 0);
                    if (IsPriceError(SumTotalPrice,TotalPrice))
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "综合单价*工程数量", "清单工程子目合价:" + MathErrorDV[i]["ZiMuCode"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["name"].ToString(), MathErrorDV[i]["unit"].ToString(), ToDecimal(MathErrorDV[i]["quantity"], 0), ToDecimal(MathErrorDV[i]["UnitPrice"], 0), 0, 0, 0, 0, 0);
                }
            }
            //措施工程_子目合价计算明细=综合单价*工程数量
            if (QingBiaoCfgTL.JscwCSXMZHDJ)
            {
                StringBuilder sbCSXMZHDJ = new StringBuilder();
                // The measure version multiplies by num72 and also selects number602 to number606
                // under their aliases, so its error rows carry all seven rate columns; rows are
                // limited to TableType=2 of T_Setp_model_table_2.
                sbCSXMZHDJ.Append("select ZongHeDanJia*num72 as TotalPrice1,BianHao as ZiMuCode ,ZiMuBeiZhu as Formula,TSXX as TSXX,ErrorDW as ErrorDW,CalTotalPrice as CalTotalPrice,ISTiaoZheng as ISTiaoZheng,ErrorType as ErrorType,TiaoZhengPrice as TiaoZhengPrice");
                sbCSXMZHDJ.Append(",name as name,unit as unit,num72 as quantity,number601 as UnitPrice,number602 as LaborUnitPrice,number603 as MaterialUnitPrice,number604 as MachineUnitPrice,number605 as OverheadUnitPrice,number606 as Profit");
                sbCSXMZHDJ.Append("  from T_Setp_model_table_2 where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and DanWeiGCNo='" + SqlText(DanWeiGCNo) + "' and TableType=2");
                MathErrorDV = ExecuteDataView(sbCSXMZHDJ.ToString());
                for (int i = 0; i < MathErrorDV.Count; i++)
                {
                    SumTotalPrice = ToDecimal(MathErrorDV[i]["TotalPrice1"], 0);
                    TotalPrice = ToDecimal(MathErrorDV[i]["UnitPrice"], 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                        InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "综合单价*工程数量", "措施工程子目合价:" + MathErrorDV[i]["ZiMuCode"].ToString(), MathErrorDV[i]["ErrorDW"].ToString(), TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, MathErrorDV[i]["name"].ToString(), MathErrorDV[i]["unit"].ToString(), ToDecimal(MathErrorDV[i]["quantity"], 0), ToDecimal(MathErrorDV[i]["UnitPrice"], 0), ToDecimal(MathErrorDV[i]["LaborUnitPrice"], 0), ToDecimal(MathErrorDV[i]["MaterialUnitPrice"], 0), ToDecimal(MathErrorDV[i]["MachineUnitPrice"], 0), ToDecimal(MathErrorDV[i]["OverheadUnitPrice"], 0), ToDecimal(MathErrorDV[i]["Profit"], 0));
                }
            }
        }

        protected virtual void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            //工程造价
            if (QingBiaoCfgTL.JscwGCZZJ)
            {
                // Totals the whole unit rather than one unit project, so it runs once per
                // DanWeiGuid for the life of the instance. The guid is recorded before querying,
                // so an exception in the queries still leaves that unit marked.
                if (ischecked.Contains(DanWeiGuid))
                    return;
                ischecked.Add(DanWeiGuid);

                decimal SumTotalPrice = 0;
                decimal TotalPrice = 0;
                //工料机价格=
                DataView MathErrorDV = new DataView();
                // The recomputed side is the unit's ECData TotalPrice under JscwGCZZJConfig across
                // every DanWeiGCNo; the stated side is SUM(HJ) of t_PingBiao_Eval_DanXiangGC for
                // the unit. The error is added only when MethErrorItem has no row yet for this
                // DanWeiGuid, so any finding from this call's earlier checks suppresses it.
                // DanWeiGCName and DanWeiGCNO are left empty because the row belongs to the unit.
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' and " + JscwGCZZJConfig), 0);
                TotalPrice = ToDecimal(ExecuteToString("select isnull(SUM(HJ),0) from t_PingBiao_Eval_DanXiangGC where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "' "), 0);
                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice) && MethErrorItem.Select("DanWeiGuid='" + SqlText(DanWeiGuid) + "'").Length == 0)
                    InsertError_MathError(ref MethErrorItem,BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "01.3.0105", "", "03", TotalPrice, SumTotalPrice, "", "", SumTotalPrice-TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);

            }


        }
        

        /// <summary>
        /// DanWeiGuid values MathQingDan has already handled. It is kept apart from ischecked, so
        /// the two unit-wide checks track units independently, and it also persists across calls on
        /// the same instance.
        /// </summary>
        private Collection<string> de = new Collection<string>();

        private void MathQingDan(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (QingBiaoCfgTL.QingDanBJYZ)
            {
                // The unit is marked as done before any query, so the early return below also
                // leaves it marked and it is not re-checked.
                if (de.Contains(DanWeiGuid))
                    return;
                de.Add(DanWeiGuid);

                decimal SumTotalPrice = 0;//字典统计价
                decimal TotalPrice = 0;//价表价
                // The sum that follows covers the whole unit across unit projects. Its GCLB=01 is
                // a numeric literal, so SQL Server compares GCLB as a number: '01' and '1' match,
                // while a code such as '0105' becomes 105 and does not.
                DataView MathErrorDV = new DataView();
                //根据当前工程量代码分类查询该代码所在大项的小计
                SumTotalPrice = ToDecimal(ExecuteToString("select isnull(sum(TotalPrice),0) from T_PingBiao_Eval_ECData where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid='" + SqlText(DanWeiGuid) + "'  and GCLB=01"), 0);

                //判断是否存在工料机汇总值，如果为空返回。如果不为空取出汇总值。
                string smartOverall = ExecuteToString("select isnull(SmartSummaryValue,'') from DB_PingBiao_Price_MaterialMachine_SmartSummaryBiaoBuFenBu where BiaoDuanGuid ='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid ='" + SqlText(DanWeiGuid) + "'  and DanWeiGCCode ='0105'");
                // With no usable summary value for code '0105', the check ends without recording
                // anything.
                if (string.IsNullOrEmpty(smartOverall))
                    return;
                // The stated value is the 建筑总包服务费 summary times its ExchangeRate; for example,
                // 20000 × 1.05 = 21000. It is compared with the GCLB total and reported as ErrorDW
                // '05', under the same no-earlier-row-for-this-unit guard as MathCheck5.
                TotalPrice = ToDecimal(ExecuteToString("select isnull(SmartSummaryValue*ExchangeRate,0) from DB_PingBiao_Price_MaterialMachine_SmartSummaryBiaoBuFenBu where BiaoDuanGuid ='" + SqlText(BiaoDuanGuid) + "' and DanWeiGuid ='" + SqlText(DanWeiGuid) + "' and DanWeiGCCode ='0105'" + " and MaterialMachineCode='建筑总包服务费'"), 0);

                //总费用 与清单的差值 大于 误差值
                if (IsPriceError(SumTotalPrice, TotalPrice) && MethErrorItem.Select("DanWeiGuid='" + SqlText(DanWeiGuid) + "'").Length == 0)
                    InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "01.1.0105", "总承包服务费:差值=" , "05", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
        }
        /// <summary>
        ///  判断是否误差
        /// </summary>
        /// <param name="SumTotalPrice"></param>
        /// <param name="TotalPrice"></param>
        /// <returns></returns>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice)
        {
            bool RetValue = false;
            // MathCheckMothed must equal 'absolute' exactly, by a case-sensitive comparison; any
            // other value, null included, selects the relative test. In absolute mode, 100.5
            // against 99 differs by 1.5, an error when MathCheckData is 1; a difference equal to
            // the threshold is not an error.
            if (QingBiaoCfgTL.MathCheckMothed == "absolute")
            {
                //如果差值绝对值大于误差配置，则有错误
                if (Math.Abs(SumTotalPrice - TotalPrice) >QingBiaoCfgTL.MathCheckData)
                    RetValue = true;
            }
            else //相对误差   |TotalPrice1-TotalPrice2|/TotalPrice2 =RXWC
            {
                // The relative test divides by the stated side: 101.5 against 100 gives 0.015, an
                // error at threshold 0.01. A stated value of 0 never counts as an error, and the
                // zero test keeps the division from being reached.
                if (TotalPrice != 0 && Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice ) >QingBiaoCfgTL.MathCheckData)
                    RetValue = true;
            }
            return RetValue;
        }
        /// <summary>
        /// object转decimal
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        protected decimal ToDecimal(object str, decimal defaultValue)
        {
            if (str == null)
                return defaultValue;
            // DBNull from a data row prints as an empty string, so it falls to the default just as
            // null does.
            if (str.ToString() == "")
                return defaultValue;
            decimal ret = 0;
            // Text that decimal.TryParse rejects under the current culture, such as 'abc', also
            // yields the default. Every caller in this class passes 0, so a missing or unreadable
            // value counts as 0 in the comparisons.
            if (!decimal.TryParse(str.ToString(), out ret))
                ret = defaultValue;

            return ret;
        }
        /// <summary>
        /// 查询指定条件的字段
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="RowFilter"></param>
        /// <param name="Field"></param>
        /// <returns></returns>
        protected object GetDataViewValue(DataView dv, string RowFilter, string Field)
        {

            // Temporarily applies RowFilter to the DataView passed in and reads Field from the
            // first matching row, or returns null when nothing matches.
            string oldfilter = dv.RowFilter;

            dv.RowFilter = RowFilter;
            object str = null;
            // When several rows satisfy the filter, only the first in the view's order is used.
            if (dv.Count > 0)
            {
                str = dv[0][Field];
            }

            // The previous filter is restored before returning, so later lookups on the same view,
            // as in MathCheck1, start from the state the caller left.
            dv.RowFilter = oldfilter;
            return str;
        }
       
        #region 核对错误存储
        /// <summary>
        /// 将错误插入到[MeathErrors_单位工程核对结果]表中
        /// </summary>
        /// <param name="dtError">要操作的数据表</param>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCName"></param>
        /// <param name="DanWeiGCNO"></param>
        /// <param name="Formula"></param>
        /// <param name="TSXX"></param>
        /// <param name="ErrorDW"></param>
        /// <param name="TotalPrice"></param>
        /// <param name="CalTotalPrice"></param>
        /// <param name="ISTiaoZheng"></param>
        /// <param name="ErrorType"></param>
        /// <param name="TiaoZhengPrice"></param>
        /// <param name="Name"></param>
        /// <param name="Unit"></param>
        /// <param name="Quantity"></param>
        /// <param name="UnitPrice"></param>
        /// <param name="LaborUnitPrice"></param>
        /// <param name="MaterialUnitPrice"></param>
        /// <param name="MachineUnitPrice"></param>
        /// <param name="OverheadUnitPrice"></param>
        /// <param name="Profit"></param>
        public void InsertError_MathError(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCName, string DanWeiGCNO, string Formula, string TSXX
            , string ErrorDW, decimal TotalPrice, decimal CalTotalPrice, string ISTiaoZheng, string ErrorType, decimal TiaoZhengPrice
            , string Name, string Unit, decimal Quantity, decimal UnitPrice, decimal LaborUnitPrice, decimal MaterialUnitPrice, decimal MachineUnitPrice, decimal OverheadUnitPrice, decimal Profit)
        {
            // Values are added by position, so this order must follow fieldList; ID is a new Guid
            // for each error. Callers pass the recomputed value as CalTotalPrice and their
            // difference as TiaoZhengPrice: 1050 against 1000 stores 50.
            object[] values =
                {
                 Guid.NewGuid().ToString(),BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCName,DanWeiGCNO,Formula,TSXX
                    ,ErrorDW,TotalPrice,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice
                    ,Name,Unit,Quantity,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit
                };
            // The row is only buffered in the DataTable; nothing reaches the database until the
            // bulk save at the end of CheckItem.
            dtError.Rows.Add(values);
        }

        /// <summary>
        /// 删除包含"核对完成" & "核对失败" 关键词的NoErrors记录
        /// </summary>
        public void DeleteMathErrorsItems()
        {
            // Uses the instance's BiaoDuanGuid rather than a parameter, and removes only rows
            // whose TSXX is exactly one of the two status texts; mismatch rows, whose TSXX begins
            // with a description, stay.
            string BiaoDuanGuid = this.BiaoDuanGuid;
            ExecuteNonQuery("delete from Eval_MathErrors where BiaoDuanGuid='" + SqlText(BiaoDuanGuid) + "'and TSXX IN('核对完成','核对失败')");
        }
        #endregion
        public override void QingBiao_Reset()
        {
            // Clears every stored result for the current bid section regardless of TSXX; the
            // in-memory ischecked and de lists are left as they are.
            ExecuteNonQuery("delete from Eval_MathErrors where BiaoDuanGuid='"+SqlText(BiaoDuanGuid)+"'");
        }
    }
}
