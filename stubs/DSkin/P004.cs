// Stand-in for the DSkin members that part 004's screens use: the skinned panel, list box, grid list with its
// rows and cells, scroll bars, gradient brush and the DirectUI controls. Each one is the WinForms control it
// imitates; a list box stacks its items, a grid list shows the rows of its data source, a DirectUI picture box
// raises its click with DuiMouseEventArgs, and a ToolTip text shows as a WinForms tool tip.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.Forms
{
    public partial class DSkinForm
    {
        public Color CaptionColor { get; set; }
        public Font CaptionFont { get; set; }
        public Point CaptionOffset { get; set; }
        public bool DrawIcon { get; set; }
        public Color ShadowColor { get; set; }
        public bool ShowShadow { get; set; }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinToolTip
    {
        public DSkinToolTip(IContainer container) : this()
        {
            container.Add(this);
        }

        public DSkinToolTip()
        {
            // An owner-drawn tip draws itself: background, border and text.
            Draw += (s, e) => { e.DrawBackground(); e.DrawBorder(); e.DrawText(); };
        }

        public TextRenderingHint TextRenderingHint { get; set; }
    }

    public partial class DSkinButton
    {
        public TextRenderingHint TextRenderMode { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A pure-colour skin button is filled with its base colour.
            if (IsPureColor && BaseColor.A == 255)
            {
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 0;
                BackColor = BaseColor;
            }
        }
    }

    public partial class DSkinBorders
    {
        public int AllWidth { get; set; }
        public int BottomWidth { get; set; }
        public int LeftWidth { get; set; }
        public int RightWidth { get; set; }
        public int TopWidth { get; set; }
    }

    public class DuiBackgroundRender
    {
        public Color BorderColor { get; set; }
        public int Radius { get; set; }
        public bool RenderBorders { get; set; }
    }

    public class DSkinBaseControl : Control
    {
        public DSkinBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public DSkinBorders Borders { get; } = new DSkinBorders();
        public DuiBackgroundRender DuiBackgroundRender { get; } = new DuiBackgroundRender();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DuiBackgroundRender.RenderBorders)
            {
                using (Pen pen = new Pen(DuiBackgroundRender.BorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }

    public class DSkinPanel : Panel
    {
        public Image RightBottom { get; set; }
    }

    public class DSkinUserControl : UserControl
    {
    }

    /// <summary>A skinned scroll bar's settings; the WinForms control it sits on scrolls by itself.</summary>
    public class DSkinScrollBar : Control
    {
        public DSkinScrollBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool BitmapCache { get; set; }
        public bool Fillet { get; set; }
        public int LargeChange { get; set; }
        public int Maximum { get; set; }
        public int SmallChange { get; set; }
        public Orientation Orientation { get; set; }
        public Padding ScrollBarPartitionWidth { get; set; }
        public bool ShowArrow { get; set; }
        public Color ScrollBarNormalColor { get; set; }
        public Color ScrollBarHoverColor { get; set; }
        public Color ScrollBarPressColor { get; set; }
    }

    /// <summary>A skinned list box: a scrolling panel that stacks its item controls from the top, in order.</summary>
    public class DSkinListBox : Panel, ISupportInitialize
    {
        public DSkinListBox()
        {
            AutoScroll = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Items = new DSkinListItems(this);
        }

        public DSkinListItems Items { get; }
        public DSkinScrollBar InnerScrollBar { get; } = new DSkinScrollBar();
        public int ScrollBarWidth { get; set; }
        public bool SmoothScroll { get; set; }
        public double Value { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DSkinListItems : Collection<Control>
    {
        private readonly DSkinListBox owner;

        public DSkinListItems(DSkinListBox owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Control item)
        {
            base.InsertItem(index, item);
            owner.Controls.Add(item);
            // Docked controls are laid out from the back of the z-order, so the newest goes to the front to sit last.
            item.BringToFront();
        }

        protected override void RemoveItem(int index)
        {
            owner.Controls.Remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            owner.Controls.Clear();
            base.ClearItems();
        }
    }

    public class BlendColor
    {
        public Color Color { get; set; }
    }

    public class DSkinLinearGradientBrush
    {
        public List<BlendColor> Colors { get; } = new List<BlendColor>();
    }

    public enum GridLineShowModes
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public partial class DSkinGridList
    {
        private DSkinLinearGradientBrush columnHeaderBrush;
        private GridLineShowModes gridLineShowMode = GridLineShowModes.Both;

        public DSkinGridList()
        {
            // Only the columns the code adds are shown; each row is a DSkinGridListRow.
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            EnableHeadersVisualStyles = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            RowTemplate = new DSkinGridListRow();
        }

        public DSkinBorders Borders { get; } = new DSkinBorders();
        public DSkinListBox InnerListBox { get; } = new DSkinListBox();
        public DSkinScrollBar HScrollBar { get; } = new DSkinScrollBar();
        public DSkinScrollBar VScrollBar { get; } = new DSkinScrollBar();
        public DSkinButton FirstPageButton { get; } = new DSkinButton();
        public DSkinButton BackPageButton { get; } = new DSkinButton();
        public DSkinButton NextPageButton { get; } = new DSkinButton();
        public DSkinButton LastPageButton { get; } = new DSkinButton();
        public DSkinButton GoPageButton { get; } = new DSkinButton();
        public bool EnablePage { get; set; }
        public bool EnabledOrder { get; set; }
        public Color DoubleItemsBackColor { get; set; }
        public Color HoverItemsBackColor { get; set; }
        public Color GridLineColor { get; set; }
        public object SelectedItem { get; set; }

        public DSkinLinearGradientBrush ColumnHeaderBrush
        {
            get { return columnHeaderBrush; }
            set
            {
                columnHeaderBrush = value;
                if (value != null && value.Colors.Count > 0)
                {
                    ColumnHeadersDefaultCellStyle.BackColor = value.Colors[0].Color;
                }
            }
        }

        public DSkinLinearGradientBrush ColumnHeaderHoverBrush { get; set; }
        public DSkinLinearGradientBrush ColumnHeaderPressBrush { get; set; }

        public int ColumnHeight
        {
            get { return ColumnHeadersHeight; }
            set { ColumnHeadersHeight = value; }
        }

        public int RowHeight
        {
            get { return RowTemplate.Height; }
            set { RowTemplate.Height = value; }
        }

        public Font HeaderFont
        {
            get { return ColumnHeadersDefaultCellStyle.Font; }
            set { ColumnHeadersDefaultCellStyle.Font = value; }
        }

        public Color HeaderForeColor
        {
            get { return ColumnHeadersDefaultCellStyle.ForeColor; }
            set { ColumnHeadersDefaultCellStyle.ForeColor = value; }
        }

        public Color SingleItemsBackColor
        {
            get { return RowsDefaultCellStyle.BackColor; }
            set { RowsDefaultCellStyle.BackColor = value; }
        }

        public Color SelectedItemsBackColor
        {
            get { return DefaultCellStyle.SelectionBackColor; }
            set
            {
                // The selected row keeps the list's text colour on its own back colour.
                DefaultCellStyle.SelectionBackColor = value;
                DefaultCellStyle.SelectionForeColor = ForeColor;
            }
        }

        public GridLineShowModes GridLineShowMode
        {
            get { return gridLineShowMode; }
            set
            {
                gridLineShowMode = value;
                CellBorderStyle = value == GridLineShowModes.None ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.Single;
            }
        }
    }

    public partial class DSkinGridListColumn
    {
        /// <summary>A grid list column shows its name as its header.</summary>
        public new string Name
        {
            get { return base.Name; }
            set { base.Name = value; HeaderText = value; }
        }
    }

    public class DSkinGridListRow : DataGridViewRow
    {
        public new DSkinGridListCells Cells
        {
            get { return new DSkinGridListCells(base.Cells); }
        }
    }

    public class DSkinGridListCells
    {
        private readonly DataGridViewCellCollection cells;

        public DSkinGridListCells(DataGridViewCellCollection cells)
        {
            this.cells = cells;
        }

        public int Count
        {
            get { return cells.Count; }
        }

        public DSkinGridListCell this[int index]
        {
            get { return new DSkinGridListCell(cells[index]); }
        }
    }

    public class DSkinGridListCell
    {
        private readonly DataGridViewCell cell;

        public DSkinGridListCell(DataGridViewCell cell)
        {
            this.cell = cell;
        }

        public object Value
        {
            get { return cell.Value; }
            set { cell.Value = value; }
        }

        public DSkinGridListCellControl CellControl
        {
            get { return new DSkinGridListCellControl(cell); }
        }
    }

    public class DSkinGridListCellControl
    {
        private readonly DataGridViewCell cell;

        public DSkinGridListCellControl(DataGridViewCell cell)
        {
            this.cell = cell;
        }

        public string ToolTip
        {
            get { return cell.ToolTipText; }
            set { cell.ToolTipText = value; }
        }
    }
}

namespace DSkin.DirectUI
{
    /// <summary>A DirectUI control: a plain WinForms control that hosts its DirectUI children.</summary>
    public class DuiBaseControl : Control
    {
        public DuiBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }
    }

    internal static class DuiToolTip
    {
        internal static readonly ToolTip Tip = new ToolTip();
    }

    public class DuiLabel : Label
    {
        private string toolTip;

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; DuiToolTip.Tip.SetToolTip(this, value); }
        }
    }

    public class DuiPictureBox : PictureBox
    {
        private string toolTip;

        public Image[] Images { get; set; }
        public bool DesignModeCanResize { get; set; }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; DuiToolTip.Tip.SetToolTip(this, value); }
        }

        public new event EventHandler<DuiMouseEventArgs> MouseClick;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            MouseClick?.Invoke(this, new DuiMouseEventArgs(e));
        }
    }
}
