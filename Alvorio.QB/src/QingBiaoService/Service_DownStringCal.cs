/*
 * Downloads dynamic component data from the service's downstringcals endpoint and keeps it, with
 * its version, on the instance. Do builds the request parameters, calls GetUserArea, then copies
 * the stringcals and version entries of the returned dictionary into StringCalInfo and
 * StringCalVersion. A false result means failure, with the reason in _exceptionInfo where one is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 下载动态构件JSON串服务
    /// </summary>
    public class Service_DownStringCal : Service_Base
    {
        public string StringCalInfo { get; set; }
        public string StringCalVersion { get; set; }
        /// <summary>
        /// 是否联合工具上传使用
        /// </summary>
        public string isWithOutCnt { get; set; }
        public Service_DownStringCal(Dictionary<string, object> arguments)
            : base(arguments)
        {

        }

        protected override bool Do()
        {
            try
            {
                //参数集
                var para = new Dictionary<string, string> {{"rqSize", "-1"}};
                // isWithOutCnt must be set before Do runs; when it is null or empty, no withoutcnt
                // parameter is sent.
                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    para.Add("withoutcnt", isWithOutCnt); 
                }
                /*下载StringCal*/
                var strAreaUser = GetUserArea(_restUrl, "/service/client/downstringcals", para);
                if (strAreaUser.Count <= 0)
                {
                    _exceptionInfo = "获取动态构件数据出错！";
                    return false;
                }
                if (strAreaUser.ContainsKey("stringcals"))
                {
                    StringCalInfo = strAreaUser["stringcals"].ToString();
                }

                if (strAreaUser.ContainsKey("version"))
                {
                    StringCalVersion = strAreaUser["version"].ToString();
                }

                // A missing or empty stringcals entry counts as failure only when withoutcnt was
                // sent, and this path writes no message to _exceptionInfo.
                if (!string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(StringCalInfo))
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
            return true;
        }

    }
}
