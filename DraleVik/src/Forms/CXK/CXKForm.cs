/*
 * A skinned window that shows a review web page in an embedded browser and lets that page call
 * back into the window. The constructor stores two values. On load, the form maximizes and places
 * its own minimize, maximize and close labels. It then builds the page address by encrypting each
 * value with TripleDES, URL-encoding it and adding a fresh token. The form's system buttons are
 * hidden, so those labels and the SizeChanged handler keep the button layout in step with the
 * window width. Page script can close the form through SessonOutCloseForm.
 */
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic.FrameworkClass;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.ZLGLCommon;
using DraleVik.Properties;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace DraleVik.Forms.CXK
{
    /// <summary>
    /// 程序化审核容器窗体
    /// </summary>
    [ComVisibleAttribute(true)]
    public class CXKForm : DSkinForm
    {

        /// <summary>
        /// With this constructor shellNo stays null, and Encoding.GetBytes throws when the form
        /// loads.
        /// </summary>
        public CXKForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sNo"></param>
        public CXKForm(string sNo,string name)
        {
            // Both values are only stored here; they are encrypted and sent when the form loads.
            InitializeComponent();
            this.shellNo = sNo;
            this.dwName = name;

        }

        /// <summary>
        /// The buttons are placed before the page is requested, so they are already in position
        /// while navigation runs.
        /// </summary>
        private void CXKForm_Load(object sender, EventArgs e)
        {
            // Maximizing raises SizeChanged, but the buttons are placed again directly afterwards
            // anyway.
            this.WindowState = FormWindowState.Maximized;
            ReLocationControls();

            LoadWebBrowser();
        }


        #region 浏览器显示

        /// <summary>
        /// 加载浏览器
        /// </summary>
        private void LoadWebBrowser()
        {
            //允许指定版本Ie
            WebBrowserBiz biz = new WebBrowserBiz();
            // This has to run before Navigate so the embedded browser uses the IE 11 mode for this
            // page.
            biz.SetWebBrowserFeatures(11);

            // The page's script reaches this form through window.external, which is why the class
            // is marked ComVisible; public members such as SessonOutCloseForm become callable from
            // the page.
            this.wbCXK.ObjectForScripting = this;

            // If the "ztbLS" key is missing, ToString throws and the page is never loaded.
            string url = System.Configuration.ConfigurationManager.AppSettings["ztbLS"].ToString();

            Byte[] keyA = Encoding.UTF8.GetBytes(shellNo);
            // Both fields are encrypted with a key from GetSK192, which is fetched again for each
            // field.
            Byte[] keyB = TripleDES.GetSK192();

            // This overwrites shellNo with its cipher text, so this method must run only once per
            // form, or the value would be encrypted twice.
            shellNo = TripleDES.DES3Encrypt(keyA, keyB);
            // URL-encoded so the cipher text stays a single query value.
            shellNo = HttpUtility.UrlEncode(shellNo);

            // dwName goes through the same encrypt-then-encode steps as shellNo, and its field is
            // overwritten in the same way.
            dwName = TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(dwName), TripleDES.GetSK192());
            dwName = HttpUtility.UrlEncode(dwName);

            Function function = new Function();
            // A new token is made on each load and is added to the query exactly as it is
            // returned.
            string token = function.CreateToken();

            // The even slots hold values and the odd slots hold parameter names, so their order
            // decides which value follows which name.
            string[] result = new string[7];

            result[1] = "?shellNo=";
            result[3] = "&dwName=";
            result[5] = "&token=";

            result[0] = url;
            result[2] = shellNo;
            result[4] = dwName;
            result[6] = token;

            // For a configured address U, encrypted values S and D and token T, this yields
            // U?shellNo=S&dwName=D&token=T.
            string result2022 = String.Concat(result);

            wbCXK.Navigate(result2022); //访问指定站点

        }

        #endregion

        #region 缩放

        private void lblMin_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click acts; clicks with other mouse buttons are ignored.
            if (!(e.Button == MouseButtons.Left))
                return;

            this.WindowState = FormWindowState.Minimized;
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (!(e.Button == MouseButtons.Left))
                return;

            this.Close();
        }

        private void lblMax_MouseClick(object sender, MouseEventArgs e)
        {
            if (!(e.Button == MouseButtons.Left))
                return;

            // When the window is minimized neither branch runs, so only the buttons are moved.
            if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
                // The label shows the restore image while maximized and the maximize image while
                // normal. This matches the designer default of cxkRecover, because the form opens
                // maximized.
                lblMax.BackgroundImage = Resources.cxkRecover;
            }
            else if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                lblMax.BackgroundImage = Resources.cxkMax;
            }

            ReLocationControls();
        }

        private void ReLocationControls()
        {
            // At width 1157 the close button sits at x 1112, maximize at 1072 and minimize at
            // 1032. The split line is 1130 wide.
            lblClose.Location = new Point(this.Width - 15 - lblClose.Width, 10);
            lblSplit.Width = this.Width - 27;
            lblMax.Location = new Point(lblClose.Location.X - lblMax.Width -10, 10);
            lblMin.Location = new Point(lblMax.Location.X - lblMin.Width - 10, 10);
        }

        #endregion

        #region 回话超时


        /// <summary>
        /// This is public so the page can close the form once the session times out.
        /// </summary>
        public void SessonOutCloseForm()
        {
            // ShowDialog blocks until the message is dismissed, so the form closes only after
            // that.
            new MessageForm("长时间没有操作，系统保存自动关闭，此监督报告为编辑状态未保存！", 2).ShowDialog();
            this.Close();
        }


        /// <summary>
        /// 窗体大小改变，
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CXKForm_SizeChanged(object sender, EventArgs e)
        {
            //窗体大小改变影响元素
            ReLocationControls();


        }

        #endregion

        #region 窗体

        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels are added before controlHost so they sit above it in z-order, and the browser
        /// fills controlHost. CanResize and ShowSystemButtons are false, which leaves these labels
        /// as the only window controls. ScriptErrorsSuppressed keeps page script errors from
        /// showing dialogs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CXKForm));
            this.wbCXK = new System.Windows.Forms.WebBrowser();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.lblMax = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.lblMin = new DSkin.Controls.DSkinLabel();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbCXK
            // 
            this.wbCXK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbCXK.Location = new System.Drawing.Point(0, 0);
            this.wbCXK.Margin = new System.Windows.Forms.Padding(0);
            this.wbCXK.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbCXK.Name = "wbCXK";
            this.wbCXK.ScriptErrorsSuppressed = true;
            this.wbCXK.ScrollBarsEnabled = false;
            this.wbCXK.Size = new System.Drawing.Size(1149, 688);
            this.wbCXK.TabIndex = 0;
            // 
            // controlHost
            // 
            this.controlHost.Controls.Add(this.wbCXK);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(4, 55);
            this.controlHost.Margin = new System.Windows.Forms.Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(1149, 688);
            this.controlHost.TabIndex = 1;
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(243)))));
            this.lblSplit.Location = new System.Drawing.Point(15, 53);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(1130, 1);
            this.lblSplit.TabIndex = 68;
            // 
            // lblMax
            // 
            this.lblMax.BackgroundImage = global::DraleVik.Properties.Resources.cxkRecover;
            this.lblMax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMax.Location = new System.Drawing.Point(1060, 11);
            this.lblMax.Margin = new System.Windows.Forms.Padding(0);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(30, 30);
            this.lblMax.TabIndex = 93;
            this.lblMax.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblMax_MouseClick);
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = global::DraleVik.Properties.Resources.cxkClose;
            this.lblClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(1101, 11);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(30, 30);
            this.lblClose.TabIndex = 91;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // lblMin
            // 
            this.lblMin.BackgroundImage = global::DraleVik.Properties.Resources.cxkMin;
            this.lblMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMin.Location = new System.Drawing.Point(1018, 11);
            this.lblMin.Margin = new System.Windows.Forms.Padding(0);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(30, 30);
            this.lblMin.TabIndex = 92;
            this.lblMin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblMin_MouseClick);
            // 
            // CXKForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 55;
            this.CaptionOffset = new System.Drawing.Point(10, 10);
            this.CaptionShowMode = DSkin.TextShowModes.Ordinary;
            this.ClientSize = new System.Drawing.Size(1157, 747);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.controlHost);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CXKForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ShowIcon = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.ShowSystemMenu = true;
            this.Text = "程序化审核";
            this.Load += new System.EventHandler(this.CXKForm_Load);
            this.SizeChanged += new System.EventHandler(this.CXKForm_SizeChanged);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 属性

        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel lblMin;
        private DSkin.Controls.DSkinLabel lblMax;
        private DSkin.Controls.DSkinLabel lblSplit;
        /// <summary>
        /// Holds the raw value from the constructor until LoadWebBrowser replaces it with its
        /// encrypted, URL-encoded form.
        /// </summary>
        private string shellNo;
        private string dwName;

        #endregion

        #region 解决项目规范：变量声明在使用变量之前


        private WebBrowser wbCXK;
        private DSkin.Controls.ControlHost controlHost;
        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

    }
}
