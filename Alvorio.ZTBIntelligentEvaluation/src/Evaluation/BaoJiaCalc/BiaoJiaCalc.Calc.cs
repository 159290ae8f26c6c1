/*
 * Adds an argument evaluator that is created on first use and runs an expression through
 * ScriptCalc, with awk_Variable resolving each name, plus a row-count helper used on a copied
 * table.
 */
using System;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;
using Alvorio.ZTBIntelligentEvaluation.ScoreCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc : ScoreCalcBase
    {
        private ArgCalculator calculator;

        /// <summary>
        /// 参数计算器: evaluates a function argument with this calculator's variables and functions.
        /// </summary>
        protected ArgCalculator m_Calculator
        {
            // Built once and then reused, so every argument shares one ArgCalculator bound to this
            // instance.
            get { return calculator ?? (calculator = new ArgCalculator(this)); }
        }

        protected class ArgCalculator
        {
            private readonly BiaoJiaCalc owner;

            public ArgCalculator(BiaoJiaCalc p_owner)
            {
                owner = p_owner;
            }

            public decimal Result { get; private set; }

            public void Calculate(string expression)
            {
                // Each call overwrites Result, so only the last value is kept.
                Result = ScriptCalc.CalcStr(expression, owner.awk_Variable);
            }
        }

        /// <summary>
        /// 上海: the number of rows whose column colIndex holds the value given.
        /// </summary>
        protected int GetShangHaiDataCount(DataTable dt, int colIndex, object value)
        {
            int count = 0;
            foreach (DataRow row in dt.Rows)
            {
                // Values are compared as text, so a decimal 5.0 gives "5.0" and does not match
                // "5"; an out-of-range colIndex counts nothing instead of throwing.
                if (colIndex < dt.Columns.Count && Convert.ToString(row[colIndex]) == Convert.ToString(value))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
