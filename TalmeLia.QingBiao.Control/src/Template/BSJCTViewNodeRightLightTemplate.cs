/*
 * Draws one leaf row of a two-level DSkin tree: connector-line images, a button image, a text
 * label and a thin left border strip. On load the label takes the bound node's Text and Name. A
 * click walks every top-level group and its children. It restyles this row through JudgeCheckItem
 * and resets rows with different text to a white background with a hidden border strip.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalmeLia.QingBiao.Control.Properties;

namespace TalmeLia.QingBiao.Control.Template {
	public class BSJCTViewNodeRightLightTemplate : DSkinTreeViewNodeTemplate {
		private Color rightColor;
		private Color errColor;
		private Color errBackColor;
		private Color rightBackColor;

		/// <summary>
		/// Both constructors set the same four colors, and rightBackColor matches the BackColor set
		/// in InitializeComponent.
		/// </summary>
		public BSJCTViewNodeRightLightTemplate() {
			InitializeComponent();
			rightColor = Color.FromArgb(61, 146, 245);
			errColor = Color.FromArgb(240, 47, 102);
			errBackColor = Color.FromArgb(255, 247, 249);
			rightBackColor = Color.FromArgb(244, 248, 255);
		}

		public BSJCTViewNodeRightLightTemplate(IContainer container) {
			container.Add(this);
			InitializeComponent();
			rightColor = Color.FromArgb(61, 146, 245);
			errColor = Color.FromArgb(240, 47, 102);
			errBackColor = Color.FromArgb(255, 247, 249);
			rightBackColor = Color.FromArgb(244, 248, 255);
		}

		private void InitializeComponent() {
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeRightLightTemplate));
			this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
			this.BordenLbl = new DSkin.DirectUI.DuiLabel();
			this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
			this.BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
			this.BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
			this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
			// 
			// this
			// 
			this.AutoOffset = false;
			this.BackColor = System.Drawing.Color.FromArgb(244, 248, 255);
			this.Size = new System.Drawing.Size(200, 34);
			this.Load += new System.EventHandler(this.BSJCTreeChildRightViewNodeTemplate_Load);
			// 
			// BSJCVLineDownPictureBox
			// 
			this.BSJCVLineDownPictureBox.BackgroundImage = Resources.VerticalLine;
			this.BSJCVLineDownPictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BSJCVLineDownPictureBox.Images = null;
			this.BSJCVLineDownPictureBox.Location = new System.Drawing.Point(21, 0);
			this.BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
			this.BSJCVLineDownPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.BSJCVLineDownPictureBox.Size = new System.Drawing.Size(1, 11);
			this.BSJCVLineDownPictureBox.AutoSize = false;
			// 
			// BordenLbl
			// 
			this.BordenLbl.AutoSize = true;
			this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
			this.BordenLbl.DesignModeCanResize = false;
			this.BordenLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BordenLbl.Location = new System.Drawing.Point(0, 0);
			this.BordenLbl.Name = "BordenLbl";
			this.BordenLbl.Size = new System.Drawing.Size(2, 34);
			// 
			// BSJCTLinePictureBox
			// 
			this.BSJCTLinePictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BSJCTLinePictureBox.Images = new System.Drawing.Image[] {Resources.TransverseLine};
			this.BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
			this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
			this.BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.BSJCTLinePictureBox.Image = Resources.TransverseLine;
			this.BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
			this.BSJCTLinePictureBox.AutoSize = false;
			// 
			// BSJCLinePBox
			// 
			this.BSJCLinePBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BSJCLinePBox.BackgroundImage")));
			this.BSJCLinePBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BSJCLinePBox.Images = null;
			this.BSJCLinePBox.Location = new System.Drawing.Point(21, 23);
			this.BSJCLinePBox.Name = "BSJCLinePBox";
			this.BSJCLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.BSJCLinePBox.Size = new System.Drawing.Size(1, 11);
			this.BSJCLinePBox.AutoSize = false;
			// 
			// BSJCRightLbl
			// 
			this.BSJCRightLbl.AutoSize = true;
			this.BSJCRightLbl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.BSJCRightLbl.DesignModeCanResize = false;
			this.BSJCRightLbl.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
			this.BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
			this.BSJCRightLbl.Name = "BSJCRightLbl";
			this.BSJCRightLbl.ForeColor = System.Drawing.Color.FromArgb(61, 146, 245);
			this.BSJCRightLbl.Text = "qq";
			this.BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
			// 
			// BSJCRightBtnPictureBox
			// 
			this.BSJCRightBtnPictureBox.BackgroundImage = Resources.TreeRightBtn;
			this.BSJCRightBtnPictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BSJCRightBtnPictureBox.Images = null;
			this.BSJCRightBtnPictureBox.Location = new System.Drawing.Point(14, 11);
			this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
			this.BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
			this.BSJCRightBtnPictureBox.AutoSize = false;
			// 
			// this
			// 
			this.Controls.Add(this.BSJCRightBtnPictureBox);
			this.Controls.Add(this.BSJCTLinePictureBox);
			this.Controls.Add(this.BSJCVLineDownPictureBox);
			this.Controls.Add(this.BSJCRightLbl);
			this.Controls.Add(this.BSJCLinePBox);
			this.Controls.Add(this.BordenLbl);
			((DuiBaseControl) this).MouseClick += new EventHandler<DuiMouseEventArgs>(BSJCTViewNodeErrTemplate_MouseClick);
		}

		private void BSJCTreeChildRightViewNodeTemplate_Load(object sender, EventArgs e) {
			var template = sender as DSkinTreeViewNodeTemplate;
			var parentNode = (DSkinTreeViewNode) ((DSkinTreeViewNode) template.Node).ParentNode;
			// This overwrites the label's designer name, so the click handler finds border strips
			// by the unchanged name "BordenLbl".
			BSJCRightLbl.Text = ((DSkinTreeViewNode) this.Node).Text;
			BSJCRightLbl.Name = ((DSkinTreeViewNode) this.Node).Name;
		}

		/// <summary>
		/// The clicked node must be two levels deep, because its parent's parent is cast to the
		/// tree view; rows are compared by Text.
		/// </summary>
		private void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e) {
			var template = sender as DSkinTreeViewNodeTemplate;
			var node = (DSkinTreeViewNode) template.Node;
			var parentNode = (DSkinTreeViewNode) node.ParentNode;
			var tree = (DSkinTreeView) parentNode.ParentNode;
			IEnumerator groups = tree.Nodes.GetEnumerator();
			while (groups.MoveNext()) {
				var groupNode = (DSkinTreeViewNode) groups.Current;
				IEnumerator children = groupNode.Nodes.GetEnumerator();
				while (children.MoveNext()) {
					var childrenNode = (DSkinTreeViewNode) children.Current;
					if (node.Text == childrenNode.Text) {
						JudgeCheckItem();
					} else {
						// Each child item's first control must be its node template.
						childrenNode.Item.Controls[0].BackColor = Color.White;
						var childrenTemplate = (DSkinTreeViewNodeTemplate) childrenNode.Item.Controls[0];
						IEnumerator child = childrenTemplate.Controls.GetEnumerator();
						while (child.MoveNext()) {
							var label = child.Current as DuiLabel;
							if (label == null) continue;
							if (label.Name != "BordenLbl") continue;
							label.Visible = false;
						}
					}
				}
			}
		}

		private DuiLabel BordenLbl;
		private DuiPictureBox BSJCRightBtnPictureBox;
		private DuiPictureBox BSJCTLinePictureBox;
		private DuiPictureBox BSJCVLineDownPictureBox;
		private DuiPictureBox BSJCLinePBox;
		private DuiLabel BSJCRightLbl;

		private void JudgeCheckItem() {
			BordenLbl.Visible = true;
			// Any ForeColor other than errColor, including the initial blue, gives the blue style.
			if (this.BSJCRightLbl.ForeColor != errColor) {
				BordenLbl.BackColor = rightColor;
				this.BackColor = rightBackColor;
			} else {
				this.BordenLbl.BackColor = errColor;
				this.BackColor = errBackColor;
			}
		}
	}
}
