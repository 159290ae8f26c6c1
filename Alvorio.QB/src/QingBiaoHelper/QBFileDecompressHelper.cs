using Alvorio.KF11b.Bizlogic.Util;
using Log = Alvorio.ZTBIntelligentEvaluation.Common.Log;
using Alvorio.ZTBIntelligentEvaluation.Common;
using DelSole.DotZLibCompressor;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Alvorio.QB.QingBiaoHelper
{
	/// <summary>
	/// Unpacks the packaged forms of bill-of-quantities and bid files into working files; every
	/// failure path yields an empty string or empty dictionary rather than an exception, except
	/// FileDecode.
	/// </summary>
	public class QBFileDecompressHelper
	{
		/// <summary>
		/// Unknown file types fall through unchanged, so callers always receive a path to read,
		/// even if it is the original file.
		/// </summary>
		public string GetDecompressFilePath(string fileType, string tmpQDFile, string unZipPath, string decompressedPath)
		{
			string result = null;
			Dictionary<string, string> filePathList = null;
			if (fileType == Convert.ToString((int)QBFileTypeHelper.清标文件类型.xmlCjz文件))
			{
				result = this.XMLCjzDecompress(tmpQDFile, decompressedPath);
			}
			else if (fileType == Convert.ToString((int)QBFileTypeHelper.清标文件类型.xmlZip文件))
			{
				filePathList = this.XMLZipDecompress(tmpQDFile);
				// The zip case returns several files, so they are flattened into one string of
				// "key@$@value$THETA$" pairs for the caller to split again.
				result = this.MergeDicQD(filePathList);
			}
			else if (fileType == Convert.ToString((int)QBFileTypeHelper.清标文件类型.Zlip文件))
			{
				result = this.ZlibDecompress(tmpQDFile, decompressedPath);
			}
			else if (fileType == Convert.ToString((int)QBFileTypeHelper.清标文件类型.Zip文件))
			{
				result = this.ZipDecompress(tmpQDFile, unZipPath);
			}
			else
			{
				result = tmpQDFile;
			}
			return result;
		}

		private string XMLCjzDecompress(string tmpQDFile, string decompressedPath)
		{
			string result;
			try
			{
				XmlHelper xmlHelper = new XmlHelper(tmpQDFile);
				XmlNode xmlNode = xmlHelper.doc.SelectSingleNode("//QingBiao");
				if (xmlNode != null)
				{
					XmlElement xmlElement = (XmlElement)xmlNode;
					string attribute = xmlElement.GetAttribute("commodityName");
					if (string.IsNullOrEmpty(attribute) || attribute.ToLower() != "cjz")
					{
						result = "";
					}
					else
					{
						FileInfo fileInfo = new FileInfo(tmpQDFile);
						// A fixed name beside the source file means a second call in the same
						// folder overwrites the previous output.
						string text2 = fileInfo.Directory.ToString() + "\\_deciphermented.cjz";
						byte[] bytes = Convert.FromBase64String(xmlElement.InnerText);
						System.IO.File.WriteAllBytes(text2, bytes);
						result = text2;
					}
				}
				else
				{
					result = "";
				}
			}
			catch (Exception ex)
			{
				Log.Write2LogFiles("导出评标表异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
				result = "";
			}
			return result;
		}

		public Dictionary<string, string> XMLZipDecompress(string tmpQDFile)
		{
			Dictionary<string, string> result;
			try
			{
				XmlHelper xmlHelper = new XmlHelper(tmpQDFile);
				XmlNode xmlNode = xmlHelper.doc.SelectSingleNode("//QingBiaoS");
				if (xmlNode != null)
				{
					XmlElement xmlElement = (XmlElement)xmlNode;
					string attribute = xmlElement.GetAttribute("commodityName");
					if (!string.IsNullOrEmpty(attribute) && attribute.ToLower() == "zip")
					{
						FileInfo fileInfo = new FileInfo(tmpQDFile);
						string text2 = fileInfo.Directory.ToString() + "\\_decompressed.zip";
						byte[] bytes = Convert.FromBase64String(xmlElement.InnerText);
						System.IO.File.WriteAllBytes(text2, bytes);
						// The zip written from the Base64 payload is then unpacked into a "temp"
						// folder next to the source and read through its Catalog.xml.
						return this.GetHuiZongBiaoQD(Path.GetDirectoryName(tmpQDFile) + "\\temp", text2, "Zip预算工程量清单");
					}
				}
				result = new Dictionary<string, string>();
			}
			catch (Exception ex)
			{
				Log.Write2LogFiles("导出评标表异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
				result = new Dictionary<string, string>();
			}
			return result;
		}

		private string MergeDicQD(Dictionary<string, string> mergeDic)
		{
			string text = "";
			foreach (KeyValuePair<string, string> keyValuePair in mergeDic)
			{
				text = text + keyValuePair.Key + "@$@" + keyValuePair.Value + "$THETA$";
			}
			return text;
		}

		public Dictionary<string, string> GetHuiZongBiaoQD(string tempPath, string ztbFilePath, string fileType)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// Preset keys guarantee callers can index HuiZongBiao, JiHe, BiaoZhunWenJian and LR
			// without checking, even when the catalog lacks them.
			dictionary.Add("HuiZongBiao", "");
			dictionary.Add("JiHe", "");
			dictionary.Add("BiaoZhunWenJian", "");
			dictionary.Add("LR", "");
			new QBFileDecompressHelper().ZipDecompress(ztbFilePath, tempPath);
			string text = "";
			if (fileType == "Zip投标文件")
			{
				text = tempPath + "\\投标文件索引.xml";
			}
			else if (fileType == "Zip预算工程量清单")
			{
				text = tempPath + "\\Catalog.xml";
			}
			string text2 = "";
			if (System.IO.File.Exists(text))
			{
				XmlReader xmlReader = XmlReader.Create(text);
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Item")
					{
						string attribute = xmlReader.GetAttribute("identify");
						string attribute2;
						if (fileType == "Zip预算工程量清单")
						{
							attribute2 = xmlReader.GetAttribute("filePath");
						}
						else
						{
							attribute2 = xmlReader.GetAttribute("relativeFilePath");
						}
						// Item paths come from the archive's own catalog, so each one is checked
						// against tempPath and blanked if it resolves outside it, for example
						// "..\\x.xml".
						text2 = tempPath + "\\" + attribute2;
						if (!IsPathInsideFolder(tempPath, text2))
						{
							text2 = "";
						}
						if (attribute != null)
						{
							if (attribute == "HuiZongBiao")
							{
								dictionary["HuiZongBiao"] = text2;
							}
							else if (attribute == "JiHe")
							{
								dictionary["JiHe"] = text2;
							}
							else if (attribute == "BiaoZhunWenJian")
							{
								dictionary["BiaoZhunWenJian"] = text2;
							}
						}
					}
				}
				// ZipDic marks that a catalog was actually found and read, as distinct from the
				// preset empty entries.
				dictionary["ZipDic"] = "true";
				xmlReader.Close();
			}
			return dictionary;
		}

		private static bool IsPathInsideFolder(string baseFolder, string path)
		{
			try
			{
				// The trailing separator stops a sibling such as "C:\\temp2" from matching the
				// base "C:\\temp"; an empty base means the current directory.
				string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
				string fullPath = Path.GetFullPath(path);
				return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public string ZipDecompress(string tmpQDFile, string unZipPath)
		{
			string result;
			try
			{
				if (File.Exists(tmpQDFile))
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(unZipPath);
					ZipFile.UnZipFile(tmpQDFile, unZipPath, "");
					// Returns only the first file in the target folder, which may predate this
					// extraction if the folder already held files.
					result = unZipPath + "\\" + directoryInfo.GetFiles().FirstOrDefault<FileInfo>().Name;
				}
				else
				{
					result = "";
				}
			}
			catch (Exception)
			{
				result = "";
			}
			return result;
		}

		public string ZlibDecompress(string tmpQDFile, string decompressedPath)
		{
			string result;
			try
			{
				if (File.Exists(tmpQDFile))
				{
					DotZLib.Decompress(tmpQDFile, decompressedPath);
					result = decompressedPath;
				}
				else
				{
					result = "";
				}
			}
			catch (Exception ex)
			{
				Log.Write2LogFiles("导出评标表异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
				result = "";
			}
			return result;
		}

		public string UnEncryptedTBDecompress(string tbFilePath, string tbFileTempPath)
		{
			string result = "";
			string text1;
			try
			{
				if (System.IO.File.Exists(tbFilePath))
				{
					dynamic tempTree = SeparateTB(tbFilePath, tbFileTempPath);
					result = tempTree.ClearLrPath;
					// The extra name check rejects a result that exists but is not the clearLr.xml
					// part.
					if (!System.IO.File.Exists(result) || !result.Contains("clearLr.xml"))
					{
						result = "";
					}
				}
				text1 = result;
			}
			catch (Exception)
			{
				text1 = result;
			}

			return text1;
		}

		public object SeparateTB(string tbFile, string tempPath)
		{
			string clearLrPath = "";
			string tempXmlPath = "";
			string filePath = "";
			byte[] array = new byte[2];
			FileStream fileStream = File.OpenRead(tbFile);
			fileStream.Read(array, 0, 2);
			fileStream.Close();
			// Bytes 80 and 75 are the ASCII "PK" that begins a zip archive; anything else is
			// handled as a plain XML bid file.
			if (array[0] != 80 || array[1] != 75)
			{
				filePath = tbFile;
				tempPath = Path.Combine(tempPath, "SeparateTB");
				if (!Directory.Exists(tempPath))
				{
					Directory.CreateDirectory(tempPath);
				}
				clearLrPath = Path.Combine(tempPath, "clearLr.xml");
				// Old outputs are deleted first so a run that writes nothing cannot leave a stale
				// file behind.
				if (File.Exists(clearLrPath))
				{
					File.Delete(clearLrPath);
				}
				tempXmlPath = Path.Combine(tempPath, "temp.xml");
				if (File.Exists(tempXmlPath))
				{
					File.Delete(tempXmlPath);
				}
				XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
				// Fragment conformance lets the reader accept input that is not a single
				// well-formed document.
				xmlReaderSettings.ConformanceLevel = ConformanceLevel.Fragment;
				xmlReaderSettings.IgnoreWhitespace = true;
				xmlReaderSettings.IgnoreComments = true;
				XmlReader xmlReader = XmlReader.Create(tbFile, xmlReaderSettings);
				XmlTextWriter clearLrWriter = new XmlTextWriter(clearLrPath, Encoding.UTF8);
				XmlTextWriter tempWriter = new XmlTextWriter(tempXmlPath, Encoding.UTF8);
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					// The DataBinder root and its attributes are copied into both outputs so each
					// becomes a standalone document with the same root.
					if (xmlReader.Name == "DataBinder")
					{
						string name = xmlReader.Name;
						NameValueCollection nameValueCollection = new NameValueCollection();
						while (xmlReader.MoveToNextAttribute())
						{
							nameValueCollection.Add(xmlReader.Name, xmlReader.Value);
						}
						clearLrWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
						tempWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
						clearLrWriter.WriteStartElement(name);
						tempWriter.WriteStartElement(name);
						foreach (string text5 in nameValueCollection.Keys)
						{
							tempWriter.WriteAttributeString(text5, nameValueCollection[text5]);
							clearLrWriter.WriteAttributeString(text5, nameValueCollection[text5]);
						}
					}
					// GongChengGaiKuang goes only to temp.xml and QingDanXM only to clearLr.xml;
					// the EndElement after each subtree closes the copied DataBinder root.
					if (xmlReader.Name == "GongChengGaiKuang")
					{
						tempWriter.WriteNode(xmlReader.ReadSubtree(), true);
						tempWriter.WriteEndElement();
					}
					else if (xmlReader.Name == "QingDanXM")
					{
						clearLrWriter.WriteNode(xmlReader.ReadSubtree(), true);
						clearLrWriter.WriteEndElement();
					}
				}
				xmlReader.Close();
				clearLrWriter.Close();
				tempWriter.Close();
			}
			else
			{
				ZipFile.UnZipFile(tbFile, tempPath, "");
				tempXmlPath = Path.Combine(tempPath, "temp.xml");
				// Inside a zip package the quantity list sits under the 3dfile subfolder and the
				// binder data is a separate .bin file.
				clearLrPath = Path.Combine(tempPath, "3dfile", "clearLr.xml");
				filePath = Path.Combine(tempPath, "DataBinder.bin");
			}
			// Returned as a dynamic object so callers read TempXmlPath, ClearLrPath and FilePath
			// by name.
			dynamic tempTree = new ExpandoObject();
			tempTree.TempXmlPath = tempXmlPath;
			tempTree.ClearLrPath = clearLrPath;
			tempTree.FilePath = filePath;
			return tempTree;
		}

		public string FileDecode(byte[] oldfs, string tempPath, string fileType)
		{
			string text = "";
			// Strips a 256-byte header and a 256-byte trailer; input shorter than 512 bytes makes
			// the length negative and throws.
			byte[] array = new byte[oldfs.Length - 256 - 256];
			Buffer.BlockCopy(oldfs, 256, array, 0, array.Length);
			System.IO.File.WriteAllBytes(tempPath + "Cryp.dzb", array);
			if (!System.IO.File.Exists(tempPath + fileType))
			{
				Directory.CreateDirectory(tempPath + fileType);
				// text is set only when the folder was just created; if it already exists, text
				// stays empty and later paths are built from the root.
				text = tempPath + fileType;
			}
			System.IO.File.Delete(text + "\\Catalog.xml");
			ZipFile.XceedUnZipFile(tempPath + "Cryp.dzb", text, "Catalog.xml", "Item");
			text = text + "\\Cryp.dzb\\QD\\JiYu.QBQD";
			if (System.IO.File.Exists(text))
			{
				return text;
			}
			// Unlike the other helpers this method reports failure by throwing, so callers must
			// catch.
			throw new Exception("File decode failed.");
		}
	}
}
