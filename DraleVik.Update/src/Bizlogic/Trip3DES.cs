/*
 * Encrypts and decrypts strings with Triple DES in ECB mode with PKCS7 padding, returning
 * ciphertext as Base64 and plaintext as UTF-8 text. Both directions derive the key from a
 * passphrase through GetMD5_Str and reconfigure the one shared provider on every call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DraleVik.Update.Bizlogic
{
	public class Trip3DES
	{
		private const string sIV = "qcDY61+aPLw=";

		private SymmetricAlgorithm mCSP;

		private string sKey;

		public string DecryptString(string Value, string Key)
		{
			sKey = GetMD5_Str(Key);
			// The 32-character uppercase hex MD5 digest is read as Base64, so its 32 characters
			// decode to 24 bytes, a three-key Triple DES length.
			mCSP.Key = Convert.FromBase64String(sKey);
			mCSP.IV = Convert.FromBase64String(sIV);
			mCSP.Mode = CipherMode.ECB;
			mCSP.Padding = PaddingMode.PKCS7;
			ICryptoTransform transform = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);
			// Value must be Base64, or a FormatException is thrown before any decryption starts.
			byte[] input = Convert.FromBase64String(Value);
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
			cryptoStream.Write(input, 0, input.Length);
			// FlushFinalBlock processes the last block and strips the PKCS7 padding; without it
			// the final bytes would stay buffered and be missing from the output.
			cryptoStream.FlushFinalBlock();
			cryptoStream.Close();
			return Encoding.UTF8.GetString(memoryStream.ToArray());
		}

		public string EncryptString(string Value, string Key)
		{
			sKey = GetMD5_Str(Key);
			mCSP.Key = Convert.FromBase64String(sKey);
			mCSP.IV = Convert.FromBase64String(sIV);
			mCSP.Mode = CipherMode.ECB;
			mCSP.Padding = PaddingMode.PKCS7;
			ICryptoTransform transform = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);
			byte[] input = Encoding.UTF8.GetBytes(Value);
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
			cryptoStream.Write(input, 0, input.Length);
			cryptoStream.FlushFinalBlock();
			cryptoStream.Close();
			return Convert.ToBase64String(memoryStream.ToArray());
		}

		public string DecryptString4One(string Value)
		{
			return DecryptString(Value, "BEUSHWD");
		}

		public string EncryptString4One(string Value)
		{
			return EncryptString(Value, "ZTSXKKYY");
		}

		private static string GetMD5_Str(object str)
		{
			MD5 md5 = MD5.Create();
			byte[] bytes = Encoding.UTF8.GetBytes((string)str);
			byte[] hash = md5.ComputeHash(bytes);
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				byte b = hash[i];
				// X2 gives two uppercase hex digits per byte, so the 16 hash bytes yield 32
				// characters.
				stringBuilder.Append(b.ToString("X2"));
			}
			return stringBuilder.ToString();
		}

		public Trip3DES()
		{
			mCSP = new TripleDESCryptoServiceProvider();
			sKey = "";
		}
	}
}
