using System.Drawing;
using System.Windows.Forms;
using DraleVik.AnBiaoOptimization.Bizlogic;

namespace Alvorio.CommonUI.Forms
{
    /// <summary>
    /// 进度窗体: shown above owner while a worker runs.
    /// </summary>
    public class ProgressForm : Form
    {
        public ProgressForm()
        {
            Label lblMessage = new Label();
            ProgressBar bar = new ProgressBar();
            this.Text = "提示";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(320, 90);
            lblMessage.Text = "正在处理，请稍候...";
            lblMessage.SetBounds(12, 12, 296, 24);
            bar.Style = ProgressBarStyle.Marquee;
            bar.SetBounds(12, 48, 296, 20);
            this.Controls.Add(lblMessage);
            this.Controls.Add(bar);
        }

        /// <summary>
        /// Runs the update check of worker (showDialog: with its messages) for owner while the progress form shows.
        /// </summary>
        public static void DoWorker(UpdateThread worker, bool showDialog, Form owner)
        {
            using (ProgressForm form = new ProgressForm())
            {
                form.Show(owner);
                Application.DoEvents();
                worker.SoftUpdate(showDialog, owner);
            }
        }
    }
}
