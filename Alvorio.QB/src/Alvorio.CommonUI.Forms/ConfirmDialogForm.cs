/*
 * Builds a fixed-size modal confirmation dialog in code: a centred message above two buttons whose
 * DialogResult values make ShowDialog return OK or Cancel with no click handlers.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CommonUI.Forms
{
    /// <summary>
    /// 确认框：显示一段提示文字和确定、取消两个按钮，ShowDialog 返回所点按钮的结果（确定为 OK，取消或关闭为 Cancel）。
    /// </summary>
    public class ConfirmDialogForm : Form
    {
        /// <summary>
        /// The one-argument form uses the default 确定/取消 captions.
        /// </summary>
        public ConfirmDialogForm(string message) : this(message, "确定", "取消")
        {
        }

        /// <param name="flag">每个调用方都传 false，代码里看不出它改变什么。</param>
        public ConfirmDialogForm(string message, string okText, string cancelText, bool flag = false)
        {
            Label lblMessage = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.Text = "提示";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 150);
            lblMessage.Text = message;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // The label spans the client width minus 12-pixel margins (12 + 336 + 12 = 360) and
            // ends above the buttons at y 110.
            lblMessage.SetBounds(12, 12, 336, 90);
            btnOK.Text = okText;
            btnOK.DialogResult = DialogResult.OK;
            // The buttons at x 90 and x 190, each 80 wide, leave a 20-pixel gap and sit centred:
            // 90 + 80 + 20 + 80 + 90 = 360.
            btnOK.SetBounds(90, 110, 80, 28);
            btnCancel.Text = cancelText;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(190, 110, 80, 28);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            // Enter returns OK and Esc returns Cancel, and closing the window also yields Cancel.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }
    }
}
