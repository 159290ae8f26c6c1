/*
 * Static bridges that let import code work with untyped object values: each method casts its
 * arguments to a concrete XML, IO, database or entity type and performs a single member call or
 * assignment, returning the result as object or a primitive. They come in groups used together:
 * XML navigation and pruning on XmlDocument and XmlNode, enumeration through IEnumerator, Base64
 * decoding and file output, and setters that fill PingBiao_ZB_TechFile, PingBiao_Parameter and
 * PingBiao_PFD entities before InsertEntity writes a row through a DBOperateBase. No method keeps
 * state, but every cast throws InvalidCastException when an argument has another runtime type.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
	//招标文件导入
	public partial class ZTBFileImport
	{
		/// <summary>
		/// Yields null for a document with no root element, so a caller chaining SelectSingleNode
		/// onto it gets a NullReferenceException there.
		/// </summary>
		internal static object GetDocumentElement(object document)
		{
			return ((XmlDocument)document).DocumentElement;
		}

		/// <summary>
		/// The XPath is evaluated relative to node; when nothing matches the result is null, and
		/// passing that on to GetInnerXml or GetChildNodes throws NullReferenceException.
		/// </summary>
		internal static object SelectSingleNode(object node, object xpath)
		{
			return ((XmlNode)node).SelectSingleNode((string)xpath);
		}

		/// <summary>
		/// InnerXml is the markup of the children without the node's own tag, e.g.
		/// &lt;a&gt;&lt;b/&gt;&lt;/a&gt; yields &lt;b /&gt;.
		/// </summary>
		internal static object GetInnerXml(object node)
		{
			return ((XmlNode)node).InnerXml;
		}

		/// <summary>
		/// Throws FormatException for text that is not valid Base64 and ArgumentNullException for
		/// null; the byte array it returns is the form WriteBytes and WriteAllBytes accept.
		/// </summary>
		internal static object FromBase64(object text)
		{
			return Convert.FromBase64String((string)text);
		}

		/// <summary>
		/// File.Delete does not throw when the file is absent, so it can be called before a rewrite
		/// without an existence check.
		/// </summary>
		internal static void DeleteFile(object path)
		{
			File.Delete((string)path);
		}

		internal static void WriteBytes(object writer, object bytes)
		{
			((BinaryWriter)writer).Write((byte[])bytes);
		}

		internal static void CloseWriter(object writer)
		{
			((BinaryWriter)writer).Close();
		}

		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		/// <summary>
		/// Clone is a deep copy that includes all child nodes and has no parent, so changes made to
		/// it leave the source tree as it was.
		/// </summary>
		internal static object CloneNode(object node)
		{
			return ((XmlNode)node).Clone();
		}

		internal static object GetNodeEnumerator(object nodeList)
		{
			return ((XmlNodeList)nodeList).GetEnumerator();
		}

		/// <summary>
		/// By the IEnumerator contract Current is only defined after MoveNext has returned true;
		/// read it before the first MoveNext or after a false result and its value is undefined.
		/// </summary>
		internal static object GetCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		/// <summary>
		/// Ordinal, case-sensitive comparison; a null left side throws NullReferenceException,
		/// while a null right side just gives false.
		/// </summary>
		internal static bool StringEquals(object left, object right)
		{
			return ((string)left).Equals((string)right);
		}

		/// <summary>
		/// string.Concat treats null as empty, so Concat3("a", null, "b") gives "ab".
		/// </summary>
		internal static object Concat3(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		internal static bool MoveNext(object enumerator)
		{
			// Returns false once the list is exhausted, which ends a MoveNext-then-GetCurrent
			// loop.
			return ((IEnumerator)enumerator).MoveNext();
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		internal static object GetChildNodes(object node)
		{
			// ChildNodes is a live list, so removing a child through RemoveChildNode changes its
			// Count and what an enumerator over it visits.
			return ((XmlNode)node).ChildNodes;
		}

		internal static object GetNodeName(object node)
		{
			return ((XmlNode)node).Name;
		}

		internal static bool NamesEqual(object left, object right)
		{
			// Unlike StringEquals this accepts null on either side: two nulls are equal and one
			// null gives false; comparison is still ordinal, so "Item" and "item" differ.
			return (string)left == (string)right;
		}

		internal static object GetParentNode(object node)
		{
			// ParentNode is null for the document node and for a detached node such as a CloneNode
			// result.
			return ((XmlNode)node).ParentNode;
		}

		internal static object RemoveChildNode(object parent, object child)
		{
			// RemoveChild throws ArgumentException when child is not a direct child of parent, and
			// returns the removed node.
			return ((XmlNode)parent).RemoveChild((XmlNode)child);
		}

		internal static int GetNodeCount(object nodeList)
		{
			return ((XmlNodeList)nodeList).Count;
		}

		internal static void SaveDocument(object document, object path)
		{
			((XmlDocument)document).Save((string)path);
		}

		internal static void ExecuteNonQuery(object dbOperate, object sql)
		{
			((DBOperateBase)dbOperate).ExecuteNonQuery((string)sql);
		}

		/// <summary>
		/// Returns a Guid value, while SetRowGuid and SetPFDGuid cast their argument to string, so
		/// the value has to be turned into text first or those casts throw.
		/// </summary>
		internal static Guid NewGuid()
		{
			return Guid.NewGuid();
		}

		/// <summary>
		/// RowGuid belongs to BaseDBEntity, so this sets the key on any entity type derived from
		/// it.
		/// </summary>
		internal static void SetRowGuid(object entity, object rowGuid)
		{
			((BaseDBEntity)entity).RowGuid = (string)rowGuid;
		}

		internal static void SetTechFileBiaoDuanGuid(object techFile, object biaoDuanGuid)
		{
			((PingBiao_ZB_TechFile)techFile).BiaoDuanGuid = (string)biaoDuanGuid;
		}

		internal static void SetTechFileType(object techFile, object type)
		{
			((PingBiao_ZB_TechFile)techFile).nType = (string)type;
		}

		internal static void SetTechFileTenderLx(object techFile, object tenderLx)
		{
			((PingBiao_ZB_TechFile)techFile).TenderLx = (string)tenderLx;
		}

		internal static void SetTechFileCatalog(object techFile, object catalog)
		{
			((PingBiao_ZB_TechFile)techFile).FileCatalog = (string)catalog;
		}

		internal static void SetTechFileName(object techFile, object fileName)
		{
			((PingBiao_ZB_TechFile)techFile).FileName = (string)fileName;
		}

		internal static void SetTechFilePath(object techFile, object filePath)
		{
			((PingBiao_ZB_TechFile)techFile).FilePath = (string)filePath;
		}

		internal static object GetTechFilePath(object techFile)
		{
			return ((PingBiao_ZB_TechFile)techFile).FilePath;
		}

		/// <summary>
		/// String.Replace changes every occurrence, e.g. ReplaceText("a\\b\\c", "\\", "/") gives
		/// "a/b/c"; an empty oldValue throws ArgumentException and a null newValue removes the
		/// matches.
		/// </summary>
		internal static object ReplaceText(object text, object oldValue, object newValue)
		{
			return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		/// <summary>
		/// The row is written with whatever fields are set at this moment, so every setter for the
		/// entity has to run before this call.
		/// </summary>
		internal static void InsertEntity(object entity, object dbOperate)
		{
			((BaseDBEntity)entity).Insert((DBOperateBase)dbOperate);
		}

		internal static object Concat4(object first, object second, object third, object fourth)
		{
			// Same null rule as Concat3: Concat4("x", "y", null, "z") gives "xyz".
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		internal static void WriteAllBytes(object path, object bytes)
		{
			// Creates the file or overwrites an existing one with exactly these bytes.
			File.WriteAllBytes((string)path, (byte[])bytes);
		}

		/// <summary>
		/// Reaches an instance method through a static call; the import argument must be a
		/// ZTBFileImport and the XML is passed on as a string.
		/// </summary>
		internal static void CallImportPBBFSetting(object import, object bfXml)
		{
			((ZTBFileImport)import).ImportPBBFSetting((string)bfXml);
		}

		internal static void CallImportFeiBiaoReason(object import, object fbXml)
		{
			((ZTBFileImport)import).ImportFeiBiaoReason((string)fbXml);
		}

		internal static void CallImportZBInfoMx(object import, object zbXml)
		{
			((ZTBFileImport)import).ImportZBInfoMx((string)zbXml);
		}

		/// <summary>
		/// The PingBiao_Parameter setters from here on each assign one field; those typed decimal
		/// or int take values already produced by ParseDecimal or ParseInt.
		/// </summary>
		internal static void SetPingBiaoBF(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).PingBiaoBF = (string)value;
		}

		internal static void SetParameterBiaoDuanGuid(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).BiaoDuanGuid = (string)value;
		}

		internal static void SetYuShenIsNeed(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).YuShenIsNeed = (string)value;
		}

		internal static void SetTechIsAnBiao(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).Tech_IsAnBiao = (string)value;
		}

		internal static void SetTechPingFenMethod(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).Tech_PingFenMethod = (string)value;
		}

		internal static void SetEconPingFenMethod(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).Econ_PingFenMethod = (string)value;
		}

		internal static void SetZongHePFMethod(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).ZongHePFMethod = (string)value;
		}

		internal static void SetQTPingFenMethod(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).QT_PingFenMethod = (string)value;
		}

		internal static void SetTechPWS(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).TechPWS = (string)value;
		}

		internal static void SetEconomicPWS(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).EconomicPWS = (string)value;
		}

		internal static void SetZhPWS(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).ZhPWS = (string)value;
		}

		internal static void SetQTPWS(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).QTPWS = (string)value;
		}

		internal static decimal ParseDecimal(object text)
		{
			// decimal.Parse follows the current culture, so "60.5" gives 60.5 only where the dot
			// is the decimal separator; null throws ArgumentNullException and non-numeric text
			// FormatException.
			return decimal.Parse((string)text);
		}

		internal static void SetTechPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Tech_PassPoint = value;
		}

		internal static void SetTechLastPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Tech_LastPassPoint = value;
		}

		internal static void SetIsDaFenPanDingPass(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).IsDaFenPanDingPass = (string)value;
		}

		internal static void SetPBJCalcType(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).PBJCalcType = (string)value;
		}

		internal static void SetTechDFType(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).TechDFType = (string)value;
		}

		internal static void SetEconomicDFType(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).EconomicDFType = (string)value;
		}

		internal static void SetZhDFType(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).ZhDFType = (string)value;
		}

		internal static void SetQTDFType(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).QTDFType = (string)value;
		}

		internal static void SetZgj(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Zgj = value;
		}

		internal static void SetZlje(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Zlje = value;
		}

		internal static void SetTBRCalcJZZType(object parameter, object value)
		{
			((PingBiao_Parameter)parameter).TBRCalcJZZType = (string)value;
		}

		internal static void SetEcoPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Eco_PassPoint = value;
		}

		internal static void SetEcoLastPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Eco_LastPassPoint = value;
		}

		internal static void SetZhPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Zh_PassPoint = value;
		}

		internal static void SetZhLastPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Zh_LastPassPoint = value;
		}

		internal static void SetQTPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).QT_PassPoint = value;
		}

		internal static void SetQTLastPassPoint(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).QT_LastPassPoint = value;
		}

		internal static int ParseInt(object text)
		{
			// "85" gives 85, but "85.0" throws FormatException and a value beyond the Int32 range
			// throws OverflowException.
			return int.Parse((string)text);
		}

		internal static void SetChuBuPWS(object parameter, int value)
		{
			((PingBiao_Parameter)parameter).ChuBuPWS = value;
		}

		internal static bool IsNullOrEmptyText(object text)
		{
			// Can guard the parse helpers: for "" or null it returns true, letting a caller skip
			// ParseDecimal or ParseInt, which would throw on those values.
			return string.IsNullOrEmpty((string)text);
		}

		internal static void SetEcoHeavyweights(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Eco_Heavyweights = value;
		}

		internal static void SetTechHeavyweights(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).Tech_Heavyweights = value;
		}

		internal static void SetZhongHeHeavyweights(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).ZhongHe_Heavyweights = value;
		}

		internal static void SetQiTaHeavyweights(object parameter, decimal value)
		{
			((PingBiao_Parameter)parameter).QiTa_Heavyweights = value;
		}

		internal static object CallInitReadPFDInfo(object import, object item)
		{
			// Casts the item to XmlNode and returns the instance method's result untyped.
			return ((ZTBFileImport)import).InitReadPFDInfo((XmlNode)item);
		}

		internal static void SetPFDType(object pfd, int value)
		{
			((PingBiao_PFD)pfd).PFDType = value;
		}

		internal static void SetPFDName(object pfd, object value)
		{
			((PingBiao_PFD)pfd).PFDName = (string)value;
		}

		internal static void SetPFDDangCi(object pfd, object value)
		{
			((PingBiao_PFD)pfd).PFDDangCi = (string)value;
		}

		internal static void SetPFDPWS(object pfd, int value)
		{
			((PingBiao_PFD)pfd).PWS = value;
		}

		internal static object GetEconomicPWS(object parameter)
		{
			// Returns the stored reviewer-count text as object; the same holds for the three
			// getters that follow.
			return ((PingBiao_Parameter)parameter).EconomicPWS;
		}

		internal static object GetTechPWS(object parameter)
		{
			return ((PingBiao_Parameter)parameter).TechPWS;
		}

		internal static object GetZhPWS(object parameter)
		{
			return ((PingBiao_Parameter)parameter).ZhPWS;
		}

		internal static object GetQTPWS(object parameter)
		{
			return ((PingBiao_Parameter)parameter).QTPWS;
		}

		internal static object GetRowGuid(object entity)
		{
			return ((BaseDBEntity)entity).RowGuid;
		}

		internal static void SetPFDGuid(object pfd, object value)
		{
			((PingBiao_PFD)pfd).PFDGuid = (string)value;
		}

		internal static object ToStringValue(object text)
		{
			// Convert.ToString on a string returns that same string, so null stays null here
			// rather than becoming empty.
			return Convert.ToString((string)text);
		}

		internal static void SetPFDBiaoDuanGuid(object pfd, object value)
		{
			((PingBiao_PFD)pfd).BiaoDuanGuid = (string)value;
		}

		internal static void SetPFDXH(object pfd, object value)
		{
			((PingBiao_PFD)pfd).XH = (string)value;
		}

		internal static void SetPFDIsZJF(object pfd, int value)
		{
			((PingBiao_PFD)pfd).IsZJF = value;
		}

		internal static void SetPFDAutoCalc(object pfd, int value)
		{
			((PingBiao_PFD)pfd).AutoCalc = value;
		}

		/// <summary>
		/// Min and max are set by separate calls, so each bound is stored independently of the
		/// other.
		/// </summary>
		internal static void SetPFDD1Min(object pfd, decimal value)
		{
			((PingBiao_PFD)pfd).D1Min = value;
		}

		internal static void SetPFDD1Max(object pfd, decimal value)
		{
			((PingBiao_PFD)pfd).D1Max = value;
		}

		/// <summary>
		/// Formula text and its parameter text are stored as given, with no parsing at this point.
		/// </summary>
		internal static void SetPFDBidFormula(object pfd, object value)
		{
			((PingBiao_PFD)pfd).BidFormula = (string)value;
		}

		internal static void SetPFDBidFormulaParams(object pfd, object value)
		{
			((PingBiao_PFD)pfd).BidFormulaParams = (string)value;
		}

		internal static void SetPFDFormulaKouFen(object pfd, object value)
		{
			((PingBiao_PFD)pfd).FormulaKouFen = (string)value;
		}

		internal static void SetPFDFormulaKouFenParams(object pfd, object value)
		{
			((PingBiao_PFD)pfd).FormulaKouFenParams = (string)value;
		}
	}
}
