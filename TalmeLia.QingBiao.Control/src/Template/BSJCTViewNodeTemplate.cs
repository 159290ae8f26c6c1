/*
 * Renders one leaf row of a DSkin tree view as a status item: connector lines, a status icon, the
 * node's text and a hidden left border stripe. When the row loads, it reads the node's integer Tag
 * to choose error or correct styling. It also highlights itself if it is its group's first child.
 * Clicking a row scans every group in the tree, highlights the clicked row through JudgeCheckItem
 * and resets all other rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using System.Runtime.CompilerServices;

namespace TalmeLia.QingBiao.Control.Template
{
    public class BSJCTViewNodeTemplate : DSkin.Controls.DSkinTreeViewNodeTemplate
    {
        /// <summary>
        /// The label's fore colour doubles as the row's state, so errColor must stay distinct from
        /// rightColor for JudgeCheckItem to tell them apart.
        /// </summary>
        private Color rightColor;
        private Color errColor;
        private Color errBackColor;
        private Color rightBackColor;

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BSJCTViewNodeTemplate()
        {
            // The designer already gives the label the same red as errColor, so a row whose Tag is
            // neither 1 nor 2 still styles as an error row.
            InitializeComponent(); rightColor = Color.FromArgb(61, 146, 245);
            errColor = Color.FromArgb(240, 47, 102); errBackColor = Color.FromArgb(255, 247, 249);
            rightBackColor = Color.FromArgb(244, 248, 255);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BSJCTViewNodeTemplate(IContainer container)
        {
            container.Add(this);

            InitializeComponent(); rightColor = Color.FromArgb(61, 146, 245);
            errColor = Color.FromArgb(240, 47, 102); errBackColor = Color.FromArgb(255, 247, 249);
            rightBackColor = Color.FromArgb(244, 248, 255);
        }
        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// BordenLbl starts hidden, and its Name must stay "BordenLbl" because the click handler
        /// finds other rows' stripes by that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeTemplate));
            this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
            this.BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            // 
            // BSJCTLinePictureBox
            // 
            this.BSJCTLinePictureBox.AutoSize = false;
            this.BSJCTLinePictureBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCTLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine;
            this.BSJCTLinePictureBox.Images = new System.Drawing.Image[] { global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine };
            this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            this.BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
            this.BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
            this.BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCVLineDownPictureBox
            // 
            this.BSJCVLineDownPictureBox.AutoSize = false;
            this.BSJCVLineDownPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.BSJCVLineDownPictureBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCVLineDownPictureBox.Images = null;
            this.BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
            this.BSJCVLineDownPictureBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCVLineDownPictureBox.Location = new System.Drawing.Point(21, 0);
            this.BSJCVLineDownPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCRightLbl
            // 
            this.BSJCRightLbl.AutoSize = true;
            this.BSJCRightLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BSJCRightLbl.DesignModeCanResize = false;
            this.BSJCRightLbl.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.BSJCRightLbl.ForeColor = System.Drawing.Color.FromArgb(240, 47, 102);
            this.BSJCRightLbl.Name = "BSJCRightLbl";
            this.BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
            this.BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
            this.BSJCRightLbl.Text = null;
            // 
            // BSJCLinePBox
            // 
            this.BSJCLinePBox.AutoSize = false;
            this.BSJCLinePBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BSJCLinePBox.Image")));
            this.BSJCLinePBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCLinePBox.Images = null;
            this.BSJCLinePBox.Name = "BSJCLinePBox";
            this.BSJCLinePBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCLinePBox.Location = new System.Drawing.Point(21, 23);
            this.BSJCLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(240, 47, 102);
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 34);
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Visible = false;
            // 
            // BSJCRightBtnPictureBox
            // 
            this.BSJCRightBtnPictureBox.AutoSize = false;
            this.BSJCRightBtnPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.TreeErrBtn;
            this.BSJCRightBtnPictureBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCRightBtnPictureBox.Images = null;
            this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            this.BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
            this.BSJCRightBtnPictureBox.Location = new System.Drawing.Point(14, 11);
            this.BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCTViewNodeTemplate
            // 
            this.Size = new System.Drawing.Size(200, 34);
            this.Controls.Add(this.BSJCRightBtnPictureBox);
            this.Controls.Add(this.BSJCTLinePictureBox);
            this.Controls.Add(this.BSJCVLineDownPictureBox);
            this.Controls.Add(this.BSJCRightLbl);
            this.Controls.Add(this.BSJCLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.AutoOffset = false;
            this.MouseClick += new EventHandler<DuiMouseEventArgs>(BSJCTViewNodeErrTemplate_MouseClick);
            this.Load += new EventHandler(BSJCTreeChildRightViewNodeTemplate_Load);
        }

        private DSkin.DirectUI.DuiPictureBox BSJCTLinePictureBox;
        private DSkin.DirectUI.DuiPictureBox BSJCVLineDownPictureBox;
        private DSkin.DirectUI.DuiLabel BSJCRightLbl;
        private DSkin.DirectUI.DuiPictureBox BSJCLinePBox;
        private DSkin.DirectUI.DuiLabel BordenLbl;
        private DSkin.DirectUI.DuiPictureBox BSJCRightBtnPictureBox;

        #endregion

        #region 改变右侧的状态
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BSJCTreeChildRightViewNodeTemplate_Load(object sender, EventArgs e)
        {
            DSkin.Controls.DSkinTreeViewNodeTemplate testNode = sender as DSkin.Controls.DSkinTreeViewNodeTemplate;

            DSkin.Controls.DSkinTreeViewNode parentNode = testNode.Node.ParentNode as DSkin.Controls.DSkinTreeViewNode;

            BSJCRightLbl.Text = testNode.Node.Text;
            // This replaces the label's designer name with the node's Name; only BordenLbl is
            // looked up by name.
            BSJCRightLbl.Name = testNode.Node.Name;
            // Tag must hold a boxed int: 1 selects the error icon and colour, 2 the correct ones,
            // and any other number keeps the designer's red look.
            if ((int)testNode.Node.Tag == 1)
            {
                BSJCRightBtnPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.TreeErrBtn;
                BSJCRightLbl.ForeColor = errColor;
            }
            else if ((int)testNode.Node.Tag == 2)
            {
                BSJCRightBtnPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.TreeRightBtn;
                BSJCRightLbl.ForeColor = rightColor;
            }

            // The first child is matched by text, so a later sibling with the same text as the
            // first child is highlighted too.
            if (testNode.Node.Text != parentNode.Nodes[0].Text)
            {
                BordenLbl.Visible = false;
            }
            else
            {
                JudgeCheckItem();
            }

        }
        #endregion

        #region 改变状态
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkin.Controls.DSkinTreeViewNodeTemplate testNode = sender as DSkin.Controls.DSkinTreeViewNodeTemplate;
            DSkin.Controls.DSkinTreeViewNode currentNode = testNode.Node as DSkin.Controls.DSkinTreeViewNode;
            DSkin.Controls.DSkinTreeViewNode parentNode = currentNode.ParentNode as DSkin.Controls.DSkinTreeViewNode;
            // This expects a two-level tree, where the clicked row's parent is a group node whose
            // parent is the tree view itself.
            DSkin.Controls.DSkinTreeView topNode = parentNode.ParentNode as DSkin.Controls.DSkinTreeView;


            foreach (DSkin.Controls.DSkinTreeViewNode groupNode in topNode.Nodes)
            {
                foreach (DSkin.Controls.DSkinTreeViewNode childNode in groupNode.Nodes)
                {
                    // Each match highlights this template rather than childNode, so rows elsewhere
                    // that share the clicked text are left unreset.
                    if (currentNode.Text == childNode.Text)
                    {
                        //当前选中节点 
                        JudgeCheckItem();
                    }
                    else
                    {
                        //其他节点重置
                        childNode.Item.Controls[0].BackColor = Color.White;
                        // Each row's template is taken as the first control of its item.
                        DSkin.Controls.DSkinTreeViewNodeTemplate childTemplate = (DSkin.Controls.DSkinTreeViewNodeTemplate)childNode.Item.Controls[0];
                        foreach (object childControl in childTemplate.Controls)
                        {
                            DuiLabel label = childControl as DuiLabel;
                            if (label != null && label.Name == "BordenLbl")
                            {
                                label.Visible = false;
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region 判断选中状态
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void JudgeCheckItem()
        {

            this.BordenLbl.Visible = true;

            // For example, Tag 1 leaves the label errColor, giving a red stripe on pale pink; Tag
            // 2 gives blue on pale blue.
            if (this.BSJCRightLbl.ForeColor == errColor)
            {
                this.BordenLbl.BackColor = errColor;
                this.BackColor = errBackColor;
            }
            else
            {
                this.BordenLbl.BackColor = rightColor;
                this.BackColor = rightBackColor;
            }
        }
        #endregion

    }

}
