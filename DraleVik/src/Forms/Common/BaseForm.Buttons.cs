/*
 * Handles licence checking and the title-bar and workbench button events of the base form.
 * DugeValidate reads the stored key validation for a key type and decides whether to pass. An
 * invalid key offers the application page. XunBi and CuoShang keys are checked against network
 * time, Unlimited keys pass outright, and every other type is checked against the local clock, the
 * executable's creation time and the last recorded login. Title-bar handlers act only on the left
 * mouse button, hide the tip panel before opening a dialog, and resize, move or close the window,
 * while the workbench handlers swap images and colours on hover and leave.
 */
using DSkin.Forms;
using TalmeLia.QingBiao.Control;
using TalmeLia.QingBiao.Logic;
using DraleVik.AnBiaoOptimization.Bizlogic;
using DraleVik.Common;
using DraleVik.Forms.AnBiaoOptimizationForms;
using DraleVik.Forms.ZiLiao;
using DraleVik.ZiLiao;
using Alvorio.CommonUI.Forms;
using Alvorio.ZTBIntelligentEvaluation.EvaluationFlow;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoService;
using Alvorio.KF11b.Bizlogic;
using Newtonsoft.Json;
using Alvorio.QB.ZLGLEntity;

namespace DraleVik.Forms.Common
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public partial class BaseForm : DSkinForm
    {
        #region Private Methods

        /// <summary>
        /// 授权验证
        /// </summary>
        /// <param name="type">授权类型</param>
        /// <returns></returns>
        private bool DugeValidate(uint type)
        {
            //验证信息
            KeyValidateEntity validateinfo = ReadValidate(type);
            //验证通过否
            bool pass = Convert.ToBoolean(validateinfo.Validated);

            // An unvalidated key always fails; the confirm dialog only decides whether the
            // application page is opened first.
            if (!pass)
            {
                string tip = "验证密钥已失效，是否重新申请授权？";
                DialogResult dialogResult = new ConfirmDialogForm(tip, "申请", "取消").ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    string applyAddress = "https://license.example/apply";
                    // Process.Start with a URL hands it to the system's default handler, normally
                    // the browser.
                    Process.Start(applyAddress);
                }

                return false;
            }

            //到期日期
            string expiration = validateinfo.ExpirationDate;

            // These two key types are checked against time fetched from a service rather than the
            // machine clock, so changing the local clock cannot extend them.
            if (type == Convert.ToUInt32(ProductKeyConfig.GetInstance().KeyTypes.XunBi)
                || type == Convert.ToUInt32(ProductKeyConfig.GetInstance().KeyTypes.CuoShang))
            {
                #region 网络时间验证

                // Checking the network first gives an offline machine its own message before the
                // service call is attempted.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    new MessageForm("获取北京时间失败,请检查网络是否正常连接!", 2).ShowDialog(this);
                    return false;
                }

                string timenow = "";
                Service_GetCurrentTimeStamp service_GetCurrentTimeStamp = new Service_GetCurrentTimeStamp(new Dictionary<string, object>());
                // .Result blocks the UI thread until the service task finishes; if timenow is
                // still empty afterwards, the next check rejects the key.
                if (!service_GetCurrentTimeStamp.GetTask().Result)
                {
                    timenow = (string)service_GetCurrentTimeStamp.TimeStamp;
                }

                if (string.IsNullOrEmpty(timenow))
                {
                    new MessageForm("获取北京时间失败!", 2).ShowDialog();
                    return false;
                }

                // The Unix epoch is converted to local time so the computed current time is local,
                // like the expiration string parsed below.
                DateTime d1 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // Appending four zeros multiplies a millisecond timestamp by 10,000 to give
                // 100-nanosecond ticks: "1000" becomes 10,000,000 ticks, one second after the
                // epoch.
                long t = long.Parse(timenow + "0000");
                TimeSpan toNow = new TimeSpan(t);
                //当前日期
                DateTime currentTime = d1.Add(toNow);
                //更新最后登陆时间
                ConfigHelper.UpdateConfig(Strings.LastLoginTime, currentTime.ToString());

                // The server time has just been stored as the last login time, which the
                // local-clock path later compares against. CompareTo <= 0 lets the exact
                // expiration moment still pass, and DateTime.Parse throws if the expiration text
                // is not a date.
                if (currentTime.CompareTo(DateTime.Parse(expiration)) <= 0)
                {
                    return true;
                }

                //超出天数警告
                if (type == Convert.ToUInt32(ProductKeyConfig.GetInstance().KeyTypes.XunBi))
                {
                    // Both messages end in the same false result; only the wording differs by key
                    // type.
                    new MessageForm("验证失败,请检查时间是否正确或者授权是否超期!", 2).ShowDialog();
                }
                else
                {
                    new MessageForm("验证失败,授权已超期!", 2).ShowDialog();
                }

                return false;

                #endregion
            }

            // Unlimited keys skip every date check, but they still had to pass the validation flag
            // above.
            if (type == Convert.ToUInt32(ProductKeyConfig.GetInstance().KeyTypes.Unlimited))
            {
                return true;
            }

            #region 本机时间验证

            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            // A clock that reads earlier than the executable file's creation time is treated as
            // set back.
            if (IsEarlier(DateTime.Now, fileInfo.CreationTime))
            {
                new MessageForm("系统时间异常,请检查时间是否正确!", 2).ShowDialog(this);
                return false;
            }

            string lastLoginValue = ConfigHelper.GetConfig(Strings.LastLoginTime);
            if (!string.IsNullOrEmpty(lastLoginValue))
            {
                // Both dates go through a ToShortDateString round trip, which drops the time of
                // day, so only whole days are compared. For example, a last login at 10:00 and now
                // 09:00 on the same day give equal dates and pass.
                DateTime nowDate = DateTime.Parse(DateTime.Now.ToShortDateString());
                //获取最后登陆系统的日期
                DateTime lastLoginTime = DateTime.Parse(lastLoginValue);
                DateTime lastLoginDate = DateTime.Parse(lastLoginTime.ToShortDateString());
                if (IsEarlier(nowDate, lastLoginDate))
                {
                    new MessageForm("系统时间早于最后登录时间,请检查时间是否正确!", 2).ShowDialog(this);
                    return false;
                }
            }

            // Expiration equal to or later than now passes; unlike the network path, this path
            // does not store a new last login time here.
            if (DateTime.Compare(DateTime.Parse(expiration), DateTime.Now) >= 0)
            {
                return true;
            }

            new MessageForm("授权已超期,请重新申请授权!", 2).ShowDialog(this);
            return false;

            #endregion
        }

        #endregion

        #region Title

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            string tip = "您确认要关闭打开的窗体？";
            DialogResult dialogResult = new ConfirmDialogForm(tip).ShowDialog(this);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            // Environment.Exit ends the whole process, not just this form, once the user confirms.
            Environment.Exit(0);
        }

        private void lblMax_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // A minimized window is left unchanged; the icon shows the action the next click will
            // take.
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                lblMax.Image = Properties.Resources.maximize;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
                lblMax.Image = Properties.Resources.restore;
            }

            // Controls are re-laid out after every toggle because the client size has changed.
            ReLocationControls();
        }

        private void lblMin_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            this.WindowState = FormWindowState.Minimized;
        }

        private void lblTip_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The label acts as a toggle for the tip panel that holds the about, software update
            // and update buttons.
            panelTip.Visible = !panelTip.Visible;
        }

        private void btnAbout_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The tip panel is hidden first so it does not stay open behind the modal dialog.
            if (panelTip.Visible)
            {
                panelTip.Hide();
            }

            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowInTaskbar = false;
            aboutForm.ShowDialog(this);
        }

        private void btnSoftUpdate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The panel is hidden here for the same reason as in the about handler.
            if (panelTip.Visible)
            {
                panelTip.Hide();
            }

            WriteLockForm writeLockForm = new WriteLockForm();
            writeLockForm.ShowDialog(this);
        }

        private void btnUpdate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (panelTip.Visible)
            {
                panelTip.Hide();
            }

            try
            {
                // DoWorker runs UpdateThread under a progress form owned by this form; any
                // exception it throws is shown in full, stack trace included.
                ProgressForm.DoWorker(new UpdateThread(), true, this);
            }
            catch (Exception ex)
            {
                new MessageForm(ex.ToString(), 2).ShowDialog();
            }
        }

        /// <summary>
        /// Any mouse button on the title panel starts a drag of the window through its handle.
        /// </summary>
        private void panelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            //拖拽
            MouseToMoveControl(Handle);
        }

        #endregion

        #region WorkBench

        private void lblBSZZ_MouseHover(object sender, EventArgs e)
        {
            // Each hover handler sets a highlighted image, and the matching leave handler restores
            // the normal one.
            lblBSZZ.Image = Properties.Resources.BSZZ_MouseHover;
        }

        private void lblBSZZ_MouseLeave(object sender, EventArgs e)
        {
            lblBSZZ.Image = Properties.Resources.BSZZ;
        }

        private void lblJJB_MouseHover(object sender, EventArgs e)
        {
            lblJJB.Image = Properties.Resources.JJB_MouseHover;
        }

        private void lblJJB_MouseLeave(object sender, EventArgs e)
        {
            lblJJB.Image = Properties.Resources.JJB;
        }

        private void lblBSJC_MouseHover(object sender, EventArgs e)
        {
            lblBSJC.Image = Properties.Resources.BSJC_MouseHover;
        }

        private void lblBSJC_MouseLeave(object sender, EventArgs e)
        {
            lblBSJC.Image = Properties.Resources.BSJC;
        }

        private void lblABYH_MouseHover(object sender, EventArgs e)
        {
            lblABYH.Image = Properties.Resources.ABYH_MouseHover;
        }

        private void lblABYH_MouseLeave(object sender, EventArgs e)
        {
            lblABYH.Image = Properties.Resources.ABYH;
        }

        private void btnOpinstructions_MouseHover(object sender, EventArgs e)
        {
            // On hover the fill turns light blue, the border turns blue and the icon switches to
            // its highlighted version.
            btnOpinstructions.Fill = Color.FromArgb(229, 240, 255);
            btnOpinstructions.BorderColor = Color.FromArgb(30, 124, 253);
            btnOpinstructions.Image = Properties.Resources.Opinstructions_MouseHover;
        }

        private void btnOpinstructions_MouseLeave(object sender, EventArgs e)
        {
            // On leave the fill returns to white, the border to grey and the icon to its normal
            // version.
            btnOpinstructions.Fill = Color.White;
            btnOpinstructions.BorderColor = Color.FromArgb(102, 102, 102);
            btnOpinstructions.Image = Properties.Resources.Opinstructions;
        }

        private void btnUpdate_MouseHover(object sender, EventArgs e)
        {
            // The update button uses the same hover colours as the instructions button.
            btnUpdate.Fill = Color.FromArgb(229, 240, 255);
            btnUpdate.BorderColor = Color.FromArgb(30, 124, 253);
            btnUpdate.Image = Properties.Resources.Update_MouseHover;
        }

        #endregion
    }
}
