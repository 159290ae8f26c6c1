using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;

namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkinForm
    {
        /// <summary>
        /// Layout is fixed in pixels (AutoScaleMode None, 1366x768 client), so sizes and locations
        /// here do not scale with DPI. Row percentages 52.08 and 47.92 split 768 into 399 for
        /// panelTop and 369 for panelDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.lblTip = new DSkin.Controls.DSkinLabel();
            this.lblMin = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.dSkinTableLayoutPanel1 = new DSkin.Controls.DSkinTableLayoutPanel();
            this.panelTop = new DSkin.Controls.DSkinPanel();
            this.panelTopMiddle = new DSkin.Controls.DSkinNewPanel();
            this.panelBZH = new DSkin.Controls.DSkinLabel();
            this.lblJJB = new DSkin.Controls.DSkinLabel();
            this.lblABYH = new DSkin.Controls.DSkinLabel();
            this.lblBSJC = new DSkin.Controls.DSkinLabel();
            this.lblBSZZ = new DSkin.Controls.DSkinLabel();
            this.panelTitle = new DSkin.Controls.DSkinPanel();
            this.lblLockInfo = new DSkin.Controls.DSkinLabel();
            this.lblTitleSplit = new DSkin.Controls.DSkinLabel();
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            this.lblMax = new DSkin.Controls.DSkinLabel();
            this.panelDown = new DSkin.Controls.DSkinPanel();
            this.lblBottomInfo = new DSkin.Controls.DSkinLabel();
            this.panelDownMiddle = new DSkin.Controls.DSkinNewPanel();
            this.panelContent = new DSkin.Controls.DSkinPanel();
            this.lblZTB = new DSkin.Controls.DSkinLabel();
            this.panelTip = new DSkin.Controls.DSkinPanel();
            this.btnAbout = new DSkin.Controls.DSkinButton();
            this.btnOpinstructions = new DSkin.Controls.DSkinButton();
            this.btnSoftUpdate = new DSkin.Controls.DSkinButton();
            this.btnUpdate = new DSkin.Controls.DSkinButton();
            this.btnOperateVideo = new DSkin.Controls.DSkinButton();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.dSkinTableLayoutPanel1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelTopMiddle.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelDown.SuspendLayout();
            this.panelDownMiddle.SuspendLayout();
            this.panelTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblTip.Image")));
            this.lblTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblTip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTip.Location = new System.Drawing.Point(1197, 12);
            this.lblTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(30, 30);
            this.lblTip.TabIndex = 89;
            this.lblTip.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblTip_MouseClick);
            // 
            // lblMin
            // 
            this.lblMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblMin.Image")));
            this.lblMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMin.Location = new System.Drawing.Point(1239, 12);
            this.lblMin.Margin = new System.Windows.Forms.Padding(0);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(30, 30);
            this.lblMin.TabIndex = 88;
            this.lblMin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblMin_MouseClick);
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblClose.Image")));
            this.lblClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(1322, 12);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(30, 30);
            this.lblClose.TabIndex = 87;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // dSkinTableLayoutPanel1
            // 
            this.dSkinTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinTableLayoutPanel1.BitmapCache = false;
            this.dSkinTableLayoutPanel1.ColumnCount = 1;
            this.dSkinTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dSkinTableLayoutPanel1.Controls.Add(this.panelTop, 0, 0);
            this.dSkinTableLayoutPanel1.Controls.Add(this.panelDown, 0, 1);
            this.dSkinTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinTableLayoutPanel1.Name = "dSkinTableLayoutPanel1";
            this.dSkinTableLayoutPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinTableLayoutPanel1.RightBottom")));
            this.dSkinTableLayoutPanel1.RowCount = 2;
            this.dSkinTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.08F));
            this.dSkinTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.92F));
            this.dSkinTableLayoutPanel1.Size = new System.Drawing.Size(1366, 768);
            this.dSkinTableLayoutPanel1.TabIndex = 90;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.BackgroundImage = global::DraleVik.Properties.Resources.TopBackground;
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTop.Controls.Add(this.panelTopMiddle);
            this.panelTop.Controls.Add(this.panelTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelTop.BackgroundImage")));
            this.panelTop.Size = new System.Drawing.Size(1366, 399);
            this.panelTop.TabIndex = 0;
            // 
            // panelTopMiddle
            // 
            this.panelTopMiddle.BackColor = System.Drawing.Color.Transparent;
            this.panelTopMiddle.Controls.Add(this.panelBZH);
            this.panelTopMiddle.Controls.Add(this.lblJJB);
            this.panelTopMiddle.Controls.Add(this.lblABYH);
            this.panelTopMiddle.Controls.Add(this.lblBSJC);
            this.panelTopMiddle.Controls.Add(this.lblBSZZ);
            this.panelTopMiddle.Location = new System.Drawing.Point(0, 52);
            this.panelTopMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTopMiddle.Name = "panelTopMiddle";
            this.panelTopMiddle.Size = new System.Drawing.Size(1366, 348);
            this.panelTopMiddle.TabIndex = 92;
            // 
            // panelBZH
            // 
            this.panelBZH.AutoSize = false;
            this.panelBZH.BackgroundImage = global::DraleVik.Properties.Resources.BZH;
            this.panelBZH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelBZH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelBZH.Location = new System.Drawing.Point(89, 20);
            this.panelBZH.Margin = new System.Windows.Forms.Padding(0);
            this.panelBZH.Name = "panelBZH";
            this.panelBZH.Size = new System.Drawing.Size(208, 311);
            this.panelBZH.TabIndex = 99;
            this.panelBZH.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelBZH_MouseClick);
            this.panelBZH.MouseHover += new System.EventHandler(this.panelBZH_MouseHover);
            this.panelBZH.MouseLeave += new System.EventHandler(this.panelBZH_MouseLeave);
            // 
            // lblJJB
            // 
            this.lblJJB.AutoSize = false;
            this.lblJJB.BackgroundImage = global::DraleVik.Properties.Resources.JJB;
            this.lblJJB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblJJB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblJJB.Location = new System.Drawing.Point(580, 19);
            this.lblJJB.Margin = new System.Windows.Forms.Padding(0);
            this.lblJJB.Name = "lblJJB";
            this.lblJJB.Size = new System.Drawing.Size(208, 311);
            this.lblJJB.TabIndex = 97;
            this.lblJJB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblJJB_MouseClick);
            this.lblJJB.MouseLeave += new System.EventHandler(this.lblJJB_MouseLeave);
            this.lblJJB.MouseHover += new System.EventHandler(this.lblJJB_MouseHover);
            // 
            // lblABYH
            // 
            this.lblABYH.AutoSize = false;
            this.lblABYH.BackgroundImage = global::DraleVik.Properties.Resources.ABYH;
            this.lblABYH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblABYH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblABYH.Location = new System.Drawing.Point(826, 19);
            this.lblABYH.Margin = new System.Windows.Forms.Padding(0);
            this.lblABYH.Name = "lblABYH";
            this.lblABYH.Size = new System.Drawing.Size(208, 311);
            this.lblABYH.TabIndex = 95;
            this.lblABYH.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblABYH_MouseClick);
            this.lblABYH.MouseLeave += new System.EventHandler(this.lblABYH_MouseLeave);
            this.lblABYH.MouseHover += new System.EventHandler(this.lblABYH_MouseHover);
            // 
            // lblBSJC
            // 
            this.lblBSJC.AutoSize = false;
            this.lblBSJC.BackgroundImage = global::DraleVik.Properties.Resources.BSJC;
            this.lblBSJC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblBSJC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBSJC.Location = new System.Drawing.Point(1071, 19);
            this.lblBSJC.Margin = new System.Windows.Forms.Padding(0);
            this.lblBSJC.Name = "lblBSJC";
            this.lblBSJC.Size = new System.Drawing.Size(208, 311);
            this.lblBSJC.TabIndex = 94;
            this.lblBSJC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblBSJC_MouseClick);
            this.lblBSJC.MouseLeave += new System.EventHandler(this.lblBSJC_MouseLeave);
            this.lblBSJC.MouseHover += new System.EventHandler(this.lblBSJC_MouseHover);
            // 
            // lblBSZZ
            // 
            this.lblBSZZ.AutoSize = false;
            this.lblBSZZ.BackgroundImage = global::DraleVik.Properties.Resources.BSZZ;
            this.lblBSZZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblBSZZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBSZZ.Location = new System.Drawing.Point(334, 19);
            this.lblBSZZ.Margin = new System.Windows.Forms.Padding(0);
            this.lblBSZZ.Name = "lblBSZZ";
            this.lblBSZZ.Size = new System.Drawing.Size(208, 311);
            this.lblBSZZ.TabIndex = 93;
            this.lblBSZZ.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblBSZZ_MouseClick);
            this.lblBSZZ.MouseLeave += new System.EventHandler(this.lblBSZZ_MouseLeave);
            this.lblBSZZ.MouseHover += new System.EventHandler(this.lblBSZZ_MouseHover);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.Transparent;
            this.panelTitle.Controls.Add(this.lblLockInfo);
            this.panelTitle.Controls.Add(this.lblTitleSplit);
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Controls.Add(this.lblMax);
            this.panelTitle.Controls.Add(this.lblTip);
            this.panelTitle.Controls.Add(this.lblClose);
            this.panelTitle.Controls.Add(this.lblMin);
            this.panelTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelTitle.BackgroundImage")));
            this.panelTitle.Size = new System.Drawing.Size(1366, 52);
            this.panelTitle.TabIndex = 91;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseDown);
            // 
            // lblLockInfo
            // 
            this.lblLockInfo.AutoEllipsis = true;
            this.lblLockInfo.AutoSize = false;
            this.lblLockInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLockInfo.ForeColor = System.Drawing.Color.White;
            this.lblLockInfo.Location = new System.Drawing.Point(349, 12);
            this.lblLockInfo.Name = "lblLockInfo";
            this.lblLockInfo.Size = new System.Drawing.Size(845, 32);
            this.lblLockInfo.TabIndex = 94;
            this.lblLockInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLockInfo.Padding = new System.Windows.Forms.Padding(8);
            this.lblLockInfo.Visible = false;
            // 
            // lblTitleSplit
            // 
            this.lblTitleSplit.AutoSize = false;
            this.lblTitleSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(194)))), ((int)(((byte)(254)))));
            this.lblTitleSplit.Location = new System.Drawing.Point(0, 51);
            this.lblTitleSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitleSplit.Name = "lblTitleSplit";
            this.lblTitleSplit.Size = new System.Drawing.Size(1366, 1);
            this.lblTitleSplit.TabIndex = 93;
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(16, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(330, 35);
            this.lblTitle.TabIndex = 92;
            this.lblTitle.Text = "项目绿色管理平台";
            // 
            // lblMax
            // 
            this.lblMax.BackgroundImage = global::DraleVik.Properties.Resources.Max;
            this.lblMax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMax.Location = new System.Drawing.Point(1281, 12);
            this.lblMax.Margin = new System.Windows.Forms.Padding(0);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(30, 30);
            this.lblMax.TabIndex = 90;
            this.lblMax.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblMax_MouseClick);
            // 
            // panelDown
            // 
            this.panelDown.BackColor = System.Drawing.Color.White;
            this.panelDown.Controls.Add(this.lblBottomInfo);
            this.panelDown.Controls.Add(this.panelDownMiddle);
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDown.Location = new System.Drawing.Point(0, 399);
            this.panelDown.Margin = new System.Windows.Forms.Padding(0);
            this.panelDown.Name = "panelDown";
            this.panelDown.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelDown.BackgroundImage")));
            this.panelDown.Size = new System.Drawing.Size(1366, 369);
            this.panelDown.TabIndex = 1;
            this.panelDown.Text = "panelDown";
            // 
            // lblBottomInfo
            // 
            this.lblBottomInfo.AutoSize = false;
            this.lblBottomInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(124)))), ((int)(((byte)(238)))));
            this.lblBottomInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblBottomInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblBottomInfo.ForeColor = System.Drawing.Color.White;
            this.lblBottomInfo.Location = new System.Drawing.Point(0, 329);
            this.lblBottomInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblBottomInfo.Name = "lblBottomInfo";
            this.lblBottomInfo.Size = new System.Drawing.Size(1366, 40);
            this.lblBottomInfo.TabIndex = 112;
            this.lblBottomInfo.Text = "项目绿色管理平台 @ v.10.6.5.1990";
            this.lblBottomInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelDownMiddle
            // 
            this.panelDownMiddle.BackColor = System.Drawing.Color.Transparent;
            this.panelDownMiddle.Controls.Add(this.panelContent);
            this.panelDownMiddle.Controls.Add(this.lblZTB);
            this.panelDownMiddle.ForeColor = System.Drawing.Color.White;
            this.panelDownMiddle.Location = new System.Drawing.Point(0, 0);
            this.panelDownMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.panelDownMiddle.Name = "panelDownMiddle";
            this.panelDownMiddle.Size = new System.Drawing.Size(1366, 328);
            this.panelDownMiddle.TabIndex = 0;
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.Transparent;
            this.panelContent.Location = new System.Drawing.Point(3, 83);
            this.panelContent.Name = "panelContent";
            this.panelContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelContent.RightBottom")));
            this.panelContent.Size = new System.Drawing.Size(1360, 221);
            this.panelContent.TabIndex = 112;
            this.panelContent.Text = "panelContent";
            // 
            // lblZTB
            // 
            this.lblZTB.AutoSize = false;
            this.lblZTB.BackgroundImage = global::DraleVik.Properties.Resources.ZTB;
            this.lblZTB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblZTB.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblZTB.Location = new System.Drawing.Point(520, 28);
            this.lblZTB.Margin = new System.Windows.Forms.Padding(0);
            this.lblZTB.Name = "lblZTB";
            this.lblZTB.Size = new System.Drawing.Size(326, 52);
            this.lblZTB.TabIndex = 100;
            // 
            // panelTip
            // 
            this.panelTip.BackColor = System.Drawing.Color.White;
            this.panelTip.Borders.AllWidth = 0;
            this.panelTip.Borders.BottomWidth = 0;
            this.panelTip.Borders.LeftWidth = 0;
            this.panelTip.Borders.RightWidth = 0;
            this.panelTip.Borders.TopWidth = 0;
            this.panelTip.Controls.Add(this.btnAbout);
            this.panelTip.Controls.Add(this.btnOpinstructions);
            this.panelTip.Controls.Add(this.btnSoftUpdate);
            this.panelTip.Controls.Add(this.btnUpdate);
            this.panelTip.Controls.Add(this.btnOperateVideo);
            this.panelTip.DropShadow.Color = System.Drawing.Color.White;
            this.panelTip.DropShadow.ShadowWidth = 3;
            this.panelTip.DropShadow.Visible = true;
            this.panelTip.Location = new System.Drawing.Point(1194, 44);
            this.panelTip.Margin = new System.Windows.Forms.Padding(0);
            this.panelTip.Name = "panelTip";
            this.panelTip.RightBottom = null;
            this.panelTip.Size = new System.Drawing.Size(115, 136);
            this.panelTip.TabIndex = 90;
            this.panelTip.Visible = false;
            // 
            // btnAbout
            // 
            this.btnAbout.AdaptImage = true;
            this.btnAbout.BaseColor = System.Drawing.Color.White;
            this.btnAbout.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnAbout.ButtonBorderWidth = 0;
            this.btnAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAbout.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAbout.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAbout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAbout.HoverColor = System.Drawing.Color.Empty;
            this.btnAbout.HoverImage = null;
            this.btnAbout.Image = global::DraleVik.Properties.Resources.About;
            this.btnAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAbout.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnAbout.IsPureColor = true;
            this.btnAbout.Location = new System.Drawing.Point(0, 109);
            this.btnAbout.Margin = new System.Windows.Forms.Padding(0);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.NormalImage = null;
            this.btnAbout.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnAbout.PressedImage = null;
            this.btnAbout.Radius = 0;
            this.btnAbout.ShowButtonBorder = true;
            this.btnAbout.Size = new System.Drawing.Size(115, 27);
            this.btnAbout.TabIndex = 86;
            this.btnAbout.Text = "关于系统";
            this.btnAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAbout.Padding = new System.Windows.Forms.Padding(-26, 0, 0, 0);
            this.btnAbout.TextPadding = 0;
            this.btnAbout.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnAbout_MouseClick);
            this.btnAbout.MouseHover += new System.EventHandler(this.btnAbout_MouseHover);
            this.btnAbout.MouseLeave += new System.EventHandler(this.btnAbout_MouseLeave);
            // 
            // btnOpinstructions
            // 
            this.btnOpinstructions.AdaptImage = true;
            this.btnOpinstructions.BaseColor = System.Drawing.Color.White;
            this.btnOpinstructions.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnOpinstructions.ButtonBorderWidth = 0;
            this.btnOpinstructions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpinstructions.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOpinstructions.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOpinstructions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpinstructions.HoverColor = System.Drawing.Color.Empty;
            this.btnOpinstructions.HoverImage = null;
            this.btnOpinstructions.Image = global::DraleVik.Properties.Resources.Instructions;
            this.btnOpinstructions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpinstructions.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnOpinstructions.IsPureColor = true;
            this.btnOpinstructions.Location = new System.Drawing.Point(0, 55);
            this.btnOpinstructions.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpinstructions.Name = "btnOpinstructions";
            this.btnOpinstructions.NormalImage = null;
            this.btnOpinstructions.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnOpinstructions.PressedImage = null;
            this.btnOpinstructions.Radius = 0;
            this.btnOpinstructions.ShowButtonBorder = true;
            this.btnOpinstructions.Size = new System.Drawing.Size(115, 27);
            this.btnOpinstructions.TabIndex = 85;
            this.btnOpinstructions.Text = "操作说明";
            this.btnOpinstructions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpinstructions.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnOpinstructions.TextPadding = 0;
            this.btnOpinstructions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOpinstructions_MouseClick);
            this.btnOpinstructions.MouseLeave += new System.EventHandler(this.btnOpinstructions_MouseLeave);
            this.btnOpinstructions.MouseHover += new System.EventHandler(this.btnOpinstructions_MouseHover);
            // 
            // btnSoftUpdate
            // 
            this.btnSoftUpdate.AdaptImage = true;
            this.btnSoftUpdate.BaseColor = System.Drawing.Color.White;
            this.btnSoftUpdate.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnSoftUpdate.ButtonBorderWidth = 0;
            this.btnSoftUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSoftUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSoftUpdate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSoftUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSoftUpdate.HoverColor = System.Drawing.Color.Empty;
            this.btnSoftUpdate.HoverImage = null;
            this.btnSoftUpdate.Image = global::DraleVik.Properties.Resources.SoftUpdate;
            this.btnSoftUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSoftUpdate.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnSoftUpdate.IsPureColor = true;
            this.btnSoftUpdate.Location = new System.Drawing.Point(0, 28);
            this.btnSoftUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.btnSoftUpdate.Name = "btnSoftUpdate";
            this.btnSoftUpdate.NormalImage = null;
            this.btnSoftUpdate.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnSoftUpdate.PressedImage = null;
            this.btnSoftUpdate.Radius = 0;
            this.btnSoftUpdate.ShowButtonBorder = true;
            this.btnSoftUpdate.Size = new System.Drawing.Size(115, 27);
            this.btnSoftUpdate.TabIndex = 84;
            this.btnSoftUpdate.Text = "软件更新下载";
            this.btnSoftUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSoftUpdate.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnSoftUpdate.TextPadding = 0;
            this.btnSoftUpdate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnSoftUpdate_MouseClick);
            this.btnSoftUpdate.MouseHover += new System.EventHandler(this.btnSoftUpdate_MouseHover);
            this.btnSoftUpdate.MouseLeave += new System.EventHandler(this.btnSoftUpdate_MouseLeave);
            // 
            // btnUpdate
            // 
            this.btnUpdate.AdaptImage = true;
            this.btnUpdate.BaseColor = System.Drawing.Color.White;
            this.btnUpdate.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnUpdate.ButtonBorderWidth = 0;
            this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUpdate.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnUpdate.HoverColor = System.Drawing.Color.Empty;
            this.btnUpdate.HoverImage = null;
            this.btnUpdate.Image = global::DraleVik.Properties.Resources.Manual;
            this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdate.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnUpdate.IsPureColor = true;
            this.btnUpdate.Location = new System.Drawing.Point(0, 1);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.NormalImage = null;
            this.btnUpdate.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnUpdate.PressedImage = null;
            this.btnUpdate.Radius = 0;
            this.btnUpdate.ShowButtonBorder = true;
            this.btnUpdate.Size = new System.Drawing.Size(115, 27);
            this.btnUpdate.TabIndex = 82;
            this.btnUpdate.Text = "软件使用手册";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnUpdate.TextPadding = 0;
            this.btnUpdate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnUpdate_MouseClick);
            this.btnUpdate.MouseLeave += new System.EventHandler(this.btnUpdate_MouseLeave);
            this.btnUpdate.MouseHover += new System.EventHandler(this.btnUpdate_MouseHover);
            // 
            // btnOperateVideo
            // 
            this.btnOperateVideo.AdaptImage = true;
            this.btnOperateVideo.BaseColor = System.Drawing.Color.White;
            this.btnOperateVideo.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnOperateVideo.ButtonBorderWidth = 0;
            this.btnOperateVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOperateVideo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOperateVideo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOperateVideo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOperateVideo.HoverColor = System.Drawing.Color.Empty;
            this.btnOperateVideo.HoverImage = null;
            this.btnOperateVideo.Image = global::DraleVik.Properties.Resources.Video;
            this.btnOperateVideo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOperateVideo.ImageOffset = new System.Drawing.Point(10, 0);
            this.btnOperateVideo.IsPureColor = true;
            this.btnOperateVideo.Location = new System.Drawing.Point(0, 82);
            this.btnOperateVideo.Margin = new System.Windows.Forms.Padding(0);
            this.btnOperateVideo.Name = "btnOperateVideo";
            this.btnOperateVideo.NormalImage = null;
            this.btnOperateVideo.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnOperateVideo.PressedImage = null;
            this.btnOperateVideo.Radius = 0;
            this.btnOperateVideo.ShowButtonBorder = true;
            this.btnOperateVideo.Size = new System.Drawing.Size(115, 27);
            this.btnOperateVideo.TabIndex = 83;
            this.btnOperateVideo.Text = "操作流程视频";
            this.btnOperateVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOperateVideo.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnOperateVideo.TextPadding = 0;
            this.btnOperateVideo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOperateVideo_MouseClick);
            this.btnOperateVideo.MouseLeave += new System.EventHandler(this.btnOperateVideo_MouseLeave);
            this.btnOperateVideo.MouseHover += new System.EventHandler(this.btnOperateVideo_MouseHover);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.BackColor = System.Drawing.Color.White;
            this.dSkinToolTip1.Border = System.Drawing.Color.Transparent;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.Opacity = 0.9D;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.TipFore = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.dSkinToolTip1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            // 
            // BaseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BorderColor = System.Drawing.Color.White;
            this.BorderWidth = 0;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.White;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.CaptionHeight = 4;
            this.CaptionOffset = new System.Drawing.Point(10, 3);
            this.CaptionShowMode = DSkin.TextShowModes.Ordinary;
            this.ClientSize = new System.Drawing.Size(1366, 768);
            this.Controls.Add(this.panelTip);
            this.Controls.Add(this.dSkinTableLayoutPanel1);
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BaseForm";
            this.Margin = new System.Windows.Forms.Padding(-5);
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.ShadowWidth = 5;
            this.ShowShadow = true;
            this.MaximizeBox = false;
            this.Text = "智慧企业系统";
            this.Load += new System.EventHandler(this.BaseForm_Load);
            this.Shown += new System.EventHandler(this.BaseForm_Shown);
            this.SizeChanged += new System.EventHandler(this.BaseForm_SizeChanged);
            this.dSkinTableLayoutPanel1.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTopMiddle.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelDown.ResumeLayout(false);
            this.panelDownMiddle.ResumeLayout(false);
            this.panelTip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private DSkin.Controls.DSkinTableLayoutPanel dSkinTableLayoutPanel1;
        private DSkin.Controls.DSkinNewPanel panelDownMiddle;
        private DSkin.Controls.DSkinPanel panelContent;
        private DSkin.Controls.DSkinLabel lblBottomInfo;
        private DSkin.Controls.DSkinNewPanel panelTopMiddle;
        private DSkin.Controls.DSkinPanel panelDown;
        /// <summary>
        /// Added to the form before the table layout, so it sits above it in z-order and can
        /// overlay the title area. It starts hidden.
        /// </summary>
        private DSkin.Controls.DSkinPanel panelTip;
        private DSkin.Controls.DSkinButton btnAbout;
        private DSkin.Controls.DSkinButton btnSoftUpdate;
        private DSkin.Controls.DSkinButton btnUpdate;
        private DSkin.Controls.DSkinPanel panelTitle;
        private DSkin.Controls.DSkinLabel lblLockInfo;
        private DSkin.Controls.DSkinLabel lblTitle;
        private DSkin.Controls.DSkinLabel lblTitleSplit;
        private DSkin.Controls.DSkinLabel lblMax;
        private DSkin.Controls.DSkinLabel lblTip;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel lblMin;
        private DSkin.Controls.DSkinPanel panelTop;
        private DSkin.Controls.DSkinLabel panelBZH;
        private DSkin.Controls.DSkinLabel lblJJB;
        private DSkin.Controls.DSkinLabel lblABYH;
        private DSkin.Controls.DSkinLabel lblBSZZ;
        private DSkin.Controls.DSkinLabel lblBSJC;
        private DSkin.Controls.DSkinButton btnOperateVideo;
        private DSkin.Controls.DSkinButton btnOpinstructions;
        private DSkin.Controls.DSkinLabel lblZTB;
    }
}
