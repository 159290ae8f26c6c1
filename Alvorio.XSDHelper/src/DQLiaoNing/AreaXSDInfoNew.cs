/*
 * Resolves a Liaoning bill code from a bill library's info file. ReadQD opens the XML file named
 * by the request's QDFilePath and returns a version attribute from an info element. GetQDVersion
 * turns a null or empty result into an empty string. GetXSDCode compares that string against a
 * fixed set of versions to pick the code, which depends on the version alone.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using Alvorio.XSDHelper.Common;
using Newtonsoft.Json.Linq;
using Alvorio.XSDHelper.Bizlogic;
using Alvorio.KF11b.Bizlogic.Util;


namespace Alvorio.XSDHelper.DQLiaoNing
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
            // QDFilePath throws to the caller instead of being logged.
            string qdPath = (string)datarow["QDFilePath"];           
            if (!File.Exists(qdPath))
            {
                return null;
            }
            XmlReader reader = XmlReader.Create(qdPath);
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "info")
                    {
                        // On one element, version takes priority over VersionAttr; an info element
                        // with neither attribute is skipped and reading moves on, so the first
                        // info element carrying either attribute decides the result.
                        if (!string.IsNullOrEmpty(reader.GetAttribute("version")))
                        {
                            return reader.GetAttribute("version");
                        }
                        if (!string.IsNullOrEmpty(reader.GetAttribute("VersionAttr")))
                        {
                            return reader.GetAttribute("VersionAttr");
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Parse errors are logged here and the method falls through to return an empty
                // string.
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
        /// 得到清单编号通过静态库版本信息文件
        /// </summary>
        /// <param name="JsonObject"></param>
        /// <returns></returns>
        public override string GetXSDCode(string JsonObject)
        {
            string code = "";
            // The key is the library version.
            string QDVersionNew = this.GetQDVersion(JsonObject);
            // Matching is exact: "10.1" gives 145 and "9.5" gives 243, while "9.50" or any
            // unlisted version falls to the empty code. The "QDVersion4" entry returns "0", which
            // differs from the empty string used for no match.
            if (string.Equals(QDVersionNew, "10.1")) {
                            code = "145";
                        } 
            else if (string.Equals(QDVersionNew, "9.5"))
            {
                            code = "243";
                        }  
            else if (string.Equals(QDVersionNew, "QDVersion3"))
            {
                            code = "110";
                        }
            else if (string.Equals(QDVersionNew, "QDVersion4"))
            {
                            code = "0";
                        }
            else
            {
                code = "";
            }
            return code;
        }
    }
}
