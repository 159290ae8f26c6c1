/*
 * Exposes the bid-clearing check configuration as on/off flags and as per-index setting strings,
 * all read from one XML document. Every property and lookup method goes through GetCommonValue or
 * GetNodeValue. Those two methods share a string cache and call Init lazily the first time the
 * document is needed. Init takes the XML text from a resource in an external QDPDFWriterDlg.dll,
 * trying the name suffixed with DQInfoStr before the plain name, and falls back to this assembly's
 * own embedded QingBiaoConfig resource. Results stay cached per key for the life of the instance,
 * so changes to the source are not seen until Init is called again, which rebuilds the cache.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Xml;
using System.Data;

namespace Alvorio.PingBiao.QingBiao
{
    /// 属性：清标文档的配置项
    /// 创建：2011-04-20
    public class QingBiaoConfigSL
    {
        /// <summary>
        /// Parsed configuration document. It stays null until Init runs, and both lookup methods
        /// treat null as the signal to load it on their first cache miss.
        /// </summary>
        private XmlDocument _xml;

        #region

        // 是否清标所用
        private bool IsAccess = false;
        /// <summary>
        /// Cache of every looked-up result, keyed by the XML path joined directly to the config
        /// index or attribute name. GetCommonValue and GetNodeValue share it, and Init replaces it
        /// with an empty dictionary, so no entry survives a reload.
        /// </summary>
        private Dictionary<string, string> _DicSouce = new Dictionary<string, string>();
        /// <summary>
        /// Suffix appended to the resource name QingBiaoConfig when reading from the external dll.
        /// If the suffixed resource is missing or empty, Init drops back to the unsuffixed name.
        /// </summary>
        private string DQInfoStr;

        /// 构造
        public QingBiaoConfigSL(bool IsAccess, string DQInfo)
        {
            DQInfoStr = "";
            // With this constructor the fallback dll path is empty. Outside a web request, Init
            // then finds the external dll only when it sits beside this assembly; otherwise
            // File.Exists on the empty path is false and the embedded resource is used.
            sDllPath = string.Empty;
            // The field is qualified because the parameter of the same name hides it. Its value
            // later decides whether GetCommonValue rewrites indexed values.
            this.IsAccess = IsAccess;
            this.DQInfoStr = DQInfo;
        }

        /// 构造;供OfficeAPI使用
        /// 当前Dll的环境需要使用的ResourceDLL.Dll路径
        public QingBiaoConfigSL(string dllPath, bool IsAccess, string DQInfo)
            : this(IsAccess, DQInfo)
        {
            // This runs after the chained constructor has set the path to empty, so this value
            // wins. Init consults it only when there is no HttpContext and no QDPDFWriterDlg.dll
            // next to this assembly's own file.
            this.sDllPath = dllPath;
        }
        /// <summary>
        /// Fallback location of QDPDFWriterDlg.dll. Being protected, a derived class may also set
        /// it, but it only takes effect if assigned before the first lookup triggers Init.
        /// </summary>
        protected string sDllPath;
        #endregion

        #region 清单

        /// 属性:清单验证开关
        public bool QingDanValidCheck
        {
            get
            {
                // Like every flag below, this is true only when GetCommonValue reports "1". That
                // happens for any non-empty 配置值 attribute on the first node matching the path; a
                // missing node, a missing attribute or an empty value all give "0", and so false.
                return this.GetCommonValue("清单/验证开关/是否验证") == "1";
            }
        }

        /// 属性:清单漏项检查
        public bool QueQingDan
        {
            get
            {
                return this.GetCommonValue("清单/验证开关/漏项检查") == "1";
            }
        }
        /// 属性:清单多项检查
        public bool DuoQingDan
        {
            get
            {
                return this.GetCommonValue("清单/验证开关/多项检查") == "1";
            }
        }
        /// 属性:清单名称检查
        public bool QingDanMcError
        {
            get
            {
                return this.GetCommonValue("清单/验证开关/名称检查") == "1";
            }
        }
        /// 属性:清单项目特征
        public bool QingDanXMTZError
        {
            get
            {
                return this.GetCommonValue("清单/验证开关/项目特征") == "1";
            }
        }

        /// 属性:清单单位检查
        public bool QingDanDwError
        {
            get
            {
                return this.GetCommonValue("清单/验证开关/单位检查") == "1";
            }
        }
        /// 属性:清单数量检查
        public bool QingDanSlError
        {
            get
            {
                return this.GetCommonValue("清单/验证开关/数量检查") == "1";
            }
        }
        /// 属性:清单单价检查
        public bool QingDanCFError
        {
            get
            {
                return this.GetCommonValue("清单/验证开关/单价检查") == "1";
            }
        }
        #endregion

        #region 措施项目1

        /// 属性:措施项目1验证开关
        public bool Csxm1ValidCheck
        {
            get
            {
                // Each section's 是否验证 switch is read independently of its finer switches. Nothing
                // here combines them, so a caller that needs both must test both.
                return this.GetCommonValue("措施项目1/验证开关/是否验证") == "1";
            }
        }

        /// 属性:措施项目1漏项检查
        public bool QueCsxm1
        {
            get
            {
                return this.GetCommonValue("措施项目1/验证开关/漏项检查") == "1";
            }
        }
        /// 属性:措施项目1名称检查
        public bool Csxm1MCError
        {
            get
            {
                return this.GetCommonValue("措施项目1/验证开关/名称检查") == "1";
            }
        }
        /// 属性:措施项目1单价检查
        public bool Csxm1CFError
        {
            get
            {
                return this.GetCommonValue("措施项目1/验证开关/单价检查") == "1";
            }
        }
        #endregion

        #region 措施项目2

        /// 属性:措施项目2验证开关
        public bool Csxm2ValidCheck
        {
            get
            {
                return this.GetCommonValue("措施项目2/验证开关/是否验证") == "1";
            }
        }

        /// 属性:措施项目2漏项检查
        public bool QueCsxm2
        {
            get
            {
                return this.GetCommonValue("措施项目2/验证开关/漏项检查") == "1";
            }
        }

        /// 属性:措施项目2名称检查
        public bool Csxm2MCError
        {
            get
            {
                return this.GetCommonValue("措施项目2/验证开关/名称检查") == "1";
            }
        }
        /// 属性:措施项目2单价检查
        public bool Csxm2CFError
        {
            get
            {
                return this.GetCommonValue("措施项目2/验证开关/单价检查") == "1";
            }
        }
        #endregion

        #region 其他项目

        /// 属性:其他项目验证开关
        public bool QtxmValidCheck
        {
            get
            {
                return this.GetCommonValue("其他项目/验证开关/是否验证") == "1";
            }
        }
        /// 属性:其他项目暂列金额检查
        public bool QtxmZLJEError
        {
            get
            {
                return this.GetCommonValue("其他项目/验证开关/暂列金额检查") == "1";
            }
        }

        /// 属性:其他项目材料暂估价和专业工程暂估价格检查
        public bool QtxmZYGCZGJError
        {
            get
            {
                return this.GetCommonValue("其他项目/验证开关/材料暂估价和专业工程暂估价格检查") == "1";
            }
        }

        #endregion

        #region 暂列

        /// 属性:暂列验证开关
        public bool ZljeValidCheck
        {
            get
            {
                return this.GetCommonValue("暂列/验证开关/是否验证") == "1";
            }
        }

        /// 属性:暂列漏项检查
        public bool ZljeQXError
        {
            get
            {
                return this.GetCommonValue("暂列/验证开关/漏项检查") == "1";
            }
        }

        /// 属性:暂列多项检查
        public bool ZljeDXError
        {
            get
            {
                return this.GetCommonValue("暂列/验证开关/多项检查") == "1";
            }
        }


        /// 属性:暂列名称检查
        public bool ZljeMcError
        {
            get
            {
                return this.GetCommonValue("暂列/验证开关/名称检查") == "1";
            }
        }

        /// 属性:暂列单位检查
        public bool ZljeDWError
        {
            get
            {
                return this.GetCommonValue("暂列/验证开关/单位检查") == "1";
            }
        }

        /// 属性:暂列金额检查
        public bool ZljeJEError
        {
            get
            {
                return this.GetCommonValue("暂列/验证开关/金额检查") == "1";
            }
        }

        /// 属性:暂列单价检查
        public bool ZljeCFError
        {
            get
            {
                return this.GetCommonValue("暂列/验证开关/单价检查") == "1";
            }
        }
        #endregion

        #region 暂估材料

        /// 属性:材料暂估单价验证开关
        public bool ZgclValidCheck
        {
            get
            {
                return this.GetCommonValue("暂估材料/验证开关/是否验证") == "1";
            }
        }

        /// 属性:材料暂估单价缺项检查
        public bool ZgclQueXiang
        {
            get
            {
                return this.GetCommonValue("暂估材料/验证开关/缺项检查") == "1";
            }
        }
        /// 属性:材料暂估单价多项检查
        public bool ZgclDuoXiang
        {
            get
            {
                return this.GetCommonValue("暂估材料/验证开关/多项检查") == "1";
            }
        }

        /// 属性:材料暂估单价名称检查
        public bool ZgclMcError
        {
            get
            {
                return this.GetCommonValue("暂估材料/验证开关/名称检查") == "1";
            }
        }

        /// 属性:材料暂估单价规格型号检查
        public bool ZgclGEXHError
        {
            get
            {
                return this.GetCommonValue("暂估材料/验证开关/规格型号检查") == "1";
            }
        }

        /// 属性:材料暂估单价单位检查
        public bool ZgclDWError
        {
            get
            {
                return this.GetCommonValue("暂估材料/验证开关/单位检查") == "1";
            }
        }
        /// 属性:材料暂估单价单价检查
        public bool ZgclDJError
        {
            get
            {
                return this.GetCommonValue("暂估材料/验证开关/单价检查") == "1";
            }
        }

        /// 属性:材料暂估单价单价检查
        public bool ZgclCFError
        {
            get
            {
                // Reads the same 暂估材料/验证开关/单价检查 switch as ZgclDJError, so the two properties
                // always return the same value, and whichever is read second is served from the
                // cache.
                return this.GetCommonValue("暂估材料/验证开关/单价检查") == "1";
            }
        }
        #endregion

        #region 专业工程暂估价

        /// 属性:专业工程暂估价验证开关
        public bool ZygczgjValidCheck
        {
            get
            {
                return this.GetCommonValue("专业工程暂估价/验证开关/是否验证") == "1";
            }
        }

        /// 属性:专业工程暂估价缺项检查
        public bool ZygczgjQueXiang
        {
            get
            {
                return this.GetCommonValue("专业工程暂估价/验证开关/缺项检查") == "1";
            }
        }

        /// 属性:专业工程暂估价多项检查
        public bool ZygczgjDuoXiang
        {
            get
            {
                return this.GetCommonValue("专业工程暂估价/验证开关/多项检查") == "1";
            }
        }

        /// 属性:专业工程暂估价名称检查
        public bool ZygczgjMCError
        {
            get
            {
                return this.GetCommonValue("专业工程暂估价/验证开关/名称检查") == "1";
            }
        }

        /// 属性:专业工程暂估价工程明细检查
        public bool ZygczgjGCMRError
        {
            get
            {
                return this.GetCommonValue("专业工程暂估价/验证开关/工程明细检查") == "1";
            }
        }

        /// 属性:专业工程暂估价金额检查
        public bool ZygczgjJEError
        {
            get
            {
                return this.GetCommonValue("专业工程暂估价/验证开关/金额检查") == "1";
            }
        }
        /// 属性:专业工程暂估价单价检查
        public bool ZygczgjCFError
        {
            get
            {
                return this.GetCommonValue("专业工程暂估价/验证开关/单价检查") == "1";
            }
        }
        #endregion

        #region 计日工

        /// 属性:计日工验证开关
        public bool JrgValidCheck
        {
            get
            {
                return this.GetCommonValue("计日工/验证开关/是否验证") == "1";
            }
        }

        /// 属性:计日工缺项检查
        public bool JrgQueXiang
        {
            get
            {
                return this.GetCommonValue("计日工/验证开关/缺项检查") == "1";
            }
        }

        /// 属性:计日工多项检查
        public bool JrgDuoXiang
        {
            get
            {
                return this.GetCommonValue("计日工/验证开关/多项检查") == "1";
            }
        }

        /// 属性:计日工名称检查
        public bool JrgMcError
        {
            get
            {
                return this.GetCommonValue("计日工/验证开关/名称检查") == "1";
            }
        }
        /// 属性:计日工数量检查
        public bool JrgSLError
        {
            get
            {
                return this.GetCommonValue("计日工/验证开关/数量检查") == "1";
            }
        }

        /// 属性:计日工单价检查
        public bool JrgCFError
        {
            get
            {
                return this.GetCommonValue("计日工/验证开关/单价检查") == "1";
            }
        }
        #endregion

        #region 甲供材料

        /// 属性:甲供材料验证开关
        public bool JgclValidCheck
        {
            get
            {
                return this.GetCommonValue("甲供材料/验证开关/是否验证") == "1";
            }
        }

        /// 属性:甲供材料缺项检查
        public bool JgclQueXiang
        {
            get
            {
                return this.GetCommonValue("甲供材料/验证开关/缺项检查") == "1";
            }
        }

        /// 属性:甲供材料多项检查
        public bool JgclDuoXiang
        {
            get
            {
                return this.GetCommonValue("甲供材料/验证开关/多项检查") == "1";
            }
        }

        /// 属性:甲供材料名称检查
        public bool JgclMcError
        {
            get
            {
                return this.GetCommonValue("甲供材料/验证开关/名称检查") == "1";
            }
        }
        /// 属性:甲供材料规格型号检查
        public bool JgclGGXHError
        {
            get
            {
                return this.GetCommonValue("甲供材料/验证开关/规格型号检查") == "1";
            }
        }

        /// 属性:甲供材料单位检查
        public bool JgclDWError
        {
            get
            {
                return this.GetCommonValue("甲供材料/验证开关/单位检查") == "1";
            }
        }

        /// 属性:甲供材料单价检查
        public bool JgclDJError
        {
            get
            {
                return this.GetCommonValue("甲供材料/验证开关/单价检查") == "1";
            }
        }

        /// 属性:甲供材料除费检查
        public bool JgclCFError
        {
            get
            {
                // The 除费检查 switch is a different node from the 单价检查 switch that JgclDJError reads,
                // so in this section the two flags can differ.
                return this.GetCommonValue("甲供材料/验证开关/除费检查") == "1";
            }
        }
        #endregion

        #region 全局

        /// 属性:全局取费检查
        public bool QuFeiCheck
        {
            get
            {
                // Although grouped as global, this switch is read from the 清单 section's 验证开关 node.
                return this.GetCommonValue("清单/验证开关/取费检查") == "1";
            }
        }
        #endregion

        #region 进度曲线
        /// 功能:是否检查--进度计划是否是横道形式
        public bool JscwValidCheck
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/是否验证") == "1";
            }
        }
        /// 功能:是否检查--进度计划单位名称是否一致
        public bool JscwXMQDHJError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/工程项目汇总") == "1";
            }
        }
        /// 功能:是否检查--措施项目的项目清单项目和进度计划项目是否一致
        public bool JscwCSXMQDJJHJError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/措施项目工程量") == "1";
            }
        }
        /// 功能:是否检查--其他项目的项目清单项目和进度计划项目是否一致
        public bool JscwQTXMHJError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/其他项目汇总") == "1";
            }
        }
        /// 功能:是否检查--进度计划人工行名称是否正确
        public bool JscwJRGRGError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/计日工人工") == "1";
            }
        }
        /// 功能:是否检查--进度计划材料行名称是否正确
        public bool JscwJRGCLError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/计日工材料") == "1";
            }
        }
        /// 功能:是否检查--进度计划机械行名称是否正确
        public bool JscwJRGJXError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/计日工机械") == "1";
            }
        }
        /// 功能:是否检查--进度计划项目费用小计行名称是否正确
        public bool JscwJRGXMFYZJError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/计日工项目费用总计") == "1";
            }
        }
        /// 功能:是否检查--租出备份由清单计价汇总的项目的资金使用计划
        public bool JscwZCBFUFXMQDJJBError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/租出备份有清单计价汇总的项目的资金计划") == "1";
            }
        }
        /// 功能:是否检查--清单暂估价是否相等
        public bool JscwQdzgjError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/清单暂估价") == "1";
            }
        }
        /// 功能:是否检查--措施暂估价是否相等
        public bool JscwCszgjError
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/措施暂估价") == "1";
            }
        }
        /// 功能:单位工程造价检查
        public bool JscwDwgczj
        {
            get
            {
                return this.GetCommonValue("进度曲线/验证开关/单位工程造价") == "1";
            }
        }
        /// 功能：警示页【清单暂估价】
        public bool JscwQDZJ
        {
            get
            {
                // The 警示配置表 flags come from a different sub-node of 进度曲线 than the 验证开关 flags
                // above. A leaf name such as 清单暂估价 can therefore be switched independently in each
                // place.
                return this.GetCommonValue("进度曲线/警示配置表/清单暂估价") == "1";
            }
        }
        /// 功能：警示页【措施项目1合计】
        public bool JscwCSXM1JE
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/措施项目1合计") == "1";
            }
        }
        /// 功能：警示页【措施项目2合计】
        public bool JscwCSXM2HJ
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/措施项目2合计") == "1";
            }
        }
        /// 功能：警示页【计日工项目合计】
        public bool JscwJRGXMHJ
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/计日工项目合计") == "1";
            }
        }
        /// 功能：警示页【总工程材料合计】
        public bool JscwZGJCLHJ
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/总工程材料合计") == "1";
            }
        }
        /// 功能：警示页【甲供材料合计】
        public bool JscwJGCLHJ
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/甲供材料合计") == "1";
            }
        }
        /// 功能：警示页【清单暂估合计】
        public bool JscwQDZHDJ
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/清单暂估合计") == "1";
            }
        }
        /// 功能：警示页【措施项目暂估合计】
        public bool JscwCSXMZHDJ
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/措施项目暂估合计") == "1";
            }
        }
        /// 功能：警示页【工程暂估价】
        public bool JscwGCZZJ
        {
            get
            {
                return this.GetCommonValue("进度曲线/警示配置表/工程暂估价") == "1";
            }
        }
        /// 属性:清单版本严重错误
        public bool QingDanBJYZ
        {
            get
            {
                // This error flag is read from the 进度曲线 警示配置表 node, not from the 清单 section.
                return this.GetCommonValue("进度曲线/警示配置表/清单版本严重错误") == "1";
            }
        }
        #endregion

        #region 其他项目暂列金额检查
        /// 方法:获取指定的 其他项目暂列金额检查 警告修改配置
        /// 配置索引
        /// 配置值
        public string QtxmZLJEErrorConfig(string ConfigIndex)
        {
            // Passing a config index makes GetCommonValue return the raw attribute text instead of
            // a 0/1 flag. For index "2" it reads 配置值_2 and caches the result under the path
            // followed by "2"; a missing attribute yields an empty string.
            return this.GetCommonValue("其他项目验证配置/暂列金额检查", ConfigIndex);
        }
        #endregion

        #region 其他项目材料暂估价和专业工程暂估价格检查
        /// 方法:获取指定的 其他项目材料暂估价和专业工程暂估价格检查 警告修改配置
        /// 配置索引
        /// 配置值
        public string QtxmZYGCZGJErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("其他项目验证配置/材料暂估价和专业工程暂估价格检查", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(进度计划项目费用总计)

        /// 方法:获取指定的 费用审核报表(进度计划项目费用总计) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwXMQDHJErrorConfig(string ConfigIndex)
        {
            // The path differs from the matching flag's path. This reads 费用审核报表/进度计划项目费用总计, while
            // the JscwXMQDHJError flag reads 进度曲线/验证开关/工程项目汇总.
            return this.GetCommonValue("费用审核报表/进度计划项目费用总计", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(措施项目的项目清单项目和进度计划项目是否一致)

        /// 方法:获取指定的 费用审核报表(措施项目的项目清单项目和进度计划项目是否一致) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwCSXMQDJJHJErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/措施项目的项目清单项目和进度计划项目是否一致", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(其他项目的项目清单项目和进度计划项目是否一致)

        /// 方法:获取指定的 费用审核报表(其他项目的项目清单项目和进度计划项目是否一致) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwQTXMHJErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/其他项目的项目清单项目和进度计划项目是否一致", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(进度计划人工行名称是否正确)

        /// 方法:获取指定的 费用审核报表(进度计划人工行名称是否正确) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwJRGRGErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/进度计划人工行名称是否正确", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(进度计划材料行名称是否正确)

        /// 方法:获取指定的 费用审核报表(进度计划材料行名称是否正确) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwJRGCLErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/进度计划材料行名称是否正确", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(进度计划机械行名称是否正确)

        /// 方法:获取指定的 费用审核报表(进度计划机械行名称是否正确) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwJRGJXErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/进度计划机械行名称是否正确", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(进度计划项目费用小计行名称是否正确)

        /// 方法:获取指定的 费用审核报表(进度计划项目费用小计行名称是否正确) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwJRGXMFYZJErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/进度计划项目费用小计行名称是否正确", ConfigIndex);
        }
        #endregion

        #region 费用审核报表(租出备份由清单计价汇总的项目的资金使用计划)

        /// 方法:获取指定的 费用审核报表(租出备份由清单计价汇总的项目的资金使用计划) 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwZCBFUFXMQDJJBErrorConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/租出备份由清单计价汇总的项目的资金使用计划", ConfigIndex);
        }
        #endregion

        #region 单位工程造价检查
        /// 方法:获取指定的 单位工程造价检查 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwDwgczjConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/单位工程造价检查", ConfigIndex);
        }
        #endregion

        #region 工程暂估价日期超出合同工期
        /// 方法:获取指定的 工程暂估价日期超出合同工期 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwGCZZJConfig(string ConfigIndex)
        {
            return this.GetCommonValue("费用审核报表/工程暂估价日期超出合同工期", ConfigIndex);
        }
        #endregion

        #region 措施项目1合计

        /// 方法:获取指定的 措施项目1合计 警告修改配置
        /// 配置索引
        /// 配置值
        public string JscwCSXM1JEConfig(string ConfigIndex)
        {
            // This setting is read from the 投标经济指标分析表 section, unlike the other indexed settings,
            // which come from 其他项目验证配置 or 费用审核报表.
            return this.GetCommonValue("投标经济指标分析表/措施项目1合计", ConfigIndex);
        }
        #endregion

        /// 算法检查的方法
        public string MathCheckMothed
        {
            get
            {
                // Uses GetNodeValue, which resolves the path as a child chain under the document
                // element instead of searching all descendants. It returns the named attribute's
                // text unchanged.
                return this.GetNodeValue("清单/算法检查", "检查算法");
            }
        }
        /// 算法检查的差异值
        public Decimal MathCheckData
        {
            get
            {
                // decimal.Parse uses the current culture and throws on an empty string. A missing
                // 清单/算法检查 node, for which GetNodeValue returns "", or a non-numeric 差异值 therefore
                // makes this getter throw. The string is cached, but the parse is repeated on
                // every read.
                return decimal.Parse(this.GetNodeValue("清单/算法检查", "差异值"));
            }
        }
        /// 方法:获取清标配置的指定索引的XmlNode属性的值
        /// 键值
        /// 配置索引
        /// 配置值
        public string GetCommonValue(string key, string ConfigIndex = "")
        {
            // The cache key is the plain concatenation of path and index: "暂列/验证开关/是否验证" alone for
            // a flag, or "其他项目验证配置/暂列金额检查" plus "1" for index 1. The check runs before Init, so
            // cached entries are returned without touching the XML.
            if (_DicSouce.ContainsKey(key + ConfigIndex))
            {
                return _DicSouce[key + ConfigIndex];
            }
            if (_xml == null)
            {
                // Lazy load on the first miss. Init also replaces the cache dictionary, which
                // loses nothing here because this call has not added anything yet.
                Init();
            }
            string sResult = "";
            // The ".//" prefix searches all descendants of the root, so the path may begin at any
            // depth, and the first match in document order wins.
            XmlNode node = _xml.DocumentElement.SelectSingleNode(".//" + key);
            // Without an index the result is only a flag. The attribute's actual text is ignored
            // and only its presence and non-emptiness count, so 配置值="0" still yields "1".
            if (string.IsNullOrEmpty(ConfigIndex))
            {
                //单个属性值为　配置值
                if (node != null && node.Attributes["配置值"] != null && node.Attributes["配置值"].Value != "")
                {
                    sResult = "1";
                }
                else
                {
                    sResult = "0";
                }
            }
            else
            {
                //多个属性值。需要判断当前的类型组合值
                if (node != null && node.Attributes["配置值_" + ConfigIndex] != null && node.Attributes["配置值_" + ConfigIndex].Value != "")
                {
                    // With an index, the attribute text itself is the result. For example, index
                    // "3" reads 配置值_3, and a value of "abc" is returned as "abc".
                    sResult = node.Attributes["配置值_" + ConfigIndex].Value;

                }
                else
                {
                    sResult = "";
                }
                // When the instance was built with IsAccess true, every lowercase x in the whole
                // string becomes < and every y becomes >, so "x5" is returned as "<5". Flags read
                // without an index are never rewritten.
                if (IsAccess)
                {
                    sResult = sResult.Replace("x", "<");
                    sResult = sResult.Replace("y", ">");
                }

            }
            // The result is cached even when it is "" or "0" for an absent setting, so a missing
            // node is searched for only once. Add cannot collide because the key was checked
            // absent above and nothing in between inserts it.
            _DicSouce.Add(key + ConfigIndex, sResult);
            return sResult;
        }
        /// 方法:获取指定的XmlNode的属性节点的值
        public string GetNodeValue(string key, string AttribName)
        {
            // Shares the cache with GetCommonValue, using path plus attribute name as the key.
            if (_DicSouce.ContainsKey(key + AttribName))
            {
                return _DicSouce[key + AttribName];
            }
            if (_xml == null)
            {
                Init();
            }
            string sResult = "";
            // Unlike GetCommonValue, the path is evaluated relative to the document element with
            // no descendant prefix, so it must name a chain starting directly under the root.
            XmlNode node = _xml.DocumentElement.SelectSingleNode(key);
            if (node != null)
            {
                // When the node exists, its attribute is dereferenced directly, so the attribute
                // must be present. An absent node leaves the result empty.
                sResult = node.Attributes[AttribName].Value;
            }
            _DicSouce.Add(key + AttribName, sResult);
            return sResult;
        }
        /// 方法:获取清标配置Xml并且进行基础的内存缓存处理
        public void Init()
        {
            // A fresh document replaces any earlier one, so calling Init again reloads the
            // configuration from scratch.
            _xml = new System.Xml.XmlDocument();
            string sSource = "";

            // Clearing the cache here keeps cached values consistent with the document about to be
            // loaded, including for callers that invoke Init directly.
            _DicSouce = new Dictionary<string, string>();
            string DllPath = "";

            // Inside an ASP.NET request, the dll is looked for under the application's
            // QDPDFWriterDlg folder, and sDllPath is not consulted.
            if (System.Web.HttpContext.Current != null)
            {
                DllPath = System.Web.HttpContext.Current.Server.MapPath("~//QDPDFWriterDlg//") + "QDPDFWriterDlg.dll";
            }
            else
            {
                // Outside a web request, the directory of this class's own assembly file is tried
                // first. The substring keeps everything before the last directory separator.
                string SelfPath = this.GetType().Assembly.Location;
                SelfPath = SelfPath.Substring(0, SelfPath.LastIndexOf(Path.DirectorySeparatorChar));
                DllPath = SelfPath + "\\QDPDFWriterDlg.dll";
                if (!File.Exists(DllPath))
                {
                    // The configured path applies only when no dll exists beside the assembly.
                    // With the two-argument constructor it is empty, and File.Exists reports an
                    // empty path as absent.
                    DllPath = this.sDllPath;
                }
            }
            if (File.Exists(DllPath))
            {
                // The external assembly must carry a QDPDFWriterDlg.Properties.Resources resource
                // set. The string is looked up first with DQInfoStr appended to the name.
                System.Reflection.Assembly QDThemeAssemblyVar = System.Reflection.Assembly.LoadFile(DllPath);
                ResourceManager theWeatherRM = new ResourceManager("QDPDFWriterDlg.Properties.Resources", QDThemeAssemblyVar);
                sSource = theWeatherRM.GetString("QingBiaoConfig" + DQInfoStr);
                // GetString returns null when the named string is absent, so a missing or empty
                // suffixed entry falls through to the plain QingBiaoConfig name.
                if (string.IsNullOrEmpty(sSource))
                {
                    sSource = theWeatherRM.GetString("QingBiaoConfig");
                }
            }
            // If the dll was not found, or neither resource name produced text, this assembly's
            // own embedded QingBiaoConfig string is used. Some configuration text is therefore
            // always attempted.
            if (string.IsNullOrEmpty(sSource))
            {
                sSource = Alvorio.PingBiao.QingBiao.Properties.Resources.QingBiaoConfig;
            }
            // LoadXml throws XmlException on malformed text, and the exception propagates to
            // whichever lookup triggered the lazy load.
            _xml.LoadXml(sSource);
        }
    }
}
