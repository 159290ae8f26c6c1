/*
 * A grid-list cell template holding one borderless delete button; a left click sends an "RData"
 * task carrying the cell's row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace DraleVik.UserControls.CXK
{
    /// <summary>
    /// 定义DataGridView列删除按钮
    /// </summary>
    public class DelPicCellTemplate : DSkinGridListCellTemplate
    {
        private DuiButton btnDel;
        private IContainer components;
        public DelPicCellTemplate()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Places a 61x26 button at (16,12) in a 100x50 template; transparent colours and zero
        /// borders leave only the centred image showing.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDel = new DSkin.DirectUI.DuiButton();
            this.btnDel.BackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.btnDel.BackgroundRender.BorderWidth = 0;
            this.btnDel.BaseColor = System.Drawing.Color.Transparent;
            this.btnDel.ButtonBorderWidth = 0;
            this.btnDel.IsPureColor = true;
            this.btnDel.Location = new System.Drawing.Point(16, 12);
            this.btnDel.Name = "btnDelNo1";
            this.btnDel.PressColor = System.Drawing.Color.Empty;
            this.btnDel.Size = new System.Drawing.Size(61, 26);
            this.btnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.ToolTip = "删除附件";
            this.btnDel.HoverColor = System.Drawing.Color.Empty;
            this.btnDel.BackgroundImage = global::DraleVik.Properties.Resources.deletePic;
            this.btnDel.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(btnDel_MouseClick);
            this.Controls.Add(this.btnDel);
            this.Size = new System.Drawing.Size(100, 50);
        }
        private void btnDel_MouseClick(Object sender, DuiMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The owning row travels with the task so its receiver knows which row was
                // clicked.
                SendTask("RData", this.Cell.DSkinGridListRow);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
