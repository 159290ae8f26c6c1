/*
 * Dialog that shows file-check results: the constructor keeps the parent form, and the Load
 * handler clears the result panel and adds a new checkResult control with formatting on and the
 * current filePath list. filePath must therefore be set before the form loads. The close label
 * closes the dialog on left clicks only.
 */
using System;
using System.Windows.Forms;
using DraleVik.AnBiaoOptimization.CheckControl;

namespace DraleVik.AnBiaoOptimization
{
    public partial class frmCheckNew : DSkin.Forms.DSkinForm
    {

        public frmCheckNew(DSkin.Forms.DSkinForm parentForm)
        {
            InitializeComponent();
            _parentForm = parentForm;
        }

        private DSkin.Forms.DSkinForm _parentForm;
        /// <summary>
        /// 需要检查的文件列表
        /// </summary>
        public string[] filePath { get; set; }

        private void frmCheckNew_Load(object sender, EventArgs e)
        {
            this.Text = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(6700);
            // Clearing first leaves only one result control in the panel.
            this.panelResult.Controls.Clear();
            checkResult checkResult;//检查结果最终输出在这里
            checkResult = new checkResult();
            checkResult.isFormat = true;
            checkResult.filePath = this.filePath;

            //将检查结果添加到页面上
            this.panelResult.Controls.Add(checkResult);
        }


        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns the tooltip created in InitializeComponent, so this disposes it
                // too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
