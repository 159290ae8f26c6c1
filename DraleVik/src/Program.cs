/*
 * Handles startup of a Windows Forms desktop app. Command-line "install" and "uninstall" write or
 * remove a key under HKEY_CLASSES_ROOT whose shell open command points back at this executable,
 * and then exit. A normal start refuses to run beside another process of the same name and runs
 * the updater when the network is up. It then clears files left by updates, refreshes picture
 * settings in the exe config from a web service, and shows the main form. Registry, cleanup and
 * config failures are logged rather than thrown.
 */
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using TalmeLia.QingBiao.Control;
using DraleVik.AnBiaoOptimization.Bizlogic;
using DraleVik.Forms.Common;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DraleVik
{
    static class Program
    {
        #region
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Passed as the show command to ShowWindowAsync, so a minimised window of the other
        /// instance is restored to its normal state.
        /// </summary>
        private const int WS_SHOWNORMAL = 1;
        public const int AW_BLEND = 524288;
        #endregion
        #region 注册　
        /// <summary>
        /// Name of the HKEY_CLASSES_ROOT subkey. Its presence alone counts as registered, and
        /// RegFile also stores it as the key's default value.
        /// </summary>
        private static Object RegKeyName = "QingBiaoLicence";

        /// <summary>
        /// 判断是否注册
        /// </summary>
        private static bool IsReged(object Area)
        {
            RegistryKey key = Registry.ClassesRoot.OpenSubKey((string)RegKeyName, true);
            return (key != null);
        }

        // 生成右键
        private static void RegFile(object Name, object ExePath)
        {
            try
            {
                // Any existing tree is removed first, so the key is rebuilt from scratch and no
                // old shell verbs or commands remain.
                RegistryKey key = Registry.ClassesRoot.OpenSubKey((string)Name, true);
                if (key != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree((string)Name);
                }
                key = Registry.ClassesRoot.CreateSubKey((string)Name);
                key.SetValue("", (string)Name);
                // With an empty path, only the bare key and its default value are written, with no
                // open command.
                if (!string.IsNullOrEmpty((string)ExePath))
                {
                    key = key.CreateSubKey("shell");
                    key = key.CreateSubKey("open");
                    key = key.CreateSubKey("command");
                    // The executable path and the "%1" placeholder are quoted. The placeholder passes the opened
                    // item to Main as args.
                    key.SetValue("", ("\"" + (string)ExePath + "\" \"%1\""));
                }
            }
            catch (Exception exception)
            {
                Log.Write2LogFiles("执行程序添加注册请求时报错：" + exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }

        private static void RmRegFile(object Name)
        {
            try
            {
                RegistryKey key = Registry.ClassesRoot.OpenSubKey((string)Name, true);
                if (key != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree((string)Name);
                }
            }
            catch (Exception exception)
            {
                Log.Write2LogFiles("执行程序取消服务器请求时报错：" + exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        #endregion
        #region 存在正在运行中的实例
            //存在正在运行中的实例
            private static bool ExistRunningInstance()
        {
            Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // Matching is by process name only, so any other process with the same executable name
            // counts as a running instance.
            Process[] processesByName = Process.GetProcessesByName(currentProcess.ProcessName);

            bool runningInstance = false;
            for (int i = 0; i < processesByName.Length; i++)
            {
                Process process = processesByName[i];
                // The list includes this process, so it is skipped by Id. The first other match
                // triggers the warning, is brought to the front and ends the search.
                if (process.Id != currentProcess.Id)
                {
                    (new MessageForm(String.Format("{0}{1}", Application.ProductName, "已在运行"), FormType.Warning)).ShowDialog();
                    ShowWindowAsync(process.MainWindowHandle, WS_SHOWNORMAL);
                    SetForegroundWindow(process.MainWindowHandle);
                    runningInstance = true;
                    break;
                }
            }

            return runningInstance;
        }
        #endregion
        #region 主程序入口
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Install and uninstall are handled before the single-instance check, so they work
            // while the app is open. Any other single argument, such as the path passed by the
            // shell open command, falls through to a normal start.
            if (args != null && args.Length == 1 && args[0] == "install")
            {
                Install();
                Environment.Exit(0);
            }
            if (args != null && args.Length == 1 && args[0] == "uninstall")
            {
                UnInstall();
                Environment.Exit(0);
            }
            if (ExistRunningInstance())
            {
                Environment.Exit(0);
            }

            // 检查网络连接状态，有网络则进行软件升级处理
            if (SysManage.NetWorkStatus())
            {
                BaseForm baseForm = new BaseForm();
                new UpdateThread().SoftUpdate(false, baseForm);
                // When the updater leaves this value in ReceiveParm, Main returns at once and
                // skips cleanup, the config refresh and the main form. Otherwise the form lent to
                // the updater is disposed, and a fresh one is run below.
                if (UpdateThread.ReceiveParm == 194571952)
                {
                    return;
                }
                baseForm.Dispose();
            }

            DeleteUnUseFiles();

            UpdateConfigFile();

            Application.Run(new BaseForm());
        }
        #endregion
        #region 安装卸载
        private static void Install()
        {
            // An existing key is left as it is, so installing again from another folder keeps the
            // command path already registered.
            if (!IsReged(RegKeyName))
            {
                RegFile(RegKeyName, Application.ExecutablePath);
            }
        }
        private static void UnInstall()
        {
            RmRegFile((String)RegKeyName);
        }
        #endregion
        #region 临时文件处理 && 升级config文件              

        private static void DeleteUnUseFiles()
        {
            // Both deletions share one try block, so if the first throws, the second is not
            // attempted.
            try
            {
                //用来删除更新过程中保留的文件。
                Function.DeleteFile(Application.StartupPath + @"\内蒙古工程质量PDF处理.exe", 180);
                Function.DeleteFile(Application.StartupPath + @"\核心下发文件", 7);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("DeleteUnUseFiles:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private static void UpdateConfigFile()
        {
            // The network is checked again here because Main reaches this method whether or not
            // the update step ran.
            if (SysManage.NetWorkStatus() == false)
            {
                Log.Write2LogFiles("网络连接不可用，未获取图片配置信息");
                return;
            }
            try
            {
                // 获得图片配置
                object picparmobj = Function.InvokeWebService(ConfigurationManager.AppSettings["C2CaDataHelperSyncService"], "GetMaxLongWidthForCaPDFConvertImage", "Version20210027", null);

                // A null result throws here and ends up in the catch below as a logged failure.
                String signPicInfoModel = picparmobj.ToString();

                if (string.IsNullOrEmpty(signPicInfoModel))
                {
                    Log.Write2LogFiles("GetMaxLongWidthForCaPDFConvertImage接口未返回任何参数");
                }
                else
                {
                    PicParmEntity picParmEntity = JsonConvert.DeserializeObject<PicParmEntity>(signPicInfoModel);
                    Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    // If any of these three keys is missing from appSettings, the indexer yields
                    // null and the assignment throws. Save is then never reached, so nothing is
                    // written.
                    config.AppSettings.Settings["PIC_WIDTH"].Value = picParmEntity.PicWidth;
                    config.AppSettings.Settings["PIC_HEIGHT"].Value = picParmEntity.PicHeight;
                    config.AppSettings.Settings["PIC_MIN_DPI"].Value = picParmEntity.PicMinDPI;
                    // Save writes the exe's .config file. AppSettings read through
                    // ConfigurationManager in this process keep their cached values unless the
                    // section is refreshed.
                    config.Save();
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("调用【getMaxLongWidthForCaPDFConvertImage】接口获取图片配置信息接口异常：" + ex.Message);
            }
        }
        #endregion
    }
}
