/*
 * Static forwarding methods for the QBResultBSJC control; each takes loosely typed object
 * arguments, casts them to one concrete type and makes one member access or library call. They
 * cover grid, scroll-bar and border styling, tree nodes, tabs, list boxes, project and date
 * records read from GlobalQingBiao, check-item and bid-feature fields, and file, thread, string
 * and logging helpers. None of them keeps state; the GlobalQingBiao getters read the static value
 * afresh on each call, so they see whatever was last assigned. The enumerator helpers must be
 * called in foreach order: get the enumerator, MoveNext before Current, and DisposeObject at the
 * end. Any argument of the wrong runtime type throws InvalidCastException at its cast.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using YC8OC9ybnMTkLRMSm4;

namespace TalmeLia.QingBiao.Control.Component
{
	public partial class QBResultBSJC : DSkinUserControl
	{
		/// <summary>
		/// True only when the record is visible and its ItemFrom equals, by ordinal comparison, the
		/// string that a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4 returns for 8696. Because &amp;&amp;
		/// short-circuits, ItemFrom is never read for an invisible record.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsVisibleCheckItem(object checkInfo)
		{
			return GetCheckInfoIsVisibility(checkInfo) && StringEquals(GetCheckInfoItemFrom(checkInfo), a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(8696));
		}

		/// <summary>
		/// Always returns the constant true with no side effects. NoInlining keeps it a real call,
		/// so a caller cannot fold the value at the call site.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ReturnsTrue()
		{
			return true;
		}

		/// <summary>
		/// Always returns the constant false with no side effects; like ReturnsTrue, it stays a
		/// real call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ReturnsFalse()
		{
			return false;
		}

		/// <summary>
		/// Forwards to g.JYr7rQDzOyucW with no arguments and discards nothing, because that call
		/// returns no value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			g.JYr7rQDzOyucW();
		}

		/// <summary>
		/// Aspose applies the license to the process, so it affects document work done after this
		/// call. A missing or invalid license file throws from SetLicense, and a path that is not a
		/// string fails at the cast first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAsposeLicense(object license, object path)
		{
			((Aspose.Words.License)license).SetLicense((string)path);
		}

		/// <summary>
		/// The scroll-bar colour setters below cast their argument to DuiScrollBar, so they accept
		/// this result only if the grid's bar is of that type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridVScrollBar(object grid)
		{
			return ((DSkinGridList)grid).VScrollBar;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDuiControlWidth(object control, int width)
		{
			((DuiBaseControl)control).Width = width;
		}

		/// <summary>
		/// Alpha is fixed at 255, so (255, 255, 255) gives opaque white. Any component outside 0 to
		/// 255 makes Color.FromArgb throw ArgumentException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Color ColorFromRgb(int red, int green, int blue)
		{
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// This setter and the next two set the arrow colour for the normal, pressed and hover
		/// states one at a time. A caller styling every state needs all three calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetArrowNormalColor(object scrollBar, Color color)
		{
			((DuiScrollBar)scrollBar).ArrowNormalColor = color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetArrowPressColor(object scrollBar, Color color)
		{
			((DuiScrollBar)scrollBar).ArrowPressColor = color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetArrowHoverColor(object scrollBar, Color color)
		{
			((DuiScrollBar)scrollBar).ArrowHoverColor = color;
		}

		/// <summary>
		/// This setter and the next two set the colour of the bar itself for the normal, pressed
		/// and hover states, separately from the arrow colours above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetScrollBarNormalColor(object scrollBar, Color color)
		{
			((DuiScrollBar)scrollBar).ScrollBarNormalColor = color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetScrollBarPressColor(object scrollBar, Color color)
		{
			((DuiScrollBar)scrollBar).ScrollBarPressColor = color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetScrollBarHoverColor(object scrollBar, Color color)
		{
			((DuiScrollBar)scrollBar).ScrollBarHoverColor = color;
		}

		/// <summary>
		/// Returns the current project object, which the IsEcoCheck, IsTecCheck, TBFilePath and
		/// IsNewQb proxies cast to QingBiao_Pro.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGlobalPro()
		{
			return GlobalQingBiao.gPro;
		}

		/// <summary>
		/// A null project gets past the cast but then throws NullReferenceException on the property
		/// read. The same holds for the other QingBiao_Pro flags.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetIsEcoCheck(object pro)
		{
			return ((QingBiao_Pro)pro).IsEcoCheck;
		}

		/// <summary>
		/// A null text passes the string cast and is assigned as is; a non-string throws
		/// InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTreeNodeText(object node, object text)
		{
			((DSkinTreeViewNode)node).Text = (string)text;
		}

		/// <summary>
		/// Turns a RuntimeTypeHandle into its Type object, the form that SetTreeNodeTemplate takes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTreeNodeTemplate(object node, Type template)
		{
			((DSkinTreeViewNode)node).Template = template;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void OpenTreeNode(object node)
		{
			((DSkinTreeViewNode)node).Open();
		}

		/// <summary>
		/// The tag is stored as passed, with no cast, so any object or null is accepted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTreeNodeTag(object node, object tag)
		{
			((DSkinTreeViewNode)node).Tag = tag;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetIsTecCheck(object pro)
		{
			return ((QingBiao_Pro)pro).IsTecCheck;
		}

		/// <summary>
		/// This is the first step of a manual foreach. Call EnumeratorMoveNext until it returns
		/// false, read GetEnumeratorCurrent only after a true result, and then call DisposeObject.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTreeNodeEnumerator(object nodes)
		{
			return ((DSkin.Common.Collection<DSkinTreeViewNode>)nodes).GetEnumerator();
		}

		/// <summary>
		/// The object must implement the non-generic IEnumerator. Reading Current before the first
		/// MoveNext, or after it returns false, is not defined.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).Current;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTreeNodeText(object node)
		{
			return ((DSkinTreeViewNode)node).Text;
		}

		/// <summary>
		/// Uses the string == operator, which compares ordinally and is case-sensitive. null equals
		/// null, but null does not equal "".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object left, object right)
		{
			return (string)left == (string)right;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTreeNodeItem(object node)
		{
			return ((DSkinTreeViewNode)node).Item;
		}

		/// <summary>
		/// Returns false once the sequence is exhausted; after that, Current must not be read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool EnumeratorMoveNext(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).MoveNext();
		}

		/// <summary>
		/// Throws InvalidCastException if the object does not implement IDisposable, and
		/// NullReferenceException if it is null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// Blocks the calling thread until the form closes and returns the DialogResult it closed
		/// with. The owner must implement IWin32Window.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlVisible(object control, bool visible)
		{
			((System.Windows.Forms.Control)control).Visible = visible;
		}

		/// <summary>
		/// Takes no arguments and returns nothing; it only triggers RecordHelper.RecordAnBiao.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RecordAnBiao()
		{
			RecordHelper.RecordAnBiao();
		}

		/// <summary>
		/// The path comes back as object, and FileExists below accepts it as object too.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAnBiaoFormatPath()
		{
			return AnBiaoHelper.GetAnBiaoFormatPath();
		}

		/// <summary>
		/// File.Exists returns false instead of throwing for a null, empty, malformed or
		/// inaccessible path. A false result therefore does not prove the file is absent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		/// <summary>
		/// Whatever type AnBiaoHelper returns, it is handed back as object, so the caller has to
		/// cast it back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCheckListCount()
		{
			return AnBiaoHelper.GetCheckListCount();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetListBoxItems(object listBox)
		{
			return ((DSkinListBox)listBox).Items;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearDuiControls(object controls)
		{
			((DuiControlCollection)controls).Clear();
		}

		/// <summary>
		/// With ToLowerString and StringEndsWith this gives a case-insensitive suffix test. For
		/// example, "C:\A.DOCX" lowers to "c:\a.docx", which ends with ".docx".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTBFilePath(object pro)
		{
			return ((QingBiao_Pro)pro).TBFilePath;
		}

		/// <summary>
		/// ToLower uses the current culture's casing rules, so the result can differ between
		/// machines with different culture settings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ToLowerString(object text)
		{
			return ((string)text).ToLower();
		}

		/// <summary>
		/// EndsWith(string) compares culture-sensitively. A null suffix throws
		/// ArgumentNullException, and an empty suffix always matches.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEndsWith(object text, object suffix)
		{
			return ((string)text).EndsWith((string)suffix);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAnBiaoFilePath()
		{
			return AnBiaoHelper.GetAnBiaoFilePath();
		}

		/// <summary>
		/// Reads the isSuccess field of an AnBiaoReturnInfo; GetReturnInfoFilePath reads
		/// anBiaoFilePath from the same object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetIsSuccess(object returnInfo)
		{
			return ((AnBiaoReturnInfo)returnInfo).isSuccess;
		}

		/// <summary>
		/// A background thread does not keep the process alive after the last foreground thread
		/// ends. Set this before StartThread so the thread never runs as a foreground thread.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetThreadIsBackground(object thread, bool isBackground)
		{
			((Thread)thread).IsBackground = isBackground;
		}

		/// <summary>
		/// Calling Start a second time on the same Thread throws ThreadStateException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StartThread(object thread)
		{
			((Thread)thread).Start();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTabPages(object tabControl)
		{
			return ((DSkinTabControl)tabControl).TabPages;
		}

		/// <summary>
		/// The pages argument must be a TabControl.TabPageCollection for the cast to succeed, and
		/// the helper receives the page, the collection and the control together.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitTabPage(object helper, object page, object pages, object tabControl)
		{
			((DskinFormHelper)helper).InitPage((DSkinTabPage)page, (System.Windows.Forms.TabControl.TabPageCollection)pages, (DSkinTabControl)tabControl);
		}

		/// <summary>
		/// This method, GetNewLine and GetExceptionStackTrace return pieces that ConcatFourStrings
		/// can join into a single text for WriteLog.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetNewLine()
		{
			return Environment.NewLine;
		}

		/// <summary>
		/// StackTrace is null for an exception that was created but never thrown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionStackTrace(object exception)
		{
			return ((Exception)exception).StackTrace;
		}

		/// <summary>
		/// string.Concat treats each null argument as an empty string, so ("a", null, "b", null)
		/// yields "ab".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteLog(object message)
		{
			Log.Write2LogFiles((string)message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormatView(object show, object firstLabel, object secondLabel, object firstText, object secondText)
		{
			((DskinFormControlShow)show).SetFormatView((Label)firstLabel, (Label)secondLabel, (string)firstText, (string)secondText);
		}

		/// <summary>
		/// The helper's result is returned as object; GetIsSuccess and GetReturnInfoFilePath cast
		/// to AnBiaoReturnInfo, so they accept this result only if it is of that type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FormatAnBiaoWord(object path)
		{
			return AnBiaoHelper.YHWordFormat((string)path);
		}

		/// <summary>
		/// Forwards to the helper's SetFinishLabelContrl, passing the success flag and count
		/// unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFinishLabelControl(object show, object titleLabel, object pictureBox, object firstLabel, object secondLabel, bool isSuccess, int count)
		{
			((DskinFormControlShow)show).SetFinishLabelContrl((Label)titleLabel, (DSkinPictureBox)pictureBox, (Label)firstLabel, (Label)secondLabel, isSuccess, count);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReturnInfoFilePath(object returnInfo)
		{
			return ((AnBiaoReturnInfo)returnInfo).anBiaoFilePath;
		}

		/// <summary>
		/// Returns full paths from the top directory only, in no guaranteed order. A missing
		/// directory throws DirectoryNotFoundException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDirectoryFiles(object path, object pattern)
		{
			return Directory.GetFiles((string)path, (string)pattern);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetInnerColumnHeadBaseControl(object grid)
		{
			return ((DSkinGridList)grid).InnerColumnHeadBaseControl;
		}

		/// <summary>
		/// The border object returned here is the one the AllColor, AllWidth and BottomColor
		/// setters cast to Borders.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDuiControlBorders(object control)
		{
			return ((DuiBaseControl)control).Borders;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBordersAllColor(object borders, Color color)
		{
			((Borders)borders).AllColor = color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBordersAllWidth(object borders, int width)
		{
			((Borders)borders).AllWidth = width;
		}

		/// <summary>
		/// Returns the Windows Forms width in pixels; DoubleToInt32 can turn a scaled version of it
		/// back into an int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object control)
		{
			return ((System.Windows.Forms.Control)control).Width;
		}

		/// <summary>
		/// Convert.ToInt32 rounds halves to the nearest even number. For a width of 305 scaled by
		/// 0.5, 152.5 becomes 152, while 153.5 becomes 154. NaN or an out-of-range value throws
		/// OverflowException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int DoubleToInt32(double value)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Passes the name, data property name, width, colour, visibility and format straight to
		/// the helper and returns the column it builds as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGridColumn(object helper, object name, object dataPropertyName, int width, Color color, bool visible, object format)
		{
			return ((DskinFormHelper)helper).GetColumn((string)name, (string)dataPropertyName, width, color, visible, (string)format);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridColumnFill(object grid, bool columnFill)
		{
			((DSkinGridList)grid).ColumnFill = columnFill;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGlobalSet()
		{
			return GlobalQingBiao.gSet;
		}

		/// <summary>
		/// The Table value is cast to string by GetCheckItemResultCount, so it must be a string or
		/// null there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCheckInfoTable(object checkInfo)
		{
			return ((QingBiao_Set_DQCheckInfoMx)checkInfo).Table;
		}

		/// <summary>
		/// True for null or "". A string made only of spaces is neither, so it counts as non-empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmptyString(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCheckInfoName(object checkInfo)
		{
			return ((QingBiao_Set_DQCheckInfoMx)checkInfo).Mc;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetCheckInfoIsVisibility(object checkInfo)
		{
			return ((QingBiao_Set_DQCheckInfoMx)checkInfo).IsVisibility;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCheckInfoItemFrom(object checkInfo)
		{
			return ((QingBiao_Set_DQCheckInfoMx)checkInfo).ItemFrom;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetCheckItemResultCount(object table)
		{
			return QingBiaoCommonHelper.getCheckItemResultCnt((string)table);
		}

		/// <summary>
		/// The argument must be castable to object[], and a string[] also qualifies through array
		/// covariance. Null elements become empty text, so {"a", 2, null} yields "a2", while a null
		/// array throws ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object values)
		{
			return string.Concat((object[])values);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetCheckInfoListCount(object list)
		{
			return ((List<QingBiao_Set_DQCheckInfoMx>)list).Count;
		}

		/// <summary>
		/// Returns the current date record; the AnBiaoInfo and gTbtz_Qdxx proxies cast it to
		/// QingBiao_Date.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetGlobalDate()
		{
			return GlobalQingBiao.gDate;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAnBiaoInfo(object date)
		{
			return ((QingBiao_Date)date).AnBiaoInfo;
		}

		/// <summary>
		/// A null AnBiaoInfo passes the cast and then throws NullReferenceException when ErrCnt is
		/// read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetAnBiaoErrCnt(object anBiao)
		{
			return ((QingBiao_Data_AnBiao)anBiao).ErrCnt;
		}

		/// <summary>
		/// Each argument is formatted with its own ToString, and nulls become empty, so ("errors:
		/// ", 3, "") yields "errors: 3".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatThreeObjects(object first, object second, object third)
		{
			return string.Concat(first, second, third);
		}

		/// <summary>
		/// The returned record feeds the qdxmmc, qdzbdl, qdbdbm, qdtbdw and qdtbzj field proxies
		/// below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTbtzQdxx(object date)
		{
			return ((QingBiao_Date)date).gTbtz_Qdxx;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetQdxmmc(object qdxx)
		{
			return ((QingBiao_Data_TbTz_Qdxx)qdxx).qdxmmc;
		}

		/// <summary>
		/// A null text passes the cast and goes to the control unchanged; Windows Forms controls
		/// generally show it as an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlText(object control, object text)
		{
			((System.Windows.Forms.Control)control).Text = (string)text;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetQdzbdl(object qdxx)
		{
			return ((QingBiao_Data_TbTz_Qdxx)qdxx).qdzbdl;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetQdbdbm(object qdxx)
		{
			return ((QingBiao_Data_TbTz_Qdxx)qdxx).qdbdbm;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetQdtbdw(object qdxx)
		{
			return ((QingBiao_Data_TbTz_Qdxx)qdxx).qdtbdw;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetQdtbzj(object qdxx)
		{
			return ((QingBiao_Data_TbTz_Qdxx)qdxx).qdtbzj;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			return ((System.Windows.Forms.Control)control).Text;
		}

		/// <summary>
		/// Point is a struct, so the control receives its own copy of the location.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlLocation(object control, Point location)
		{
			((System.Windows.Forms.Control)control).Location = location;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGridDataSource(object grid, object dataSource)
		{
			((DSkinGridList)grid).DataSource = dataSource;
		}

		/// <summary>
		/// Returns whatever the helper's SetToolTip returns, typed as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SetGridToolTip(object helper, object grid, bool showToolTip)
		{
			return ((DskinFormHelper)helper).SetToolTip((DSkinGridList)grid, showToolTip);
		}

		/// <summary>
		/// The list must be exactly List&lt;BidFeatureEntity&gt;; the field proxies that follow
		/// each read one property of a single entity.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetBidFeatureCount(object list)
		{
			return ((List<BidFeatureEntity>)list).Count;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBiaoDuanNo(object feature)
		{
			return ((BidFeatureEntity)feature).BiaoDuanNo;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBiaoDuanName(object feature)
		{
			return ((BidFeatureEntity)feature).BiaoDuanName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTBMakeMacAddress(object feature)
		{
			return ((BidFeatureEntity)feature).TBMakeMacAddress;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetJianSheDanWei(object feature)
		{
			return ((BidFeatureEntity)feature).JianSheDanWei;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEndBiaoShuDate(object feature)
		{
			return ((BidFeatureEntity)feature).EndBiaoShuDate;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDanWeiName(object feature)
		{
			return ((BidFeatureEntity)feature).DanWeiName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCreateGuid(object feature)
		{
			return ((BidFeatureEntity)feature).CreateGuid;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPrjName(object feature)
		{
			return ((BidFeatureEntity)feature).PrjName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDaiLiName(object feature)
		{
			return ((BidFeatureEntity)feature).DaiLiName;
		}

		/// <summary>
		/// Returns the control that raised the mouse event; GetDuiControlText casts it to
		/// DuiBaseControl to read its text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetOriginalSource(object args)
		{
			return ((DuiMouseEventArgs)args).OriginalSource;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDuiControlText(object control)
		{
			return ((DuiBaseControl)control).Text;
		}

		/// <summary>
		/// IndexOf(string) compares culture-sensitively, returns -1 when there is no match, and
		/// returns 0 for an empty search value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int StringIndexOf(object text, object value)
		{
			return ((string)text).IndexOf((string)value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		/// <summary>
		/// With GetStringLength and StringIndexOf this cuts around a marker. In "ab-cd", "-" is at
		/// 2, so Substring(0, 2) gives "ab" and Substring(3, 5 - 3) gives "cd". A range past the
		/// end throws ArgumentOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object Substring(object text, int startIndex, int length)
		{
			return ((string)text).Substring(startIndex, length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBordersBottomColor(object borders, Color color)
		{
			((Borders)borders).BottomColor = color;
		}

		/// <summary>
		/// Clears every column from the grid's column collection; GetGridColumn can then build
		/// replacements.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearGridColumns(object columns)
		{
			((DSkin.Common.Collection<DSkinGridListColumn>)columns).Clear();
		}

		/// <summary>
		/// Like the eco and tec flags, this reads one boolean from a QingBiao_Pro and throws
		/// NullReferenceException if the project is null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetIsNewQb(object pro)
		{
			return ((QingBiao_Pro)pro).IsNewQb;
		}
	}
}
