/*
 * Static one-line forwarders that let the rest of the form handle values typed as object: each
 * method casts its arguments to the concrete type it expects, then reads, sets or calls exactly
 * one member, or returns one framework or resource value. The members cover key-validation results
 * and server time, window-state and hover-image swaps, building an encoded token (UTF-8 bytes,
 * TripleDES, URL encoding), and layout setup for DSkin and WinForms controls. A wrong argument
 * type throws InvalidCastException at the cast. A null target passes the cast and then throws
 * NullReferenceException on the member access.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoService;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using DraleVik.AnBiaoOptimization.Bizlogic;
using DraleVik.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Web;
using System.Windows.Forms;

#nullable disable
namespace DraleVik.Forms.Common
{
  public partial class BaseForm : DSkinForm
  {
    internal static void SetEnableAnimation(object a, bool e) { ((DSkinForm)a).EnableAnimation = e; }
    /// <summary>
    /// The KeyValidateEntity must already be filled in before this is read, since only its stored
    /// flag is returned.
    /// </summary>
    internal static bool GetIfReadSuccess(object a) { return ((KeyValidateEntity)a).IfReadSuccess; }
    internal static void CallWebBrowserRun(object a) { QingBiaoCommonHelper.CallWebBrowserRun((string)a); }
    internal static object GetEndDate(object a) { return ((KeyValidateEntity)a).EndDate; }
    /// <summary>
    /// The timestamp comes back as object; ParseLong below casts it to string, so it must hold a
    /// string for that chain to work.
    /// </summary>
    internal static object GetTimeStamp(object a) { return ((Service_GetCurrentTimeStamp)a).TimeStamp; }
    internal static object GetCurrentTimeZone() { return TimeZone.CurrentTimeZone; }
    /// <summary>
    /// A time zone obtained from GetCurrentTimeZone is the expected first argument.
    /// </summary>
    internal static DateTime ToLocalTime(object a, DateTime e) { return ((TimeZone)a).ToLocalTime(e); }
    /// <summary>
    /// long.Parse throws FormatException for non-numeric text, OverflowException past the Int64
    /// range and ArgumentNullException for null; "123" yields 123.
    /// </summary>
    internal static long ParseLong(object a) { return long.Parse((string)a); }
    internal static object GetGlobalCache() { return GlobalCache.Instance; }
    /// <summary>
    /// The value is cast to string, so any other type throws here, while null is stored as is.
    /// </summary>
    internal static void SetSeverTime(object a, object e) { ((GlobalCache)a).SeverTime = (string)e; }
    internal static object GetExecutablePath() { return Application.ExecutablePath; }
    /// <summary>
    /// The argument must be a FileSystemInfo such as a FileInfo, so the path string from
    /// GetExecutablePath has to be wrapped before it can be passed here.
    /// </summary>
    internal static DateTime GetCreationTime(object a) { return ((FileSystemInfo)a).CreationTime; }
    /// <summary>
    /// The comparison is strict: equal instants give false.
    /// </summary>
    internal static bool IsEarlier(DateTime a, DateTime e) { return a < e; }
    internal static object GetSeverTime(object a) { return ((GlobalCache)a).SeverTime; }
    /// <summary>
    /// Returns a negative number, zero or a positive number. Like IsEarlier, it compares ticks only
    /// and ignores DateTimeKind, so a local and a UTC value are not converted first.
    /// </summary>
    internal static int CompareDates(DateTime a, DateTime e) { return DateTime.Compare(a, e); }
    internal static FormWindowState GetWindowState(object a) { return ((Form)a).WindowState; }
    /// <summary>
    /// Paired with GetFrmMaxImage below: one image or the other is chosen for the window-state
    /// button depending on the state read through GetWindowState.
    /// </summary>
    internal static object GetFrmRecoverImage() { return Resources.frmRecover; }
    internal static void SetBackgroundImage(object a, object e) { ((Control)a).BackgroundImage = (Image)e; }
    internal static void SetWindowState(object a, FormWindowState e) { ((Form)a).WindowState = e; }
    internal static object GetFrmMaxImage() { return Resources.frmMax; }
    internal static bool GetVisible(object a) { return ((Control)a).Visible; }
    /// <summary>
    /// Hide has the same effect as setting Visible to false, which GetVisible then reports.
    /// </summary>
    internal static void HideControl(object a) { ((Control)a).Hide(); }
    /// <summary>
    /// The third argument must be a Form and is passed through as the owner form of the update.
    /// </summary>
    internal static void SoftUpdate(object a, bool e, object m) { ((UpdateThread)a).SoftUpdate(e, (Form)m); }
    /// <summary>
    /// Reading Handle creates the native window if it does not exist yet, so this call can have
    /// that side effect.
    /// </summary>
    internal static IntPtr GetHandle(object a) { return ((Control)a).Handle; }
    /// <summary>
    /// Takes a native handle such as the one from GetHandle, so both calls are used together to
    /// move a control with the mouse.
    /// </summary>
    internal static void MouseToMoveControl(IntPtr a) { DSkin.NativeMethods.MouseToMoveControl(a); }
    /// <summary>
    /// The resource getters here and below come in normal and hover pairs, meant to be swapped into
    /// a button or panel on mouse hover and leave.
    /// </summary>
    internal static object GetHomeBSZZHoverImage() { return Resources.homeBSZZ_hover; }
    internal static object GetHomeBSZZImage() { return Resources.homeBSZZ; }
    internal static object GetHomeJJBHoverImage() { return Resources.homeJJB_hover; }
    internal static object GetHomeJJBImage() { return Resources.homeJJB; }
    internal static object GetHomeBSJCHoverImage() { return Resources.homeBSJC_hover; }
    internal static object GetHomeBSJCImage() { return Resources.homeBSJC; }
    internal static object GetHomeABYHHoverImage() { return Resources.homeABYH_hover; }
    internal static object GetHomeABYHImage() { return Resources.homeABYH; }
    internal static void SetButtonBaseColor(object a, Color e) { ((DSkinButton)a).BaseColor = e; }
    internal static object GetOpInstructionsHoverImage() { return Resources.opinstructions_hover; }
    internal static void SetButtonImage(object a, object e) { ((DSkinButton)a).Image = (Image)e; }
    internal static void SetForeColor(object a, Color e) { ((Control)a).ForeColor = e; }
    internal static Color GetWhite() { return Color.White; }
    internal static object GetOpInstructionsImage() { return Resources.opinstructions; }
    internal static object GetRefreshHoverImage() { return Resources.refresh_hover; }
    internal static object GetRefreshImage() { return Resources.refresh; }
    internal static object GetSuoHoverImage() { return Resources.suo_hover; }
    internal static object GetSuoImage() { return Resources.suo; }
    internal static object GetAboutHoverImage() { return Resources.about_hover; }
    internal static object GetAboutImage() { return Resources.about; }
    internal static object GetVideoHoverImage() { return Resources.video_hover; }
    internal static object GetVideoImage() { return Resources.video; }
    internal static object GetHomeTPZHImage() { return Resources.homeTPZH; }
    internal static object GetHomeTPZHHoverImage() { return Resources.homeTPZH_hover; }
    /// <summary>
    /// Builds the pointer from a 32-bit value, so it can be compared with a handle through
    /// IntPtrEquals.
    /// </summary>
    internal static IntPtr ToIntPtr(int a) { return new IntPtr(a); }
    internal static bool IntPtrEquals(IntPtr a, IntPtr e) { return a == e; }
    internal static object GetUtf8() { return Encoding.UTF8; }
    /// <summary>
    /// Turns a string into bytes with the given encoding, usually the UTF-8 instance from GetUtf8.
    /// Null text makes GetBytes throw ArgumentNullException.
    /// </summary>
    internal static object GetBytes(object a, object e) { return ((Encoding)a).GetBytes((string)e); }
    internal static object GetSK192() { return Alvorio.QB.QingBiaoCommon.TripleDES.GetSK192(); }
    /// <summary>
    /// The first argument is the data and the second the key, matching the order the Alvorio
    /// TripleDES call declares; swapping them still runs but produces a different ciphertext.
    /// </summary>
    internal static object DES3Encrypt(object a, object e) { return Alvorio.QB.QingBiaoCommon.TripleDES.DES3Encrypt((byte[])a, (byte[])e); }
    /// <summary>
    /// Encodes raw bytes, such as TripleDES output, into a URL-safe string, so the ciphertext can
    /// be placed in a query string.
    /// </summary>
    internal static object UrlEncodeBytes(object a) { return HttpUtility.UrlEncode((byte[])a); }
    internal static object GetFunctionTimeStamp(object a) { return ((Function)a).getTimeStamp(); }
    /// <summary>
    /// Fills exactly two placeholders; for example, the format "{0}-{1}" with "a" and "b" gives
    /// "a-b". An index above {1} throws FormatException.
    /// </summary>
    internal static object FormatString(object a, object e, object m) { return string.Format((string)a, e, m); }
    internal static object CreateToken(object a) { return ((Function)a).CreateToken(); }
    /// <summary>
    /// The argument must be a string array; null elements are treated as empty strings.
    /// </summary>
    internal static object ConcatStrings(object a) { return string.Concat((string[])a); }
    internal static object UrlEncodeString(object a) { return HttpUtility.UrlEncode((string)a); }
    internal static void DisposeObject(object a) { ((IDisposable)a).Dispose(); }
    /// <summary>
    /// Calls the form's Dispose(bool) overload directly, so the flag chooses whether managed
    /// resources are released as well.
    /// </summary>
    internal static void DisposeForm(object a, bool e) { ((BaseForm)a).Dispose(e); }
    internal static Type GetTypeFromHandle(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }
    internal static void SuspendControlLayout(object a) { ((Control)a).SuspendLayout(); }
    internal static void SuspendNewPanelLayout(object a) { ((DSkinNewPanel)a).SuspendLayout(); }
    /// <summary>
    /// Does the same as SuspendControlLayout; each suspend needs a matching ResumeLayout, or layout
    /// stays suspended.
    /// </summary>
    internal static void SuspendLayoutOf(object a) { ((Control)a).SuspendLayout(); }
    /// <summary>
    /// ResourceManager.GetObject returns null when no resource has the given name, so callers
    /// receive null rather than an exception.
    /// </summary>
    internal static object GetResourceObject(object a, object e) { return ((ResourceManager)a).GetObject((string)e); }
    internal static void SetBackgroundImageLayout(object a, ImageLayout e) { ((Control)a).BackgroundImageLayout = e; }
    internal static object GetHandCursor() { return Cursors.Hand; }
    internal static void SetBaseControlCursor(object a, object e) { ((DSkinBaseControl)a).Cursor = (Cursor)e; }
    internal static void SetMargin(object a, Padding e) { ((Control)a).Margin = e; }
    internal static void SetName(object a, object e) { ((Control)a).Name = (string)e; }
    internal static void SetSize(object a, Size e) { ((Control)a).Size = e; }
    internal static void SetTabIndex(object a, int e) { ((Control)a).TabIndex = e; }
    /// <summary>
    /// The handler is added, not replaced, so calling this twice for the same control makes the
    /// handler run twice per click. The same holds for the other Add methods.
    /// </summary>
    internal static void AddMouseClick(object a, object e) { ((Control)a).MouseClick += (MouseEventHandler)e; }
    internal static Color GetTransparent() { return Color.Transparent; }
    internal static void SetBackColor(object a, Color e) { ((Control)a).BackColor = e; }
    internal static void SetTableBitmapCache(object a, bool e) { ((DSkinTableLayoutPanel)a).BitmapCache = e; }
    internal static void SetColumnCount(object a, int e) { ((TableLayoutPanel)a).ColumnCount = e; }
    internal static object GetColumnStyles(object a) { return ((TableLayoutPanel)a).ColumnStyles; }
    /// <summary>
    /// Returns the index the column style was stored at; styles apply to columns in the order they
    /// are added.
    /// </summary>
    internal static int AddColumnStyle(object a, object e) { return ((TableLayoutColumnStyleCollection)a).Add((ColumnStyle)e); }
    internal static object GetTableControls(object a) { return ((TableLayoutPanel)a).Controls; }
    /// <summary>
    /// The two integers are the column and then the row of the cell the control is placed in.
    /// </summary>
    internal static void AddTableControl(object a, object e, int m, int o) { ((TableLayoutControlCollection)a).Add((Control)e, m, o); }
    internal static void SetTableRightBottom(object a, object e) { ((DSkinTableLayoutPanel)a).RightBottom = (Image)e; }
    internal static void SetRowCount(object a, int e) { ((TableLayoutPanel)a).RowCount = e; }
    internal static object GetRowStyles(object a) { return ((TableLayoutPanel)a).RowStyles; }
    /// <summary>
    /// Returns the index of the added row style, in the same way as AddColumnStyle.
    /// </summary>
    internal static int AddRowStyle(object a, object e) { return ((TableLayoutRowStyleCollection)a).Add((RowStyle)e); }
    internal static object GetHomeBannerImage() { return Resources.homeBanner; }
    internal static void SetPanelRightBottom(object a, object e) { ((DSkinPanel)a).RightBottom = (Image)e; }
    internal static object GetNewPanelControls(object a) { return ((DSkinNewPanel)a).Controls; }
    internal static void SetAutoSize(object a, bool e) { ((Control)a).AutoSize = e; }
    internal static void AddMouseLeave(object a, object e) { ((Control)a).MouseLeave += (EventHandler)e; }
    internal static void AddMouseHover(object a, object e) { ((Control)a).MouseHover += (EventHandler)e; }
    internal static void SetPanelCursor(object a, object e) { ((DSkinPanel)a).Cursor = (Cursor)e; }
    internal static void AddMouseDown(object a, object e) { ((Control)a).MouseDown += (MouseEventHandler)e; }
    internal static void SetLabelAutoEllipsis(object a, bool e) { ((DSkinLabel)a).AutoEllipsis = e; }
    internal static void SetFont(object a, object e) { ((Control)a).Font = (Font)e; }
    internal static void SetLabelTextAlign(object a, ContentAlignment e) { ((DSkinLabel)a).TextAlign = e; }
    internal static void SetLabelTextInnerPadding(object a, Padding e) { ((DSkinLabel)a).TextInnerPadding = e; }
    internal static object GetDefaultCursor() { return Cursors.Default; }
    internal static object GetHomeZTBImage() { return Resources.homeZTB; }
    internal static object GetPanelBorders(object a) { return ((DSkinPanel)a).Borders; }
    /// <summary>
    /// AllWidth and the per-side setters below write to the same Borders object, so whichever is
    /// set last decides the width of a side.
    /// </summary>
    internal static void SetBordersAllWidth(object a, int e) { ((Borders)a).AllWidth = e; }
    internal static void SetBordersBottomWidth(object a, int e) { ((Borders)a).BottomWidth = e; }
    internal static void SetBordersLeftWidth(object a, int e) { ((Borders)a).LeftWidth = e; }
    internal static void SetBordersRightWidth(object a, int e) { ((Borders)a).RightWidth = e; }
    internal static void SetBordersTopWidth(object a, int e) { ((Borders)a).TopWidth = e; }
    internal static object GetPanelBackgroundRender(object a) { return ((DSkinPanel)a).DuiBackgroundRender; }
    internal static void SetRenderBorderColor(object a, Color e) { ((DuiBackgroundRender)a).BorderColor = e; }
    internal static void SetRenderRadius(object a, int e) { ((DuiBackgroundRender)a).Radius = e; }
    /// <summary>
    /// Turns border drawing on or off for the panel's background renderer; the color and radius set
    /// above only show when this is true.
    /// </summary>
    internal static void SetRenderBorders(object a, bool e) { ((DuiBackgroundRender)a).RenderBorders = e; }
    internal static void SetButtonAdaptImage(object a, bool e) { ((DSkinButton)a).AdaptImage = e; }
    /// <summary>
    /// Returns a fixed color, used like GetWhite as an argument to the color setters above.
    /// </summary>
    internal static Color GetGray() { return Color.Gray; }
  }
}
