// TEMP: needs 003/004. ConfirmDialogForm and KeyDWEntity are written by 004's issue (in 005, shared with 003); until
// then, the members 006 calls. KeyDWEntity also needs 006's setter shape (SetIsDwValid -> IfReadSuccess,
// SetValidMsg -> ErrorMsg, SetDeptName -> DWName, keyName -> DWName) beside 003/004's properties.
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CommonUI.Forms
{
    public class ConfirmDialogForm : Form
    {
        public ConfirmDialogForm(string message) : this(message, "确定", "提示")
        {
        }

        public ConfirmDialogForm(string message, string okText, string title)
        {
            Label lblMessage = new Label { Text = message, TextAlign = ContentAlignment.MiddleCenter };
            Button btnOK = new Button { Text = okText, DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            lblMessage.SetBounds(12, 12, 336, 90);
            btnOK.SetBounds(90, 110, 80, 28);
            btnCancel.SetBounds(190, 110, 80, 28);
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}

namespace Alvorio.QB.ZLGLEntity
{
    public class KeyDWEntity
    {
        public bool IfReadSuccess { get; set; }
        public string DWName { get; set; }
        public string ErrorMsg { get; set; }
        public string keyName { get { return DWName; } }
        public void SetIsDwValid(bool value) { IfReadSuccess = value; }
        public void SetValidMsg(string value) { ErrorMsg = value; }
        public void SetDeptName(string value) { DWName = value; }
    }
}
