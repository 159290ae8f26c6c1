/*
 * Draws one step row of a two-level DSkin tree and keeps one row highlighted. Load fills the label
 * from the bound node and hides the side bar. A click walks every row under every top-level node,
 * whitens the other rows and hides their bars, then shows this row's bar on a pale blue
 * background.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalmeLia.QingBiao.Control.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Template
{
    /// <summary>
    /// Row template for a tree node: a 10x10 point marker, 1px vertical lines above (y 0-14) and
    /// below (y 25-39) it centred at x 21, the node text, and a 2px left highlight bar, in a 195x39
    /// row.
    /// </summary>
    public class BSJCTViewNodePointTemplate : DSkinTreeViewNodeTemplate
    {
        public BSJCTViewNodePointTemplate()
        {
            
            InitializeComponent();
        }

        public BSJCTViewNodePointTemplate(IContainer container)
        {
            
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Creates the five controls, places them, adds them to this row and wires the load and
        /// click handlers; the bar starts blue (61, 146, 245).
        /// </summary>
        private void InitializeComponent()
        {
            this.NormalPictureBoxBtn = new DuiPictureBox();
            this.NormalLinePictureBox = new DuiPictureBox();
            this.NormalLbl = new DuiLabel();
            this.DownLinePBox = new DuiPictureBox();
            this.BordenLbl = new DuiLabel();

            // 
            // NormalPictureBoxBtn
            // 
            this.NormalPictureBoxBtn.Image = TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
            this.NormalPictureBoxBtn.Location = new Point(16, 14);
            this.NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            this.NormalPictureBoxBtn.Size = new Size(10, 10);
            this.NormalPictureBoxBtn.SizeMode = PictureBoxSizeMode.Normal;
            this.NormalPictureBoxBtn.AutoSize = false;
            this.NormalPictureBoxBtn.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            this.NormalPictureBoxBtn.Images = new Image[] { TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn };
            // 
            // NormalLinePictureBox
            // 
            this.NormalLinePictureBox.Image = TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.NormalLinePictureBox.Images = new Image[] { TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine };
            this.NormalLinePictureBox.Location = new Point(21, 0);
            this.NormalLinePictureBox.Name = "NormalLinePictureBox";
            this.NormalLinePictureBox.Size = new Size(1, 14);
            this.NormalLinePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            this.NormalLinePictureBox.AutoSize = false;
            this.NormalLinePictureBox.Font =
                new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // 
            // NormalLbl
            // 
            this.NormalLbl.AutoSize = true;
            this.NormalLbl.DesignModeCanResize = false;
            this.NormalLbl.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.NormalLbl.Location = new Point(39, 9);
            this.NormalLbl.Name = "NormalLbl";
            this.NormalLbl.Size = new Size(87, 21);
            this.NormalLbl.Text = "测试";
            this.NormalLbl.ForeColor = Color.FromArgb(51, 51, 51);
            this.NormalLbl.Cursor = Cursors.Hand;
            // 
            // DownLinePBox
            // 
            this.DownLinePBox.Location = new Point(21, 25);
            this.DownLinePBox.Name = "DownLinePBox";
            this.DownLinePBox.Size = new Size(1, 14);
            this.DownLinePBox.SizeMode = PictureBoxSizeMode.Normal;
            this.DownLinePBox.BackgroundImage = TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.DownLinePBox.Images = null;
            this.DownLinePBox.AutoSize = false;
            this.DownLinePBox.Font =
                new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.Location = new Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new Size(2, 39);
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.BackColor = Color.FromArgb(61, 146, 245);

            // 
            // BSJCTViewNodePointTemplate
            // 
            this.AutoOffset = false;
            this.Controls.Add(this.NormalPictureBoxBtn);
            this.Controls.Add(this.NormalLinePictureBox);
            this.Controls.Add(this.NormalLbl);
            this.Controls.Add(this.DownLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new Size(195, 39);
            this.MouseClick += new EventHandler<DuiMouseEventArgs>(this.BSJCTViewNodePointTemplate_MouseClick);
            this.Load += new EventHandler(this.TreeChildNormalViewNodeTemplate_Load);

        }

        private void TreeChildNormalViewNodeTemplate_Load(object sender, EventArgs e)
        {
            this.NormalLbl.Text = ((DSkinTreeViewNode)this.Node).Text;
            // Every row starts without its highlight bar, and only a click shows it.
            this.BordenLbl.Visible = false;

            // The row whose text is "BSJC" gets no line below its marker.
            if (((DSkinTreeViewNode)this.Node).Text == "BSJC")
            {
                this.DownLinePBox.Visible = false;
            }
        }

        private void BSJCTViewNodePointTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate view = sender as DSkinTreeViewNodeTemplate;

            DSkinTreeViewNode node = (DSkinTreeViewNode)view.Node;

            DSkinTreeViewNode parentNode = (DSkinTreeViewNode)node.ParentNode;

            // Assumes the clicked node sits two levels below the tree: the grandparent must be the
            // DSkinTreeView itself, or this cast fails.
            DSkinTreeView tree = (DSkinTreeView)parentNode.ParentNode;

            // Visits only top-level nodes and their direct children, so deeper rows are never
            // reset.
            foreach (DSkinTreeViewNode item in tree.Nodes)
            {

                foreach (DSkinTreeViewNode child in item.Nodes)
                {

                    // Rows are matched by Text, not identity, so every row sharing the clicked
                    // text counts as selected.
                    if (node.Text == child.Text)
                    {
                        // The bar and background set here belong to the template whose handler
                        // ran, not to child. For example, clicking B under groups G1{A,B} and
                        // G2{C} whitens A and C, hides their bars and shows B's bar.
                        BordenLbl.Visible = true;
                        BackColor = Color.FromArgb(244, 248, 255);
                    }
                    else
                    {
                        ((DuiBaseControl)((DuiBaseControl)child.Item).Controls[0]).BackColor = Color.White;
                        // Other rows are reached through Controls[0] of each child's item, so the
                        // template must be that item's first control.
                        DSkinTreeViewNodeTemplate nodeTemplate = (DSkinTreeViewNodeTemplate)((DuiBaseControl)child.Item).Controls[0];

                        foreach (var items in nodeTemplate.Controls)
                        {
                            DuiLabel z;

                            if (items is DuiLabel label)
                            {
                                z = label;

                                // Only labels named "CX" or "BordenLbl" (the side bar) are hidden;
                                // other labels are left untouched.
                                if (z.Name == "CX" || z.Name == "BordenLbl")
                                {
                                    z.Visible = false;
                                }
                            }

                        }

                    }

                }

            }
        }

        /// <summary>
        /// These fields are assigned only in InitializeComponent; BordenLbl and DownLinePBox are
        /// toggled later by Load and the click handler.
        /// </summary>
        private DuiPictureBox NormalPictureBoxBtn;

        private DuiPictureBox NormalLinePictureBox;

        private DuiPictureBox DownLinePBox;

        private DuiLabel BordenLbl;

        private DuiLabel NormalLbl;
    }
}
