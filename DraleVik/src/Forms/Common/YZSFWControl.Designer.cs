namespace DraleVik.Forms.Common
{
    partial class YZSFWControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        public Alvorio.QB.QingBiaoHelper.DskinFormHelper formHelper = new Alvorio.QB.QingBiaoHelper.DskinFormHelper();
        private System.ComponentModel.IContainer components = null;
        public BaseForm baseForm { get; set; }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.AllTableCtr = new DSkin.Controls.DSkinTabControl();
            this.Page1 = new DSkin.Controls.DSkinTabPage();
            this.lblCAHT = new DSkin.Controls.DSkinLabel();
            this.lblXBF = new DSkin.Controls.DSkinLabel();
            this.lblCourse = new DSkin.Controls.DSkinLabel();
            this.lblYS = new DSkin.Controls.DSkinLabel();
            this.lblZBInfo = new DSkin.Controls.DSkinLabel();
            this.Page2 = new DSkin.Controls.DSkinTabPage();
            this.lblWLFW = new DSkin.Controls.DSkinLabel();
            this.LocalRigthBtn_Page2 = new DSkin.Controls.DSkinLabel();
            this.RigthBtn_Page2 = new DSkin.Controls.DSkinLabel();
            this.LocalLeftBtn_Page2 = new DSkin.Controls.DSkinLabel();
            this.LeftBtn_Page2 = new DSkin.Controls.DSkinLabel();
            this.AllTableCtr.SuspendLayout();
            this.Page1.SuspendLayout();
            this.Page2.SuspendLayout();
            this.SuspendLayout();
            // 
            // AllTableCtr
            // 
            this.AllTableCtr.BitmapCache = false;
            this.AllTableCtr.Controls.Add(this.Page1);
            this.AllTableCtr.Controls.Add(this.Page2);
            this.AllTableCtr.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent,
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))))};
            this.AllTableCtr.ItemBackgroundImage = null;
            this.AllTableCtr.ItemBackgroundImageHover = null;
            this.AllTableCtr.ItemBackgroundImageSelected = null;
            this.AllTableCtr.Location = new System.Drawing.Point(0, 0);
            this.AllTableCtr.Name = "AllTableCtr";
            this.AllTableCtr.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))))};
            this.AllTableCtr.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.AllTableCtr.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))))};
            this.AllTableCtr.Size = new System.Drawing.Size(1360, 221);
            this.AllTableCtr.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.AllTableCtr.TabIndex = 0;
            this.AllTableCtr.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.AllTableCtr.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.AllTableCtr.UpdownBtnBackColor = System.Drawing.Color.White;
            this.AllTableCtr.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // Page1
            // 
            this.Page1.BackColor = System.Drawing.Color.Transparent;
            this.Page1.Controls.Add(this.lblCAHT);
            this.Page1.Controls.Add(this.lblXBF);
            this.Page1.Controls.Add(this.lblCourse);
            this.Page1.Controls.Add(this.lblYS);
            this.Page1.Controls.Add(this.lblZBInfo);
            this.Page1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page1.Location = new System.Drawing.Point(0, 22);
            this.Page1.Name = "Page1";
            this.Page1.Size = new System.Drawing.Size(1360, 199);
            this.Page1.TabIndex = 0;
            this.Page1.TabItemImage = null;
            // 
            // lblCAHT
            // 
            this.lblCAHT.AutoSize = false;
            this.lblCAHT.BackgroundImage = global::DraleVik.Properties.Resources.homeCAHT;
            this.lblCAHT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblCAHT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCAHT.Location = new System.Drawing.Point(1062, 50);
            this.lblCAHT.Margin = new System.Windows.Forms.Padding(0);
            this.lblCAHT.Name = "lblCAHT";
            this.lblCAHT.Size = new System.Drawing.Size(231, 87);
            this.lblCAHT.TabIndex = 117;
            this.lblCAHT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblCAHT_MouseClick);
            this.lblCAHT.MouseLeave += new System.EventHandler(this.lblCAHT_MouseLeave);
            this.lblCAHT.MouseHover += new System.EventHandler(this.lblCAHT_MouseHover);
            // 
            // lblXBF
            // 
            this.lblXBF.AutoSize = false;
            this.lblXBF.BackgroundImage = global::DraleVik.Properties.Resources.homeXBF;
            this.lblXBF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblXBF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblXBF.Location = new System.Drawing.Point(817, 50);
            this.lblXBF.Margin = new System.Windows.Forms.Padding(0);
            this.lblXBF.Name = "lblXBF";
            this.lblXBF.Size = new System.Drawing.Size(231, 87);
            this.lblXBF.TabIndex = 114;
            this.lblXBF.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblXBF_MouseClick);
            this.lblXBF.MouseLeave += new System.EventHandler(this.lblXBF_MouseLeave);
            this.lblXBF.MouseHover += new System.EventHandler(this.lblXBF_MouseHover);
            // 
            // lblCourse
            // 
            this.lblCourse.AutoSize = false;
            this.lblCourse.BackgroundImage = global::DraleVik.Properties.Resources.homeCourse;
            this.lblCourse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblCourse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCourse.Location = new System.Drawing.Point(572, 50);
            this.lblCourse.Margin = new System.Windows.Forms.Padding(0);
            this.lblCourse.Name = "lblCourse";
            this.lblCourse.Size = new System.Drawing.Size(231, 87);
            this.lblCourse.TabIndex = 113;
            this.lblCourse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblCourse_MouseClick);
            this.lblCourse.MouseLeave += new System.EventHandler(this.lblCourse_MouseLeave);
            this.lblCourse.MouseHover += new System.EventHandler(this.lblCourse_MouseHover);
            // 
            // lblYS
            // 
            this.lblYS.AutoSize = false;
            this.lblYS.BackgroundImage = global::DraleVik.Properties.Resources.homeYS;
            this.lblYS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblYS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblYS.Location = new System.Drawing.Point(326, 50);
            this.lblYS.Margin = new System.Windows.Forms.Padding(0);
            this.lblYS.Name = "lblYS";
            this.lblYS.Size = new System.Drawing.Size(231, 87);
            this.lblYS.TabIndex = 112;
            this.lblYS.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblYS_MouseClick);
            this.lblYS.MouseLeave += new System.EventHandler(this.lblYS_MouseLeave);
            this.lblYS.MouseHover += new System.EventHandler(this.lblYS_MouseHover);
            // 
            // lblZBInfo
            // 
            this.lblZBInfo.AutoSize = false;
            this.lblZBInfo.BackgroundImage = global::DraleVik.Properties.Resources.homeZBInfo;
            this.lblZBInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblZBInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblZBInfo.Location = new System.Drawing.Point(80, 50);
            this.lblZBInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblZBInfo.Name = "lblZBInfo";
            this.lblZBInfo.Size = new System.Drawing.Size(231, 87);
            this.lblZBInfo.TabIndex = 111;
            this.lblZBInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblZBInfo_MouseClick);
            this.lblZBInfo.MouseLeave += new System.EventHandler(this.lblZBInfo_MouseLeave);
            this.lblZBInfo.MouseHover += new System.EventHandler(this.lblZBInfo_MouseHover);
            // 
            // Page2
            // 
            this.Page2.BackColor = System.Drawing.Color.Transparent;
            this.Page2.Controls.Add(this.lblWLFW);
            this.Page2.Controls.Add(this.LocalRigthBtn_Page2);
            this.Page2.Controls.Add(this.RigthBtn_Page2);
            this.Page2.Controls.Add(this.LocalLeftBtn_Page2);
            this.Page2.Controls.Add(this.LeftBtn_Page2);
            this.Page2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page2.Location = new System.Drawing.Point(0, 22);
            this.Page2.Name = "Page2";
            this.Page2.Size = new System.Drawing.Size(1360, 199);
            this.Page2.TabIndex = 1;
            this.Page2.TabItemImage = null;
            // 
            // lblWLFW
            // 
            this.lblWLFW.AutoSize = false;
            this.lblWLFW.BackgroundImage = global::DraleVik.Properties.Resources.homeWLFW;
            this.lblWLFW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblWLFW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWLFW.Location = new System.Drawing.Point(80, 0);
            this.lblWLFW.Margin = new System.Windows.Forms.Padding(0);
            this.lblWLFW.Name = "lblWLFW";
            this.lblWLFW.Size = new System.Drawing.Size(231, 87);
            this.lblWLFW.TabIndex = 141;
            this.lblWLFW.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblWLFW_MouseClick);
            this.lblWLFW.MouseLeave += new System.EventHandler(this.lblWLFW_MouseLeave);
            this.lblWLFW.MouseHover += new System.EventHandler(this.lblWLFW_MouseHover);
            // 
            // LocalRigthBtn_Page2
            // 
            this.LocalRigthBtn_Page2.BackgroundImage = global::DraleVik.Properties.Resources.homeLocal_hover;
            this.LocalRigthBtn_Page2.Location = new System.Drawing.Point(682, 189);
            this.LocalRigthBtn_Page2.Name = "LocalRigthBtn_Page2";
            this.LocalRigthBtn_Page2.Size = new System.Drawing.Size(10, 10);
            this.LocalRigthBtn_Page2.TabIndex = 140;
            // 
            // RigthBtn_Page2
            // 
            this.RigthBtn_Page2.BackgroundImage = global::DraleVik.Properties.Resources.homeRight;
            this.RigthBtn_Page2.Location = new System.Drawing.Point(1312, 74);
            this.RigthBtn_Page2.Name = "RigthBtn_Page2";
            this.RigthBtn_Page2.Size = new System.Drawing.Size(34, 34);
            this.RigthBtn_Page2.TabIndex = 139;
            // 
            // LocalLeftBtn_Page2
            // 
            this.LocalLeftBtn_Page2.BackgroundImage = global::DraleVik.Properties.Resources.homeLocal;
            this.LocalLeftBtn_Page2.Location = new System.Drawing.Point(665, 189);
            this.LocalLeftBtn_Page2.Name = "LocalLeftBtn_Page2";
            this.LocalLeftBtn_Page2.Size = new System.Drawing.Size(10, 10);
            this.LocalLeftBtn_Page2.TabIndex = 138;
            // 
            // LeftBtn_Page2
            // 
            this.LeftBtn_Page2.BackgroundImage = global::DraleVik.Properties.Resources.homeLeft_hover;
            this.LeftBtn_Page2.Location = new System.Drawing.Point(30, 74);
            this.LeftBtn_Page2.Name = "LeftBtn_Page2";
            this.LeftBtn_Page2.Size = new System.Drawing.Size(34, 34);
            this.LeftBtn_Page2.TabIndex = 137;
            this.LeftBtn_Page2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LeftBtn_Page2_MouseClick);
            // 
            // YZSFWControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.AllTableCtr);
            this.Name = "YZSFWControl";
            this.Size = new System.Drawing.Size(1360, 221);
            this.AllTableCtr.ResumeLayout(false);
            this.Page1.ResumeLayout(false);
            this.Page2.ResumeLayout(false);
            this.Page2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private DSkin.Controls.DSkinTabControl AllTableCtr;
        private DSkin.Controls.DSkinTabPage Page1;
        private DSkin.Controls.DSkinTabPage Page2;
        private DSkin.Controls.DSkinLabel lblCAHT;
        private DSkin.Controls.DSkinLabel lblXBF;
        private DSkin.Controls.DSkinLabel lblCourse;
        private DSkin.Controls.DSkinLabel lblYS;
        private DSkin.Controls.DSkinLabel lblZBInfo;
        private DSkin.Controls.DSkinLabel LocalRigthBtn_Page2;
        private DSkin.Controls.DSkinLabel RigthBtn_Page2;
        private DSkin.Controls.DSkinLabel LocalLeftBtn_Page2;
        private DSkin.Controls.DSkinLabel LeftBtn_Page2;
        private DSkin.Controls.DSkinLabel lblWLFW;
    }
}
