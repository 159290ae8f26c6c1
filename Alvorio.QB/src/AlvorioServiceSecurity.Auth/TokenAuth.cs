/*
 * Builds an access token by HMAC-signing a Unix-seconds deadline and joining the key, signature
 * and deadline with colons.
 */
using System;
using System.Text;
using AlvorioServiceSecurity.Util;

namespace AlvorioServiceSecurity.Auth
{
    /// <summary>
    /// 令牌: AppKey:签名:到期时间, 到期时间为 Unix 秒, 签名与到期时间为 URL 安全的 Base64
    /// </summary>
    public class TokenAuth
    {
        public static string CreateToken(Mac mac, long expireSeconds)
        {
            // For example, now 1,000 and expireSeconds 3,600 give a deadline of 4,600, which is
            // signed as the UTF-8 digits "4600".
            long deadline = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds + expireSeconds;
            byte[] data = Encoding.UTF8.GetBytes(deadline.ToString());
            return mac.AccessKey + ":" + UrlSafeBase64(mac.Sign(data)) + ":" + UrlSafeBase64(data);
        }

        private static string UrlSafeBase64(byte[] data)
        {
            // Only + and / are swapped, and the '=' padding stays.
            return Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_');
        }
    }
}
