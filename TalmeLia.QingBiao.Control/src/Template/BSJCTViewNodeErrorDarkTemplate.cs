/*
 * Builds one row of a skinned tree view for an item flagged as an error: connector lines, a
 * 12-pixel status icon, a red text label and a hidden 2-pixel side bar. When the row loads, it
 * copies its node's text and name into the label. Clicking the row walks every group and item of
 * the tree. Rows whose text differs get a white background and have their side bar hidden. This
 * row shows its own side bar and takes the pale error tint, so one selection highlight moves
 * between rows.
 */
using DSkin.DirectUI;
using System;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using System.Drawing;
using System.Diagnostics;
using TalmeLia.QingBiao.Control.Properties;

namespace TalmeLia.QingBiao.Control.Template
{
    public class BSJCTViewNodeErrorDarkTemplate : DSkinTreeViewNodeTemplate
    {
        private DuiPictureBox BSJCTLinePictureBox;
        private DuiPictureBox BSJCVLineDownPictureBox;
        private DuiLabel BSJCRightLbl;
        private DuiPictureBox BSJCLinePBox;
        private DuiLabel BordenLbl;
        private DuiPictureBox BSJCRightBtnPictureBox;
        public BSJCTViewNodeErrorDarkTemplate()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registers the template with the designer container before building the child controls,
        /// so the container can dispose it with its other components.
        /// </summary>
        public BSJCTViewNodeErrorDarkTemplate(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Positions are fixed pixels inside a 200 by 34 row: the upper vertical line covers y 0 to
        /// 11, the icon covers y 11 to 23, and the lower line covers y 23 to 34, so the lines meet
        /// the icon's edges exactly. The side bar is at x 0 and is 2 wide and 34 high, the full row
        /// height.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeErrorDarkTemplate));
            this.AutoOffset = false;
            this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            // 
            // BSJCTLinePictureBox
            // 
            this.BSJCTLinePictureBox.Images = new Image[] {
                Resources.TransverseLine
        };
            this.BSJCTLinePictureBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BSJCTLinePictureBox.Image = Resources.TransverseLine;
            this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            this.BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
            this.BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
            this.BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCTLinePictureBox.AutoSize = false;
            this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            // 
            // BSJCVLineDownPictureBox
            // 
            this.BSJCVLineDownPictureBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
            this.BSJCVLineDownPictureBox.Location = new System.Drawing.Point(21, 0);
            this.BSJCVLineDownPictureBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCVLineDownPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCVLineDownPictureBox.BackgroundImage = Resources.VerticalLine;
            this.BSJCVLineDownPictureBox.Images = null;
            this.BSJCVLineDownPictureBox.AutoSize = false;
            this.BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // BSJCRightLbl
            // 
            this.BSJCRightLbl.AutoSize = true;
            this.BSJCRightLbl.ForeColor = errColor;
            this.BSJCRightLbl.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.BSJCRightLbl.Name = "BSJCRightLbl";
            this.BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
            this.BSJCRightLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BSJCRightLbl.DesignModeCanResize = false;
            this.BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
            this.BSJCRightLbl.Text = "BSJCRightLbl";
            this.BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
            // 
            // BSJCLinePBox
            // 
            this.BSJCLinePBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BSJCLinePBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BSJCLinePBox.BackgroundImage")));
            this.BSJCLinePBox.Name = "BSJCLinePBox";
            this.BSJCLinePBox.Location = new System.Drawing.Point(21, 23);
            this.BSJCLinePBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCLinePBox.Images = null;
            this.BSJCLinePBox.AutoSize = false;
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Size = new System.Drawing.Size(2, 34);
            this.BordenLbl.BackColor = errColor;
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Visible = false;
            this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            // 
            // BSJCRightBtnPictureBox
            // 
            this.BSJCRightBtnPictureBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            this.BSJCRightBtnPictureBox.Location = new System.Drawing.Point(14, 11);
            this.BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
            this.BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCRightBtnPictureBox.BackgroundImage = Resources.TreeErrBtn;
            this.BSJCRightBtnPictureBox.Images = null;
            this.BSJCRightBtnPictureBox.AutoSize = false;
            this.Load += new System.EventHandler(this.BSJCTreeChildRightViewNodeTemplate_Load);
            this.Controls.Add(this.BSJCRightBtnPictureBox);
            this.Controls.Add(this.BSJCTLinePictureBox);
            this.Controls.Add(this.BSJCVLineDownPictureBox);
            this.Controls.Add(this.BSJCRightLbl);
            this.Controls.Add(this.BSJCLinePBox);
            this.Controls.Add(this.BordenLbl);
            ((DuiBaseControl)this).MouseClick += new EventHandler<DuiMouseEventArgs>(BSJCTViewNodeErrTemplate_MouseClick);
            this.Size = new System.Drawing.Size(200, 34);
        }

        private void BSJCTreeChildRightViewNodeTemplate_Load(object sender, EventArgs e)
        {
            DSkinTreeViewNodeTemplate template = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode parentNode = (DSkinTreeViewNode)((DSkinTreeViewNode)template.Node).ParentNode;
            DSkinTreeViewNode node = (DSkinTreeViewNode)this.Node;
            // Only the text label takes the node's name; the side bar keeps the name "BordenLbl",
            // which the click handler relies on to find it.
            BSJCRightLbl.Text = node.Text;
            BSJCRightLbl.Name = node.Name;
            // Nodes whose text contains "_WJ" hide the lower connector line.
            if (node.Text.Contains("_WJ"))
            {
                this.BSJCLinePBox.Visible = false;
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so errColor is already set when
        /// InitializeComponent assigns it to the label's ForeColor and the side bar's BackColor.
        /// </summary>
        Color errColor = Color.FromArgb(240, 47, 102);
        Color rightColor = Color.FromArgb(61, 146, 245);
        /// <summary>
        /// errBackColor is the pale tint for the whole selected row; errColor colours its side bar.
        /// </summary>
        Color errBackColor = Color.FromArgb(255, 247, 249);
        Color rightBackColor = Color.FromArgb(244, 248, 255);
        /// <summary>
        /// 左侧节点点击时设置选中项样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate nodeTemplate = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode ViewNode = (DSkinTreeViewNode)nodeTemplate.Node;
            DSkinTreeViewNode parentNode = (DSkinTreeViewNode)ViewNode.ParentNode;
            // This assumes a three-level layout (tree, group, item), so the clicked node's
            // grandparent is cast to the tree itself; a node at any other depth makes this cast
            // fail.
            DSkinTreeView tree = (DSkinTreeView)parentNode.ParentNode;
            foreach (DSkinTreeViewNode group in tree.Nodes)
            {
                foreach (DSkinTreeViewNode item in group.Nodes)
                {
                    // Items are matched by Text, not by reference, so every item sharing the
                    // clicked item's text counts as selected and is not reset.
                    if (ViewNode.Text == item.Text)
                    {
                        JudgeCheckItem();
                    }
                    else
                    {
                        // Controls[0] is assumed to be the item's node template; an item without a
                        // template control throws here.
                        item.Item.Controls[0].BackColor = Color.White;//将其他子项背景色恢复为默认白色
                        // The reset goes through the item's template controls and hides only the
                        // side bar, leaving connector lines and icons untouched.
                        var templateNode = (DSkinTreeViewNodeTemplate)item.Item.Controls[0];//获取子项的节点模板
                        foreach (var c in templateNode.Controls)
                        {
                            DuiLabel label = c as DuiLabel;
                            if (label == null)
                            {
                                continue;
                            }
                            // Only the side bar, named "BordenLbl" in every row template, is hidden.
                            if (label.Name != "BordenLbl")
                            {
                                continue;
                            }
                            label.Visible = false;
                        }
                    }
                }
            }
        }

        private void JudgeCheckItem()
        {
            // Styles this template's own controls, not the matched item, so several items with the
            // same text just repeat the same result.
            BordenLbl.Visible = true;
            // The label's ForeColor is only ever set to errColor here, so this branch is taken for
            // every node from this template; the blue branch is for a label recoloured elsewhere.
            if (BSJCRightLbl.ForeColor == errColor)
            {
                BordenLbl.BackColor = errColor;
                this.BackColor = errBackColor;
            }
            else
            {
                BordenLbl.BackColor = rightColor;
                this.BackColor = rightBackColor;
            }
        }
    }
}
