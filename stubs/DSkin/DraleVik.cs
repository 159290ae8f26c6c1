// Stand-in for the DSkin members that the main program (part 006) uses beyond 003's and 004's: each skinned control is
// the WinForms control it imitates plus the skin settings the code sets (the settings only change how DSkin would
// draw it). The picture grid's rows go by unbinding their list, and a press in a cell of a column drawn by a cell
// template reaches the grid's AcceptTask as EVENTBUBBLE_MOUSEDOWN with the row, as the press on the template's
// element bubbles up in DSkin (the template's elements are not drawn here).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin
{
    public enum TextShowModes
    {
        None,
        DefaultShowText,
        Ordinary,
        Halo
    }

    public enum DSkinColorDefine
    {
        NormalBaseColor,
        HoverBaseColor,
        PressBaseColor
    }

    public static class NativeMethods
    {
        /// <summary>
        /// Starts moving the window of handle with the mouse (a press on a caption-less title bar). Under Mono the
        /// window manager moves windows; nothing is done here.
        /// </summary>
        public static void MouseToMoveControl(IntPtr handle)
        {
        }
    }
}

namespace DSkin.Forms
{
    public partial class DSkinForm
    {
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public int Radius { get; set; }
        public int ShadowWidth { get; set; }
        public bool ShowSystemMenu { get; set; }
        public Point SystemButtonsOffset { get; set; }
        public DuiButton CloseBox { get; } = new DuiButton();
    }
}

namespace DSkin.Controls
{
    public enum ePageImagePosition
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public partial class DSkinLabel
    {
        public Color EffectColor { get; set; }
        public Padding TextInnerPadding { get; set; }
    }

    public partial class DSkinToolTip
    {
        public double Opacity { get; set; }
        public Color TipFore { get; set; }
        public Color TitleColor { get; set; }
    }

    public partial class DSkinButton
    {
        public DSkinColorDefine BaseColorFlag { get; set; }
        public Color BorderColor { get; set; }
        public Color Fill { get; set; }
        public Point ImageOffset { get; set; }
    }

    public partial class DuiBackgroundRender
    {
        public int BorderWidth { get; set; }
    }

    public partial class DSkinPanel
    {
        public DuiBackgroundRender DuiBackgroundRender { get; } = new DuiBackgroundRender();
        public DropShadow DropShadow { get; } = new DropShadow();
    }

    public class DropShadow
    {
        public Color Color { get; set; }
        public int ShadowWidth { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>A panel with skinned scroll bars.</summary>
    public class DSkinNewPanel : Panel
    {
        public DSkinScrollBar VScrollBar { get; } = new DSkinScrollBar();
        public DSkinScrollBar HScrollBar { get; } = new DSkinScrollBar();
        public DSkinScrollBar DSkinVScrollBar { get { return VScrollBar; } }
        public DSkinScrollBar DSkinHScrollBar { get { return HScrollBar; } }
    }

    public class DSkinScrollBar : DuiScrollBar
    {
        public Color ArrowBackColor { get; set; }
        public Color ThumbHoverColor { get; set; }
        public Color ThumbNormalColor { get; set; }
    }

    public class DSkinTableLayoutPanel : TableLayoutPanel
    {
        public bool BitmapCache { get; set; }
        public Image RightBottom { get; set; }
    }

    public partial class DSkinTabControl
    {
        public bool BitmapCache { get; set; }
        public Color[] HoverBackColors { get; set; }
        public Image ItemBackgroundImage { get; set; }
        public Image ItemBackgroundImageHover { get; set; }
        public Image ItemBackgroundImageSelected { get; set; }
        public Color[] NormalBackColors { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
        public Color[] SelectedBackColors { get; set; }
        public Color UpdownBtnArrowNormalColor { get; set; }
        public Color UpdownBtnArrowPressColor { get; set; }
        public Color UpdownBtnBackColor { get; set; }
        public Color UpdownBtnBorderColor { get; set; }
    }

    public partial class DSkinTabPage
    {
        public Image TabItemImage { get; set; }
    }

    /// <summary>Hosts ordinary WinForms controls (a web browser) inside a skinned form.</summary>
    public class ControlHost : Panel
    {
        public Color TransparencyKey { get; set; }
    }

    public partial class DSkinGridList
    {
        public event EventHandler<AcceptTaskEventArgs> AcceptTask;

        public new DSkinGridListRowCollection Rows { get { return new DSkinGridListRowCollection(this); } }

        internal void RaiseTask(string taskName, object data)
        {
            AcceptTask?.Invoke(this, new AcceptTaskEventArgs { TaskName = taskName, Data = data });
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDown(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is DSkinGridListColumn column && column.CellTemplate != null)
                RaiseTask("EVENTBUBBLE_MOUSEDOWN", base.Rows[e.RowIndex]);
        }
    }

    public class DSkinGridListRowCollection : IEnumerable
    {
        private readonly DataGridView grid;

        internal DSkinGridListRowCollection(DataGridView grid)
        {
            this.grid = grid;
        }

        public int Count { get { return grid.Rows.Count; } }

        public DSkinGridListRow this[int index] { get { return (DSkinGridListRow)grid.Rows[index]; } }

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)grid.Rows).GetEnumerator();
        }

        /// <summary>Removes count rows from index; the rows of a bound list go by unbinding it.</summary>
        public void RemoveRange(int index, int count)
        {
            if (grid.DataSource != null && index == 0 && count == grid.Rows.Count)
            {
                grid.DataSource = null;
                return;
            }
            for (int i = 0; i < count; i++)
                grid.Rows.RemoveAt(index);
        }
    }

    public partial class DSkinGridListCells : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
    }

    public partial class DSkinGridListCell
    {
        public string Text { get { return Convert.ToString(cell.FormattedValue); } }

        public DSkinGridListRow DSkinGridListRow { get { return (DSkinGridListRow)cell.OwningRow; } }
    }

    public partial class DSkinGridListColumn
    {
        /// <summary>The element type that draws this column's cells (a DSkinGridListCellTemplate), else null.</summary>
        public new Type CellTemplate { get; set; }

        public DockStyle DockStyle { get; set; }
    }

    /// <summary>The element that draws the cells of a column; SendTask hands a task to the grid's AcceptTask.</summary>
    public class DSkinGridListCellTemplate : DuiBaseControl
    {
        public DSkinGridListCell Cell { get; set; }

        public void SendTask(string taskName, object data)
        {
            (Cell?.DSkinGridListRow?.DataGridView as DSkinGridList)?.RaiseTask(taskName, data);
        }
    }
}

namespace DSkin.DirectUI
{
    public class AcceptTaskEventArgs : EventArgs
    {
        public string TaskName { get; set; }
        public object Data { get; set; }
    }

    public partial class Borders
    {
        public int LeftWidth { get; set; }
        public int RightWidth { get; set; }
        public int TopWidth { get; set; }
    }

    public class DuiButton : DuiBaseControl
    {
        public DSkin.Controls.DuiBackgroundRender BackgroundRender { get; } = new DSkin.Controls.DuiBackgroundRender();
        public Color BaseColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public Color HoverColor { get; set; }
        public Image Image { get; set; }
        public Size ImageSize { get; set; }
        public bool IsPureColor { get; set; }
        public Color PressColor { get; set; }
        public int Radius { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public string ToolTip { get; set; }
    }
}
