/*
 * Main window base that ties the application to a license lock. The constructor loads global
 * settings, reads area data from a file named in the config, picks the active record and keeps
 * only the licenses whose company prefix matches it. Load registers handle_service_msg as the lock
 * service callback, reads the lock and docks the main control. Shown then checks four encrypted
 * expiry dates and reports any problems. The callback re-registers and rereads the lock when the
 * service signals a change, and exits on code 258 or when registration returns 5.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DraleVik.Common.Log4Net;
using Alvorio.CommonUI.Forms;
using DraleVik.Common.SenDogAPI_L;
using Alvorio.QB.ZLGLControl;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.ZLGLSenDog5;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLCommon;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Configuration;
using Newtonsoft.Json;
using Alvorio.KF11b.Bizlogic;

namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Active record chosen in the constructor; stays null if init fails or nothing matches.
        /// </summary>
        private QingBiaoInfo qbInfo = null;
        KeyNoEntity keyNoEntity = null; 
        YZSFWControl yjsfwControl = null;
        /// <summary>
        /// Kept in a field so Load and the callback reuse one delegate instance for every
        /// registration.
        /// </summary>
        callback ckFun;

        private System.ComponentModel.IContainer components = null;

        public BaseForm()
        {
            // Created and set to fill before InitializeComponent, but only added to panelContent
            // in Load.
            yjsfwControl = new YZSFWControl();
            yjsfwControl.Dock = DockStyle.Fill;
            InitializeComponent();
            ReturnInfo info = GlobalQingBiao.InitQingBiao();
            if (!info.isSuccess)
            {
                MessageForm form = new MessageForm(info.msg, 2);
                form.ShowDialog();
                // Returning here skips area loading and record selection, so qbInfo stays null.
                return;
            }
            string szXMLAreaPath = ConfigurationManager.AppSettings["XMLAreaPath"]; //读取城市级联的共享文件夹路径
            ((Alvorio.QB.QingBiaoModel.Instance)(GlobalQingBiao.gSet.Instance)).AreasInfo = new ReadXML().ReadAreaInfo(System.IO.File.ReadAllText(System.IO.Path.Combine(Application.StartupPath, szXMLAreaPath)));//读取城市的数据            
            // Picks the first entry passing IsFirstAreaMatch, or null when none does.
            qbInfo = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(IsFirstAreaMatch).FirstOrDefault();
            if (qbInfo == null)
            {
                MessageForm mf = new MessageForm("系统异常，稍后退出！", 2);
                // The constructor carries on after this dialog closes.
                mf.ShowDialog();
            }
            // Keeps only licenses whose Company_Code equals the first two characters of the
            // record's code; for example, a record code "3205…" keeps licenses coded "32".
            if (qbInfo != null && ((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID.Count() > 0)
            {
                ((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID = ((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID.Where(s => s.Company_Code == qbInfo.Company_Code.Substring(0, 2)).ToList();
            }
            GlobalQingBiao.InitQBProInfo(qbInfo);
            try
            {
                // A failure reading the user code is logged with its message and stack trace and
                // does not stop construction.
                GlobalCache.Instance.UserName = ConfigurationManager.AppSettings["Code"];
            }
            catch (Exception ex)
            {
                LogExpHelper.WriteLog("牛牛提醒您：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 绑定对应的控件
        /// </summary>
        private void BaseForm_Load(object sender, EventArgs e)
        {
            // Only a warning; loading continues with an empty license list.
            if (((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID.Count() == 0)
            {
                MessageForm mfForm = new MessageForm("非常抱歉，没有检测到加密锁,请连接加密锁重试", 2);
                mfForm.ShowDialog();
            }
            lblTitle.Text = "质量管理系统(" + ConfigurationManager.AppSettings["Version"].ToString() + ")";
            ((Alvorio.QB.QingBiaoModel.Instance)(GlobalQingBiao.gSet.Instance)).AreaCode = ConfigurationManager.AppSettings["AreaCode"].ToString();
            ((Alvorio.QB.QingBiaoModel.Instance)(GlobalQingBiao.gSet.Instance)).CurAreaInfo = ((Alvorio.QB.QingBiaoModel.Instance)(GlobalQingBiao.gSet.Instance)).AreasInfo.Where(IsInstanceMatch).FirstOrDefault();
            ReLocationControls();
            if (ckFun == null)
            {
                ckFun = new callback(handle_service_msg);
            }
            // A return value of 5 ends the process after the dialog; any other value goes on to
            // read the lock.
            if (Sense5.Sense5_Server_Register(ckFun) == 5)
            {
                MessageForm form = new MessageForm("加密锁插入后才能正常使用,点击本对话框，程序将退出！", 2);
                form.ShowDialog();
                Environment.Exit(0);
            }
            ReadLockInfo();
            keyNoEntity = ReadKeyNo();
            // The back-reference is set before the control joins the panel.
            yjsfwControl.baseForm = this;
            panelContent.Controls.Add(yjsfwControl);
        }

        /// <summary>
        /// 窗口访问后执行的事件
        /// </summary>
        private void BaseForm_Shown(object sender, EventArgs e)
        {
            string result = "";
            string date = "";
            string msg = "";
            string szTips = "";
            bool isOk = true;
            Sense5.ThDelay(1000);
            // Each date field is RC4-decrypted, turned into text with Encoding.Default and checked
            // by IsVipDateOk. A nonzero code appends the module label and msg to szTips; otherwise
            // a DateDiff under 30 clears isOk. result, date and msg are shared, so each call
            // overwrites them.
            if (Sense5.IsVipDateOk(Encoding.Default.GetString(RC4Helper.Decrypt(((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID[0].DateValidTo1)), ref result, ref date, ref msg) != 0)
            {
                szTips = szTips + "模块一：" + msg + "\r\n";
            }
            else if (Function.DateDiff(Convert.ToDateTime(date), DateTime.Now) < 30)
            {
                isOk = false;
            }
            if (Sense5.IsVipDateOk(Encoding.Default.GetString(RC4Helper.Decrypt(((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID[0].DateValidTo2)), ref result, ref date, ref msg) != 0)
            {
                szTips = szTips + "模块二：" + msg + "\r\n";
            }
            else if (Function.DateDiff(Convert.ToDateTime(date), DateTime.Now) < 30)
            {
                isOk = false;
            }
            if (Sense5.IsVipDateOk(Encoding.Default.GetString(RC4Helper.Decrypt(((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID[0].DateValidTo3)), ref result, ref date, ref msg) != 0)
            {
                szTips = szTips + "模块三：" + msg + "\r\n";
            }
            else if (Function.DateDiff(Convert.ToDateTime(date), DateTime.Now) < 30)
            {
                isOk = false;
            }
            // The check is called twice, and the second call's outputs remain. A return of 9999
            // counts as no error, and the date test is then skipped when date is empty or "9999".
            if (Sense5.IsVipDateOk(Encoding.Default.GetString(RC4Helper.Decrypt(((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID[0].DateValidTo)), ref result, ref date, ref msg) != 0
                && Sense5.IsVipDateOk(Encoding.Default.GetString(RC4Helper.Decrypt(((QingBiao_Set)GlobalQingBiao.gSet).listLicenseID[0].DateValidTo)), ref result, ref date, ref msg) != 9999)
            {
                szTips = szTips + "模块四：" + msg + "\r\n";
            }
            else if (!string.IsNullOrEmpty(date) && date != "9999" && Function.DateDiff(Convert.ToDateTime(date), DateTime.Now) < 30)
            {
                isOk = false;
            }
            // The expiry warning appears only when no module reported an error, and it returns
            // before the error checks.
            if (string.IsNullOrEmpty(szTips) && !isOk)
            {
                szTips = szTips + "你的加密锁还有不足30天就到期了。";
                MessageForm form = new MessageForm(szTips, 2);
                form.ShowDialog();
                return;
            }
            // A password-read failure replaces all collected messages and closes the form.
            if (!string.IsNullOrEmpty(szTips) && szTips.Contains("读取不到指定的密码"))
            {
                szTips = "加密锁已插入，但读取不到指定的密码，请联系供应商";
                MessageForm form = new MessageForm(szTips, 2);
                form.ShowDialog();
                Close();
                return;
            }
            // Collected errors are shown unless they contain the unlimited-validity text.
            if (!string.IsNullOrEmpty(szTips) && !szTips.Contains("有效期：无限期"))
            {
                MessageForm msgForm = new MessageForm(szTips, 2);
                msgForm.ShowDialog();
            }
        }


        /// <summary>
        /// 监听加密锁的毫秒的回调函数方法
        /// </summary>
        /// <param name="wparam">没有用到</param>
        /// <param name="lparam">没有用到</param>
        private uint handle_service_msg(uint message, UIntPtr wparam, UIntPtr lparam)
        {
            // Every path returns 0.
            uint result = 0;
            uint server_msg = message;
            switch (server_msg)
            {
                // Code 257, like any unlisted code, is ignored.
                case 257:
                    break;
                case 258:
                    // Code 258 logs and ends the process immediately.
                    LogExpHelper.WriteLog("加密锁服务器已退出,请联系服务器管理员");
                    Environment.Exit(0);
                    break;
                case 514:
                    // Re-registers the same ckFun; a 5 exits, otherwise the lock info and key
                    // number are reread as in Load.
                    if (Sense5.Sense5_Server_Register(ckFun) == 5)
                    {
                        MessageForm msg = new MessageForm("加密锁插入后才能正常使用,点击本对话框，程序将退出！", 2);
                        msg.ShowDialog();
                        Environment.Exit(0);
                    }
                    ReadLockInfo();
                    keyNoEntity = ReadKeyNo();
                    break;
                case 515:
                    // Each comparison makes its own registration call, so the else-if tests a
                    // second call's return. A 5 exits, a 4 clears the lock info with empty
                    // strings, and any other value rereads it.
                    if (Sense5.Sense5_Server_Register(ckFun) == 5)
                    {
                        MessageForm msg = new MessageForm("加密锁已移除", 2);
                        msg.ShowDialog();
                        Environment.Exit(0);
                    }
                    else if (Sense5.Sense5_Server_Register(ckFun) == 4)
                    {
                        SetLockInfo("", "");
                    }
                    else
                    {
                        ReadLockInfo();
                        keyNoEntity = ReadKeyNo();
                    }
                    break;
            }
            return result;
        }

    }
}
