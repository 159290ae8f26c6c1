/*
 * Static helpers used by the checks. One turns a code list into its text and count. Another rounds
 * or pads numbers to a set count of decimals. Others map full-width punctuation to ASCII, test
 * database values for text and normalise quantity text through double parsing. None of them keeps
 * state, so calls may come in any order.
 */
using System;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace Alvorio.PingBiao.QingBiao
{
    public class ComFunction
    {
        /// <summary>
        /// Passes the text straight to Str2SQLDecoder.Decode and returns its result unchanged.
        /// </summary>
        public static string Str2SQL(string text) { return HiddenStrings.Str2SQLDecoder.Decode(text); }

        /// <summary>
        /// The numbers match codes that GetErrorType knows; codes 5 to 7 and 10 to 15 have no
        /// member here.
        /// </summary>
        public enum QingDanErrType
        {
            /// <summary>
            /// 清单名称错误
            /// </summary>
            清单名称错误 = 1,
            /// <summary>
            /// 项目特征错误
            /// </summary>
            项目特征错误 = 2,
            /// <summary>
            /// 清单单位错误
            /// </summary>
            清单单位错误 = 3,
            /// <summary>
            /// 清单数量错误
            /// </summary>
            清单数量错误 = 4,
            /// <summary>
            /// 缺清单
            /// </summary>
            缺清单 = 8,
            /// <summary>
            /// 多清单
            /// </summary>
            多清单 = 9
        }

        /// <summary>
        /// Accepts a list of error codes separated by ',', '/' or ';', and one trailing comma is
        /// dropped first. The checks read the result as "ErrorType~ErrorNum": the codes as given and
        /// how many there are. For example, "4," gives "4~1" and "MC/Quantity/" gives "MC/Quantity~2".
        /// </summary>
        public static string GetErrorType(string ErrorType)
        {
            string Result = "";
            // Only one trailing comma goes: "1,2,," becomes "1,2,", whose last comma survives
            // TrimEnd below while the count is still 2. A null argument throws here.
            if (ErrorType.EndsWith(","))
            {
                ErrorType = ErrorType.Substring(0, ErrorType.Length - 1);
            }
            switch (ErrorType)
            {
                case "1":
                    Result = "<font color=\"#FF0000\">清单名称错误</font>";
                    break;
                case "2":
                    Result = "<font color=\"#FF0000\">项目特征错误</font>";
                    break;
                case "3":
                    Result = "<font color=\"#FF0000\">清单单位错误</font>";
                    break;
                case "4":
                    Result = "<font color=\"#FF0000\">清单数量错误</font>";
                    break;
                case "5":
                    Result = "<font color=\"#FF0000\">组价缺价</font>";
                    break;
                case "6":
                    Result = "<font color=\"#FF0000\">费用错误</font>";
                    break;
                case "7":
                    Result = "<font color=\"#FF0000\">出材率错误</font>";
                    break;
                case "8":
                    Result = "<font color=\"#FF0000\">缺清单</font>";
                    break;
                case "9":
                    Result = "<font color=\"#FF0000\">多清单</font>";
                    break;
                case "10":
                    Result = "<font color=\"#FF0000\">预警</font>";
                    break;
                case "11":
                    Result = "<font color=\"#FF0000\">定额项错误</font>";
                    break;
                case "12":
                    Result = "<font color=\"#FF0000\">工程量错误</font>";
                    break;
                case "13":
                    Result = "<font color=\"#FF0000\">配合比错误</font>";
                    break;
                case "14":
                    Result = "<font color=\"#FF0000\">主材单价错误</font>";
                    break;
                case "15":
                    Result = "<font color=\"#FF0000\">取费方式错误</font>";
                    break;
                default:
                    break;
            }
            // Empty pieces are skipped, so "" or "," gives a count of 0 and the result "~0".
            string[] stringArr = ErrorType.Split(new char[] { ',', '/', ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Only slashes and semicolons are trimmed from the end, so "4/;" returns "4~1".
            return ErrorType.TrimEnd('/', ';') + "~" + stringArr.Length;
        }

        /// <summary>
        /// 格式化小数后面保留几位
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="XiaoShuCount"></param>
        public static string FormatXiaoShuCount(object Value, int XiaoShuCount)
        {
            // A null Value throws here; anything else starts as its own ToString text.
            string ResultString = Value.ToString();
            if (XiaoShuCount > 0)
            {
                if (Value is decimal)
                {
                    // For decimals the pattern is "0" plus one ".0" per place, so 2 gives "0.0.0";
                    // .NET treats only the first period as the separator, so 1.5m prints as
                    // "1.50".
                    string Custom = "0";
                    for (int Index = 0; Index < XiaoShuCount; Index++)
                    {
                        Custom += ".0";
                    }
                    ResultString = ((decimal)Value).ToString(Custom);
                }
            }
            // Empty text, such as an empty string Value, stays empty instead of being padded.
            if (ResultString == "")
            {
                return "";
            }
            // Text with a period is rounded half away from zero: "2.345" with 2 places gives
            // "2.35". With 0 places every value is rounded, "2.5" giving "3". A negative place
            // count makes Round throw here, and non-numeric text makes ToDecimal throw.
            if (ResultString.IndexOf('.') != -1 || XiaoShuCount == 0)
            {
                ResultString = Convert.ToString(System.Math.Round(Convert.ToDecimal(ResultString), XiaoShuCount, MidpointRounding.AwayFromZero));
            }
            else if (ResultString != "")
            {
                // Whole numbers are padded instead: 3 with 2 places gives "3.00".
                ResultString = ResultString + ".";
                for (int Index = 0; Index < XiaoShuCount; Index++)
                {
                    ResultString = ResultString + "0";
                }
            }
            else
            {
                ResultString = "0.";
                for (int Index = 0; Index < XiaoShuCount; Index++)
                {
                    ResultString = ResultString + "0";
                }
            }
            return ResultString;
        }

        /// <summary>
        /// 格式化中文标点符号
        /// </summary>
        /// <param name="StrValue"></param>
        /// <returns></returns>
        public static string FormatSpecialStr(string StrValue)
        {
            if (!string.IsNullOrEmpty(StrValue))
            {
                // Drops the dash, full-width and ordinary spaces and ±, and maps full-width
                // brackets, comma, period and curly quotes to ASCII, so "（A，B）" gives "(A,B)".
                // Trim then removes only leftover whitespace such as tabs.
                return StrValue.Replace("—", "").Replace("　", "").Replace(" ", "").Replace("（", "(").Replace("）", ")").Replace("，", ",").Replace("。", ".").Replace("“", "\"").Replace("”", "\"").Replace("±", "").Trim();
            }
            return "";
        }

        /// <summary>
        /// 判断是否为空
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDBNullOrEmpty(object value)
        {
            // True means the value has text: it is neither DBNull nor empty once converted. A null
            // reference is not DBNull, so it reaches ToString and throws.
            return (!Convert.IsDBNull(value) && !string.IsNullOrEmpty(value.ToString()));
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        /// <param name="StrValue"></param>
        /// <returns></returns>
        public static string GetQuantity(string StrValue)
        {
            double DoubleValue = 0;
            // Parses with the current culture; a number comes back in double's shortest form,
            // "3.50" giving "3.5", while text that fails to parse, including null, is returned
            // unchanged.
            if(double.TryParse(StrValue, out DoubleValue))
            {
                return DoubleValue.ToString();
            }
            return StrValue;
        }
    }
}
