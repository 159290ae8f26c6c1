/*
 * Encrypts strings into Base64 ciphertext and decrypts them back with Rijndael, using a key and IV
 * held as text properties. Key and IV are re-encoded as UTF-8 on every call, so a change to either
 * property takes effect on the next call. The two-argument overloads wrap the one-argument methods
 * and only choose between null and an empty string on failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Alvorio.QB.QingBiaoCommon
{
    public class AES
    {
        private string m_key;

        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        private string m_IV;

        public string IV
        {
            get { return m_IV; }
            set { m_IV = value; }
        }

        /// <summary>
        /// AES 加密
        /// 加密时使用的是CBC模式，使用的填充方案是PKCS7
        /// </summary>
        /// <param name="plainStr">明文字符串</param>
        /// <returns>密文(base64格式)</returns>
        public string AESEncrypt(string plainStr)
        {
            // These conversions run outside the try block, so a null Key, IV or plainStr throws
            // here. The key must be 16, 24 or 32 UTF-8 bytes (not characters) and the IV 16 bytes.
            // Any other length makes creating the encryptor throw inside the try, so the method
            // returns null.
            byte[] key = System.Text.Encoding.UTF8.GetBytes(Key);
            byte[] iv = System.Text.Encoding.UTF8.GetBytes(IV);
            byte[] plainBytes = System.Text.Encoding.UTF8.GetBytes(plainStr);

            string result = null;
            try
            {
                // By default Rijndael.Create uses a 128-bit block with CBC mode and PKCS7 padding.
                using (Rijndael rijndael = Rijndael.Create())
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                            // This writes the final padded block, and it must run before ToArray
                            // or the last block is lost. A 5-byte input pads to 16 bytes, which
                            // become 24 Base64 characters.
                            cryptoStream.FlushFinalBlock();
                            result = Convert.ToBase64String(memoryStream.ToArray());
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="plainStr">明文</param>
        /// <param name="returnNull">
        /// 处理失败时返回null(true)或者空字符串(false)
        /// </param>
        /// <returns>密文(base64格式)</returns>
        public string AESEncrypt(string plainStr, bool returnNull)
        {
            string result = AESEncrypt(plainStr);
            if (returnNull)
            {
                return result;
            }
            // Only the null from a failure is replaced. An empty plaintext still encrypts to one
            // full padding block.
            return result == null ? string.Empty : result;
        }

        /// <summary>
        /// AES 解密
        /// 解密时使用的是CBC模式，使用的填充方案是PKCS7
        /// </summary>
        /// <param name="encryptStr">密文字符串(base64格式)</param>
        /// <returns>解密后的明文</returns>
        public string AESDecrypt(string encryptStr)
        {
            byte[] key = System.Text.Encoding.UTF8.GetBytes(Key);
            byte[] iv = System.Text.Encoding.UTF8.GetBytes(IV);
            string result = null;
            try
            {
                // Invalid Base64 throws inside the try, so it returns null in the same way as a
                // padding error from a mismatched key.
                byte[] encryptBytes = Convert.FromBase64String(encryptStr);
                using (Rijndael rijndael = Rijndael.Create())
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(encryptBytes, 0, encryptBytes.Length);
                            cryptoStream.FlushFinalBlock();
                            // The plaintext must have been encoded as UTF-8 before encryption to
                            // come back unchanged.
                            result = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="encryptStr">密文(base64格式)</param>
        /// <param name="returnNull">
        /// 处理失败时返回null(true)或者空字符串(false)
        /// </param>
        /// <returns>解密后的明文</returns>
        public string AESDecrypt(string encryptStr, bool returnNull)
        {
            string result = AESDecrypt(encryptStr);
            if (returnNull)
            {
                return result;
            }
            return result == null ? string.Empty : result;
        }

        public AES()
        {
            // These defaults stay in use until a caller sets Key or IV.
            this.m_key = "<AES-KEY-16-CHR>";
            this.m_IV = "<AES-IV-16-CHRS>";
        }
    }
}
