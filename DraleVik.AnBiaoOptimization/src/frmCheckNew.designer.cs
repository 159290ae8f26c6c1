using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DraleVik.AnBiaoOptimization
{
    partial class frmCheckNew
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
        private DSkin.Controls.DSkinPanel panelResult;

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckNew));
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.panelResult = new DSkin.Controls.DSkinPanel();
            this.SuspendLayout();
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.lblSplit.Location = new System.Drawing.Point(17, 55);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6714);
            this.lblSplit.Size = new System.Drawing.Size(890, 1);
            this.lblSplit.TabIndex = 73;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = DraleVik.AnBiaoOptimization.Properties.Resources.confimDialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(892, 23);
            this.lblClose.Name = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6734);
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 72;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // panelResult
            // 
            this.panelResult.BackColor = System.Drawing.Color.Transparent;
            this.panelResult.Location = new System.Drawing.Point(0, 56);
            this.panelResult.Name = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6754);
            this.panelResult.RightBottom = ((System.Drawing.Image)(resources.GetObject(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6780))));
            this.panelResult.Size = new System.Drawing.Size(930, 644);
            this.panelResult.TabIndex = 74;
            this.panelResult.Text = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6830);
            // 
            // frmCheckNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.CaptionFont = new System.Drawing.Font(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6856), 15F, System.Drawing.FontStyle.Bold);
            this.CaptionOffset = new System.Drawing.Point(12, 12);
            this.ClientSize = new System.Drawing.Size(930, 700);
            this.Controls.Add(this.panelResult);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(150)))), ((int)(((byte)(252)))));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6868))));
            this.Name = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6892);
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6918);
            this.Load += new System.EventHandler(this.frmCheckNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
