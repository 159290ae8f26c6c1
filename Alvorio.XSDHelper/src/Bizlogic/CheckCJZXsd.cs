/*
 * Checks XML files against XSD schemas and turns each schema error into a readable message.
 * XSDCheckQD extracts a list archive into a fresh temp folder, reads the version from qd\QD.xml,
 * validates QD.xml and then every sub-file the list names, each against its own schema, and
 * reports only whether no message was produced. The XSDCheck overloads validate single files
 * against schemas beside the assembly and return the messages. Every path goes through XsdCheck,
 * whose Doc_Validate handler fills the shared ValidateInfos list, so one call's results are
 * overwritten by the next call.
 */
using Alvorio.KF11b.Bizlogic.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Alvorio.XSDHelper.Bizlogic
{
    public class CheckCJZXsd
    {
        /// <summary>
        /// Filled by Doc_Validate and cleared at the start of each XsdCheck; XsdCheck returns this
        /// same object, so a caller must copy or consume it before the next check.
        /// </summary>
        List<string> ValidateInfos;
        public CheckCJZXsd()
        {
            ValidateInfos = new List<string>();
        }

        /// <summary>
        /// qdPath must end with a separator, as XSDCheckQD's folder does. A missing file, root or
        /// version attribute is logged and gives "".
        /// </summary>
        private string GetZBQDVersion(string qdPath)
        {
            string version = "";
            try
            {
                string xmlPath = qdPath + "qd\\QD.xml";
                XmlDocument doc = new XmlDocument();
                // With no resolver, no external DTD or entity is fetched while loading.
                doc.XmlResolver = null;
                doc.Load(xmlPath);
                XmlNode htmlRoot = doc.SelectSingleNode("qd");
                version = htmlRoot.Attributes["version"].Value.ToString();
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清单xsd校验发生错误"
                    + ex.Message
                    + Environment.NewLine 
                    + ex.StackTrace);
            }
            return version;
        }

        /// <summary>
        /// Resolves relativePath under baseDir and throws when the result leaves it, comparing
        /// without case. The separator is appended first, so with base C:\a\xsd the path "..\xsd2"
        /// resolves to C:\a\xsd2, which does not start with C:\a\xsd\ and throws.
        /// </summary>
        private static string CombineInside(string baseDir, string relativePath)
        {
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(root + relativePath);
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Path is outside of its base folder: " + relativePath);
            }
            return fullPath;
        }

        public bool XSDCheckQD(string XMLPath, string areaCode,string qdType)
        {
            // A new GUID names the folder on each call, so the Delete branch only clears a
            // leftover of the same name.
            string fileTargetPath = AppDomain.CurrentDomain.BaseDirectory + "temp\\" + Guid.NewGuid().ToString() + "\\";
            string errorMsg = "";
            if (Directory.Exists(fileTargetPath))
            {
                Directory.Delete(fileTargetPath, true);
            }
            ZipFile.UnZipFile(XMLPath, fileTargetPath, "");
            // Read before the try, so an unreadable QD.xml gives "" and the check takes the else
            // branch.
            string zbqdVersion = GetZBQDVersion(fileTargetPath);
            try
            {
                // Relative to the program folder, so areaCode must be empty or end with a
                // separator; areaCode "" and version "1.1" give checkfiles\xsd\1.1\.
                string xsdPath = areaCode + "checkfiles\\xsd\\" + zbqdVersion + "\\";
                // The result is discarded: the call only throws when the version climbs out of the
                // xsd folder, and the outer catch then reports a general error.
                CombineInside(AppDomain.CurrentDomain.BaseDirectory + areaCode + "checkfiles\\xsd\\", zbqdVersion);

                // Version 1.1 validates the bdcqszsk and zsl sub-files; any other version
                // validates djbsk and qllx instead.
                if (zbqdVersion == "1.1")
                {
                    #region 不动产登记办理清单
                    // qdType "property" or "property_move" selects QD_MOVE_PROPERTIES.xsd; any
                    // other value selects QD.xsd.
                    string Xsdfile = AppDomain.CurrentDomain.BaseDirectory + xsdPath + (qdType == "property" || qdType == "property_move" ? @"qd\QD_MOVE_PROPERTIES.xsd" : @"qd\QD.xsd");
                    Stream xsdStream = new MemoryStream(File.ReadAllBytes(Xsdfile));
                    // An exception here, such as QD.xml not being well-formed, goes to the outer
                    // catch and replaces all messages with the general one.
                    List<string> errStrings = XsdCheck(fileTargetPath + @"qd\QD.xml", xsdStream);
                    if (errStrings.Count > 0)
                    {
                        foreach (string errText in errStrings)
                        {
                            // Messages are joined with a full-width semicolon; only whether
                            // errorMsg stays empty decides the result.
                            errorMsg += errText + "；";
                        }
                    }

                    string valueStr = "", fileStr = "";
                    List<string> bdcqszskErrStrings = new List<string>();
                    string bdcqszskXsdFile = AppDomain.CurrentDomain.BaseDirectory + xsdPath + @"bdcqszsk\BDCQSZSK.xsd";
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileTargetPath + @"qd\QD.xml");
                    Stream bdcqszskXsdStream = null;
                    // Each qd/bdcqszsk node names its file in FilePath, relative to the bdcqszsk
                    // folder. A node lacking Value or FilePath throws outside the inner try and
                    // ends the whole check through the outer catch.
                    XmlNodeList nodeList = xmlDoc.SelectNodes("qd/bdcqszsk");
                    foreach (XmlNode node in nodeList)
                    {
                        valueStr = node.Attributes["Value"].Value;
                        fileStr = node.Attributes["FilePath"].Value;
                        try
                        {
                            // The schema is read into a fresh stream for each node, since
                            // validation reads the previous stream through to its end.
                            bdcqszskXsdStream = new MemoryStream(File.ReadAllBytes(bdcqszskXsdFile));
                            // CombineInside keeps FilePath inside the extraction folder; a path
                            // that escapes it throws and becomes one message for this node.
                            bdcqszskErrStrings = XsdCheck(CombineInside(fileTargetPath, @"bdcqszsk\" + fileStr), bdcqszskXsdStream);
                            if (bdcqszskErrStrings.Count > 0)
                            {
                                foreach (string errText in bdcqszskErrStrings)
                                {
                                    errorMsg += errText + "；";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one file is recorded as a message and the loop goes on
                            // with the next node.
                            errorMsg += ex.Message + "；";
                        }
                        finally
                        {
                            if (bdcqszskXsdStream != null)
                            {
                                bdcqszskXsdStream.Close();
                            }
                        }
                    }

                    string zslValueStr = "", zslFileStr = "";
                    List<string> zslErrStrings = new List<string>();
                    string zslXsdFile = AppDomain.CurrentDomain.BaseDirectory + xsdPath + @"zsl\ZSL.xsd";
                    Stream zslXsdStream = null;
                    // Same per-node pattern for qd/zsl files, all checked against ZSL.xsd.
                    XmlNodeList zslNodeList = xmlDoc.SelectNodes("qd/zsl");
                    foreach (XmlNode node in zslNodeList)
                    {
                        zslValueStr = node.Attributes["Value"].Value;
                        zslFileStr = node.Attributes["FilePath"].Value;
                        try
                        {
                            zslXsdStream = new MemoryStream(File.ReadAllBytes(zslXsdFile));
                            zslErrStrings = XsdCheck(CombineInside(fileTargetPath, @"zsl\" + zslFileStr), zslXsdStream);
                            if (zslErrStrings.Count > 0)
                            {
                                foreach (string errText in zslErrStrings)
                                {
                                    errorMsg += errText + "；";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorMsg += ex.Message + "；";
                        }
                        finally
                        {
                            if (zslXsdStream != null)
                            {
                                zslXsdStream.Close();
                            }
                        }
                    }
                    #endregion
                }
                else {
                    string Xsdfile = AppDomain.CurrentDomain.BaseDirectory + xsdPath + (qdType == "property" || qdType == "property_move" ? @"qd\QD_MOVE_PROPERTIES.xsd" : @"qd\QD.xsd");
                    Stream xsdStream = new MemoryStream(File.ReadAllBytes(Xsdfile));
                    List<string> errStrings = XsdCheck(fileTargetPath + @"qd\QD.xml", xsdStream);
                    if (errStrings.Count > 0)
                    {
                        foreach (string errText in errStrings)
                        {
                            errorMsg += errText + "；";
                        }
                    }

                    string djbskValueStr = "", djbskFileStr = "";
                    List<string> djbskErrStrings = new List<string>();
                    string djbskXsdFile = AppDomain.CurrentDomain.BaseDirectory + xsdPath + @"djbsk\DJBSK.xsd";
                    XmlDocument localXmlDoc = new XmlDocument();
                    localXmlDoc.XmlResolver = null;
                    localXmlDoc.Load(fileTargetPath + @"qd\QD.xml");
                    Stream djbskXsdStream = null;
                    // Same per-node pattern for qd/djbsk files, all checked against DJBSK.xsd.
                    XmlNodeList djbskNodeList = localXmlDoc.SelectNodes("qd/djbsk");
                    foreach (XmlNode node in djbskNodeList)
                    {
                        djbskValueStr = node.Attributes["Value"].Value;
                        djbskFileStr = node.Attributes["FilePath"].Value;
                        try
                        {
                            djbskXsdStream = new MemoryStream(File.ReadAllBytes(djbskXsdFile));
                            djbskErrStrings = XsdCheck(CombineInside(fileTargetPath, @"djbsk\" + djbskFileStr), djbskXsdStream);
                            if (djbskErrStrings.Count > 0)
                            {
                                foreach (string errText in djbskErrStrings)
                                {
                                    errorMsg += errText + "；";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorMsg += ex.Message + "；";
                        }
                        finally
                        {
                            if (djbskXsdStream != null)
                            {
                                djbskXsdStream.Close();
                            }
                        }
                    }

                    string localXlsValueStr = "", localXlsTypeStr = "";
                    List<string> qllxErrStrings = new List<string>();
                    // Like the main schema, the qllx schema depends on qdType:
                    // QLLX_MOVE_PROPERTIES.xsd for the two property types, else QLLX.xsd.
                    string qllxXsdFile = AppDomain.CurrentDomain.BaseDirectory + xsdPath + (qdType == "property" || qdType == "property_move" ? @"qllx\QLLX_MOVE_PROPERTIES.xsd" : @"qllx\QLLX.xsd");
                    Stream qllxXsdStream = null;
                    XmlNodeList localXlsNodeList = localXmlDoc.SelectNodes("qd/qllx");
                    foreach (XmlNode node in localXlsNodeList)
                    {
                        localXlsValueStr = node.Attributes["Value"].Value;
                        localXlsTypeStr = node.Attributes["FilePath"].Value;
                        try
                        {
                            qllxXsdStream = new MemoryStream(File.ReadAllBytes(qllxXsdFile));
                            qllxErrStrings = XsdCheck(CombineInside(fileTargetPath, @"qllx\" + localXlsTypeStr), qllxXsdStream);
                            if (qllxErrStrings.Count > 0)
                            {
                                foreach (string errText in qllxErrStrings)
                                {
                                    errorMsg += errText + "；";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorMsg += ex.Message + "；";
                        }
                        finally
                        {
                            if (qllxXsdStream != null)
                            {
                                qllxXsdStream.Close();
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any error not caught per file replaces every collected message with this one, so
                // the method returns false.
                errorMsg = "清单整体校验发生错误";
            }
            // True only when no message was collected; the messages themselves never leave this
            // method.
            return string.IsNullOrEmpty(errorMsg);
        }
 

        /// <summary>
        /// 校验组件入口（XSDCheckHelper.XsdCheck 按文件类型逐个调用）：用组件所在目录下
        /// checkfiles\xsd\&lt;xsdCode&gt;\&lt;fileType&gt;.xsd 校验文件，返回错误列表
        /// </summary>
        public List<string> XSDCheck(string filePath, string xsdCode, string projectType, string biaoDuanType, string fileType, string checkMode, string reserve1, string reserve2, string reserve3)
        {
            // Path.Combine skips empty segments, so xsdCode "" with fileType "15" gives <assembly
            // folder>\checkfiles\xsd\15.xsd.
            string xsdFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(new Uri(GetType().Assembly.CodeBase).LocalPath)), "checkfiles", "xsd", xsdCode, fileType + ".xsd");
            if (!File.Exists(xsdFile))
            {
                // A missing schema comes back as a single message rather than an exception.
                return new List<string> { "未找到XSD文件：" + xsdFile };
            }
            try
            {
                using (Stream xsdStream = File.OpenRead(xsdFile))
                {
                    // Copied because XsdCheck hands back the shared ValidateInfos, which the next
                    // check clears.
                    return new List<string>(XsdCheck(filePath, xsdStream));
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as malformed XML or a broken schema, becomes one message
                // prefixed with the file path.
                return new List<string> { filePath + "：" + ex.Message };
            }
        }

        /// <summary>
        /// 地区组件的预览检查：招标清单（15）、投标清单（16）按 checkfiles\xsd\&lt;fileType&gt;.xsd 校验，错误逐行返回
        /// </summary>
        public string XSDCheck(string zbFilePath, string tbFilePath)
        {
            // The tender list is checked as type "15" and the bid list as "16"; an empty path is
            // skipped, so two empty paths give "".
            List<string> errors = new List<string>();
            if (!string.IsNullOrEmpty(zbFilePath))
            {
                errors.AddRange(XSDCheck(zbFilePath, "", "", "", "15", "", "", "", ""));
            }
            if (!string.IsNullOrEmpty(tbFilePath))
            {
                errors.AddRange(XSDCheck(tbFilePath, "", "", "", "16", "", "", "", ""));
            }
            return string.Join(Environment.NewLine, errors);
        }

        /// <summary>
        /// Loads the whole file into an XmlDocument, builds a schema set from ss and validates the
        /// document in memory. Doc_Validate receives each problem, and the returned list is the
        /// shared ValidateInfos.
        /// </summary>
        public List<string> XsdCheck(string XmlFilePath, Stream ss)
        {
            ValidateInfos.Clear();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlFilePath);
            XmlReaderSettings sets = new XmlReaderSettings();
            // Allows a schema stream that contains a DTD.
            sets.ProhibitDtd = false;
            using (XmlReader xr = XmlReader.Create(ss, sets))
            {
                XmlSchemaSet sc = new XmlSchemaSet();
                // A null namespace makes the schema set take the schema's own targetNamespace.
                sc.Add(null, xr);
                doc.Schemas = sc;
                ValidateInfos.Clear();
                // With a handler given, validation problems go to Doc_Validate instead of being
                // thrown.
                doc.Validate(Doc_Validate);
            }             
            XmlReader reader = XmlReader.Create(XmlFilePath);
            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    reader.Read();
                }
            }
            reader.Close();

            return ValidateInfos;
        }

        /// <summary>
        /// 使用XML校验类
        /// </summary>
        private void Doc_Validate(object sender, ValidationEventArgs e)
        {
            string sourceNodePath = "";
            string message;
            XmlNode errNode = null;
            object sourceObject;

            if (e.Exception is XmlSchemaValidationException)
            {
                sourceObject = ((XmlSchemaValidationException)e.Exception).SourceObject;
                errNode = null;
                // For an attribute error the path starts at the element that owns the attribute.
                if (sourceObject is XmlAttribute)
                {
                    errNode = ((XmlAttribute)sourceObject).OwnerElement;
                }
                else
                {
                    if (sourceObject is XmlNode)
                    {
                        errNode = sourceObject as XmlNode;
                    }
                }
                while (errNode != null && !(errNode is XmlDocument))
                {
                    sourceNodePath = errNode.Name + @"\" + sourceNodePath;
                    errNode = errNode.ParentNode;
                }
                // Drops the three characters "qd\" so paths are shown relative to the list root.
                if (sourceNodePath.StartsWith(@"qd"))
                {
                    sourceNodePath = sourceNodePath.Substring(3);
                }
                sourceNodePath = sourceNodePath.TrimEnd('\\');
            }

            // A problem with no source node keeps just the validator's message.
            if (!string.IsNullOrEmpty(sourceNodePath))
            {
                message = sourceNodePath + "：" + e.Message;
            }
            else
            {
                message = e.Message;
            }
            ValidateInfos.Add(message);
        }
    }
}
