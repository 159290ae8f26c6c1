/*
 * Sends the caller's UserName, money and AreaCode to GetUserArea under "runArea" and "canGetArea",
 * the same names the coin cost uses. Success requires a non-empty reply whose errcode is "0";
 * otherwise Do returns false, sometimes with text left in _exceptionInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// æ¶ˆè´¹
    /// </summary>
    public class Service_CostVirtualMoney : Service_Base
    {
        /// <summary>
        /// æ¶ˆè´¹
        /// </summary>
        /// <param name="arguments"></param>
        public Service_CostVirtualMoney(Dictionary<string, object> arguments)
            : base(arguments)
        {
        }

        /// <summary>
        /// æ‰§è¡Œ
        /// </summary>
        /// <returns></returns>
        protected override bool Do()
        {
            try
            {
                // Any missing key, or a null money or AreaCode value, throws here and ends in the
                // catch. A null UserName is turned into an empty string instead.
                Dictionary<string, string> inputParam = new Dictionary<string, string>
                {
                    {"userName",Convert.ToString(_arguments["UserName"])},
                    {"money",_arguments["money"].ToString()},
                    {"AreaCode",_arguments["AreaCode"].ToString()},
                };
                //获取地域
                var getArea = GetUserArea("runArea", "canGetArea", inputParam);
                if (getArea.Count > 0)
                {
                    // The errcode check is a string comparison, so only the exact text "0" counts
                    // as success.
                    if (getArea["errcode"].ToString() != "0")
                    {
                        return false;
                    }
                }
                else
                {
                    _exceptionInfo = "下载失败！";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Exception paths both store the text for the caller and write it to the log. The
                // empty-reply path above only stores a message.
                _exceptionInfo = e.ToString();
                Log.Write2LogFiles("下载失败！！！" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }
    }
}
