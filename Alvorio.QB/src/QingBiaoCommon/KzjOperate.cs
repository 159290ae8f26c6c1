/*
 * Pulls embedded bid-section files out of a kzj document. SeparateBDFile joins the text of every
 * file element, minus spaces, into a temporary xmlPath.xml. It then Base64-decodes that text into
 * bdFilePath.zip in the same fresh folder and passes the folder to a region method chosen by
 * areaCode. Both region methods read BDFilesTempPath.xml from that folder through GetBDFileTender
 * and write the first .xml-named entry to disk, guarded by IsInsideFolder. An empty string is
 * returned when the kzj path does not exist, the areaCode is not handled, or no entry qualifies.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using AlvorioSplitZTBFile.Base64Encoding.FilesEncoding;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// Holds no state; each call works in its own GUID-named temp folder, which nothing here
    /// deletes afterwards.
    /// </summary>
    public class KzjOperate
    {
        /// <summary>
        /// 从kzj文件中分离出标段文件
        /// </summary>
        public string SeparateBDFile(string kzjFilePath, string areaCode = "DQGuangXi")
        {
            string sz = ".xml";
            string sz2 = ".zip";
            string tempDir = "";
            if (File.Exists(kzjFilePath))
            {
                // A new GUID folder under the application base directory per call keeps concurrent
                // calls from sharing intermediate files.
                tempDir = AppDomain.CurrentDomain.BaseDirectory + "\\ztb_tempPath\\" + Guid.NewGuid().ToString();
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                }
                using (FileStream output = System.IO.File.Open(tempDir + "\\xmlPath" + sz, FileMode.Create))
                {
                    using (XmlReader reader = XmlReader.Create(kzjFilePath))
                    {
                        while (reader.Read())
                        {
                            // Only start tags named exactly "file" are processed, compared
                            // case-sensitively. The text of every matching element goes into the
                            // same output, so several file elements are joined end to end.
                            if (reader.NodeType != XmlNodeType.Element || (reader.Name != "file"))
                            {
                                continue;
                            }
                            // Moves from the start tag onto its text node, which ReadValueChunk
                            // then reads.
                            reader.Read();
                            char[] chArray = new char[1000];
                            int charsRead;
                            int c = 0;
                            do
                            {
                                // Reads up to 1000 characters per pass into the start of the
                                // buffer; a return of 0 ends this element's text.
                                charsRead = reader.ReadValueChunk(chArray, c, chArray.Length);
                                for (int i = 0; i < charsRead; i++)
                                {
                                    // Each character is written as one byte. Convert.ToByte throws
                                    // OverflowException for a char above 255, which Base64 text
                                    // never contains. Spaces are dropped, but line breaks pass
                                    // through.
                                    byte v = Convert.ToByte(chArray[i]);
                                    if (v == 32)
                                    {
                                        continue;
                                    }
                                    output.WriteByte(v);
                                }
                            }
                            while (charsRead != 0);
                        }
                    }
                    output.Close();
                }
                // The joined Base64 text is decoded into bdFilePath.zip beside it.
                new FilesBase64Decoder(tempDir + "\\xmlPath" + sz, tempDir + "\\bdFilePath" + sz2).Decode();
                if (areaCode == "DQFuJian")
                {
                    return getFJKzjQD(tempDir);
                }
                else if (areaCode == "DQGuangXi")
                {
                    return getGXKzjQD(tempDir);
                }
                // Any other areaCode returns an empty string after the extraction work is already
                // done.
                return "";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 得到福建省kzj全称名称
        /// </summary>
        /// <param name="tempPath"></param>
        /// <returns></returns>
        public string getFJKzjQD(string tempPath)
        {
            string result = string.Empty;
            string chapterFileName = string.Empty;
            // Rows arrive in document order, and the first qualifying row wins.
            foreach (DataRowView drv in GetBDFileTender(tempPath + "\\BDFilesTempPath.xml"))
            {
                byte[] file_content = drv["fileContent"] as byte[];
                chapterFileName = drv["fileName"].ToString();

                // The extension test is case-sensitive: "qd.XML" has extension ".XML" and is
                // passed over.
                if (Path.GetExtension(drv["fileName"].ToString()) == ".xml")
                {
                    chapterFileName = tempPath + "\\" + chapterFileName;
                    // A name holding ".." or a rooted path could resolve outside tempPath; such
                    // rows are skipped and the search goes on.
                    if (!IsInsideFolder(tempPath, chapterFileName))
                    {
                        continue;
                    }
                    File.WriteAllBytes(chapterFileName, file_content);
                    result = chapterFileName;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 得到广西kzj全称名称
        /// </summary>
        /// <param name="tempPath"></param>
        /// <returns></returns>
        public string getGXKzjQD(string tempPath)
        {
            string result = string.Empty;
            string chapterFileName = string.Empty;

            foreach (DataRowView drv in GetBDFileTender(tempPath + "\\BDFilesTempPath.xml"))
            {
                byte[] file_content = drv["fileContent"] as byte[];
                chapterFileName = drv["fileName"].ToString();
                // Every "vbs" in the name is replaced, not just the extension. The .xml test below
                // checks the replaced name.
                chapterFileName = chapterFileName.Replace("vbs", "xml");

                if (Path.GetExtension(chapterFileName) == ".xml")
                {
                    chapterFileName = tempPath + "\\" + chapterFileName;
                    if (!IsInsideFolder(tempPath, chapterFileName))
                    {
                        continue;
                    }
                    File.WriteAllBytes(chapterFileName, file_content);
                    // The entry is written under its renamed .xml name and then extracted as an
                    // archive into tempPath.
                    ZipFile.UnZipFile(chapterFileName, tempPath, "");
                    // The returned path uses the row's unreplaced name: for "qd.vbs" the bytes
                    // land in "tempPath\qd.xml", but "tempPath\qd.vbs" is returned.
                    result = tempPath + "\\" + drv["fileName"].ToString();
                    break;
                }
            }
            return result;
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // The trailing separator stops a sibling folder such as "...\abc" from matching a base
            // of "...\ab". Ignoring case suits Windows paths.
            // Backslashes are read as separators on every platform ('/' is one on Windows too).
            string baseFull = Path.GetFullPath(folder.Replace('\\', '/')).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path.Replace('\\', '/'));
            // Example: folder "C:\t\g" and entry "C:\t\g\..\x.xml" resolve to "C:\t\x.xml", which
            // lacks the prefix "C:\t\g\", so the result is false.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 获取标段文档
        /// </summary>
        /// <param name="BDXmlPath"></param>
        /// <returns></returns>
        public DataView GetBDFileTender(string BDXmlPath)
        {
            XmlDocument Doc = new XmlDocument();
            // With no resolver, external DTDs and entities that the document references are not
            // fetched.
            Doc.XmlResolver = null;
            XmlNodeList xnList = null;
            DataView dv;

            Doc.Load(BDXmlPath);
            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            dt.Columns.Add("fileName");
            dt.Columns.Add("displayName");
            dt.Columns.Add("fileContent", typeof(byte[]));
            dv = dt.DefaultView;
            DataRow dr;
            // The three queries read three layouts, each mapping different attribute names onto
            // the same columns. A document has one root element, so at most one of BDList, BG_File
            // or FileSet yields rows.
            xnList = Doc.SelectNodes("BDList/BDDetail");
            foreach (XmlNode myNode in xnList)
            {
                dr = dv.Table.NewRow();
                // If an attribute is absent, Attributes[...] returns null and the .Value access
                // throws NullReferenceException.
                dr["id"] = myNode.Attributes["itemId"].Value;
                dr["fileName"] = myNode.Attributes["fileName"].Value;
                dr["displayName"] = myNode.Attributes["displayName"].Value;
                // An element with no child leaves fileContent as DBNull, which the callers' "as
                // byte[]" turns into null. FromBase64String throws FormatException on malformed
                // text.
                if (myNode.FirstChild != null)
                {
                    byte[] content = Convert.FromBase64String(myNode.FirstChild.InnerText);
                    dr["fileContent"] = content;
                }
                dv.Table.Rows.Add(dr);
            }

            xnList = Doc.SelectNodes("BG_File/File");
            DataRow dr1;
            foreach (XmlNode myNode in xnList)
            {
                dr1 = dv.Table.NewRow();
                dr1["id"] = myNode.Attributes["Id"].Value;
                dr1["fileName"] = myNode.Attributes["FileName"].Value;
                dr1["displayName"] = myNode.Attributes["DisplayName"].Value;
                if (myNode.FirstChild != null)
                {
                    byte[] content = Convert.FromBase64String(myNode.FirstChild.InnerText);
                    dr1["fileContent"] = content;
                }
                dv.Table.Rows.Add(dr1);
            }

            xnList = Doc.SelectNodes("FileSet/FileData");
            DataRow dr3;
            foreach (XmlNode myNode in xnList)
            {
                dr3 = dv.Table.NewRow();
                dr3["id"] = myNode.Attributes["Id"].Value;
                dr3["fileName"] = myNode.Attributes["FileCode"].Value;
                dr3["displayName"] = myNode.Attributes["ShowName"].Value;
                if (myNode.FirstChild != null)
                {
                    byte[] content = Convert.FromBase64String(myNode.FirstChild.InnerText);
                    dr3["fileContent"] = content;
                }
                dv.Table.Rows.Add(dr3);
            }
            // Marks all added rows as unchanged before the view is returned.
            dv.Table.AcceptChanges();

            return dv;
        }

    }
}
