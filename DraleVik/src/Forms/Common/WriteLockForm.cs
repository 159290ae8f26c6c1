/*
 * Shows and updates the license held on a single Sense5 dongle. On load, the bottom banner lists
 * the start and end dates of each of four service codes that the dongle reports as valid. The
 * browse button stores the chosen .d2c path as the text of lblSMFile. Confirm then downloads that
 * file's text into the only attached dongle, re-reads the dongle and reports the new dates. The
 * placeholder text of lblSMFile also marks the "no file chosen" state, so the designer text and
 * the check in btnConfirm_MouseClick must match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.ZLGLSenDog5;
using Alvorio.QB.QingBiaoModel;
using DSkin;
using Alvorio.KF11b.Bizlogic.Util;
using System.IO;

namespace DraleVik.Forms.Common
{
    public partial class WriteLockForm : DSkin.Forms.DSkinForm
    {
        public WriteLockForm()
        {
            InitializeComponent();
        }

        private void WriteLockForm_Load(object sender, EventArgs e)
        {
            // GetSense5Key runs before the queries in ReadLockInfo, the same order used after a
            // successful download, where the dongle is re-read with this call before its dates are
            // queried.
            Sense5.GetSense5Key(null);
            ReadLockInfo();
        }

        private void ReadLockInfo()
        {
            string dwmc = "";
            Sense5.GetDWName(ref dwmc);

            string sStart = "";
            string sEnd = "";
            string sInfo = "";
            string s = "";

            // IsVipDateOk returns 0 when the service code is reported with dates, and only then
            // are sStart and sEnd appended. The same ref strings are reused for all four codes, so
            // a nonzero result may leave the previous code's values in them; each append therefore
            // sits inside its own check.
            if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
            {
                s = s + "报名系统授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
            }

            if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
            {
                s = s + "工法定额庫系統授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
            }

            if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
            {
                s = s + "澄析报价系统授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
            }

            if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
            {
                s = s + "评标系统授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
            }

            // An empty s means none of the four codes returned 0, so the banner shows a "cannot
            // read dongle info" message instead of staying blank.
            if (s == "")
            {
                lbLocklInfo.Text = "无法获取当前加密锁信息";
            }
            else
            {
                lbLocklInfo.Text = s;
            }
        }


        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Right and middle clicks on the close label are ignored.
            if (e.Button == MouseButtons.Left)
            {
                this.Close();
            }

        }

        private void btnSelectFile_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The dialog is disposed in finally, whether the user confirms, cancels, or ShowDialog
            // throws.
            OpenFileDialog ofd = new OpenFileDialog();
            try
            {
                ofd.Title = "请选择创建的d2c文件";
                ofd.Filter = "D2C文件(*.d2c)|*.d2c";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The full path becomes the label text, which btnConfirm_MouseClick reads as
                    // the file to load. The tooltip repeats the path because the label truncates
                    // long text with an ellipsis.
                    lblSMFile.Text = ofd.FileName;
                    fileTooltip.SetToolTip(lblSMFile, ofd.FileName);
                }
            }
            finally
            {
                if (ofd != null)
                {
                    ofd.Dispose();
                }
            }

        }

        private void btnConfirm_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // If no file was ever picked, the label still holds the designer's placeholder.
            // Changing either string alone would let the placeholder be read as a file path.
            if (lblSMFile.Text == "请选择d2c文件")
            {
                new MessageForm("请先选择d2c文件", 2).ShowDialog(this);
                return;
            }
            try
            {
                // A nonzero result from IsS5ServiceOK aborts before any dongle is enumerated.
                if (Sense5.IsS5ServiceOK() != 0)
                {
                    new MessageForm("en_GetKeyFail", 2).ShowDialog(this);
                    return;
                }

                // Exactly one dongle must be present, so the download has a single target. First()
                // then yields that entry, and its Value is what DownLoadD2c receives.
                Dictionary<string, string> keys = Sense5.EnumKey();
                if (keys.Count > 1)
                {
                    new MessageForm("检测到多个加密锁，请只插入一个加密锁！", 2).ShowDialog(this);
                    return;
                }
                if (keys.Count == 0)
                {
                    new MessageForm("未检测到加密锁！", 2).ShowDialog(this);
                    return;
                }

                KeyValuePair<string, string> keyValuePair = keys.First();
                // File.ReadAllText reads the whole .d2c file as text. A missing or unreadable file
                // throws and is handled by the catch below. A return of 0 means success.
                uint num = Sense5.DownLoadD2c(keyValuePair.Value, File.ReadAllText(lblSMFile.Text));
                if (num == 0)
                {
                    string s = "";
                    Sense5.GetSense5Key(null);

                    string dwmc = "";
                    // Unlike ReadLockInfo, this path adds the unit name to the report when
                    // GetDWName returns 0.
                    if (Sense5.GetDWName(ref dwmc) == 0)
                    {
                        s = s + "单位名称：" + dwmc + Environment.NewLine;
                    }

                    string sStart = "";
                    string sEnd = "";
                    string sInfo = "";

                    if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
                    {
                        s = s + "报名系统授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
                    }
                    if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
                    {
                        s = s + "工法定额庫系統授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
                    }
                    if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
                    {
                        s = s + "澄析报价系统授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
                    }
                    if (Sense5.IsVipDateOk(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode), ref sStart, ref sEnd, ref sInfo) == 0)
                    {
                        s = s + "评标系统授权开始日期：" + sStart + "，结束日期：" + sEnd + Environment.NewLine;
                    }

                    // The form closes only when some information could be read back. Otherwise it
                    // stays open after the success message.
                    if (s != "")
                    {
                        new MessageForm("更新授权成功." + Environment.NewLine + s, 1).ShowDialog(this);
                        Close();
                    }
                    else
                    {
                        new MessageForm("更新授权成功，未能获取加密锁信息.", 1).ShowDialog(this);
                    }
                }
                else if (num == 570425378)
                {
                    // This one return code gets a fixed failure message without its value; every
                    // other nonzero code is shown with its number.
                    new MessageForm("更新授权失败！", 2).ShowDialog(this);
                }
                else
                {
                    new MessageForm("更新授权失败，错误码：" + num, 2).ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // Any exception shows a generic message and logs its message and stack trace. This
                // covers file read errors and service codes that Convert.ToUInt32 cannot convert.
                new MessageForm("en_Error", 2).ShowDialog(this);
                Log.Write2LogFiles("en_Error" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A keyboard-triggered Click passes a plain EventArgs and closes as well; a mouse click
            // closes only with the left button.
            MouseEventArgs me = e as MouseEventArgs;
            if (me == null || me.Button == MouseButtons.Left)
            {
                this.Close();
            }
        }




    }
}
