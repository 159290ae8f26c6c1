/*
 * Builds a modal dialog with a fixed 800 by 500 client area and no taskbar button, which ShowForm
 * opens over a given owner.
 */
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;

namespace DraleVik.Forms.Common
{
    /// <summary>
    /// 操作流程视频
    /// </summary>
    public class OperateVideoForm : DSkinForm
    {
        public OperateVideoForm()
        {
            this.Text = "操作流程视频";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(800, 500);
        }

        public void ShowForm(IWin32Window owner)
        {
            // CenterParent centres the dialog on this owner, and the call returns only after the
            // dialog closes.
            ShowDialog(owner);
        }
    }
}
