/*
 * Reads the user's two account balances through GetUserArea using only the usertoken, and exposes
 * them as strings. Do returns true only when the reply is non-empty and holds both the
 * accountMoney and QBMoney keys. Any other outcome returns false, with a message or the exception
 * text in _exceptionInfo, and nothing is logged.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取用户资金
    /// </summary>
    public class Service_GetUserMoney : Service_Base
    {

        /// <summary>
        /// 用户Epoint余额
        /// </summary>
        private string _UserMoney;

        public string UserMoney
        {
            get { return _UserMoney; }
            private set { _UserMoney = value; }
        }

        /// <summary>
        /// 用户青标余额
        /// </summary>
        private string _QingBiaoMoney;

        public string QingBiaoMoney
        {
            get { return _QingBiaoMoney; }
            private set { _QingBiaoMoney = value; }
        }

        public Service_GetUserMoney(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // Convert.ToString turns a null token into an empty string instead of throwing,
                // but a missing usertoken key still throws.
                Dictionary<string, string> postArgs = new Dictionary<string, string>()
                {
                    {"usertoken",Convert.ToString(_arguments["usertoken"])}
                };

                Dictionary<string, object> dic = GetUserArea("GetQBUserMoney", "GetUserMoney", postArgs);
                if (dic.Count > 0)
                {
                    // The keys are read one after the other, so if QBMoney is missing, UserMoney
                    // is already set when false comes back.
                    UserMoney = dic["accountMoney"].ToString();
                    QingBiaoMoney = dic["QBMoney"].ToString();
                    return true;
                }
                else
                {
                    this._exceptionInfo = "服务器获取用户资金为空";
                    return false;
                }

            }
            catch (Exception e)
            {
                this._exceptionInfo = e.ToString();
                return false;
            }
        }
    }
}
