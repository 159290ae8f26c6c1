/*
 * Holds an access key and secret bytes, and signs data with HMAC-SHA1 keyed by the secret.
 */
using System.Security.Cryptography;

namespace AlvorioServiceSecurity.Util
{
    /// <summary>
    /// 应用的密钥对: AppKey 与签名用的 AppSecret
    /// </summary>
    public class Mac
    {
        public string AccessKey { get; private set; }

        public byte[] SecretKey { get; private set; }

        public Mac(string accessKey, byte[] secretKey)
        {
            AccessKey = accessKey;
            // The array reference is stored as passed, so if the caller later changes the array,
            // the signatures change too.
            SecretKey = secretKey;
        }

        /// <summary>
        /// HMAC-SHA1 签名
        /// </summary>
        public byte[] Sign(byte[] data)
        {
            // A new HMAC is created for each call and disposed afterwards. The digest is always 20
            // bytes.
            using (HMACSHA1 hmac = new HMACSHA1(SecretKey))
            {
                return hmac.ComputeHash(data);
            }
        }
    }
}
