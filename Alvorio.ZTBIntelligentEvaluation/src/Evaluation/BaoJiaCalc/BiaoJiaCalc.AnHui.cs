/*
 * Evaluates named price-statistic functions for the bid-price calculator, working over the unit
 * rows in m_dvDanWeiList. The name in fname picks a branch, parameters come from parlist by
 * position, and the result goes into dValue while the method returns true. Any name not handled
 * here is passed to base.ExecFunction, whose result and output value are returned unchanged.
 */
using System;
using System.Collections;
using System.Data;


using Alvorio.PingBiao.QingBiao.DataDAO;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.DataKey;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.DataKey.BaoJiaCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool ExecDQAnHuiFunction(string fname, ArrayList parlist, ref decimal dValue)
        {
            bool fblnReturn = true;

            // Averages the nonzero prices, then averages only the nonzero prices lying more than
            // valNum below that first average. Example: prices 100, 90, 0, 70 and valNum 10 give a
            // first average of 260/3 ≈ 86.67, a cutoff of ≈ 76.67, and a result of 70.00.
            if (IsEqual(fname, "GetPingBiaoJunJiaHanMaxDelZero"))
            {
                decimal valNum = (Convert.ToDecimal(parlist[0]));
                int n = 0;
                decimal sum = 0;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    decimal valNum1 = (Convert.ToDecimal(drv[FieldKey.Price]));
                    if (valNum1 != 0)
                    {
                        sum += valNum1;
                        n++;
                    }
                }
                // Zero prices are left out of both the sum and the count, so an empty or all-zero
                // list gives 0 rather than dividing by zero.
                dValue = n == 0 ? 0 : sum / n;
                decimal avg = dValue;
                sum = 0;
                n = 0;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    decimal valNum1 = (Convert.ToDecimal(drv[FieldKey.Price]));
                    // The comparison is strict, so a price exactly valNum below the average is not
                    // counted.
                    if (valNum1 != 0 && valNum1 < avg - valNum)
                    {
                        sum += valNum1;
                        n++;
                    }
                }
                dValue = n == 0 ? 0 : Convert.ToDecimal(sum) / n;

                // Rounds to two places, with midpoints moving away from zero (2.345 becomes 2.35).
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
            }
            else if (IsEqual(fname, "GetPingBiaoZuiDiPingHanMaxDelZero"))
            {
                decimal max = Convert.ToDecimal(parlist[0]);
                int n = 0;
                decimal sum = 0;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    decimal valNum1 = (Convert.ToDecimal(drv[FieldKey.Price]));
                    if (valNum1 != 0)
                    {
                        sum += valNum1;
                        n++;
                    }
                }
                dValue = n == 0 ? 0 : sum / n;
                decimal avg = dValue;
                sum = 0;
                n = 0;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    decimal valNum1 = (Convert.ToDecimal(drv[FieldKey.Price]));
                    if (valNum1 != 0 && valNum1 < avg - max)
                    {
                        sum += valNum1;
                        n++;
                    }
                }
                dValue = n == 0 ? 0 : Convert.ToDecimal(sum) / n;

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
            }
            else if (IsEqual(fname, "GetYouKunFalseAverage"))
            {
                decimal falseValue = (Convert.ToDecimal(parlist[0]));        //虚假值
                decimal average = GetAverageValue(m_dvDanWeiList, DJKey.Zhuan_Price, 0, 0);         //标段单位平均价【专用】
                int countRow = 0;                                                                   //个数
                decimal countAverage = 0;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    decimal rowValue = Convert.ToDecimal(drv[DJKey.Zhuan_Price]);   //单位价格【专用】
                    countAverage = average - rowValue;
                    // Counts rows priced at least falseValue below the average. Example: with an
                    // average of 100 and falseValue 15, a price of 85 is counted and 86 is not.
                    if (countAverage >= falseValue)
                    {
                        countRow += 1;
                    }
                }
                // The result is the count itself, not a price.
                dValue = countRow == 0 ? 0 : countRow;
            }
            else if (IsEqual(fname, "GetDQDiffAverageWarn"))
            {
                decimal disCount = Convert.ToDecimal(parlist[0]);        //差值
                decimal average = GetAverageValue(m_dvDanWeiList, DJKey.Zhuan_Price, 0, 0);      //标段单位平均价【专用】
                int countRow = 0;                                                //个数值
                decimal countAverage = 0;
                decimal row1Value = 0;
                decimal row2Value = 0;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    row1Value = average - Convert.ToDecimal(drv[DJKey.Zhuan_Price]);    //单位价格【专用】
                    row2Value = Convert.ToDecimal(drv[DJKey.Zhuan_Price]);              //单位价格【专用】
                    // Convert.ToInt32 rounds each decimal to the nearest integer, with ties going
                    // to the even one. Each row therefore adds two rounded terms, and countRow
                    // grows by 2 per row. Example: average 100.4 and price 50.6 add 50 + 51 = 101.
                    countAverage += Convert.ToInt32(row1Value) + Convert.ToInt32(row2Value);
                    countRow += 2;
                }
                dValue = countRow == 0 ? 0 : countAverage / countRow;
                // Divides by the average; a zero average yields 0 without dividing.
                dValue = average == 0 ? 0 : dValue / average;
            }
            else if (IsEqual(fname, "ZhuanYongPingBiaoHan"))
            {
                decimal value3 = decimal.Zero;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    value3 = value3 + Convert.ToDecimal(drv[DJKey.Zhuan_Price]);
                }
                // Divides by the view's full row count, so zero prices lower the mean. A zero
                // total returns 0 before dividing, which also covers an empty view. The result is
                // not rounded.
                decimal countPingBiaoJiaGeHanXiFu = value3 == decimal.Zero ? decimal.Zero : value3 / m_dvDanWeiList.Count;
                dValue = countPingBiaoJiaGeHanXiFu;
            }
            else if (IsEqual(fname, "GetShangHaiAverageValue"))
            {
                decimal shBiLi = (Convert.ToDecimal(parlist[0]));

                // Clone copies only the schema, so the new table holds just the rows visible
                // through the view, detached from the source table.
                DataTable tempDt = m_dvDanWeiList.Table.Clone();
                for (int i = 0; i < m_dvDanWeiList.Count; i++)
                {
                    tempDt.Rows.Add(m_dvDanWeiList[i].Row.ItemArray);
                }

                int shTime = GetShangHaiDataCount(tempDt, 5, parlist[1]);
                // Math.Round with two places uses banker's rounding here, unlike the
                // away-from-zero rounding above. Example: a count of 3 and a ratio of 0.5 give
                // 1.50.
                dValue = Math.Round(shTime * shBiLi, 2);
            }
            else
            {
                fblnReturn = base.ExecFunction(fname, parlist, ref dValue);
            }

            return fblnReturn;
        }
    }
}
