/*
 * Requests settings from "pingBiaoSettingArea"/"getConifg" through GetUserArea, sending a fixed
 * userName. It copies the reply's Content and apptype values into PingBiaoQingBiaoInfo and
 * PingBiaoQingBiaoVersion, which callers read after Do returns. Setting isWithOutCnt beforehand
 * forwards it to the service and also relaxes the success rule. Without it, Do fails when no
 * Content is obtained.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// ä¸‹è½½è¯„æ ‡é’æ ‡
    /// </summary>
    public class Service_DownPingBiaoQingBiao : Service_Base
    {
        /// <summary>
        /// Written only when the reply has a Content key, so a reply without one leaves whatever
        /// value this held before Do.
        /// </summary>
        private string _pingBiaoQingBiaoInfo;

        /// <summary>
        /// ä¸‹è½½å¯†é’¥
        /// </summary>
        public string PingBiaoQingBiaoInfo
        {
            get { return _pingBiaoQingBiaoInfo; }
            set { _pingBiaoQingBiaoInfo = value; }
        }

        private string _pingBiaoQingBiaoVersion;

        /// <summary>
        /// PingBiaoQingBiaoVersion
        /// </summary>
        public string PingBiaoQingBiaoVersion
        {
            get { return _pingBiaoQingBiaoVersion; }
            set { _pingBiaoQingBiaoVersion = value; }
        }

        /// <summary>
        /// Must be set before Do runs. Any non-empty value is added to the request and lets Do
        /// succeed even when Content is absent.
        /// </summary>
        private string _isWithOutCnt;

        /// <summary>
        /// isWithOutCnt
        /// </summary>
        public string isWithOutCnt
        {
            get { return _isWithOutCnt; }
            set { _isWithOutCnt = value; }
        }


        /// <summary>
        /// ä¸‹è½½å¯†é’¥
        /// </summary>
        /// <param name="arguments"></param>
        public Service_DownPingBiaoQingBiao(Dictionary<string, object> arguments)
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
                Dictionary<string, string> inputParam = new Dictionary<string, string>
                {
                   {"userName","zsjwy"},
                };

                // When this is null or empty the request carries userName only.
                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    inputParam.Add("isWithOutCnt", isWithOutCnt);
                }

                var getArea = GetUserArea("pingBiaoSettingArea", "getConifg", inputParam);

                if (getArea.Count > 0)
                {
                    if (getArea.ContainsKey("Content"))
                    {
                        PingBiaoQingBiaoInfo = getArea["Content"].ToString();
                    }

                    if (getArea.ContainsKey("apptype"))
                    {
                        PingBiaoQingBiaoVersion = getArea["apptype"].ToString();
                    }

                    // On a fresh instance with isWithOutCnt unset, a reply of only {apptype:"x"}
                    // fails here because Info is still null. With isWithOutCnt set to "1", the
                    // same reply returns true and only the version is filled.
                    if (string.IsNullOrEmpty(isWithOutCnt))
                    {
                        if (string.IsNullOrEmpty(PingBiaoQingBiaoInfo))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // An empty reply is the only failure path that sets a message; the Content
                    // check above returns false silently.
                    _exceptionInfo = "ä¸‹è½½è¯„æ ‡é’æ ‡å¤±è´¥ï¼";
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // Exceptions are stored for the caller but, unlike the cost services, not logged.
                _exceptionInfo = e.ToString();
                return false;
            }
        }
    }
}
