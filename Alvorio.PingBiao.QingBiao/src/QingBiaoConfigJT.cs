/*
 * Reads validation switches and settings from an XML document and exposes them as typed
 * properties. The XML text comes from a string resource in a resource assembly. That assembly is
 * found under the web application's mapped path, beside this assembly, or at a path the caller
 * supplies. If none of those yields text, a resource embedded in this project is used. Nothing
 * loads until the first value is requested: GetCommonValue and GetNodeValue call Init while
 * configDoc is still null, and each answer is kept in cache under the lookup key joined with its
 * index or attribute name. The boolean properties and the ...Config methods wrap GetCommonValue,
 * while MathCheckMothed and MathCheckData go through GetNodeValue.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Web;
using System.Xml;
namespace Alvorio.PingBiao.QingBiao
{
	/// <summary>
	/// An instance holds one loaded document and its cache, so values reflect the XML as read at
	/// the last Init; a fresh Init call or a new instance is needed to see different resource text.
	/// </summary>
	public class QingBiaoConfigJT
	{
		/// <summary>
		/// When true, indexed values from GetCommonValue pass through two fixed text replacements
		/// before being cached; flag lookups without an index are unaffected.
		/// </summary>
		private bool isAccess;
		/// <summary>
		/// Appended to a fixed resource name in Init to choose a variant of the XML; when that
		/// variant is absent or empty, a default resource name is tried instead.
		/// </summary>
		private string dqInfo;
		/// <summary>
		/// Fallback location of the resource assembly, used only outside a web request when no file
		/// exists beside this assembly; it stays empty with the two-argument constructor, in which
		/// case File.Exists fails and the embedded XML is used.
		/// </summary>
		protected string sDllPath;
		/// <summary>
		/// Null until Init runs; both lookup methods test it to load lazily on first use.
		/// </summary>
		private XmlDocument configDoc;
		/// <summary>
		/// Holds every answered lookup, keyed by key plus index or attribute name; Init replaces it
		/// with an empty dictionary, so a reload also discards earlier answers.
		/// </summary>
		private Dictionary<string, string> cache;
		/// <summary>
		/// Stores the access switch and variant name only; no file or resource is touched until a
		/// value is first read. A null DQInfo leaves dqInfo null, which string concatenation in
		/// Init treats as empty, so the resource name becomes the prefix alone.
		/// </summary>
		public QingBiaoConfigJT(bool IsAccess, string DQInfo)
		{
			lU0Zp2Iu0ClH1ZVa8X.s9ZHK0p6BB6jZKyx1H.jGLqk43zIFaOV();
			dqInfo = "";
			sDllPath = string.Empty;
			isAccess = IsAccess;
			dqInfo = DQInfo;
		}
		/// <summary>
		/// Runs the other constructor first, then records dllPath so Init can fall back to it when
		/// no resource assembly sits beside this one.
		/// </summary>
		public QingBiaoConfigJT(string dllPath, bool IsAccess, string DQInfo) : this(IsAccess, DQInfo)
		{
			lU0Zp2Iu0ClH1ZVa8X.s9ZHK0p6BB6jZKyx1H.jGLqk43zIFaOV();
			sDllPath = dllPath;
		}
		/// <summary>
		/// Each flag property asks GetCommonValue for one key with no index and is true only when
		/// the returned text equals a second fixed string; because answers are cached, repeated
		/// reads of a property cost a dictionary lookup after the first.
		/// </summary>
		public bool QingDanValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185650)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185688);
			}
		}
		public bool QueQingDan
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185694)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185718);
			}
		}
		public bool DuoQingDan
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185724)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185748);
			}
		}
		public bool QingDanMcError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185754)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185786);
			}
		}
		public bool QingDanXMTZError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185792)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185828);
			}
		}
		public bool QingDanDwError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185834)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185866);
			}
		}
		public bool QingDanSlError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185872)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185904);
			}
		}
		public bool QingDanCFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185910)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185942);
			}
		}
		/// <summary>
		/// A key whose node is absent from the XML reads as the flag-mode fallback string rather
		/// than throwing, so these properties tolerate a resource variant that omits some keys.
		/// </summary>
		public bool Csxm1ValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185948)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185982);
			}
		}
		public bool QueCsxm1
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(185988)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186008);
			}
		}
		public bool Csxm1MCError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186014)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186042);
			}
		}
		public bool Csxm1CFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186048)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186076);
			}
		}
		public bool Csxm2ValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186082)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186116);
			}
		}
		public bool QueCsxm2
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186122)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186142);
			}
		}
		public bool Csxm2MCError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186148)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186176);
			}
		}
		public bool Csxm2CFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186182)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186210);
			}
		}
		public bool QtxmValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186216)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186248);
			}
		}
		public bool QtxmZLJEError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186254)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186284);
			}
		}
		public bool QtxmZYGCZGJError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186290)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186326);
			}
		}
		public bool ZljeValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186332)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186364);
			}
		}
		public bool ZljeQXError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186370)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186396);
			}
		}
		public bool ZljeDXError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186402)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186428);
			}
		}
		public bool ZljeMcError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186434)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186460);
			}
		}
		public bool ZljeDWError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186466)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186492);
			}
		}
		public bool ZljeJEError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186498)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186524);
			}
		}
		public bool ZljeCFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186530)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186556);
			}
		}
		public bool ZgclValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186562)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186594);
			}
		}
		public bool ZgclQueXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186600)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186628);
			}
		}
		public bool ZgclDuoXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186634)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186662);
			}
		}
		public bool ZgclMcError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186668)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186694);
			}
		}
		public bool ZgclGEXHError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186700)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186730);
			}
		}
		public bool ZgclDWError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186736)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186762);
			}
		}
		public bool ZgclDJError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186768)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186794);
			}
		}
		public bool ZgclCFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186800)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186826);
			}
		}
		public bool ZygczgjValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186832)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186870);
			}
		}
		public bool ZygczgjQueXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186876)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186910);
			}
		}
		public bool ZygczgjDuoXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186916)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186950);
			}
		}
		public bool ZygczgjMCError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186956)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186988);
			}
		}
		public bool ZygczgjGCMRError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(186994)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187030);
			}
		}
		public bool ZygczgjJEError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187036)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187068);
			}
		}
		public bool ZygczgjCFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187074)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187106);
			}
		}
		public bool JrgValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187112)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187142);
			}
		}
		public bool JrgQueXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187148)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187174);
			}
		}
		public bool JrgDuoXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187180)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187206);
			}
		}
		public bool JrgMcError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187212)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187236);
			}
		}
		public bool JrgSLError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187242)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187266);
			}
		}
		public bool JrgCFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187272)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187296);
			}
		}
		public bool JgclValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187302)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187334);
			}
		}
		public bool JgclQueXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187340)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187368);
			}
		}
		public bool JgclDuoXiang
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187374)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187402);
			}
		}
		public bool JgclMcError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187408)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187434);
			}
		}
		public bool JgclGGXHError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187440)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187470);
			}
		}
		public bool JgclDWError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187476)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187502);
			}
		}
		public bool JgclDJError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187508)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187534);
			}
		}
		public bool JgclCFError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187540)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187566);
			}
		}
		public bool QuFeiCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187572)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187596);
			}
		}
		public bool JscwValidCheck
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187602)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187634);
			}
		}
		public bool JscwXMQDHJError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187640)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187674);
			}
		}
		public bool JscwCSXMQDJJHJError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187680)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187722);
			}
		}
		public bool JscwQTXMHJError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187728)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187762);
			}
		}
		public bool JscwJRGRGError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187768)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187800);
			}
		}
		public bool JscwJRGCLError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187806)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187838);
			}
		}
		public bool JscwJRGJXError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187844)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187876);
			}
		}
		public bool JscwJRGXMFYZJError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187882)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187922);
			}
		}
		public bool JscwZCBFUFXMQDJJBError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187928)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187976);
			}
		}
		public bool JscwQdzgjError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(187982)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188014);
			}
		}
		public bool JscwCszgjError
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188020)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188052);
			}
		}
		public bool JscwDwgczj
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188058)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188082);
			}
		}
		public bool JscwQDZJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188088)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188108);
			}
		}
		public bool JscwCSXM1JE
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188114)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188140);
			}
		}
		public bool JscwCSXM2HJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188146)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188172);
			}
		}
		public bool JscwJRGXMHJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188178)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188204);
			}
		}
		public bool JscwZGJCLHJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188210)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188236);
			}
		}
		public bool JscwJGCLHJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188242)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188266);
			}
		}
		public bool JscwQDZHDJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188272)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188296);
			}
		}
		public bool JscwCSXMZHDJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188302)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188330);
			}
		}
		public bool JscwGCZZJ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188336)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188358);
			}
		}
		/// <summary>
		/// Adding another flag takes only a new key and comparison string in this same form;
		/// without a matching node in the XML it reads as the fallback value.
		/// </summary>
		public bool QingDanBJYZ
		{
			get
			{
				return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188364)) == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188390);
			}
		}
		/// <summary>
		/// Returns the raw text of the attribute named by a fixed prefix plus ConfigIndex on this
		/// key's node. For example, ConfigIndex "2" reads the prefix-plus-"2" attribute and is
		/// cached under the key followed by "2"; an absent or empty attribute gives "". An empty
		/// ConfigIndex switches GetCommonValue to flag mode, so callers need a non-empty index to
		/// get attribute text.
		/// </summary>
		public string QtxmZLJEErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188396), ConfigIndex);
		}
		public string QtxmZYGCZGJErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188426), ConfigIndex);
		}
		public string JscwXMQDHJErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188462), ConfigIndex);
		}
		public string JscwCSXMQDJJHJErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188496), ConfigIndex);
		}
		public string JscwQTXMHJErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188538), ConfigIndex);
		}
		public string JscwJRGRGErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188572), ConfigIndex);
		}
		public string JscwJRGCLErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188604), ConfigIndex);
		}
		public string JscwJRGJXErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188636), ConfigIndex);
		}
		public string JscwJRGXMFYZJErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188668), ConfigIndex);
		}
		public string JscwZCBFUFXMQDJJBErrorConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188708), ConfigIndex);
		}
		/// <summary>
		/// Same indexed read as the methods above; with isAccess set, the text has already had the
		/// two replacements applied, and that replaced form is what the cache keeps.
		/// </summary>
		public string JscwDwgczjConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188756), ConfigIndex);
		}
		public string JscwGCZZJConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188780), ConfigIndex);
		}
		public string JscwCSXM1JEConfig(string ConfigIndex)
		{
			return GetCommonValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188802), ConfigIndex);
		}
		/// <summary>
		/// Goes through GetNodeValue, whose first argument is used as the whole XPath with no
		/// prefix, unlike the keys passed to GetCommonValue.
		/// </summary>
		public string MathCheckMothed
		{
			get
			{
				return GetNodeValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188828), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188916));
			}
		}
		/// <summary>
		/// decimal.Parse uses the current culture and throws FormatException on the empty string
		/// GetNodeValue returns for a missing node, so the XML must carry this node with a number.
		/// For instance, "0.5" gives 0.5m where the culture uses a period as decimal separator. The
		/// parse runs on every read, because only the text is cached.
		/// </summary>
		public decimal MathCheckData
		{
			get
			{
				return decimal.Parse(GetNodeValue(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(188950), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189038)));
			}
		}
		/// <summary>
		/// Cached lookup with two modes chosen by ConfigIndex: without an index it reduces a node
		/// to one of two fixed strings, and with an index it returns an indexed attribute's text.
		/// </summary>
		public string GetCommonValue(string key, string ConfigIndex = "")
		{
			// cache is null before the first Init, so the first call always falls through to
			// loading; the composite key keeps flag and indexed answers for the same key apart.
			if (cache != null && cache.ContainsKey(key + ConfigIndex))
			{
				return cache[key + ConfigIndex];
			}
			// Init builds both configDoc and cache, which is why cache is non-null by the time the
			// Add at the end runs.
			if (configDoc == null)
			{
				Init();
			}
			string value = "";
			// The key is appended to a fixed prefix to form the XPath evaluated from the document
			// element; SelectSingleNode returns the first match or null.
			XmlNode node = configDoc.DocumentElement.SelectSingleNode(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189068) + key);
			if (string.IsNullOrEmpty(ConfigIndex))
			{
				// Flag mode: the first string is chosen only when the node exists, the tested
				// attribute is present and the value read differs from a fixed string. A missing
				// node, a missing attribute or a matching value gives the second string.
				if (node != null && node.Attributes[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189096)] != null && node.Attributes[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189108)].Value != Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189120))
				{
					value = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189126);
				}
				else
				{
					value = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189132);
				}
			}
			else
			{
				// Indexed mode: the attribute name is a fixed prefix followed by ConfigIndex; a
				// missing node, a missing attribute or an empty value all give "".
				if (node != null && node.Attributes[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189138) + ConfigIndex] != null && node.Attributes[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189152) + ConfigIndex].Value != "")
				{
					value = node.Attributes[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189166) + ConfigIndex].Value;
				}
				else
				{
					value = "";
				}
				// The two replacements run in order, so text produced by the first can be matched
				// by the second; on an empty value they change nothing.
				if (isAccess)
				{
					value = value.Replace(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189180), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189188));
					value = value.Replace(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189196), Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189234));
				}
			}
			// Caches the final text, including any replacements, so later calls with the same key
			// and index skip the XML entirely until Init resets the cache.
			cache.Add(key + ConfigIndex, value);
			return value;
		}
		/// <summary>
		/// Returns the named attribute of the node at XPath key, or "" when no node matches; both
		/// results are cached under key plus AttribName. A matching node is expected to carry that
		/// attribute, since its value is read without a presence check.
		/// </summary>
		public string GetNodeValue(string key, string AttribName)
		{
			if (cache != null && cache.ContainsKey(key + AttribName))
			{
				return cache[key + AttribName];
			}
			if (configDoc == null)
			{
				Init();
			}
			string value = "";
			XmlNode node = configDoc.DocumentElement.SelectSingleNode(key);
			if (node != null)
			{
				value = node.Attributes[AttribName].Value;
			}
			cache.Add(key + AttribName, value);
			return value;
		}
		/// <summary>
		/// Can be called again: each call creates a fresh document and empty cache. It then looks
		/// for XML text in order: a resource assembly on disk chosen by host, a default entry in
		/// that assembly, and finally the embedded Properties.Resources.QingBiaoConfig.
		/// </summary>
		public void Init()
		{
			configDoc = new XmlDocument();
			// With no resolver, external references such as a DTD or external entity in the loaded
			// XML are not fetched.
			configDoc.XmlResolver = null;
			string xml = "";
			// The cache is recreated before any loading, so entries from an earlier load never
			// survive a reload.
			cache = new Dictionary<string, string>();
			string path = "";
			// Inside an ASP.NET request, the assembly path comes from mapping a fixed virtual path
			// and appending a file name; sDllPath is not consulted in this branch.
			if (HttpContext.Current != null)
			{
				path = HttpContext.Current.Server.MapPath(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189264)) + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189278);
			}
			else
			{
				// Outside a web request, the directory of this assembly's file is taken by cutting
				// Location at the last occurrence of a separator string, then a fixed file name is
				// appended.
				string dir = GetType().Assembly.Location;
				dir = dir.Substring(0, dir.LastIndexOf(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189320)));
				path = dir + Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189326);
				// When no file sits beside this assembly, the path given to the three-argument
				// constructor is tried instead.
				if (!System.IO.File.Exists(path))
				{
					path = sDllPath;
				}
			}
			if (System.IO.File.Exists(path))
			{
				// The file is loaded on each Init that finds it, and string resources are read
				// from the named resource set inside that assembly.
				Assembly resourceAssembly = Assembly.LoadFile(path);
				ResourceManager resources = new ResourceManager("QDPDFWriterDlg.Properties.Resources", resourceAssembly);
				// The variant is picked by appending dqInfo to a fixed resource name; GetString
				// returns null for a name not in the set, and that case falls through to a default
				// entry name.
				xml = resources.GetString(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189368) + dqInfo);
				if (string.IsNullOrEmpty(xml))
				{
					xml = resources.GetString(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(189406));
				}
			}
			// Reached when no file was found or neither resource entry held text; the XML compiled
			// into this project is then the last source.
			if (string.IsNullOrEmpty(xml))
			{
				xml = Properties.Resources.QingBiaoConfig;
			}
			// LoadXml replaces the document's content; malformed XML throws XmlException here, out
			// of whichever lookup triggered Init, after the cache has already been reset to empty.
			configDoc.LoadXml(xml);
		}
	}
}
