/*
 * Maps the version declared in a Sichuan filing XML to an area code string. ReadQD parses the JSON
 * into a DataRow and opens the XML named by QDFilePath. It scans for a startupinfo element that
 * carries a non-empty v1.5, v1.4 or v1.3 cta_version attribute, checking them in that order.
 * GetQDVersion turns a null result into an empty string, and GetXSDCode combines that version with
 * the project-type and path fields to pick a ClsEnum area value. Each public method parses the
 * JSON again on its own.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using Alvorio.XSDHelper.Common;
using Alvorio.XSDHelper.Bizlogic;
using Alvorio.KF11b.Bizlogic.Util;
using System.Runtime.CompilerServices;
namespace Alvorio.XSDHelper.DQSiChuan
{
    class AreaXSDInfoNew : AreaXSDInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ReadQD(string JsonObject)
        {
            DataRow entity = JsonHelper.JsonToDataRow(JsonObject);
            // QDFilePath is used as the path of the filing XML; the cast throws if the field is not a
            // string.
            string docGfid = (string)entity["QDFilePath"];
            string QD = "";

            // A missing file yields null, while an existing file with no matching attribute yields
            // an empty string; GetQDVersion treats both the same.
            if (File.Exists(docGfid))
            {
                using (XmlReader reader = XmlReader.Create(docGfid))
                {
                    try
                    {
                        while (reader.Read())
                        {
                            // A startupinfo element without any of the three attributes does not
                            // end the scan, so later startupinfo elements are still checked.
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == "startupinfo")
                            {
                                if (!string.IsNullOrEmpty(reader.GetAttribute("v1.5cta_version")))
                                {
                                    QD = reader.GetAttribute("v1.5cta_version");
                                    break;
                                }
                                else if (!string.IsNullOrEmpty(reader.GetAttribute("v1.4cta_version")))
                                {
                                    QD = reader.GetAttribute("v1.4cta_version");
                                    break;
                                }
                                else if (!string.IsNullOrEmpty(reader.GetAttribute("v1.3cta_version")))
                                {
                                    QD = reader.GetAttribute("v1.3cta_version");
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Read or parse errors are logged and swallowed, so the method returns an
                        // empty string instead of throwing.
                        Log.Write2LogFiles("ReadQD出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                }
            }
            else
            {
                QD = null;
            }

            return QD;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetQDVersion(string JsonObject)
        {
            string QDVersion = ReadQD(JsonObject);
            return string.IsNullOrEmpty(QDVersion) ? "" : QDVersion;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetXSDCode(string JsonObject)
        {
            DataRow entity = JsonHelper.JsonToDataRow(JsonObject);
            string docGfid = (string)entity["QDFilePath"];
            string fwlx = (string)entity["QDProjectType"];
            string aqdm = (string)entity["QDAreaCode"];
            string result = "";
            // An area code of "_sj_", in any letter case, returns an empty result before the file
            // is read.
            if (!string.IsNullOrEmpty(aqdm) && aqdm.ToLower() == "_sj_")
            {
                return result;
            }
            string QDVersion = GetQDVersion(JsonObject);
            // These checks compare the path field itself with "01" and "02". For example, path
            // "02" with project type "1" forces v1.4, which selects the 四川 value. The two
            // overrides cannot both match.
            if (QDVersion != "v1.5" && docGfid == "01")
            {
                QDVersion = "v1.5";
            }
            if (fwlx == "1" && docGfid == "02")
            {
                QDVersion = "v1.4";
            }
            // Lower-casing lets "V1.4" match its case; an empty or unknown version matches no case
            // and leaves result empty.
            string key = QDVersion.ToLower();
            switch (key)
            {
                case "v1.5":
                    result = ((int)ClsEnum.地区.四川全造价).ToString();
                    break;
                case "v1.4":
                    result = ((int)ClsEnum.地区.四川).ToString();
                    break;
                case "v1.3":
                    result = ((int)ClsEnum.地区.四川其他2013).ToString();
                    break;
                case "v1.2":
                    result = 210.ToString();
                    break;
                case "v1.1":
                    result = 0.ToString();
                    break;
                case "v1":
                    result = ((int)ClsEnum.地区.四川泸州).ToString();
                    break;
                case "v1.0":
                    result = 0.ToString();
                    break;
            }
            return result;
        }
    }
}
