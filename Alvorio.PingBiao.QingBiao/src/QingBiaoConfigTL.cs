/*
 * Reads checking switches and numeric settings from an XML configuration and exposes them as
 * properties and lookup methods. Every property and method funnels into GetCommonValue or
 * GetNodeValue. Both call Init lazily on first use, query the loaded XmlDocument by XPath and
 * memoise each answer in one dictionary they share. Init takes the XML text from a string resource
 * in an external assembly, found beside this one or under the web application's mapped path, and
 * falls back to a resource compiled into this assembly. The bool properties are true only when
 * GetCommonValue answers 是, while the ConfigIndex methods return raw attribute text.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Each instance loads and caches its own copy of the configuration. The two constructor inputs
    /// steer Init's resource lookup and GetCommonValue's text replacement.
    /// </summary>
    public class QingBiaoConfigTL
    {
        /// <summary>
        /// When true, GetCommonValue applies its two resource-defined Replace calls, but only on
        /// lookups with a non-empty ConfigIndex.
        /// </summary>
        private bool bIsAccess = false;
        /// <summary>
        /// Appended to the configuration resource name in Init to pick a variant. If the external
        /// assembly has no text under that name, Init retries with a fixed name.
        /// </summary>
        private string strDQInfo = "";
        /// <summary>
        /// Fallback assembly path. Init uses it only outside a web request, and only when no
        /// assembly file sits beside this one. The two-argument constructor leaves it empty, so
        /// File.Exists fails and the embedded configuration is used.
        /// </summary>
        protected string sDllPath = string.Empty;

        /// <summary>
        /// Xml对象
        /// </summary>
        private XmlDocument _doc;
        /// <summary>
        /// Memo of looked-up strings. It stays null until Init runs, which is why the cache probes
        /// test for null while the later Add calls rely on Init having created it.
        /// </summary>
        private Dictionary<string, string> dicCache = null;

        /// <summary>
        /// Nothing is loaded here; the XML is read on the first property or lookup. sDllPath stays
        /// empty, so the external assembly can only be found next to this assembly or through the
        /// web mapped path.
        /// </summary>
        public QingBiaoConfigTL(bool IsAccess, string DQInfo)
        {
            strDQInfo = "";
            sDllPath = string.Empty;
            bIsAccess = IsAccess;
            strDQInfo = DQInfo;
        }

        /// <summary>
        /// Runs the two-argument constructor first, then stores the path Init tries when no
        /// assembly sits beside this one in a non-web process.
        /// </summary>
        public QingBiaoConfigTL(string dllPath, bool IsAccess, string DQInfo)
            : this(IsAccess, DQInfo)
        {
            sDllPath = dllPath;
        }

        /// <summary>
        /// 是否检查清单
        /// </summary>
        public bool QingDanValidCheck
        {
            get
            {
                // Typical switch. GetCommonValue is called with an empty ConfigIndex, so it
                // answers with one of two resource strings, and this comparison turns that answer
                // into a bool. The first such read triggers Init; later reads of the same key come
                // from the cache.
                return GetCommonValue(Properties.Resources.QingDanValidCheck, "") == "是";            //清单是否进行工程量复核检查
            }
        }
        /// <summary>
        /// 缺项的清单不检查
        /// </summary>
        public bool QueQingDan
        {
            get
            {
                return GetCommonValue(Properties.Resources.QueQingDan, "") == "是";            //缺项的清单不检查
            }
        }
        /// <summary>
        /// 是否重复的清单不检查
        /// </summary>
        public bool DuoQingDan
        {
            get
            {
                return GetCommonValue(Properties.Resources.DuoQingDan, "") == "是";            //重复的清单不检查
            }
        }
        /// <summary>
        /// 检查清单名称错误
        /// </summary>
        public bool QingDanMcError
        {
            get
            {
                return GetCommonValue(Properties.Resources.QingDanMcError, "") == "是";            //是否检查清单名称错误
            }
        }
        /// <summary>
        /// 检查清单项目特征错误
        /// </summary>
        public bool QingDanXMTZError
        {
            get
            {
                return GetCommonValue(Properties.Resources.QingDanXMTZError, "") == "是";            //是否检查清单项目特征错误
            }
        }
        /// <summary>
        /// For every switch, a missing XML node or a missing value attribute gives the same answer
        /// as a value equal to the comparison resource. An absent setting therefore does not simply
        /// default to false.
        /// </summary>
        public bool QingDanDwError
        {
            get
            {
                return GetCommonValue(Properties.Resources.QingDanDwError, "") == "是";            //是否检查清单单位错误
            }
        }
        /// <summary>
        /// 清单数量错误 （清单打合计）
        /// </summary>
        public bool QingDanSlError
        {
            get
            {
                return GetCommonValue(Properties.Resources.QingDanSlError, "") == "是";            //是否检查清单数量错误 （清单打合计）
            }
        }
        /// <summary>
        /// 检查清单单价错误（清单打合计）
        /// </summary>
        public bool QingDanCFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.QingDanCFError, "") == "是";            //是否检查清单单价错误（清单打合计）
            }
        }
        /// <summary>
        /// 检查措施项目
        /// </summary>
        public bool Csxm1ValidCheck
        {
            get
            {
                // Each key is appended to a resource-held XPath prefix. Renaming an XML node means
                // changing the matching resource string, not this getter.
                return GetCommonValue(Properties.Resources.Csxm1ValidCheck, "") == "是";            //清单是否进行工程量复核检查
            }
        }
        /// <summary>
        /// 缺项的措施项目不检查
        /// </summary>
        public bool QueCsxm1
        {
            get
            {
                return GetCommonValue(Properties.Resources.QueCsxm1, "") == "是";            //缺项的清单不检查
            }
        }
        /// <summary>
        /// 检查措施项目名称错误
        /// </summary>
        public bool Csxm1MCError
        {
            get
            {
                return GetCommonValue(Properties.Resources.Csxm1MCError, "") == "是";            //是否检查措施项目名称错误
            }
        }
        /// <summary>
        /// 检查措施项目单价错误（措施项目打合计）
        /// </summary>
        public bool Csxm1CFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.Csxm1CFError, "") == "是";            //是否检查措施项目单价错误（措施项目打合计）
            }
        }

        /// <summary>
        /// 是否检查清单
        /// </summary>
        public bool Csxm2ValidCheck
        {
            get
            {
                // Reads keys separate from the Csxm1 group, so the two groups are switched
                // independently in the XML.
                return GetCommonValue(Properties.Resources.Csxm2ValidCheck, "") == "是";            //清单是否进行工程量复核检查
            }
        }
        /// <summary>
        /// 缺项的清单不检查
        /// </summary>
        public bool QueCsxm2
        {
            get
            {
                return GetCommonValue(Properties.Resources.QueCsxm2, "") == "是";            //缺项的清单不检查
            }
        }
        /// <summary>
        /// 检查暂估明细项目名称错误
        /// </summary>
        public bool Csxm2MCError
        {
            get
            {
                return GetCommonValue(Properties.Resources.Csxm2MCError, "") == "是";            //是否检查暂估明细项目名称错误
            }
        }
        /// <summary>
        /// 检查暂估明细项目单价错误（暂估明细项目打合计）
        /// </summary>
        public bool Csxm2CFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.Csxm2CFError, "") == "是";            //是否检查暂估明细项目单价错误（措施项目打合计）
            }
        }
        /// <summary>
        /// 检查其它项目
        /// </summary>
        public bool QtxmValidCheck
        {
            get
            {
                return GetCommonValue(Properties.Resources.QtxmValidCheck, "") == "是";            //清单是否进行工程量复核检查
            }
        }
        /// <summary>
        /// 检查暂列金额和清单项目中总价暂估差，可能是暂列金额里面存在缺项
        /// </summary>
        public bool QtxmZLJEError
        {
            get
            {
                return GetCommonValue(Properties.Resources.QtxmZLJEError, "") == "是";            //是否检查暂列金额和清单项目中总价暂估差，可能是暂列金额里面存在缺项
            }
        }
        /// <summary>
        /// 检查暂估材料价格错误
        /// </summary>
        public bool QtxmZYGCZGJError
        {
            get
            {
                return GetCommonValue(Properties.Resources.QtxmZYGCZGJError, "") == "是";            //是否检查暂估材料价格错误
            }
        }
        /// <summary>
        /// 是否进行暂列金额自动审核
        /// </summary>
        public bool ZljeValidCheck
        {
            get
            {
                // Each switch is cached under its own key after the first read. Editing the XML
                // afterwards has no effect until Init runs again.
                return GetCommonValue(Properties.Resources.ZljeValidCheck, "") == "是";            //其它项目中的暂列金额是否进行自动审核
            }
        }
        /// <summary>
        /// 自动审核算术错误
        /// </summary>
        public bool ZljeQXError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZljeQXError, "") == "是";            //进行暂列金额自动审核时是否审核算术错误
            }
        }
        /// <summary>
        /// 自动审核单项错误
        /// </summary>
        public bool ZljeDXError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZljeDXError, "") == "是";            //进行暂列金额自动审核时是否审核单项错误
            }
        }
        /// <summary>
        /// 自动审核名称错误
        /// </summary>
        public bool ZljeMcError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZljeMcError, "") == "是";            //进行暂列金额自动审核时是否审核名称错误
            }
        }
        /// <summary>
        /// 自动审核单位错误
        /// </summary>
        public bool ZljeDWError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZljeDWError, "") == "是";            //进行暂列金额自动审核时是否审核单位错误
            }
        }
        /// <summary>
        /// 自动审核金额错误
        /// </summary>
        public bool ZljeJEError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZljeJEError, "") == "是";            //进行暂列金额自动审核时是否审核金额错误
            }
        }
        /// <summary>
        /// 自动审核重复项错误
        /// </summary>
        public bool ZljeCFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZljeCFError, "") == "是";            //进行暂列金额自动审核时是否审核重复项错误
            }
        }
        /// <summary>
        /// 是否进行暂估材料预存自动审核
        /// </summary>
        public bool ZgclValidCheck
        {
            get
            {
                // Nothing in this class makes a group's sub-switches depend on its ValidCheck
                // switch; each getter is an independent lookup.
                return GetCommonValue(Properties.Resources.ZgclValidCheck, "") == "是";            //其它项目中的暂列金额是否进行自动审核
            }
        }
        /// <summary>
        /// 自动审核缺项
        /// </summary>
        public bool ZgclQueXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZgclQueXiang, "") == "是";            //进行暂估材料预存自动审核时是否审核缺项
            }
        }
        /// <summary>
        /// 自动审核多项错误
        /// </summary>
        public bool ZgclDuoXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZgclDuoXiang, "") == "是";            //进行暂估材料预存自动审核时是否审核多项错误
            }
        }
        /// <summary>
        /// 自动审核名称错误
        /// </summary>
        public bool ZgclMcError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZgclMcError, "") == "是";            //进行暂估材料预存自动审核时是否审核名称错误
            }
        }
        /// <summary>
        /// 自动审核规格型号错误
        /// </summary>
        public bool ZgclGEXHError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZgclGEXHError, "") == "是";            //进行暂估材料预存自动审核时是否审核规格型号错误
            }
        }
        /// <summary>
        /// 自动审核单位错误
        /// </summary>
        public bool ZgclDWError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZgclDWError, "") == "是";            //进行暂估材料预存自动审核时是否审核单位错误
            }
        }
        /// <summary>
        /// 自动审核单价错误
        /// </summary>
        public bool ZgclDJError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZgclDJError, "") == "是";            //进行暂估材料预存自动审核时是否审核单价错误
            }
        }
        /// <summary>
        /// 自动审核重复项错误
        /// </summary>
        public bool ZgclCFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZgclCFError, "") == "是";            //进行暂估材料预存自动审核时是否审核重复项错误
            }
        }
        /// <summary>
        /// 是否进行专业工程暂估价自动审核
        /// </summary>
        public bool ZygczgjValidCheck
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZygczgjValidCheck, "") == "是";            //其它项目中的暂列金额是否进行自动审核
            }
        }
        /// <summary>
        /// 自动审核缺项
        /// </summary>
        public bool ZygczgjQueXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZygczgjQueXiang, "") == "是";            //进行专业工程暂估价自动审核时是否审核缺项
            }
        }
        /// <summary>
        /// 自动审核多项错误
        /// </summary>
        public bool ZygczgjDuoXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZygczgjDuoXiang, "") == "是";            //进行专业工程暂估价自动审核时是否审核多项错误
            }
        }
        /// <summary>
        /// 自动审核名称错误
        /// </summary>
        public bool ZygczgjMCError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZygczgjMCError, "") == "是";            //进行专业工程暂估价自动审核时是否审核名称错误
            }
        }
        /// <summary>
        /// 自动审核工程明细错误
        /// </summary>
        public bool ZygczgjGCMRError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZygczgjGCMRError, "") == "是";            //进行专业工程暂估价自动审核时是否审核工程明细错误
            }
        }
        /// <summary>
        /// 自动审核金额错误
        /// </summary>
        public bool ZygczgjJEError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZygczgjJEError, "") == "是";            //进行专业工程暂估价自动审核时是否审核金额错误
            }
        }
        /// <summary>
        /// 自动审核重复项错误
        /// </summary>
        public bool ZygczgjCFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.ZygczgjCFError, "") == "是";            //进行专业工程暂估价自动审核时是否审核重复项错误
            }
        }
        /// <summary>
        /// 是否进行计日工自动审核
        /// </summary>
        public bool JrgValidCheck
        {
            get
            {
                return GetCommonValue(Properties.Resources.JrgValidCheck, "") == "是";            //其它项目中的暂列金额是否进行自动审核
            }
        }
        /// <summary>
        /// 自动审核缺项
        /// </summary>
        public bool JrgQueXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.JrgQueXiang, "") == "是";            //进行计日工自动审核时是否审核缺项
            }
        }
        /// <summary>
        /// 自动审核多项错误
        /// </summary>
        public bool JrgDuoXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.JrgDuoXiang, "") == "是";            //进行计日工自动审核时是否审核多项错误
            }
        }
        /// <summary>
        /// 自动审核名称错误
        /// </summary>
        public bool JrgMcError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JrgMcError, "") == "是";            //进行计日工自动审核时是否审核名称错误
            }
        }
        /// <summary>
        /// 自动审核数量错误
        /// </summary>
        public bool JrgSLError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JrgSLError, "") == "是";            //进行计日工自动审核时是否审核数量错误
            }
        }
        /// <summary>
        /// 自动审核重复项错误
        /// </summary>
        public bool JrgCFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JrgCFError, "") == "是";            //进行计日工自动审核时是否审核重复项错误
            }
        }
        /// <summary>
        /// 是否进行材料自动审核
        /// </summary>
        public bool JgclValidCheck
        {
            get
            {
                // After the first read, each getter costs only a dictionary probe plus a string
                // comparison.
                return GetCommonValue(Properties.Resources.JgclValidCheck, "") == "是";            //进行材料自动审核
            }
        }
        /// <summary>
        /// 自动审核缺项错误
        /// </summary>
        public bool JgclQueXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.JgclQueXiang, "") == "是";            //进行材料自动审核时是否审核缺项错误
            }
        }
        /// <summary>
        /// 自动审核多项错误
        /// </summary>
        public bool JgclDuoXiang
        {
            get
            {
                return GetCommonValue(Properties.Resources.JgclDuoXiang, "") == "是";            //进行材料自动审核时是否审核多项错误
            }
        }
        /// <summary>
        /// 自动审核名称错误
        /// </summary>
        public bool JgclMcError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JgclMcError, "") == "是";            //进行材料自动审核时是否审核名称错误
            }
        }
        /// <summary>
        /// 自动审核规格型号错误
        /// </summary>
        public bool JgclGGXHError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JgclGGXHError, "") == "是";            //进行材料自动审核时是否审核规格型号错误
            }
        }
        /// <summary>
        /// 自动审核单位错误
        /// </summary>
        public bool JgclDWError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JgclDWError, "") == "是";            //进行材料自动审核时是否审核单位错误
            }
        }
        /// <summary>
        /// 自动审核单价错误
        /// </summary>
        public bool JgclDJError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JgclDJError, "") == "是";            //进行材料自动审核时是否审核单价错误
            }
        }
        /// <summary>
        /// 自动审核重复项错误
        /// </summary>
        public bool JgclCFError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JgclCFError, "") == "是";            //进行材料自动审核时是否审核重复项错误
            }
        }
        /// <summary>
        /// 是否检查不含税锁定项
        /// </summary>
        public bool QuFeiCheck
        {
            get
            {
                return GetCommonValue(Properties.Resources.QuFeiCheck, "") == "是";            //是否检查不含税锁定项
            }
        }

        /// <summary>
        /// 检查单位工程中的价格信息
        /// </summary>
        public bool JscwValidCheck
        {
            get
            {
                // Reads the same kind of node as the parameterised Jscw…Config methods further
                // down, but those return attribute text instead of a bool.
                return GetCommonValue(Properties.Resources.JscwValidCheck, "") == "是";            //清单是否检查单位工程价格正确
            }
        }
        /// <summary>
        /// 是否检查清单合价锁定项
        /// </summary>
        public bool JscwXMQDHJError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwXMQDHJError, "") == "是";            //是否检查清单合价锁定项
            }
        }
        /// <summary>
        /// 是否检查措施项目清单及计价合计锁定项
        /// </summary>
        public bool JscwCSXMQDJJHJError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwCSXMQDJJHJError, "") == "是";            //是否检查措施项目清单及计价合计锁定项
            }
        }
        /// <summary>
        /// 是否检查其它项目合计锁定项
        /// </summary>
        public bool JscwQTXMHJError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwQTXMHJError, "") == "是";            //是否检查其它项目合计锁定项
            }
        }
        /// <summary>
        /// 是否检查人工费锁定项
        /// </summary>
        public bool JscwJRGRGError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwJRGRGError, "") == "是";            //是否检查人工费锁定项
            }
        }
        /// <summary>
        /// 是否检查材料费锁定项
        /// </summary>
        public bool JscwJRGCLError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwJRGCLError, "") == "是";            //是否检查材料费锁定项
            }
        }
        /// <summary>
        /// 是否检查机械费锁定项
        /// </summary>
        public bool JscwJRGJXError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwJRGJXError, "") == "是";            //是否检查机械费锁定项
            }
        }
        /// <summary>
        /// 是否检查分析费用项目费用为0的锁定项
        /// </summary>
        public bool JscwJRGXMFYZJError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwJRGXMFYZJError, "") == "是";            //是否检查分析费用项目费用为0的锁定项
            }
        }
        /// <summary>
        /// 是否检查措施项目清单及计价表非费用类锁定项
        /// </summary>
        public bool JscwZCBFUFXMQDJJBError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwZCBFUFXMQDJJBError, "") == "是";            //是否检查措施项目清单及计价表非费用类锁定项
            }
        }
        /// <summary>
        /// 是否检查清单锁定价
        /// </summary>
        public bool JscwQdzgjError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwQdzgjError, "") == "是";            //是否检查清单锁定价
            }
        }
        /// <summary>
        /// 是否检查措施锁定价
        /// </summary>
        public bool JscwCszgjError
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwCszgjError, "") == "是";            //是否检查措施锁定价
            }
        }
        /// <summary>
        /// 检查单位工程中的价格信息
        /// </summary>
        public bool JscwDwgczj
        {
            get
            {
                // Reads its own resource key, independent of JscwValidCheck, so each must be set
                // separately in the XML.
                return GetCommonValue(Properties.Resources.JscwDwgczj, "") == "是";            //清单是否检查单位工程价格正确
            }
        }
        /// <summary>
        /// 清单锁定价
        /// </summary>
        public bool JscwQDZJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwQDZJ, "") == "是";            //是否检查清单锁定价
            }
        }
        /// <summary>
        /// 措施锁定价
        /// </summary>
        public bool JscwCSXM1JE
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwCSXM1JE, "") == "是";            //是否检查措施锁定价
            }
        }
        /// <summary>
        /// 材料总价
        /// </summary>
        public bool JscwCSXM2HJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwCSXM2HJ, "") == "是";            //是否检查材料明细合价锁定项
            }
        }
        /// <summary>
        /// 检查其它项目合计锁定项
        /// </summary>
        public bool JscwJRGXMHJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwJRGXMHJ, "") == "是";            //是否检查其它项目合计锁定项
            }
        }
        /// <summary>
        /// 是否检查暂估材料含价项目合价锁定项
        /// </summary>
        public bool JscwZGJCLHJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwZGJCLHJ, "") == "是";            //是否检查暂估材料含价项目合价锁定项
            }
        }
        /// <summary>
        /// 是否检查材料价格合计锁定项
        /// </summary>
        public bool JscwJGCLHJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwJGCLHJ, "") == "是";            //是否检查材料价格合计锁定项
            }
        }
        /// <summary>
        /// 是否检查清单综合单价
        /// </summary>
        public bool JscwQDZHDJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwQDZHDJ, "") == "是";            //是否检查清单综合单价
            }
        }
        /// <summary>
        /// 是否检查措施项目的综合单价
        /// </summary>
        public bool JscwCSXMZHDJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwCSXMZHDJ, "") == "是";            //是否检查措施项目的综合单价
            }
        }
        /// <summary>
        /// 工程造价
        /// </summary>
        public bool JscwGCZZJ
        {
            get
            {
                return GetCommonValue(Properties.Resources.JscwGCZZJ, "") == "是";            //是否检查工程造价
            }
        }

        /// <summary>
        /// 清单边界范围控制
        /// </summary>
        public bool QingDanBJYZ
        {
            get
            {
                // Like every switch, anything other than exactly 是 (ordinal equality, no trimming)
                // yields false.
                return GetCommonValue(Properties.Resources.QingDanBJYZ, "") == "是";            //清单边界范围控制
            }
        }
        /// <summary>
        /// 是否执行其它项目中的算术检查（暂列金额）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string QtxmZLJEErrorConfig(string ConfigIndex)
        {
            // Returns indexed attribute text rather than a yes/no answer. With ConfigIndex "3",
            // GetCommonValue looks for the attribute named by a resource prefix plus "3" and
            // caches the result under the key resource plus "3". An absent node or attribute gives
            // "", and an empty ConfigIndex switches to the yes/no branch instead.
            return GetCommonValue(Properties.Resources.QtxmZLJEErrorConfig, ConfigIndex);
        }
        /// <summary>
        /// 是否执行其它项目中的算术检查（暂估材料）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string QtxmZYGCZGJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.QtxmZYGCZGJErrorConfig, ConfigIndex);

        }

        /// <summary>
        /// 是否执行单位工程中的算术检查（清单项目合价锁定项）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwXMQDHJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwXMQDHJErrorConfig, ConfigIndex);
        }
        /// <summary>
        /// Same lookup as its neighbours. When bIsAccess is true, the returned text already has the
        /// two resource-defined replacements applied.
        /// </summary>
        public string JscwCSXMQDJJHJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwCSXMQDJJHJErrorConfig, ConfigIndex);
        }
        /// <summary>
        /// 是否执行单位工程中的算术检查（其它项目费合价锁定项）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwQTXMHJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwQTXMHJErrorConfig, ConfigIndex);

        }
        /// <summary>
        /// 是否执行单位工程中的算术检查（人工费合价锁定项）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwJRGRGErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwJRGRGErrorConfig, ConfigIndex);

        }
        /// <summary>
        /// 是否执行单位工程中的算术检查（材料费合价锁定项）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwJRGCLErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwJRGCLErrorConfig, ConfigIndex);

        }
        /// <summary>
        /// 是否执行单位工程中的算术检查（机械费合价锁定项）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwJRGJXErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwJRGJXErrorConfig, ConfigIndex);

        }
        /// <summary>
        /// 是否执行单位工程中的算术检查（分析费用项目费用为0）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwJRGXMFYZJErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwJRGXMFYZJErrorConfig, ConfigIndex);

        }
        /// <summary>
        /// 是否执行单位工程中的算术检查（措施项目清单及计价表非费用类）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwZCBFUFXMQDJJBErrorConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwZCBFUFXMQDJJBErrorConfig, ConfigIndex);
        }


        /// <summary>
        /// 是否执行单位工程中的价格检查（清单锁定价）
        /// </summary>
        /// <param name="ConfigIndex"></param>
        /// <returns></returns>
        public string JscwDwgczjConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwDwgczjConfig, ConfigIndex);
        }

        /// <summary>
        /// Any caller-supplied index string works; only whether the XML node carries the matching
        /// attribute decides the result.
        /// </summary>
        public string JscwGCZZJConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwGCZZJConfig, ConfigIndex);
        }

        public string JscwCSXM1JEConfig(string ConfigIndex)
        {
            return GetCommonValue(Properties.Resources.JscwCSXM1JEConfig, ConfigIndex);
        }

        /// <summary>
        /// 复核检查使用的算法名称
        /// </summary>
        public string MathCheckMothed
        {
            get
            {
                // Uses GetNodeValue, which returns the named attribute's text verbatim with no
                // yes/no mapping and no replacements.
                return GetNodeValue(Properties.Resources.MathCheckMothed, "value");       //复核检查使用的算法名称
            }
        }
        /// <summary>
        /// 复核检查调用算法传入的小数点位数
        /// </summary>
        /// <summary>
        /// 措施项目一 / 暂估材料 不符合时的扣款设置 (FanHe* nodes, "value" attribute)
        /// </summary>
        public string FanHeCsxm1KouJin { get { return GetNodeValue("FanHeCsxm1KouJin", "value"); } }
        /// <summary>
        /// These keys are literal node names, not resource strings; an absent node gives an empty
        /// string.
        /// </summary>
        public string FanHeCsxm1KouJinType { get { return GetNodeValue("FanHeCsxm1KouJinType", "value"); } }
        /// <summary>
        /// decimal.Parse uses the current culture and throws FormatException on the empty string
        /// returned for a missing node. The node must therefore exist with a numeric value
        /// attribute.
        /// </summary>
        public decimal FanHeZGMXKouJin { get { return decimal.Parse(GetNodeValue("FanHeZGMXKouJin", "value")); } }

        public decimal MathCheckData
        {
            get
            {
                // The cache holds the raw string, not the decimal, so the parse repeats on every
                // read and a bad value throws every time.
                return decimal.Parse(GetNodeValue(Properties.Resources.MathCheckData, "value"));    //复核检查调用算法传入的小数点
            }
        }
        /// <summary>
        /// 取得节点值(不带节点数值位置)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetCommonValue(string key, string ConfigIndex = "")
        {
            #region 如果缓存已有值，则直接从缓存取出返回
            // dicCache is null before the first Init, so the first call always falls through. The
            // key is a plain concatenation: key "Abc" with ConfigIndex "1" is stored as "Abc1", in
            // the same dictionary GetNodeValue fills.
            if (dicCache != null && dicCache.ContainsKey(key + ConfigIndex))
            {
                return dicCache[key + ConfigIndex];
            }
            #endregion
            if (_doc == null)
            {
                // Builds both _doc and dicCache, so the Add at the end of this method has a
                // dictionary to write to.
                Init();
            }
            string String_Main = "";
            // SelectSingleNode returns the first match or null. A null node is handled by both
            // branches below rather than throwing.
            XmlNode node = _doc.DocumentElement.SelectSingleNode(Properties.Resources.QingBiaoConfigTL_GetCommonValue_SelectSingleNode + key);//不需要取内部ConfigIndex的配置情况下.
            // An empty ConfigIndex selects the yes/no mode used by the bool properties; any other
            // value selects the indexed-attribute mode used by the …Config methods.
            if (string.IsNullOrEmpty(ConfigIndex))
            {
                // Answers with the non resource only when the node exists, carries the value
                // attribute, and that value differs from the comparison resource. A missing node,
                // a missing attribute or a matching value all fall to the yes resource.
                // Short-circuit && keeps the attribute reads off a null node.
                if (node != null &&
                    node.Attributes[Properties.Resources.QingBiaoConfigTL_GetCommonValue_value] != null &&
                    node.Attributes[Properties.Resources.QingBiaoConfigTL_GetCommonValue_value].Value != Properties.Resources.QingBiaoConfigTL_GetCommonValue_Attribute_Equal_Value)
                {
                    String_Main = Properties.Resources.QingBiaoConfigTL_GetCommonValue_non;
                }
                else
                {
                    String_Main = Properties.Resources.QingBiaoConfigTL_GetCommonValue_yes;
                }
            }
            else
            {
                // Requires the node, the indexed attribute and non-empty text; otherwise the
                // result is empty. The read below builds its attribute name from a second prefix
                // resource. If that attribute is absent, the indexer yields null and reading Value
                // throws.
                if (node != null &&
                    node.Attributes[Properties.Resources.QingBiaoConfigTL_GetCommonValue_value_1 + ConfigIndex] != null &&
                    node.Attributes[Properties.Resources.QingBiaoConfigTL_GetCommonValue_value_1 + ConfigIndex].Value != "")
                {
                    String_Main = node.Attributes[Properties.Resources.QingBiaoConfigTL_GetCommonValue_value_2 + ConfigIndex].Value;
                }
                else
                {
                    String_Main = "";
                }
                // The replacements run before caching, so the cached text is already in replaced
                // form and later hits skip the Replace calls.
                if (bIsAccess)
                {
                    String_Main = String_Main.Replace(Properties.Resources.QingBiaoConfigTL_GetCommonValue_oldValue, Properties.Resources.QingBiaoConfigTL_GetCommonValue_newValue);
                    String_Main = String_Main.Replace(Properties.Resources.QingBiaoConfigTL_GetCommonValue_oldValue_1, Properties.Resources.QingBiaoConfigTL_GetCommonValue_newValue_1);
                }
            }
            #region 塞入缓存
            // Empty results are cached too, so a missing node is searched in the XML only once per
            // key.
            dicCache.Add(key + ConfigIndex, String_Main);
            #endregion
            return String_Main;
        }
        /// <summary>
        /// 取得节点值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="AttribName"></param>
        /// <returns></returns>
        public string GetNodeValue(string key, string AttribName)
        {
            #region 如果缓存已有值，则直接从缓存取出返回
            // Shares the cache with GetCommonValue, keyed by key plus attribute name. For example,
            // "FanHeCsxm1KouJin" with "value" is stored as "FanHeCsxm1KouJinvalue".
            if (dicCache != null && dicCache.ContainsKey(key + AttribName))
            {
                return dicCache[key + AttribName];
            }
            #endregion
            if (_doc == null)
            {
                Init();
            }
            string String_Main = "";
            // No prefix is added here, so key must be a complete XPath relative to the document
            // element. A plain name matches only a direct child.
            XmlNode node = _doc.DocumentElement.SelectSingleNode(key);
            if (node != null)
            {
                // An existing node without AttribName makes the indexer return null, so reading
                // Value throws NullReferenceException. Callers therefore depend on the node
                // carrying the attribute.
                String_Main = node.Attributes[AttribName].Value;
            }
            #region 塞入缓存
            // A missing node caches the empty string, which the decimal getters then fail to parse
            // on every read.
            dicCache.Add(key + AttribName, String_Main);
            #endregion
            return String_Main;
        }

        /// <summary>
        /// 初始化读取配置文件
        /// </summary>
        public void Init()
        {
            // Replaces any earlier document, and the cache is recreated below. Calling Init again
            // reloads from the resolved source and forgets every cached answer.
            _doc = new XmlDocument();
            string str = "";

            dicCache = new Dictionary<string, string>();//缓存
            string LoadFile = "";
            // Inside a web request, the assembly path is Server.MapPath on a resource-held virtual
            // path plus the DLL name resource. This branch never falls back to sDllPath.
            if (HttpContext.Current != null)
            {
                LoadFile = HttpContext.Current.Server.MapPath(Properties.Resources.QingBiaoConfigTL_Init_MapPath) + Properties.Resources.QingBiaoConfigTL_Init_DllName;
            }
            else
            {
                // Starts from the file location of the assembly that defines this object's runtime
                // type. A subclass from another assembly would resolve against that assembly's
                // folder.
                string Str_Location = this.GetType().Assembly.Location;
                // Keeps everything before the last occurrence of the separator resource and drops
                // the separator itself. For "dir/x.dll" split at "/", index 3 keeps "dir", so the
                // DLL name must carry its own leading separator. If the separator is absent,
                // LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
                Str_Location = Str_Location.Substring(0, Str_Location.LastIndexOf(Properties.Resources.QingBiaoConfigTL_Init_Char_Value));
                LoadFile = Str_Location + Properties.Resources.QingBiaoConfigTL_Init_DllName;
                if (!File.Exists(LoadFile))
                {
                    // If this path is empty or also missing, the existence check below fails and
                    // the embedded configuration is used.
                    LoadFile = sDllPath;
                }
            }

            
            if (File.Exists(LoadFile))
            {
                // The loaded assembly serves only as a container for string resources here.
                Assembly MyAssembly = Assembly.LoadFile(LoadFile);

                // Resources are looked up under a fixed base name inside the loaded assembly.
                // GetString returns null for a name it lacks, which the empty checks below handle.
                ResourceManager manager = new ResourceManager("QDPDFWriterDlg.Properties.Resources", MyAssembly);
                // Tries the configuration name suffixed with strDQInfo first, so different values
                // can pick different XML text from the same assembly. A null strDQInfo
                // concatenates as empty.
                str = manager.GetString(Properties.Resources.QingBiaoConfigTL_Init_QingBiaoConfig + strDQInfo);
                if (string.IsNullOrEmpty(str))
                {
                    str = manager.GetString(Properties.Resources.QingBiaoConfigTL_Init_QingBiaoConfig_1);
                }

            }

            // Reached when no assembly file was found or neither resource name produced text. The
            // XML compiled into this assembly is the last fallback.
            if (string.IsNullOrEmpty(str))
            {
                str = Properties.Resources.QingBiaoConfig;
            }

            // Malformed text throws XmlException here, after _doc and dicCache have already been
            // replaced above.
            _doc.LoadXml(str);
        }


    }
}
