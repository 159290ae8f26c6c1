/*
 * Downloads text over HTTP, checks connectivity with a ping, and builds the list of updates that
 * apply to this install. GetUpdateList formats the configured list URL, fetches it through Get,
 * turns the XML body into CompleteInfo items with Serialize, then filters and sorts them against
 * UpConfig settings. None of these methods lets an exception escape: Get reports failure through
 * its out parameter, while the other two log through Log2 and return false or null.
 */
namespace DraleVik.Update.Bizlogic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;

    public class Http
    {
        /// <summary>
        /// Returns the whole response body decoded as UTF-8. If creating, sending or reading the
        /// request throws, it returns an empty string and sets Exception to a fixed message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Get(string url,out string Exception)
        {
            Exception = "";
            try
            {
                WebRequest request = WebRequest.Create(url);
                WebResponse response = request.GetResponse();

                System.IO.Stream stream = response.GetResponseStream();

                using (var reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch
            {
                Exception = "服务器连接失败,请联系技术支持!!";
                return "";
            }
        }

        /// <summary>
        /// Sends a single ping to a fixed public host and counts only IPStatus.Success as online. A
        /// timeout or an unreachable host gives false, and any exception is logged before returning
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckNetWork()
        {
            try
            {
               Ping ping = new Ping();
               PingReply reply = ping.Send("www.baidu.com");
               if (reply.Status == IPStatus.Success)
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
                Log2.InsertLog(e.ToString());
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<CompleteInfo> GetUpdateList()
        {
            // The list URL is a format string: {0} receives the encrypted current version and {1}
            // the encrypted MD5 of that version.
            var MD5Str = Crypt.Encrypt(Crypt.MD5(UpConfig.Instance.CurrentVersion));
            var CurrentVersion = Crypt.Encrypt(UpConfig.Instance.CurrentVersion);
            var url = UpConfig.Instance.UpdateListUrl;
            url = string.Format(url, CurrentVersion, MD5Str);
            string Exception = "";
            try
            {
                // When Get fails, it returns an empty string that cannot deserialize, so control
                // reaches the catch and null is returned. Example: with current 1.2 and entries
                // 1.1, 1.3 and 1.10 of the same area and type, the result is 1.10 then 1.3.
                List<CompleteInfo> infoList = new Serialize().DeserializeXmlString<List<CompleteInfo>>(Get(url, out Exception));
                // Version strings must parse as System.Version; one malformed entry throws and the
                // whole list becomes null. Ordering is by parsed version, so "1.10" sorts after "1.9".
                return (from t in infoList
                        where new Version(t.Version) > new Version(UpConfig.Instance.CurrentVersion) && t.AreaCode == UpConfig.Instance.AreaCode && t.SoftType == UpConfig.Instance.SoftType
                        orderby new Version(t.Version) descending
                        select t).ToList();
            }
            catch (Exception ex)
            {
                Log2.InsertLog("二二二二二二二二:" + ex.Message + System.Environment.NewLine + ex.StackTrace);
                return null;
            }
        }
    }
}
