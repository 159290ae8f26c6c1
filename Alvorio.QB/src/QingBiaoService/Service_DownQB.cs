/*
 * Asks "installArea"/"installQingBiao" through GetUserArea for a JSON list under the installQB
 * key, sending a fixed userName and the caller's AreaCode. It deserializes that list with Json.NET
 * into DllInfos. The list is replaced only when deserialization completes, so after a failed Do
 * callers still see the earlier list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// ä¸‹è½½é’æ ‡ç¨‹åº
    /// </summary>
    public class Service_DownQB : Service_Base
    {

        /// <summary>
        /// Has no setter; only Do replaces it.
        /// </summary>
        private List<DllInfo> _dllInfos;

        /// <summary>
        ///dllä¿¡æ¯
        /// </summary>
        public List<DllInfo> DllInfos
        {
            get { return _dllInfos; }

        }

        /// <summary>
        /// ä¸‹è½½exe
        /// </summary>
        /// <param name="arguments"></param>
        public Service_DownQB(Dictionary<string, object> arguments)
            : base(arguments)
        {
            // Starting empty means DllInfos is not null before the first Do.
            _dllInfos = new List<DllInfo>();

        }

        /// <summary>
        /// æ‰§è¡Œ
        /// </summary>
        /// <returns></returns>
        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> inputParam = new Dictionary<string, string>
                {
                    {"userName","Master"},
                    {"AreaCode",Convert.ToString(_arguments["AreaCode"])},
                };

                //è·å–åœ°åŒº
                var getArea = GetUserArea("installArea", "installQingBiao", inputParam);

                if (getArea.Count > 0)
                {
                    // A reply without installQB throws KeyNotFoundException, and a null value
                    // throws on ToString; both end in the catch. An empty string returns false
                    // with no _exceptionInfo.
                    if (string.IsNullOrEmpty(getArea["installQB"].ToString()))
                    {
                        return false;
                    }

                    // The text must be a JSON array of DllInfo objects. Malformed JSON throws, is
                    // caught below and keeps the previous list.
                    _dllInfos = JsonConvert.DeserializeObject<List<DllInfo>>(getArea["installQB"].ToString());

                    return true;
                }
                else
                {
                    _exceptionInfo = "ä¸‹è½½é’æ ‡ç¨‹åºå¤±è´¥ï¼";
                    return false;
                }
            }
            catch (Exception e)
            {
                _exceptionInfo = e.ToString();
                return false;
            }
        }
    }
}
