/*
 * Computes a bid-evaluation base price and an economic score by filling a formula template's named
 * parameters with values, then passing the resulting formula text to a price calculator. The
 * constructor builds two calculators, one for the base price and one for scoring. It uses a
 * regional subclass when the global area code is "340000". CalcBasePrice also gives the bidder
 * list to the scoring calculator, which CalcEconMark then uses.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    ///  报价计算
    /// </summary>
    public class BiaoJiaCalcHelper
    {
        /// <summary>
        /// Full mark passed to the scoring calculator as the score ceiling input.
        /// </summary>
        protected decimal _totalMark;



        protected FormulaInfo _bidFormula;//基础价计算公式
        protected FormulaInfo _kouFenFormula;//  口分计算公式


        /// <summary>
        /// Both calculators are built from the base formula's DQInfo, including the scoring one.
        /// </summary>
        protected BiaoJiaCalc baseBaoJiaCalc;
        protected BiaoJiaCalc kouFenBaoJiaCalc;

        public BiaoJiaCalcHelper(decimal TotalMark, FormulaInfo baseFormulaInfo, FormulaInfo kouFenFormulaInfo)
        {
            _totalMark = TotalMark;
            this._bidFormula = baseFormulaInfo;
            this._kouFenFormula = kouFenFormulaInfo;

            // The area code is read once here, so changing it later does not swap calculators
            // already built.
            if (Alvorio.ZTBIntelligentEvaluation.Common.ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode == "340000")
            {
                baseBaoJiaCalc = new Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.RegionIndividuation.BiaoJiaCalc_AnHui(baseFormulaInfo.DQInfo);
            }
            else
            {
                baseBaoJiaCalc = new Evaluation.BaoJiaCalc.BiaoJiaCalc(baseFormulaInfo.DQInfo);
            }
            if (Alvorio.ZTBIntelligentEvaluation.Common.ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode == "340000")
            {
                kouFenBaoJiaCalc = new Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.RegionIndividuation.BiaoJiaCalc_AnHui(baseFormulaInfo.DQInfo);
            }
            else
            {
                kouFenBaoJiaCalc = new Evaluation.BaoJiaCalc.BiaoJiaCalc(baseFormulaInfo.DQInfo);
            }
        }

        public BiaoJiaCalc KouFenBaoJiaCalc
        {
            get { return kouFenBaoJiaCalc; }
        }
        /// <summary>
        /// 计算开标基础价
        /// </summary>
        /// <param name="p_sTBDanWeiLst"></param>
        /// <param name="keyValuePairs"></param>
        /// <returns></returns>
        public decimal CalcBasePrice(DataView p_sTBDanWeiLst, Dictionary<string, object> keyValuePairs)
        {
            string formula = GetForulma(_bidFormula.FormulaName, _bidFormula.ParamValues);
            // The scoring calculator receives the bidder view here, not in CalcEconMark.
            kouFenBaoJiaCalc.m_dvDanWeiList = p_sTBDanWeiLst;
            // Throws KeyNotFoundException if the control-price key is absent, and fails in Convert
            // if its value is not numeric.
            return baseBaoJiaCalc.GetJJZ(p_sTBDanWeiLst, Convert.ToDecimal(keyValuePairs[CalcParameterKey.ControlPrice.ToString()]), formula);
        }
        /// <summary>
        /// 计算经济标分数
        /// </summary>
        /// <param name="TBPrice">投标价</param>
        /// <param name="BasePrice">基础价</param>
        /// <param name="keyValuePairs"></param>
        /// <returns></returns>
        public decimal CalcEconMark(decimal TBPrice,decimal BasePrice, Dictionary<string, object> keyValuePairs)
        {
            string formula = GetForulma(_kouFenFormula.FormulaName, _kouFenFormula.ParamValues);
            // The bidder identifier is looked up by the DanWeiGuid key and converted with
            // ToString, so a missing key throws.
            return kouFenBaoJiaCalc.GetEconMark(_totalMark, BasePrice, TBPrice, keyValuePairs[CalcParameterKey.DanWeiGuid.ToString()].ToString(), formula);
        }
        /// <summary>
        /// 得到计算公式
        /// </summary>
        /// <param name="Formula"></param>
        /// <param name="FormulaParams"></param>
        /// <returns></returns>
        protected string GetForulma(string Formula, string FormulaParams)
        {
            // Expects pairs like "K:0.95,A:100": for formula "K*A" the loop yields "0.95*100". A
            // null parameter string throws here.
            string[] arr = FormulaParams.Split(new char[] { ',' });
            for (int i = 0; i < arr.Length; i++)
            {
                string element = arr[i];
                string[] item = element.Split(new char[] { ':' });
                // Pairs without exactly one colon, including empty entries, are skipped silently.
                if (item.Length == 2)
                {
                    // Replacement is plain substring substitution in pair order, so a name that is
                    // part of another name or of an earlier value also gets replaced.
                    Formula = Formula.Replace(item[0], item[1]);
                }

            }
            return Formula;
        }
    }

  


}
