// Stand-in for the DSkin members that the main program (part 006) uses: each skinned control is the WinForms
// control it imitates plus the skin settings the code sets (the settings only change how DSkin would draw it).
// DirectUI elements (DuiBaseControl and the elements derived from it) are drawn by DSkin inside a host control;
// here they keep their settings and are not drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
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
        public Color CaptionColor { get; set; }
        public Font CaptionFont { get; set; }
        public int CaptionHeight { get; set; }
        public Point CaptionOffset { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public bool DrawIcon { get; set; } = true;
        public int Radius { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowWidth { get; set; }
        public bool ShowShadow { get; set; }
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

    public enum GridLineShowModes
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public partial class DSkinLabel
    {
        public Color EffectColor { get; set; }
        public Padding TextInnerPadding { get; set; }
    }

    public partial class DSkinToolTip
    {
        public Color BackColor { get; set; }
        public Color Border { get; set; }
        public double Opacity { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        public Color TipFore { get; set; }
        public Color TitleColor { get; set; }

        public DSkinToolTip()
        {
        }

        public DSkinToolTip(System.ComponentModel.IContainer container) : base(container)
        {
        }
    }

    public partial class DSkinButton
    {
        public DSkinColorDefine BaseColorFlag { get; set; }
        public Color BorderColor { get; set; }
        public Color Fill { get; set; }
        public Point ImageOffset { get; set; }
    }

    /// <summary>The widths of a panel's borders.</summary>
    public class Borders
    {
        public int AllWidth { get; set; }
        public int BottomWidth { get; set; }
        public int LeftWidth { get; set; }
        public int RightWidth { get; set; }
        public int TopWidth { get; set; }
    }

    public class DSkinBaseControl : Control
    {
        public DSkinBorders Borders { get; } = new DSkinBorders();
    }

    public class DSkinPanel : Panel
    {
        public Image RightBottom { get; set; }
        public Borders Borders { get; } = new Borders();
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

    public class DSkinTableLayoutPanel : TableLayoutPanel
    {
        public bool BitmapCache { get; set; }
        public Image RightBottom { get; set; }
    }

    public class DSkinTabControl : TabControl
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

    public class DSkinTabPage : TabPage
    {
        public Image TabItemImage { get; set; }
    }

    /// <summary>Hosts ordinary WinForms controls (a web browser) inside a skinned form.</summary>
    public class ControlHost : Panel
    {
        public Color TransparencyKey { get; set; }
    }

    public class DSkinUserControl : UserControl
    {
    }

    /// <summary>A skinned scroll bar's settings.</summary>
    public class DSkinScrollBar : DuiBaseControl
    {
        public Color ArrowBackColor { get; set; }
        public Color ArrowHoverColor { get; set; }
        public Color ArrowNormalColor { get; set; }
        public Color ArrowPressColor { get; set; }
        public bool BitmapCache { get; set; }
        public bool Fillet { get; set; }
        public int LargeChange { get; set; }
        public int Maximum { get; set; }
        public Orientation Orientation { get; set; }
        public Padding ScrollBarPartitionWidth { get; set; }
        public Color ScrollBarHoverColor { get; set; }
        public Color ScrollBarNormalColor { get; set; }
        public Color ScrollBarPressColor { get; set; }
        public int SmallChange { get; set; }
        public Color ThumbHoverColor { get; set; }
        public Color ThumbNormalColor { get; set; }
    }

    /// <summary>
    /// The grid: rows are DSkinGridListRow, cells DSkinGridListCell; only the columns it is given are shown. A press
    /// in a cell of a column drawn by a cell template reaches AcceptTask as EVENTBUBBLE_MOUSEDOWN with the row, as
    /// the press on the template's element bubbles up in DSkin.
    /// </summary>
    public partial class DSkinGridList
    {
        public DSkinGridList()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            RowHeadersVisible = false;
            BackgroundColor = Color.White;
            RowTemplate = new DSkinGridListRow();
            CellMouseDown += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is DSkinGridListColumn column && column.CellTemplate != null)
                    RaiseTask("EVENTBUBBLE_MOUSEDOWN", base.Rows[e.RowIndex]);
            };
        }

        public event EventHandler<AcceptTaskEventArgs> AcceptTask;

        public new DSkinGridListRowCollection Rows { get { return new DSkinGridListRowCollection(this); } }

        internal void RaiseTask(string taskName, object data)
        {
            AcceptTask?.Invoke(this, new AcceptTaskEventArgs { TaskName = taskName, Data = data });
        }

        public DuiButton BackPageButton { get; } = new DuiButton();
        public DuiButton FirstPageButton { get; } = new DuiButton();
        public DuiButton GoPageButton { get; } = new DuiButton();
        public DuiButton LastPageButton { get; } = new DuiButton();
        public DuiButton NextPageButton { get; } = new DuiButton();
        public DSkinScrollBar HScrollBar { get; } = new DSkinScrollBar();
        public DSkinScrollBar VScrollBar { get; } = new DSkinScrollBar();
        public int ColumnHeight { get; set; }
        public Color DoubleItemsBackColor { get; set; }
        public bool EnabledOrder { get; set; }
        public bool EnablePage { get; set; }
        public Color GridLineColor { get; set; }
        public GridLineShowModes GridLineShowMode { get; set; }
        public Font HeaderFont { get; set; }
        public Color HoverItemsBackColor { get; set; }
        public int RowHeight { get; set; }
        public object SelectedItem { get; set; }
        public Color SelectedItemsBackColor { get; set; }
        public Color SingleItemsBackColor { get; set; }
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

    public class DSkinGridListRow : DataGridViewRow
    {
    }

    public class DSkinGridListCell : DataGridViewTextBoxCell
    {
        public DuiBaseControl CellControl { get; } = new DuiBaseControl();

        public string Text { get { return Convert.ToString(FormattedValue); } }

        public DSkinGridListRow DSkinGridListRow { get { return (DSkinGridListRow)OwningRow; } }
    }

    public partial class DSkinGridListColumn
    {
        public DSkinGridListColumn()
        {
            base.CellTemplate = new DSkinGridListCell();
        }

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
            (Cell?.DataGridView as DSkinGridList)?.RaiseTask(taskName, data);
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

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta)
        {
        }
    }

    public class DuiBackgroundRender
    {
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public int Radius { get; set; }
        public bool RenderBorders { get; set; }
    }

    /// <summary>A DirectUI element: its settings, its child elements and its mouse clicks.</summary>
    public class DuiBaseControl : IDisposable
    {
        public bool AutoSize { get; set; }
        public Color BackColor { get; set; }
        public Image BackgroundImage { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public DuiBackgroundRender BackgroundRender { get; } = new DuiBackgroundRender();
        public List<DuiBaseControl> Controls { get; } = new List<DuiBaseControl>();
        public Cursor Cursor { get; set; }
        public bool Enabled { get; set; } = true;
        public Font Font { get; set; }
        public Point Location { get; set; }
        public Padding Margin { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public string Text { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public TextRenderingHint TextRenderMode { get; set; }
        public string ToolTip { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get { return Size.Width; } set { Size = new Size(value, Size.Height); } }

        public event EventHandler<DuiMouseEventArgs> MouseClick;

        public void PerformClick(MouseButtons button)
        {
            MouseClick?.Invoke(this, new DuiMouseEventArgs(button, 1, 0, 0, 0));
        }

        protected virtual void OnPaint(PaintEventArgs e)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class DuiButton : DuiBaseControl
    {
        public Color BaseColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public Color HoverColor { get; set; }
        public Image Image { get; set; }
        public Size ImageSize { get; set; }
        public bool IsPureColor { get; set; }
        public Color PressColor { get; set; }
        public int Radius { get; set; }
    }
}
