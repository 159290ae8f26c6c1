using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoHelper;
using DraleVik.AnBiaoOptimization;
using DraleVik.AnBiaoOptimization.CheckControl;
using TalmeLia.QingBiao.Common;

namespace TalmeLia.QingBiao.Control.Component
{
    partial class QBResultBSJC
    {
        /// <summary> 
        /// 必需的设计器变量。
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.pictureBoxImport = new DSkin.Controls.DSkinPictureBox();
            this.checkInfo1 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.checkInfo8 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.checkInfo2 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.checkInfo7 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.checkInfo3 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.checkInfo6 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.checkInfo4 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.checkInfo5 = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint();
            this.dskinTabControl1 = new DSkin.Controls.DSkinTabControl();
            this.dskinTabPage1 = new DSkin.Controls.DSkinTabPage();
            this.dskinGridList1 = new DSkin.Controls.DSkinGridList();
            this.dskinTabPage6 = new DSkin.Controls.DSkinTabPage();
            this.dataGridView2 = new DSkin.Controls.DSkinGridList();
            this.dskinTabPage3 = new DSkin.Controls.DSkinTabPage();
            this.listDanWeiJiaFen = new DSkin.Controls.DSkinGridList();
            this.dskinTabPage4 = new DSkin.Controls.DSkinTabPage();
            this.listDanWeiKouFen = new DSkin.Controls.DSkinGridList();
            this.dskinTabPage5 = new DSkin.Controls.DSkinTabPage();
            this.listRenYuanJiaFen = new DSkin.Controls.DSkinGridList();
            this.dskinTabPage7 = new DSkin.Controls.DSkinTabPage();
            this.listRenYuanKouFen = new DSkin.Controls.DSkinGridList();
            this.dskinTabPage8 = new DSkin.Controls.DSkinTabPage();
            this.dskinGridList2 = new DSkin.Controls.DSkinGridList();
            this.dskinTabPage2 = new DSkin.Controls.DSkinTabPage();
            this.dskinListBoxSourceQuestion = new DSkin.Controls.DSkinListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImport)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.dskinTabControl1)).BeginInit();
            this.dskinTabControl1.SuspendLayout();
            this.dskinTabPage1.SuspendLayout();

            this.dskinTabPage6.SuspendLayout();

            this.dskinTabPage3.SuspendLayout();

            this.dskinTabPage4.SuspendLayout();

            this.dskinTabPage5.SuspendLayout();

            this.dskinTabPage7.SuspendLayout();
            this.dskinTabPage8.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.dskinGridList2)).BeginInit();
            this.dskinTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dskinListBoxSourceQuestion)).BeginInit();
            this.SuspendLayout();

            // 
            // pictureBoxImport
            // 
            this.pictureBoxImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxImport.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.imgImport;
            this.pictureBoxImport.Images = new System.Drawing.Image[] {
        global::TalmeLia.QingBiao.Control.Properties.Resources.imgImport,
        global::TalmeLia.QingBiao.Control.Properties.Resources.imgImport,
        global::TalmeLia.QingBiao.Control.Properties.Resources.imgImport};
            this.pictureBoxImport.Location = new System.Drawing.Point(468, 62);
            this.pictureBoxImport.MouseDownImage = null;
            this.pictureBoxImport.Name = "pictureBoxImport";
            this.pictureBoxImport.Size = new System.Drawing.Size(128, 32);
            this.pictureBoxImport.TabIndex = 18;
            this.pictureBoxImport.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseClick);
            // 
            // checkInfo1
            // 
            this.checkInfo1.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo1.CheckName = "建设单位";
            this.checkInfo1.CheckTag = "jsbj";
            this.checkInfo1.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo1.isDrawPanelBackColor = false;
            this.checkInfo1.Location = new System.Drawing.Point(8, 62);
            this.checkInfo1.Name = "checkInfo1";
            this.checkInfo1.Size = new System.Drawing.Size(85, 56);
            this.checkInfo1.TabIndex = 15;
            // 
            // checkInfo8
            // 
            this.checkInfo8.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo8.CheckName = "技术负责人";
            this.checkInfo8.CheckTag = "jsc";
            this.checkInfo8.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo8.isDrawPanelBackColor = false;
            this.checkInfo8.Location = new System.Drawing.Point(482, 62);
            this.checkInfo8.Name = "checkInfo8";
            this.checkInfo8.Size = new System.Drawing.Size(85, 56);
            this.checkInfo8.TabIndex = 15;
            // 
            // checkInfo2
            // 
            this.checkInfo2.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo2.CheckName = "监理单位";
            this.checkInfo2.CheckTag = "jlbj";
            this.checkInfo2.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo2.isDrawPanelBackColor = false;
            this.checkInfo2.Location = new System.Drawing.Point(99, 62);
            this.checkInfo2.Name = "checkInfo2";
            this.checkInfo2.Size = new System.Drawing.Size(85, 56);
            this.checkInfo2.TabIndex = 15;
            // 
            // checkInfo7
            // 
            this.checkInfo7.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo7.CheckName = "专家";
            this.checkInfo7.CheckTag = "zj";
            this.checkInfo7.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo7.isDrawPanelBackColor = false;
            this.checkInfo7.Location = new System.Drawing.Point(393, 62);
            this.checkInfo7.Name = "checkInfo7";
            this.checkInfo7.Size = new System.Drawing.Size(69, 56);
            this.checkInfo7.TabIndex = 15;
            // 
            // checkInfo3
            // 
            this.checkInfo3.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo3.CheckName = "施工单位";
            this.checkInfo3.CheckTag = "sgbj";
            this.checkInfo3.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo3.isDrawPanelBackColor = false;
            this.checkInfo3.Location = new System.Drawing.Point(190, 62);
            this.checkInfo3.Name = "checkInfo3";
            this.checkInfo3.Size = new System.Drawing.Size(85, 56);
            this.checkInfo3.TabIndex = 15;
            // 
            // checkInfo6
            // 
            this.checkInfo6.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo6.CheckName = "项目经理";
            this.checkInfo6.CheckTag = "xmjl";
            this.checkInfo6.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo6.isDrawPanelBackColor = false;
            this.checkInfo6.Location = new System.Drawing.Point(298, 62);
            this.checkInfo6.Name = "checkInfo6";
            this.checkInfo6.Size = new System.Drawing.Size(85, 56);
            this.checkInfo6.TabIndex = 15;
            // 
            // checkInfo4
            // 
            this.checkInfo4.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo4.CheckName = "质量负责人";
            this.checkInfo4.CheckTag = "zlfzr";
            this.checkInfo4.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo4.isDrawPanelBackColor = false;
            this.checkInfo4.Location = new System.Drawing.Point(8, 124);
            this.checkInfo4.Name = "checkInfo4";
            this.checkInfo4.Size = new System.Drawing.Size(85, 56);
            this.checkInfo4.TabIndex = 15;
            // 
            // checkInfo5
            // 
            this.checkInfo5.BackColor = System.Drawing.Color.Transparent;
            this.checkInfo5.CheckName = "安全负责人";
            this.checkInfo5.CheckTag = "aqfzr";
            this.checkInfo5.Dock = System.Windows.Forms.DockStyle.None;
            this.checkInfo5.isDrawPanelBackColor = false;
            this.checkInfo5.Location = new System.Drawing.Point(190, 124);
            this.checkInfo5.Name = "checkInfo5";
            this.checkInfo5.Size = new System.Drawing.Size(85, 56);
            this.checkInfo5.TabIndex = 15;
            // 
            // dskinTabControl1
            // 
            this.dskinTabControl1.BitmapCache = false;
            this.dskinTabControl1.Controls.Add(this.dskinTabPage1);
            this.dskinTabControl1.Controls.Add(this.dskinTabPage6);
            this.dskinTabControl1.Controls.Add(this.dskinTabPage3);
            this.dskinTabControl1.Controls.Add(this.dskinTabPage4);
            this.dskinTabControl1.Controls.Add(this.dskinTabPage5);
            this.dskinTabControl1.Controls.Add(this.dskinTabPage7);
            this.dskinTabControl1.Controls.Add(this.dskinTabPage8);
            this.dskinTabControl1.Controls.Add(this.dskinTabPage2);
            this.dskinTabControl1.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(206)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(206)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(206)))), ((int)(((byte)(255)))))};
            this.dskinTabControl1.ItemBackgroundImage = null;
            this.dskinTabControl1.ItemBackgroundImageHover = null;
            this.dskinTabControl1.ItemBackgroundImageSelected = null;
            this.dskinTabControl1.Location = new System.Drawing.Point(0, 184);
            this.dskinTabControl1.Name = "dskinTabControl1";
            this.dskinTabControl1.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(194)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(192)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))))};
            this.dskinTabControl1.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.dskinTabControl1.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(194)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(205)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))))};
            this.dskinTabControl1.Size = new System.Drawing.Size(619, 447);
            this.dskinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dskinTabControl1.TabIndex = 25;
            this.dskinTabControl1.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.dskinTabControl1.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.dskinTabControl1.UpdownBtnBackColor = System.Drawing.Color.Transparent;
            this.dskinTabControl1.UpdownBtnBorderColor = System.Drawing.Color.White;
            // 
            // dskinTabPage1
            // 
            this.dskinTabPage1.BackColor = System.Drawing.Color.White;
            this.dskinTabPage1.Controls.Add(this.dskinGridList1);
            this.dskinTabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dskinTabPage1.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage1.Name = "dskinTabPage1";
            this.dskinTabPage1.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage1.TabIndex = 0;
            this.dskinTabPage1.TabItemImage = null;
            this.dskinTabPage1.Text = "标准工序质量验收结果";
            // 
            // dskinGridList1
            // 
            this.dskinGridList1.BackPageButton = null;
            this.dskinGridList1.Cursor = System.Windows.Forms.Cursors.Default;
            this.dskinGridList1.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.dskinGridList1.EnabledOrder = false;
            this.dskinGridList1.EnablePage = false;
            // 
            // dskinGridList1.FirstPageButton
            // 
            this.dskinGridList1.FirstPageButton = null;
            // 
            // dskinGridList1.GoPageButton
            // 
            this.dskinGridList1.GoPageButton = null;
            this.dskinGridList1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dskinGridList1.HeaderFont = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.dskinGridList1.Location = new System.Drawing.Point(0, 0);
            this.dskinGridList1.Name = "dskinGridList1";
            this.dskinGridList1.Size = new System.Drawing.Size(598, 447);
            this.dskinGridList1.SortBoolean = true;
            this.dskinGridList1.TabIndex = 1;
            // 
            // dskinTabPage6
            // 
            this.dskinTabPage6.BackColor = System.Drawing.Color.White;
            this.dskinTabPage6.Controls.Add(this.dataGridView2);
            this.dskinTabPage6.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage6.Name = "dskinTabPage6";
            this.dskinTabPage6.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage6.TabIndex = 1;
            this.dskinTabPage6.TabItemImage = null;
            this.dskinTabPage6.Text = "隐蔽前通知记录";
            // 
            // dataGridView2
            // 
            this.dataGridView2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView2.BackPageButton = null;
            this.dataGridView2.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridView2.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.dataGridView2.EnabledOrder = false;
            this.dataGridView2.EnablePage = false;
            // 
            // dataGridView2.FirstPageButton
            // 
            this.dataGridView2.FirstPageButton = null;
            // 
            // dataGridView2.GoPageButton
            // 
            this.dataGridView2.GoPageButton = null;
            this.dataGridView2.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridView2.HeaderFont = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(598, 447);
            this.dataGridView2.SortBoolean = true;
            this.dataGridView2.TabIndex = 1;
            // 
            // dskinTabPage3
            // 
            this.dskinTabPage3.BackColor = System.Drawing.Color.White;
            this.dskinTabPage3.Controls.Add(this.listDanWeiJiaFen);
            this.dskinTabPage3.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage3.Name = "dskinTabPage3";
            this.dskinTabPage3.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage3.TabIndex = 2;
            this.dskinTabPage3.TabItemImage = null;
            this.dskinTabPage3.Text = "单位工程质量控制资料核查记录表及核查结论";
            // 
            // listDanWeiJiaFen
            // 
            this.listDanWeiJiaFen.BackPageButton = null;
            this.listDanWeiJiaFen.Cursor = System.Windows.Forms.Cursors.Default;
            this.listDanWeiJiaFen.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listDanWeiJiaFen.EnabledOrder = false;
            this.listDanWeiJiaFen.EnablePage = false;
            // 
            // listDanWeiJiaFen.FirstPageButton
            // 
            this.listDanWeiJiaFen.FirstPageButton = null;
            // 
            // listDanWeiJiaFen.GoPageButton
            // 
            this.listDanWeiJiaFen.GoPageButton = null;
            this.listDanWeiJiaFen.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.listDanWeiJiaFen.HeaderFont = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.listDanWeiJiaFen.Location = new System.Drawing.Point(0, 0);
            this.listDanWeiJiaFen.Name = "listDanWeiJiaFen";
            this.listDanWeiJiaFen.Size = new System.Drawing.Size(598, 447);
            this.listDanWeiJiaFen.SortBoolean = true;
            this.listDanWeiJiaFen.TabIndex = 1;
            // 
            // dskinTabPage4
            // 
            this.dskinTabPage4.BackColor = System.Drawing.Color.White;
            this.dskinTabPage4.Controls.Add(this.listDanWeiKouFen);
            this.dskinTabPage4.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage4.Name = "dskinTabPage4";
            this.dskinTabPage4.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage4.TabIndex = 3;
            this.dskinTabPage4.TabItemImage = null;
            this.dskinTabPage4.Text = "建设单位扣分记录";
            // 
            // listDanWeiKouFen
            // 
            this.listDanWeiKouFen.BackPageButton = null;
            this.listDanWeiKouFen.Cursor = System.Windows.Forms.Cursors.Default;
            this.listDanWeiKouFen.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listDanWeiKouFen.EnabledOrder = false;
            this.listDanWeiKouFen.EnablePage = false;
            // 
            // listDanWeiKouFen.FirstPageButton
            // 
            this.listDanWeiKouFen.FirstPageButton = null;
            // 
            // listDanWeiKouFen.GoPageButton
            // 
            this.listDanWeiKouFen.GoPageButton = null;
            this.listDanWeiKouFen.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.listDanWeiKouFen.HeaderFont = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.listDanWeiKouFen.Location = new System.Drawing.Point(0, 0);
            this.listDanWeiKouFen.Name = "listDanWeiKouFen";
            this.listDanWeiKouFen.Size = new System.Drawing.Size(598, 447);
            this.listDanWeiKouFen.SortBoolean = true;
            this.listDanWeiKouFen.TabIndex = 1;
            // 
            // dskinTabPage5
            // 
            this.dskinTabPage5.BackColor = System.Drawing.Color.White;
            this.dskinTabPage5.Controls.Add(this.listRenYuanJiaFen);
            this.dskinTabPage5.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage5.Name = "dskinTabPage5";
            this.dskinTabPage5.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage5.TabIndex = 4;
            this.dskinTabPage5.TabItemImage = null;
            this.dskinTabPage5.Text = "关键人员现场履责监督评估考核记录表加分";
            // 
            // listRenYuanJiaFen
            // 
            this.listRenYuanJiaFen.BackPageButton = null;
            this.listRenYuanJiaFen.Cursor = System.Windows.Forms.Cursors.Default;
            this.listRenYuanJiaFen.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listRenYuanJiaFen.EnabledOrder = false;
            this.listRenYuanJiaFen.EnablePage = false;
            // 
            // listRenYuanJiaFen.FirstPageButton
            // 
            this.listRenYuanJiaFen.FirstPageButton = null;
            // 
            // listRenYuanJiaFen.GoPageButton
            // 
            this.listRenYuanJiaFen.GoPageButton = null;
            this.listRenYuanJiaFen.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.listRenYuanJiaFen.HeaderFont = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.listRenYuanJiaFen.Location = new System.Drawing.Point(0, 0);
            this.listRenYuanJiaFen.Name = "listRenYuanJiaFen";
            this.listRenYuanJiaFen.Size = new System.Drawing.Size(598, 447);
            this.listRenYuanJiaFen.SortBoolean = true;
            this.listRenYuanJiaFen.TabIndex = 1;
            // 
            // dskinTabPage7
            // 
            this.dskinTabPage7.BackColor = System.Drawing.Color.White;
            this.dskinTabPage7.Controls.Add(this.listRenYuanKouFen);
            this.dskinTabPage7.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage7.Name = "dskinTabPage7";
            this.dskinTabPage7.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage7.TabIndex = 5;
            this.dskinTabPage7.TabItemImage = null;
            this.dskinTabPage7.Text = "关键人员现场履责监督评估考核记录表扣分";
            // 
            // listRenYuanKouFen
            // 
            this.listRenYuanKouFen.BackPageButton = null;
            this.listRenYuanKouFen.Cursor = System.Windows.Forms.Cursors.Default;
            this.listRenYuanKouFen.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listRenYuanKouFen.EnabledOrder = false;
            this.listRenYuanKouFen.EnablePage = false;
            // 
            // listRenYuanKouFen.FirstPageButton
            // 
            this.listRenYuanKouFen.FirstPageButton = null;
            // 
            // listRenYuanKouFen.GoPageButton
            // 
            this.listRenYuanKouFen.GoPageButton = null;
            this.listRenYuanKouFen.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.listRenYuanKouFen.HeaderFont = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.listRenYuanKouFen.Location = new System.Drawing.Point(0, 0);
            this.listRenYuanKouFen.Name = "listRenYuanKouFen";
            this.listRenYuanKouFen.Size = new System.Drawing.Size(598, 447);
            this.listRenYuanKouFen.SortBoolean = true;
            this.listRenYuanKouFen.TabIndex = 1;
            // 
            // dskinTabPage8
            // 
            this.dskinTabPage8.BackColor = System.Drawing.Color.White;
            this.dskinTabPage8.Controls.Add(this.dskinGridList2);
            this.dskinTabPage8.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage8.Name = "dskinTabPage8";
            this.dskinTabPage8.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage8.TabIndex = 7;
            this.dskinTabPage8.TabItemImage = null;
            this.dskinTabPage8.Text = "单位（子单位）工程质量竣工验收记录表";
            // 
            // dskinGridList2
            // 
            this.dskinGridList2.BackPageButton = null;
            this.dskinGridList2.Cursor = System.Windows.Forms.Cursors.Default;
            this.dskinGridList2.DoubleItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.dskinGridList2.EnabledOrder = false;
            this.dskinGridList2.EnablePage = false;

            this.dskinGridList2.FirstPageButton = null;

            this.dskinGridList2.GoPageButton = null;
            this.dskinGridList2.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dskinGridList2.HeaderFont = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.dskinGridList2.Location = new System.Drawing.Point(0, 0);
            this.dskinGridList2.Name = "dskinGridList2";
            this.dskinGridList2.Size = new System.Drawing.Size(598, 447);
            this.dskinGridList2.SortBoolean = true;
            this.dskinGridList2.TabIndex = 1;
            // 
            // dskinTabPage2
            // 
            this.dskinTabPage2.BackColor = System.Drawing.Color.White;
            this.dskinTabPage2.Controls.Add(this.dskinListBoxSourceQuestion);
            this.dskinTabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dskinTabPage2.Location = new System.Drawing.Point(21, 0);
            this.dskinTabPage2.Name = "dskinTabPage2";
            this.dskinTabPage2.Size = new System.Drawing.Size(598, 447);
            this.dskinTabPage2.TabIndex = 6;
            this.dskinTabPage2.TabItemImage = null;
            this.dskinTabPage2.Text = "评估考核记录表存在问题";
            // 
            // dskinListBoxSourceQuestion
            // 
            this.dskinListBoxSourceQuestion.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.dskinListBoxSourceQuestion.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.dskinListBoxSourceQuestion.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.dskinListBoxSourceQuestion.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(177)))), ((int)(((byte)(205)))));
            this.dskinListBoxSourceQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dskinListBoxSourceQuestion.InnerScrollBar.ShowArrow = true;
            this.dskinListBoxSourceQuestion.ItemBackColor = System.Drawing.Color.Transparent;
            this.dskinListBoxSourceQuestion.ItemBorderColor = System.Drawing.Color.Transparent;
            this.dskinListBoxSourceQuestion.ItemFont = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.dskinListBoxSourceQuestion.Items.AddRange(new string[] {
            "建设单位->是否将工程名称、建设规模标识在现场大门醒目位置？",
            "建设单位->建设、监理、施工单位与 “责任主体单位工程质量现场检查记录表” 一致？",
            "建设单位->法定代表人与授权委托书上的法人一致？",
            "建设单位->进场投标人员与投标文件一致？",
            "建设单位->对项目合同内容向现场项目部交底并附交底记录？",
            "建设单位->工程的开、竣工时间与计划是否相同？",
            "建设单位->施工组织设计或施工方案及施工总进度计划编制、审批程序？",
            "建设单位->施工现场，环境影响控制措施及效果/扬尘治理措施落实情况？",
            "监理单位->监理公司授权书及《监理机构组织机构与基本情况》？",
            "监理单位->监理人员签到表与《现场监理组织机构与基本情况》中列表人员相同并在岗?",
            "施工单位->中标施工单位名称、资质与合同文本一致？",
            "施工单位->施工单位进场投标人员与投标文件一致？",
            "施工单位->法定代表人与授权委托书上的法人一致？",
            "施工单位->施工组织设计审批手续齐全、内容齐全？",
            "项目经理->项目经理与企业授权书一致并签字，与《施工单位和项目负责人关键岗位人员质量行为档案检查记录表》列表项目经理信息一致？",
            "项目经理->项目经理对合同文件逐项向现场项目部交底，交底资料齐全？",
            "项目经理->项目经理到岗记录？",
            "技术负责人->技术负责人签字与《施工单位和项目负责人施工阶段关键岗位人员质量行为档案检查记录表》中的姓名相同并签字？",
            "技术负责人->技术负责人填写的内容完整(工程检查意见、存在主要问题、整改情况及执法结果、保护工程感受) ？",
            "质量管理人员->专职 \"质量员、材料员、资料员、工长\"（劳务公司对应人员）姓名与 “现场情况记录表”中所填写的相同并签字且填写完整？",
            "质量管理人员->\"专职质量员\"数量满足要求？",
            "安全员->专职质检员、作业队长、专职安全员姓名与《施工现场（单位工程）实体质量、安全生产管理资料检查记录表》中所填写的相同并签字且填写完整？",
            "检测人员->检测人员的持证数量和有效期是否符合要求,检测人员到位情况?",
            "专家->技术负责人与专家核查的姓名一致？",
            "专家->到岗情况（2名技术专家现场核查记录、补充核查、联系卡、邮件截图）？",
            "专家->参加人员情况与现场抽查结果的一致性？",
            "专家->施工单位和项目负责人施工阶段关键岗位人员质量行为档案核查意见和核查结论两个专家意见一致？",
            "专家->核查结论出现“满足要求”，原因说明一致？",
            "专家->核查结论出现“需要加强”，专家与检查人员意见一致？",
            "专家->单位工程质量控制资料核查结论”出现“满足要求”和“满足要求，表述“满足要求”的原因须与《部门和企业负责人质量资料核查表》一致？",
            "专家->核查结论出现“满足要求”，原因说明一致？",
            "专家->核查结论出现“需要加强”，专家与检查人员意见一致？",
            "专家->核查结论应反馈项目经理部，与现场检查谈话的内容一致？",
            "专家->检查“工程实体耐久性及使用功能情况”与现场检查结果一致？",
            "专家->检查“记录资料整理情况”与现场检查结果一致？",
            "专家->检查地基基础、主体结构和混凝土墙体加固工程。要求达到安全性能，结构无变形，无渗漏、开裂。与现场检查结果一致？",
            "专家->检查涉及安全、节能、环境保护和主要使用功能的子分部工程质量验收结论与现场检查一致？",
            "专家->检查主要工程材料的性能、复试结果、不合格品处置满足要求并正确签证？",
            "专家->现场核查内容，核查现场质量控制措施是否落实（隐蔽工程检查、样板引路、三检落实、质量控制工时落实、设备调试等）？",
            "专家->工程技术档案经过竣工图纸重新绘制、完整准确；工程质量保修书、用户使用说明书等资料是否齐全准确？",
            "其它->从业人员现场履职情况监督评估记录表填写是否真实、准确（达到三个 100% ）?",
            "其它->具备工程质量保修书验收条件一致（用户评价）？",
            "其它->现场队伍人员“姓名、身份证、联系电话、职务、专业”监督适用性？",
            "其它->存在问题整改表，存在问题与文字描述一致？",
            "其它->质量管理人员(施工项目管理人员)安排是否合理与《质量管理人员(施工项目管理人员)安排合理情况核查表》一致？"});
            this.dskinListBoxSourceQuestion.Location = new System.Drawing.Point(0, 0);
            this.dskinListBoxSourceQuestion.Name = "dskinListBoxSourceQuestion";
            this.dskinListBoxSourceQuestion.Size = new System.Drawing.Size(598, 447);
            this.dskinListBoxSourceQuestion.TabIndex = 0;
            // 
            // QBResultBSJC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.dskinTabControl1);

            this.Controls.Add(this.pictureBoxImport);

            this.DUIControls.Add(this.checkInfo8);
            this.DUIControls.Add(this.checkInfo7);
            this.DUIControls.Add(this.checkInfo2);
            this.DUIControls.Add(this.checkInfo6);
            this.DUIControls.Add(this.checkInfo3);
            this.DUIControls.Add(this.checkInfo5);
            this.DUIControls.Add(this.checkInfo4);
            this.DUIControls.Add(this.checkInfo1);
            this.Name = "QBResultBSJC";
            this.Size = new System.Drawing.Size(619, 631);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImport)).EndInit();

            this.dskinTabControl1.ResumeLayout(false);
            this.dskinTabPage1.ResumeLayout(false);

            this.dskinTabPage6.ResumeLayout(false);

            this.dskinTabPage3.ResumeLayout(false);

            this.dskinTabPage4.ResumeLayout(false);

            this.dskinTabPage5.ResumeLayout(false);

            this.dskinTabPage7.ResumeLayout(false);
            this.dskinTabPage8.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.dskinGridList2)).EndInit();
            this.dskinTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dskinListBoxSourceQuestion)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DSkin.Controls.DSkinPictureBox pictureBoxImport;

        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo8;
        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo7;
        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo2;
        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo6;
        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo3;
        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo5;
        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo4;
        private DraleVik.AnBiaoOptimization.CheckControl.CheckPoint checkInfo1;
        private DSkin.Controls.DSkinTabControl dskinTabControl1;
        private DSkin.Controls.DSkinTabPage dskinTabPage1;
        private DSkin.Controls.DSkinGridList dskinGridList1;
        private DSkin.Controls.DSkinTabPage dskinTabPage6;
        private DSkin.Controls.DSkinGridList dataGridView2;
        private DSkin.Controls.DSkinTabPage dskinTabPage3;
        private DSkin.Controls.DSkinGridList listDanWeiJiaFen;
        private DSkin.Controls.DSkinTabPage dskinTabPage4;
        private DSkin.Controls.DSkinGridList listDanWeiKouFen;
        private DSkin.Controls.DSkinTabPage dskinTabPage5;
        private DSkin.Controls.DSkinGridList listRenYuanJiaFen;
        private DSkin.Controls.DSkinTabPage dskinTabPage7;
        private DSkin.Controls.DSkinGridList listRenYuanKouFen;
        private DSkin.Controls.DSkinTabPage dskinTabPage2;
        private DSkin.Controls.DSkinListBox dskinListBoxSourceQuestion;

        private DSkin.Controls.DSkinTabPage dskinTabPage8;
        private DSkin.Controls.DSkinGridList dskinGridList2;
    }
}
