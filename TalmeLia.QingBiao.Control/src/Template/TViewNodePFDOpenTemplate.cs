/*
 * A tree-view node template with a toggle button and a label: clicking the button collapses or
 * expands the bound node, swaps the button image, flips the open flag and repaints the tree. On
 * load, the label shows the node's text, with the node's name as its tooltip.
 */
using System;
using System.Drawing;
using DSkin.Controls;
using System.Windows.Forms;
using TalmeLia.QingBiao.Control.Properties;

namespace TalmeLia.QingBiao.Control.Template
{
    public class TViewNodePFDOpenTemplate : DSkinTreeViewNodeTemplate
    {
        private DSkin.DirectUI.DuiLabel duiLabel1;
        private DSkin.DirectUI.DuiPictureBox TreeViewPictureBoxBtn;

        public TViewNodePFDOpenTemplate()
        {
            InitializeComponent();
            isOpen = true;            
        }

        public TViewNodePFDOpenTemplate(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            isOpen = true;
        }

        private void InitializeComponent()
        {
            this.duiLabel1 = new DSkin.DirectUI.DuiLabel();
            this.TreeViewPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            // 
            // duiLabel1 
            // 
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.EffectColor = Color.FromArgb(51, 51, 51);
            this.duiLabel1.Font = new Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.duiLabel1.ForeColor = Color.FromArgb(51, 51, 51);
            this.duiLabel1.Location = new System.Drawing.Point(39, 10);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new System.Drawing.Size(87, 21);
            this.duiLabel1.Text = "测试节点";
            this.duiLabel1.DesignModeCanResize = false;
            // 
            // TreeViewPictureBoxBtn 
            // 
            this.TreeViewPictureBoxBtn.AutoSize = false;
            this.TreeViewPictureBoxBtn.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.treeopenbtn;
            this.TreeViewPictureBoxBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TreeViewPictureBoxBtn.Images = null;
            this.TreeViewPictureBoxBtn.Location = new System.Drawing.Point(14, 13);
            this.TreeViewPictureBoxBtn.Name = "TreeViewPictureBoxBtn";
            this.TreeViewPictureBoxBtn.Size = new System.Drawing.Size(13, 13);
            this.TreeViewPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.TreeViewPictureBoxBtn.MouseClick += new EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(TreeViewPictureBoxBtn_MouseClick);

            // 
            // TViewNodePFDOpenTemplate 
            // 
            this.Controls.Add(this.TreeViewPictureBoxBtn);
            this.Controls.Add(this.duiLabel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Load += new EventHandler(BSJCTreeParentViewNodeTemplate_Load);
            this.Size = new System.Drawing.Size(187, 26);
            
        }

        /// <summary>
        /// Starts true in both constructors to match the treeopenbtn image set in
        /// InitializeComponent; it is never read back from the node itself.
        /// </summary>
        private bool isOpen;

        void TreeViewPictureBoxBtn_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            if (isOpen)
            {
                
                Node.Close();               
                this.TreeViewPictureBoxBtn.BackgroundImage = Resources.treeclosebtn;


            }
            else
            {               
                Node.Open();                
                this.TreeViewPictureBoxBtn.BackgroundImage = Resources.treeopenbtn;
            }
            isOpen =! isOpen;
            // Repaints the whole tree so the hidden or revealed child rows are redrawn.
            Node.TreeView.Invalidate();
            
        }

        private void BSJCTreeParentViewNodeTemplate_Load(object sender, EventArgs e)
        {
            // Replaces the placeholder design-time text once Node is available at load.
            this.duiLabel1.Text = Node.Text;
            this.duiLabel1.ToolTip = Node.Name;
        }

    }
}
