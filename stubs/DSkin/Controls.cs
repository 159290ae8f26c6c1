// Stand-in for DSkin's skinned controls: each one is the WinForms control it imitates plus the skin
// settings that the code sets; the skin settings only change how the control would be drawn.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    public partial class DSkinLabel : Label
    {
        public DSkinLabel()
        {
            // A skin label sizes itself to its text.
            AutoSize = true;
        }

        /// <summary>One with no text to size to (only a background image) keeps the size its designer gives it.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return Text.Length == 0 ? Size : base.GetPreferredSize(proposedSize);
        }
    }

    public class DSkinPictureBox : PictureBox
    {
        public Image[] Images { get; set; }
    }

    public partial class DSkinToolTip : ToolTip
    {
    }

    public partial class DSkinButton : Button
    {
        public bool AdaptImage { get; set; }
        public Color BaseColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public Color HoverColor { get; set; }
        public Image HoverImage { get; set; }
        public bool IsPureColor { get; set; }
        public Image NormalImage { get; set; }
        public Color PressColor { get; set; }
        public Image PressedImage { get; set; }
        public int Radius { get; set; }
        public bool ShowButtonBorder { get; set; }
        public int TextPadding { get; set; }
        public DSkinBorders Borders { get; } = new DSkinBorders();

        private MouseEventArgs mouseUp;

        /// <summary>A click by the mouse carries the mouse's MouseEventArgs, as the handlers read it.</summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            mouseUp = mevent;
            base.OnMouseUp(mevent);
            mouseUp = null;
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(mouseUp ?? e);
        }
    }

    public partial class DSkinBorders
    {
        public Color AllColor { get; set; }
        public Color BottomColor { get; set; }
        public Color LeftColor { get; set; }
        public Color RightColor { get; set; }
        public Color TopColor { get; set; }
    }

    public partial class DSkinProgressBar : ProgressBar
    {
        public Color[] ForeColors { get; set; }
        public float ForeColorsAngle { get; set; }
    }
}

namespace DSkin.Controls
{
    /// <summary>A skinned grid: the WinForms grid whose columns bind to the row objects' properties.</summary>
    public partial class DSkinGridList : DataGridView
    {
    }

    public partial class DSkinGridListColumn : DataGridViewTextBoxColumn
    {
    }
}
