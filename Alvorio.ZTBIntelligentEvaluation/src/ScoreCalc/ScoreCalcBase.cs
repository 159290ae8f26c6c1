using System;
using System.Collections;

namespace Alvorio.ZTBIntelligentEvaluation.ScoreCalc
{
    /// <summary>
    /// 公式常量
    /// </summary>
    public static class Constant
    {
        /// <summary>函数参数分隔符(冒号)</summary>
        public const string maohao = ":";
    }

    /// <summary>
    /// 计算基类: the last link of the formula-function chain, which knows no function.
    /// </summary>
    public abstract class ScoreCalcBase
    {
        protected virtual bool ExecFunction(string fname, ArrayList parlist, ref decimal dValue)
        {
            return false;
        }

        /// <summary>函数名比较, ignoring case</summary>
        protected bool IsEqual(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
