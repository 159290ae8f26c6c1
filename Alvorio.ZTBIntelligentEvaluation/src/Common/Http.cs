using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// Web service calls. A relative address is taken from BaseUrl, set from the setting
    /// ZTBServiceUrl (default http://127.0.0.1:8731/).
    /// </summary>
    public class Http
    {
        public static string BaseUrl = ConfigurationManager.AppSettings["ZTBServiceUrl"] ?? "http://127.0.0.1:8731/";

        /// <summary>
        /// POSTs body as UTF-8; the third argument is the content type, or else the method name
        /// sent as the "method" query value of a JSON call.
        /// </summary>
        public string Post(string url, string body, string contentTypeOrMethod)
        {
            string address = new Uri(new Uri(BaseUrl), url).ToString();
            string contentType = contentTypeOrMethod;
            if (contentTypeOrMethod.IndexOf('/') < 0)
            {
                address += (address.Contains("?") ? "&" : "?") + "method=" + Uri.EscapeDataString(contentTypeOrMethod);
                contentType = "application/json";
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
            request.Method = "POST";
            request.ContentType = contentType + "; charset=utf-8";
            byte[] data = Encoding.UTF8.GetBytes(body);
            using (Stream s = request.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
