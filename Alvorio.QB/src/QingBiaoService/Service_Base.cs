/*
 * Base for calls to a JSON web service. The constructor keeps the caller's arguments, reads the
 * service address from appSettings with a built-in fallback, and makes one UTF-8 WebClient.
 * GetTask runs the virtual Do on the thread pool; subclasses override Do and post through
 * GetUserArea, which catches every failure, records it in ExceptionInfo and returns an empty
 * dictionary. The one WebClient serves every call and does not allow two requests at once, so an
 * instance's calls must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 服务基类: 参数表交给子类的 Do，GetTask 在后台执行它。
    /// 服务器地址取自 appSettings 的 QBServiceUrl (默认 http://127.0.0.1:8731/qbservice)。
    /// </summary>
    public class Service_Base
    {
        protected Dictionary<string, object> _arguments;
        /// <summary>
        /// Null until a call fails and never cleared afterwards, so it can describe an earlier
        /// failure.
        /// </summary>
        protected string _exceptionInfo;
        protected string _restUrl;
        protected WebClient _client;

        /// <summary>
        /// 失败信息
        /// </summary>
        public string ExceptionInfo
        {
            get { return _exceptionInfo; }
        }

        public Service_Base(Dictionary<string, object> arguments)
        {
            _arguments = arguments;
            // The fallback applies only when the key is absent; an empty value is used as it is.
            _restUrl = ConfigurationManager.AppSettings["QBServiceUrl"] ?? "http://127.0.0.1:8731/qbservice";
            _client = new WebClient();
            _client.Encoding = Encoding.UTF8;
        }

        /// <summary>
        /// 在后台执行 Do
        /// </summary>
        public Task<bool> GetTask()
        {
            return Task.Factory.StartNew(() => Do());
        }

        /// <summary>
        /// 执行
        /// </summary>
        protected virtual bool Do()
        {
            return true;
        }

        /// <summary>
        /// 以 JSON 提交参数到 区域/方法 (area 为完整地址时, method 为其下的路径), 返回应答的 JSON 对象;
        /// 出错时记下异常信息, 返回空表
        /// </summary>
        protected Dictionary<string, object> GetUserArea(string area, string method, Dictionary<string, string> args)
        {
            try
            {
                // With area "qb_user" and method "QingBiao_UseQingBiao" the address is the base
                // plus "/qb_user/QingBiao_UseQingBiao"; an area starting with "http" is used as
                // the base and method is appended with no separator added.
                string url = area.StartsWith("http") ? area + method : _restUrl + "/" + area + "/" + method;
                _client.Headers[HttpRequestHeader.ContentType] = "application/json";
                string reply = _client.UploadString(url, JsonConvert.SerializeObject(args));
                // A JSON reply of null becomes an empty dictionary; a reply that is not a JSON
                // object throws and reaches the catch.
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(reply) ?? new Dictionary<string, object>();
            }
            catch (Exception ex)
            {
                // Network, HTTP status and parse errors all end here, so an empty result alone
                // cannot tell failure from an empty reply.
                _exceptionInfo = ex.ToString();
                return new Dictionary<string, object>();
            }
        }
    }
}
