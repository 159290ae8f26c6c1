/*
 * Sends the caller's UserName, coinNum and AreaCode to the base class's GetUserArea under the
 * "runArea" and "canGetArea" names. Do returns true only when the reply is non-empty and its
 * errcode reads "0"; every other outcome returns false.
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
    public class Service_CostQingBiaoCoin : Service_Base
    {
        /// <summary>
        /// æ¶ˆè´¹
        /// </summary>
        /// <param name="arguments"></param>
        public Service_CostQingBiaoCoin(Dictionary<string, object> arguments)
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
                // A missing argument key throws KeyNotFoundException, which the catch turns into
                // false. UserName goes through Convert.ToString, so a null value becomes an empty
                // string, but a null coinNum or AreaCode throws on ToString.
                Dictionary<string, string> inputParam = new Dictionary<string, string>
                {
                    {"userName",Convert.ToString(_arguments["UserName"])},
                    {"coinNum",_arguments["coinNum"].ToString()},
                    {"AreaCode",_arguments["AreaCode"].ToString()},
                };
                //è·å–åœ°åŒº
                var getArea = GetUserArea("runArea", "canGetArea", inputParam);
                if (getArea.Count > 0)
                {
                    // A non-"0" errcode fails without setting _exceptionInfo, so callers get false
                    // with no message. A reply that lacks errcode throws and is caught below.
                    if (getArea["errcode"].ToString() != "0")
                    {
                        return false;
                    }
                }
                else
                {
                    _exceptionInfo = "æ¶ˆè´¹å¤±è´¥ï¼";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Keeps the full exception text for the caller and also writes the message and
                // stack trace to the log file.
                _exceptionInfo = e.ToString();
                Log.Write2LogFiles("æ¶ˆè´¹å¤±è´¥ï¼ï¼ï¼" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }
    }
}
