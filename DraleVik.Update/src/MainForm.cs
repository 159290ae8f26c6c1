/*
 * Runs an updater window that, on load, reads the update configuration on a background thread,
 * checks the network, asks the server for a package list and switches the controls to show the
 * result. A left click on btnBG queries the list again, takes its first entry and starts a
 * download thread. That thread resumes or creates a zip under DownloadFiles, checks it against the
 * entry's Base64 MD5, asks the caller's window to close while a process named TargetName runs, and
 * opens the zip through the shell. CheckHasUpdate fills updatelst, and the download code reads
 * index 0, so it must have returned true first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

using DraleVik.Update.Bizlogic;
using DraleVik.Update.Properties;
using Alvorio.CommonUI.Forms;

namespace DraleVik.Update
{
    public partial class MainForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Used by CloseCaller to bring the caller's window forward before sending it WM_CLOSE.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(System.IntPtr hWnd);
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Runs CheckUpdate so loading the configuration and querying the server happen off the UI
        /// thread.
        /// </summary>
        Thread tCheckVersion;
        /// <summary>
        /// Package being downloaded; set from updatelst[0] just before tDownload starts, then read
        /// for its version, size and MD5.
        /// </summary>
        protected CompleteInfo use_LnUpdatePackage;
        Thread tDownload;
        /// <summary>
        /// Set by CloseFrm just before the form closes.
        /// </summary>
        bool IsCloseFromCommand = false;
        Alvorio.QB.QingBiaoHelper.DskinFormControlShow formControlShow = new Alvorio.QB.QingBiaoHelper.DskinFormControlShow();
        /// <summary>
        /// Package list from the last CheckHasUpdate call; replaced on every call and may be null.
        /// </summary>
        List<CompleteInfo> updatelst;
        /// <summary>
        /// Win32 WM_CLOSE message id that CloseCaller sends to the caller's window.
        /// </summary>
        int WM_CLOSE = 0x0010;
        public MainForm()
        {
            InitializeComponent();
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Close();
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            tCheckVersion = new Thread(new ThreadStart(CheckUpdate));

            // Puts the controls in display mode 4 before the check starts; CheckUpdate later
            // switches to mode 5, 3 or 1 depending on its result.
            formControlShow.SetUpdateForm(pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, 4, "");
            
            // Set before the check thread starts, so it shows whatever CurrentVersion holds before
            // CheckUpdate calls Init.
            lblSoftVersion.Text =UpConfig.Instance.CurrentVersion;
            this.tCheckVersion.Start();
        }

        private void btnBG_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The caption decides the action: either of these two captions starts a download,
                // "确定" closes, and any other caption does nothing.
                if (btnBG.Text == "开始检测" || btnBG.Text == "立即下载")
                {
                    // Queries the server again on the UI thread, so index 0 comes from a fresh
                    // list; an exception rethrown by CheckHasUpdate is not caught here.
                    if (CheckHasUpdate())
                    {
                        this.use_LnUpdatePackage = this.updatelst[0];
                        // Mode 2 is set before the download thread starts.
                        formControlShow.SetUpdateForm(pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, 2, "");

                        tDownload = new Thread(new ThreadStart(DownloadPackage));

                        tDownload.Start();
                    }
                    else
                    {
                        new Alvorio.CommonUI.Forms.MessageForm("当前已经是最新版本，无需更新", 1);
                    }
                }
                else if (btnBG.Text == "确定")
                {
                    this.Close();
                }
            }
        }

        private void btnNoBG_MouseClick(object sender, MouseEventArgs e)
        {
        }
        #region 网络检验
        /// <summary>
        /// 网络检验
        /// </summary>
        void CheckUpdate()
        {
            // Leading spaces are trimmed before the emptiness test, so a path of only spaces, e.g.
            // "  ", becomes "" and falls back to UpConfig.xml beside the executable.
            if (UpConfig.Instance.ConfigPath != null)
            {
                UpConfig.Instance.ConfigPath = UpConfig.Instance.ConfigPath.TrimStart(' ');
            }
            if (string.IsNullOrEmpty(UpConfig.Instance.ConfigPath))
            {
                UpConfig.Instance.ConfigPath = Application.StartupPath + "\\UpConfig.xml";
            }
            // If Init fails the form is closed and the check ends here; this runs on the check
            // thread.
            if (!UpConfig.Instance.Init())
            {
                this.Close();
                return;
            }
            Log2.InsertLog("加载升级配置");
            //检查网络连接是否正常
            if (!new Http().CheckNetWork())
            {
                // Without a network the server is not queried; mode 5 is shown instead.
                formControlShow.SetUpdateForm(pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, 5, "");
                return;
            }
            try
            {
                bool st = false;
                st = this.CheckHasUpdate();
                // Waits one second after the query before showing its result.
                Thread.Sleep(1000);
                if (st)
                {
                    if (this.updatelst.Count > 0)
                    {
                        // A true result already means a non-empty list; mode 3 receives the first
                        // package's version.
                        formControlShow.SetUpdateForm(pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, 3, updatelst[0].Version);
                    }
                }
                else
                {
                    formControlShow.SetUpdateForm(pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, 1, "");
                }

            }
            catch (Exception e)
            {
                new Alvorio.CommonUI.Forms.MessageForm("检查网络失败", 2);
                Log2.InsertLog("检查网络失败" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
            }
        }
        #endregion
        #region 检查并获取升级配置文件
        /// <summary>
        /// 检查并获取升级配置文件
        /// </summary>
        /// <returns></returns>
        public bool CheckHasUpdate()
        {
            // True only for a non-null, non-empty list. A null list also sets UpConfig.IsUpdate to
            // false, while an empty list leaves it unchanged. Exceptions are logged and rethrown
            // to the caller.
            bool result;
            try
            {
                Log2.InsertLog("加载服务端的版本信息");
                Http http = new Http();
                this.updatelst = http.GetUpdateList();
                if (updatelst != null)
                {
                    if (updatelst.Count > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    UpConfig.Instance.IsUpdate = false;
                    result = false;
                }
            }
            catch (Exception e)
            {
                Log2.InsertLog("检查更新失败" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                throw e;
            }
            return result;
        }
        #endregion
        #region 下载功能
        protected void DownloadPackage()
        {
            int MaxValue = 100;
            formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, 0, "正在下载更新包...");
            try
            {
                // One folder per version: version 2.1 gives StartupPath//DownloadFiles//2.1
                // holding 2.1.zip.
                string downdir = Application.StartupPath + "//DownloadFiles//" + use_LnUpdatePackage.Version;
                if (!Directory.Exists(downdir))
                {
                    Directory.CreateDirectory(downdir);
                }
                string downloaddir = downdir + "//" + use_LnUpdatePackage.Version + ".zip";
                // DownloadFile runs at most twice; the second call happens only when the first
                // returns false. A false return follows an MD5 mismatch that deleted the file, so
                // the retry starts from zero bytes.
                if (!DownloadFile(Convert.ToInt32(use_LnUpdatePackage.Size), downloaddir, use_LnUpdatePackage.Md5) && !DownloadFile(Convert.ToInt32(use_LnUpdatePackage.Size), downloaddir, use_LnUpdatePackage.Md5))
                {
                    new Alvorio.CommonUI.Forms.MessageForm("下载更新包失败", 2);
                    CloseFrm();
                    return;
                }
                formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, MaxValue, "更新包下载完成,开始自动解压马上开始更新.");
                // The caller is asked to close only when a main window handle is configured.
                if (!string.IsNullOrEmpty(UpConfig.Instance.MainHandle))
                {
                    CloseCaller();
                }
                formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, MaxValue, "2秒后继续执行...");
                this.Invalidate();
                // Opens the zip with the program the shell associates with it.
                System.Diagnostics.Process.Start(downloaddir);
            }
            catch (ThreadAbortException)
            { }
            catch (Exception e)
            {
                new Alvorio.CommonUI.Forms.MessageForm("下载更新包失败", 2);
                Log2.InsertLog("下载安装包失败" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
            }
            // Reached after success and after any caught exception, so the form closes in both
            // cases; the failed-download path returns earlier after its own CloseFrm.
            CloseFrm();
            Thread.Sleep(100);
        }



        protected bool DownloadFile(long maxSize, string exePath, string md5check)
        {
            formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, 5, "开始计算MD5值...");
            // PackageSize is in KiB: a value of 64 gives a 65536-byte read buffer.
            int bufferSize = UpConfig.Instance.PackageSize * 1024;
            long fileLength = 0;
            // An existing file is taken as a partial download and resumed from its length;
            // otherwise an empty file is created so FileMode.Open below finds it.
            if (File.Exists(exePath))
            {
                formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, 10, "等待更新包下载完成...");
                fileLength = new FileInfo(exePath).Length;
            }
            else
            {
                File.Create(exePath).Close();
            }
            string rowGuid = updatelst[0].RowGuid;
            // The division is integer before the conversion: 512 of 1024 bytes gives 50, and a
            // complete file gives 100, which skips the request. An empty RowGuid also skips it,
            // going straight to the MD5 check.
            double percent = fileLength * 100L / maxSize;
            if (percent != 100 && !string.IsNullOrEmpty(rowGuid))
            {
                string url = UpConfig.Instance.UpdateListUrl;
                string _url = updatelst[0].Path.Replace("http://[ip]", url);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(_url);
                if (fileLength > 0)
                {
                    // Requests bytes from fileLength onward; the write position set below matches,
                    // so new data is appended.
                    httpWebRequest.AddRange((int)fileLength);
                }
                Stream responseStream = httpWebRequest.GetResponse().GetResponseStream();
                int downLength = 0;
                byte[] buffer = new byte[bufferSize];
                formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, (int)percent, "更新包下载中...");
                FileStream fileStream = new FileStream(exePath, FileMode.Open, FileAccess.Write);
                fileStream.Position = fileLength;
                try
                {
                    // Read errors are logged and swallowed, so an interrupted transfer still
                    // reaches the MD5 check, which rejects an incomplete file.
                    try
                    {
                        while ((downLength = responseStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            fileStream.Write(buffer, 0, downLength);
                            fileLength += downLength;
                            percent = fileLength * 100L / maxSize;
                            formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, (int)percent, "更新包下载中...");
                        }
                    }
                    catch (Exception e)
                    {
                        Log2.InsertLog("更新包获取失败" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    }
                }
                finally
                {
                    fileStream.Close();
                    responseStream.Close();
                }
            }
            FileStream hashStream = File.Open(exePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] md5Hash = MD5.Create().ComputeHash(hashStream);
            hashStream.Close();
            formControlShow.SetProgressBar(pbarDown, lblShow, lblPercent, 100, "更新包下载完成...");
            // Compares the Base64 form of the MD5 digest, not hex. A mismatch deletes the file so
            // the next attempt downloads it from the start.
            if (!md5check.Equals(Convert.ToBase64String(md5Hash)))//验证MD5
            {
                File.Delete(exePath);
                return false;
            }
            return true;
        }

        #endregion
        #region 软件开启关闭



        private void CloseCaller()
        {
            IntPtr LPARAM = (IntPtr)194571952;
            // Repeats while any process named TargetName exists, sending WM_CLOSE to the
            // configured handle on each pass; returns at once if MainHandle does not parse to a
            // nonzero number.
            while (IsExitMainProcess())
            {
                int i = 0;
                IntPtr WPARAM = IntPtr.Zero;

                // A failed parse leaves i at 0, which ends the loop below.
                int.TryParse(UpConfig.Instance.MainHandle, out i);

                if (i == 0)
                {
                    return;
                }
                WPARAM = new IntPtr(i);

                SetForegroundWindow(WPARAM);

                SendMessage(WPARAM, WM_CLOSE, IntPtr.Zero, LPARAM);
            }
        }

        protected bool IsExitMainProcess()
        {

            bool reValue = false;
            string fileName = UpConfig.Instance.TargetName;

            // Only the processes of that name are listed: their names are read while listing, so a
            // process that exits meanwhile (the caller itself, once closed) does not make this throw.
            Process[] arrayprocess = Process.GetProcessesByName(fileName);
            for (int i = 0; i < arrayprocess.Length; i++)
            {
                Process oneprocess = arrayprocess[i];
                // Names are compared exactly, with no extension and case-sensitive.
                if (fileName == oneprocess.ProcessName)
                {
                    reValue = true;
                    break;
                }
            }
            return reValue;
        }
        private delegate void CloseFrmDlg();

        private void CloseFrm()
        {

            // Called from the download thread; there it re-invokes itself through Invoke and
            // waits, so the closing steps run only on the UI thread.
            if (this.InvokeRequired)
            {
                CloseFrmDlg dlg = new CloseFrmDlg(CloseFrm);
                object[] objs = { };
                this.Invoke(dlg, objs);
                return;

            }
            IsCloseFromCommand = true;
            // Lets code that showed the form as a dialog read OK.
            this.DialogResult = DialogResult.OK;
            this.Close();

        }
        #endregion
    }
}
