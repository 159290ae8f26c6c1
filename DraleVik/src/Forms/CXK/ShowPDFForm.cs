/*
 * Shows a PDF file in a borderless skinned dialog. On load, it rewrites an HTML control page in
 * the startup folder from an embedded template, then puts a FileShowCtl for the given path into
 * the middle panel. Clicking the corner label lets the user save a copy of the PDF, shows a
 * message, starts a process on the target folder, and then closes the form. The path given to the
 * constructor is the only state that the load and click handlers share.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alvorio.QB.ZLGLCommon;
using Alvorio.CommonUI.Forms;
using DraleVik.UserControls.CXK;

namespace DraleVik.Forms.CXK
{
    public class ShowPDFForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Set once in the constructor; it is the path to display and the source of the copy.
        /// </summary>
        private string pdfFilePath;

        /// <summary>
        /// 构造
        /// </summary>
        public ShowPDFForm(string filePath)
        {
            InitializeComponent();

            this.pdfFilePath = filePath;
        }

        private void ShowPDFForm_Load(object sender, EventArgs e)
        {
            // Any failure in building the page or the control is only logged, so the form still
            // opens with an empty middle panel.
            try
            {
                //生成需要的文件
                GenControlHtml();

                //加载显示控件
                InitFileShowCtl(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14288), pdfFilePath);
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("ShowPDFForm.ShowPDFForm_Load:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 生成文件
        /// </summary>
        public static void GenControlHtml()
        {
            // Any existing file at this path is deleted and rewritten on every call, so edits to
            // it do not last.
            string controlPageFilePath = Application.StartupPath + b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14314);
            if (File.Exists(controlPageFilePath))
            {
                File.Delete(controlPageFilePath);
            }

            string strValue = Properties.Resources.ControlPage;
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(DraleVik.Properties.Resources));
            // The value read from an ini file in the startup folder picks which resource string
            // goes into the page.
            string manId = ini.ProfileReadValue(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14366), b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14384), Application.StartupPath + b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14410));
            //对应manid的.resx文件资源名
            string replacement = manager.GetString(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14436) + manId);

            // Every match in the template is replaced by that string; if no resource exists for
            // the value, GetString gives null and Replace throws, which the Load handler logs.
            strValue = new Regex(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14446), RegexOptions.IgnoreCase).Replace(strValue, replacement);

            // Encoding.UTF8 makes WriteAllText write a byte order mark first.
            File.WriteAllText(controlPageFilePath, strValue, Encoding.UTF8);
        }

        /// <summary>
        /// 加载显示控件
        /// </summary>
        protected void InitFileShowCtl(string fileType, string fileName)
        {
            FileShowCtl control = new FileShowCtl(fileType, fileName);

            control.Dock = DockStyle.Fill;
            control.Location = new System.Drawing.Point(0, 0);
            control.Name = b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14588);

            // Docked to fill the panel, so the viewer sits below the 55-pixel caption.
            panelMiddle.Controls.Add(control);
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = null;
            try
            {
                saveFileDialog = new SaveFileDialog();
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14614);
                // If the user cancels, nothing is copied and the form still closes.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;

                    SHCopy.CopyFile(this.pdfFilePath, fileName);
                    new MessageForm(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14654), 1).ShowDialog(this);

                    // The quotes keep a folder path that contains spaces as one argument.
                    System.Diagnostics.Process.Start(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14674), "\"" + System.IO.Path.GetDirectoryName(fileName) + "\"");

                    // Callers see OK only after a copy was made.
                    this.DialogResult = DialogResult.OK;
                }
            }
            finally
            {
                // The dialog is disposed even if the copy or the message throws; the exception
                // then skips Close.
                if(saveFileDialog != null)
                {
                    saveFileDialog.Dispose();
                }
            }

            this.Close();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowPDFForm));
            this.panelMiddle = new DSkin.Controls.DSkinNewPanel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            // 
            // panelMiddle
            // 
            this.panelMiddle.BackColor = System.Drawing.Color.Transparent;
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMiddle.Location = new System.Drawing.Point(4, 55);
            this.panelMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.panelMiddle.Name = b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14702);
            this.panelMiddle.Size = new System.Drawing.Size(1113, 613);
            this.panelMiddle.TabIndex = 0;
            // 
            // lblClose
            // 
            this.lblClose.AutoSize = false;
            this.lblClose.BackgroundImage = Properties.Resources.commonClose;
            this.lblClose.BackgroundImageLayout = ImageLayout.Center;
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(1085, 21);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14728);
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 89;
            this.lblClose.Click += new EventHandler(this.lblClose_Click);
            // 
            // ShowPDFForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.CaptionFont = new System.Drawing.Font(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14748), 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 55;
            this.CaptionOffset = new System.Drawing.Point(5, 10);
            this.CaptionShowMode = DSkin.TextShowModes.Ordinary;
            this.ClientSize = new System.Drawing.Size(1121, 672);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.panelMiddle);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.Font = new System.Drawing.Font(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14760), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14772))));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14796);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Radius = 3;
            this.ShadowColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(14822);
            this.Load += new System.EventHandler(this.ShowPDFForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private DSkin.Controls.DSkinNewPanel panelMiddle;
        private DSkin.Controls.DSkinLabel lblClose;
    }
}
