/*
 * Backs the borderless about window: on load it puts the configured version into the version
 * label, and left-clicks on two labels either close the window or open the user agreement page in
 * a browser.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using DSkin.Forms;
using Alvorio.QB.QingBiaoHelper;

namespace DraleVik.Forms.Common
{
    public partial class AboutForm : DSkinForm
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            // Needs a "version" key in appSettings; if it is missing, the lookup returns null and
            // ToString throws.
            lblSoftVersion.Text = ConfigurationManager.AppSettings["version"].ToString();

        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click acts, so right or middle clicks leave the window open.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Close();
            }
        }

        private void lblZHXY_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                QingBiaoCommonHelper.CallWebBrowserRun("http://203.0.113.10:8033/XXB/html/xggg.html");    //协议网址链接
            }
        }
    }
}
