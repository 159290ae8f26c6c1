/*
 * Loads a list of QingBiaoInfo entries by calling GetUserArea and deserializing the JSON text
 * under the Infos key with Json.NET. Do resets the list before the call, so after a failed call
 * QingBiaoInfos holds an empty list, not an earlier result.
 */
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_InitInfo : Service_Base
    {
        public List<Alvorio.ZTBIntelligentEvaluation.Entity.QingBiaoInfo> _qingbiaoInfos;


        public List<Alvorio.ZTBIntelligentEvaluation.Entity.QingBiaoInfo> QingBiaoInfos
        {
            get
            {
                return _qingbiaoInfos;
            }
        }

        /// <summary>
        /// Do never reads _arguments, so this constructor, which passes null to the base, is enough
        /// for this service.
        /// </summary>
        public Service_InitInfo()
            : base(null)
        {

        }
        public Service_InitInfo(Dictionary<string, object> arguments)
            : base(arguments)
        { }


        protected override bool Do()
        {
            _qingbiaoInfos = new List<QingBiaoInfo>();
            try
            {
                Dictionary<string, string> postArgs = new Dictionary<string, string>()
                {
                    {"param", "value"}
                };

                Dictionary<string, object> dic = GetUserArea("GetQingBiao", "GetQBUserInfo", postArgs);



                if (dic.Count > 0)
                {
                     // If the text is the JSON literal null, deserialization yields null, and the
                     // Count check below then throws into the catch.
                     _qingbiaoInfos = JsonConvert.DeserializeObject<List<QingBiaoInfo>>(dic["Infos"].ToString());
                }
                else
                {
                    this._exceptionInfo = "服务器异常";
                    return false;
                }
                // An empty list also returns false, but with no message placed in _exceptionInfo.
                if (_qingbiaoInfos.Count > 0)
                {
                    return true;

                }
                else
                {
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
