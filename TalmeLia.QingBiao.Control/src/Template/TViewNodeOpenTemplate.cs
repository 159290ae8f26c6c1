/*
 * Renders a tree-view node as a toggle image and a label. Clicking the image flips isOpen, swaps
 * the open and closed images, opens or closes the bound Node and invalidates its TreeView to
 * repaint. Load copies the Node's text into the label, so Node must be set by then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TalmeLia.QingBiao.Control.Template
{
    public class TViewNodeOpenTemplate : DSkinTreeViewNodeTemplate
    {
        DuiLabel duiLabel1;
        DuiPictureBox TreeViewPictureBoxBtn;
        /// <summary>
        /// Starts true to match the open image that InitializeComponent assigns; the click handler
        /// depends on the two staying paired.
        /// </summary>
        private bool isOpen = true;//默认展开

        public TViewNodeOpenTemplate()
            : base()
        {
            InitializeComponent();
        }

        public TViewNodeOpenTemplate(IContainer container)
            : base()
        {
            container.Add(this);
            isOpen = true;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.duiLabel1 = new DSkin.DirectUI.DuiLabel();
            this.TreeViewPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            // 
            // duiLabel1
            // 
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.Location = new System.Drawing.Point(39, 0);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Size = new System.Drawing.Size(99, 24);
            this.duiLabel1.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.duiLabel1.ForeColor = Color.FromArgb(51,51,51);
            this.duiLabel1.Text = "施工资料报审";
            // 
            // TreeViewPictureBoxBtn
            // 
            this.TreeViewPictureBoxBtn.AutoSize = false;
            this.TreeViewPictureBoxBtn.BackgroundImage =Properties.Resources.treeopenbtn;
            this.TreeViewPictureBoxBtn.Location = new System.Drawing.Point(14, 4);
            this.TreeViewPictureBoxBtn.Name = "pd_treeopenBtn";
            this.TreeViewPictureBoxBtn.Size = new System.Drawing.Size(13, 13);
            this.TreeViewPictureBoxBtn.Font = new System.Drawing.Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.TreeViewPictureBoxBtn.Images = null;
            this.TreeViewPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.TreeViewPictureBoxBtn.MouseClick += new EventHandler<DuiMouseEventArgs>(TreeViewPictureBoxBtn_MouseClick);
            this.Controls.Add(this.TreeViewPictureBoxBtn);
            this.Controls.Add(this.duiLabel1);
            this.Size = new System.Drawing.Size(187, 20);
            this.Load += new System.EventHandler(this.BSJCTreeParentViewNodeTemplate_Load);
        }
        /// <summary>
        /// 展开与缩小
        /// </summary>
        void TreeViewPictureBoxBtn_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (isOpen)
            {
                TreeViewPictureBoxBtn.BackgroundImage = Properties.Resources.treeclosebtn;
                isOpen = false;
                Node.Close();
                this.Node.TreeView.Invalidate();
            }
            else
            {
                TreeViewPictureBoxBtn.BackgroundImage = Properties.Resources.treeopenbtn;
                Node.Open();
                //刷新控件，确保其背景立即显示。 
                this.Node.TreeView.Invalidate();
                isOpen = true;
            }

        }

        private void BSJCTreeParentViewNodeTemplate_Load(object sender, EventArgs e)
        {
            // Overwrites the fixed placeholder text set in InitializeComponent.
            this.duiLabel1.Text = this.Node.Text;
        }
    }
}
