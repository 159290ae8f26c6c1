/*
 * Static helpers that receive grids, scroll bars, brushes, blend colors, panels, labels and
 * resources typed as object, cast each to its DSkin or Windows Forms type, and get or set one
 * member. Callers can configure the result grid, its scroll bar and paging buttons, gradient
 * brushes and the control's layout without naming those types. No helper keeps state, so each call
 * stands alone. A wrong argument type throws InvalidCastException, and a null argument throws
 * NullReferenceException on the member access. The layout helpers follow the Windows Forms
 * pattern: ResumeLayout ends a SuspendLayout block, and EndInit ends a BeginInit block.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalmeLia.QingBiao.BLL;
using TalmeLia.QingBiao.BLL.DAL;
using TalmeLia.QingBiao.Common;
using TalmeLia.QingBiao.Control.DockControl;
using TalmeLia.QingBiao.Control.Properties;
using TalmeLia.QingBiao.Control.Report;
using TalmeLia.QingBiao.Control.UI;
using TalmeLia.QingBiao.Entity;
using TalmeLia.QingBiao.Service;
using AlvorioSplitZBFile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Policy;
using System.Windows.Forms;
using TalmeLia.QingBiao.Control.Component;
using static TalmeLia.QingBiao.Control.Component.QBResultBSJC;
using static System.Net.Mime.MediaTypeNames;
using Alvorio.QB;
using Alvorio.ZTBIntelligentEvaluation.Model;
using Alvorio.KF11b.Bizlogic.Model;

namespace TalmeLia.QingBiao.Control.Component
{ 
    public partial class QBResultBSJC : DSkinUserControl
    {
        #region 属性设置
        internal static void SetGridHeaderForeColor(object grid, Color color)
        {
            ((DSkinGridList)grid).HeaderForeColor = color;
        }

        /// <summary>
        /// The scroll bar comes back as object and can be passed to the scroll-bar setters below,
        /// which cast their argument to DuiScrollBar.
        /// </summary>
        internal static object GetGridHScrollBar(object grid)
        {
            return ((DSkinGridList)grid).HScrollBar;
        }

        internal static void SetDuiAutoSize(object control, bool autoSize)
        {
            ((DuiBaseControl)control).AutoSize = autoSize;
        }

        internal static void SetScrollBarOrientation(object scrollBar, Orientation orientation)
        {
            ((DuiScrollBar)scrollBar).Orientation = orientation;
        }

        internal static void SetScrollBarPartitionWidth(object scrollBar, Padding width)
        {
            ((DuiScrollBar)scrollBar).ScrollBarPartitionWidth = width;
        }

        internal static void SetDuiVisible(object control, bool visible)
        {
            ((DuiBaseControl)control).Visible = visible;
        }

        /// <summary>
        /// The returned button can be passed to SetDuiVisible or SetDuiAutoSize, which cast their
        /// argument to DuiBaseControl.
        /// </summary>
        internal static object GetGridLastPageButton(object grid)
        {
            return ((DSkinGridList)grid).LastPageButton;
        }

        internal static object GetGridNextPageButton(object grid)
        {
            return ((DSkinGridList)grid).NextPageButton;
        }

        internal static void SetGridPageSize(object grid, int pageSize)
        {
            ((DSkinGridList)grid).PageSize = pageSize;
        }

        /// <summary>
        /// The row must be a DSkinGridListRow; any other type throws InvalidCastException and the
        /// selection is not assigned.
        /// </summary>
        internal static void SetGridSelectedItem(object grid, object row)
        {
            ((DSkinGridList)grid).SelectedItem = (DSkinGridListRow)row;
        }

        internal static void SetDuiBitmapCache(object control, bool bitmapCache)
        {
            ((DuiBaseControl)control).BitmapCache = bitmapCache;
        }

        internal static void SetScrollBarLargeChange(object scrollBar, int largeChange)
        {
            ((DuiScrollBar)scrollBar).LargeChange = largeChange;
        }

        internal static void SetDuiMargin(object control, Padding margin)
        {
            ((DuiBaseControl)control).Margin = margin;
        }

        internal static void SetScrollBarMaximum(object scrollBar, int maximum)
        {
            ((DuiScrollBar)scrollBar).Maximum = maximum;
        }

        internal static void SetScrollBarSmallChange(object scrollBar, int smallChange)
        {
            ((DuiScrollBar)scrollBar).SmallChange = smallChange;
        }

        internal static void SetBlendColorColor(object blendColor, Color color)
        {
            ((BlendColor)blendColor).Color = color;
        }

        internal static void SetBlendColorPosition(object blendColor, float position)
        {
            ((BlendColor)blendColor).Position = position;
        }

        /// <summary>
        /// The second argument must be an actual BlendColor array. A List&lt;BlendColor&gt; or
        /// another collection fails the cast even if it holds BlendColor items.
        /// </summary>
        internal static void AddBlendColors(object collection, object blendColors)
        {
            ((DSkin.Common.Collection<BlendColor>)collection).AddRange((BlendColor[])blendColors);
        }

        internal static void SetBrushGammaCorrection(object brush, bool gammaCorrection)
        {
            ((DSkinLinearGradientBrush)brush).GammaCorrection = gammaCorrection;
        }

        internal static void SetBrushWidth(object brush, int width)
        {
            ((DSkinLinearGradientBrush)brush).Width = width;
        }

        internal static void SetBrushWrapMode(object brush, WrapMode wrapMode)
        {
            ((DSkinLinearGradientBrush)brush).WrapMode = wrapMode;
        }

        /// <summary>
        /// The image comes back as object so it can go to SetBackgroundImage or
        /// SetPanelRightBottom, both of which cast it to System.Drawing.Image.
        /// </summary>
        internal static object GetRightImage()
        {
            return Resources.BSJCRight;
        }

        /// <summary>
        /// Inside this namespace the bare name Control resolves to the TalmeLia.QingBiao.Control
        /// namespace, so the Windows Forms type has to be fully qualified here and in the helpers
        /// below.
        /// </summary>
        internal static void SetBackgroundImage(object control, object image)
        {
            ((System.Windows.Forms.Control)control).BackgroundImage = (System.Drawing.Image)image;
        }

        internal static void SetAnchor(object control, AnchorStyles anchor)
        {
            ((System.Windows.Forms.Control)control).Anchor = anchor;
        }

        internal static void SetListBoxScrollBarWidth(object listBox, int width)
        {
            ((DSkinListBox)listBox).ScrollBarWidth = width;
        }

        internal static void SetListBoxValue(object listBox, double value)
        {
            ((DSkinListBox)listBox).Value = value;
        }

        /// <summary>
        /// The name must be a string. ResourceManager.GetObject returns null when no resource has
        /// that name, so the caller gets null rather than an exception.
        /// </summary>
        internal static object GetResourceObject(object resourceManager, object name)
        {
            return ((System.Resources.ResourceManager)resourceManager).GetObject((string)name);
        }

        internal static void SetPanelRightBottom(object panel, object image)
        {
            ((DSkinPanel)panel).RightBottom = (System.Drawing.Image)image;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static void SetLabelTextAlign(object label, ContentAlignment alignment)
        {
            ((Label)label).TextAlign = alignment;
        }

        internal static void SetControlAutoSize(object control, bool autoSize)
        {
            ((System.Windows.Forms.Control)control).AutoSize = autoSize;
        }

        /// <summary>
        /// Only a ContainerControl, such as a UserControl or Form, passes the cast; a plain Control
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetAutoScaleMode(object control, AutoScaleMode mode)
        {
            ((ContainerControl)control).AutoScaleMode = mode;
        }

        /// <summary>
        /// Returns the live ControlCollection, so children that callers add through it become part
        /// of the control right away.
        /// </summary>
        internal static object GetControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        internal static void SetControlName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((System.Windows.Forms.Control)control).Size = size;
        }

        /// <summary>
        /// The handler must already be an EventHandler delegate; a delegate of another type fails
        /// the cast. Adding the same handler twice makes Load run it twice.
        /// </summary>
        internal static void AddLoadHandler(object userControl, object handler)
        {
            ((UserControl)userControl).Load += (EventHandler)handler;
        }

        /// <summary>
        /// With performLayout false, pending layout requests are not applied here; they wait until
        /// PerformControlLayout or a later layout pass.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// The component must implement ISupportInitialize, and this call is meant to close a
        /// matching BeginInit on the same component.
        /// </summary>
        internal static void EndInitialize(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        internal static void PerformControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// Does the same as ResumeControlLayout, calling ResumeLayout on the argument cast to a
        /// Windows Forms Control.
        /// </summary>
        internal static void ResumeUserControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
        #endregion
    }
}
