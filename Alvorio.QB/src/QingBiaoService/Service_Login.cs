/*
 * Logs a user in by sending the entered user name and password, plus client details from
 * GlobalQingBiao.gInfo, through GetUserArea. It then copies the returned fields into loginEntity,
 * which callers read after Do returns for success, an error message or the user's details.
 */
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_Login : Service_Base
    {  
        public LoginEntity loginEntity { get; private set; }

        public Service_Login(Dictionary<string, object> arguments) : base(arguments)
        {
            loginEntity = new LoginEntity();
        }

        protected override bool Do()
        {
            base.Do();

            Dictionary<string, object> result = null;

            try
            {
                // Missing userName or password keys make the indexer throw, so the catch reports a
                // generic server error. macAddress is always sent empty while mac carries
                // gInfo.Mac.
                var sArgs = new Dictionary<string, string>()
                {
                    {"userName",Convert.ToString( _arguments["userName"])},
                    {"password",Convert.ToString( _arguments["password"])},
                    {"ip",GlobalQingBiao.gInfo.IP},
                    {"ipAreaName",GlobalQingBiao.gInfo.IPAreaName},
                    {"osVersion",GlobalQingBiao.gInfo.OSVersion},
                    {"softwareVersion",GlobalQingBiao.gInfo.SoftwareVersion},
                    {"macAddress",""},
                    {"mac",GlobalQingBiao.gInfo.Mac},
                };

                result = GetUserArea("qb_user", "QingBiao_UserLogin", sArgs);
                // An empty result with _exceptionInfo already set returns false without touching
                // loginEntity. Only an empty result with no recorded exception sets the fixed
                // login-failure message.
                if (result.Count <= 0)
                {
                    if (!string.IsNullOrEmpty(_exceptionInfo))
                    {
                        return false;
                    }

                    loginEntity.IfLoginSuccess = false;
                    loginEntity.ErrorMsg = "登录失败！";

                    return false;
                }

                // A missing UserGuid key or null value throws into the catch. An empty value
                // returns false with ErrorMsg left unset.
                if (string.IsNullOrEmpty(result["UserGuid"].ToString()))
                {
                    return false;
                }

                loginEntity.UserGuid = result["UserGuid"].ToString();
                // Falls back to the typed-in name when the reply has no UserName, and to an empty
                // HeadPicUrl.
                loginEntity.UserName = result.ContainsKey("UserName") ? result["UserName"].ToString() : Convert.ToString(_arguments["userName"]);
                loginEntity.HeadPicUrl = !result.ContainsKey("HeadPicUrl") ? "" : result["HeadPicUrl"].ToString();

                loginEntity.IfLoginSuccess = true;
                return true;
              
            }
            catch (Exception err)
            {
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles(string.Concat("【QingBiao Exception：】", err.Message, Environment.NewLine, err.StackTrace));

                loginEntity.IfLoginSuccess = false;

                // Both checks match the same connection-failure text, with and without a trailing
                // CRLF. Stripping both forms leaves only the surrounding text as the message
                // shown.
                if (err.Message.Contains("Hamster-CxnMgr-waitUntilOpen:CxnAllocator.get() returned null\r\n")
                    || err.Message.Contains("Hamster-CxnMgr-waitUntilOpen:CxnAllocator.get() returned null"))
                {
                    loginEntity.ErrorMsg = err.Message.Replace("Hamster-CxnMgr-waitUntilOpen:CxnAllocator.get() returned null\r\n", "").Replace("Hamster-CxnMgr-waitUntilOpen:CxnAllocator.get() returned null", "");
                }
                else
                {
                    loginEntity.ErrorMsg = "服务器异常，请联系管理员！";
                }


                return false;
            }
        }

    }
}
