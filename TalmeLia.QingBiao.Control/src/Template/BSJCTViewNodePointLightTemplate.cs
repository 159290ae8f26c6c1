/*
 * Draws one row of a DSkin tree view: a small button image, vertical connector lines above and
 * below it, a text label and a thin blue bar on the left edge. On load, the label takes the node's
 * text. On click, the handler walks every child of every top-level group in the tree. The clicked
 * row keeps its bar and light-blue background, and each other row turns white and hides its bar.
 * Rows reach one another only through the node hierarchy and the bar label's Name.
 */
using DSkin.DirectUI;
using Alvorio.QB.QingBiaoModel;
using TalmeLia.QingBiao.Control.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Template
{
    public class BSJCTViewNodePointLightTemplate : DSkin.Controls.DSkinTreeViewNodeTemplate
    {
        private DSkin.DirectUI.DuiPictureBox NormalPictureBoxBtn;
        private DSkin.DirectUI.DuiPictureBox NormalLinePictureBox;
        private DuiPictureBox DownLinePBox;
        private DSkin.DirectUI.DuiLabel BordenLbl;
        private DSkin.DirectUI.DuiLabel NormalLbl;

        public BSJCTViewNodePointLightTemplate()
        {
            InitializeComponent();
        }
        public BSJCTViewNodePointLightTemplate(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.NormalPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            this.NormalLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.NormalLbl = new DSkin.DirectUI.DuiLabel();
            this.DownLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // NormalPictureBoxBtn
            // 
            this.NormalPictureBoxBtn.AutoSize = false;
            this.NormalPictureBoxBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalPictureBoxBtn.Image = Resources.NormalBtn;
            this.NormalPictureBoxBtn.Images = new System.Drawing.Image[] {
                ((System.Drawing.Image)(Resources.NormalBtn))};
            this.NormalPictureBoxBtn.Location = new System.Drawing.Point(16, 14);
            this.NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            this.NormalPictureBoxBtn.Size = new System.Drawing.Size(10, 10);
            this.NormalPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // NormalLinePictureBox
            // 
            this.NormalLinePictureBox.AutoSize = false;
            this.NormalLinePictureBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalLinePictureBox.Image = Resources.VerticalLine;
            this.NormalLinePictureBox.Images = new System.Drawing.Image[] {
                ((System.Drawing.Image)(Resources.VerticalLine))};
            this.NormalLinePictureBox.Location = new System.Drawing.Point(21, 0);
            this.NormalLinePictureBox.Name = "NormalLinePictureBox";
            this.NormalLinePictureBox.Size = new System.Drawing.Size(1, 14);
            this.NormalLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // NormalLbl
            // 
            this.NormalLbl.AutoSize = true;
            this.NormalLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NormalLbl.DesignModeCanResize = false;
            this.NormalLbl.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.NormalLbl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.NormalLbl.Location = new System.Drawing.Point(39, 9);
            this.NormalLbl.Name = "NormalLbl";
            this.NormalLbl.Size = new System.Drawing.Size(87, 21);
            this.NormalLbl.Text = "编制质疑及回复";
            // 
            // DownLinePBox
            // 
            this.DownLinePBox.AutoSize = false;
            this.DownLinePBox.BackgroundImage = Resources.VerticalLine;
            this.DownLinePBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DownLinePBox.Images = null;
            this.DownLinePBox.Location = new System.Drawing.Point(21, 25);
            this.DownLinePBox.Name = "DownLinePBox";
            this.DownLinePBox.Size = new System.Drawing.Size(1, 14);
            this.DownLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 39);
            // 
            // BSJCTViewNodePointLightTemplate
            // 
            this.AutoOffset = false;
            this.BackColor = System.Drawing.Color.FromArgb(244, 248, 255);
            this.Controls.Add(this.NormalPictureBoxBtn);
            this.Controls.Add(this.NormalLinePictureBox);
            this.Controls.Add(this.NormalLbl);
            this.Controls.Add(this.DownLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(195, 39);
            ((DSkin.DirectUI.DuiBaseControl)this).MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.BSJCTViewNodePointTemplate_MouseClick);
            this.Load += new System.EventHandler(this.TreeChildNormalViewNodeTemplate_Load);
        }
        #endregion

        /// <summary>
        /// The lower connector is hidden only for one specific node text, and never while the
        /// global IsTecCheck flag is set, since that check returns first.
        /// </summary>
        private void TreeChildNormalViewNodeTemplate_Load(object sender, EventArgs e)
        {
            NormalLbl.Text = Node.Text;
            if (GlobalQingBiao.gPro.IsTecCheck)
            {
                return;
            }
            if (Node.Text == "形式审查材料收集")
            {
                DownLinePBox.Visible = false;
            }
        }

        // 鼠标单击事件
        private void BSJCTViewNodePointTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkin.Controls.DSkinTreeViewNodeTemplate treeViewNodeTemplate = sender as DSkin.Controls.DSkinTreeViewNodeTemplate;
            // The casts below assume the clicked node sits under a group node whose own parent is
            // the tree view itself; any other depth makes a cast fail.
            DSkin.Controls.DSkinTreeViewNode currentNode = (DSkin.Controls.DSkinTreeViewNode)treeViewNodeTemplate.Node;
            DSkin.Controls.DSkinTreeViewNode parent = (DSkin.Controls.DSkinTreeViewNode)currentNode.ParentNode;
            DSkin.Controls.DSkinTreeView currentTreeView = (DSkin.Controls.DSkinTreeView)parent.ParentNode;
            foreach (DSkin.Controls.DSkinTreeViewNode groupNode in currentTreeView.Nodes)
            {
                // Rows are matched by Text, so another row with the same text as the clicked one
                // keeps its current styling.
                foreach (DSkin.Controls.DSkinTreeViewNode item in groupNode.Nodes)//设置同辈样式
                {
                    //当前节点
                    if (currentNode.Text == item.Text)
                    {
                        BordenLbl.Visible = true;//左边竖条显示
                        BackColor = Color.FromArgb(244, 248, 255);

                    }
                    else
                    {
                        item.Item.Controls[0].BackColor = Color.White;
                        // Each row's template is taken as the first control of its item.
                        DSkin.Controls.DSkinTreeViewNodeTemplate treeViewNodeTemplate1 = (DSkin.Controls.DSkinTreeViewNodeTemplate)(item.Item.Controls[0]);
                        foreach (object label in treeViewNodeTemplate1.Controls)//遍历同级控件
                        {
                            DSkin.DirectUI.DuiLabel lbl = label as DSkin.DirectUI.DuiLabel;
                            if (lbl != null)//非空
                            {
                                // The bar is found by the Name set in InitializeComponent, so
                                // renaming that label stops other rows' bars from being hidden.
                                if (lbl.Name == "BordenLbl")//左边竖条
                                {
                                    lbl.Visible = false;//设置不显示
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
