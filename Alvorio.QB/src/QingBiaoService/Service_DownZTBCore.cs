/*
 * Downloads bid file and evaluation method data from the downztbcores endpoint and keeps it on the
 * instance. Do sends rqSize -1, adds withoutcnt when isWithOutCnt is set, passes both to
 * GetUserArea, and copies the ztbcorecolls and version entries into ZTBCoreInfo and
 * ZTBCoreVersion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 下载标段ZTBCore服务
    /// </summary>
    internal class Service_DownZTBCore : Service_Base
    {
        public string ZTBCoreInfo { get; set; }
        public string ZTBCoreVersion { get; set; }
        /// <summary>
        /// 是否联合工具上传使用
        /// </summary>
        public string isWithOutCnt { get; set; }
        public Service_DownZTBCore(Dictionary<string, object> arguments)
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
                /*下载投标文件、测评方法XML*/
                var strAreaUser = GetUserArea(_restUrl, "/service/client/downztbcores", para);
                if (strAreaUser.Count <= 0)
                {
                    _exceptionInfo = "获取投标文件数据出错！";
                    return false;
                }
                // A key whose value is null makes ToString throw here, and that run ends in the
                // catch block below.
                if (strAreaUser.ContainsKey("ztbcorecolls"))
                {
                    ZTBCoreInfo = strAreaUser["ztbcorecolls"].ToString();
                }

                if (strAreaUser.ContainsKey("version"))
                {
                    ZTBCoreVersion = strAreaUser["version"].ToString();
                }

                if (!string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(ZTBCoreInfo))
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, becomes the error message.
                _exceptionInfo = ex.ToString();
                return false;
            }
            return true;
        }

    }
}
