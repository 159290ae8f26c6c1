/*
 * Fetches the latest version number through GetUserArea and holds it for GetVersion. Do sends only
 * the usertoken. An empty reply is a failure, while an empty version string still counts as
 * success and leaves _version as it was. An inner try catches errors from the call and from
 * reading the reply, without logging. The outer catch, which also logs, therefore sees only errors
 * from building the post arguments.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取最新版本号
    /// </summary>
    public class Service_GetQBVersion : Service_Base
    {
        private string _version;
        public Service_GetQBVersion(Dictionary<string, object> arguments)
            : base(arguments)
        {
            // Starts empty, so GetVersion returns an empty string rather than null when no version
            // has been read.
            _version = "";
        }

        public string GetVersion()
        {
            return _version;
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> postArgs = new Dictionary<string, string>()
                {
                    {"usertoken",Convert.ToString(_arguments["usertoken"])}
                };
                try
                {
                    Dictionary<string, object> dic = GetUserArea("GetQingBiao", "GetLastQBVersionNumber", postArgs);


                    if (dic.Count > 0)
                    {
                        // A null value under "version" throws here, and the inner catch handles
                        // it.
                        if (String.IsNullOrEmpty(dic["version"].ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            _version = dic["version"].ToString();
                            return true;
                        }
                    }
                    else
                    {
                        this._exceptionInfo = "标书更新出错";
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    this._exceptionInfo = ex.ToString();
                    return false;
                }
            }
            catch (Exception e)
            {
                this._exceptionInfo = e.ToString();
                ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("Service_GetQBVersion" + "-" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }
    }
}
