/*
 * Checks a bill-of-quantities file against XSD schemas and returns a two-entry dictionary of
 * result text. ChecXSD first runs XSDCommonHelper on one file, then tries each code in
 * GlobalQingBiao.gPro.CheckXsdCode through XSDCheckHelper, and for some city codes finally tries
 * FileXSDCheckEx. It returns as soon as any check passes. An instance loads the area XSD-code list
 * once in its constructor, and GetXSDCodeLst filters that list in memory.
 */
using Alvorio.QB.QingBiaoModel;
using Alvorio.XSDHelper;
using Alvorio.XSDHelper.Bizlogic;
using AlvorioCa.HelperClass;
using AlvorioXSDCheck.Extern;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Alvorio.QB.QingBiaoHelper
{
    public class XSDHelper
    {
        /// <summary>
        /// 招标文件 is 1, so the next five members take 2–6. 招标文件信封 restarts at 11 and the members
        /// after it run up to 23, so no member has the values 7–10.
        /// </summary>
        public enum 文件类型
        {
            招标文件 = 1,
            投标文件,
            最高限价文件,
            技术标文件,
            资格预审文件,
            资格预审申请文件,
            招标文件信封 = 11,
            答疑文件信封,
            最高限价信封,
            投标文件信封,
            招标清单文件,
            投标清单文件,
            最高限价清单文件,
            清单单价分析文件,
            定额单价分析文件,
            资格申请文件信封,
            招标文件含清单,
            最高限价文件含清单,
            答疑文件含清单
        }

        /// <summary>
        /// Filled once by the constructor from DQCheckItemHelper.GetXsdCode(), and read only by
        /// GetXSDCodeLst.
        /// </summary>
        private List<QingBiao_Set_XsdCheck> listDQXsdCheck;

        /// <summary>
        /// Only the first existing file is checked, in the order zbQDFile, tbQDFile, kzjQDFile;
        /// isZLGl is passed only for the tbQDFile check. If none of the three paths exists,
        /// checkMessage stays empty and the two default entries are returned as a pass.
        /// </summary>
        public static Dictionary<string, string> ChecXSD(string projectType, string areaCode, string zbQDFile, string tbQDFile, string kzjQDFile, string xsdCheckPath, bool isZLGl = false)
        {
            string checkMessage = "";
            Dictionary<string, string> result = new Dictionary<string, string>();
            string fileKind = "";
            try
            {
                // These two defaults are the pass result; every failure path overwrites both keys
                // through the indexer instead of adding them.
                result.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36126), "");
                result.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36142), a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36164));
                if (!string.IsNullOrEmpty(zbQDFile) && File.Exists(zbQDFile))
                {
                    fileKind = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36176);
                    checkMessage = new XSDCommonHelper(zbQDFile, areaCode, GlobalQingBiao.gPro.CityCode, projectType, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36192), xsdCheckPath, false).CheckXSDIsOk();
                }
                else if (!string.IsNullOrEmpty(tbQDFile) && File.Exists(tbQDFile))
                {
                    fileKind = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36198);
                    checkMessage = new XSDCommonHelper(tbQDFile, areaCode, GlobalQingBiao.gPro.CityCode, projectType, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36214), xsdCheckPath, isZLGl).CheckXSDIsOk();
                }
                else if (!string.IsNullOrEmpty(kzjQDFile) && File.Exists(kzjQDFile))
                {
                    fileKind = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36220);
                    checkMessage = new XSDCommonHelper(kzjQDFile, areaCode, GlobalQingBiao.gPro.CityCode, projectType, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36238), xsdCheckPath, false).CheckXSDIsOk();
                }
                // An empty message from the first check is a pass, so the fallback checks below
                // run only after it fails.
                if (string.IsNullOrEmpty(checkMessage))
                {
                    return result;
                }
                string xsdCode = "";
                // A comma-separated list such as "A,,B" gives the items "A", "", "B"; the empty
                // item is skipped by the check below.
                List<string> xsdCodes = string.IsNullOrEmpty(GlobalQingBiao.gPro.CheckXsdCode) ? new List<string>() : GlobalQingBiao.gPro.CheckXsdCode.Split(',').ToList();
                if (xsdCodes.Count > 0)
                {
                    // Each code is tried against the same file the first check chose, and the
                    // first one that passes ends the method. If every code fails, checkMessage
                    // keeps the last code's message.
                    foreach (string item in xsdCodes)
                    {
                        xsdCode = item;
                        if (!string.IsNullOrEmpty(xsdCode))
                        {
                            if (!string.IsNullOrEmpty(zbQDFile) && File.Exists(zbQDFile))
                            {
                                fileKind = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36244);
                                checkMessage = XSDCheckHelper.XsdCheck("", zbQDFile, "", "", "", "", areaCode, xsdCode, projectType, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36256));
                            }
                            else if (!string.IsNullOrEmpty(tbQDFile) && File.Exists(tbQDFile))
                            {
                                fileKind = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36262);
                                // Builds a fresh XSDCommonHelper for the tender file on every pass
                                // of the loop. When its RequireQDXSDCode result matches the
                                // looked-up value, xsdCode is replaced for this call only; the
                                // next loop item resets it.
                                if (new XSDCommonHelper(tbQDFile, areaCode, GlobalQingBiao.gPro.CityCode, projectType, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36274), xsdCheckPath, isZLGl).RequireQDXSDCode() == a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36280))
                                {
                                    xsdCode = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36290);
                                }
                                checkMessage = XSDCheckHelper.XsdCheck("", "", "", tbQDFile, "", "", areaCode, xsdCode, projectType, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36300));
                            }
                            else if (!string.IsNullOrEmpty(kzjQDFile) && File.Exists(kzjQDFile))
                            {
                                fileKind = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36306);
                                checkMessage = XSDCheckHelper.XsdCheck("", "", "", "", "", kzjQDFile, areaCode, xsdCode, projectType, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36320));
                            }
                            // This test uses IsNullOrWhiteSpace, so a message of only spaces
                            // counts as a pass here, although the first check above would count it
                            // as a failure.
                            if (string.IsNullOrWhiteSpace(checkMessage))
                            {
                                return result;
                            }
                        }
                    }
                }
                // Only for city codes with one of these three prefixes, a last check runs through
                // FileXSDCheckEx. It always checks tbQDFile, whichever file was chosen above.
                if (GlobalQingBiao.gPro.CityCode.StartsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36326)) || GlobalQingBiao.gPro.CityCode.StartsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36334)) || GlobalQingBiao.gPro.CityCode.StartsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36342)))
                {
                    FileXSDCheckEx fileXSDCheckEx = new FileXSDCheckEx();
                    fileXSDCheckEx.Reset();
                    fileXSDCheckEx.SetXmFileName(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36350));
                    fileXSDCheckEx.SetDwgcInfo(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36376), a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36496));
                    if (fileXSDCheckEx.XSDCheckQD(tbQDFile, a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36516) + areaCode + a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36540)))
                    {
                        return result;
                    }
                }
                // Reaching here means every check failed; the message names the file kind in fileKind
                // and differs for an IsYSQD project.
                result[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36562)] = fileKind + (GlobalQingBiao.gPro.IsYSQD ? a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36600) : a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36578));
                result[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36626)] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36648);
                return result;
            }
            catch (Exception ex)
            {
                // fileKind holds the kind set by the last branch that ran before the exception,
                // and it is empty if the exception came before any file branch.
                result[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36662)] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36678) + fileKind + a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36692) + ex.Message + Environment.NewLine + ex.StackTrace;
                result[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36716)] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36738);
                return result;
            }
        }

        /// <summary>
        /// Returns "" when the file can't be read or parsed, or when the node is missing. Otherwise
        /// it tries three attribute lookups in order and returns the first non-empty value; the
        /// third is returned even if it is empty.
        /// </summary>
        public string GetZTBFileVersion(string xmlPath)
        {
            string version = "";
            try
            {
                // The file is read fully into memory and then parsed from a MemoryStream, not
                // parsed from the path.
                byte[] content = File.ReadAllBytes(xmlPath);
                MemoryStream inStream = new MemoryStream(content);
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external resources that the document refers to are not fetched
                // during Load.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(inStream);
                XmlNode xmlNode = xmlDocument.SelectSingleNode(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36752));
                if (xmlNode == null)
                {
                    return version;
                }
                version = xmlNode.Attributes[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36778)] != null ? xmlNode.Attributes[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36788)].Value : "";
                if (!string.IsNullOrEmpty(version))
                {
                    return version;
                }
                version = xmlNode.Attributes[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36798)] != null ? xmlNode.Attributes[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36816)].Value : "";
                if (!string.IsNullOrEmpty(version))
                {
                    return version;
                }
                if (xmlNode.Attributes[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36834)] != null)
                {
                    return xmlNode.Attributes[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36846)].Value;
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        public XSDHelper()
        {
            this.listDQXsdCheck = DQCheckItemHelper.GetXsdCode();
        }

        /// <summary>
        /// With no projectType, rows match on area and on an Interface value built from a fixed
        /// prefix plus InterfaceType. With a projectType, InterfaceType is ignored and rows match
        /// on area and project type.
        /// </summary>
        public List<QingBiao_Set_XsdCheck> GetXSDCodeLst(string InterfaceType, string xiaQuCode, string projectType = null)
        {
            if (string.IsNullOrEmpty(projectType))
            {
                return (from o in this.listDQXsdCheck
                        where o.AreaCode == xiaQuCode && o.Interface == a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(59770) + InterfaceType
                        select o).ToList();
            }
            return (from o in this.listDQXsdCheck
                    where o.AreaCode == xiaQuCode && o.projectType == projectType
                    select o).ToList();
        }
    }
}
