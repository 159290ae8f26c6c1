/*
 * Evaluates arithmetic expressions made of decimal numbers, + - * /, parentheses and named terms.
 * CalcStr first turns the text into a postfix token string separated by '|', using an operator
 * stack, and then evaluates that string with an operand stack. Any token that is not a number or
 * an operator is resolved through the VariableEventHandler callback. For instances, Val runs this
 * on L with the Variable event each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    public class ScriptCalc
    {
        public ScriptCalc()
        {
        }

        /// <summary>
        /// A handler receives a term's text and must set Value and set Accept to 1 to supply it;
        /// any other Accept value makes CalcStr throw.
        /// </summary>
        public delegate void VariableEventHandler(ref string Variable, ref decimal Value, ref short Accept);
        public event VariableEventHandler Variable;
        private string mL;

        public string L
        {
            get
            {
                return mL;
            }
            set
            {
                mL = value;
            }
        }

        /// <summary>
        /// Recomputed on every read; a null L makes CalcStr fail on Expression.Length.
        /// </summary>
        public decimal Val
        {
            get
            {
                return CalcStr(L, Variable);
            }
        }

        public static decimal CalcStr(string Expression)
        {
            return CalcStr(Expression, null);
        }

        /// <summary>
        /// For example, "2*(3+4)" becomes "2|3|4|+|*|", which evaluates 3+4=7 and then 2*7=14.
        /// </summary>
        public static decimal CalcStr(string Expression, VariableEventHandler outfun)
        {
            Stack<string> mStack = new Stack<string>();
            string postfix = "";
            int Pocl = 0;
            while (Pocl < Expression.Length)
            {
                char c = Expression[Pocl];
                if (c == ' ')
                {
                    Pocl++;
                    continue;
                }
                // A '-' starts a number only at the very start of the text or right after '(';
                // anywhere else it is the subtraction operator.
                if (char.IsNumber(c) || (Pocl == 0 && c == '-') || (Pocl > 0 && c == '-' && Expression[Pocl - 1] == '('))
                {
                    // A leading minus before a non-number is rewritten as 0 minus the operand, so
                    // "-(1+2)" becomes "0|1|2|+|-|", giving -3.
                    if (c == '-' && (Pocl + 1 >= Expression.Length || (!char.IsNumber(Expression[Pocl + 1]) && Expression[Pocl + 1] != '.')))
                    {
                        postfix = postfix + "0|";
                        mStack.Push("-");
                        Pocl++;
                        continue;
                    }
                    postfix = postfix + GetNum(Expression, ref Pocl) + "|";
                    continue;
                }
                if (c == '(')
                {
                    mStack.Push("(");
                    Pocl++;
                    continue;
                }
                if (c == ')')
                {
                    string top;
                    // A ')' with no matching '(' empties the stack, and Pop then throws
                    // InvalidOperationException.
                    while ((top = mStack.Pop()) != "(")
                    {
                        postfix = postfix + top + "|";
                    }
                    Pocl++;
                    continue;
                }
                if (IsOperate(c))
                {
                    string op = c.ToString();
                    // Pops every stacked operator of equal or higher priority, which makes
                    // operators of equal priority evaluate left to right, so "8-2-1" gives 5.
                    while (mStack.Count > 0 && mStack.Peek() != "(" && !verifyOperatorPriority(op, mStack.Peek()))
                    {
                        postfix = postfix + mStack.Pop() + "|";
                    }
                    mStack.Push(op);
                    Pocl++;
                    continue;
                }

                // A term runs up to the next character in this class ('-' or one of several
                // separator characters) or to the end of the text.
                Regex reg = new Regex("[-\u0009\u3002\u002C\u000a\u000d\uff0c\uff1b]");
                Match delim = reg.Match(Expression, Pocl);
                string tempstr = delim.Success ? Expression.Substring(Pocl, delim.Index - Pocl + 1) : "";
                if (string.IsNullOrEmpty(tempstr))
                {
                    tempstr = Expression.Substring(Pocl) + " ";
                }
                // A term that contains '(' is taken up to and including the ')' that balances it,
                // so its arguments stay one token.
                if (tempstr.Contains("("))
                {
                    int depth = 0;
                    int end = Pocl;
                    while (end < Expression.Length)
                    {
                        if (Expression[end] == '(')
                        {
                            depth++;
                        }
                        else if (Expression[end] == ')')
                        {
                            depth--;
                            if (depth == 0)
                            {
                                break;
                            }
                        }
                        end++;
                    }
                    tempstr = Expression.Substring(Pocl, end - Pocl + 1);
                }
                else
                {
                    // Drops the matched delimiter, or the space added when none was found, so that
                    // the delimiter is read on the next pass.
                    tempstr = tempstr.Substring(0, tempstr.Length - 1);
                }
                Pocl += tempstr.Length;
                postfix = postfix + tempstr + "|";
            }
            // Operators still on the stack are emitted last, the most recently pushed first.
            while (mStack.Count != 0)
            {
                postfix = postfix + mStack.Pop() + "|";
            }

            Stack<decimal> Operand = new Stack<decimal>();
            string[] config = postfix.Split(new char[] { '|' });
            for (int i = 0; i < config.Length; i++)
            {
                // The trailing '|' leaves an empty final token, which marks the end of the postfix
                // string. Empty input yields no operands, so the final Pop throws.
                if (config[i] == "")
                {
                    break;
                }
                // A lone "-" is an operator, so only tokens longer than one character that start
                // with '-' count as negative numbers.
                if (char.IsNumber(config[i], 0) || (config[i].Length > 1 && config[i][0] == '-'))
                {
                    Operand.Push(Convert.ToDecimal(config[i]));
                    continue;
                }
                if (IsOperate(config[i][0]))
                {
                    // The right operand is popped first because it was pushed last.
                    decimal operand2 = Operand.Pop();
                    decimal operand1 = Operand.Pop();
                    Operand.Push(calculate(operand1, operand2, config[i]));
                    continue;
                }
                decimal tempval1 = 0;
                short Accept = 0;
                if (outfun != null)
                {
                    outfun(ref config[i], ref tempval1, ref Accept);
                }
                // Without a handler, Accept stays 0, so any named term throws.
                if (Accept != 1)
                {
                    throw new Exception("Undefined variable: " + config[i]);
                }
                Operand.Push(tempval1);
            }
            return Operand.Pop();
        }

        /// <summary>
        /// Reads an optional leading '-', integer digits, then an optional '.' followed by its
        /// fraction digits, and leaves pos on the first unread character.
        /// </summary>
        private static string GetNum(object Expression, ref int pos)
        {
            string exprText = (string)Expression;
            string numText = "";
            bool first = true;
            while (pos < exprText.Length && (char.IsNumber(exprText[pos]) || (first && exprText[pos] == '-')))
            {
                numText = numText + exprText[pos].ToString();
                pos++;
                first = false;
            }
            if (pos < exprText.Length && exprText[pos] == '.')
            {
                numText = numText + ".";
                pos++;
                while (pos < exprText.Length && char.IsNumber(exprText[pos]))
                {
                    numText = numText + exprText[pos].ToString();
                    pos++;
                }
            }
            return numText;
        }

        private static bool IsOperate(char op)
        {
            return op == '+' || op == '-' || op == '*' || op == '/';
        }

        /// <summary>
        /// Returns true only when Operator1 is * or / and Operator2 is + or -, that is, when
        /// Operator1 binds more tightly.
        /// </summary>
        private static bool verifyOperatorPriority(object Operator1, object Operator2)
        {
            string op1 = (string)Operator1;
            string op2 = (string)Operator2;
            if ((op1 == "*" || op1 == "/") && (op2 == "+" || op2 == "-"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null or unknown operator returns operand1 unchanged; decimal division by zero throws
        /// DivideByZeroException.
        /// </summary>
        private static decimal calculate(decimal operand1, decimal operand2, object operator2)
        {
            decimal Keys;
            string opText = (string)operator2;
            if (opText == null)
            {
                Keys = operand1;
            }
            else if (opText == "*")
            {
                Keys = operand1 * operand2;
            }
            else if (opText == "/")
            {
                Keys = operand1 / operand2;
            }
            else if (opText == "+")
            {
                Keys = operand1 + operand2;
            }
            else if (opText == "-")
            {
                Keys = operand1 - operand2;
            }
            else
            {
                Keys = operand1;
            }
            return Keys;
        }
    }
}
