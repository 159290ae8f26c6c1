/*
 * Defines a tree-view node template for PFD files that lays out a 215x27 row with a small button
 * image, a vertical line image, a text label and a narrow blue marker bar. On load, the label
 * shows the bound node's text, with its name as a tooltip, and the marker is hidden. A click walks
 * every node of the owning tree and resets each leaf row to white with its marker hidden. It then
 * shows this row's marker and tints this row light blue.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalmeLia.QingBiao.Control.Properties;
using System;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Template
{
    /// <summary>
    /// PFD文件用Template
    /// </summary>
    public class TViewNodePFDTemplate : DSkinTreeViewNodeTemplate
    {
        private DuiPictureBox NormalPictureBoxBtn;
        private DuiPictureBox NormalLinePictureBox;
        private DuiLabel BordenLbl;
        private DuiLabel NormalLbl;

        #region 属性

        #endregion

        #region 构造函数
        public TViewNodePFDTemplate()
        {
            // Win Form 设计器支持所必需的
            InitializeComponent();
        }
        public TViewNodePFDTemplate(System.ComponentModel.IContainer container)
        {
            /// Windows.Forms 类合成设计器支持所必需的
            container.Add(this);

            InitializeComponent();
        }
        #endregion




        private void InitializeComponent()
        {
            #region 实例化模板内的控件变量


            this.NormalPictureBoxBtn = new DuiPictureBox();
            this.NormalLinePictureBox = new DuiPictureBox();
            this.BordenLbl = new DuiLabel();
            this.NormalLbl = new DuiLabel();

            #endregion

            #region 模板内控件的初始化

            #region NormalPictureBox
            // NormalPictureBox


            this.NormalPictureBoxBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalPictureBoxBtn.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
            this.NormalPictureBoxBtn.Images = new System.Drawing.Image[] {
            global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn};

            this.NormalPictureBoxBtn.Location = new System.Drawing.Point(61, 15);
            this.NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            this.NormalPictureBoxBtn.Size = new System.Drawing.Size(10, 10);
            this.NormalPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.NormalPictureBoxBtn.AutoSize = false;
            #endregion

            #region NormalLinePictureBox
            // NormalLinePictureBox


            this.NormalLinePictureBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

            this.NormalLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.NormalLinePictureBox.Images = new System.Drawing.Image[] {
            global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine};
            this.NormalLinePictureBox.Location = new System.Drawing.Point(66, 0);
            this.NormalLinePictureBox.Name = "NormalLinePictureBox";
            this.NormalLinePictureBox.Size = new System.Drawing.Size(1, 15);
            this.NormalLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.NormalLinePictureBox.AutoSize = false;
            #endregion

            #region BordenLbl
            // BordenLbl

            this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.BordenLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 27);
            this.BordenLbl.AutoSize = true;

            #endregion

            #region NormalLbl
            // NormalLbl
            this.NormalLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NormalLbl.DesignModeCanResize = false;
            this.NormalLbl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.NormalLbl.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.NormalLbl.Location = new System.Drawing.Point(87, 9);
            this.NormalLbl.Name = "NormalLbl";
            this.NormalLbl.Size = new System.Drawing.Size(87, 21);
            this.NormalLbl.Text = "";
            this.NormalLbl.AutoSize = true;

            #endregion

            #region 模板
            // TViewNodePFDTemplate
            this.AutoOffset = false;
            this.Controls.Add(this.NormalPictureBoxBtn);
            this.Controls.Add(this.NormalLinePictureBox);
            this.Controls.Add(this.NormalLbl);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(215, 27);         
            this.MouseClick += new System.EventHandler<DuiMouseEventArgs>(this.TViewNodePFDTemplate_MouseClick);

            this.Load += new System.EventHandler(this.TViewNodePFDTemplate_Load);           
            #endregion

            #endregion
        }

        #region Load
        /// <summary>
        /// 加载文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TViewNodePFDTemplate_Load(object sender, EventArgs e)
        {
            // Node must already be bound when Load fires, since its Text and Name are read
            // directly.
            NormalLbl.Text = Node.Text;
            NormalLbl.ToolTip = Node.Name;
            this.BordenLbl.Visible = false;
        }
        #endregion

        #region MouseClick
        /// <summary>
        /// 选中切换样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TViewNodePFDTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // The tree is reached through the sender's node, so sender must be a node template or
            // the next line throws.
            DSkinTreeViewNodeTemplate mark = sender as DSkinTreeViewNodeTemplate;
            var sd = mark.Node.TreeView;
            // Resetting runs before this row is highlighted; in the reverse order the clicked leaf
            // would be set back to white.
            foreach (DSkinTreeViewNode node in sd.Nodes) InitTreeView(node);
            this.BordenLbl.Visible = true;
            this.BackColor = System.Drawing.Color.FromArgb(244, 248, 255);
        }
        #endregion

        #region  设置树显示
        private void InitTreeView(DSkinTreeViewNode node)
        {
            // Only leaves are restyled: parents are recursed into and then left, so their rows
            // keep their colour.
            if (node.Nodes.Count > 0)
            {
                foreach (DSkinTreeViewNode sas in node.Nodes)
                    {
                        InitTreeView(sas);
                    }
                return;
            }
            node.Item.Controls[0].BackColor = System.Drawing.Color.White;
            // Each leaf item's first control is taken to be its template; the cast throws if it is
            // not.
            DSkinTreeViewNodeTemplate firstTT = (DSkinTreeViewNodeTemplate)node.Item.Controls[0];
            foreach (object n in firstTT.Controls)
            {
                DuiLabel lbl = n as DuiLabel;
                if (lbl != null)
                {
                    // The marker is found by its Name string, so that string must match the one
                    // set in InitializeComponent.
                    if(lbl.Name=="BordenLbl")
                    {
                        lbl.Visible = false;
                    }
                   
                };
            }
        }
        #endregion
    }




}
