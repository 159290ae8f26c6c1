/*
 * Wraps calls to remote QingBiao services behind plain synchronous methods. Each method builds a
 * dictionary of named parameters and passes it to a new service object. It then blocks on that
 * object's GetTask().Result and reads the outputs from properties of the same object. Failures
 * surface in four ways. Login returns an entity whose IfLoginSuccess is false. The two charging
 * methods log and return false. The query and download methods throw an Exception carrying
 * ExceptionInfo. The usage-logging methods return the bool as is. The class keeps no fields, so
 * calls share no state and may run in any order, and the calling thread waits for each remote call
 * to finish.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.QB.QingBiaoService;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.QB.QingBiaoEntity;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 小程序调用擎标系统接口的公共方法
    /// </summary>
    public class BridgeInvokeHel
    {
        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="loginID"></param>
        /// <param name="Pwd"></param>
        /// <returns></returns>
        public LoginEntity Login(string loginID, string Pwd, string IP, string IPAreaName, string OSVersion, string SoftWareVersion,
            string MAC)
        {
            // This entity is what the failure branch returns; the success branch discards it and
            // returns the service's own entity instead.
            LoginEntity loginEntity;
            loginEntity = new LoginEntity();
            // The dictionary keys are the names the service receives: loginID goes under
            // "userName" and Pwd under "password", and "Version" is always sent as an empty
            // string.
            Dictionary<string, object> paramsData = new Dictionary<string, object>() { 
                { "userName",loginID},
                {"password",Pwd},
                {"IP",IP},
                {"IPAreaName",IPAreaName},
                {"OSVersion",OSVersion},
                {"SoftWareVersion",SoftWareVersion},
                {"Version",""},
                {"MAC",MAC}
            };
            Service_Login service = new Service_Login(paramsData);
            // Reading Result waits for the task to finish; if the task itself faults, Result
            // throws rather than taking the false branch, so the exception reaches the caller.
            if (!service.GetTask().Result)
            {
                loginEntity.IfLoginSuccess = false;
                // On failure the service's loginEntity is still read for the message, so this
                // assumes the service sets it even when login fails.
                loginEntity.ErrorMsg = service.loginEntity.ErrorMsg;
            }
            else
            {
                // Whatever flag and message the service left on its entity are overwritten here
                // with success and an empty message.
                loginEntity = service.loginEntity;
                loginEntity.IfLoginSuccess = true;
                loginEntity.ErrorMsg = "";
            }
            return loginEntity;
        }


        /// <summary>
        /// 获取擎标账户拥有的擎币、系统币
        /// </summary>
        /// <param name="userGuid"></param>
        /// <returns></returns>
        public UserMoneyEntity GetUserMoney(string userGuid)
        {
            UserMoneyEntity resultEntity;
            // The user guid is sent under the key "usertoken", not under a guid key.
            Service_GetUserMoney service = new Service_GetUserMoney(new Dictionary<string, object>() { { "usertoken", userGuid } });
            if (!service.GetTask().Result)
            {
                // A failed call becomes a plain Exception carrying the service's ExceptionInfo
                // text, so callers must catch it to tell failure from a zero balance.
                throw new Exception(service.ExceptionInfo);
            }
            else
            {
                resultEntity = new UserMoneyEntity();
                resultEntity.UserMoney = service.UserMoney;
                resultEntity.QingBiaoMoney = service.QingBiaoMoney;
            }
            return resultEntity;
        }

        /// <summary>
        /// 获取擎标使用需消耗的擎币、系统币
        /// </summary>
        /// <param name="userGuid"></param>
        /// <returns></returns>
        public CostMoneyEntity GetHowQingBiaoCoin(string userGuid, string userType)
        {
            CostMoneyEntity resultEntity;
            // userGuid goes under "usertoken" and userType under "qtbid".
            Service_GetHowQingBiaoCoin service = new Service_GetHowQingBiaoCoin(
                new Dictionary<string, object>() { 
                    { "usertoken", userGuid },
                    { "qtbid", userType }
                });
            if (!service.GetTask().Result)
            {
                throw new Exception(service.ExceptionInfo);
            }
            else
            {
                resultEntity = new CostMoneyEntity();
                resultEntity.CostAlvorioMoney = service.CostAlvorioMoney;
                resultEntity.CostQingBiaoMoney = service.CostQingBiaoMoney;
            }
            return resultEntity;
        }

        /// <summary>
        /// 支付擎标版面收费
        /// </summary>
        /// <returns></returns>
        public bool CostVirtualMoney(string userGuid, string userType, string areaCode)
        {
            // The parameter names differ from the keys sent: userGuid is sent as "UserName" and
            // userType as "money".
            Service_CostVirtualMoney service = new Service_CostVirtualMoney(new Dictionary<string, object>() { 
                    { "UserName", userGuid },
                    { "money", userType },
                    { "AreaCode", areaCode }
                });

            // Unlike the query methods, a failed charge does not throw; it is logged and reported
            // as false, so callers must check the returned bool.
            if (service.GetTask().Result)
            {
                return true;
            }
            // InvokeCode 1 in the log text marks this method; CostQingBiaoMoney uses InvokeCode 2.
            Log.Write2LogFiles("BridgeInvokeHel中方法CostVirtualMoney抛异常 InvokeCode:1 Exception:" + service.ExceptionInfo + Environment.NewLine);
            return false;
        }

        /// <summary>
        /// 支付擎标库使用费
        /// </summary>
        /// <returns></returns>
        public bool CostQingBiaoMoney(string userGuid, string userType, string areaCode)
        {
            // userGuid is sent as "UserName" and userType as "coinNum".
            Service_CostQingBiaoCoin service = new Service_CostQingBiaoCoin(new Dictionary<string, object>() { 
                    { "UserName", userGuid },
                    { "coinNum", userType },
                    { "AreaCode", areaCode }
                });

            if (service.GetTask().Result)
            {
                return true;
            }
            // Same pattern as CostVirtualMoney: the failure is logged with InvokeCode 2 and false
            // is returned.
            Log.Write2LogFiles("BridgeInvokeHel中方法CostQingBiaoMoney抛异常 InvokeCode:2 Exception:" + service.ExceptionInfo + Environment.NewLine);
            return false;
        }


        /// <summary>
        /// 初始化框架系统
        /// </summary>
        public List<QingBiaoInfo> GetInitInfo()
        {
            // No parameters are sent; the service's QingBiaoInfos list is returned as is on
            // success.
            Service_InitInfo service = new Service_InitInfo(new Dictionary<string, object>());
            if (service.GetTask().Result)
            {
                return service.QingBiaoInfos;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 初始化框架系统
        /// </summary>
        public List<QingBiaoInfo> GetInitInfo2()
        {
            // Identical to GetInitInfo except that it uses Service_InitInfo2.
            Service_InitInfo2 service = new Service_InitInfo2(new Dictionary<string, object>());
            if (service.GetTask().Result)
            {
                return service.QingBiaoInfos;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }
        /// <summary>
        /// 下载擎标库
        /// </summary>
        /// <returns></returns>
        public List<DllInfo> DownQBDLL(string areaCode)
        {
            // areaCode is sent under "AreaCode"; on success the service's DllInfos list is
            // returned.
            Service_DownQB service = new Service_DownQB(new Dictionary<string, object>() { { "AreaCode", areaCode } });
            if (service.GetTask().Result)
            {
                return service.DllInfos;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 获取评标擎标库版本
        /// </summary>
        /// <returns></returns>
        public string GetPingBiaoQingBiaoVersion()
        {
            Service_DownPingBiaoQingBiao service = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
            // isWithOutCnt is set before GetTask so the request starts with it already set.
            service.isWithOutCnt = "";
            if (service.GetTask().Result)
            {
                return service.PingBiaoQingBiaoVersion;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }


        /// <summary>
        /// 获取评标擎标库
        /// </summary>
        /// <returns></returns>
        public string GetPingBiaoQingBiaoDll()
        {
            // Uses the same service type as GetPingBiaoQingBiaoVersion but returns
            // PingBiaoQingBiaoInfo. Fetching both the version and the library therefore makes two
            // separate remote calls.
            Service_DownPingBiaoQingBiao service = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
            service.isWithOutCnt = "";
            if (service.GetTask().Result)
            {
                return service.PingBiaoQingBiaoInfo;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 获取XSD库版本
        /// </summary>
        /// <returns></returns>
        public string GetXSDVersion()
        {
            // Same shape as the PingBiao pair: isWithOutCnt is set before the call, and XSDVersion
            // is returned on success.
            Service_DownXSD service = new Service_DownXSD(new Dictionary<string, object>());
            service.isWithOutCnt = "";
            if (service.GetTask().Result)
            {
                return service.XSDVersion;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 获取XSD库
        /// </summary>
        /// <returns></returns>
        public string GetXSDDll()
        {
            // A fresh Service_DownXSD is created, so this repeats the remote call made by
            // GetXSDVersion and reads XSDInfo instead.
            Service_DownXSD service = new Service_DownXSD(new Dictionary<string, object>());
            service.isWithOutCnt = "";
            if (service.GetTask().Result)
            {
                return service.XSDInfo;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 获取ZTBCore库版本
        /// </summary>
        /// <returns></returns>
        public string GetZtbcoreVersion()
        {
            // Same shape again, for ZTBCore: ZTBCoreVersion is returned on success.
            Service_DownZTBCore service = new Service_DownZTBCore(new Dictionary<string, object>());
            service.isWithOutCnt = "";
            if (service.GetTask().Result)
            {
                return service.ZTBCoreVersion;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 获取ZTBCore库
        /// </summary>
        /// <returns></returns>
        public string GetZtbcoreDll()
        {
            // A separate Service_DownZTBCore call whose ZTBCoreInfo is returned on success.
            Service_DownZTBCore service = new Service_DownZTBCore(new Dictionary<string, object>());
            service.isWithOutCnt = "";
            if (service.GetTask().Result)
            {
                return service.ZTBCoreInfo;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public string GetCurrentTimeStamp()
        {
            string result;
            Service_GetCurrentTimeStamp service = new Service_GetCurrentTimeStamp(new Dictionary<string, object>());
            // The local clock is used whenever GetTask reports true or the service's TimeStamp is
            // null or empty. The service's TimeStamp is returned only when GetTask reports false
            // and TimeStamp holds text.
            if (service.GetTask().Result || string.IsNullOrEmpty(service.TimeStamp))
            {
                // Elapsed time since the Unix epoch in UTC; for example, 1.5 seconds after the
                // epoch gives a TotalMilliseconds of 1500.
                TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // Convert.ToInt64 rounds the double to the nearest whole number rather than
                // truncating it, so 1500.6 becomes 1501 and the result string is "1501".
                long milliseconds = Convert.ToInt64(span.TotalMilliseconds);
                result = milliseconds.ToString();
            }
            else
            {
                result = service.TimeStamp;
            }
            return result;
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        public List<QuestionInfo> GetQuestionInfos(string userGuid)
        {
            // The guid is passed under the key "guid" the service reads. A failure is thrown
            // with the service's ExceptionInfo.
            Service_Question service = new Service_Question(new Dictionary<string, object>() { { "guid", userGuid } });
            // On success the service's QuestionInfos list is returned directly.
            if (service.GetTask().Result)
            {
                return service.QuestionInfos;
            }
            else
            {
                throw new Exception(service.ExceptionInfo);
            }
        }

        /// <summary>
        /// 记录擎标的使用次数
        /// </summary>
        public bool LogUseQingBiao(string userGuid, string areaCode, string dllVersion, string ip, string ipAreaName, string osVersion, string softWareVersion, string mac, string isAdvance)
        {
            // The keys "IP" (always empty) and "ip" (the caller's value) are distinct because the
            // dictionary compares keys case-sensitively. "framwork_version" is always sent as
            // empty.
            Service_UseQingBiao service = new Service_UseQingBiao(new Dictionary<string, object>() { 
                { "userGuid", userGuid },
                {"IP", ""},
                {"framwork_version", ""},
                {"areaCode", areaCode},
                {"dllVersion", dllVersion},
                {"ip", ip},
                {"ipAreaName", ipAreaName},
                {"osVersion", osVersion},
                {"softWareVersion", softWareVersion},
                {"isAdvance", isAdvance},
                {"mac",mac}
            });

            // The outcome is returned as is; a failure here is neither logged nor thrown.
            return service.GetTask().Result;
        }


        /// <summary>
        /// 记录投标段价值分析的使用次数
        /// </summary>
        public bool LogUseTBPriceCalc(string dllVersion)
        {
            // The area code comes from ZTBIntelligentEvaluationGlobalCache.Instance rather than a
            // parameter, so that cache must be populated first. "moudle" is always sent as "42".
            Service_UseQBForTBYS service = new Service_UseQBForTBYS(new Dictionary<string, object>() { 
                { "IP", ""},
                {"framwork_version", ""},
                {"areaCode", ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode},
                {"dllVersion", dllVersion},
                {"moudle", "42"}
            });

            return service.GetTask().Result;
        }


        /// <summary>
        /// 记录使用安标系统的次数
        /// </summary>
        public bool LogUseAnBiao(string areaCode, string dllVersion, string anBioaDllVersion,string projectType,string useType)
        {
            // Every argument is sent under a key of the same name, and "IP" is always sent as an
            // empty string.
            Service_UseAnBiao service = new Service_UseAnBiao(new Dictionary<string, object>() { 
                { "IP", ""},
                {"dllVersion",dllVersion},
                {"anBioaDllVersion", anBioaDllVersion},
                {"areaCode", areaCode},
                {"projectType", projectType},
                {"useType", useType}
            });

            // As with the other usage-logging methods, the bool is returned without logging or
            // throwing on failure.
            return service.GetTask().Result;
        }
    }
}
