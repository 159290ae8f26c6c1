/*
 * Evaluates one user-defined function call of the form NAME(args) inside a bid price scoring
 * expression and writes its numeric result into dValue. The argument text is split at top-level
 * separators. Literal arguments are unquoted, and any other argument is computed through
 * m_Calculator and substituted back into the expression. The upper-cased name then selects a
 * formula that reads shared state such as m_ChaElv, m_dTouBiaoPrice, m_dJiZhunZhi and the unit
 * view m_dvDanWeiList, and most branches log their working through AddSepFun. Names not handled
 * here go to CallExtFunction, and a handled name with the wrong argument count returns false.
 */
using Alvorio.ZTBIntelligentEvaluation.ScoreCalc;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DBOperation;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data;
using System.Runtime.CompilerServices;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc
    {
        /// <summary>
        /// BiaoJiaCalc 计算标价 
        /// </summary>
        /// <param name="sExpr"></param>
        /// <param name="dValue">需要赋值的标价</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool EvaluateUserDefinedFunction(ref string sExpr, ref decimal dValue)
        {
            // The function name is everything before the first opening parenthesis.
            int iPosL = sExpr.IndexOf("(");

            string sFuncName = sExpr.Substring(0, iPosL).Trim().ToUpper();
            // The argument text loses one trailing closing parenthesis. Both parts are
            // upper-cased, so quoted literal arguments come back upper-cased too.
            string sArg = sExpr.Substring(iPosL + 1).Trim().ToUpper();
            if (sArg.EndsWith(")"))
            {
                sArg = sArg.Substring(0, sArg.Length - 1);
            }

            // Depth counts open parentheses, so separators inside nested calls do not split the
            // argument list; only a Constant.maohao at depth zero ends an argument.
            int iDepth = 0;

            ArrayList argList = new ArrayList();

            int iStart = 0;

            for (int i = 0; i < sArg.Length; i++)
            {
                string sWord = sArg.Substring(i, 1);

                if (sWord == "(")
                {
                    iDepth++;
                }
                if (sWord == ")")
                {
                    iDepth--;
                }

                if (sWord == Constant.maohao && iDepth == 0)
                {
                    // Each argument runs from iStart up to the separator and is not trimmed, so
                    // surrounding spaces stay part of it.
                    argList.Add(sArg.Substring(iStart, i - iStart));

                    iStart = i + 1;
                }
            }

            // The text after the last separator becomes the final argument. Empty argument text
            // yields no arguments, while a trailing separator yields a final empty argument.
            if (!string.IsNullOrEmpty(sArg))
            {
                argList.Add(sArg.Substring(iStart));
            }

            //参数为常量时去掉引号，否则先计算参数表达式
            string sNewExpr = sExpr;
            // An argument counts as a literal only when the whole argument matches: a
            // single-quoted string or a signed decimal number such as -1.5. A number with a
            // leading space fails the whole-match test and is sent to the calculator instead.
            Regex literalRegex = new Regex(@"'[^']*'|-?\d+(\.\d+)?");
            for (int i = 0; i < argList.Count; i++)
            {
                Match literalMatch = literalRegex.Match(argList[i].ToString());
                if (literalMatch.Success && literalMatch.Value == argList[i].ToString())
                {
                    // Quotes are stripped from both ends; numeric literals pass through unchanged
                    // as strings.
                    argList[i] = argList[i].ToString().TrimStart(new char[] { '\'' }).TrimEnd(new char[] { '\'' });
                }
                else
                {
                    // A computed argument is replaced by m_Calculator.Result. Replace then swaps
                    // every occurrence of the old argument text in sNewExpr, so the step log can
                    // show the expression with values substituted.
                    string sOldArg = argList[i].ToString();
                    m_Calculator.Calculate(argList[i].ToString());
                    argList[i] = m_Calculator.Result;
                    sNewExpr = sNewExpr.Replace(sOldArg, argList[i].ToString());
                }
            }

            // A substitution step is logged only when at least one computed argument changed the
            // expression text.
            if (sNewExpr != sExpr)
            {
                AddSepFun(sExpr, sNewExpr, "代入参数", "");
            }

            // A negative m_ChaElv is multiplied by the second argument; a positive one is
            // multiplied by the first and negated; zero gives 0. For example, m_ChaElv -2 with
            // argList[1] 0.5 gives -1, and m_ChaElv 3 with argList[0] 0.5 gives -1.5.
            if (sFuncName == "PIANCHAKOUFEN")
            {
                if (argList.Count != 2)
                {
                    return false;
                }

                decimal dKouFen = 0;
                decimal dChaElv = m_ChaElv;
                if (dChaElv < 0)
                {
                    dKouFen = dChaElv * Convert.ToDecimal(argList[1]);
                }
                else if (dChaElv > 0)
                {
                    dKouFen = dChaElv * Convert.ToDecimal(argList[0]) * -1;
                }
                dValue = dKouFen;

                // A zero deviation falls to the second branch and is logged with the
                // above-baseline wording.
                if (dChaElv < 0)
                {
                    AddSepFun(sFuncName, argList, "(" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")/" + m_dJiZhunZhi + "×" + argList[1], dValue, "低于基准值每1%扣" + argList[1] + "分");
                }
                else
                {
                    AddSepFun(sFuncName, argList, "(" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")/" + m_dJiZhunZhi + "×" + argList[0], dValue, "高于基准值每1%扣" + argList[0] + "分");
                }
                return true;
            }
            else if (sFuncName == "RENSHUXUANZHI")
            {
                if (argList.Count != 3)
                {
                    return false;
                }

                DataView dvDanWei = m_dvDanWeiList;
                // The unit count must be strictly greater than the first argument to pick the
                // second argument; with 5 units and a limit of 5, the third argument is taken.
                if (dvDanWei.Count > Convert.ToInt32(argList[0].ToString()))
                {
                    dValue = Convert.ToDecimal(argList[1].ToString());
                }
                else
                {
                    dValue = Convert.ToDecimal(argList[2].ToString());
                }

                AddSepFun(sFuncName, argList, "有效单位数：" + dvDanWei.Count + "，取值：" + dValue + "", dValue, "单位数大于" + argList[0] + "时取" + argList[1] + "，否则取" + argList[2] + "");
                return true;
            }
            else if (sFuncName == "FENDUANKOUFEN")
            {
                // Arguments come in pairs: argList[2k] is a boundary and argList[2k+1] is the rate
                // for the segment that starts there. The last rate applies below the last
                // boundary.
                if (argList.Count % 2 != 0)
                {
                    return false;
                }

                decimal dScore = 0;
                decimal dChaElv = m_ChaElv;
                // A positive deviation is flipped to negative, so deviations above and below the
                // baseline are scored alike by size.
                if (dChaElv > 0)
                {
                    dChaElv = dChaElv * -1;
                }

                string sUpper = "";
                string sLower = "";
                // Each whole segment crossed adds its full width times its rate. The segment
                // containing the deviation adds only the part reached and stops the walk. With
                // arguments 0,1,-2,2 and deviation -1, the first segment adds (-1-0)×1 = -1 and
                // stops.
                for (int iSeg = 1; iSeg < argList.Count / 2; iSeg++)
                {
                    if (dChaElv < Convert.ToDecimal(argList[iSeg * 2]))
                    {
                        dScore = dScore + (Convert.ToDecimal(argList[iSeg * 2]) - Convert.ToDecimal(argList[iSeg * 2 - 2])) * Convert.ToDecimal(argList[iSeg * 2 - 1]);
                        sUpper = argList[iSeg * 2].ToString();
                    }
                    else
                    {
                        dScore = dScore + (dChaElv - Convert.ToDecimal(argList[iSeg * 2 - 2])) * Convert.ToDecimal(argList[iSeg * 2 - 1]);
                        sLower = argList[iSeg * 2].ToString();
                        break;
                    }
                }

                // Below the last boundary, the last rate applies without limit. With arguments
                // 0,1,-2,2 and deviation -3, the loop adds (-2-0)×1 = -2 and this step adds
                // (-3-(-2))×2 = -2, for a total of -4.
                if (dChaElv < Convert.ToDecimal(argList[argList.Count - 2]))
                {
                    dScore = dScore + (dChaElv - Convert.ToDecimal(argList[argList.Count - 2])) * Convert.ToDecimal(argList[argList.Count - 1]);
                    sUpper = argList[argList.Count - 2].ToString();
                    sLower = "";
                }

                dValue = dScore;

                // The logged deviation is the flipped value, not m_ChaElv.
                AddSepFun(sFuncName, argList, "(" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")/" + m_dJiZhunZhi + "=" + dChaElv, dValue, "分段：" + sUpper + "~" + sLower + "，扣分：" + dValue + "");
                return true;
            }
            else if (sFuncName == "FENDUANJIFEN")
            {
                // An odd count is needed because iMid is the index of the middle argument. Indices
                // at or below iMid are read for a positive deviation, and those at or above it for
                // a negative one.
                if (argList.Count % 2 != 1)
                {
                    return false;
                }

                decimal dScore = 0;
                decimal dChaElv = m_ChaElv;
                int iMid = (argList.Count - 1) / 2;
                if (dChaElv > 0)
                {
                    // Beyond argList[1], the excess is weighted by argList[0]; since dChaElv
                    // exceeds argList[1], this term is negative.
                    if (dChaElv > Convert.ToDecimal(argList[1]))
                    {
                        dScore = dScore + (Convert.ToDecimal(argList[1]) - dChaElv) * Convert.ToDecimal(argList[0]);
                    }

                    // The loop walks down from the middle in steps of two while 2×iSeg is below
                    // iMid. With seven arguments, iMid is 3 and one pass compares against
                    // argList[1], adding (argList[3]−argList[1])×argList[2] in full or
                    // (argList[3]−dChaElv)×argList[2] in part. With five arguments, it does not
                    // run.
                    for (int iSeg = 1; 2 * iSeg < iMid; iSeg++)
                    {
                        if (dChaElv > Convert.ToDecimal(argList[iMid - 2 * iSeg]))
                        {
                            dScore = dScore + (Convert.ToDecimal(argList[iMid - 2 * iSeg + 2]) - Convert.ToDecimal(argList[iMid - 2 * iSeg])) * Convert.ToDecimal(argList[iMid - 2 * iSeg + 1]);
                        }
                        else
                        {
                            dScore = dScore + (Convert.ToDecimal(argList[iMid - 2 * iSeg + 2]) - dChaElv) * Convert.ToDecimal(argList[iMid - 2 * iSeg + 1]);
                            break;
                        }
                    }
                }
                else if (dChaElv < 0)
                {
                    // The negative side mirrors this from the end of the list: past
                    // argList[Count-2], the overshoot is weighted by the last argument, and the
                    // loop walks up from iMid. A zero deviation scores 0, and this function
                    // records no step.
                    if (dChaElv < Convert.ToDecimal(argList[argList.Count - 2]))
                    {
                        dScore = dScore + (dChaElv - Convert.ToDecimal(argList[argList.Count - 2])) * Convert.ToDecimal(argList[argList.Count - 1]);
                    }

                    for (int iSeg = 1; 2 * iSeg < iMid; iSeg++)
                    {
                        if (dChaElv < Convert.ToDecimal(argList[iMid + 2 * iSeg]))
                        {
                            dScore = dScore + (Convert.ToDecimal(argList[iMid + 2 * iSeg]) - Convert.ToDecimal(argList[iMid + 2 * iSeg - 2])) * Convert.ToDecimal(argList[iMid + 2 * iSeg - 1]);
                        }
                        else
                        {
                            dScore = dScore + (dChaElv - Convert.ToDecimal(argList[iMid + 2 * iSeg - 2])) * Convert.ToDecimal(argList[iMid + 2 * iSeg - 1]);
                            break;
                        }
                    }
                }

                dValue = dScore;
                return true;
            }
            else if (sFuncName == "PINGJUNJIA")
            {
                // Arguments are minimum unit count, number of highest prices, number of lowest
                // prices and percentage, as the logged text describes. GetAverageValue receives
                // the lowest count (argList[2]) before the highest count (argList[1]).
                if (argList.Count != 4)
                {
                    return false;
                }

                decimal dAvg = 0;
                string sField = "TouBiaoPrice";
                DataView dvDanWei = m_dvDanWeiList;
                // With fewer units than argList[0], nothing is trimmed and the plain average is
                // used.
                if (dvDanWei.Count >= Convert.ToInt32(argList[0]))
                {
                    dAvg = GetAverageValue(dvDanWei, sField, Convert.ToInt32(argList[2]), Convert.ToInt32(argList[1]));
                }
                else
                {
                    dAvg = GetAverageValue(dvDanWei, sField, 0, 0);
                }

                // The percentage is applied last: an average of 1000 with argList[3] of 95 gives
                // 950.
                dValue = dAvg * Convert.ToDecimal(argList[3]) / 100;

                if (dvDanWei.Count >= Convert.ToInt32(argList[0]))
                {
                    AddSepFun(sFuncName, argList, "", dValue, "去掉" + argList[1] + "个最高价和" + argList[2] + "个最低价后平均价×" + argList[3] + "%");
                }
                else
                {
                    AddSepFun(sFuncName, argList, "", dValue, "平均价×" + argList[3] + "%");
                }
                return true;
            }
            else if (sFuncName == "QUJIANPINGJUN")
            {
                if (argList.Count != 5)
                {
                    return false;
                }

                decimal dFilterAvg = 0;
                DataView dvDanWei = m_dvDanWeiList;
                string sField = "TouBiaoPrice";
                // The overall average is taken before the row filter is set, so the bounds are
                // percentages of the average over all units in the view.
                decimal dAvg = GetAverageValue(dvDanWei, sField, 0, 0);
                decimal dLow = dAvg * Convert.ToDecimal(argList[0].ToString()) / 100;
                decimal dHigh = dAvg * Convert.ToDecimal(argList[1].ToString()) / 100;
                // Setting RowFilter narrows the shared view, so the Count and average below cover
                // only prices inside [dLow, dHigh]; the method does not clear it. With an average
                // of 1000 and arguments 90 and 110, the band is 900 to 1100.
                dvDanWei.RowFilter = sField + " >= " + dLow + " AND " + sField + " <= " + dHigh + "";

                // Trimming needs strictly more units in the band than argList[2]. argList[4]
                // (lowest) and argList[3] (highest) are passed in that order.
                if (dvDanWei.Count > Convert.ToInt32(argList[2].ToString()))
                {
                    dFilterAvg = GetAverageValue(dvDanWei, sField, Convert.ToInt32(argList[4].ToString()), Convert.ToInt32(argList[3].ToString()));
                }
                else
                {
                    dFilterAvg = GetAverageValue(dvDanWei, sField, 0, 0);
                }

                dValue = dFilterAvg;

                // Three extra steps record the average and both bounds ahead of the final result.
                AddSepFun("平均价", new ArrayList(), "全部有效投标价平均值", dAvg, "");
                AddSepFun("平均价×" + argList[0] + "%", new ArrayList(), dAvg + "×" + argList[0] + "%", dLow, "下限：平均价×" + argList[0] + "%");
                AddSepFun("平均价×" + argList[1] + "%", new ArrayList(), dAvg + "×" + argList[1] + "%", dHigh, "上限：平均价×" + argList[1] + "%");

                if (dvDanWei.Count > Convert.ToInt32(argList[2].ToString()))
                {
                    AddSepFun(sFuncName, argList, "", dValue, "区间[" + dLow + "," + dHigh + "]内去掉" + argList[3] + "个最高价和" + argList[4] + "个最低价后的平均值");
                }
                else
                {
                    AddSepFun(sFuncName, argList, "", dValue, "区间[" + dLow + "," + dHigh + "]内的平均值");
                }
                return true;
            }
            else if (sFuncName == "CHAZHIDEFEN")
            {
                if (argList.Count != 1)
                {
                    return false;
                }

                decimal dScore = 0;
                DataView dvDanWei = m_dvDanWeiList;
                // Fewer than two units leave the score at 0.
                if (dvDanWei.Count >= 2)
                {
                    string sField = "TouBiaoPrice";
                    // Sorting the shared view ascending puts the lowest price first and the
                    // highest last; an empty price cell counts as 0.
                    dvDanWei.Sort = sField + " ASC";
                    decimal dFirst = 0;
                    decimal dLast = 0;
                    decimal dPrice = 0;
                    if (dvDanWei[0][sField].ToString() != "")
                    {
                        dFirst = Convert.ToDecimal(dvDanWei[0][sField]);
                    }
                    if (dvDanWei[dvDanWei.Count - 1][sField].ToString() != "")
                    {
                        dLast = Convert.ToDecimal(dvDanWei[dvDanWei.Count - 1][sField]);
                    }
                    dPrice = m_dTouBiaoPrice;

                    // The highest price is tested first, so scores run linearly from the full mark
                    // at the lowest price down to 0 at the highest. For lowest 900, highest 1100,
                    // own price 1000 and full mark 10, the score is (1000−1100)/(900−1100)×10 = 5.
                    if (dPrice == dLast)
                    {
                        dScore = 0;
                    }
                    else if (dPrice == dFirst)
                    {
                        dScore = Convert.ToDecimal(argList[0]);
                    }
                    else
                    {
                        dScore = (dPrice - dLast) / (dFirst - dLast) * Convert.ToDecimal(argList[0]);
                    }
                }

                dValue = dScore;
                return true;
            }
            else if (sFuncName == "QUJIANFUZHI")
            {
                if (argList.Count != 2)
                {
                    return false;
                }

                DataView dvDanWei = m_dvDanWeiList;
                // The two arguments are the price bounds of the filter. dValue ends as the result
                // of the last GetAssignedRowValue call; an empty view skips the loop and leaves
                // the caller's dValue unchanged.
                double dLow = Convert.ToDouble(argList[0].ToString());
                double dHigh = Convert.ToDouble(argList[1].ToString());
                string sField = "TouBiaoPrice";
                foreach (DataRowView drv in dvDanWei)
                {
                    dvDanWei.RowFilter = sField + " >= " + dLow + " AND " + sField + " <= " + dHigh + "";
                    dValue = GetAssignedRowValue(dvDanWei, sField, 1, "PingBiaoJia");
                }
                return true;
            }
            else if (sFuncName == "RENSHUPANDUAN")
            {
                if (argList.Count != 3)
                {
                    return false;
                }

                DataView dvDanWei = m_dvDanWeiList;
                int iLimit = Convert.ToInt32(argList[0].ToString());
                decimal dLessValue = Convert.ToDecimal(argList[1].ToString());
                decimal dOtherValue = Convert.ToDecimal(argList[2].ToString());
                // Unlike RENSHUXUANZHI, the test is strictly fewer units than the limit. With 3
                // units and a limit of 5, the second argument is taken; with 5 units, the third.
                if (dvDanWei.Count < iLimit)
                {
                    dValue = dLessValue;
                }
                else
                {
                    dValue = dOtherValue;
                }

                AddSepFun(sFuncName, argList, "有效单位数：" + dvDanWei.Count, dValue, "单位数少于" + iLimit + "时取" + argList[1] + "，否则取" + argList[2] + "");
                return true;
            }
            else if (sFuncName == "BILIKOUFEN")
            {
                if (argList.Count != 4)
                {
                    return false;
                }

                decimal dKouFen = 0;
                // The deviation is rounded to a whole number with Math.Round's default to-even
                // rule, so 2.5 becomes 2 and -3.4 becomes -3 before scaling.
                decimal dChaElv = Math.Round(m_ChaElv);
                // Below the baseline, the deduction is argList[1]/argList[0] times the rounded
                // deviation; above it, it is argList[3]/argList[2] times the deviation, negated.
                // For -3 with argList[0] 2 and argList[1] 1, the result is 1/2×(-3) = -1.5. A zero
                // divisor or a rounded deviation of 0 gives 0 and logs no step.
                if (dChaElv < 0 && Convert.ToDecimal(argList[0]) != 0)
                {
                    dKouFen = Convert.ToDecimal(argList[1]) / Convert.ToDecimal(argList[0]) * dChaElv;
                }
                else if (dChaElv > 0 && Convert.ToDecimal(argList[2]) != 0)
                {
                    dKouFen = Convert.ToDecimal(argList[3]) / Convert.ToDecimal(argList[2]) * dChaElv * -1;
                }
                dValue = dKouFen;

                if (dChaElv < 0 && Convert.ToDecimal(argList[0]) != 0)
                {
                    AddSepFun(sFuncName, argList, "(" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")/" + m_dJiZhunZhi + "×" + argList[1] + "/" + argList[0], dValue, "低于基准值每" + argList[0] + "%扣" + argList[1] + "分");
                }
                else if (dChaElv > 0 && Convert.ToDecimal(argList[2]) != 0)
                {
                    AddSepFun(sFuncName, argList, "(" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")/" + m_dJiZhunZhi + "×" + argList[3] + "/" + argList[2], dValue, "高于基准值每" + argList[2] + "%扣" + argList[3] + "分");
                }
                return true;
            }
            else if (sFuncName == "CHAEKOUFEN")
            {
                if (argList.Count != 3)
                {
                    return false;
                }

                decimal dScore = 0;
                decimal dChaElv = m_ChaElv;
                decimal dNumChaElv = m_NumChaElv;
                // The branch is chosen by the sign of m_NumChaElv rather than m_ChaElv. Positive
                // takes the fixed argList[0]; anything else multiplies m_ChaElv by argList[2].
                // argList[1] only appears in the logged text.
                if (dNumChaElv > 0)
                {
                    dScore = Convert.ToDecimal(argList[0]);
                }
                else
                {
                    dScore = dChaElv * Convert.ToDecimal(argList[2]);
                }
                dValue = dScore;

                if (dNumChaElv > 0)
                {
                    AddSepFun(sFuncName, argList, m_dTouBiaoPrice + ">" + m_dJiZhunZhi, dValue, "高于基准值取" + argList[0] + "");
                }
                else
                {
                    AddSepFun(sFuncName, argList, "(" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")/" + m_dJiZhunZhi + "×" + argList[2], dValue, "每" + argList[1] + "%扣" + argList[2] + "分");
                }
                return true;
            }
            else if (sFuncName == "CHAEDEFEN")
            {
                if (argList.Count != 3)
                {
                    return false;
                }

                decimal dScore = 0;
                decimal dChaElv = m_ChaElv;
                // Here the sign of m_ChaElv decides: positive takes argList[0], negative gives
                // m_ChaElv×argList[2], and zero gives 0 but is logged with the formula wording.
                if (dChaElv > 0)
                {
                    dScore = Convert.ToDecimal(argList[0]);
                }
                else if (dChaElv < 0)
                {
                    dScore = dChaElv * Convert.ToDecimal(argList[2]);
                }
                dValue = dScore;

                if (dChaElv > 0)
                {
                    AddSepFun(sFuncName, argList, m_dTouBiaoPrice + ">" + m_dJiZhunZhi, dValue, "高于基准值取" + argList[0] + "");
                }
                else
                {
                    AddSepFun(sFuncName, argList, "(" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")/" + m_dJiZhunZhi + "×" + argList[2], dValue, "偏差率×" + argList[2] + "");
                }
                return true;
            }
            else if (sFuncName == "DIJIADEFEN")
            {
                if (argList.Count != 1)
                {
                    return false;
                }

                decimal dFullMark = Convert.ToDecimal(argList[0]);
                // A zero bid price gives 0 instead of dividing by zero. Otherwise the result is
                // baseline over price times full mark, so baseline 900, price 1000 and full mark
                // 10 give 9.
                if (m_dTouBiaoPrice == 0)
                {
                    dValue = 0;
                }
                else
                {
                    dValue = m_dJiZhunZhi / m_dTouBiaoPrice * dFullMark;
                }
                // This branch alone also stores the result in m_RealMark.
                m_RealMark = new decimal?(dValue);

                AddSepFun(sFuncName, argList, m_dJiZhunZhi + "/" + m_dTouBiaoPrice + "×" + dFullMark + "", dValue, "满分：" + argList[0]);
                return true;
            }
            else if (sFuncName == "KONGZHIJIAPINGJUN")
            {
                if (argList.Count != 6)
                {
                    return false;
                }

                decimal dAvg = 0;
                string sField = "TouBiaoPrice";
                // Arguments 4 and 5 are percentages of the control price m_dZhaoBiaoKzj that bound
                // the filtered prices, and argument 3 is the percentage applied to the average;
                // each is divided by 100 here.
                decimal dLowRate = Convert.ToDecimal(argList[4]) / 100;
                decimal dHighRate = Convert.ToDecimal(argList[5]) / 100;
                decimal dRate = Convert.ToDecimal(argList[3]) / 100;
                string sKongZhiJia = m_dZhaoBiaoKzj.ToString();
                DataView dvDanWei = m_dvDanWeiList;
                // The filter stays on the shared view, so the count test and average use only
                // prices inside the band.
                dvDanWei.RowFilter = sField + " >= " + (Convert.ToDecimal(sKongZhiJia) * dLowRate) + " AND " + sField + " <= " + (Convert.ToDecimal(sKongZhiJia) * dHighRate) + "";

                // Argument 0 is the minimum unit count for trimming argList[1] highest and
                // argList[2] lowest prices; it is compared as a decimal here.
                if ((decimal)dvDanWei.Count >= Convert.ToDecimal(argList[0]))
                {
                    dAvg = GetAverageValue(dvDanWei, sField, Convert.ToInt32(argList[2]), Convert.ToInt32(argList[1]));
                }
                else
                {
                    dAvg = GetAverageValue(dvDanWei, sField, 0, 0);
                }

                // The result is rounded to two places away from zero, so 1234.565 becomes 1234.57.
                dValue = Math.Round(dAvg * dRate, 2, MidpointRounding.AwayFromZero);

                if (dvDanWei.Count >= Convert.ToInt32(argList[0]))
                {
                    AddSepFun(sFuncName, argList, "", dValue, "去掉" + argList[1] + "个最高价和" + argList[2] + "个最低价后的平均值");
                }
                else
                {
                    AddSepFun(sFuncName, argList, "", dValue, "有效投标价的平均值");
                }
                return true;
            }
            else
            {
                // Any other name goes to CallExtFunction with the already evaluated arguments, and
                // its result decides the return value.
                return CallExtFunction(sFuncName, argList, ref dValue);
            }
        }
    }
}
