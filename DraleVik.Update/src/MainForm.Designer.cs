namespace DraleVik.Update
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblSoftVersion = new DSkin.Controls.DSkinLabel();
            this.lblDqbb = new DSkin.Controls.DSkinLabel();
            this.pboxFinished = new DSkin.Controls.DSkinPictureBox();
            this.lblShow = new DSkin.Controls.DSkinLabel();
            this.btnBG = new DSkin.Controls.DSkinButton();
            this.btnNoBG = new DSkin.Controls.DSkinButton();
            this.pboxDowning = new DSkin.Controls.DSkinPictureBox();
            this.pboxNew = new DSkin.Controls.DSkinPictureBox();
            this.pbarDown = new DSkin.Controls.DSkinProgressBar();
            this.lblPercent = new DSkin.Controls.DSkinLabel();
            this.lblUpdatePic = new System.Windows.Forms.Label();
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            // 
            // lblSoftVersion
            // 
            this.lblSoftVersion.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSoftVersion.ForeColor = System.Drawing.Color.FromArgb(165, 216, 249);
            this.lblSoftVersion.Location = new System.Drawing.Point(563, 133);
            this.lblSoftVersion.Name = "lblSoftVersion";
            this.lblSoftVersion.Size = new System.Drawing.Size(15, 24);
            this.lblSoftVersion.TabIndex = 10;
            this.lblSoftVersion.Text = "1";
            // 
            // lblDqbb
            // 
            this.lblDqbb.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDqbb.ForeColor = System.Drawing.Color.FromArgb(165, 216, 249);
            this.lblDqbb.Location = new System.Drawing.Point(488, 133);
            this.lblDqbb.Name = "lblDqbb";
            this.lblDqbb.Size = new System.Drawing.Size(76, 24);
            this.lblDqbb.TabIndex = 9;
            this.lblDqbb.Text = "当前版本：";
            // 
            // pboxFinished
            // 
            this.pboxFinished.BackgroundImage = global::DraleVik.Update.Properties.Resources.up_finished;
            this.pboxFinished.Image = null;
            this.pboxFinished.Images = null;
            this.pboxFinished.Location = new System.Drawing.Point(168, 185);
            this.pboxFinished.Name = "pboxFinished";
            this.pboxFinished.Size = new System.Drawing.Size(27, 27);
            this.pboxFinished.TabIndex = 72;
            this.pboxFinished.Text = "dSkinPictureBox1";
            this.pboxFinished.Visible = false;
            // 
            // lblShow
            // 
            this.lblShow.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblShow.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblShow.Location = new System.Drawing.Point(208, 186);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(150, 27);
            this.lblShow.TabIndex = 73;
            this.lblShow.Text = "正在检测更新...";
            // 
            // btnBG
            // 
            this.btnBG.AdaptImage = true;
            this.btnBG.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnBG.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnBG.ButtonBorderWidth = 1;
            this.btnBG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBG.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBG.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBG.ForeColor = System.Drawing.Color.White;
            this.btnBG.HoverColor = System.Drawing.Color.Empty;
            this.btnBG.HoverImage = null;
            this.btnBG.IsPureColor = true;
            this.btnBG.Location = new System.Drawing.Point(498, 261);
            this.btnBG.Margin = new System.Windows.Forms.Padding(0);
            this.btnBG.Name = "btnBG";
            this.btnBG.NormalImage = null;
            this.btnBG.PressColor = System.Drawing.Color.Empty;
            this.btnBG.PressedImage = null;
            this.btnBG.Radius = 3;
            this.btnBG.ShowButtonBorder = false;
            this.btnBG.Size = new System.Drawing.Size(102, 36);
            this.btnBG.TabIndex = 118;
            this.btnBG.Text = "开始检测";
            this.btnBG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBG.TextPadding = 0;
            this.btnBG.Visible = false;
            this.btnBG.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnBG_MouseClick);
            // 
            // btnNoBG
            // 
            this.btnNoBG.AdaptImage = true;
            this.btnNoBG.BaseColor = System.Drawing.Color.Transparent;
            this.btnNoBG.Borders.AllColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnNoBG.Borders.BottomColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnNoBG.Borders.LeftColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnNoBG.Borders.RightColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnNoBG.Borders.TopColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnNoBG.ButtonBorderColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnNoBG.ButtonBorderWidth = 1;
            this.btnNoBG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNoBG.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNoBG.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNoBG.ForeColor = System.Drawing.Color.FromArgb(128, 141, 179);
            this.btnNoBG.HoverColor = System.Drawing.Color.Empty;
            this.btnNoBG.HoverImage = null;
            this.btnNoBG.IsPureColor = true;
            this.btnNoBG.Location = new System.Drawing.Point(40, 261);
            this.btnNoBG.Margin = new System.Windows.Forms.Padding(0);
            this.btnNoBG.Name = "btnNoBG";
            this.btnNoBG.NormalImage = null;
            this.btnNoBG.PressColor = System.Drawing.Color.Empty;
            this.btnNoBG.PressedImage = null;
            this.btnNoBG.Radius = 3;
            this.btnNoBG.ShowButtonBorder = false;
            this.btnNoBG.Size = new System.Drawing.Size(102, 36);
            this.btnNoBG.TabIndex = 119;
            this.btnNoBG.Text = "暂不更新";
            this.btnNoBG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNoBG.TextPadding = 0;
            this.btnNoBG.Visible = false;
            this.btnNoBG.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnNoBG_MouseClick);
            // 
            // pboxDowning
            // 
            this.pboxDowning.BackgroundImage = global::DraleVik.Update.Properties.Resources.up_downing;
            this.pboxDowning.Image = null;
            this.pboxDowning.Images = null;
            this.pboxDowning.Location = new System.Drawing.Point(116, 183);
            this.pboxDowning.Name = "pboxDowning";
            this.pboxDowning.Size = new System.Drawing.Size(35, 25);
            this.pboxDowning.TabIndex = 120;
            this.pboxDowning.Text = "dSkinPictureBox2";
            this.pboxDowning.Visible = false;
            // 
            // pboxNew
            // 
            this.pboxNew.BackgroundImage = global::DraleVik.Update.Properties.Resources.up_new;
            this.pboxNew.Image = null;
            this.pboxNew.Images = null;
            this.pboxNew.Location = new System.Drawing.Point(31, 185);
            this.pboxNew.Name = "pboxNew";
            this.pboxNew.Size = new System.Drawing.Size(41, 23);
            this.pboxNew.TabIndex = 121;
            this.pboxNew.Text = "dSkinPictureBox3";
            this.pboxNew.Visible = false;
            // 
            // pbarDown
            // 
            this.pbarDown.AutoSize = false;
            this.pbarDown.BackColor = System.Drawing.Color.FromArgb(215, 224, 240);
            this.pbarDown.ForeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(59, 202, 116)};
            this.pbarDown.ForeColorsAngle = 90F;
            this.pbarDown.Location = new System.Drawing.Point(18, 164);
            this.pbarDown.Name = "pbarDown";
            this.pbarDown.Size = new System.Drawing.Size(636, 8);
            this.pbarDown.TabIndex = 122;
            this.pbarDown.Text = "0%";
            this.pbarDown.Visible = false;
            // 
            // lblPercent
            // 
            this.lblPercent.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPercent.ForeColor = System.Drawing.Color.FromArgb(63, 150, 252);
            this.lblPercent.Location = new System.Drawing.Point(406, 187);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(34, 27);
            this.lblPercent.TabIndex = 123;
            this.lblPercent.Text = "0%";
            this.lblPercent.Visible = false;
            // 
            // lblUpdatePic
            // 
            this.lblUpdatePic.BackColor = System.Drawing.Color.FromArgb(241, 246, 254);
            this.lblUpdatePic.Image = global::DraleVik.Update.Properties.Resources.circle;
            this.lblUpdatePic.Location = new System.Drawing.Point(188, 241);
            this.lblUpdatePic.Name = "lblUpdatePic";
            this.lblUpdatePic.Size = new System.Drawing.Size(28, 25);
            this.lblUpdatePic.TabIndex = 124;
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(43, 66);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(453, 48);
            this.lblTitle.TabIndex = 125;
            this.lblTitle.Text = "质量管理系统升级程序";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::DraleVik.Update.Properties.Resources.aboutBg;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(672, 331);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUpdatePic);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.pbarDown);
            this.Controls.Add(this.pboxNew);
            this.Controls.Add(this.pboxDowning);
            this.Controls.Add(this.btnNoBG);
            this.Controls.Add(this.btnBG);
            this.Controls.Add(this.lblShow);
            this.Controls.Add(this.pboxFinished);
            this.Controls.Add(this.lblSoftVersion);
            this.Controls.Add(this.lblDqbb);
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSkin.Controls.DSkinLabel lblSoftVersion;
        private DSkin.Controls.DSkinLabel lblDqbb;
        private DSkin.Controls.DSkinPictureBox pboxFinished;
        private DSkin.Controls.DSkinLabel lblShow;
        private DSkin.Controls.DSkinButton btnBG;
        private DSkin.Controls.DSkinButton btnNoBG;
        private DSkin.Controls.DSkinPictureBox pboxDowning;
        private DSkin.Controls.DSkinPictureBox pboxNew;
        private DSkin.Controls.DSkinProgressBar pbarDown;
        private DSkin.Controls.DSkinLabel lblPercent;
        private System.Windows.Forms.Label lblUpdatePic;
        private DSkin.Controls.DSkinLabel lblTitle;
    }
}
