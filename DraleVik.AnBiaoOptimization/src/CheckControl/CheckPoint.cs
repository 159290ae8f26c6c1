/*
 * Displays one check item as a DSkin DirectUI row: its name, a requirement text looked up by that
 * name, a status icon, and a details button. The caller builds the row with a name-to-requirement
 * dictionary, sets the public properties, calls Init, and then calls SetImage as the check moves
 * from running to its result. When the details icon is clicked, a modal frmCheckView opens with
 * the row's Tag, name and requirement text, taken from the values that Init stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DraleVik.AnBiaoOptimization.CheckControl
{
    /// <summary>
    /// A fixed 898 by 42 row with absolutely placed children, so it is meant to be stacked by a
    /// parent container.
    /// </summary>
    public class CheckPoint : DuiBaseControl
    {
        /// <summary>
        /// Holds the caller's dictionary reference, not a copy, so entries the caller adds later
        /// are seen by later SetRequirement calls.
        /// </summary>
        private Dictionary<string, string> Requirement;//核查要求
        public string CheckName { get; set; }           //核查项名称
        public string CheckTag { get; set; }            //核查项Tag
        public string CheckRequirement { get; set; }    //核查要求
        /// <summary>
        /// Read only inside Init, so changing it afterwards has no effect until Init runs again.
        /// </summary>
        public bool isDrawPanelBackColor { get; set; }  //单色填充

        public CheckPoint(Dictionary<String, String> checkListRequirement)
        {
            Requirement = new Dictionary<string, string>();
            InitializeComponent();
            // Every requirement lookup uses this dictionary, so it must hold an entry for each
            // CheckName this row can get.
            this.Requirement = checkListRequirement;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Call Init only after CheckName, CheckTag and isDrawPanelBackColor are set.
            // SetRequirement runs first because the requirement label reads CheckRequirement.
            SetRequirement();
            // The view click reads this Tag, so Init must run before the row is clicked.
            this.Tag = CheckTag;

            // The label is only 107 pixels wide with AutoEllipsis, so long names are cut off; the
            // tooltip shows the full name.
            this.lblName.Text = CheckName;
            this.lblName.ToolTip = CheckName;
            // Needs an exact string match; any change to the item name hides the warning.
            this.lblWarm.Visible = CheckName == "投标(响应)文件签字盖章情况检查";

            // The requirement label is 673 pixels wide and also truncates, so the tooltip again
            // carries the full text.
            this.lblRequirement.Text = CheckRequirement;
            this.lblRequirement.ToolTip = CheckRequirement;

            //单色填充时使用浅灰背景，否则为白色
            this.BackColor = isDrawPanelBackColor ? Color.FromArgb(250, 250, 250) : Color.White;
        }

        /// <summary>
        /// 添加核查要求
        /// </summary>
        public void SetRequirement()
        {
            // Throws KeyNotFoundException when CheckName is not a key in the dictionary given to
            // the constructor, and ArgumentNullException when CheckName is null.
            this.CheckRequirement = Requirement[this.CheckName];
        }

        /// <summary>
        /// 根据校验是否通过，设置图片
        /// </summary>
        /// <param name="index"></param>
        public void SetImage(int index)
        {
            // 0 is checking, 1 failed, 2 passed and 3 the warning state. Any other value changes
            // nothing. picZJ sits at the same spot as picResult, so case 3 hides picResult, and no
            // other case makes it visible again.
            switch (index)
            {
                // Sets the image on picResult but not its visibility, so the row shows the loading
                // icon again after a state other than 3.
                case 0:
                    this.picResult.Image = Properties.Resources.loading;
                    this.picView.Visible = false;
                    this.picZJ.Visible = false;
                    break;
                case 1:
                    // The error image replaces whichever image was there, so a later call with 0
                    // or 2 clears the failure display.
                    this.picResult.Image = Properties.Resources.error;
                    // Only a failed check can open details.
                    this.picView.Visible = true;
                    this.picZJ.Visible = false;
                    break;
                case 2:
                    this.picResult.Image = Properties.Resources.normal;
                    this.picView.Visible = false;
                    this.picZJ.Visible = false;
                    break;
                case 3:
                    this.picResult.Visible = false;
                    this.picView.Visible = false;
                    this.picZJ.Visible = true;
                    break;
            }
        }
        #region 事件处理

        /// <summary>
        /// 查看详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicView_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // All three arguments come from values set by Init, so the dialog shows exactly what
            // the row displays. Tag.ToString throws if CheckTag was null when Init ran.
            frmCheckView frm = new frmCheckView(this.Tag.ToString(), this.lblName.Text, this.lblRequirement.Text);
            // Modal, so it blocks this screen until the dialog is closed.
            frm.ShowDialog();
        }
        #endregion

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRequirement = new DSkin.DirectUI.DuiLabel();
            this.lblName = new DSkin.DirectUI.DuiLabel();
            this.picResult = new DSkin.DirectUI.DuiPictureBox();
            this.picView = new DSkin.DirectUI.DuiPictureBox();
            this.picZJ = new DSkin.DirectUI.DuiPictureBox();
            this.lblWarm = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblName.Location = new System.Drawing.Point(34, 11);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(107, 21);
            this.lblName.TabIndex = 86;
            this.lblName.Text = "名称名称";
            // 
            // lblRequirement
            // 
            this.lblRequirement.AutoEllipsis = true;
            this.lblRequirement.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRequirement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblRequirement.Location = new System.Drawing.Point(145, 10);
            this.lblRequirement.Name = "lblRequirement";
            this.lblRequirement.Size = new System.Drawing.Size(673, 21);
            this.lblRequirement.TabIndex = 88;
            this.lblRequirement.Text = "名称名称";
            // 
            // picView
            // 
            this.picView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picView.AutoSize = true;
            this.picView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picView.DesignModeCanResize = false;
            this.picView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picView.Image = global::DraleVik.AnBiaoOptimization.Properties.Resources.view_Hover;
            this.picView.Images = new global::System.Drawing.Image[] {
        global::DraleVik.AnBiaoOptimization.Properties.Resources.view_Hover};
            this.picView.Location = new System.Drawing.Point(856, 12);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(16, 16);
            this.picView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.picView.TabIndex = 88;
            this.picView.Tag = "";
            this.picView.ToolTip = "";
            this.picView.Visible = false;
            this.picView.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.PicView_MouseClick);
            // 
            // picZJ
            // 
            this.picZJ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picZJ.AutoSize = true;
            this.picZJ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picZJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picZJ.DesignModeCanResize = false;
            this.picZJ.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picZJ.Image = global::DraleVik.AnBiaoOptimization.Properties.Resources.warning;
            this.picZJ.Images = new global::System.Drawing.Image[] {
        global::DraleVik.AnBiaoOptimization.Properties.Resources.warning};
            this.picZJ.Location = new System.Drawing.Point(830, 12);
            this.picZJ.Name = "picZJ";
            this.picZJ.Size = new System.Drawing.Size(16, 16);
            this.picZJ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picZJ.TabIndex = 88;
            this.picZJ.Tag = "";
            this.picZJ.ToolTip = "";
            this.picZJ.Visible = false;
            // 
            // picResult
            // 
            this.picResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picResult.AutoSize = true;
            this.picResult.DesignModeCanResize = false;
            this.picResult.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picResult.Image = global::DraleVik.AnBiaoOptimization.Properties.Resources.loading;
            this.picResult.Images = new global::System.Drawing.Image[] {
        global::DraleVik.AnBiaoOptimization.Properties.Resources.loading};
            this.picResult.Location = new System.Drawing.Point(830, 12);
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size(16, 16);
            this.picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.picResult.TabIndex = 88;
            this.picResult.Tag = "OK";
            // 
            // lblWarm
            // 
            this.lblWarm.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWarm.ForeColor = System.Drawing.Color.Red;
            this.lblWarm.Location = new System.Drawing.Point(526, 11);
            this.lblWarm.Name = "lblWarm";
            this.lblWarm.Size = new System.Drawing.Size(300, 21);
            this.lblWarm.Text = "请将手写签字盖章情况放在最后顺序页";
            // 
            // CheckPoint
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picZJ);
            this.Controls.Add(this.lblRequirement);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.picResult);
            this.Controls.Add(this.picView);
            this.Controls.Add(this.lblWarm);
            this.Size = new System.Drawing.Size(898, 42);
            this.ResumeLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private DuiLabel lblRequirement;
        private DuiLabel lblName;
        private DuiPictureBox picView;
        private DuiPictureBox picZJ;
        /// <summary>
        /// Public, so outside code can change the icon directly without going through SetImage,
        /// which also toggles picView and picZJ.
        /// </summary>
        public DuiPictureBox picResult;
        private DuiLabel lblWarm;
    }
}
