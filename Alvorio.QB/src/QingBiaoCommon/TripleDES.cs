/*
 * Encrypts bytes with Triple DES in ECB mode with PKCS7 padding and returns Base64 text. GetSK192
 * supplies a key made from the UTF-8 bytes of a constant string, for callers to pass to
 * DES3Encrypt.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 3DES 加密（ECB，PKCS7），密文为 Base64
    /// </summary>
    public class TripleDES
    {
        /// <summary>
        /// 192 位的共享密钥
        /// </summary>
        public static byte[] GetSK192()
        {
            return Encoding.UTF8.GetBytes("<TRIPLEDES-KEY-24-CHARS>");
        }

        /// <summary>
        /// 用 key 加密 data
        /// </summary>
        public static string DES3Encrypt(byte[] data, byte[] key)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            {
                // The key must be 16 or 24 bytes long, or this setter throws
                // CryptographicException.
                des.Key = key;
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform transform = des.CreateEncryptor())
                {
                    // PKCS7 always adds 1 to 8 bytes. For example, 5 input bytes give 8 ciphertext
                    // bytes (12 Base64 characters), and 8 input bytes give 16 (24 characters).
                    return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
