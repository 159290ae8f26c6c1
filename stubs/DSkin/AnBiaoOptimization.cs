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

namespace DSkin.Controls
{
    public partial class DSkinButton
    {
        public TextRenderingHint TextRenderMode { get; set; }
    }

    public partial class DSkinBorders
    {
        public int LeftWidth { get; set; }
        public int RightWidth { get; set; }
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

    public partial class DSkinLinearGradientBrush
    {
        public DSkin.Common.Collection<BlendColor> Colors
        {
            get { return BlendColors; }
        }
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
        public DSkinButton FirstPageButton { get; } = new DSkinButton();
        public DSkinButton BackPageButton { get; } = new DSkinButton();
        public DSkinButton GoPageButton { get; } = new DSkinButton();
        public bool EnablePage { get; set; }
        public bool EnabledOrder { get; set; }
        public Color DoubleItemsBackColor { get; set; }
        public Color HoverItemsBackColor { get; set; }
        public Color GridLineColor { get; set; }

        public DSkinLinearGradientBrush ColumnHeaderBrush
        {
            get { return columnHeaderBrush; }
            set
            {
                columnHeaderBrush = value;
                if (value != null && value.BlendColors.Count > 0)
                {
                    // The header takes only the brush's first blend colour as a flat back colour;
                    // it is not filled with a gradient, as a linear gradient brush would paint it.
                    ColumnHeadersDefaultCellStyle.BackColor = value.BlendColors[0].Color;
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
                // Horizontal and Vertical both set single borders on every cell side, so every
                // mode except None shows lines both ways, unlike DSkin, which draws only the lines
                // the mode names.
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

    public partial class DSkinGridListCells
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

    public partial class DSkinGridListCell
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
    internal static class DuiToolTip
    {
        internal static readonly ToolTip Tip = new ToolTip();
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
            MouseClick?.Invoke(this, new DuiMouseEventArgs(e, this));
        }
    }
}
