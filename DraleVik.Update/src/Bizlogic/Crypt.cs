/*
 * Triple DES helpers in ECB mode with PKCS7 padding. Strings are encrypted from UTF-8 into
 * URL-encoded Base64 and decrypted from plain Base64 back to UTF-8 text. The one-argument Encrypt
 * and Decrypt supply a built-in key and turn null or empty input into an empty string. CheckMd5
 * combines that Decrypt with MD5 to compare a string against an encrypted lowercase-hex hash.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace DraleVik.Update.Bizlogic
{
    public class Crypt
    {
        public static string Encrypt(byte[] key, string strData)
        {
            MemoryStream stream = null;
            TripleDESCryptoServiceProvider provider = null;
            CryptoStream cryptoStream = null;
            byte[] output = null;
            string result;
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(strData);
                provider = new TripleDESCryptoServiceProvider();
                // ECB uses no IV, which is why null is passed to CreateEncryptor below.
                provider.Mode = System.Security.Cryptography.CipherMode.ECB;
                provider.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                stream = new MemoryStream();
                cryptoStream = new CryptoStream(stream, provider.CreateEncryptor(key, null), CryptoStreamMode.Write);
                cryptoStream.Write(bytes, 0, bytes.Length);
                // FlushFinalBlock writes the padded last block before the stream is read; a
                // 10-byte input becomes 16 bytes of ciphertext, or 24 Base64 characters.
                cryptoStream.FlushFinalBlock();
                output = stream.ToArray();
                cryptoStream.Close();
                stream.Close();
                // UrlEncode escapes the Base64 '+', '/' and '=' so the text can sit in a query
                // string, as GetUpdateList uses it.
                result = HttpUtility.UrlEncode(Convert.ToBase64String(output));
            }
            catch (CryptographicException exception)
            {
                // Only CryptographicException becomes null here; a null strData throws from
                // GetBytes and reaches the caller.
                Console.WriteLine("加密数据异常:{0}", exception.Message);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Same steps and same result as Encrypt(byte[], string).
        /// </summary>
        public static string Encrypt1(byte[] key, string strData)
        {
            MemoryStream stream = null;
            TripleDESCryptoServiceProvider provider = null;
            CryptoStream cryptoStream = null;
            byte[] output = null;
            string result;
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(strData);
                provider = new TripleDESCryptoServiceProvider();
                provider.Mode = System.Security.Cryptography.CipherMode.ECB;
                provider.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                stream = new MemoryStream();
                cryptoStream = new CryptoStream(stream, provider.CreateEncryptor(key, null), CryptoStreamMode.Write);
                cryptoStream.Write(bytes, 0, bytes.Length);
                cryptoStream.FlushFinalBlock();
                output = stream.ToArray();
                cryptoStream.Close();
                stream.Close();
                result = HttpUtility.UrlEncode(Convert.ToBase64String(output));
            }
            catch (CryptographicException exception)
            {
                Console.WriteLine("加密数据异常:{0}", exception.Message);
                result = null;
            }
            return result;
        }

        public static string Decrypt(byte[] key, string strData)
        {
            MemoryStream stream = null;
            TripleDESCryptoServiceProvider provider = null;
            CryptoStream cryptoStream = null;
            byte[] output = null;
            string result;
            try
            {
                // Input is read as plain Base64, not URL-encoded text; a malformed string throws
                // FormatException, which the catch does not handle.
                byte[] buffer = Convert.FromBase64String(strData);
                provider = new TripleDESCryptoServiceProvider();
                provider.Mode = System.Security.Cryptography.CipherMode.ECB;
                provider.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                stream = new MemoryStream(buffer);
                // The ciphertext length is at least the length of the text left once padding is
                // removed, so the buffer is large enough.
                output = new byte[buffer.Length];
                cryptoStream = new CryptoStream(stream, provider.CreateDecryptor(key, null), CryptoStreamMode.Read);
                cryptoStream.Read(output, 0, output.Length);
                // The unfilled tail of the buffer stays zero and TrimEnd('\0') removes it: 16
                // ciphertext bytes holding 10 text bytes leave 6 zeros to trim.
                result = Encoding.UTF8.GetString(output).TrimEnd(new char[1]);
            }
            catch (CryptographicException exception)
            {
                Console.WriteLine("解密数据异常:{0}", exception.Message);
                result = null;
            }
            return result;
        }

        public static string Encrypt(string SourceData)
        {
            // Null or empty input gives "", unlike the keyed overload, which returns null on a
            // crypto error.
            if (string.IsNullOrEmpty(SourceData))
            {
                return "";
            }
            return Encrypt(Convert.FromBase64String("QyV1YsEL0s5Sts2TXeyPGSHX"), SourceData);
        }

        public static string Decrypt(string SourceData)
        {
            if (string.IsNullOrEmpty(SourceData))
            {
                return "";
            }
            return Decrypt(Convert.FromBase64String("QyV1YsEL0s5Sts2TXeyPGSHX"), SourceData);
        }

        public static void FormatParams(ref string list)
        {
            list = Decrypt(Encoding.UTF8.GetBytes("QyV1YsEL0s5Sts2TXeyPGSHX"), list.ToString());
        }

        /// <summary>
        /// 判断MD5是否一致（MD5 由小写字母和数字组成）
        /// </summary>
        public static bool CheckMd5(string str, string value)
        {
            // A value that fails decryption becomes null, so the comparison below yields false.
            value = Decrypt(value);
            str = MD5(str);
            // The comparison is ordinal and case-sensitive, so the decrypted hash must be
            // lowercase hex to match.
            return str == value;
        }
        /// <summary>
        /// 计算字符串MD5值，返回MD5值
        /// </summary>
        /// <param name="str">值</param>
        public static string MD5(string str)
        {
            var md5 = System.Security.Cryptography.CryptoConfig.CreateFromName("MD5") as System.Security.Cryptography.MD5;
            byte[] bs = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            // 16 is only the starting capacity: the 16 hash bytes give 32 characters, with byte
            // 0x0A appended as "0a".
            StringBuilder sb = new StringBuilder(16);
            for (int i = 0; i < bs.Length; i++)
            {
                sb.Append(bs[i].ToString("x2", System.Globalization.CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

    }

}
