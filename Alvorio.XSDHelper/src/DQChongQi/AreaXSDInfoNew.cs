/*
 * Maps the version attribute of an XML file to a fixed code string. The JSON input is turned into
 * a data row whose QDFilePath column names the file. ReadQD streams that file and stops at the
 * first znzbv3 element with a non-empty gov_header_title_version attribute. GetQDVersion turns
 * ReadQD's null for a missing file into an empty string, and GetXSDCode compares that version with
 * two exact literals.
 */
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.XSDHelper.Bizlogic;
using Alvorio.XSDHelper.Common;
using System;
using System.Data;
using System.Xml;

namespace Alvorio.XSDHelper.DQChongQi
{
    class AreaXSDInfoNew : AreaXSDInfo
    {
        public override string ReadQD(string JsonObject)
        {
            DataRow row = JsonObject.JsonToDataRow();
            string infopath = Convert.ToString(row["QDFilePath"]);
            string qdVersion = null;
            // A missing file yields null, while an existing file with no matching attribute yields
            // an empty string. Callers that go through GetQDVersion see both as empty.
            if (System.IO.File.Exists(infopath))
            {
                XmlReader xmlR = XmlReader.Create(infopath);
                try
                {
                    while (xmlR.Read())
                    {
                        if (xmlR.NodeType == XmlNodeType.Element && xmlR.Name == "znzbv3")
                        {
                            if (!string.IsNullOrEmpty(xmlR.GetAttribute("gov_header_title_version")))
                            {
                                qdVersion = Convert.ToString(xmlR.GetAttribute("gov_header_title_version"));
                                break;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Read or parse errors are logged and swallowed rather than thrown. The
                    // version is assigned only just before the loop breaks, so a failure leaves it
                    // null and the method returns an empty string.
                    Log.Write2LogFiles("重庆" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
                finally
                {
                    xmlR.Close();
                }
                qdVersion = qdVersion == null ? "" : qdVersion;
            }
            else
            {
                qdVersion = null;
            }
            return qdVersion;
        }
        public override string GetQDVersion(string JsonObject)
        {
            string qdVersion = ReadQD(JsonObject);
            return string.IsNullOrEmpty(qdVersion) ? "" : qdVersion;
        }
        public override string GetXSDCode(string JsonObject)
        {
            DataRow row = JsonObject.JsonToDataRow();
            string infopath = Convert.ToString(row["QDFilePath"]);
            string result = "";
            string qdVersion = GetQDVersion(JsonObject);
            if (qdVersion != null)
            {
                // Matching is exact and case-sensitive: "v3.0" gives "151", "v4.0" gives "159",
                // and anything else, such as "3.0" or "V3.0", leaves the empty result.
                if (qdVersion == "v3.0")
                {
                    result = "151";
                }
                else if (qdVersion == "v4.0")
                {
                    result = "159";
                }
            }
            return result;
        }
    }
}
