/*
 * Classifies a file by its content into one of the 清标文件类型 codes and reports the code as a decimal
 * string in ReturnInfo.msg. JudgeQBFile reads the first six bytes for the zlib and zip signature
 * tests and also loads the whole file through XmlHelper for the two XML tests. The first matching
 * test, in a fixed priority order, picks the code.
 */
using System;
using System.IO;
using System.Xml;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoHelper
{
	public class QBFileTypeHelper
	{
		/// <summary>
		/// The numeric values are what callers receive, as text, in msg.
		/// </summary>
		public enum 清标文件类型
		{
			其它类型文件 = 1,
			Zip文件 = 2,
			Zlip文件 = 3,
			xmlCjz文件 = 4,
			xmlZip文件 = 5
		}

		/// <summary>
		/// On success, msg holds the numeric 清标文件类型 code as attributeValue, not a message.
		/// </summary>
		public ReturnInfo JudgeQBFile(string filePath)
		{
			// isSuccess is cleared only when the file is missing or a check throws.
			var result = new ReturnInfo();
			result.isSuccess = true;
			if (!File.Exists(filePath))
			{
				result.isSuccess = false;
				result.msg = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25444);
				return result;
			}
			FileStream stream = null;
			byte[] buffer = null;
			try
			{
				stream = File.OpenRead(filePath);
				buffer = new byte[6];
				// Read may return fewer than six bytes, and unread slots stay 0.
				stream.Read(buffer, 0, 6);
				// All four checks run before any result is chosen, so an exception from any one of
				// them fails the whole call even if another check would have matched.
				var isXmlCjz = IsXmlCjz(filePath);
				var isXmlZip = IsXmlZip(filePath);
				var isZlib = IsZlibFile(buffer);
				var isZip = IsZipFile(buffer);
				// Priority runs from xmlCjz to xmlZip to zlib to zip to other. A buffer that
				// matches both the zlib and zip patterns is reported as zlib.
				if (isXmlCjz)
				{
					result.msg = Convert.ToString((int)清标文件类型.xmlCjz文件);
				}
				else if (isXmlZip)
				{
					result.msg = Convert.ToString((int)清标文件类型.xmlZip文件);
				}
				else if (isZlib)
				{
					result.msg = Convert.ToString((int)清标文件类型.Zlip文件);
				}
				else if (isZip)
				{
					result.msg = Convert.ToString((int)清标文件类型.Zip文件);
				}
				else
				{
					result.msg = Convert.ToString((int)清标文件类型.其它类型文件);
				}
			}
			catch (Exception exceptionToLog)
			{
				Log.Write2LogFiles(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25496) + exceptionToLog.Message + Environment.NewLine + exceptionToLog.StackTrace);
				result.isSuccess = false;
				result.msg = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25536);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			return result;
		}

		private bool IsXmlCjz(string filePath)
		{
			XmlNode xmlNode = null;
			string attributeValue = null;
			var xmlHelper = new XmlHelper(filePath);
			// A missing node or an empty attribute gives false rather than an error.
			xmlNode = xmlHelper.doc.SelectSingleNode(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25572));
			if (xmlNode == null)
			{
				return false;
			}
			attributeValue = ((XmlElement)xmlNode).GetAttribute(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25596));
			if (string.IsNullOrEmpty(attributeValue))
			{
				return false;
			}
			// Only the file's value is lowercased, so the match ignores case in the file alone.
			if (attributeValue.ToLower() == a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25616))
			{
				return true;
			}
			return false;
		}

		private bool IsXmlZip(string filePath)
		{
			XmlNode xmlNode = null;
			string attributeValue = null;
			var xmlHelper = new XmlHelper(filePath);
			xmlNode = xmlHelper.doc.SelectSingleNode(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25626));
			if (xmlNode == null)
			{
				return false;
			}
			attributeValue = ((XmlElement)xmlNode).GetAttribute(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25650));
			if (string.IsNullOrEmpty(attributeValue))
			{
				return false;
			}
			if (attributeValue.ToLower() == a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(25670))
			{
				return true;
			}
			return false;
		}

		public bool IsZlibFile(byte[] bts)
		{
			if (bts == null || bts.Length == 0)
			{
				return false;
			}
			// 120 is 0x78, and 156, 1 and 218 are 0x9C, 0x01 and 0xDA, the usual zlib header
			// pairs. Here they are looked for at offset 4. Indexes up to 5 need an array of at
			// least six bytes.
			if (bts[3] == 0 && bts[4] == 120)
			{
				return true;
			}
			if (bts[4] == 120 && (bts[5] == 156 || bts[5] == 1 || bts[5] == 218))
			{
				return true;
			}
			return false;
		}

		public bool IsZipFile(byte[] bts)
		{
			if (bts == null || bts.Length == 0)
			{
				return false;
			}
			// 80 and 75 are ASCII 'P' and 'K', the zip signature prefix. Only these two bytes are
			// checked.
			if (bts[0] != 80)
			{
				return false;
			}
			if (bts[1] != 75)
			{
				return false;
			}
			return true;
		}
	}
}
