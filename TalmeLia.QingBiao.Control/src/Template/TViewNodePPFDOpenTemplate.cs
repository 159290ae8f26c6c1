/*
 * A DSkin tree-node template showing the node's text beside a toggle button; each click closes or
 * opens the node, swaps the button image, and redraws the tree.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DSkin.DirectUI;
using DSkin;

namespace TalmeLia.QingBiao.Control.Template
{
    public partial class TViewNodePPFDOpenTemplate : DSkin.Controls.DSkinTreeViewNodeTemplate
    {
        public TViewNodePPFDOpenTemplate()
        {
            InitializeComponent();
            // Starts true to match the initial open-button image; the click handler reads it to
            // choose between closing and opening.
            isOpen = true;
        }
        public TViewNodePPFDOpenTemplate(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            isOpen = true;
        }
    }
}
