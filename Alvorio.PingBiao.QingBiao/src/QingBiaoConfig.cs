/*
 * Reads checking options from an XML document and exposes them as on/off flags and raw string
 * settings. Init builds the document from a string resource, taken from a separately loaded
 * resource assembly when one is found and otherwise from this assembly's own resources.
 * GetCommonValue reads nodes under the QingBiaoConfig section, GetCommonValue2 reads nodes under
 * the QingBiaoConfigNew section, and GetNodeValue reads any node by XPath. The three share one
 * dictionary cache, so each key is read from XML once until Init runs again. Nearly every property
 * is a one-line comparison of one of these lookups against "True".
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Resources;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Each instance owns one parsed document and one cache of values read from it. Both the
    /// resource variant and the Access handling are fixed at construction and cannot be changed
    /// later.
    /// </summary>
    public class QingBiaoConfig : IQingBiaoCfg
    {
        /// <summary>
        /// When set, the indexed string values returned by GetCommonValue and GetCommonValue2 get
        /// two text replacements before they are cached. The "True"/"False" flag results are never
        /// altered.
        /// </summary>
        private bool IsAccess;
        /// <summary>
        /// Suffix that Init appends to the resource name "QingBiaoConfig" to pick a variant, with
        /// the plain name as the fallback.
        /// </summary>
        private string lxmc;
        /// <summary>
        /// Consulted only by Init outside ASP.NET, and only when no QingBiaoConfig.dll sits next to
        /// this assembly.
        /// </summary>
        protected string sDllPath;
        /// <summary>
        /// All XPath lookups except the external "configfile" case run against this document's root
        /// element.
        /// </summary>
        private XmlDocument doc;
        /// <summary>
        /// The three lookup methods share this dictionary, so a key first read through one of them
        /// is answered from the cache by the others. Each entry's key is the plain concatenation of
        /// the name and the index or attribute name. For example, "QtxmZLJEError" with index "2" is
        /// stored as "QtxmZLJEError2".
        /// </summary>
        private Dictionary<string, string> dicConfig = new Dictionary<string, string>();

        /// <summary>
        /// doc stays null until Init runs; the first lookup runs Init if it has not run yet.
        /// DQInfo picks which resource variant Init loads.
        /// </summary>
        public QingBiaoConfig(bool IsAccess, string DQInfo)
        {
            lxmc = "";
            sDllPath = string.Empty;
            this.IsAccess = IsAccess;
            // Concatenating a null DQInfo into the resource name adds nothing, so a null value
            // behaves like "": Init then asks for "QingBiaoConfig" both times.
            lxmc = DQInfo;
        }

        public QingBiaoConfig(string dllPath, bool IsAccess, string DQInfo)
            : this(IsAccess, DQInfo)
        {
            // Runs after the chained constructor, so this path replaces the empty default that
            // constructor set.
            sDllPath = dllPath;
        }

        #region 属性

        /// <summary>
        /// A flag is true when its node exists and has a "value" attribute whose text is anything
        /// other than "False". For example, value="0" or value="" gives true, while a missing node
        /// or a missing attribute gives false.
        /// </summary>
        public bool QingDanValidCheck
        {
            get { return GetCommonValue("QingDanValidCheck", "") == "True"; }
        }

        public bool QueQingDan
        {
            get { return GetCommonValue("QueQingDan", "") == "True"; }
        }

        public bool DuoQingDan
        {
            get { return GetCommonValue("DuoQingDan", "") == "True"; }
        }

        public bool QingDanMcError
        {
            get { return GetCommonValue("QingDanMcError", "") == "True"; }
        }

        public bool QingDanXMTZError
        {
            get { return GetCommonValue("QingDanXMTZError", "") == "True"; }
        }

        public bool QingDanDwError
        {
            get { return GetCommonValue("QingDanDwError", "") == "True"; }
        }

        public bool QingDanSlError
        {
            get { return GetCommonValue("QingDanSlError", "") == "True"; }
        }

        public bool QingDanCFError
        {
            get { return GetCommonValue("QingDanCFError", "") == "True"; }
        }

        /// <summary>
        /// 开启如果是单位工程下面为分部分项就提示错误
        /// </summary>
        public bool CheckDanWeiGC_ParentNo
        {
            get { return GetCommonValue("CheckDanWeiGC_ParentNo", "") == "True"; }
        }

        /// <summary>
        /// 单项工程重复提示
        /// </summary>
        public bool CheckDanXiangGC
        {
            get { return GetCommonValue("CheckDanXiangGC", "") == "True"; }
        }

        /// <summary>
        /// 单位工程重复提示
        /// </summary>
        public bool CheckDanWeiGC
        {
            get
            {
                if (GetCommonValue("CheckDanWeiGC", "") == "")
                {
                    return true;
                }
                else
                {
                    return GetCommonValue("CheckDanWeiGC", "") == "True";
                }
            }
        }

        public bool QingDanBTValidCheck
        {
            // Unlike the neighbouring flags, this one reads the QingBiaoConfigNew section, where a
            // missing node counts as true.
            get { return GetCommonValue2("QingDanBTValidCheck", "") == "True"; }
        }

        public bool QueQingDanBT
        {
            // Reads the QingBiaoConfig section, not QingBiaoConfigNew, so a missing node here
            // gives false.
            get { return GetCommonValue("QueQingDanBT", "") == "True"; }
        }

        public bool DuoQingDanBT
        {
            get { return GetCommonValue("DuoQingDanBT", "") == "True"; }
        }

        public bool QingDanBTMcError
        {
            get { return GetCommonValue("QingDanBTMcError", "") == "True"; }
        }

        public bool QingDanBTDwError
        {
            get { return GetCommonValue("QingDanBTDwError", "") == "True"; }
        }

        public bool QingDanBTSlError
        {
            get { return GetCommonValue("QingDanBTSlError", "") == "True"; }
        }

        public bool QingDanBTCFError
        {
            get { return GetCommonValue("QingDanBTCFError", "") == "True"; }
        }

        public bool Csxm1ValidCheck
        {
            get { return GetCommonValue("Csxm1ValidCheck", "") == "True"; }
        }

        public bool QueCsxm1
        {
            get { return GetCommonValue("QueCsxm1", "") == "True"; }
        }

        public bool Csxm1MCError
        {
            get { return GetCommonValue("Csxm1MCError", "") == "True"; }
        }

        public bool Csxm1CFError
        {
            get { return GetCommonValue("Csxm1CFError", "") == "True"; }
        }

        public bool Csxm2ValidCheck
        {
            get { return GetCommonValue("Csxm2ValidCheck", "") == "True"; }
        }

        public bool QueCsxm2
        {
            get { return GetCommonValue("QueCsxm2", "") == "True"; }
        }

        public bool Csxm2MCError
        {
            get { return GetCommonValue("Csxm2MCError", "") == "True"; }
        }

        public bool Csxm2CFError
        {
            get { return GetCommonValue("Csxm2CFError", "") == "True"; }
        }

        public bool QtxmValidCheck
        {
            get { return GetCommonValue("QtxmValidCheck", "") == "True"; }
        }

        public bool QtxmZLJEError
        {
            get { return GetCommonValue("QtxmZLJEError", "") == "True"; }
        }

        public bool QtxmZYGCZGJError
        {
            get { return GetCommonValue("QtxmZYGCZGJError", "") == "True"; }
        }

        public bool ZljeValidCheck
        {
            get { return GetCommonValue("ZljeValidCheck", "") == "True"; }
        }

        public bool ZljeQXError
        {
            get { return GetCommonValue("ZljeQXError", "") == "True"; }
        }

        public bool ZljeDXError
        {
            get { return GetCommonValue("ZljeDXError", "") == "True"; }
        }

        public bool ZljeMcError
        {
            get { return GetCommonValue("ZljeMcError", "") == "True"; }
        }

        public bool ZljeDWError
        {
            get { return GetCommonValue("ZljeDWError", "") == "True"; }
        }

        public bool ZljeJEError
        {
            get { return GetCommonValue("ZljeJEError", "") == "True"; }
        }

        public bool ZljeCFError
        {
            get { return GetCommonValue("ZljeCFError", "") == "True"; }
        }

        public bool ZgclValidCheck
        {
            get { return GetCommonValue("ZgclValidCheck", "") == "True"; }
        }

        public bool ZgclQueXiang
        {
            get { return GetCommonValue("ZgclQueXiang", "") == "True"; }
        }

        public bool ZgclDuoXiang
        {
            get { return GetCommonValue("ZgclDuoXiang", "") == "True"; }
        }

        public bool ZgclMcError
        {
            get { return GetCommonValue("ZgclMcError", "") == "True"; }
        }

        public bool ZgclGEXHError
        {
            get { return GetCommonValue("ZgclGEXHError", "") == "True"; }
        }

        public bool ZgclDWError
        {
            get { return GetCommonValue("ZgclDWError", "") == "True"; }
        }

        public bool ZgclDJError
        {
            get { return GetCommonValue("ZgclDJError", "") == "True"; }
        }

        public bool ZgclCFError
        {
            get { return GetCommonValue("ZgclCFError", "") == "True"; }
        }

        public bool ZygczgjValidCheck
        {
            get { return GetCommonValue("ZygczgjValidCheck", "") == "True"; }
        }

        public bool ZygczgjQueXiang
        {
            get { return GetCommonValue("ZygczgjQueXiang", "") == "True"; }
        }

        public bool ZygczgjDuoXiang
        {
            get { return GetCommonValue("ZygczgjDuoXiang", "") == "True"; }
        }

        public bool ZygczgjMCError
        {
            get { return GetCommonValue("ZygczgjMCError", "") == "True"; }
        }

        public bool ZygczgjGCMRError
        {
            get { return GetCommonValue("ZygczgjGCMRError", "") == "True"; }
        }

        public bool ZygczgjJEError
        {
            get { return GetCommonValue("ZygczgjJEError", "") == "True"; }
        }

        public bool ZygczgjCFError
        {
            get { return GetCommonValue("ZygczgjCFError", "") == "True"; }
        }

        public bool JrgValidCheck
        {
            get { return GetCommonValue("JrgValidCheck", "") == "True"; }
        }

        public bool JrgQueXiang
        {
            get { return GetCommonValue("JrgQueXiang", "") == "True"; }
        }

        public bool JrgDuoXiang
        {
            get { return GetCommonValue("JrgDuoXiang", "") == "True"; }
        }

        public bool JrgMcError
        {
            get { return GetCommonValue("JrgMcError", "") == "True"; }
        }

        public bool JrgDwError
        {
            get
            {
                if (GetCommonValue("JrgDwError", "") == "")
                {
                    return true;
                }
                else
                {
                    return GetCommonValue("JrgDwError", "") == "True";
                }
            }
        }

        public bool JrgSLError
        {
            get { return GetCommonValue("JrgSLError", "") == "True"; }
        }

        public bool JrgCFError
        {
            get { return GetCommonValue("JrgCFError", "") == "True"; }
        }

        public bool JgclValidCheck
        {
            get { return GetCommonValue("JgclValidCheck", "") == "True"; }
        }

        public bool JgclQueXiang
        {
            get { return GetCommonValue("JgclQueXiang", "") == "True"; }
        }

        public bool JgclDuoXiang
        {
            get { return GetCommonValue("JgclDuoXiang", "") == "True"; }
        }

        public bool JgclMcError
        {
            get { return GetCommonValue("JgclMcError", "") == "True"; }
        }

        public bool JgclGGXHError
        {
            get { return GetCommonValue("JgclGGXHError", "") == "True"; }
        }

        public bool JgclDWError
        {
            get { return GetCommonValue("JgclDWError", "") == "True"; }
        }

        public bool JgclDJError
        {
            get { return GetCommonValue("JgclDJError", "") == "True"; }
        }

        public bool JgclCFError
        {
            get { return GetCommonValue("JgclCFError", "") == "True"; }
        }

        public bool QuFeiCheck
        {
            // Same rule as the other flags: only an explicit value="False", a missing attribute or
            // a missing node turns it off.
            get { return GetCommonValue("QuFeiCheck", "") == "True"; }
        }

        public bool JscwValidCheck
        {
            get { return GetCommonValue("JscwValidCheck", "") == "True"; }
        }

        public bool JscwXMQDHJError
        {
            get { return GetCommonValue("JscwXMQDHJError", "") == "True"; }
        }

        public bool JscwCSXMQDJJHJError
        {
            get { return GetCommonValue("JscwCSXMQDJJHJError", "") == "True"; }
        }

        public bool JscwQTXMHJError
        {
            get { return GetCommonValue("JscwQTXMHJError", "") == "True"; }
        }

        public bool JscwJRGRGError
        {
            get { return GetCommonValue("JscwJRGRGError", "") == "True"; }
        }

        public bool JscwJRGCLError
        {
            get { return GetCommonValue("JscwJRGCLError", "") == "True"; }
        }

        public bool JscwJRGJXError
        {
            get { return GetCommonValue("JscwJRGJXError", "") == "True"; }
        }

        public bool JscwJRGXMFYZJError
        {
            get { return GetCommonValue("JscwJRGXMFYZJError", "") == "True"; }
        }

        public bool JscwZCBFUFXMQDJJBError
        {
            get { return GetCommonValue("JscwZCBFUFXMQDJJBError", "") == "True"; }
        }

        public bool JscwQdzgjError
        {
            get { return GetCommonValue("JscwQdzgjError", "") == "True"; }
        }

        public bool JscwCszgjError
        {
            get { return GetCommonValue("JscwCszgjError", "") == "True"; }
        }

        public bool JscwDwgczj
        {
            get { return GetCommonValue("JscwDwgczj", "") == "True"; }
        }

        public bool JscwQDZJ
        {
            get { return GetCommonValue("JscwQDZJ", "") == "True"; }
        }

        public bool JscwCSXM1JE
        {
            get { return GetCommonValue("JscwCSXM1JE", "") == "True"; }
        }

        public bool JscwCSXM2HJ
        {
            get { return GetCommonValue("JscwCSXM2HJ", "") == "True"; }
        }

        public bool JscwJRGXMHJ
        {
            get { return GetCommonValue("JscwJRGXMHJ", "") == "True"; }
        }

        public bool JscwZGJCLHJ
        {
            get { return GetCommonValue("JscwZGJCLHJ", "") == "True"; }
        }

        public bool JscwJGCLHJ
        {
            get { return GetCommonValue("JscwJGCLHJ", "") == "True"; }
        }

        public bool JscwQDZHDJ
        {
            get { return GetCommonValue("JscwQDZHDJ", "") == "True"; }
        }

        public bool JscwCSXMZHDJ
        {
            get { return GetCommonValue("JscwCSXMZHDJ", "") == "True"; }
        }

        public bool JscwGCZZJ
        {
            get { return GetCommonValue("JscwGCZZJ", "") == "True"; }
        }

        /// <summary>
        /// Follows the same flag rule and shares the cache, so its result stays fixed until Init is
        /// called again.
        /// </summary>
        public bool QingDanBJYZ
        {
            get { return GetCommonValue("QingDanBJYZ", "") == "True"; }
        }

        public bool JscwDXGC1
        {
            // Read through GetCommonValue2, so the node defaults to on when QingBiaoConfigNew has
            // no JscwDXGC1 element.
            get { return GetCommonValue2("JscwDXGC1", "") == "True"; }
        }

        public bool JscwDXGC2
        {
            get { return GetCommonValue2("JscwDXGC2", "") == "True"; }
        }

        /// <summary>
        /// Returns the raw text of the attribute named "value" plus the index, so index "1" reads
        /// value1. An absent or empty attribute gives "". Passing an empty index returns the
        /// "True"/"False" flag instead.
        /// </summary>
        public string QtxmZLJEErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("QtxmZLJEError", ConfigIndex);
        }

        public string QtxmZYGCZGJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("QtxmZYGCZGJError", ConfigIndex);
        }

        public string JscwXMQDHJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwXMQDHJError", ConfigIndex);
        }

        public string JscwCSXMQDJJHJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwCSXMQDJJHJError", ConfigIndex);
        }

        public string JscwQTXMHJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwQTXMHJError", ConfigIndex);
        }

        public string JscwJRGRGErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwJRGRGError", ConfigIndex);
        }

        public string JscwJRGCLErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwJRGCLError", ConfigIndex);
        }

        public string JscwJRGJXErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwJRGJXError", ConfigIndex);
        }

        public string JscwJRGXMFYZJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwJRGXMFYZJError", ConfigIndex);
        }

        public string JscwZCBFUFXMQDJJBErrorConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwZCBFUFXMQDJJBError", ConfigIndex);
        }

        /// <summary>
        /// Reads the same JscwDwgczj node as the JscwDwgczj flag, but from an indexed attribute
        /// rather than from "value".
        /// </summary>
        public string JscwDwgczjConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwDwgczj", ConfigIndex);
        }

        public string JscwGCZZJConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwGCZZJ", ConfigIndex);
        }

        public string JscwCSXM1JEConfig(string ConfigIndex)
        {
            return GetCommonValue("JscwCSXM1JE", ConfigIndex);
        }

        public string MathCheckMothed
        {
            get
            {
                // The path is resolved relative to the root element, so the root must have a
                // QBConfigRoot child. A missing node gives "". If the node exists but lacks
                // CheckMethod, a NullReferenceException is thrown.
                return GetNodeValue("QBConfigRoot/JscwSetting/MathCheckSetting/MathCheckType/Check", "CheckMethod");
            }
        }

        public decimal MathCheckData
        {
            get
            {
                // The text is parsed with the current culture. An absent node yields "" and so a
                // FormatException, while "0.01" yields 0.01m.
                return decimal.Parse(GetNodeValue("QBConfigRoot/JscwSetting/MathCheckSetting/MathCheckType/Check", "Value"));
            }
        }

        #endregion //属性

        #region 对外公共方法

        /// <summary>
        /// 根据Key获取参数某个节点值
        /// </summary>
        /// <param name="key">父节点</param>
        /// <returns>节点返回值</returns>
        public string GetCommonValue(string key, string ConfigIndex = "")
        {
            // An empty index makes the cache key the bare node name, which the indexed lookups of
            // that node never produce.
            if (dicConfig.ContainsKey(key + ConfigIndex))
            {
                return dicConfig[key + ConfigIndex];
            }
            else
            {
                if (doc == null)
                {
                    Init();
                }

                string returnValue = "";
                // The path is relative to the root element. For example, key "QueQingDan" selects
                // the root's QingBiaoConfig/QueQingDan child.
                XmlNode xn = doc.DocumentElement.SelectSingleNode("QingBiaoConfig/" + key);
                if (string.IsNullOrEmpty(ConfigIndex))
                {
                    // Only the literal text "False" switches a flag off. "false" or "0" still
                    // yields "True".
                    if (xn != null && xn.Attributes["value"] != null && xn.Attributes["value"].Value != "False")
                    {
                        returnValue = "True";
                    }
                    else
                    {
                        returnValue = "False";
                    }
                }
                else
                {
                    // Indexed lookups return the attribute text unchanged. A missing node, a
                    // missing attribute and an empty attribute all collapse to "".
                    if (xn != null && xn.Attributes["value" + ConfigIndex] != null && xn.Attributes["value" + ConfigIndex].Value != "")
                    {
                        returnValue = xn.Attributes["value" + ConfigIndex].Value;
                    }
                    else
                    {
                        returnValue = "";
                    }

                    if (IsAccess)
                    {
                        returnValue = returnValue.Replace("xi:include", "xi_include");
                        returnValue = returnValue.Replace("href=\"\"#xpointer(/configuration/validlicense/*)\"\"", "");
                    }
                }
                // Empty and "False" results are cached too, so an absent node is not searched
                // again until Init rebuilds the cache. The ContainsKey check above means Add never
                // meets an existing key.
                dicConfig.Add(key + ConfigIndex, returnValue);
                return returnValue;
            }
        }

        public string GetCommonValue2(string key, string ConfigIndex = "")
        {
            // Caching works exactly as in GetCommonValue and shares the same dictionary. A key
            // cached there is returned here without reading QingBiaoConfigNew.
            if (dicConfig.ContainsKey(key + ConfigIndex))
            {
                return dicConfig[key + ConfigIndex];
            }
            else
            {
                if (doc == null)
                {
                    Init();
                }

                string returnValue = "";
                XmlNode xn = doc.DocumentElement.SelectSingleNode("QingBiaoConfigNew/" + key);
                if (string.IsNullOrEmpty(ConfigIndex))
                {
                    // A missing node counts as on. A node that exists without a "value" attribute
                    // counts as off, the reverse of what its absence would give.
                    if (xn == null)
                    {
                        returnValue = "True";
                    }
                    else if (xn.Attributes["value"] != null && xn.Attributes["value"].Value != "False")
                    {
                        returnValue = "True";
                    }
                    else
                    {
                        returnValue = "False";
                    }
                }
                else
                {
                    // The indexed branch matches GetCommonValue, including the Access
                    // replacements, and differs only in the section it reads.
                    if (xn != null && xn.Attributes["value" + ConfigIndex] != null && xn.Attributes["value" + ConfigIndex].Value != "")
                    {
                        returnValue = xn.Attributes["value" + ConfigIndex].Value;
                    }
                    else
                    {
                        returnValue = "";
                    }

                    if (IsAccess)
                    {
                        returnValue = returnValue.Replace("xi:include", "xi_include");
                        returnValue = returnValue.Replace("href=\"\"#xpointer(/configuration/validlicense/*)\"\"", "");
                    }
                }
                dicConfig.Add(key + ConfigIndex, returnValue);
                return returnValue;
            }
        }

        /// <summary>
        /// 根据Key获取参数某个节点的指定属性
        /// </summary>
        /// <param name="key">节点</param>
        /// <param name="AttribName">属性名</param>
        /// <returns>属性值</returns>
        public string GetNodeValue(string key, string AttribName)
        {
            string returnValue = "";
            // The cache key joins the XPath and the attribute name, so each path and attribute
            // pair is read only once.
            if (dicConfig.ContainsKey(key + AttribName))
            {
                return dicConfig[key + AttribName];
            }
            // Only the attribute name "configfile" is read from an external QingBiaoConfig.config
            // file. Every other name goes straight to the resource document.
            if (AttribName == "configfile")
            {
                if (HttpContext.Current != null)
                {
                    // Under ASP.NET the file is looked for in the runtime's bin directory, and
                    // outside it in the process's current directory.
                    string basePath = System.Web.HttpRuntime.BinDirectory;
                    if (File.Exists(basePath + "/QingBiaoConfig.config"))
                    {
                        XmlDocument cfgDoc = new XmlDocument();
                        cfgDoc.XmlResolver = null;
                        cfgDoc.Load(basePath + "/QingBiaoConfig.config");
                        // Here the XPath is evaluated from the file's document node, so it must
                        // name the file's root element. The embedded lookup below starts from the
                        // root element instead.
                        XmlNode xn = cfgDoc.SelectSingleNode(key);
                        if (xn != null)
                        {
                            returnValue = xn.Attributes[AttribName].Value;
                        }
                        // A missing node still caches "". If the node exists without the
                        // attribute, the lookup throws before anything is cached.
                        dicConfig.Add(key + AttribName, returnValue);
                        return returnValue;
                    }
                }
                else
                {
                    string basePath = Environment.CurrentDirectory;
                    if (File.Exists(basePath + "/QingBiaoConfig.config"))
                    {
                        XmlDocument cfgDoc = new XmlDocument();
                        cfgDoc.XmlResolver = null;
                        cfgDoc.Load(basePath + "/QingBiaoConfig.config");
                        XmlNode xn = cfgDoc.SelectSingleNode(key);
                        if (xn != null)
                        {
                            returnValue = xn.Attributes[AttribName].Value;
                        }
                        dicConfig.Add(key + AttribName, returnValue);
                        return returnValue;
                    }
                }
            }

            // This point is also reached when "configfile" was asked for but no external file
            // exists, so the embedded document answers instead.
            if (doc == null)
            {
                Init();
            }
            XmlNode result = doc.DocumentElement.SelectSingleNode(key);
            if (result != null)
            {
                // A node without the requested attribute throws a NullReferenceException here. A
                // missing node returns "".
                returnValue = result.Attributes[AttribName].Value;
            }
            dicConfig.Add(key + AttribName, returnValue);
            return returnValue;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Init discards both the document and the cache, so every value is read again
            // afterwards. GetCommonValue, GetCommonValue2 and GetNodeValue run it themselves when
            // doc is still null.
            doc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the loaded XML are not
            // fetched.
            doc.XmlResolver = null;
            string xmlText = "";
            // The cache is replaced before loading. If LoadXml throws, doc stays an empty non-null
            // document, so later lookups do not re-run Init and fail on its null root element.
            dicConfig = new Dictionary<string, string>();
            string path = string.Empty;
            // Under ASP.NET the resource assembly is looked up in the application's bin folder.
            // Otherwise it is looked for next to this assembly first, then at the path given to
            // the constructor.
            if (HttpContext.Current != null)
            {
                // Under ASP.NET only this path is tried, and sDllPath is ignored.
                path = HttpContext.Current.Server.MapPath("~/bin/") + "QingBiaoConfig.dll";
            }
            else
            {
                string asmlocation = GetType().Assembly.Location;
                // Cuts the file name off the assembly location. For example, C:\app\lib\X.dll
                // becomes C:\app\lib, to which "\QingBiaoConfig.dll" is then appended with a fixed
                // backslash.
                asmlocation = asmlocation.Substring(0, asmlocation.LastIndexOf(Path.DirectorySeparatorChar));
                path = asmlocation + "\\QingBiaoConfig.dll";
                if (!File.Exists(path))
                {
                    // An empty sDllPath fails the File.Exists check below, so loading falls
                    // through to the built-in resource.
                    path = sDllPath;
                }
            }

            if (File.Exists(path))
            {
                System.Reflection.Assembly _assembly = System.Reflection.Assembly.LoadFile(path);
                // The resource base name is fixed, so the loaded assembly must contain resources
                // under exactly this name.
                ResourceManager rm = new ResourceManager("QDPDFWriterDlg.Properties.Resources", _assembly);
                // The variant name is tried first. For example, lxmc "A" looks up
                // "QingBiaoConfigA" and falls back to "QingBiaoConfig" when that lookup returns
                // null or empty.
                xmlText = rm.GetString("QingBiaoConfig" + lxmc);
                if (string.IsNullOrEmpty(xmlText))
                {
                    xmlText = rm.GetString("QingBiaoConfig");
                }
            }
            if (string.IsNullOrEmpty(xmlText))
            {
                // Used when no resource assembly was found, or when it held neither resource name.
                xmlText = Properties.Resources.QingBiaoConfig;
            }

            // Malformed XML throws an XmlException here. The document keeps whatever content this
            // last successful load produced until Init runs again.
            doc.LoadXml(xmlText);
        }
        #endregion //公共方法
    }
}
