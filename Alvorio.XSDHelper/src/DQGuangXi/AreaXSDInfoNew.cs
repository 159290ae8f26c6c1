/*
 * Resolves a Guangxi bill code from a bill library's info file. ReadQD opens the XML file named by
 * the request's QDFilePath and returns the Value attribute of its first info or infoname element.
 * GetQDVersion turns a missing or empty result into an empty string. GetXSDCode maps that version,
 * together with the request's IsZLGL flag, to a code string. Each method parses the JSON request
 * itself, so the same JSON text is passed down the chain.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using Alvorio.XSDHelper.Common;
using Newtonsoft.Json.Linq;
using Alvorio.XSDHelper.Bizlogic;
using Alvorio.KF11b.Bizlogic.Util;


namespace Alvorio.XSDHelper.DQGuangXi
{
    class AreaXSDInfoNew : AreaXSDInfo
    {
        /// <summary>
        /// 读取清单info文件内容
        /// </summary>
        /// <param name="JsonObject"></param>
        /// <returns></returns>
        public override string ReadQD(string JsonObject)
        {
            DataRow datarow = JsonHelper.JsonToDataRow(JsonObject);
            // The lookup and the cast run outside the try block, so a missing or non-string
            // QDFilePath throws to the caller rather than being logged.
            string qdPath = (string)datarow["QDFilePath"];
            if (!File.Exists(qdPath))
            {
                // Null marks a missing file, unlike the empty string returned when no element
                // matches or reading fails; GetQDVersion turns both into an empty string.
                return null;
            }
            XmlReader reader = XmlReader.Create(qdPath);
            try
            {
                while (reader.Read())
                {
                    // Elements are checked in document order, so whichever of info or infoname
                    // appears first decides the result; if that element lacks Value, the result is
                    // an empty string and no later element is tried.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "info")
                    {
                        return string.IsNullOrEmpty(reader.GetAttribute("Value")) ? "" : reader.GetAttribute("Value");
                    }
                    else if (reader.NodeType == XmlNodeType.Element && reader.Name == "infoname")
                    {
                        return string.IsNullOrEmpty(reader.GetAttribute("Value")) ? "" : reader.GetAttribute("Value");
                    }
                }
                reader.Close();
            }
            catch (Exception ee)
            {
                // Read errors such as malformed XML are logged here and end in the empty-string
                // return below.
                Log.Write2LogFiles("【读取静态库版本号】" + ee.Message + Environment.NewLine + ee.StackTrace);
            }
            finally
            {
                reader.Close();
            }
            return "";
        }

        /// <summary>
        /// 得到清单静态库版本号
        /// </summary>
        /// <param name="JsonObject"></param>
        /// <returns></returns>
        public override string GetQDVersion(string JsonObject)
        {
            //得到清单静态库版本号
            string versioncode = ReadQD(JsonObject);
             if (string.IsNullOrEmpty(versioncode)) {
                 return "";
             }
             else {
                 return versioncode;
             }
        }
        /// <summary>
        /// 得到清单编号通过静态库版本信息文件，对于广西比较特别
        /// </summary>
        /// <param name="JsonObject"></param>
        /// <returns></returns>
        public override string GetXSDCode(string JsonObject)
        {
            DataRow datarow = JsonHelper.JsonToDataRow(JsonObject);
            // The new (quality-management, 质量管理) bill is the one the request marks IsZLGL.
            bool isNewQD = Convert.ToBoolean(datarow["IsZLGL"]);
            string code = "";
            // The key is the library version.
            string QDKey = this.GetQDVersion(JsonObject);
            // Keys match exactly; an unknown version, including the empty string from a missing
            // file, gives an empty code.
            switch (QDKey)
            { 
                case "8163-7F7ID-ZERE8-3HI@-2022.12.1":
                    code = "220";
                    break;
                case "8163-7F7ID-ZERE8-3GI@-2022.4.28":
                    code = "251";
                    break;
                case "QDVersion3":
                    // This is the only entry whose code depends on IsZLGL: true gives 276 and
                    // false gives 126.
                    code = isNewQD ? "276" : "126";
                    break;
                case "QDVersion4":
                    code = "93";
                    break;
                case "QDVersion5":
                    code = "257";
                    break;
                default:
                    code = "";
                    break;
            }
            return code;
        }
    }
}
