/*
 * Derives a code string from a JSON request. ReadQD opens the XML file named by the request's
 * QDFilePath and pulls one attribute value from it. GetQDVersion turns a missing or empty result
 * into "". GetXSDCode joins that value, lowercased, with QDProjectType and maps the pair to a
 * fixed code. Each method parses the JSON itself, so they share no state and can be called in any
 * order.
 */
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.XSDHelper.Bizlogic;
using Alvorio.XSDHelper.Common;
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Alvorio.XSDHelper.DQSelteRia
{
    internal class AreaXSDInfoNew : AreaXSDInfo
    {
        /// <summary>
        /// Scans elements in document order and returns the first usable attribute. On a File
        /// element, desc is preferred over fileDesc; on an Attachment element, FileTotalSize is
        /// preferred over Count. Element names compare case-sensitively, and an element with
        /// neither attribute set is skipped while scanning goes on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ReadQD(string JsonObject)
        {
            string str = "";
            string XMLFilePath = "";
            DataRow drv = JsonHelper.JsonToDataRow(JsonObject);
            XMLFilePath = (string)drv["QDFilePath"];

            if (File.Exists(XMLFilePath))
            {
                XmlReader reader = XmlReader.Create(XMLFilePath);

                try
                {
                    while (reader.Read())
                    {
                        //读取file节点
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "File")
                        {
                            //根据字段名称筛选
                            if (!string.IsNullOrEmpty(reader.GetAttribute("desc")))
                            {
                                str = reader.GetAttribute("desc");
                                // Returning inside the try still runs the finally block, so the
                                // reader is closed on every path.
                                return str;
                            }
                            else if (!string.IsNullOrEmpty(reader.GetAttribute("fileDesc")))
                            {
                                str = reader.GetAttribute("fileDesc");
                                return str;
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.Element && reader.Name == "Attachment")
                        {
                            if (!string.IsNullOrEmpty(reader.GetAttribute("FileTotalSize")))
                            {
                                str = reader.GetAttribute("FileTotalSize");
                                return str;
                            }
                            else if (!string.IsNullOrEmpty(reader.GetAttribute("Count")))
                            {
                                str = reader.GetAttribute("Count");
                                return str;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A read error is only logged; control then falls through and the method
                    // returns "".
                    Log.Write2LogFiles("示范地区解析json异常，异常消息：" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
                finally
                {
                    reader.Close();
                }
                // Reached when the file holds no matching element or reading failed, so an
                // existing file yields "" while a missing file yields null.
                str = "";
            }
            else
            {
                str = null;
            }
            return str;
        }

        public override string GetQDVersion(string JsonObject)
        {
            string strQDVersion = ReadQD(JsonObject); ;

            // Folds ReadQD's null for a missing file into "", so callers of this method never
            // receive null.
            return string.IsNullOrEmpty(strQDVersion) ? "" : strQDVersion;
        }

        public override string GetXSDCode(string JsonObject)
        {
            string strxsd = "";
            DataRow drv = JsonHelper.JsonToDataRow(JsonObject);
            string strQDType = (string)drv["QDProjectType"];
            string strQDVersion = GetQDVersion(JsonObject);
            // Project type "1" with no version becomes key "default_1", which matches no case
            // below and so still returns "".
            if (strQDType == "1" && string.IsNullOrEmpty(strQDVersion))
            {
                strQDVersion = "default";
            }
            // Example: version "QDKEY" with type "a" gives key "qdkey_a" and code "139". Any key
            // without a matching case leaves the result "".
            string strKey = strQDVersion.ToLower() + "_" + strQDType;
            switch (strKey)
            {
                case "qdkey_a":
                    strxsd = "139";
                    break;
                case "qdkey_b":
                    strxsd = "121";
                    break;
                case "qdkey_c":
                    strxsd = "252";
                    break;
                case "qdkey_d":
                    strxsd = "247";
                    break;
                case "qdkey_e":
                    strxsd = "0";
                    break;
                case "qdkey_f":
                    strxsd = "227";
                    break;
                case "qdkey_g":
                    strxsd = "259";
                    break;
            }

            return strxsd;
        }
    }
}
