using System;
using System.Text;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;
using Alvorio.ZTBIntelligentEvaluation.Common;


namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    /// 报价计算方式2000
    /// </summary>
    public partial class BiaoJiaCalc
    {
        protected virtual decimal ExecExpression(string Expression)
        {
            string sExpression = Expression;

            // Each "/100" in the formula is replaced by the token X before evaluation, so
            // "G*95/100" becomes "G*95X".
            sExpression = sExpression.Replace("/100", "X");

            // The formula goes in through L and the result is read back from Val, so L must be set
            // before Val is read.
            awk.L = sExpression;

            return awk.Val;
        }
        public static decimal ExecChaElv(decimal JiZhunZhi, decimal Price)
        {
            decimal ChaElv = 0;

            // A zero or negative benchmark leaves the rate at 0, which avoids dividing by zero.
            // For example, a benchmark of 100 and a price of 95 give -0.05.
            if (JiZhunZhi > Decimal.Zero)
                ChaElv = (Price - JiZhunZhi) / JiZhunZhi;

            return ChaElv;
        }

        public decimal GetChaElv()
        {
            // Returns the stored m_ChaElv field; the static ExecChaElv returns its result and does
            // not write this field.
            return m_ChaElv;
        }

        public static decimal ExecChaE(decimal JiZhunZhi, decimal Price)
        {
            decimal ChaE = 0;

            // This gives an unsigned difference with no scaling: a benchmark of 100 and a price of
            // 95 give 5. A benchmark that is not positive still gives 0.
            if (JiZhunZhi > Decimal.Zero)
                ChaE = Math.Abs(Price - JiZhunZhi);

            return ChaE;

        }

        ///注意：Chr 和 Asc 函数支持 ASCII 和 ANSI 字符代码
        protected int Asc(string character)
        {
            System.Text.ASCIIEncoding asciiEncoding;

            int intAsciiCode;

            // Only a single character is accepted; any other length throws.
            if (character.Length == 1)
            {

                asciiEncoding = new System.Text.ASCIIEncoding();

                intAsciiCode = (int)asciiEncoding.GetBytes(character)[0];

                return intAsciiCode;

            }

            else
            {

                throw new Exception("传入参数的长度不等于1");
            }
        }

        public void awk_Variable(ref string Variable, ref decimal Value, ref short Accept)
        {


            // Names are trimmed and upper-cased before comparison, so " a " matches A.
            if (Variable.Trim().ToUpper() == "A"
                || Variable.Trim().ToUpper() == "B"
                || Variable.Trim().ToUpper() == "C"
                || Variable.Trim().ToUpper() == "D"
                || Variable.Trim().ToUpper() == "E"
                || Variable.Trim().ToUpper() == "F")
            {

                // The letter's code minus the code of A, plus 10, gives its hex digit value; for
                // "C" that is 10 + 67 - 65 = 12.
                Value = Convert.ToDecimal(10 + Asc(Variable.Trim().ToUpper()) - Asc("A"));

                Accept = 1;

            }

            else
            {

                if (Variable.Trim().ToUpper() == "PI")
                {

                    // PI is rounded to four decimal places.
                    Value = 3.1416m;

                    Accept = 1;

                }

                else
                {

                    if (Variable.Trim().ToUpper() == "G")
                    {

                        Value = m_dZhaoBiaoKzj;

                        Accept = 1;

                        // Records the name, its label, its value and the unit 元 through AddSepFun.
                        AddSepFun(Variable, "招标控制价", Value, "元");

                    }

                    else
                    {

                        if (Variable.Trim().ToUpper() == "H")
                        {

                            DataView dvTmp;

                            string sRowFilterValue;

                            dvTmp = m_dvDanWeiList;

                            sRowFilterValue = "邮政K";

                            // The filter text is a fixed non-empty constant, so this branch never
                            // runs and Value always comes from GetAssignedRowValue.
                            if (string.IsNullOrEmpty(sRowFilterValue))
                            {

                                Value = Decimal.Zero;

                            }

                            else
                            {

                                Value = GetAssignedRowValue(dvTmp, sRowFilterValue, 1, "字段F");

                            }

                            Accept = 1;

                            string _dDanWeiName;

                            // The unit name comes from the row found with the same filter and
                            // index, but with column 字段G. Its DanWeiName is added to the label.
                            _dDanWeiName = GetAssignedRow(dvTmp, sRowFilterValue, 1, "字段G")["DanWeiName"].ToString();

                            AddSepFun(Variable, "邮政K（" + _dDanWeiName + "）", Value, "元");

                        }

                        else
                        {

                            if (Variable.Trim().ToUpper() == "I")
                            {

                                DataView dvTmp;

                                string sRowFilterValue;

                                dvTmp = m_dvDanWeiList;

                                sRowFilterValue = "互联网利润K";

                                if (string.IsNullOrEmpty(sRowFilterValue))
                                {

                                    Value = Decimal.Zero;

                                }

                                else
                                {

                                    Value = GetAssignedRowValue(dvTmp, sRowFilterValue, 2, "字段F");

                                }

                                string _dDanWeiName;

                                _dDanWeiName = GetAssignedRow(dvTmp, sRowFilterValue, 2, "字段G")["DanWeiName"].ToString();

                                Accept = 1;

                                AddSepFun(Variable, "互联网利润K（" + _dDanWeiName + "）", Value, "元");

                            }

                            else
                            {

                                if (Variable.Trim().ToUpper() == "Z")
                                {

                                    DataView dvTmp;

                                    string sRowFilterValue;

                                    dvTmp = m_dvDanWeiList;

                                    sRowFilterValue = "快递K";

                                    if (string.IsNullOrEmpty(sRowFilterValue))
                                    {

                                        Value = Decimal.Zero;

                                    }

                                    else
                                    {

                                        Value = GetAssignedRowValue(dvTmp, sRowFilterValue, 1, "字段F");

                                    }

                                    string _dDanWeiName;

                                    _dDanWeiName = GetAssignedRow(dvTmp, sRowFilterValue, 1, "字段G")["DanWeiName"].ToString();

                                    AddSepFun(Variable, "快递K（" + _dDanWeiName + "）", Value, "元");

                                    Accept = 1;

                                }

                                else
                                {
                                    // Any other name goes to EvaluateUserDefinedFunction. Accept
                                    // is set to 1 only when that call returns true; otherwise it
                                    // keeps the value passed in.
                                    if (EvaluateUserDefinedFunction(ref Variable, ref Value))
                                    {
                                        Accept = 1;
                                    }

                                }

                            }

                        }

                    }

                }

            }

        }
    }

}
