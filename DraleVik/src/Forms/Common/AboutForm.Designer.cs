namespace DraleVik.Forms.Common
{
    partial class AboutForm
    {
        /// <summary>
        /// 设计器必需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.lblDqbb = new DSkin.Controls.DSkinLabel();
            this.lblPoint1 = new DSkin.Controls.DSkinLabel();
            this.lblSoftVersion = new DSkin.Controls.DSkinLabel();
            this.lblBqsy = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.lblJszc = new DSkin.Controls.DSkinLabel();
            this.lblPoint2 = new DSkin.Controls.DSkinLabel();
            this.lblPhone2 = new DSkin.Controls.DSkinLabel();
            this.lblPhone1 = new DSkin.Controls.DSkinLabel();
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            this.lblZHXY = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            // 
            // lblPoint2
            // 
            this.lblPoint2.AutoSize = false;
            this.lblPoint2.BackgroundImage = global::DraleVik.Properties.Resources.aboutPoint;
            this.lblPoint2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblPoint2.Font = new System.Drawing.Font("PingFang SC Regular", 11F);
            this.lblPoint2.ForeColor = System.Drawing.Color.White;
            this.lblPoint2.Location = new System.Drawing.Point(431, 193);
            this.lblPoint2.Margin = new System.Windows.Forms.Padding(0);
            this.lblPoint2.Name = "lblPoint2";
            this.lblPoint2.Size = new System.Drawing.Size(11, 12);
            this.lblPoint2.TabIndex = 71;
            // 
            // lblPhone2
            // 
            this.lblPhone2.Font = new System.Drawing.Font("PingFang SC Regular", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblPhone2.Location = new System.Drawing.Point(431, 222);
            this.lblPhone2.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhone2.Name = "lblPhone2";
            this.lblPhone2.Size = new System.Drawing.Size(102, 21);
            this.lblPhone2.TabIndex = 76;
            this.lblPhone2.Text = "100 0000 0000";
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("PingFang SC Regular", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dSkinLabel1.Location = new System.Drawing.Point(78, 222);
            this.dSkinLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(178, 21);
            this.dSkinLabel1.TabIndex = 95;
            this.dSkinLabel1.Text = "项目公司：示例集团";
            // 
            // lblPhone1
            // 
            this.lblPhone1.Font = new System.Drawing.Font("PingFang SC Regular", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblPhone1.Location = new System.Drawing.Point(536, 222);
            this.lblPhone1.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhone1.Name = "lblPhone1";
            this.lblPhone1.Size = new System.Drawing.Size(102, 21);
            this.lblPhone1.TabIndex = 75;
            this.lblPhone1.Text = "0000 - 0000 0000";
            // 
            // lblBqsy
            // 
            this.lblBqsy.Font = new System.Drawing.Font("PingFang SC Regular", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBqsy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(151)))), ((int)(((byte)(254)))));
            this.lblBqsy.Location = new System.Drawing.Point(78, 188);
            this.lblBqsy.Margin = new System.Windows.Forms.Padding(0);
            this.lblBqsy.Name = "lblBqsy";
            this.lblBqsy.Size = new System.Drawing.Size(88, 24);
            this.lblBqsy.TabIndex = 9;
            this.lblBqsy.Text = "版权所有";
            // 
            // lblJszc
            // 
            this.lblJszc.Font = new System.Drawing.Font("PingFang SC Regular", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblJszc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(151)))), ((int)(((byte)(254)))));
            this.lblJszc.Location = new System.Drawing.Point(449, 188);
            this.lblJszc.Margin = new System.Windows.Forms.Padding(0);
            this.lblJszc.Name = "lblJszc";
            this.lblJszc.Size = new System.Drawing.Size(154, 24);
            this.lblJszc.TabIndex = 72;
            this.lblJszc.Text = "技术支持：";
            // 
            // lblPoint1
            // 
            this.lblPoint1.AutoSize = false;
            this.lblPoint1.BackgroundImage = global::DraleVik.Properties.Resources.aboutPoint;
            this.lblPoint1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblPoint1.Font = new System.Drawing.Font("PingFang SC Regular", 11F);
            this.lblPoint1.ForeColor = System.Drawing.Color.White;
            this.lblPoint1.Location = new System.Drawing.Point(60, 193);
            this.lblPoint1.Margin = new System.Windows.Forms.Padding(0);
            this.lblPoint1.Name = "lblPoint1";
            this.lblPoint1.Size = new System.Drawing.Size(11, 12);
            this.lblPoint1.TabIndex = 6;
            // 
            // lblZHXY
            // 
            this.lblZHXY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblZHXY.Font = new System.Drawing.Font("PingFang SC Regular", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblZHXY.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(151)))), ((int)(((byte)(254)))));
            this.lblZHXY.Location = new System.Drawing.Point(70, 258);
            this.lblZHXY.Margin = new System.Windows.Forms.Padding(0);
            this.lblZHXY.Name = "lblZHXY";
            this.lblZHXY.Size = new System.Drawing.Size(352, 24);
            this.lblZHXY.TabIndex = 94;
            this.lblZHXY.Text = "公路工程质量智慧化管理平台用户使用协议";
            this.lblZHXY.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblZHXY_MouseClick);
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = global::DraleVik.Properties.Resources.aboutClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(627, 30);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(13, 13);
            this.lblClose.TabIndex = 70;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTitle.Font = new System.Drawing.Font("PingFang SC Regular", 33F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(43, 66);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(453, 48);
            this.lblTitle.TabIndex = 93;
            this.lblTitle.Text = "公路工程质量智慧化管理平台";
            // 
            // lblSoftVersion
            // 
            this.lblSoftVersion.Font = new System.Drawing.Font("PingFang SC Regular", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSoftVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(216)))), ((int)(((byte)(249)))));
            this.lblSoftVersion.Location = new System.Drawing.Point(563, 133);
            this.lblSoftVersion.Name = "lblSoftVersion";
            this.lblSoftVersion.Size = new System.Drawing.Size(77, 24);
            this.lblSoftVersion.TabIndex = 8;
            this.lblSoftVersion.Text = "软件版本";
            // 
            // lblDqbb
            // 
            this.lblDqbb.Font = new System.Drawing.Font("PingFang SC Regular", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDqbb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(216)))), ((int)(((byte)(249)))));
            this.lblDqbb.Location = new System.Drawing.Point(488, 133);
            this.lblDqbb.Name = "lblDqbb";
            this.lblDqbb.Size = new System.Drawing.Size(76, 24);
            this.lblDqbb.TabIndex = 5;
            this.lblDqbb.Text = "当前版本";
            // 
            // AboutForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::DraleVik.Properties.Resources.aboutBg;
            this.CaptionShowMode = DSkin.TextShowModes.DefaultShowText;
            this.ClientSize = new System.Drawing.Size(672, 331);
            this.CloseBox.Image = global::DraleVik.Properties.Resources.frmClose;
            this.CloseBox.ImageSize = new System.Drawing.Size(10, 10);
            this.CloseBox.Size = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.dSkinLabel1);
            this.Controls.Add(this.lblZHXY);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblPhone2);
            this.Controls.Add(this.lblPhone1);
            this.Controls.Add(this.lblJszc);
            this.Controls.Add(this.lblPoint2);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblBqsy);
            this.Controls.Add(this.lblSoftVersion);
            this.Controls.Add(this.lblPoint1);
            this.Controls.Add(this.lblDqbb);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.ShadowWidth = 3;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.SystemButtonsOffset = new System.Drawing.Point(10, 10);
            this.Text = "";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DSkin.Controls.DSkinLabel lblDqbb;
        private DSkin.Controls.DSkinLabel lblPoint1;
        private DSkin.Controls.DSkinLabel lblSoftVersion;
        private DSkin.Controls.DSkinLabel lblBqsy;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel lblJszc;
        private DSkin.Controls.DSkinLabel lblPoint2;
        private DSkin.Controls.DSkinLabel lblPhone2;
        private DSkin.Controls.DSkinLabel lblPhone1;
        private DSkin.Controls.DSkinLabel lblTitle;
        private DSkin.Controls.DSkinLabel lblZHXY;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
    }
}
