using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Web;
using System.Xml;
using Alvorio.PingBiao.QingBiao;

namespace Alvorio.PingBiao.QingBiao
{
	/// <summary>
	///投标报价文件中错误比例获取和清单设置类 
	/// </summary>
	public class QingBiaoConfigTD : IQingBiaoCfg
	{
		#region " 常规变量定义 "
		/// <summary>
		/// 是否ACCESS数据
		/// </summary>
		private bool IsAccess;
		
		private string DQInfo = "";
		
		/// <summary>
		/// 配置文件路径
		/// </summary>
		protected string sDllPath = string.Empty;

		/// <summary>
		/// 配置文档
		/// </summary>
		private XmlDocument xmlDoc;

		/// <summary>
		/// 配置值缓存
		/// </summary>
		private Dictionary<string, string> valueCache = new Dictionary<string, string>();

		#endregion
		
		#region " 构造函数 "

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="IsAccess">是否ACCESS库数据</param>
		/// <param name="DQInfo">地区信息</param>
		public QingBiaoConfigTD(bool IsAccess,string DQInfo)
		{
			this.IsAccess = IsAccess;
			this.DQInfo = DQInfo;
		}

		#endregion
		
		#region " 常规属性 "

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dllPath"></param>
		/// <param name="IsAccess"></param>
		/// <param name="DQInfo"></param>
		public QingBiaoConfigTD(string dllPath,bool IsAccess,string DQInfo):this(IsAccess,DQInfo)
		{
			this.sDllPath = dllPath;
		}

		#endregion

		#region IQingBiaoCfg 成员

		/// <summary>
		/// 是否需要清单有效性验证
		/// </summary>
		public bool QingDanValidCheck
		{
			get
			{
				// Every bool property caches its raw string on first read, so an edit to the XML
				// after that point takes effect only after a call to Init.
				return this.GetCommonValue("QingBiaoQingDanYouXiaoXingJianCha") == "1";
			}
		}

		/// <summary>
		/// 缺清单是否计为错误串行验证选项
		/// </summary>
		public bool QueQingDan
		{
			get
			{
				// This returns true when the stored value is "0", unlike the validity switches,
				// which need "1", and the error options, which need "-1". An unset key gives false
				// here too.
				return this.GetCommonValue("QingBiaoQueQingDan") == "0";
			}
		}

		/// <summary>
		/// 多清单是否计为错误串行验证选项
		/// </summary>
		public bool DuoQingDan
		{
			get
			{
				return this.GetCommonValue("QingBiaoDuoQingDan") == "0";
			}
		}

		/// <summary>
		/// 清单描述错误的计为错误算法选项
		/// </summary>
		public bool QingDanMcError
		{
			get
			{
				return this.GetCommonValue("QingBiaoQingdanmcError") == "-1";
			}
		}

		/// <summary>
		/// 清单计量错误计为错误验证选项
		/// </summary>
		public bool QingDanXMTZError
		{
			get
			{
				return this.GetCommonValue("QingBiaoQingDanXMTZError") == "-1";
			}
		}

		/// <summary>
		/// 清单单位错误计为错误验证选项
		/// </summary>
		public bool QingDanDwError
		{
			get
			{
				return this.GetCommonValue("QingBiaoQingdandwError") == "-1";
			}
		}

		/// <summary>
		/// 清单数量错误计为错误选项
		/// </summary>
		public bool QingDanSlError
		{
			get
			{
				return this.GetCommonValue("QingBiaoQingdanslError") == "-1";
			}
		}

		/// <summary>
		/// 清单错项错误计为错误算法选项
		/// </summary>
		public bool QingDanCFError
		{
			get
			{
				return this.GetCommonValue("QingBiaoQingdancfError") == "-1";
			}
		}

		/// <summary>
		/// 清单备套是否需要验证
		/// </summary>
		public bool QingDanBTValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoBTQingDanYouXiaoXingJianCha") == "1";
			}
		}

		/// <summary>
		/// 清单备套缺清单是否计为错误串行验证选项
		/// </summary>
		public bool QueQingDanBT
		{
			get
			{
				return this.GetCommonValue("QingBiaoBTQueQingDan") == "0";
			}
		}

		/// <summary>
		/// 清单备套多清单是否计为错误串行验证选项
		/// </summary>
		public bool DuoQingDanBT
		{
			get
			{
				return this.GetCommonValue("QingBiaoBTDuoQingDan") == "0";
			}
		}

		/// <summary>
		/// 清单备套清单描述错误的计为错误算法选项
		/// </summary>
		public bool QingDanBTMcError
		{
			get
			{
				return this.GetCommonValue("QingBiaoBTQingdanmcError") == "-1";
			}
		}

		/// <summary>
		/// 清单备套清单单位错误计为错误验证选项
		/// </summary>
		public bool QingDanBTDwError
		{
			get
			{
				return this.GetCommonValue("QingBiaoBTQingdandwError") == "-1";
			}
		}

		/// <summary>
		/// 清单备套清单数量错误计为错误选项
		/// </summary>
		public bool QingDanBTSlError
		{
			get
			{
				return this.GetCommonValue("QingBiaoBTQingdanslError") == "-1";
			}
		}

		/// <summary>
		/// 清单备套清单错项错误计为错误算法选项
		/// </summary>
		public bool QingDanBTCFError
		{
			get
			{
				return this.GetCommonValue("QingBiaoBTQingdancfError") == "-1";
			}
		}

		/// <summary>
		/// 措施项1是否需要验证
		/// </summary>
		public bool Csxm1ValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoCsxm1YouXiaoXingJianCha") == "1";
			}
		}

		/// <summary>
		/// 措施项1是否计为错误串行验证选项
		/// </summary>
		public bool QueCsxm1
		{
			get
			{
				return this.GetCommonValue("QingBiaoQueCsxm1") == "0";
			}
		}

		/// <summary>
		/// 措施项1描述错误的计为错误算法选项
		/// </summary>
		public bool Csxm1MCError
		{
			get
			{
				return this.GetCommonValue("QingBiaoCsxm1mcError") == "-1";
			}
		}

		/// <summary>
		/// 措施项1错项错误计为错误算法选项
		/// </summary>
		public bool Csxm1CFError
		{
			get
			{
				return this.GetCommonValue("QingBiaoCsxm1cfError") == "-1";
			}
		}

		/// <summary>
		/// 措施项2是否需要验证
		/// </summary>
		public bool Csxm2ValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoCsxm2YouXiaoXingJianCha") == "1";
			}
		}

		/// <summary>
		/// 措施项2是否计为错误串行验证选项
		/// </summary>
		public bool QueCsxm2
		{
			get
			{
				return this.GetCommonValue("QingBiaoQueCsxm2") == "0";
			}
		}

		/// <summary>
		/// 措施项2描述错误的计为错误算法选项
		/// </summary>
		public bool Csxm2MCError
		{
			get
			{
				return this.GetCommonValue("QingBiaoCsxm2mcError") == "-1";
			}
		}

		/// <summary>
		/// 措施项2错项错误计为错误算法选项
		/// </summary>
		public bool Csxm2CFError
		{
			get
			{
				return this.GetCommonValue("QingBiaoCsxm2cfError") == "-1";
			}
		}
				/// <summary>
		/// 其他项是否需要有效性验证
		/// </summary>
		public bool QtxmValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoQtxmYouXiaoXingJianCha") == "1";
			}
		}
		
		/// <summary>
		/// 暂列金额错误计为错误选项
		/// </summary>
		public bool QtxmZLJEError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZLJEError") == "-1";
			}
		}
		
		/// <summary>
		/// 暂估材料错误计为错误选项
		/// </summary>
		public bool QtxmZYGCZGJError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZYGCZGJError") == "-1";
			}
		}
		/// <summary>
		/// 总价是否需要验证
		/// </summary>
		public bool ZljeValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoZljeYouXiaoXingJianCha") == "1";
			}
		}

		/// <summary>
		/// 总价缺项是否计为错误串行验证选项
		/// </summary>
		public bool ZljeQXError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZljeQXError") == "-1";
			}
		}
				
		/// <summary>
		/// 单项错误计为验证选项
		/// </summary>
		public bool ZljeDXError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZljeDXError") == "-1";
			}
		}

		/// <summary>
		/// 名称错误计为错误验证选项
		/// </summary>
		public bool ZljeMcError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZljemcError") == "-1";
			}
		}

		/// <summary>
		/// 单位错误计为错误验证选项
		/// </summary>
		public bool ZljeDWError
		{
			get
			{
				return this.GetCommonValue("QingBiaozljedwError") == "-1";
			}
		}

		/// <summary>
		/// 金额错误计为错误验证选项
		/// </summary>
		public bool ZljeJEError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZljejeError") == "-1";
			}
		}

		/// <summary>
		/// 错项错误计为错误算法选项
		/// </summary>
		public bool ZljeCFError
		{
			get
			{
				return this.GetCommonValue("QingBiaozljecfError") == "-1";
			}
		}
		
		/// <summary>
		/// 暂估材料是否需要验证
		/// </summary>
		public bool ZgclValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoZgclYouXiaoXingJianCha") == "1";
			}
		}
				
		/// <summary>
		/// 暂估材料缺项是否计为错误串行验证选项
		/// </summary>
		public bool ZgclQueXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoZgclQueXiang") == "0";
			}
		}

		/// <summary>
		/// 暂估材料多项是否计为错误串行验证选项
		/// </summary>
		public bool ZgclDuoXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoZgclDuoXiang") == "0";
			}
		}

		/// <summary>
		/// 暂估材料名称错误计为错误算法选项
		/// </summary>
		public bool ZgclMcError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZgclmcError") == "-1";
			}
		}

		/// <summary>
		/// 暂估材料规格型号错误计为扣分的选项
		/// </summary>
		public bool ZgclGEXHError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZgclGgxhError") == "-1";
			}
		}

		/// <summary>
		/// 暂估材料单位错误计为错误选项
		/// </summary>
		public bool ZgclDWError
		{
			get
			{
				return this.GetCommonValue("QingBiaozgcldwError") == "-1";
			}
		}

		/// <summary>
		/// 暂估材料单价错误计为错误验证选项
		/// </summary>
		public bool ZgclDJError
		{
			get
			{
				return this.GetCommonValue("QingBiaozgcldjError") == "-1";
			}
		}

		/// <summary>
		/// 暂估材料错项错误计为错误算法选项
		/// </summary>
		public bool ZgclCFError
		{
			get
			{
				return this.GetCommonValue("QingBiaozgclcfError") == "-1";
			}
		}
		

		/// <summary>
		/// 暂估项规格价格是否需要验证
		/// </summary>
		public bool ZygczgjValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoZygczgjYouXiaoXingJianCha") == "1";
			}
		}
				
		/// <summary>
		/// 暂估项规格价格缺项是否计为错误串行验证选项
		/// </summary>
		public bool ZygczgjQueXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoZygczgjQueXiang") == "0";
			}
		}

		/// <summary>
		/// 多项是否暂估项规格价格计为错误串行验证选项
		/// </summary>
		public bool ZygczgjDuoXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoZygczgjDuoXiang") == "0";
			}
		}

		/// <summary>
		/// 暂估项规格价格名称错误计为扣分算法选项
		/// </summary>
		public bool ZygczgjMCError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZygczgjmcError") == "-1";
			}
		}

		/// <summary>
		/// 暂估项规格价格规格描述错误计为扣分计算选项
		/// </summary>
		public bool ZygczgjGCMRError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZygczgjGcmrError") == "-1";
			}
		}

		/// <summary>
		/// 暂估项规格价格金额错误计为错误选项
		/// </summary>
		public bool ZygczgjJEError
		{
			get
			{
				return this.GetCommonValue("QingBiaozygczgjjeError") == "-1";
			}
		}

		/// <summary>
		/// 暂估项规格价格错项错误计为错误算法选项
		/// </summary>
		public bool ZygczgjCFError
		{
			get
			{
				return this.GetCommonValue("QingBiaozygczgjcfError") == "-1";
			}
		}
		
		/// <summary>
		/// 计日工是否需要验证
		/// </summary>
		public bool JrgValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoJrgYouXiaoXingJianCha") == "1";
			}
		}
				
		/// <summary>
		/// 计日工缺项是否计为错误串行验证选项
		/// </summary>
		public bool JrgQueXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoJrgQueXiang") == "0";
			}
		}

		/// <summary>
		/// 多项是否计日工计为错误串行验证选项
		/// </summary>
		public bool JrgDuoXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoJrgDuoXiang") == "0";
			}
		}

		/// <summary>
		/// 计日工名称错误计为扣分算法选项
		/// </summary>
		public bool JrgMcError
		{
			get
			{
				return this.GetCommonValue("QingBiaojrgmcError") == "-1";
			}
		}

		/// <summary>
		/// 计日工数量错误计为扣分选项
		/// </summary>
		public bool JrgSLError
		{
			get
			{
				return this.GetCommonValue("QingBiaojrgslError") == "-1";
			}
		}

		/// <summary>
		/// 计日工错项错误计为错误算法选项
		/// </summary>
		public bool JrgCFError
		{
			get
			{
				return this.GetCommonValue("QingBiaojrgcfError") == "-1";
			}
		}
		
		/// <summary>
		/// 计价表暂估材料单价是否需要验证
		/// </summary>
		public bool JgclValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoJgclYouXiaoXingJianCha") == "1";
			}
		}
				
		/// <summary>
		/// 计价表暂估材料单价缺项是否计为错误串行验证选项
		/// </summary>
		public bool JgclQueXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoJgclQueXiang") == "0";
			}
		}

		/// <summary>
		/// 计价表暂估材料单价多项是否计为错误串行验证选项
		/// </summary>
		public bool JgclDuoXiang
		{
			get
			{
				return this.GetCommonValue("QingBiaoJgclDuoXiang") == "0";
			}
		}

		/// <summary>
		/// 计价表暂估材料单价名称错误计为错误算法选项
		/// </summary>
		public bool JgclMcError
		{
			get
			{
				return this.GetCommonValue("QingBiaojgclmcError") == "-1";
			}
		}

		/// <summary>
		/// 计价表暂估材料单价规格型号错误计为扣分的选项
		/// </summary>
		public bool JgclGGXHError
		{
			get
			{
				return this.GetCommonValue("QingBiaoJgclGgxhError") == "-1";
			}
		}

		/// <summary>
		/// 计价表暂估材料单价单位错误计为错误选项
		/// </summary>
		public bool JgclDWError
		{
			get
			{
				return this.GetCommonValue("QingBiaojgcldwError") == "-1";
			}
		}

		/// <summary>
		/// 计价表暂估材料单价单价错误计为错误验证选项
		/// </summary>
		public bool JgclDJError
		{
			get
			{
				return this.GetCommonValue("QingBiaojgcldjError") == "-1";
			}
		}

		/// <summary>
		/// 计价表暂估材料单价错项错误计为错误算法选项
		/// </summary>
		public bool JgclCFError
		{
			get
			{
				return this.GetCommonValue("QingBiaojgclcfError") == "-1";
			}
		}
		
		/// <summary>
		/// 是否取费
		/// </summary>
		public bool QuFeiCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoJLJGCheck") == "1";
			}
		}
		
		/// <summary>
		/// 结算尾款是否需要验证
		/// </summary>
		public bool JscwValidCheck
		{
			get
			{
				return this.GetCommonValue("QingBiaoJscwYouXiaoXingJianCha") == "1";
			}
		}

		/// <summary>
		/// 项目清单合计错误计为错误选项
		/// </summary>
		public bool JscwXMQDHJError
		{
			get
			{
				return this.GetCommonValue("QingBiaoXMQDHJError") == "-1";
			}
		}

		/// <summary>
		/// 措施项目清单及计价合计错误计为错误选项
		/// </summary>
		public bool JscwCSXMQDJJHJError
		{
			get
			{
				return this.GetCommonValue("QingBiaoCSXMQDJHJError") == "-1";
			}
		}

		/// <summary>
		/// 其他项目合计错误计为错误选项
		/// </summary>
		public bool JscwQTXMHJError
		{
			get
			{
				return this.GetCommonValue("QingBiaoQTXMHJError") == "-1";
			}
		}

		/// <summary>
		/// 计日工人工错误计为错误选项
		/// </summary>
		public bool JscwJRGRGError
		{
			get
			{
				return this.GetCommonValue("QingBiaoJRGRGError") == "-1";
			}
		}

		/// <summary>
		/// 计日工材料错误计为错误选项
		/// </summary>
		public bool JscwJRGCLError
		{
			get
			{
				return this.GetCommonValue("QingBiaoJRGCLError") == "-1";
			}
		}

		/// <summary>
		/// 计日工机械错误计为错误选项
		/// </summary>
		public bool JscwJRGJXError
		{
			get
			{
				return this.GetCommonValue("QingBiaoJRGJXError") == "-1";
			}
		}

		/// <summary>
		/// 计日工项目分一致错误计为错误选项
		/// </summary>
		public bool JscwJRGXMFYZJError
		{
			get
			{
				return this.GetCommonValue("QingBiaoJRGXMFYZJError") == "-1";
			}
		}

		/// <summary>
		/// 措施项目分技标暨清单标不一致错误计为错误选项
		/// </summary>
		public bool JscwZCBFUFXMQDJJBError
		{
			get
			{
				return this.GetCommonValue("QingBiaoZCBFUFXMQDJJBError") == "-1";
			}
		}
		
		/// <summary>
		/// 项目清单合计验证错误配置
		/// </summary>
		public string JscwXMQDHJErrorConfig(string ConfigIndex)
		{
			// An empty ConfigIndex makes this read the general Value attribute, the same one the
			// matching bool property reads, and the same cache slot. That value is not passed
			// through the Access rewrite.
			return this.GetCommonValue("QingBiaoXMQDHJError",ConfigIndex);
		}
		
		/// <summary>
		/// 措施项目清单及计价合计验证错误配置
		/// </summary>
		/// <returns></returns>
		public string JscwCSXMQDJJHJErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoCSXMQDJHJError",ConfigIndex);
		}
		
		/// <summary>
		/// 其他项目合计
		/// </summary>
		/// <param name="ConfigIndex"></param>
		public string JscwQTXMHJErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoQTXMHJError",ConfigIndex);
		}
		
		/// <summary>
		/// 计日工
		/// </summary>
		/// <param name="ConfigIndex"></param>
		public string JscwJRGRGErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoJRGRGError",ConfigIndex);
		}
		public string JscwJRGCLErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoJRGCLError",ConfigIndex);
		}
		public string JscwJRGJXErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoJRGJXError",ConfigIndex);
		}
		
		/// <summary>
		/// 计日工项目分一致计分配置
		/// </summary>
		public string JscwJRGXMFYZJErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoJRGXMFYZJError",ConfigIndex);
		}
		
		/// <summary>
		/// 措施项目分技标暨清单标不一致计分配置
		/// </summary>
		public string JscwZCBFUFXMQDJJBErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoZCBFUFXMQDJJBError",ConfigIndex);
		}

		/// <summary>
		/// 单位工程造价配置
		/// </summary>
		public string JscwDwgczjConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoDWGCZJ",ConfigIndex);
		}

		/// <summary>
		/// 工程总造价配置
		/// </summary>
		public string JscwGCZZJConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoGCZZJ",ConfigIndex);
		}

		/// <summary>
		/// 措施项目1金额配置
		/// </summary>
		public string JscwCSXM1JEConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoCSXM1JE",ConfigIndex);
		}
		
		/// <summary>
		/// 清单暂估价错误扣分
		/// </summary>
		public bool JscwQdzgjError
		{
			get
			{
				return this.GetCommonValue("QingBiaoQDZGJError") == "-1";
			}
		}
		
		/// <summary>
		/// 措施暂估价错误扣分
		/// </summary>
		public bool JscwCszgjError
		{
			get
			{
				return this.GetCommonValue("QingBiaoCSZGJError") == "-1";
			}
		}
		
		/// <summary>
		/// 单位工程造价计算
		/// </summary>
		public bool JscwDwgczj
		{
			get
			{
				return this.GetCommonValue("QingBiaoDWGCZJ") == "1";
			}
		}
		
		/// <summary>
		/// 清单造价
		/// </summary>
		public bool JscwQDZJ
		{
			get
			{
				return this.GetCommonValue("QingBiaoQDZJ") == "1";
			}
		}
		
		/// <summary>
		/// 措施项目1金额
		/// </summary>
		public bool JscwCSXM1JE
		{
			get
			{
				return this.GetCommonValue("QingBiaoCSXM1JE") == "1";
			}
		}
		
		/// <summary>
		/// 措施项目2合计
		/// </summary>
		public bool JscwCSXM2HJ
		{
			get
			{
				return this.GetCommonValue("QingBiaoCSXM2HJ") == "1";
			}
		}
		
		/// <summary>
		/// 计日工项目合计
		/// </summary>
		public bool JscwJRGXMHJ
		{
			get
			{
				return this.GetCommonValue("QingBiaoJRGXMHJ") == "1";
			}
		}
		
		/// <summary>
		/// 暂估材料合计
		/// </summary>
		public bool JscwZGJCLHJ
		{
			get
			{
				return this.GetCommonValue("QingBiaoZGJCLHJ") == "1";
			}
		}
		
		/// <summary>
		/// 计价暂估材料单价合计
		/// </summary>
		public bool JscwJGCLHJ
		{
			get
			{
				return this.GetCommonValue("QingBiaojgclheji") == "1";
			}
		}
		
		/// <summary>
		/// 清单暂估价合计
		/// </summary>
		public bool JscwQDZHDJ
		{
			get
			{
				return this.GetCommonValue("QingBiaoQDZGJHeJi") == "1";
			}
		}
		
		/// <summary>
		/// 措施项目暂估价 合计
		/// </summary>
		public bool JscwCSXMZHDJ
		{
			get
			{
				return this.GetCommonValue("QingBiaoCSXMZGJHeJi") == "1";
			}
		}
		
		/// <summary>
		/// 工程总造价
		/// </summary>
		public bool JscwGCZZJ
		{
			get
			{
				return this.GetCommonValue("QingBiaoGCZZJ") == "1";
			}
		}

		/// <summary>
		/// 清单备价验证是否需要验证
		/// </summary>
		public bool QingDanBJYZ
		{
			get
			{
				// The value is compared as an exact string, so "1 " with a trailing space, or
				// "true", reads as false.
				return this.GetCommonValue("QingBiaoQingdanbeijia") == "1";
			}
		}
		
		/// <summary>
		/// 获取节点属性值
		/// </summary>
		/// <param name="key"></param>
		/// <param name="AttribName"></param>
		/// <returns></returns>
		public string GetNodeValue(string key,string AttribName)
		{
			// valueCache is created with the instance, so this lookup also works before Init has
			// run; Init then replaces it with a new, empty cache.
			if(this.valueCache.ContainsKey(key+AttribName))
			{
				return this.valueCache[key+AttribName];
			}
			if(this.xmlDoc==null)
			{
				this.Init();
			}
			string result = "";
			XmlNode xn = this.xmlDoc.DocumentElement.SelectSingleNode(key);
			if(xn!=null)
			{
				// If the node exists but has no attribute of this name, Attributes[AttribName] is
				// null and this line throws a NullReferenceException instead of returning "".
				result = xn.Attributes[AttribName].Value;
			}
			// Dictionary.Add throws on a duplicate key. Cache keys are key and attribute name
			// joined with no separator, so ("ab","c") and ("a","bc") share one slot and the second
			// pair returns the first pair's value.
			this.valueCache.Add(key+AttribName,result);
			return result;
		}
		
		/// <summary>
		/// 获取配置文件信息
		/// </summary>
		/// <param name="key"></param>
		/// <param name="ConfigIndex">期数</param>
		/// <returns></returns>
		public string GetCommonValue(string key,string ConfigIndex="")
		{
			// Same order as in GetNodeValue: the cache is read before Init, which works because
			// valueCache is created with the instance.
			if(this.valueCache.ContainsKey(key+ConfigIndex))
			{
				return this.valueCache[key+ConfigIndex];
			}
			if(this.xmlDoc==null)
			{
				this.Init();
			}
			string result = "";
			XmlNode xn = this.xmlDoc.DocumentElement.SelectSingleNode("Item[@Key='" + key + "']");
			if(string.IsNullOrEmpty(ConfigIndex))
			{
				// A missing node, a missing Value attribute and an empty Value all give "". So
				// every bool property below is false for an unset key, whichever of "1", "0" or
				// "-1" it tests for.
				if(xn!=null&&xn.Attributes["Value"]!=null&&xn.Attributes["Value"].Value != "")//取通用值
				{
					result = xn.Attributes["Value"].Value;
				}
				else
				{
					result = "";
				}
			}
			else
			{
				// The attribute name is "Value" followed by the index, so index "2" reads
				// attribute Value2. There is no fallback to the plain Value attribute when the
				// indexed one is absent or empty.
				if(xn!=null&&xn.Attributes["Value"+ConfigIndex]!=null&&xn.Attributes["Value"+ConfigIndex].Value != "")//取期数值，如果值为空则返回空
				{
					result = xn.Attributes["Value"+ConfigIndex].Value;
				}
				else
				{
					result = "";	
				}
				// This rewrite runs only for values read with a ConfigIndex, and runs before
				// caching, so cached values are already rewritten. For example, "str_a" becomes
				// "P_a" when IsAccess is true. Values read without an index are never rewritten.
				if(IsAccess)
				{
					result = result.Replace("str_","P_");
					result = result.Replace("@plb_uedt_wjqlxid","@p_uedt_wjqlxid");
				}
			}
			//设置缓存
			this.valueCache.Add(key+ConfigIndex,result);
			return result;
		}
		
		/// <summary>
		/// 暂列金额错误计为扣分的条数配置 不配置则取一条的扣分值
		/// </summary>
		public string QtxmZLJEErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoZLJEError",ConfigIndex);
		}
		
		/// <summary>
		/// 暂估材料错误计为扣分的条数配置 不配置则取一条的扣分值
		/// </summary>
		public string QtxmZYGCZGJErrorConfig(string ConfigIndex)
		{
			return this.GetCommonValue("QingBiaoZYGCZGJError",ConfigIndex);
		}
		/// <summary>
		/// 取数据算法是否配置
		/// </summary>
		public string MathCheckMothed
		{
			get
			{
				// The key is an absolute XPath evaluated from the document element, so it is
				// resolved against the whole document rather than only under the root.
				return GetNodeValue("//QingBiao/MathCheck","Method");
			}
		}
		
		/// <summary>
		/// 值
		/// </summary>
		public decimal MathCheckData
		{
			get
			{
				// decimal.Parse throws on "", which is what GetNodeValue returns when the
				// MathCheck node is absent. It also uses the current culture, so the decimal
				// separator in the XML has to match it.
				return decimal.Parse(GetNodeValue("//QingBiao/MathCheck","Value"));
			}
		}

		#endregion

		#region " 内部函数 "

		/// <summary>
		/// Init 初始化函数
		/// </summary>
		public void Init()
		{
			// Init resets both the document and the cache, so calling it again drops all cached
			// values and reloads the settings from the start.
			this.xmlDoc = new XmlDocument();

			string configContent = "";
			this.valueCache = new Dictionary<string, string>();
			string locationPath = string.Empty;
			if (System.Web.HttpContext.Current != null)
			{
				// MapPath gets the DLL's file path and "\Resources\" is appended to it, so the
				// path ends in a separator, as in the branch below.
				locationPath = System.Web.HttpContext.Current.Server.MapPath("\\bin\\Alvorio.PingBiao.QingBiao.dll") + "\\Resources\\";
			}
			else
			{
				System.Type type = this.GetType();
				string location = type.Assembly.Location;
				location = location.Substring(0, location.LastIndexOf(Path.DirectorySeparatorChar));
				locationPath = location + "\\Resources\\";
			}
			// locationPath is a directory path ending in a separator, and File.Exists reports
			// false for directories, so under web hosting as well as outside it this check falls
			// through to sDllPath.
			if (!File.Exists(locationPath))
			{
				// sDllPath is empty when the two-argument constructor was used.
				// File.Exists("") is false, so the built-in default resource is used in that
				// case.
				locationPath = this.sDllPath;
			}

			if (File.Exists(locationPath))
			{
				// Assembly.LoadFile loads the library into the process on every Init, and an
				// assembly loaded this way can't be unloaded individually.
				Assembly assemblyLoaded = Assembly.LoadFile(locationPath);
				ResourceManager resourceManager = new ResourceManager("QDPDFWriterDlg.Properties.Resources", assemblyLoaded);
				// The regional entry name is the base name followed directly by DQInfo; for
				// example, DQInfo "X" looks up "QingBiaoConfigTDX". If DQInfo is null or empty,
				// this lookup is the same as the base name.
				configContent = resourceManager.GetString("QingBiaoConfigTD" + DQInfo); //先找地区的设置
				// A regional entry that is missing or empty falls back to the library's general
				// entry before the built-in default is tried.
				if (string.IsNullOrEmpty(configContent))
				{
					configContent = resourceManager.GetString("QingBiaoConfigTD");
				}
			}

			if (string.IsNullOrEmpty(configContent))
			{
				configContent = Alvorio.PingBiao.QingBiao.Properties.Resources.QingBiaoConfig;
			}

			// LoadXml throws XmlException on malformed content. After that failure xmlDoc stays a
			// non-null empty document, so later calls won't re-run Init, and DocumentElement is
			// then null.
			xmlDoc.LoadXml(configContent);
		}

		#endregion
	}
}
