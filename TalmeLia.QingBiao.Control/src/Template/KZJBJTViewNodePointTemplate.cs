/*
 * Renders one node of a DSkin tree view as a caption label with a small bullet between an upper
 * and a lower vertical connector, plus a narrow coloured bar at the left edge. When a node loads,
 * its label gets the node's text, and its position among the tree's nodes decides the highlight
 * and which connectors stay visible. A click highlights this node, then walks every sibling
 * through its Item control to reset its background and hide its bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalmeLia.QingBiao.Control.Properties;

namespace TalmeLia.QingBiao.Control.Template
{
    public class KZJBJTViewNodePointTemplate : DSkinTreeViewNodeTemplate
    {
        /// <summary>
        /// Bullet drawn between the two connector segments.
        /// </summary>
        private DuiPictureBox NormalPictureBoxBtn;
        /// <summary>
        /// The upper and lower connectors sit at x 21, the bullet's centre (16 plus half of its 10
        /// pixel width). The upper one is hidden on the first node and the lower one on the last.
        /// </summary>
        private DuiPictureBox UpLinePBox;
        private DuiPictureBox DownLinePBox;
        /// <summary>
        /// This is the highlight bar, 2 by 27 pixels. The click handler finds it in other nodes'
        /// templates by the Name "BordenLbl", so renaming it stops those nodes from being
        /// unhighlighted.
        /// </summary>
        private DuiLabel BordenLbl;
        private DuiLabel NormalLbl;

        public KZJBJTViewNodePointTemplate()
        {
            InitializeComponent();
        }

        public KZJBJTViewNodePointTemplate(System.ComponentModel.IContainer container)
        {
            // The template is registered with the container before its child controls are built.
            container.Add(this);
            InitializeComponent();
        }


        private void InitializeComponent()
        {
            NormalPictureBoxBtn = new DuiPictureBox();
            UpLinePBox = new DuiPictureBox();
            NormalLbl = new DuiLabel();
            DownLinePBox = new DuiPictureBox();
            BordenLbl = new DuiLabel();
            // 
            // NormalPictureBoxBtn
            // 
            NormalPictureBoxBtn.AutoSize = false;
            NormalPictureBoxBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            NormalPictureBoxBtn.Image = Resources.NormalBtn;
            NormalPictureBoxBtn.Images = new Image[] {Resources.NormalBtn};
            NormalPictureBoxBtn.Location = new Point(16, 8);
            NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            NormalPictureBoxBtn.Size = new Size(10, 10);
            NormalPictureBoxBtn.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // UpLinePBox
            // 
            UpLinePBox.AutoSize = false;
            UpLinePBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            UpLinePBox.Image = Resources.VerticalLine;
            UpLinePBox.Images = new Image[] {Resources.VerticalLine,};
            UpLinePBox.Location = new Point(21, 0);
            UpLinePBox.Name = "UpLinePBox";
            UpLinePBox.Size = new Size(1, 7);
            UpLinePBox.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // NormalLbl
            // 
            NormalLbl.AutoSize = true;
            NormalLbl.DesignModeCanResize = false;
            NormalLbl.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            NormalLbl.ForeColor = Color.FromArgb(51, 51, 51);
            NormalLbl.Location = new Point(39, 4);
            NormalLbl.Name = "NormalLbl";
            NormalLbl.Size = new Size(99, 24);
            NormalLbl.Cursor = Cursors.Hand;
            NormalLbl.Text = "";
            // 
            // DownLinePBox
            // 
            DownLinePBox.AutoSize = false;
            DownLinePBox.BackgroundImage = Resources.VerticalLine;
            DownLinePBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            DownLinePBox.Images = null;
            DownLinePBox.Location = new Point(21, 19);
            DownLinePBox.Name = "DownLinePBox";
            DownLinePBox.Size = new Size(1, 10);
            DownLinePBox.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // BordenLbl
            // 
            BordenLbl.AutoSize = true;
            BordenLbl.BackColor = Color.FromArgb(61, 146, 245);
            BordenLbl.DesignModeCanResize = false;
            BordenLbl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            BordenLbl.Location = new Point(0, 0);
            BordenLbl.Name = "BordenLbl";
            BordenLbl.Size = new Size(2, 27);
            // 
            // KZJBJTViewNodePointTemplate
            // 
            AutoOffset = false;
            Controls.Add(NormalPictureBoxBtn);
            Controls.Add(UpLinePBox);
            Controls.Add(NormalLbl);
            Controls.Add(DownLinePBox);
            Controls.Add(BordenLbl);
            
            Size = new Size(175, 26);
            MouseClick += BSJCTViewNodePointTemplate_MouseClick;
            Load += TreeChildNormalViewNodeTemplate_Load;
        }

        private void TreeChildNormalViewNodeTemplate_Load(object sender, EventArgs e)
        {
            var templateTag = sender as DSkinTreeViewNodeTemplate;
            // The node's ParentNode is cast straight to the tree, so this template assumes
            // top-level nodes; a null or different parent throws here.
            var dskinTreeView = (DSkinTreeView) templateTag.Node.ParentNode;
            // The caption is cast straight to string, so a node whose Text holds another type
            // throws here.
            NormalLbl.Text = (string) Node.Text;
            BordenLbl.Visible = false;
            // Nodes are matched by caption, not identity, so any node whose text equals the first
            // node's caption also starts highlighted and loses its upper connector.
            if ((string) Node.Text == (string) dskinTreeView.Nodes[0].Text)
            {
                UpLinePBox.Visible = false;
                BordenLbl.Visible = true;
                BackColor = Color.FromArgb(244, 248, 255);
            }
            // A single-node tree satisfies both checks, leaving the bullet with no connector
            // lines.
            if ((string) Node.Text == (string) dskinTreeView.Nodes[dskinTreeView.Nodes.Count - 1].Text)
            {
                DownLinePBox.Visible = false;
            }
        }

        private void BSJCTViewNodePointTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            var templateNode = sender as DSkinTreeViewNodeTemplate;
            var t = (DSkinTreeViewNode) templateNode.Node;
            DSkinTreeView ds = (DSkinTreeView) t.ParentNode;
            // Every other node's template is reached through its Item's first child control, so
            // each node must already have a loaded template.
            foreach (DSkinTreeViewNode n in ds.Nodes)
            {
                // Caption equality decides the clicked node; duplicate captions are all treated as
                // clicked.
                if ((string) t.Text == (string) n.Text)
                {
                    BordenLbl.Visible = true;
                    BackColor = Color.FromArgb(244, 248, 255);
                }
                else
                {
                    ((DuiBaseControl) ((DuiBaseControl) n.Item).Controls[0]).BackColor = Color.White;
                    // Controls[0] of each node's Item is assumed to be that node's template.
                    var itemTemplate = (DSkinTreeViewNodeTemplate) ((DuiBaseControl) n.Item).Controls[0];
                    foreach (object control in itemTemplate.Controls)
                    {
                        DuiLabel dl = control as DuiLabel;
                        if (dl != null)
                        {
                            // Only the label named BordenLbl is hidden, so NormalLbl keeps its
                            // text and visibility.
                            if (dl.Name != "BordenLbl")
                            {
                                continue;
                            }
                            dl.Visible = false;
                        }
                    }
                }
            }
        }
    }
}
