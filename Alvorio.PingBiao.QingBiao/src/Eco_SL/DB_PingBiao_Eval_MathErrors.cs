/*
 * Checks a bidder's priced items for arithmetic errors and records each finding as a row for the
 * error table. CheckItem fills the shared MethErrorItem table, then runs up to two config-gated
 * checks, then MathCheck5, and bulk-saves the rows last. Each check reads its figures with SQL
 * built from strings, and the GUID values pass through EscapeSqlValue first. IsPriceError decides
 * whether a pair of totals differs enough to record. MathCheck5 looks at rows the earlier checks
 * added, so it has to run after them and before the save.
 */
using System;
using System.Text;
using System.Data;

using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.Eco_SL
{
    public class DB_PingBiao_Eval_MathErrors : Eco.DB_PingBiao_Eval_MathErrors
    {
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // MethErrorItem is kept across calls, so clearing it on later calls stops the previous
            // unit's rows from being saved a second time.
            if (MethErrorItem == null)
            {
                MethErrorItem = BeginInsert(tableName, fieldList);
            }
            else
            {
                MethErrorItem.Rows.Clear();
            }
            if (QingBiaoCfg.JscwQDZJ)
            {
                DataView dv = new DataView();
                decimal SumTotalPrice = 0, TotalPrice = 0;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The DWGC.DanWeiGCNo!='' condition in the where clause drops item rows that have
                // no matching check row, because a null never satisfies !=.
                sb.Append(@"select DanWeiGCName,DanWeiGCNo,QingDanNO,QingDanName,Unit,Quantity,Q.Price as price from PingBiao_TB_QingDanItem as Q 
                            left join PingBiao_TB_DadanwgcCheck as DWGC on
                            Q.DanWeiGuid=DWGC.DanWeiGuid and Q.PingBiaoGuid=DWGC.PingBiaoGuid and Q.DanWeiGCNO=DWGC.DanWeiGCNo
                            where Q.PingBiaoGuid='"+EscapeSqlValue(BiaoDuanGuid)+@"' and Q.DanWeiGuid='"+EscapeSqlValue(DanWeiGuid)+@"' and DWGC.DanWeiGCNo!='' and Q.IsDeleted=0 ");
                dv = ExecuteDataView(sb.ToString());
                // Each returned item row is checked on its own. When a row is reported, the
                // difference stored is SumTotalPrice - TotalPrice, so 105 against 100 records 5.
                for (int i = 0; i < dv.Count; i++)
                {
                    SumTotalPrice = ToDecimal(dv[i]["totalprice"], 0);
                    TotalPrice = ToDecimal(dv[i]["price"], 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName
                            , dv[i]["DanWeiGCName"].ToString(), dv[i]["DanWeiGCNo"].ToString(), "清单项目费用"
                            , "清单编号：" + dv[i]["QingDanNO"].ToString(), dv[i]["Unit"].ToString()
                            , TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice
                            , dv[i]["Quantity"].ToString(), dv[i]["price"].ToString()
                            , ToDecimal(dv[i]["Quantity"], 0), ToDecimal(dv[i]["price"], 0), 0, 0, 0, 0, 0);
                    }
                }
            }
            if (QingBiaoCfg.JscwXMQDHJError)
            {
                decimal SumTotalPrice = 0, TotalPrice = 0;
                DataView dv = new DataView();
                // Loads the unit's fee-file rows whose Message equals the fee-file label and whose
                // ItemNo is not empty, for lookup by project number below.
                DataView fywjmxDV = ExecuteDataView(@"
                        select 
                                DanWeiGCName,DanWeiGCNo,ItemNo,Item_Name,units,
                                Item_Quantity,price from PingBiao_TB_fywjmx where
                                PingBiaoGUID='" + EscapeSqlValue(BiaoDuanGuid) + @"' and DanWeiGUID='" + EscapeSqlValue(DanWeiGuid) + @"' and  Message='工程取费文件'   and  ItemNo!='' 
                 ");
                // Items numbered with a 7-, 10- or 11- prefix are left out, and the group by
                // collapses identical rows.
                dv = ExecuteDataView(@"
                        select DanWeiGCName,DanWeiGCNo,QingDanNO,QingDanName,Unit,Quantity,Q.ZZJ,Q.CLF,Q.XCGLF,Q.JXSYF from PingBiao_TB_QingDanItem as Q 
                            left join PingBiao_TB_DadanwgcCheck as DWGC on
                            Q.DanWeiGuid=DWGC.DanWeiGuid and Q.PingBiaoGuid=DWGC.PingBiaoGuid and Q.DanWeiGCNO=DWGC.DanWeiGCNo
                            where Q.PingBiaoGuid='" + EscapeSqlValue(BiaoDuanGuid) + @"' and Q.DanWeiGuid='" + EscapeSqlValue(DanWeiGuid) + @"' and DWGC.DanWeiGCNo!='' and Q.IsDeleted=0
                               and QingDanNO not like '7-%' and QingDanNO not like '10-%' and QingDanNO not like '11-%' group by DanWeiGCName,DanWeiGCNo,QingDanNO,QingDanName,zzj,clf,unit,quantity,xcglf,jxsyf
                        ");
                // LoopDanWeiGC calls the delegate once per unit project, and the captured totals
                // are overwritten on each call. ZZJ comes from the item view and price from the
                // fee-file view, which is filtered by project number plus JscwXMQDHJErrorConfig.
                // ToDecimal is given 0 as its fallback.
                LoopDanWeiGC(new LoopDanWeiGCFunc(delegate(String DanWeiGCName, String DanWeiGCNo)
                {
                    SumTotalPrice = ToDecimal(GetDvValue(dv, "DanWeiGCNo='" + DanWeiGCNo + "'", "ZZJ"), 0);
                    TotalPrice = ToDecimal(GetDataViewValue(fywjmxDV, "DanWeiGCNo='" + DanWeiGCNo + "'" + JscwXMQDHJErrorConfig, "price"), 0);
                    if (IsPriceError(SumTotalPrice, TotalPrice))
                    {
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "单位工程费用-建安工程费"
                            , "【" + DanWeiGCName + "】清单费用(含自身主材)/施工机械费合计数额与单价文件中的数额不符", "", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
                    }
                }));
            }
            // MathCheck5 must follow the checks above because it skips units that already have a
            // row. The save comes last so it includes MathCheck5's row.
            MathCheck5(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            ExecDBSaveTable_SqlBulkCopy(MethErrorItem, tableName, 500, fieldList);
        }

        /// <summary>
        /// Compares the unit's summed item material columns with material-fee amounts taken from
        /// two fee tables that are joined to the unit's fee-file rows.
        /// </summary>
        protected override void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (QingBiaoCfg.JscwGCZZJ)
            {
                decimal SumTotalPrice = 0, TotalPrice = 0;
                // ISNULL turns an empty sum into 0, so a unit with no items compares as 0 and not
                // as null.
                SumTotalPrice = ToDecimal(ExecuteToString(@"select  
                        ISNULL( sum(FlCLF+QLCLF+QTCLF),0)  from pingbiao_tb_qingdanitem where PingBiaoGuid='" + EscapeSqlValue(BiaoDuanGuid) + @"' and DanWeiGuid='" + EscapeSqlValue(DanWeiGuid) + @"'
                    "), 0);
                // The isnumeric filter keeps only je values that SQL Server accepts as numeric, so
                // a text je cannot break the sum.
                TotalPrice = ToDecimal(ExecuteToString(@"select  
                            ISNULL(sum(fy_bj2007.je),0) from fy_bj2007 join pingbiao_tb_fywjmx on fy_bj2007.fywjbm=pingbiao_tb_fywjmx.itemno
                           where  fy_bj2007.fymc like '%自身材料费%' and PingBiaoGuid='" + EscapeSqlValue(BiaoDuanGuid) + @"' and DanWeiGuid='" + EscapeSqlValue(DanWeiGuid) + @"' and isnumeric(fy_bj2007.je)=1"), 0);
                decimal TotalPrice2 = ToDecimal(ExecuteToString(@"select  ISNULL(sum(je1),0) from fy_jz2016 
                               join pingbiao_tb_fywjmx on fy_jz2016.fywjbm=pingbiao_tb_fywjmx.itemno  where hjlx='企业管理费' and fymc like '%材料费%' and PingBiaoGuid='" + EscapeSqlValue(BiaoDuanGuid) + @"' and DanWeiGuid='" + EscapeSqlValue(DanWeiGuid) + @"'"), 0);
                // A unit is reported here only when MethErrorItem has no row for it yet. An error
                // found earlier in CheckItem therefore suppresses this one.
                if (IsPriceError(SumTotalPrice, TotalPrice + TotalPrice2) && MethErrorItem.Select("DanWeiGuid='" + DanWeiGuid + "'").Length==0)
                {
                    InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "单位工程费用-建安工程费"
                           , "单位工程自身主材与清单自身主材（含非市场经营用量）合计不相等", "", TotalPrice, SumTotalPrice, "", "", SumTotalPrice - TotalPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Returns true when the two totals differ by more than QingBiaoCfg.MathCheckData. With the
        /// absolute method the raw difference is tested, and otherwise the difference relative to
        /// TotalPrice. Example with a threshold of 0.03: 105 against 100 gives 5 absolute, or 0.05
        /// relative, and both exceed it. A difference exactly equal to the threshold is not an
        /// error.
        /// </summary>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice)
        {
            bool isError = false;
            if (QingBiaoCfg.MathCheckMothed == "绝对数法")
            {
                if (Math.Abs(SumTotalPrice - TotalPrice) > QingBiaoCfg.MathCheckData)
                {
                    isError = true;
                }
            }
            else
            {
                // When TotalPrice is 0, the relative method reports nothing, which also avoids
                // dividing by zero.
                if (TotalPrice!=0 && Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > QingBiaoCfg.MathCheckData)
                {
                    isError = true;
                }
            }
            return isError;
           
            
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal. A null value
        /// comes back as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
