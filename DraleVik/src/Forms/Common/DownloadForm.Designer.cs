using System;
namespace DraleVik.Forms.Common
{
    partial class DownloadForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.lblProgressInfo = new DSkin.Controls.DSkinLabel();
            this.lblTopBorder = new DSkin.Controls.DSkinLabel();
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblProgressInfo
            // 
            this.lblProgressInfo.Font = new System.Drawing.Font("Microsoft YaHei", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblProgressInfo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblProgressInfo.Location = new System.Drawing.Point(112, 61);
            this.lblProgressInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.lblProgressInfo.Size = new System.Drawing.Size(108, 22);
            this.lblProgressInfo.TabIndex = 21;
            this.lblProgressInfo.Text = "";
            // 
            // lblTopBorder
            // 
            this.lblTopBorder.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblTopBorder.Location = new System.Drawing.Point(0, 0);
            this.lblTopBorder.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopBorder.Name = "lblTopBorder";
            this.lblTopBorder.Size = new System.Drawing.Size(365, 3);
            this.lblTopBorder.TabIndex = 71;
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(223, 231, 234);
            this.lblSplit.Location = new System.Drawing.Point(10, 32);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(345, 1);
            this.lblSplit.TabIndex = 72;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinPictureBox1.Image = DraleVik.Properties.Resources.circle;
            this.dSkinPictureBox1.Images = new System.Drawing.Image[] { DraleVik.Properties.Resources.circle };
            this.dSkinPictureBox1.Location = new System.Drawing.Point(231, 57);
            this.dSkinPictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(28, 27);
            this.dSkinPictureBox1.TabIndex = 73;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = DraleVik.Properties.Resources.commonClose;
            this.lblClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(340, 12);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 74;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // DownloadForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionHeight = 4;
            this.ClientSize = new System.Drawing.Size(365, 115);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.dSkinPictureBox1);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblTopBorder);
            this.Controls.Add(this.lblProgressInfo);
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DownloadForm";
            this.Padding = new System.Windows.Forms.Padding(-5);
            this.ShadowColor = System.Drawing.Color.FromArgb(226, 231, 238);
            this.ShadowWidth = 3;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.PrepareDriverForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DSkin.Controls.DSkinLabel lblProgressInfo;
        private DSkin.Controls.DSkinLabel lblTopBorder;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        private DSkin.Controls.DSkinLabel lblClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
