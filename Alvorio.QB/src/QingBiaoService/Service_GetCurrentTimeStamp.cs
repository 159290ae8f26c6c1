/*
 * Asks the service for its current version with one request to getcurrentversion and stores the
 * raw response text in TimeStamp. Unlike the download services, Do calls _client directly rather
 * than through GetUserArea.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取文件当前版本服务
    /// </summary>
    public class Service_GetCurrentTimeStamp : Service_Base
    {
        public string TimeStamp { get; private set; }
        public Service_GetCurrentTimeStamp(Dictionary<string, object> arguments)
            : base(arguments)
        {

        }

        protected override bool Do()
        {
            try
            {

                var tmpJsonStr = _client.UploadString(_restUrl + "/service/client/getcurrentversion", "post");
                // _client is disposed and set to null right after its single request, so this
                // instance does not reuse it.
                _client.Dispose();
                _client = null;
                // A null or empty response is treated as failure.
                if (string.IsNullOrEmpty(tmpJsonStr))
                {
                    _exceptionInfo = "获取当前版本号出错！";
                    return false;
                }
                TimeStamp = tmpJsonStr;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
            return false;
            
        }


    }
}
