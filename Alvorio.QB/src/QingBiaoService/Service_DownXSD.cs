/*
 * Fetches the referenced XSD data from the downxsds endpoint the same way: Do sends rqSize -1 plus
 * withoutcnt when isWithOutCnt is set, then stores the xsds and version entries of the reply in
 * XSDInfo and XSDVersion. Success or failure is the return value of Do, with any message left in
 * _exceptionInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 下载标段XSD服务
    /// </summary>
    public class Service_DownXSD : Service_Base
    {
        public string XSDInfo { get; set; }
        public string XSDVersion { get; set; }
        /// <summary>
        /// 是否联合工具上传使用
        /// </summary>
        public string isWithOutCnt { get; set; }
        public Service_DownXSD(Dictionary<string, object> arguments)
            : base(arguments)
        {

        }

        protected override bool Do()
        {
            try
            {
                //参数集
                var para = new Dictionary<string, string> {{"rqSize", "-1"}};
                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    para.Add("withoutcnt", isWithOutCnt);
                }
                /*下载引用，XSD文件*/
                var strAreaUser = GetUserArea(_restUrl, "/service/client/downxsds", para);
                // An empty dictionary is treated as a failed download and gets a fixed error
                // message.
                if (strAreaUser.Count <= 0)
                {
                    _exceptionInfo = "获取引用XSD数据出错！";
                    return false;
                }
                if (strAreaUser.ContainsKey("xsds"))
                {
                    XSDInfo = strAreaUser["xsds"].ToString();
                }

                if (strAreaUser.ContainsKey("version"))
                {
                    XSDVersion = strAreaUser["version"].ToString();
                }

                // Without withoutcnt, success is reported even if XSDInfo is still null because
                // the reply had no xsds entry.
                if (!string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(XSDInfo))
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
