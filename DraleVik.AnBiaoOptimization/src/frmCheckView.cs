/*
 * Shows, in a fixed-size skinned dialog, the list of check-point errors recorded for one check
 * type. The constructor stores the type, caption and requirement text, after the designer controls
 * exist and the grid is styled. On Load the form reads the errors for that type from the database
 * path given by Common and binds them to the grid. BindGrid then builds the columns and gives each
 * filled cell a tooltip. Failures while loading are logged and reported in a message box, and the
 * form stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.ZLGLdal;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.AppBizlogic;

namespace DraleVik.AnBiaoOptimization
{
    public partial class frmCheckView : DSkinForm
    {
        /// <summary>
        /// Key passed to GetErrorInfo to select which errors are listed.
        /// </summary>
        private string checkType;
        /// <summary>
        /// Shown as the window caption on Load.
        /// </summary>
        private string checkName;
        /// <summary>
        /// Shown after the "【检核内容】" prefix in lblRequirement.
        /// </summary>
        private string checkRequirement;

        public frmCheckView(string type, string name, string remark)
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it styles gridErrorList, which that call
            // creates.
            SetGridStyle();
            checkType = type;
            checkName = name;
            checkRequirement = remark;
            // type must be non-null because Equals is called on it. For the "SpecialCheckType"
            // value, the caller's remark is replaced by a fixed requirement string.
            if (type.Equals("SpecialCheckType"))
            {
                checkRequirement = "SpecialCheckRequirement";
            }
        }

        private void SetGridStyle()
        {
            gridErrorList.InnerListBox.InnerScrollBar.Fillet = true;
            gridErrorList.InnerListBox.InnerScrollBar.ShowArrow = false;
            gridErrorList.InnerListBox.InnerScrollBar.BackColor = Color.Transparent;
            gridErrorList.InnerListBox.InnerScrollBar.Width = 8;
            gridErrorList.InnerListBox.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(232, 232, 236);
            gridErrorList.InnerListBox.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(72, 137, 254);
            gridErrorList.InnerListBox.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(72, 137, 254);

            gridErrorList.HScrollBar.BackColor = Color.Transparent;
            gridErrorList.HScrollBar.ShowArrow = true;
            gridErrorList.HScrollBar.Height = 8;
            gridErrorList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(232, 232, 236);
            gridErrorList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(72, 137, 254);
            gridErrorList.HScrollBar.ScrollBarPressColor = Color.FromArgb(72, 137, 254);

            // A single gradient colour gives a flat header fill. The same brush is used for the
            // normal, hover and pressed states, so headers do not change colour on mouse actions.
            DSkin.Controls.DSkinLinearGradientBrush sBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            sBrush.Colors.Add(new DSkin.Controls.BlendColor { Color = Color.FromArgb(244, 248, 255) });
            gridErrorList.ColumnHeaderBrush = sBrush;
            gridErrorList.ColumnHeaderHoverBrush = sBrush;
            gridErrorList.ColumnHeaderPressBrush = sBrush;
        }

        private void frmCheckView_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = checkName;
                lblRequirement.Text = "【检核内容】" + checkRequirement;
                var filePath = new Alvorio.QB.AnBiaoBizlogic.Common().GetNewDBPath();
                // The list is filtered only by checkType; checkName and checkRequirement are used
                // just for display.
                var listError = new Alvorio.QB.AnBiaoBizlogic.DBOperate(filePath).GetErrorInfo(checkType);
                BindGrid(listError);
            }
            catch(Exception ex)
            {
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("单项检查结果界面异常：" + ex.Message + System.Environment.NewLine + ex.StackTrace);
                MessageForm messageForm = new MessageForm("打开查看结果界面异常！",2);
                // The dialog is modal to this form; afterwards the grid stays as it was before the
                // failure.
                messageForm.ShowDialog(this);
            }
            
        }

        private void BindGrid(List<CheckPointError> listError)
        {
            // Clearing first keeps repeated calls from stacking duplicate columns.
            gridErrorList.Columns.Clear();
            // Widths are fractions of the grid width and add up to 1.5 of it. At the designer
            // width of 1076, Convert.ToInt32 rounds 107.6 to 108, 215.2 to 215 and 322.8 to 323,
            // so the columns total 1617 pixels. Each DataPropertyName must match a CheckPointError
            // property.
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "序号",
                Width = Convert.ToInt32(gridErrorList.Width * 0.1),
                DataPropertyName = "Id"
            });
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "分标名称",
                Width = Convert.ToInt32(gridErrorList.Width * 0.1),
                DataPropertyName = "SplitSectionName"
            });

            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "投标人",
                Width = Convert.ToInt32(gridErrorList.Width * 0.1),
                DataPropertyName = "SupplierName"
            });
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "检查点",
                Width = Convert.ToInt32(gridErrorList.Width * 0.2),
                DataPropertyName = "CEName"
            });
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "结果",
                Width = Convert.ToInt32(gridErrorList.Width * 0.1),
                DataPropertyName = "CheckResult"
            });
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "文件位置",
                Width = Convert.ToInt32(gridErrorList.Width * 0.1),
                DataPropertyName = "FileName"
            });
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "页码",
                Width = Convert.ToInt32(gridErrorList.Width * 0.1),
                DataPropertyName = "PageRange"
            });
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "依据",
                Width = Convert.ToInt32(gridErrorList.Width * 0.3),
                DataPropertyName = "CheckDetail"
            });
            gridErrorList.Columns.Add(new DSkin.Controls.DSkinGridListColumn
            {
                Name = "备注",
                Width = Convert.ToInt32(gridErrorList.Width * 0.3),
                DataPropertyName = "Remark"
            });
            
            
            // The rows only exist after this assignment, so the tooltip loop must come after it.
            gridErrorList.DataSource = listError;
            
            foreach (DSkin.Controls.DSkinGridListRow row in gridErrorList.Rows)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {   
                    // Cells with a null value get no tooltip; every other cell shows its full text
                    // on hover, even where the column cuts it off.
                    if (row.Cells[i].Value!=null)
                    {
                        row.Cells[i].CellControl.ToolTip = row.Cells[i].Value.ToString();
                    }
                    
                }
            }
           
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click closes the form; other buttons are ignored.
            if (e.Button!= MouseButtons.Left)
            {
                return;
            }
            this.Close();
        }
    }
}
