/*
 * Shows a progress dialog while a bid-document check runs on a background STA thread, then opens a
 * result form. When the form is shown, it starts a MyThread worker with the file paths, area code,
 * forms and progress controls. It then pumps UI messages until the worker ends and reads the
 * worker's result. On failure it may show a returned message and closes; on success it hides,
 * counts errors and opens QingBiaoChecked or QingBiaoResult depending on _qbFrom. The close label
 * aborts a live worker, resets global state through GlobalQingBiao.InitQB and closes.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using TalmeLia.QingBiao.Control.Common;
using TalmeLia.QingBiao.Control.Properties;
using Alvorio.CommonUI.Forms;
using MyEnum = Alvorio.QB.QingBiaoCommon.MyEnum;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.App
{
    public class QingBiaoProcess : DSkinForm
    {
        //参数

        private string _tbFilePath;//投标书的路径
        private string _zbFilePath;//标书的路径
        private string _kzjFilePath;//控制价文件
        private DSkinForm _showForm;//主界面
        private DSkinForm _baseForm;

        private string _qbFrom;//QB从哪里来
        /// <summary>
        /// Set after a successful check from QingBiaoCommonHelper.GetAllQBCheckResultCnt; together
        /// with AnBiaoInfo.ErrCnt it picks the QingBiaoChecked mode.
        /// </summary>
        private int errCnt = 0;//有几个地方出错
        /// <summary>
        /// Stays null until the Shown handler starts the worker; lblClose_MouseClick tests it
        /// before aborting.
        /// </summary>
        private Thread thread;//弹出等待框
        private string _areaCode;

        private System.ComponentModel.IContainer components = null;
        private DSkinProgressBar QBCheckProgressBar;
        private DSkinLabel QBCheckSkinLabel;
        private DSkinLabel QBCheckPercentLabel;
        private DSkinLabel lblClose;
        private DSkinLabel lblSplit;
        private DSkinPictureBox QBPBox;

        /// <summary>
        /// Leaves the paths, forms and _qbFrom unset.
        /// </summary>
        public QingBiaoProcess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 单独校验的构造器
        /// </summary>
        /// <param name="tbFilePath"></param>
        /// <param name="zbFilePath"></param>
        /// <param name="areaCode"></param>
        /// <param name="showForm"></param>
        /// <param name="baseForm"></param>
        /// <param name="qbFrom"></param>
        /// <param name="kzjFilePath"></param>
        public QingBiaoProcess(string tbFilePath, string zbFilePath, string areaCode, DSkinForm showForm, DSkinForm baseForm, string qbFrom = "1", string kzjFilePath = null)
        {
            InitializeComponent();
            _tbFilePath = tbFilePath;
            _zbFilePath = zbFilePath;
            _areaCode = areaCode;
            _showForm = showForm;
            _baseForm = baseForm;
            _qbFrom = qbFrom;
            _kzjFilePath = kzjFilePath;
            // The designer hides the picture, label, bar and percent label; this shows all four
            // when the network check returns true and keeps them hidden otherwise.
            if (!Alvorio.QB.QingBiaoCommon.SysManage.NetWorkStatus())
            {
                QBCheckPercentLabel.Visible = false;
                QBCheckProgressBar.Visible = false;
                QBCheckSkinLabel.Visible = false;
                QBPBox.Visible = false;
            }
            else
            {
                QBPBox.Visible = true;
                QBCheckSkinLabel.Visible = true;
                QBCheckProgressBar.Visible = true;
                QBCheckPercentLabel.Visible = true;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void QingBiaoProcess_Shown(object sender, EventArgs e)
        {
            // Runs on the UI thread before the worker starts.
            DownDllHelper.DownQDPDFWriterDlg();
            bool result = false;

            // The worker gets this form, _showForm, _baseForm, the progress bar and both labels,
            // with "qingbiao" as the last argument.
            MyThread qbWorker = new MyThread(_tbFilePath, _zbFilePath, _areaCode, _showForm, this, _baseForm,
                QBCheckProgressBar, QBCheckSkinLabel, QBCheckPercentLabel, _kzjFilePath, "qingbiao");
            thread = new Thread(qbWorker.Calculate);
            // The apartment state must be set before Start, so this order is required.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            ///如果没有做完的话就等待
            while (thread.IsAlive)
            {
                // Keeps the dialog painting and handling clicks, including lblClose, while this
                // handler waits for the worker to exit.
                Application.DoEvents();
            }
            thread.Interrupt();
            thread.Abort();
            // Read only after the wait loop has seen the thread end.
            result = qbWorker.result;

            if (!result)
            {
                // A failed check shows BackXsdMsg only when it is non-empty; the form closes in
                // either case.
                if (!string.IsNullOrEmpty(GlobalQingBiao.gPro.BackXsdMsg))
                {
                    MessageForm msgForm = new MessageForm(GlobalQingBiao.gPro.BackXsdMsg, 2);
                    msgForm.ShowDialog(this);
                }
                Close();
                return;
            }

            //拿到错误数量
            errCnt = QingBiaoCommonHelper.GetAllQBCheckResultCnt();
            // Hidden rather than closed while the modal result dialog, owned by _baseForm, is
            // open.
            Hide();

            // _qbFrom defaults to "1" in the constructor.
            if (_qbFrom == MyEnum.QBFrom.client)
            {
                // Mode 2 is used when either errCnt or AnBiaoInfo.ErrCnt is positive, and mode 1
                // only when both are zero; for example, errCnt 0 with ErrCnt 3 gives mode 2 with a
                // count of 0.
                QingBiaoChecked QBEndForm = null;

                ///如果按错误数 >0
                if (errCnt > 0)
                {
                    QBEndForm = new QingBiaoChecked(2, errCnt, _tbFilePath, _baseForm);
                }
                else if (GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt > 0)
                {
                    QBEndForm = new QingBiaoChecked(2, errCnt, _tbFilePath, _baseForm);
                }
                else
                {
                    QBEndForm = new QingBiaoChecked(1, errCnt, _tbFilePath, _baseForm);
                }
                QBEndForm.ShowDialog(_baseForm);
            }
            else
            {
                // Other sources get QingBiaoResult for the bid-check page, owned by _baseForm.
                QingBiaoResult QBEndForm1 = new QingBiaoResult(MyEnum.FromPage.标书检查, _baseForm, 1);
                QBEndForm1.ShowDialog(_baseForm);
            }
        }

        /// <summary>
        /// 当弹框点关闭的时候。我们去停止线程。
        /// </summary>
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks act; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                // Both branches reset global state and close; only a worker that exists and is
                // still alive is aborted first.
                if (thread != null)
                {
                    if (thread.IsAlive)
                    {
                        thread.Abort();
                    }
                    GlobalQingBiao.InitQB();
                    Close();
                }
                else
                {
                    GlobalQingBiao.InitQB();
                    Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the close label is wired to lblClose_MouseClick and the Shown event to
        /// QingBiaoProcess_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.QBCheckProgressBar = new DSkinProgressBar();
            this.QBCheckSkinLabel = new DSkinLabel();
            this.QBCheckPercentLabel = new DSkinLabel();
            this.lblClose = new DSkinLabel();
            this.lblSplit = new DSkinLabel();
            this.QBPBox = new DSkinPictureBox();
            this.SuspendLayout();
            // 
            // QBCheckProgressBar
            // 
            this.QBCheckProgressBar.AutoSize = false;
            this.QBCheckProgressBar.BackColor = Color.FromArgb(215, 224, 240);
            this.QBCheckProgressBar.DuiBackgroundRender.BorderColor = Color.FromArgb(215, 224, 240);
            this.QBCheckProgressBar.DuiBackgroundRender.Radius = 10;
            this.QBCheckProgressBar.DuiBackgroundRender.RenderBorders = true;
            this.QBCheckProgressBar.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.QBCheckProgressBar.ForeColor = Color.White;
            this.QBCheckProgressBar.ForeColors = new Color[] {
                Color.FromArgb(63, 148, 252),
                Color.FromArgb(52, 196, 245)};
            this.QBCheckProgressBar.ForeColorsAngle = 180F;
            this.QBCheckProgressBar.Location = new Point(118, 188);
            this.QBCheckProgressBar.Name = "QBCheckProgressBar";
            this.QBCheckProgressBar.Size = new Size(540, 14);
            this.QBCheckProgressBar.TabIndex = 0;
            this.QBCheckProgressBar.Text = "";
            this.QBCheckProgressBar.TextAlign = ContentAlignment.MiddleCenter;
            this.QBCheckProgressBar.TextEffect = TextEffects.Shadow;
            this.QBCheckProgressBar.Visible = false;
            // 
            // QBCheckSkinLabel
            // 
            this.QBCheckSkinLabel.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.QBCheckSkinLabel.ForeColor = Color.FromArgb(102, 102, 102);
            this.QBCheckSkinLabel.Location = new Point(121, 160);
            this.QBCheckSkinLabel.Name = "QBCheckSkinLabel";
            this.QBCheckSkinLabel.Size = new Size(63, 21);
            this.QBCheckSkinLabel.TabIndex = 1;
            this.QBCheckSkinLabel.Text = "Checking";
            this.QBCheckSkinLabel.Visible = false;
            // 
            // QBCheckPercentLabel
            // 
            this.QBCheckPercentLabel.Font = new Font("Microsoft YaHei", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.QBCheckPercentLabel.Location = new Point(671, 184);
            this.QBCheckPercentLabel.Name = "QBCheckPercentLabel";
            this.QBCheckPercentLabel.Size = new Size(27, 21);
            this.QBCheckPercentLabel.TabIndex = 2;
            this.QBCheckPercentLabel.Text = "0%";
            this.QBCheckPercentLabel.Visible = false;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = Resources.confimDialogClose;
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Location = new Point(747, 26);
            this.lblClose.Margin = new Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new Size(14, 14);
            this.lblClose.TabIndex = 70;
            this.lblClose.MouseClick += new MouseEventHandler(this.lblClose_MouseClick);
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = Color.FromArgb(223, 231, 243);
            this.lblSplit.Location = new Point(26, 53);
            this.lblSplit.Margin = new Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new Size(745, 1);
            this.lblSplit.TabIndex = 71;
            // 
            // QBPBox
            // 
            this.QBPBox.BackgroundImage = Resources.QB;
            this.QBPBox.Image = null;
            this.QBPBox.Images = null;
            this.QBPBox.Location = new Point(44, 163);
            this.QBPBox.Name = "QBPBox";
            this.QBPBox.Size = new Size(58, 52);
            this.QBPBox.TabIndex = 73;
            this.QBPBox.Text = "";
            this.QBPBox.Visible = false;
            // 
            // QingBiaoProcess
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImage = Resources.qbcheckbg;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.CaptionColor = Color.FromArgb(61, 146, 245);
            this.CaptionFont = new Font("Microsoft YaHei", 20F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.CaptionHeight = 50;
            this.CaptionOffset = new Point(16, 13);
            this.ClientSize = new Size(797, 426);
            this.Controls.Add(this.QBPBox);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.QBCheckPercentLabel);
            this.Controls.Add(this.QBCheckSkinLabel);
            this.Controls.Add(this.QBCheckProgressBar);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = Color.FromArgb(63, 150, 252);
            this.Name = "QingBiaoProcess";
            this.Padding = new Padding(0);
            this.ShadowColor = Color.FromArgb(226, 231, 238);
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "QingBiaoProcess";
            this.Shown += new EventHandler(this.QingBiaoProcess_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
