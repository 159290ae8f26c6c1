/*
 * Builds a one-button modal message box in code. Every constructor passes on to the int one, where
 * 1 means an informational box and any other number an error box.
 */
using System.Drawing;
using System.Windows.Forms;
using Alvorio.CommonUI.Types;

namespace Alvorio.CommonUI.Forms
{
    /// <summary>
    /// 消息框按钮类别
    /// </summary>
    public enum MessageBoxType
    {
        OK = 1
    }

    /// <summary>
    /// 消息框类别 (the numbers of the int constructor)
    /// </summary>
    public enum FormType
    {
        /// <summary>
        /// Warning is 3, so the int constructor shows it as an error, since only 1 counts as
        /// informational.
        /// </summary>
        Succeed = 1,
        Error = 2,
        Warning = 3
    }

    /// <summary>
    /// 消息框：显示一段提示文字和一个确定按钮，由调用方 Show/ShowDialog；类别 1 为提示，2 为错误。
    /// </summary>
    public class MessageForm : Form
    {
        public MessageForm(string message, int type)
        {
            Label lblMessage = new Label();
            Button btnOK = new Button();
            // Only 1 gives the 提示 title and black text. The values 2, 3 and any other number give
            // 错误 with firebrick text.
            this.Text = type == 1 ? "提示" : "错误";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 150);
            lblMessage.Text = message;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.ForeColor = type == 1 ? Color.Black : Color.Firebrick;
            lblMessage.SetBounds(12, 12, 336, 90);
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            // The single button is centred: (360 - 80) / 2 = 140.
            btnOK.SetBounds(140, 110, 80, 28);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
        }

        /// <summary>
        /// Relies on MessageType's numbers matching, with Info 1 informational and Error 2 an
        /// error.
        /// </summary>
        public MessageForm(string message, MessageType type) : this(message, (int)type)
        {
        }

        /// <summary>
        /// The button-type value is ignored, so this always builds an informational box.
        /// </summary>
        public MessageForm(string message, MessageBoxType type) : this(message, 1)
        {
        }

        public MessageForm(string message, FormType type) : this(message, (int)type)
        {
        }
    }
}
