/*
 * Draws one check-result row of a two-level DSkin tree: a marker, connector lines, the node's text
 * in red and a 2px left bar. Load fills the label from the bound node. A click walks every row
 * under every top-level node, whitens the other rows and hides their bars, then restyles this row
 * through JudgeCheckItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalmeLia.QingBiao.Control.Properties;

namespace TalmeLia.QingBiao.Control.Template
{
    /// <summary>
    /// One red check-result row in the tree. Clicking it highlights this row and resets the others.
    /// </summary>
    public class BSJCTViewNodeErrorLightTemplate : DSkinTreeViewNodeTemplate
    {


        private DuiPictureBox BSJCTLinePictureBox;
        private DuiPictureBox BSJCVLineDownPictureBox;
        private DuiLabel BSJCRightLbl;
        private DuiPictureBox BSJCLinePBox;
        private DuiLabel BordenLbl;
        private DuiPictureBox BSJCRightBtnPictureBox;
        private Color rightColor;
        private Color errColor;
        private Color errBackColor;
        private Color rightBackColor;

        public BSJCTViewNodeErrorLightTemplate()
        {
            InitializeComponent();
            // rightColor and rightBackColor match the blue bar and selected background of
            // BSJCTViewNodePointTemplate, and errBackColor equals the BackColor that
            // InitializeComponent gives this row.
            this.rightColor = Color.FromArgb(61, 146, 245);
            this.errColor = Color.FromArgb(240, 47, 102);
            this.errBackColor = Color.FromArgb(255, 247, 249);
            this.rightBackColor = Color.FromArgb(244, 248, 255);
        }

        public BSJCTViewNodeErrorLightTemplate(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.rightColor = Color.FromArgb(61, 146, 245);
            this.errColor = Color.FromArgb(240, 47, 102);
            this.errBackColor = Color.FromArgb(255, 247, 249);
            this.rightBackColor = Color.FromArgb(244, 248, 255);
        }

        /// <summary>
        /// Builds six child controls, adds them to this 200x34 row and wires the load and click
        /// handlers; unlike the point template, Load leaves the red bar BordenLbl as built here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BSJCTViewNodeErrorLightTemplate));
            this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
            this.BSJCLinePBox = new DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // BSJCTLinePictureBox
            // 
            this.BSJCTLinePictureBox.AutoSize = false;
            this.BSJCTLinePictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCTLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine;
            this.BSJCTLinePictureBox.Images = new System.Drawing.Image[] { global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine };
            this.BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
            this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            this.BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
            this.BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCVLineDownPictureBox
            // 
            this.BSJCVLineDownPictureBox.AutoSize = false;
            this.BSJCVLineDownPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.BSJCVLineDownPictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCVLineDownPictureBox.Images = null;
            this.BSJCVLineDownPictureBox.Location = new System.Drawing.Point(21, 0);
            this.BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
            this.BSJCVLineDownPictureBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCVLineDownPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCRightLbl
            // 
            this.BSJCRightLbl.AutoSize = true;
            this.BSJCRightLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BSJCRightLbl.DesignModeCanResize = false;
            this.BSJCRightLbl.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.BSJCRightLbl.ForeColor = System.Drawing.Color.FromArgb(240,47,102);
            this.BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
            this.BSJCRightLbl.Name = "BSJCRightLbl";
            this.BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
            this.BSJCRightLbl.Text = "ddddddddddddd";
            // 
            // BSJCLinePBox
            // 
            this.BSJCLinePBox.AutoSize = false;
            this.BSJCLinePBox.BackgroundImage = ((Image)(resources.GetObject("RightSelected")));
            this.BSJCLinePBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCLinePBox.Images = null;
            this.BSJCLinePBox.Location = new System.Drawing.Point(21, 23);
            this.BSJCLinePBox.Name = "BSJCLinePBox";
            this.BSJCLinePBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.BackColor = Color.FromArgb(240,47,102);
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 34);
            // 
            // BSJCRightBtnPictureBox
            // 
            this.BSJCRightBtnPictureBox.AutoSize = false;
            this.BSJCRightBtnPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.TreeErrBtn;
            this.BSJCRightBtnPictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCRightBtnPictureBox.Images = null;
            this.BSJCRightBtnPictureBox.Location = new System.Drawing.Point(14, 11);
            this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            this.BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
            this.BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCTViewNodeErrorLightTemplate
            // 
            this.AutoOffset = false;
            this.BackColor = System.Drawing.Color.FromArgb(255, 247, 249);
            this.Controls.Add(this.BSJCRightBtnPictureBox);
            this.Controls.Add(this.BSJCTLinePictureBox);
            this.Controls.Add(this.BSJCVLineDownPictureBox);
            this.Controls.Add(this.BSJCRightLbl);
            this.Controls.Add(this.BSJCLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(200, 34);
            this.MouseClick += new EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(BSJCTViewNodeErrTemplate_MouseClick);
            this.Load += new EventHandler(BSJCTreeChildRightViewNodeTemplate_Load);
        }


        void BSJCTreeChildRightViewNodeTemplate_Load(object sender, EventArgs e)
        {
            DSkinTreeViewNode node = (DSkinTreeViewNode)this.Node;
            this.BSJCRightLbl.Text = node.Text;
            // The text label takes the node's Name, while the bar keeps the fixed name BordenLbl,
            // which is what SetTemplate searches for on the other rows.
            this.BSJCRightLbl.Name = node.Name;

            // Hint rows hide the connector line below the marker.
            if (node.Text.Contains("提示"))
            {
                this.BSJCLinePBox.Visible = false;
            }

        }


        private void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate template = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode node = (DSkinTreeViewNode)template.Node;
            DSkinTreeViewNode parentNode = (DSkinTreeViewNode)node.ParentNode;
            // The tree view is reached as the grandparent, so this row must sit two levels deep,
            // under a top-level node whose parent is the tree view itself.
            DSkinTreeView treeView = (DSkinTreeView)parentNode.ParentNode;
            this.SetTemplate(node, treeView);
        }

        private void SetTemplate(DSkinTreeViewNode node, DSkinTreeView treeView)
        {
            // Only top-level nodes and their direct children are visited, so nodes nested deeper
            // are neither reset nor matched.
            foreach (DSkinTreeViewNode group in treeView.Nodes)
            {
                foreach (DSkinTreeViewNode row in group.Nodes)
                {
                    // Rows are matched by text, not by identity, so any rows that share this text
                    // keep their highlight instead of being cleared.
                    if (node.Text == row.Text)
                    {
                        // This styles the template whose handler ran, not row. For example,
                        // clicking B under G1{A,B} and G2{C} whitens A and C, hides their bars and
                        // restyles B. Repeated matches only reapply the same colours.
                        JudgeCheckItem();
                    }
                    else
                    {
                        // Each row's first control is taken to be its node template; both the
                        // background reset and the cast rely on that.
                        row.Item.Controls[0].BackColor = Color.White;
                        DSkinTreeViewNodeTemplate template = (DSkinTreeViewNodeTemplate)row.Item.Controls[0];
                        foreach (object control in template.Controls)
                        {
                            DuiLabel label = control as DuiLabel;
                            if (label != null && label.Name == "BordenLbl")
                            {
                                label.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Within this class the label's ForeColor is only ever set to the error red, so the red
        /// pair is the one picked.
        /// </summary>
        private void JudgeCheckItem()
        {
            this.BordenLbl.Visible = true;
            // The label's colour decides the style: the error red gives the red marker and pink
            // background, and any other colour gives the blue style. Both sides come from FromArgb
            // with the same values, so they compare equal.
            if (!(this.BSJCRightLbl.ForeColor == this.errColor))
            {
                this.BordenLbl.BackColor = this.rightColor;
                this.BackColor = this.rightBackColor;
                return;
            }
            // The red bar sits on pink (255, 247, 249), the background the row starts with, so a
            // row whitened by an earlier click regains it.
            this.BordenLbl.BackColor = this.errColor;
            this.BackColor = this.errBackColor;
        }



    }
}
