/*
 * Gives BaseForm static wrappers, each marked NoInlining. Most take object-typed arguments, cast
 * them to the concrete WinForms, framework or application type, and make one call or property
 * access. This lets callers reach controls, configuration, files, processes and the app's key and
 * license entities without naming those types. The three private checks in the first region
 * compare values against GlobalQingBiao.gSet, reached through GetGlobalSet and GetInstance, so
 * they see whatever global state is current at the moment of the call. A wrong runtime type in an
 * object argument makes its cast throw InvalidCastException. A null passes the cast and usually
 * fails at the member access that follows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using DSkin.Controls;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.BLL;
using Alvorio.ZTBIntelligentEvaluation.Helper;
using System.Threading;
using System.Media;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.Common;
using DraleVik.Forms.ControlsPlus;
using System.Configuration;
using Alvorio.QB.ZLGLCommon;

using Alvorio.CommonUI.FileUpLoadAndDown;
using Alvorio.CommonUI.TabCloseForm;
using Alvorio.CommonUI.Tips;
using Alvorio.CommonUI.HTTP;
using Alvorio.CommonUI.BaseForm;
using Alvorio.CommonUI.PubClass;
using Alvorio.CommonUI.WebBrowserHelper;
using Alvorio.CommonUI.CAHelperControls;
using Alvorio.CommonUI.CaHelper.FJM;
using Alvorio.CommonUI.Shortcut;
using System.Collections.Specialized;
using Alvorio.KF11b.Bizlogic.Util;
using System.Runtime.CompilerServices;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoCommon;
using DraleVik.Forms.Common;
using DraleVik.Forms.XMYZ;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.ZLGLSenDog5;

namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkinForm
    {
        #region 检查加密锁
        /// <summary>
        /// Returns true only when StringEquals finds the value eg returns for source equal to the
        /// value QroZwj2NCZxYPtGTuJK returns for entry 0 of AreasInfo on the global set's Instance.
        /// The global set must already hold an Instance, because GetInstance reads its property
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsFirstAreaMatch(object source)
        {
            // StringEquals uses ordinal, case-sensitive ==, so "A" and "a" do not match while two
            // nulls do.
            bool result = StringEquals(eg(source), QroZwj2NCZxYPtGTuJK(((Instance)GetInstance(GetGlobalSet())).AreasInfo[0]));
            return result;
        }

        /// <summary>
        /// This is an instance method because it reads the qbInfo field. The result is whatever
        /// GdTdA72WeWkyYw99KJ3 returns when given two values: what eh returns for license, and what
        /// hlCdmR25jk3YbM5JFC4 returns for ei(qbInfo) with the arguments 0 and 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLicenseMatch(ZLGL_Set_LicenseID license)
        {
            bool result = GdTdA72WeWkyYw99KJ3(eh(license), hlCdmR25jk3YbM5JFC4(ei(qbInfo), 0, 2));
            return result;
        }

        /// <summary>
        /// Compares, with ordinal string equality, the value EFQtep2F5YxEFEY2AIu returns for source
        /// against the value SP86l92Erc3aj0O6gZC returns for the current global Instance. Unlike
        /// IsFirstAreaMatch, it works from the Instance itself rather than from an entry of
        /// AreasInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsInstanceMatch(object source)
        {
            bool result = StringEquals(EFQtep2F5YxEFEY2AIu(source), SP86l92Erc3aj0O6gZC(GetInstance(GetGlobalSet())));
            return result;
        }
        #endregion


        /// <summary>
        /// Takes no arguments and returns nothing; any exception from the call propagates to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitRuntime()
        {
            YC8OC9ybnMTkLRMSm4.f.LwtewNczHDb12();
        }

        
        /// <summary>
        /// Setting Dock makes the parent re-run its layout. The control's z-order among docked
        /// siblings decides which one claims an edge first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        /// <summary>
        /// Hands back GlobalQingBiao.InitQingBiao's result untyped, so the caller must know its
        /// runtime type before passing it to a cast-based helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InitQingBiao()
        {
            return GlobalQingBiao.InitQingBiao();
        }

        /// <summary>
        /// Reads isSuccess from a ReturnInfo; a null returnInfo throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsSuccess(object returnInfo)
        {
            return ((ReturnInfo)returnInfo).isSuccess;
        }

        /// <summary>
        /// Pairs with GetIsSuccess: both read from the same ReturnInfo, here its msg field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReturnMsg(object returnInfo)
        {
            return ((ReturnInfo)returnInfo).msg;
        }

        /// <summary>
        /// ShowDialog blocks the calling thread until the form closes and returns its DialogResult.
        /// Without an explicit owner, WinForms uses the currently active window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        /// <summary>
        /// A non-string name throws InvalidCastException before QingBiaoCommonHelper is reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceXml(object name)
        {
            return QingBiaoCommonHelper.GetResourceXml((string)name);
        }

        /// <summary>
        /// Returns the static GlobalQingBiao.gSet shared by every caller. The checks above read it
        /// through this method, so replacing gSet changes what they compare against.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlobalSet()
        {
            return GlobalQingBiao.gSet;
        }

        /// <summary>
        /// A null set throws NullReferenceException when Instance is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInstance(object set)
        {
            return ((QingBiao_Set)set).Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlobalInfo()
        {
            return GlobalQingBiao.gInfo;
        }

        /// <summary>
        /// Accepts only a List&lt;ZLGL_Set_LicenseID&gt;. An array of licenses throws
        /// InvalidCastException even though it also has a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLicenseCount(object list)
        {
            return ((List<ZLGL_Set_LicenseID>)list).Count;
        }

        /// <summary>
        /// Casts info to QingBiaoInfo before forwarding. GetQingBiaoInfoCount expects lists of that
        /// same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitQBProInfo(object info)
        {
            GlobalQingBiao.InitQBProInfo((QingBiaoInfo)info);
        }

        /// <summary>
        /// Returns the NameValueCollection of appSettings, meant to be passed on to
        /// GetSettingValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSettings()
        {
            return ConfigurationManager.AppSettings;
        }

        /// <summary>
        /// The NameValueCollection indexer returns null for a missing key. If a key holds several
        /// values, they come back joined with commas, for example "1" and "2" give "1,2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingValue(object settings, object key)
        {
            return ((NameValueCollection)settings)[(string)key];
        }

        /// <summary>
        /// Exceptions raised by DownDllHelper.DownQBToolAnBiao propagate unchanged to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DownQBToolAnBiao(object path)
        {
            DownDllHelper.DownQBToolAnBiao((string)path);
        }

        /// <summary>
        /// GetExceptionMessage, GetNewLine, GetStackTrace and Concat4 together can build a text of
        /// message, line break and stack trace. StackTrace is null for an exception that was never
        /// thrown, and Concat treats null as empty, so a text is still produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStackTrace(object exception)
        {
            return ((Exception)exception).StackTrace;
        }

        /// <summary>
        /// Each argument must be a string or null. Nulls become empty, so four nulls give "" rather
        /// than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat4(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// A non-string message throws InvalidCastException before anything reaches Write2LogFiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLog(object message)
        {
            Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles((string)message);
        }

        /// <summary>
        /// Constant result. NoInlining keeps this a real call rather than letting the JIT fold in
        /// the literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }

        /// <summary>
        /// Same null handling as Concat4, applied to three parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat3(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Must run on the thread that created the control. Callers on another thread can test
        /// IsInvokeRequired and route through InvokeControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        /// <summary>
        /// Writes only CurAreaName. SetCurAreaInfo writes the matching CurAreaInfo, and
        /// GetCurAreaInfo reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurAreaName(object instance, object name)
        {
            ((Instance)instance).CurAreaName = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurAreaInfo(object instance, object area)
        {
            ((Instance)instance).CurAreaInfo = (Area)area;
        }

        /// <summary>
        /// The handler must be an instance of the callback delegate type. A delegate of another
        /// type throws InvalidCastException even if its signature matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSense5Key(object handler)
        {
            return Sense5.GetSense5Key((callback)handler);
        }

        /// <summary>
        /// Environment.Exit ends the process with exitCode and never returns, so code after the
        /// call does not run and FormClosing handlers are not raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitProcess(int exitCode)
        {
            Environment.Exit(exitCode);
        }

        /// <summary>
        /// form must be a BaseForm or null; any other Form subtype fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaseForm(object control, object form)
        {
            ((YZSFWControl)control).baseForm = (BaseForm)form;
        }

        /// <summary>
        /// Returns the Control.ControlCollection as object, in the form AddControl expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control that already has a parent moves it out of that parent's collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// Blocks the current thread; on the UI thread the window stops repainting for that time.
        /// -1 waits forever, and other negative values throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SleepThread(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Reads LicenseID from the QingBiao_Set, for example the one returned by GetGlobalSet. The
        /// service-code getters below take a single ZLGL_Set_LicenseID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenseID(object set)
        {
            return ((QingBiao_Set)set).LicenseID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChengXiKuServiceCode(object license)
        {
            return ((ZLGL_Set_LicenseID)license).ChengXiKuServiceCode;
        }

        /// <summary>
        /// Convert.ToUInt32 returns 0 for null and throws FormatException for non-numeric text.
        /// Negative values and values above 4294967295 throw OverflowException, so "-1" throws
        /// rather than wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint ToUInt32(object value)
        {
            return Convert.ToUInt32((string)value);
        }

        /// <summary>
        /// A null string gives DateTime.MinValue. Parsing follows the current culture, so the order
        /// of day and month in numeric dates depends on the machine's settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ToDateTime(object value)
        {
            return Convert.ToDateTime((string)value);
        }

        /// <summary>
        /// Local time, not UTC. Mixing it with UTC values in DateDiff would shift results by the
        /// time zone offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Passes start and end to Function.DateDiff in the same order and returns its result
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double DateDiff(DateTime start, DateTime end)
        {
            return Function.DateDiff(start, end);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQingBiaoServiceCode(object license)
        {
            return ((ZLGL_Set_LicenseID)license).QingBiaoServiceCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnBiaoServiceCode(object license)
        {
            return ((ZLGL_Set_LicenseID)license).AnBiaoServiceCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZaoJiaServiceCode(object license)
        {
            return ((ZLGL_Set_LicenseID)license).ZaoJiaServiceCode;
        }

        /// <summary>
        /// True for null or ""; a string holding only spaces counts as not empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// Ordinal comparison: null and "" count as different, so the result is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        /// <summary>
        /// Null parts become empty, as in Concat3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat2(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Ordinal and case-sensitive. An empty value always matches, a null value throws
        /// ArgumentNullException, and a null text throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringContains(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        /// <summary>
        /// Closing a form shown by ShowDialog ends the dialog and lets ShowDialog return. Closing a
        /// modeless form also disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        /// <summary>
        /// Same as CheckInvokeRequired. True when the caller is on a thread other than the one that
        /// owns the control's handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInvokeRequired(object control)
        {
            return ((Control)control).InvokeRequired;
        }

        /// <summary>
        /// Runs method on the control's UI thread and blocks until it finishes, returning its
        /// result. args must be an object[] matching the delegate's parameters, or null for none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeControl(object control, object method, object args)
        {
            return ((Control)control).Invoke((Delegate)method, (object[])args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        /// <summary>
        /// Returns the control's current Text, the same property SetControlText writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolTip(object toolTip, object control, object caption)
        {
            ((System.Windows.Forms.ToolTip)toolTip).SetToolTip((Control)control, (string)caption);
        }

        /// <summary>
        /// Same test as IsInvokeRequired.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckInvokeRequired(object control)
        {
            return ((Control)control).InvokeRequired;
        }

        /// <summary>
        /// Same as ShowDialogWithOwner. The owner window is disabled while the dialog is open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialogWithOwner(object form, object owner)
        {
            return ((Form)form).ShowDialog((IWin32Window)owner);
        }

        /// <summary>
        /// This setter and the next three fill a KeyNoEntity: the read flag, shell number, serial
        /// number and error text. The Get* helpers further down read them back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyNoReadSuccess(object entity, bool success)
        {
            ((KeyNoEntity)entity).IfReadSuccess = success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShellNo(object entity, object value)
        {
            ((KeyNoEntity)entity).ShellNo = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSerialNo(object entity, object value)
        {
            ((KeyNoEntity)entity).SerialNo = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyNoErrorMsg(object entity, object message)
        {
            ((KeyNoEntity)entity).ErrorMsg = (string)message;
        }

        /// <summary>
        /// This setter and the next two fill a KeyDWEntity: the read flag, DWName and error text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyDWReadSuccess(object entity, bool success)
        {
            ((KeyDWEntity)entity).IfReadSuccess = success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDWName(object entity, object name)
        {
            ((KeyDWEntity)entity).DWName = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyDWErrorMsg(object entity, object message)
        {
            ((KeyDWEntity)entity).ErrorMsg = (string)message;
        }

        /// <summary>
        /// Passes value to Sense5.IsRegsvredZY and returns its uint result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint IsRegsvredZY(uint value)
        {
            return Sense5.IsRegsvredZY(value);
        }

        /// <summary>
        /// This setter and the next three fill a KeyValidateEntity. The start and end dates are
        /// stored as strings, not parsed here; ToDateTime can convert them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyValidateReadSuccess(object entity, bool success)
        {
            ((KeyValidateEntity)entity).IfReadSuccess = success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyValidateErrMsg(object entity, object message)
        {
            ((KeyValidateEntity)entity).ErrMsg = (string)message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartDate(object entity, object date)
        {
            ((KeyValidateEntity)entity).StartDate = (string)date;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEndDate(object entity, object date)
        {
            ((KeyValidateEntity)entity).EndDate = (string)date;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeyValidateErrMsg(object entity)
        {
            return ((KeyValidateEntity)entity).ErrMsg;
        }

        /// <summary>
        /// Same as GetControlWidth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWidth(object control)
        {
            return ((Control)control).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        /// <summary>
        /// Point is a struct, so changing the X of a value from GetLocation does not move the
        /// control. The changed Point must be passed back here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetLocation(object control)
        {
            return ((Control)control).Location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        /// <summary>
        /// Bounds of the primary screen cover the whole display, including the taskbar area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrimaryScreen()
        {
            return Screen.PrimaryScreen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetScreenBounds(object screen)
        {
            return ((Screen)screen).Bounds;
        }

        /// <summary>
        /// Returns the vertical scroll bar of a DSkinNewPanel, which the Set*Color helpers below
        /// expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVScrollBar(object panel)
        {
            return ((DSkinNewPanel)panel).DSkinVScrollBar;
        }

        /// <summary>
        /// Alpha is fixed at 255. Any component outside 0 to 255, for example 256, throws
        /// ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromRgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// The six color setters cover the arrow buttons and the bar itself, each in its normal,
        /// pressed and hover states.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetArrowNormalColor(object scrollBar, Color color)
        {
            ((DSkinScrollBar)scrollBar).ArrowNormalColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetArrowPressColor(object scrollBar, Color color)
        {
            ((DSkinScrollBar)scrollBar).ArrowPressColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetArrowHoverColor(object scrollBar, Color color)
        {
            ((DSkinScrollBar)scrollBar).ArrowHoverColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScrollBarNormalColor(object scrollBar, Color color)
        {
            ((DSkinScrollBar)scrollBar).ScrollBarNormalColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScrollBarPressColor(object scrollBar, Color color)
        {
            ((DSkinScrollBar)scrollBar).ScrollBarPressColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScrollBarHoverColor(object scrollBar, Color color)
        {
            ((DSkinScrollBar)scrollBar).ScrollBarHoverColor = color;
        }

        /// <summary>
        /// The horizontal counterpart of GetVScrollBar, styled with the same six setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHScrollBar(object panel)
        {
            return ((DSkinNewPanel)panel).DSkinHScrollBar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHeight(object control)
        {
            return ((Control)control).Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        /// <summary>
        /// args must be a MouseEventArgs; a plain EventArgs from a Click handler throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object args)
        {
            return ((MouseEventArgs)args).Button;
        }

        /// <summary>
        /// The getters from here to GetDWName read back the fields filled by the KeyNoEntity and
        /// KeyDWEntity setters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetKeyDWReadSuccess(object entity)
        {
            return ((KeyDWEntity)entity).IfReadSuccess;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeyDWErrorMsg(object entity)
        {
            return ((KeyDWEntity)entity).ErrorMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetKeyNoReadSuccess(object entity)
        {
            return ((KeyNoEntity)entity).IfReadSuccess;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeyNoErrorMsg(object entity)
        {
            return ((KeyNoEntity)entity).ErrorMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShellNo(object entity)
        {
            return ((KeyNoEntity)entity).ShellNo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDWName(object entity)
        {
            return ((KeyDWEntity)entity).DWName;
        }

        /// <summary>
        /// Has the same effect as SetVisible(control, true).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetQingBiaoInfoCount(object list)
        {
            return ((List<QingBiaoInfo>)list).Count;
        }

        /// <summary>
        /// Same as ShowFormDialogWithOwner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowDialogWithOwner(object form, object owner)
        {
            return ((Form)form).ShowDialog((IWin32Window)owner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExePath(object reg, object name)
        {
            return ((Reg)reg).GetExePath((string)name);
        }

        /// <summary>
        /// Never throws. It returns false for null, empty or invalid paths, for directories, and
        /// when access is denied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// Process.Start can return null when no new process is started, for example when an
        /// existing one is reused, so callers should check the result before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartProcess(object fileName)
        {
            return Process.Start((string)fileName);
        }

        /// <summary>
        /// The directory holding the executable, without a trailing separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid NewGuid()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// values must be an object array. A string[] also passes the cast through array
        /// covariance. Nulls become empty and other elements use ToString, so {"a", 1, null} gives
        /// "a1".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatAll(object values)
        {
            return string.Concat((object[])values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetNetWorkStatus()
        {
            return SysManage.NetWorkStatus();
        }

        /// <summary>
        /// Creates any missing parent directories and does nothing if the path already exists,
        /// returning a DirectoryInfo in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        /// <summary>
        /// Lists only the top directory, as full paths in no guaranteed order. A missing directory
        /// throws DirectoryNotFoundException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFiles(object path)
        {
            return Directory.GetFiles((string)path);
        }

        /// <summary>
        /// Reads back what SetCurAreaInfo stored on the Instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurAreaInfo(object instance)
        {
            return ((Instance)instance).CurAreaInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnBiao(object area)
        {
            return ((Area)area).AnBiao;
        }

        /// <summary>
        /// Ordinal, case-sensitive equality; both arguments must be strings or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }
    }
}
