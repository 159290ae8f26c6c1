/*
 * Draws one row of a two-level tree view: connector images, a result label showing the node's
 * text, and a hidden 2-pixel side bar. Load copies the node's Text and Name onto the label and
 * hides the lower connector for total rows. A click walks every second-level row of the owning
 * tree. The clicked row is highlighted through JudgeCheckItem, in red tones if its label colour
 * equals the error colour and in blue tones otherwise. Rows with different text get a white
 * background and a hidden side bar.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Template
{
    /// <summary>
    /// Row template for a second-level node: connector lines, a result label, and a 2-pixel side
    /// bar shown when the row is selected.
    /// </summary>
    public class BSJCTViewNodeRightDarkTemplate : DSkinTreeViewNodeTemplate
    {
        /// <summary>
        /// rightColor is the label's designer ForeColor and errColor is the side bar's designer
        /// BackColor. JudgeCheckItem compares the label colour against errColor to choose between
        /// the two colour pairs.
        /// </summary>
        Color rightColor = Color.FromArgb(61, 146, 245);
        Color errColor = Color.FromArgb(240, 47, 102);
        Color errBackColor = Color.FromArgb(255, 247, 249);
        Color rightBackColor = Color.FromArgb(244, 248, 255);
        public BSJCTViewNodeRightDarkTemplate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adding the template to the container ties its disposal to that container.
        /// </summary>
        public BSJCTViewNodeRightDarkTemplate(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Layout in a 34-pixel row: the upper vertical line covers y 0–11 at x 21. The 12×12
        /// button at (15,11) fills y 11–23. The lower line at (21,23) runs to y 34. The horizontal
        /// line at y 18 spans x 27–37, ending just before the label at x 39.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeRightDarkTemplate));
            this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
            this.BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // BSJCRightBtnPictureBox
            // 
            this.BSJCRightBtnPictureBox.AutoSize = false;
            this.BSJCRightBtnPictureBox.BackgroundImage = TalmeLia.QingBiao.Control.Properties.Resources.TreeRightBtn;
            this.BSJCRightBtnPictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCRightBtnPictureBox.Images = null;
            this.BSJCRightBtnPictureBox.Location = new System.Drawing.Point(15, 11);
            this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            this.BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
            this.BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCTLinePictureBox
            // 
            this.BSJCTLinePictureBox.AutoSize = false;
            this.BSJCTLinePictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCTLinePictureBox.Image = TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine;
            this.BSJCTLinePictureBox.Images = new System.Drawing.Image[] {
            TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine};
            this.BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
            this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            this.BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
            this.BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCVLineDownPictureBox
            // 
            this.BSJCVLineDownPictureBox.AutoSize = false;
            this.BSJCVLineDownPictureBox.BackgroundImage = TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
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
            this.BSJCRightLbl.ForeColor = Color.FromArgb(61, 146, 245);
            this.BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
            this.BSJCRightLbl.Name = "BSJCRightLbl";
            this.BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
            this.BSJCRightLbl.Text = "符合";
            // 
            // BSJCLinePBox
            // 
            this.BSJCLinePBox.AutoSize = false;
            this.BSJCLinePBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BSJCLinePBox.Image")));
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
            this.BordenLbl.BackColor = Color.FromArgb(240, 47, 102);
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 34);
            this.BordenLbl.Visible = false;
            // 
            // BSJCTViewNodeRightDarkTemplate
            // 
            this.AutoOffset = false;
            this.Controls.Add(this.BSJCRightBtnPictureBox);
            this.Controls.Add(this.BSJCTLinePictureBox);
            this.Controls.Add(this.BSJCVLineDownPictureBox);
            this.Controls.Add(this.BSJCRightLbl);
            this.Controls.Add(this.BSJCLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(200, 34);
            this.MouseClick += BSJCTViewNodeErrTemplate_MouseClick;
            this.Load += new System.EventHandler(this.BSJCTreeChildRightViewNodeTemplate_Load);
        }

        #region 变量
        DuiPictureBox BSJCTLinePictureBox;
        DuiPictureBox BSJCVLineDownPictureBox;
        DuiLabel BSJCRightLbl;
        DuiPictureBox BSJCLinePBox;
        DuiLabel BordenLbl;
        DuiPictureBox BSJCRightBtnPictureBox;
        #endregion

        #region 方法
        private void BSJCTreeChildRightViewNodeTemplate_Load(object sender, EventArgs e)
        {

            DSkinTreeViewNodeTemplate myTempate = sender as DSkinTreeViewNodeTemplate;
            var da = (DSkinTreeViewNode)(myTempate.Node as DSkinTreeViewNode).ParentNode;

            // Load runs once per row template, so each row's label mirrors its own node.
            BSJCRightLbl.Text = (this.Node as DSkinTreeViewNode).Text;
            BSJCRightLbl.Name = (this.Node as DSkinTreeViewNode).Name;

            // Total rows drop the lower connector.
            if ((this.Node as DSkinTreeViewNode).Text.Contains("合计"))
            {
                BSJCLinePBox.Visible = false;
            }
        }

        private void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            var oo = sender as DSkinTreeViewNodeTemplate;
            var kkOne = oo.Node as DSkinTreeViewNode;
            var parenitemOne = kkOne.ParentNode as DSkinTreeViewNode;
            // This assumes a two-level tree, where the clicked row's parent sits directly in the
            // tree view and only those parents' children are visited.
            var CurrentOne = parenitemOne.ParentNode as DSkinTreeView;

            foreach (DSkinTreeViewNode item in CurrentOne.Nodes)
            {
                foreach (DSkinTreeViewNode child in item.Nodes)
                {
                    // Rows are matched by Text, so every row with the same text as the clicked one
                    // counts as selected.
                    if (kkOne.Text == child.Text)
                    {
                        // This styles the clicked template, not the matched child's. If several
                        // rows match, it runs repeatedly with the same result.
                        this.JudgeCheckItem();
                    }
                    else
                    {
                        // Each child row's first control is taken to be its template.
                        child.Item.Controls[0].BackColor = Color.White;
                        DSkinTreeViewNodeTemplate yy = (child.Item.Controls[0] as DSkinTreeViewNodeTemplate);
                        foreach (var oTemplate in yy.Controls)
                        {
                            if (oTemplate is DuiLabel oLabel)
                            {
                                // The side bar keeps its designer Name, unlike the result label
                                // that Load renames.
                                if (oLabel.Name == "BordenLbl")
                                {
                                    oLabel.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 是否显示对勾图片及文字颜色
        /// </summary>
        private void JudgeCheckItem()
        {
            // The side bar starts hidden and only shows once the row is selected.
            this.BordenLbl.Visible = true;

            // The label's colour decides whether the row is an error row; Color equality compares
            // the ARGB value and how the colour was created.
            if (BSJCRightLbl.ForeColor == errColor)
            {
                // Returning here keeps the blue styling below from overwriting the error styling.
                this.BordenLbl.BackColor = errColor;
                this.BackColor = errBackColor;
                return;
            }

            this.BordenLbl.BackColor = rightColor;
            this.BackColor = rightBackColor;
        }
        #endregion
    }
}
