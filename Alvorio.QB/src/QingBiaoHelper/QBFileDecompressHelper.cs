/*
 * Turns an uploaded bid-clearing file into something readable on disk, picking the unpacking route
 * from a numeric file-type string. GetDecompressFilePath hands the file to a Base64-in-XML, zlib
 * or zip handler. For the zip-in-XML route, GetHuiZongBiaoQD extracts to a temp folder and reads a
 * catalog XML to map item identifiers to extracted paths, and MergeDicQD flattens that map into
 * one delimited string. The four handlers behind GetDecompressFilePath catch exceptions and return
 * an empty string or empty dictionary, so callers must treat empty as failure. SeparateTB splits a
 * tender file into clearLr.xml and temp.xml, either by streaming its XML or by unzipping it.
 */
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
	public class QBFileDecompressHelper
	{
		/// <summary>
		/// fileType is matched against the decimal string of each enum value. An unmatched type
		/// returns tmpQDFile unchanged, so plain files pass straight through.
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
				// This route yields a delimited list of paths rather than a single path; an empty
				// dictionary merges to "".
				filePathList = this.XMLZipDecompress(tmpQDFile);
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

		/// <summary>
		/// Requires a QingBiao element whose commodityName is "cjz" in any case. Its inner text is
		/// Base64-decoded and written beside the input. A missing node, a different name, bad
		/// Base64 or an IO error all give "", and exceptions are logged.
		/// </summary>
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
					string commodityName = xmlElement.GetAttribute("commodityName");
					if (string.IsNullOrEmpty(commodityName) || commodityName.ToLower() != "cjz")
					{
						result = "";
					}
					else
					{
						FileInfo fileInfo = new FileInfo(tmpQDFile);
						// The output name is fixed, so inputs in the same directory overwrite each
						// other's decoded file.
						string outputPath = fileInfo.Directory.ToString() + "\\_deciphermented.cjz";
						byte[] bytes = Convert.FromBase64String(xmlElement.InnerText);
						System.IO.File.WriteAllBytes(outputPath, bytes);
						result = outputPath;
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

		/// <summary>
		/// Decodes the QingBiaoS payload to _decompressed.zip, then extracts it into a temp
		/// subfolder and reads Catalog.xml. A successful result always carries the four preset
		/// keys, while a failure returns an empty dictionary.
		/// </summary>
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
					string commodityName = xmlElement.GetAttribute("commodityName");
					if (!string.IsNullOrEmpty(commodityName) && commodityName.ToLower() == "zip")
					{
						FileInfo fileInfo = new FileInfo(tmpQDFile);
						string zipFilePath = fileInfo.Directory.ToString() + "\\_decompressed.zip";
						byte[] bytes = Convert.FromBase64String(xmlElement.InnerText);
						System.IO.File.WriteAllBytes(zipFilePath, bytes);
						return this.GetHuiZongBiaoQD(Path.GetDirectoryName(tmpQDFile) + "\\temp", zipFilePath, "Zip预算工程量清单");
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
			string merged = "";
			foreach (KeyValuePair<string, string> keyValuePair in mergeDic)
			{
				merged = merged + keyValuePair.Key + "@$@" + keyValuePair.Value + "$THETA$";
			}
			return merged;
		}

		/// <summary>
		/// Starts with four keys set to "", and LR is never filled here. fileType chooses both the
		/// catalog file name and the attribute holding each item's relative path. An unknown
		/// fileType still extracts the zip but finds no catalog.
		/// </summary>
		public Dictionary<string, string> GetHuiZongBiaoQD(string tempPath, string ztbFilePath, string fileType)
		{
			Dictionary<string, string> filePathDic = new Dictionary<string, string>();
			filePathDic.Add("HuiZongBiao", "");
			filePathDic.Add("JiHe", "");
			filePathDic.Add("BiaoZhunWenJian", "");
			filePathDic.Add("LR", "");
			// Extraction runs before the catalog check. ZipDecompress swallows its own errors, so
			// a corrupt zip shows up only as a missing catalog.
			new QBFileDecompressHelper().ZipDecompress(ztbFilePath, tempPath);
			string catalogPath = "";
			if (fileType == "Zip投标文件")
			{
				catalogPath = tempPath + "\\投标文件索引.xml";
			}
			else if (fileType == "Zip预算工程量清单")
			{
				catalogPath = tempPath + "\\Catalog.xml";
			}
			string itemFilePath = "";
			if (System.IO.File.Exists(catalogPath))
			{
				XmlReader xmlReader = XmlReader.Create(catalogPath);
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Item")
					{
						string identify = xmlReader.GetAttribute("identify");
						string relativePath;
						if (fileType == "Zip预算工程量清单")
						{
							relativePath = xmlReader.GetAttribute("filePath");
						}
						else
						{
							relativePath = xmlReader.GetAttribute("relativeFilePath");
						}
						// A missing attribute concatenates as empty, giving tempPath plus a
						// separator, which still passes the containment check.
						itemFilePath = tempPath + "\\" + relativePath;
						// A relative path such as "..\\x.xml" resolves outside tempPath and is
						// blanked, so that identifier maps to "".
						if (!IsPathInsideFolder(tempPath, itemFilePath))
						{
							itemFilePath = "";
						}
						// Other identifiers are ignored, and a later Item with the same identifier
						// overwrites an earlier one.
						if (identify != null)
						{
							if (identify == "HuiZongBiao")
							{
								filePathDic["HuiZongBiao"] = itemFilePath;
							}
							else if (identify == "JiHe")
							{
								filePathDic["JiHe"] = itemFilePath;
							}
							else if (identify == "BiaoZhunWenJian")
							{
								filePathDic["BiaoZhunWenJian"] = itemFilePath;
							}
						}
					}
				}
				// ZipDic marks that a catalog was actually read.
				filePathDic["ZipDic"] = "true";
				xmlReader.Close();
			}
			return filePathDic;
		}

		/// <summary>
		/// The base gets exactly one trailing separator, so "C:\\temp2\\a" does not count as inside
		/// "C:\\temp". The comparison ignores case, an empty base means the current directory, and
		/// any GetFullPath exception yields false.
		/// </summary>
		private static bool IsPathInsideFolder(string baseFolder, string path)
		{
			try
			{
				string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
				string fullPath = Path.GetFullPath(path);
				return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the first top-level file in unZipPath as GetFiles lists it, so files already in
		/// the folder count too. An empty folder makes FirstOrDefault return null, and the
		/// resulting exception is caught silently, giving "".
		/// </summary>
		public string ZipDecompress(string tmpQDFile, string unZipPath)
		{
			string result;
			try
			{
				if (File.Exists(tmpQDFile))
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(unZipPath);
					ZipFile.UnZipFile(tmpQDFile, unZipPath, "");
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
					// On success the caller's decompressedPath is returned as given, without
					// checking what was written.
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

		/// <summary>
		/// Returns the clearLr.xml path only if that file exists; otherwise, or on any exception,
		/// it returns "".
		/// </summary>
		public string UnEncryptedTBDecompress(string tbFilePath, string tbFileTempPath)
		{
			string result = "";
			string returnValue;
			try
			{
				if (System.IO.File.Exists(tbFilePath))
				{
					// dynamic is needed because SeparateTB returns an ExpandoObject typed as
					// object.
					dynamic tempTree = SeparateTB(tbFilePath, tbFileTempPath);
					result = tempTree.ClearLrPath;
					if (!System.IO.File.Exists(result) || !result.Contains("clearLr.xml"))
					{
						result = "";
					}
				}
				returnValue = result;
			}
			catch (Exception)
			{
				returnValue = result;
			}

			return returnValue;
		}

		/// <summary>
		/// Reads two header bytes; 80 and 75 are ASCII "PK", the zip signature. A file shorter than
		/// two bytes leaves zeros and takes the XML route. The zip route reports fixed paths inside
		/// tempPath without checking that they exist.
		/// </summary>
		public object SeparateTB(string tbFile, string tempPath)
		{
			string clearLrPath = "";
			string tempXmlPath = "";
			string filePath = "";
			byte[] header = new byte[2];
			FileStream fileStream = File.OpenRead(tbFile);
			fileStream.Read(header, 0, 2);
			fileStream.Close();
			if (header[0] != 80 || header[1] != 75)
			{
				filePath = tbFile;
				// Outputs go in a SeparateTB subfolder, and earlier outputs are deleted first.
				tempPath = Path.Combine(tempPath, "SeparateTB");
				if (!Directory.Exists(tempPath))
				{
					Directory.CreateDirectory(tempPath);
				}
				clearLrPath = Path.Combine(tempPath, "clearLr.xml");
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
					if (xmlReader.Name == "DataBinder")
					{
						// The name is captured before MoveToNextAttribute moves the reader onto
						// the attributes.
						string name = xmlReader.Name;
						NameValueCollection rootAttributes = new NameValueCollection();
						while (xmlReader.MoveToNextAttribute())
						{
							rootAttributes.Add(xmlReader.Name, xmlReader.Value);
						}
						// Both outputs get the DataBinder element and its attributes as their
						// root.
						clearLrWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
						tempWriter.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
						clearLrWriter.WriteStartElement(name);
						tempWriter.WriteStartElement(name);
						foreach (string attributeName in rootAttributes.Keys)
						{
							tempWriter.WriteAttributeString(attributeName, rootAttributes[attributeName]);
							clearLrWriter.WriteAttributeString(attributeName, rootAttributes[attributeName]);
						}
					}
					if (xmlReader.Name == "GongChengGaiKuang")
					{
						// WriteNode emits the complete element, so the following WriteEndElement
						// closes the DataBinder root opened above.
						tempWriter.WriteNode(xmlReader.ReadSubtree(), true);
						tempWriter.WriteEndElement();
					}
					else if (xmlReader.Name == "QingDanXM")
					{
						clearLrWriter.WriteNode(xmlReader.ReadSubtree(), true);
						clearLrWriter.WriteEndElement();
					}
				}
				// The writers must be closed to flush complete files before callers read them.
				xmlReader.Close();
				clearLrWriter.Close();
				tempWriter.Close();
			}
			else
			{
				ZipFile.UnZipFile(tbFile, tempPath, "");
				tempXmlPath = Path.Combine(tempPath, "temp.xml");
				clearLrPath = Path.Combine(tempPath, "3dfile", "clearLr.xml");
				filePath = Path.Combine(tempPath, "DataBinder.bin");
			}
			dynamic tempTree = new ExpandoObject();
			tempTree.TempXmlPath = tempXmlPath;
			tempTree.ClearLrPath = clearLrPath;
			tempTree.FilePath = filePath;
			return tempTree;
		}

		/// <summary>
		/// Drops the first and last 256 bytes; a 2048-byte input leaves 1536 bytes copied from
		/// offset 256. tempPath is joined without a separator, so it must end with one. Returns the
		/// JiYu.QBQD path or throws.
		/// </summary>
		public string FileDecode(byte[] oldfs, string tempPath, string fileType)
		{
			string outputPath = "";
			byte[] payload = new byte[oldfs.Length - 256 - 256];
			Buffer.BlockCopy(oldfs, 256, payload, 0, payload.Length);
			System.IO.File.WriteAllBytes(tempPath + "Cryp.dzb", payload);
			if (!System.IO.File.Exists(tempPath + fileType))
			{
				Directory.CreateDirectory(tempPath + fileType);
				// outputPath is set only when the folder was just created; if it already exists, outputPath
				// stays empty and later paths are built from the root.
				outputPath = tempPath + fileType;
			}
			// Removes any earlier Catalog.xml so a stale catalog is not reused.
			System.IO.File.Delete(outputPath + "\\Catalog.xml");
			ZipFile.XceedUnZipFile(tempPath + "Cryp.dzb", outputPath, "Catalog.xml", "Item");
			outputPath = outputPath + "\\Cryp.dzb\\QD\\JiYu.QBQD";
			if (System.IO.File.Exists(outputPath))
			{
				return outputPath;
			}
			throw new Exception("File decode failed.");
		}
	}
}
