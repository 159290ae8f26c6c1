/*
 * Handles the main form's hover and leave colouring for several buttons and a panel, passes size
 * changes to a relayout routine, catches one specific close message in the window procedure, and
 * opens documents, forms and web addresses through the shell. Each hover handler sets a light-blue
 * background with blue text, and each leave handler restores a transparent background with gray
 * text, so paired handlers must keep matching values. The three URL builders branch on
 * IsShuziQianMing(keyNoEntity). When it is false, they call SavesignData with the entity's
 * QYGroup. When it is true, they encrypt the GetShuziQmKeyNo result with DES3Encrypt and GetSK192
 * and append it to the address.
 */
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using DraleVik.AnBiaoOptimization.Bizlogic;
using DraleVik.Forms.CXK;
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkin.Forms.DSkinForm
    {
        #region
        /// <summary>
        /// Restores the resting look: transparent background, normal colour flag, and gray text RGB
        /// 102,102,102. These are the same values every leave handler below uses.
        /// </summary>
        private void btnUpdate_MouseLeave(object sender, EventArgs e)
        {
            this.btnUpdate.BaseColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BaseColorFlag = global::DSkin.DSkinColorDefine.NormalBaseColor;
            this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
        }

        /// <summary>
        /// Hover look shared by every button here: background RGB 229,240,255, the hover colour
        /// flag, and text RGB 30,124,253. Changing one button's values without the others makes the
        /// toolbar inconsistent.
        /// </summary>
        private void btnSoftUpdate_MouseHover(object sender, EventArgs e)
        {
            this.btnSoftUpdate.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnSoftUpdate.BaseColorFlag = global::DSkin.DSkinColorDefine.HoverBaseColor;
            this.btnSoftUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(124)))), ((int)(((byte)(253)))));
        }

        private void btnSoftUpdate_MouseLeave(object sender, EventArgs e)
        {
            this.btnSoftUpdate.BaseColor = System.Drawing.Color.Transparent;
            this.btnSoftUpdate.BaseColorFlag = global::DSkin.DSkinColorDefine.NormalBaseColor;
            this.btnSoftUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
        }

        private void btnAbout_MouseHover(object sender, EventArgs e)
        {
            this.btnAbout.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnAbout.BaseColorFlag = global::DSkin.DSkinColorDefine.HoverBaseColor;
            this.btnAbout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(124)))), ((int)(((byte)(253)))));
        }

        private void btnAbout_MouseLeave(object sender, EventArgs e)
        {
            this.btnAbout.BaseColor = System.Drawing.Color.Transparent;
            this.btnAbout.BaseColorFlag = global::DSkin.DSkinColorDefine.NormalBaseColor;
            this.btnAbout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
        }

        private void btnOperateVideo_MouseHover(object sender, EventArgs e)
        {
            this.btnOperateVideo.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.btnOperateVideo.BaseColorFlag = global::DSkin.DSkinColorDefine.HoverBaseColor;
            this.btnOperateVideo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(124)))), ((int)(((byte)(253)))));
        }

        private void btnOperateVideo_MouseLeave(object sender, EventArgs e)
        {
            this.btnOperateVideo.BaseColor = System.Drawing.Color.Transparent;
            this.btnOperateVideo.BaseColorFlag = global::DSkin.DSkinColorDefine.NormalBaseColor;
            this.btnOperateVideo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
        }

        #endregion

        /// <summary>
        /// The panel only swaps its text colour, DimGray at rest and MediumBlue on hover; its
        /// background is never touched.
        /// </summary>
        private void panelBZH_MouseLeave(object sender, EventArgs e)
        {
            panelBZH.ForeColor = Color.DimGray;
        }

        private void panelBZH_MouseHover(object sender, EventArgs e)
        {
            panelBZH.ForeColor = Color.MediumBlue;
        }

        /// <summary>
        /// Every resize, including maximize and restore, reruns ReLocationControls so control
        /// positions follow the new client size.
        /// </summary>
        private void BaseForm_SizeChanged(object sender, EventArgs e)
        {
            ReLocationControls();
        }

        /// <summary>
        /// Only a WM_CLOSE (0x0010) whose LParam equals this exact value is intercepted. It stores
        /// that value in UpdateThread.ReceiveParm and ends the whole process with exit code 0
        /// through Environment.Exit, so normal form closing never runs. Any other message,
        /// including an ordinary WM_CLOSE, goes to the base window procedure.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int WM_CLOSE = 0x0010;
            if (m.Msg == WM_CLOSE && m.LParam == (IntPtr)194571952)
            {
                UpdateThread.ReceiveParm = 194571952;
                Environment.Exit(0);
            }
            // Any exception thrown while the base form handles a message is caught and dropped, so
            // it does not leave this method.
            try
            {
                base.WndProc(ref m);
            }
            catch
            {
            }
        }
        #region

        /// <summary>
        /// Only a left click reacts. It builds PicsConvertForm with argument 1 and passes this form
        /// to ShowForm.
        /// </summary>
        private void panelBZH_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                PicsConvertForm picConvert = new PicsConvertForm(1);
                picConvert.ShowForm(this);
            }
        }

        private void btnOpinstructions_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)

            {
                // The path is relative, so it resolves against the process's current working
                // directory. Process.Start opens the .docx with whatever program the shell
                // associates with that extension.
                System.Diagnostics.Process.Start(@"操作说明/安标智能化审查操作说明.docx");
            }
        }

        /// <summary>
        /// A left click builds a new OperateVideoForm on every click and passes this form to
        /// ShowForm.
        /// </summary>
        private void btnOperateVideo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                OperateVideoForm operateVideoForm = new OperateVideoForm();
                operateVideoForm.ShowForm(this);
            }
        }
        #endregion

        /// <summary>
        /// Maps a type key to a fixed address and launches it through the shell. For "WLHQ", a true
        /// IsShuziQianMing result hands off to OpenIEWangLian and returns early, and a false result
        /// falls back to a fixed host and port.
        /// </summary>
        public void OpenIE(string type)
        {
            string url = "";
            switch (type)
            {
                case "txqc":
                    url = "http://portal.example/dispatcher.jsp?wlaccess=yes"
              + "&hformid=3f250db1-0a26-48a6-af28-cec76118ec26"
              + "&hrefTargettxc=&id=txqc_Flow_t&rti=$1$";
                    break;
                case "WLHQ":
                    if (IsShuziQianMing(this.keyNoEntity))
                    {
                        OpenIEWangLian(type);
                        return;
                    }
                    url = "http://203.0.113.10:17400";
                    break;
                case "txc":
                    url = "http://portal.example/dispatcher.jsp?wlaccess=yes"
                     + "&hformid=1e8cc942-2b41-4efb-b11a-5ffeb0b55380"
                     + "&hrefTargettxc=&id=tgsg_t&rti=$1$";
                    break;
            }
            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// Starts from the bqpointUrl setting. If IsShuziQianMing is false, SavesignData runs and a
        /// matching case replaces the URL with a fixed login address; an unmatched type keeps the
        /// configured value. If it is true but bqpointSsoUrl is empty or missing, bqpointUrl opens
        /// unchanged.
        /// </summary>
        public void OpenIEBqpoint(string type)
        {
            string ssoUrl = ConfigurationManager.AppSettings["bqpointSsoUrl"];
            string url = ConfigurationManager.AppSettings["bqpointUrl"];
            if (!IsShuziQianMing(this.keyNoEntity))
            {
                SavesignData(this.keyNoEntity.QYGroup);
                switch (type)
                {
                    case "bqpoint":
                        url = @"https://projectoa.example/?"
                            + "state=eplogin&application_port=31610&agent_auth_sign=AGENT_AUTH_SIGN";
                        break;
                    case "zjbpoint":
                        url = @"http://sso.example/ahproc_servlet/openSsoUrl?clientType=exe&ssoUrl="
                            + "https://zjb.example/?"
                            + "state=eplogin&application_port=10042&agent_auth_sign=AGENT_AUTH_SIGN";
                        break;
                    case "qzpoint":
                        url = @"http://mycloud.example/?"
                            + "state=eplogin&application_port=35884&agent_auth_sign=AGENT_AUTH_SIGN";
                        break;
                    case "zbpoint":
                        url = @"http://bidding.example/?"
                            + "state=eplogin&application_port=10006&agent_auth_sign=AGENT_AUTH_SIGN";
                        break;
                    case "bqspoint":
                        url = @"https://bqs.example/?state=eplogin";
                        break;
                }
            }
            else if (!string.IsNullOrEmpty(ssoUrl))
            {
                string sign = GetShuziQmKeyNo(this.keyNoEntity);
                // The DES3Encrypt result is cast to string, and its UTF-8 bytes are then
                // Base64-encoded. The signature therefore contains only letters, digits, '+', '/'
                // and '='.
                sign = (string)DES3Encrypt(Encoding.UTF8.GetBytes(sign), GetSK192());
                sign = Convert.ToBase64String(Encoding.UTF8.GetBytes(sign));
                string lastContent = new Function().GetWaitSignData();
                // The configured SSO prefix comes first, and type becomes the start of
                // redirect_uri; for example, type "zbpoint" gives redirect_uri=zbpoint_list.
                url = ssoUrl + @"https://projectoa.example/?"
                    + "state=eplogin&redirect_uri=" + type + @"_list&application_port=31610&agent_auth_sign=AGENT_AUTH_SIGN&waitSignData=";
                // The encoded signature goes right after waitSignData=, and the GetWaitSignData
                // text follows it directly with no separator.
                url = url + sign + lastContent;
            }
            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// Joins six pieces in order: the WanliuUrl setting, an opening script tag, type, a
        /// window.open fragment, the GetWanliuPara value, and a closing fragment. For "WLSC" the
        /// whole string is replaced by a fixed address.
        /// </summary>
        public void OpenIEWangLian(string type)
        {
            string wanliuPara = new Function().GetWanliuPara();
            string[] arr = new string[6];
            arr[0] = ConfigurationManager.AppSettings["WanliuUrl"];
            arr[1] = @"<script type='text/javascript'>";
            arr[2] = type;
            arr[3] = @";window.open(';";
            arr[4] = wanliuPara;
            arr[5] = @"', '_self');</script>";
            string url = String.Concat(arr);
            if (type == "WLSC")
            {
                url = "http://203.0.113.10:17400/HFORMClient";
            }

            // In the signature branch, the signature is appended last, after either the script
            // text or the fixed address. Here it is URL-encoded with HttpUtility.UrlEncode instead
            // of Base64-encoded as in OpenIEBqpoint.
            if (!IsShuziQianMing(this.keyNoEntity))
            {
                SavesignData(this.keyNoEntity.QYGroup);
            }
            else
            {
                string sign = GetShuziQmKeyNo(this.keyNoEntity);
                sign = (string)DES3Encrypt(Encoding.UTF8.GetBytes(sign), GetSK192());
                sign = HttpUtility.UrlEncode(sign);
                url = url + sign;
            }
            System.Diagnostics.Process.Start(url);
        }
        #region

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose with a non-null
        /// container. base.Dispose runs on every call afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
