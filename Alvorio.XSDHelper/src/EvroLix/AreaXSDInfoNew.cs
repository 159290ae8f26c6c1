/*
 * Reads a file path from a JSON row, scans that XML file for the first `dataItem` element carrying
 * a version attribute, and maps the version string to a numeric region code as text. `ReadQD` does
 * the scan, `GetQDVersion` turns its null or empty result into an empty string, and `GetXSDCode`
 * lowercases that string and switches on it. A missing file, a file without a usable `dataItem`, a
 * read error and an unknown version all end as an empty code.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;

using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Schema;
using Alvorio.XSDHelper;
using Alvorio.XSDHelper.Bizlogic;
using Alvorio.KF11b.Bizlogic;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.XSDHelper.Common;
using System.Diagnostics;

namespace Alvorio.XSDHelper.EvroLix
{
    /// <summary>
    /// 数据共享服务平台XSD助手--市直单位
    /// </summary>
    class AreaXSDInfoNew : AreaXSDInfo
    {
        #region 5.提取清单版本
        /// <summary>
        /// 5.提取清单版本
        /// </summary>
        /// <param name="JsonObject">SJ_QXXSD表</param>
        /// <returns></returns>
        public override string ReadQD(string JsonObject)
        {
            // The row must have a `QDFilePath` column holding a string; a missing column or a
            // `DBNull` value throws here, before the try block, so the exception reaches the
            // caller instead of the log.
            DataRow dr = JsonHelper.JsonToDataRow(JsonObject);
            string ZGXSDSYZXLJ = (string)dr["QDFilePath"];
            // A missing file returns null, while a file with no version gives "", so callers can
            // tell the two apart; `GetQDVersion` merges both into "".
            if (File.Exists(ZGXSDSYZXLJ))
            {
                XmlReader qdReader = XmlReader.Create(ZGXSDSYZXLJ);
                try
                {
                    while (qdReader.Read())
                    {
                        // Only start tags named exactly "dataItem" count, and the match is
                        // case-sensitive. A `dataItem` with neither attribute set is skipped and
                        // the scan goes on to the next one.
                        if (qdReader.NodeType == XmlNodeType.Element && qdReader.Name.Equals("dataItem"))
                        {
                            // `name` is checked before `vlaue`, so when both are set, `name` wins.
                            if (!string.IsNullOrEmpty(qdReader.GetAttribute("name")))
                            {
                                // Returning inside try still runs the finally block, so the reader
                                // is closed on this path as well.
                                return qdReader.GetAttribute("name");
                            }
                            if (!string.IsNullOrEmpty(qdReader.GetAttribute("vlaue")))
                            {
                                return qdReader.GetAttribute("vlaue");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Malformed XML or read errors are logged and swallowed, and the method then
                    // falls through to return "".
                    Log.Write2LogFiles("5.提取清单版本出错" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
                finally
                {
                    qdReader.Close();
                }
                return "";
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 6.提取清单版本号
        /// <summary>
        /// 6.提取清单版本号
        /// </summary>
        /// <param name="JsonObject">SJ_QXXSD表</param>
        /// <returns></returns>
        public override string GetQDVersion(string JsonObject)
        {
            string versionNode = ReadQD(JsonObject);
            // For example, a null from a missing file becomes "", so `GetXSDCode` can call
            // `ToLower` safely.
            return (String.IsNullOrEmpty(versionNode)) ? "" : versionNode;
        }
        #endregion

        #region 7.文件验证
        /// <summary>
        /// 7.文件验证
        /// </summary>
        /// <param name="JsonObject"></param>
        /// <returns></returns>
        public override string GetXSDCode(string JsonObject)
        {
            string qdVer = GetQDVersion(JsonObject);
            string bhValue = "";
            // The key is the lower-cased version.
            string qdKey = qdVer.ToLower();
            int qdOrd;
            // Matching is exact after lowercasing, so extra spaces or other version text fall to
            // the default. For example, "1.7.01" yields the integer value of that enum member
            // written as decimal text.
            switch (qdKey)
            {
                case "2.30":
                    qdOrd = (int)ClsEnum.地区.山东;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.8.01":
                    qdOrd = (int)ClsEnum.地区.山东20;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.5.01":
                    qdOrd = (int)ClsEnum.地区.山东30;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.08.01.1.01.05.01.01":
                    qdOrd = (int)ClsEnum.地区.山东31;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.23.305.5.01.06":
                    qdOrd = (int)ClsEnum.地区.山东_省标_房建_V32;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.4.01":
                    qdOrd = (int)ClsEnum.地区.潍坊全造价;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.7.01":
                    qdOrd = (int)ClsEnum.地区.山东_省标_房建_V41;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.24.305.5.01.06":
                    qdOrd = (int)ClsEnum.地区.山东_省标_房建_V42;
                    bhValue = qdOrd.ToString();
                    break;
                case "1.02":
                    // "1.02" maps to the literal 0 rather than an enum member, giving "0", which
                    // differs from the "" returned for an unmatched version.
                    qdOrd = 0;
                    bhValue = qdOrd.ToString();
                    break;
                default:
                    bhValue = "";
                    break;
            }

            return bhValue;
        }
        #endregion
    }
}
