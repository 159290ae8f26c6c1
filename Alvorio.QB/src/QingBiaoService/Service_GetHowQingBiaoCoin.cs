/*
 * Asks GetUserArea what downloading the bid document for one qtbid costs and what funds the
 * customer has, and keeps both values as strings. Do turns the qtbid and usertoken arguments into
 * post arguments and reads two keys from the returned dictionary. It reports the outcome as a bool
 * and leaves any failure text in _exceptionInfo.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取下载开标标书所需的金额及客户资金
    /// </summary>
    public class Service_GetHowQingBiaoCoin : Service_Base
    {


        private string _CostQingBiaoMoney;

        public string CostQingBiaoMoney
        {
            get { return _CostQingBiaoMoney; }
            private set { _CostQingBiaoMoney = value; }
        }

        private string _CostAlvorioMoney;

        public string CostAlvorioMoney
        {
            get { return _CostAlvorioMoney; }
            private set { _CostAlvorioMoney = value; }
        }

        public Service_GetHowQingBiaoCoin(Dictionary<string, object> arguments)
            : base(arguments)
        { }


        protected override bool Do()
        {
            try
            {
                // A missing argument key throws KeyNotFoundException, and a null usertoken throws
                // on ToString; both end in the catch below.
                Dictionary<string, string> postArgs = new Dictionary<string, string>()
                {
                    {"qtbid",Convert.ToString(_arguments["qtbid"])},
                    {"usertoken",_arguments["usertoken"].ToString()}
                };

                Dictionary<string, object> dic = GetUserArea("GetHowQingBiaoCoin", "GetHowQingBiaoCoin", postArgs);


                // An empty reply counts as failure. A non-empty reply must hold both keys, or the
                // lookup throws and the catch returns false.
                if (dic.Count > 0)
                {
                    CostQingBiaoMoney = dic["CostQingBiaoMoney"].ToString();
                    CostAlvorioMoney = dic["CostAlvorioMoney"].ToString();
                }
                else
                {
                    this._exceptionInfo = "获取我要下载开标标书所需的金额及客户资金为空";
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                this._exceptionInfo = e.ToString();
                ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("Service_GetHowQingBiaoCoin" + "-" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }
    }
}
