/*
 * Reads a version from an XML file and maps it to a code string. The JSON input becomes a data row
 * whose QDFilePath column names the file. ReadQD walks that file node by node and stops at the
 * first ZNZBV1 element that has a non-empty version attribute. GetQDVersion converts ReadQD's null
 * for a missing file into an empty string, and GetXSDCode looks that version up among four exact
 * literals.
 */
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.XSDHelper.Common;
using Alvorio.XSDHelper.Bizlogic;
using System;
using System.Data;
using System.Xml;

namespace Alvorio.XSDHelper.DQHuNan
{
    class AreaXSDInfoNew : AreaXSDInfo
    {
        public override string ReadQD(string JsonObject)
        {
            DataRow row = JsonObject.JsonToDataRow();
            string infopath = Convert.ToString(row["QDFilePath"]);
            string result;
            if (System.IO.File.Exists(infopath))
            {
                XmlReader xmlR = XmlReader.Create(infopath);
                string qdVersion = null;
                try
                {
                    while (xmlR.Read())
                    {
                        // Element and attribute names are compared case-sensitively, so lowercase
                        // names in the file are not matched.
                        if (xmlR.NodeType == XmlNodeType.Element && xmlR.Name == "ZNZBV1")
                        {
                            // GOV_HEADER_TITLE_VERSION takes precedence, and GOV_STANDARD_VERSION
                            // is used only when the first is absent or empty on the same element.
                            // A ZNZBV1 element with neither attribute is skipped and scanning
                            // continues.
                            if (!string.IsNullOrEmpty(xmlR.GetAttribute("GOV_HEADER_TITLE_VERSION")))
                            {
                                qdVersion = Convert.ToString(xmlR.GetAttribute("GOV_HEADER_TITLE_VERSION"));
                                break;
                            }
                            else if (!string.IsNullOrEmpty(xmlR.GetAttribute("GOV_STANDARD_VERSION")))
                            {
                                qdVersion = Convert.ToString(xmlR.GetAttribute("GOV_STANDARD_VERSION"));
                                break;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors while reading are logged with a region prefix and swallowed. Because
                    // a version is assigned just before the loop breaks, a failure leaves the
                    // result as an empty string.
                    Log.Write2LogFiles("湖南" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
                finally
                {
                    xmlR.Close();
                }
                qdVersion = qdVersion == null ? "" : qdVersion;
                result = qdVersion;
            }
            else
            {
                // Null here signals a missing file, distinct from the empty string returned for a
                // file that has no version.
                result = null;
            }
            return result;
        }
        public override string GetQDVersion(string JsonObject)
        {
            string qdVersion = ReadQD(JsonObject);
            return string.IsNullOrEmpty(qdVersion) ? "" : qdVersion;
        }
        public override string GetXSDCode(string JsonObject)
        {

            DataRow row = JsonObject.JsonToDataRow();
            string attachguid = Convert.ToString(row["QDFilePath"]);
            string xsdCode = "";
            string qdVersion = GetQDVersion(JsonObject);
            if (qdVersion != null)
            {
                // Versions carry no leading "v" here. For example, "5.0" gives "212" and "6.0"
                // gives "0", and an unknown version such as "8.0" keeps the empty string.
                if (qdVersion == "4.0")
                {
                    xsdCode = "127";
                }
                else if (qdVersion == "5.0")
                {
                    xsdCode = "212";
                }
                else if (qdVersion == "6.0")
                {
                    xsdCode = "0";
                }
                else if (qdVersion == "7.0")
                {
                    xsdCode = "210";
                }
            }
            return xsdCode;
        }
    }
}
