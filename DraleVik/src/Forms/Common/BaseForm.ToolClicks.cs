/*
 * Handles left-clicks on the main form's tool labels, and right-clicks do nothing. Each handler
 * first passes the login key through KeyHelper.KeyCheck and DugeValidate and returns if that
 * fails. Most handlers then need ReadDWName() to find an electronic lock before they open a form
 * or download and start outside software. The two download handlers ask the user to confirm, call
 * PreparePath in Alvorio.QB.ZLGL.dll through CPexeTools to get a target directory, and show
 * DownloadForm through PrepareDownLoad. If that succeeds, they start the downloaded program with
 * GetFileInfo and GoSoftWare. keyNoEntity comes from elsewhere in the partial class and chooses
 * the behaviour of lblCXK.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Newtonsoft.Json;
using Alvorio.QB.ZLGLBizlogic;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using Alvorio.CommonUI.Configs;
using Alvorio.CommonUI.Models;
using Alvorio.CommonUI.Collections;


using Alvorio.CommonUI.Forms;
using Alvorio.CommonUI.Helper;
using TalmeLia.QingBiao.Control.App;

namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Both branches need a lock, but keyNoEntity.sfkg decides between them: "1" runs an update
        /// through PrepareDownCXK, and any other value opens CXKForm.
        /// </summary>
        private void lblCXK_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            //验证密钥
            if (!DugeValidate(KeyHelper.KeyCheck(Alvorio.lngyb.AnsiToCH.GetLoginKey()))) return;
            //验证电子锁
              KeyDWEntity key = ReadDWName();
                // This is a string comparison, so null or any value other than "1" takes the else
                // branch.
                if (keyNoEntity.sfkg == "1")
                {
                  if (key == null)
                  {
                    new MessageForm("未检测到电子锁,请插入电子锁后重启本软件,或重新输入验证码", FormType.Error).ShowDialog(this); return;
                  }
                    // A true result shows the success message, false shows the failure message,
                    // and both dialogs are modal to this form.
                    bool result = PrepareDownCXK();
                    MessageForm message = null;
                    if (result)
                    {
                        message = new MessageForm("更新成功！", FormType.Succeed);
                    }
                    else message = new MessageForm("更新失败！", FormType.Error);
                    message.ShowDialog(this);

                }
                else
                {
                  if (key == null)
                  {
                    new MessageForm("未检测到电子锁,请插入电子锁后重启本软件,或重新输入验证码", FormType.Error).ShowDialog(this); return;
                  }
                    // Show instead of ShowDialog leaves the main form usable, and this handler
                    // returns at once. The form gets the key number and the lock name.
                    CXK.CXKForm cfm = new CXK.CXKForm(keyNoEntity.KeyNo, key.keyName);
                    cfm.Show();
                }
        }



        /// <summary>
        /// Opens the file chooser when the user type is enterprise user or a lock is found. Because
        /// of short-circuit evaluation, ReadDWName is only called for other user types, so
        /// enterprise users need no lock.
        /// </summary>
        private void lblBSJC_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            //验证密钥
            if (!DugeValidate(KeyHelper.KeyCheck(Alvorio.lngyb.AnsiToCH.GetLoginKey()))) return;
            if (KeyHelper.GetKeyNo().YHLX == "企业用户" || ReadDWName() != null)
            {
                TalmeLia.QingBiao.Control.App.QingBiaoChoseFile frm = new QingBiaoChoseFile();
                // The chooser gets a reference back to this form before it is shown modally.
                frm.baseForm = this;
                frm.ShowDialog(this);
            }
          
            else
            {
                new MessageForm("请先导入情标！", FormType.Error).ShowDialog(this);
            }
        }



        /// <summary>
        /// Needs a valid key and a lock, then confirmation, then downloads the "AnbiaoZizhi"
        /// package and starts it.
        /// </summary>
        private void lblBSZZ_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (!DugeValidate(KeyHelper.KeyCheck(Alvorio.lngyb.AnsiToCH.GetLoginKey()))) return;

            if (ReadDWName() == null)
            {
                new MessageForm("未检测到电子锁,请插入电子锁后重启本软件,或重新输入验证码", FormType.Error).ShowDialog(this); return;
            }

            // Only OK goes on, so cancelling or closing this notice stops the whole flow.
            if (new ConfirmDialogForm("本系统不支持标书自制，请联系研发工作人员提供标书自制服务！").ShowDialog(this) != DialogResult.OK) return;
           
            string path = "";
            // reg supplies jgguid, which is passed as the second PreparePath argument.
            Alvorio.QB.ZLGLCommon.Reg reg = new Alvorio.QB.ZLGLCommon.Reg();
            path = (string)reg.GetUserPath("");
            bool flag = false;
            if (!DugeValidate(KeyHelper.KeyCheck(Alvorio.lngyb.AnsiToCH.GetLoginKey()))) return;

               
                    CPexeTools tool = new CPexeTools();
                    // Argument order for PreparePath is user name, organisation id, login key and
                    // system name, and it returns the download directory as a string.
                    object[] ppa = new object[4];
                    ppa[0] = KeyHelper.GetKeyNo().UserName;
                    ppa[1] = reg.jgguid;
                    ppa[2] = Alvorio.lngyb.AnsiToCH.GetLoginKey();
                    ppa[3] = "标书制作系统";
                    // PreparePath is resolved by name through reflection, so renaming the type or
                    // method inside Alvorio.QB.ZLGL.dll breaks this call at runtime, not at compile
                    // time.
                    string dir = (string)tool.CallSomeDLLFunc("Alvorio.QB.ZLGL.dll", "Alvorio.QB.ZLGLCommon.Download", "PreparePath", ppa);
                    string type = "AnbiaoZizhi";
                    // flag is true only when the download dialog closes with DialogResult.Yes.
                    flag = PrepareDownLoad(type, dir);
                    if (flag)
                    {
                        try
                        {
                            CPexeTools tools = new CPexeTools();
                            // GetFileInfo turns the directory into an object array, and its first
                            // element is handed to GoSoftWare to start the process.
                            Object[] pa = ((Object[])tools.CallSomeDLLFunc("Alvorio.QB.ZLGL.dll", "Alvorio.QB.ZLGLCommon.Download", "GetFileInfo", dir));


                            Process p = (Process)tools.CallSomeDLLFunc("Alvorio.QB.ZLGL.dll", "Alvorio.lngyb.AnsiToCH", "GoSoftWare", pa[0]);

                        }
                        catch (Exception)
                        {

                          
                    }
                   
                    }
                    else
                    {
                        // This also covers the user cancelling the download dialog, since any
                        // result other than Yes counts as failure.
                        new MessageForm("下载出错，请联系工作人员!", FormType.Error).ShowDialog(this);
                    }
        }



        /// <summary>
        /// Same guard, confirm and download sequence as lblBSZZ, with fixed argument values and an
        /// extra GoBat call after the program starts.
        /// </summary>
        private void lblJJB_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (!DugeValidate(KeyHelper.KeyCheck(Alvorio.lngyb.AnsiToCH.GetLoginKey())))
            {
                return;
            }
            if (ReadDWName() == null)
            {

                new MessageForm("未检测到电子锁,请插入电子锁后重启本软件,或重新输入验证码", FormType.Error).ShowDialog(this);
                return;

            }

            if ((new ConfirmDialogForm("本系统不支持交流版，请联系研发工作人员提供交流版服务！")).ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;

            }
            string path = "";
            Alvorio.QB.ZLGLCommon.Reg reg = new Alvorio.QB.ZLGLCommon.Reg();
            path = (string)reg.GetUserPath("");
            bool flag = false;
            if (!DugeValidate(KeyHelper.KeyCheck(Alvorio.lngyb.AnsiToCH.GetLoginKey())))
            {
                return;
            }
            CPexeTools tool = new CPexeTools();
            object[] args = new object[4];
            args[0] = KeyHelper.GetKeyNo().UserName;
            args[1] = "YOUR_ORGANIZATION_GUID";
            args[2] = Alvorio.lngyb.AnsiToCH.GetLoginKey(); ;
            // Here the fourth PreparePath argument is "booksoft" and not the system name used in
            // lblBSZZ.
            args[3] = "booksoft";
            string dir = (string)tool.CallSomeDLLFunc("Alvorio.QB.ZLGL.dll", "Alvorio.QB.ZLGLCommon.Download", "PreparePath", args);
            string type = "AnbiaoZizhi";
            flag = PrepareDownLoad(type, dir);
            if (flag)
            {
                try
                {
                    // Invoke runs the lambda synchronously, so exceptions thrown inside it reach
                    // the catch below.
                    this.Invoke(new Action(() =>
                    {
                        CPexeTools tools = new CPexeTools();
                        Object[] pa = ((Object[])tools.CallSomeDLLFunc("Alvorio.QB.ZLGL.dll", "Alvorio.QB.ZLGLCommon.Download", "GetFileInfo", dir));


                        Process p = (Process)tools.CallSomeDLLFunc("Alvorio.QB.ZLGL.dll", "Alvorio.lngyb.AnsiToCH", "GoSoftWare", pa[0]);


                        // GoBat receives pa[1], so this path needs GetFileInfo to return at least
                        // two elements, while lblBSZZ reads only pa[0].
                        Process p1 = (Process)tools.CallSomeDLLFunc("Alvorio.QB.ZLGL.dll", "Alvorio.lngyb.AnsiToCH", "GoBat", pa[1]);
                    }));
                }
                catch (Exception exp)
                {
                    // Writes the source, message and stack trace joined with no separator, at log
                    // level 1, before the generic message.
                    ZLGLFServer.WriteLog(1, exp.Source + exp.Message + exp.StackTrace);
                    new MessageForm("请联系工作人员!", FormType.Error).ShowDialog(this);
                }
            }
            else
            {
                new MessageForm("下载出错，请联系工作人员!", FormType.Error).ShowDialog(this);
            }

        }

        /// <summary>
        /// Shows DownloadForm modally, owned by this form. Yes maps to true, and No, Cancel or
        /// closing the window all map to false.
        /// </summary>
        private bool PrepareDownLoad(string type, string dir)
        {
            DownloadForm down = new DownloadForm(this, type, dir);
            if (down.ShowDialog(this) != DialogResult.Yes) return false;
            return true;
        }

        /// <summary>
        /// Needs a valid key, a lock, at least one imported entry, and an allowed user type, in
        /// that order, each with its own error message.
        /// </summary>
        private void lblABYH_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            //验证密钥
            if (!DugeValidate(KeyHelper.KeyCheck(Alvorio.lngyb.AnsiToCH.GetLoginKey()))) return;
            if (ReadDWName() == null)
            {
                new MessageForm("未检测到电子锁,请插入电子锁后重启本软件,或重新输入验证码", FormType.Error).ShowDialog(this); return;
            }

            // An empty listQingBiaoInfo means nothing has been imported yet, so the user is told
            // to import first.
            if (Alvorio.QB.QingBiaoModel.GlobalQingBiao.gInfo.listQingBiaoInfo.Count > 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Only the enterprise user and consulting agency types may open the
                    // optimisation chooser, and every other type gets the no-permission message.
                    if (KeyHelper.GetKeyNo().YHLX == "企业用户" || KeyHelper.GetKeyNo().YHLX == "咨询机构")
                    {
                        AnBiaoOptimization.frmChooseFile frm = new AnBiaoOptimization.frmChooseFile();
                        // setReadOnly(false) opens the chooser in editable mode before it is shown
                        // modally.
                        frm.setReadOnly(false);
                        frm.ShowDialog(this);
                    }
                    else {
                        new MessageForm("登录用户无权限使用。", FormType.Error).ShowDialog(this);
                    }
                   
                }
            }
            else
            {
                new MessageForm("请先导入情标！", FormType.Error).ShowDialog(this);
            }
        }

    }
}
