/*
 * Renders one leaf row of a two-level tree view: a dot, upper and lower connector lines, a text
 * label and a hidden highlight bar. On load it copies the node's text into the label and, unless
 * the global technical-check flag is set, hides the lower line for one particular step title. A
 * click walks every row of every group, highlighting the clicked row and resetting the others.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using Alvorio.QB.QingBiaoModel;
using System.Drawing;

namespace TalmeLia.QingBiao.Control.Template
{
    public partial class BSJCTViewNodePointDarkTemplate : DSkinTreeViewNodeTemplate
    {
        public BSJCTViewNodePointDarkTemplate()
        {
            InitializeComponent();
        }
        public BSJCTViewNodePointDarkTemplate(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        void TreeChildNormalViewNodeTemplate_Load(object sender, EventArgs e)
        {

            NormalLbl.Text = Node.Text;
            // With the technical-check flag set, every step keeps its lower line.
            if (GlobalQingBiao.gPro.IsTecCheck)
            {
                return;
            }
            if (Node.Text != "第7步：编制信用标准配置")
            {
                return;
            }
            // No connector is drawn below this step.
            DownLinePBox.Visible = false;

        }

        void BSJCTViewNodePointTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate node = sender as DSkinTreeViewNodeTemplate;
            // The casts require the clicked node to sit under a group node whose parent is the
            // tree itself; any other nesting throws.
            var current = (DSkinTreeViewNode)node.Node;
            var parent = (DSkinTreeViewNode)current.ParentNode;
            var tree = (DSkinTreeView)parent.ParentNode;
            foreach (DSkinTreeViewNode group in tree.Nodes)
            {
                foreach (DSkinTreeViewNode row in group.Nodes)
                {
                        // 如果是当前点击的节点
                        if (current.Text == row.Text)
                        {
                            // Rows are matched by text, so another row with the same text is
                            // skipped rather than reset, while only this template gets
                            // highlighted.
                            BordenLbl.Visible = true;
                            BackColor = Color.FromArgb(244, 248, 255);
                        }
                        else
                        {
                            // Each row's item is expected to hold its template as its first
                            // control, whose background returns to white.
                            row.Item.Controls[0].BackColor = Color.White;
                            var template = (DSkinTreeViewNodeTemplate)row.Item.Controls[0];
                            foreach (var control in template.Controls)
                            {
                                if (control is DuiLabel)
                                {
                                    // Only labels named "DragableBorderLabel" or "BordenLbl" are
                                    // hidden on the other steps. This template's highlight bar is
                                    // named BordenLbl, so a highlight shown on another step is
                                    // hidden as well.
                                    if (((DuiLabel)control).Name != "DragableBorderLabel" && ((DuiLabel)control).Name != "BordenLbl")
                                    {
                                        continue;
                                    }
                                    ((DuiLabel)control).Visible = false;
                                }
                            }
                        }
                }
            }
        }
    }
}
