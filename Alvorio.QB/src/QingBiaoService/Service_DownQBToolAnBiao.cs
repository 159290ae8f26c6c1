/*
 * Requests settings from "anBiaoSetting"/"getConifg" through GetUserArea, sending a fixed userName
 * and the caller's AreaCode. It copies the reply's Content and apptype values into AnBiaoInfo and
 * AnBiaoVersion, which callers read after Do returns. If isWithOutCnt is set first, it is
 * forwarded to the service, and Do no longer requires Content to succeed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// ä¸‹è½½æ‰˜ç®¡å¯†é’¥
    /// </summary>
    public class Service_DownQBToolAnBiao : Service_Base
    {
        /// <summary>
        /// Assigned only when the reply contains Content, so an earlier value survives a reply
        /// without it.
        /// </summary>
        private string _anBiaoInfo;

        /// <summary>
        /// ä¸‹è½½å¯†é’¥
        /// </summary>
        public string AnBiaoInfo
        {
            get { return _anBiaoInfo; }
            set { _anBiaoInfo = value; }
        }

        private string _anBiaoVersion;

        /// <summary>
        /// AnBiaoVersion
        /// </summary>
        public string AnBiaoVersion
        {
            get { return _anBiaoVersion; }
            set { _anBiaoVersion = value; }
        }

        /// <summary>
        /// Set before calling Do. Any non-empty value is added to the request and waives the
        /// Content requirement.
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
        /// ä¸‹è½½æ‰˜ç®¡å¯†é’¥
        /// </summary>
        /// <param name="arguments"></param>
        public Service_DownQBToolAnBiao(Dictionary<string, object> arguments)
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
                // A missing AreaCode key throws KeyNotFoundException and ends in the catch, while
                // a null value becomes an empty string.
                Dictionary<string, string> inputParam = new Dictionary<string, string>
                {
                   {"userName","Master"},
                   {"AreaCode",Convert.ToString(_arguments["AreaCode"])},
                };

                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    inputParam.Add("isWithOutCnt", isWithOutCnt);
                }

                var getArea = GetUserArea("anBiaoSetting", "getConifg", inputParam);

                if (getArea.Count > 0)
                {
                    if (getArea.ContainsKey("Content"))
                    {
                        AnBiaoInfo = getArea["Content"].ToString();
                    }

                    if (getArea.ContainsKey("apptype"))
                    {
                        AnBiaoVersion = getArea["apptype"].ToString();
                    }

                    // Example: with isWithOutCnt null, a fresh instance and a reply holding only
                    // apptype "2" returns false. With isWithOutCnt "1" the same reply returns true
                    // and sets AnBiaoVersion to "2".
                    if (string.IsNullOrEmpty(isWithOutCnt))
                    {
                        if (string.IsNullOrEmpty(AnBiaoInfo))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // Only the empty-reply path sets a message; a missing Content returns false
                    // with _exceptionInfo untouched.
                    _exceptionInfo = "ä¸‹è½½æ‰˜ç®¡å¯†é’¥å¤±è´¥ï¼";
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // The exception text is kept for the caller but not written to the log.
                _exceptionInfo = e.ToString();
                return false;
            }
        }
    }
}
