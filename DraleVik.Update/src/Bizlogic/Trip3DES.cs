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
			mCSP.Key = Convert.FromBase64String(sKey);
			mCSP.IV = Convert.FromBase64String("qcDY61+aPLw=");
			mCSP.Mode = CipherMode.ECB;
			mCSP.Padding = PaddingMode.PKCS7;
			ICryptoTransform transform = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);
			byte[] array2 = Convert.FromBase64String(Value);
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
			cryptoStream.Write(array2, 0, array2.Length);
			cryptoStream.FlushFinalBlock();
			cryptoStream.Close();
			return Encoding.UTF8.GetString(memoryStream.ToArray());
		}

		public string EncryptString(string Value, string Key)
		{
			sKey = GetMD5_Str(Key);
			mCSP.Key = Convert.FromBase64String(sKey);
			mCSP.IV = Convert.FromBase64String("qcDY61+aPLw=");
			mCSP.Mode = CipherMode.ECB;
			mCSP.Padding = PaddingMode.PKCS7;
			ICryptoTransform transform = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);
			byte[] array2 = Encoding.UTF8.GetBytes(Value);
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
			cryptoStream.Write(array2, 0, array2.Length);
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
			MD5 mD = MD5.Create();
			byte[] array = Encoding.UTF8.GetBytes((string)str);
			byte[] array2 = mD.ComputeHash(array);
			StringBuilder stringBuilder = new StringBuilder();
			byte[] array3 = array2;
			for (int num = 0; num < array3.Length; num++)
			{
				byte b = array3[num];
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
