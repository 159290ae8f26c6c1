/*
 * Once the form loads, a background worker posts an empty JSON body to an endpoint chosen by the
 * download type. It reads a file URL from the response's Data.info object and downloads that file
 * into the given directory. Any failure is logged and recorded in a shared flag. The completion
 * handler turns that flag into DialogResult Yes or No and closes the form.
 */
using DSkin.Forms;
using Alvorio;
using Alvorio.KF11b.Bizlogic.Util;
using DraleVik.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace DraleVik.Forms.Common
{
    public partial class DownloadForm : DSkinForm
    {
        
        private BaseForm parentFrm;
        /// <summary>
        /// Starts true and is cleared only by the catch in Do. The completion handler reads it
        /// after the worker finishes.
        /// </summary>
        private bool ifDoSuccess = true;
        private string downType;
        /// <summary>
        /// The file name is appended directly, so this path needs its own trailing separator:
        /// "C:\app\" plus "setup.exe" gives "C:\app\setup.exe".
        /// </summary>
        private string exeDir;
        private WebClient webClient = new WebClient();

        public DownloadForm(BaseForm pFrm, string type, string exeDirPath)
        {
            InitializeComponent();
            parentFrm = pFrm;
            downType = type;
            exeDir = exeDirPath;
        }

        private void PrepareDriverForm_Load(object sender, EventArgs e)
        {
            // Runs Do off the UI thread so the dialog keeps painting during the request and
            // download.
            backgroundWorker1.RunWorkerAsync();
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Close();
                this.Dispose();
            }
        }

        private void Do()
        {
            try
            {
                string strHttpUrl = "";
                string bodyStr = "";
                string result = "";
                // Only these two type values pick an endpoint. Any other value leaves result
                // empty, and the parsing below then fails into the catch.
                if (downType == "AnbiaoZizhi")
                {
                    bodyStr = "{}";
                    result = new Http().Post("download/a", bodyStr, "application/json;charset=utf-8");
                }
                else if (downType == "TYPE_B")
                {
                    bodyStr = "{}";
                    result = new Http().Post("download/b", bodyStr, "application/json;charset=utf-8");
                }
                dynamic bodyModel = JsonConvert.DeserializeObject<object>(result);
                // A code of "0" in either Status or Business counts as failure. Each is logged and
                // thrown so the catch clears the success flag.
                if (bodyModel.Status.Code == "0")
                {
                    Log.Write2LogFiles("Request error: " + bodyModel.Status.Message);
                    throw new Exception("Request error: " + bodyModel.Status.Message);
                }
                if (bodyModel.Business.Code == "0")
                {
                    Log.Write2LogFiles("Business error: " + bodyModel.Business.Message);
                    throw new Exception("Business error: " + bodyModel.Business.Message);
                }

                // Data is re-serialized and parsed as a dictionary. An empty Data leaves
                // strHttpUrl empty, which the check below rejects, and a missing "info" key throws
                // into the catch.
                Dictionary<string, object> resultModel = JsonConvert.DeserializeObject<Dictionary<string, object>>(bodyModel.Data.ToString());
                if (resultModel.Count > 0)
                {
                    Dictionary<string, object> infoModel = JsonConvert.DeserializeObject<Dictionary<string, object>>(resultModel["info"].ToString());
                    if (downType == "AnbiaoZizhi")
                    {
                        strHttpUrl = infoModel["pathA"].ToString();
                    }
                    else if (downType == "TYPE_B")
                    {
                        strHttpUrl = infoModel["pathB"].ToString();
                    }
                }
                if (strHttpUrl == "")
                {
                    Log.Write2LogFiles("安装版没有下载成功");
                    throw new Exception("安装版没有下载成功");
                }

                string urlFileName = strHttpUrl.Substring(strHttpUrl.LastIndexOf("/") + 1);
                if (urlFileName == "" || urlFileName == "." || urlFileName == ".." || Path.GetFileName(urlFileName) != urlFileName)
                {
                    Log.Write2LogFiles("Download file name error: " + urlFileName);
                    throw new Exception("Download file name error: " + urlFileName);
                }
                string setupPath = exeDir + urlFileName;
                webClient.DownloadFile(strHttpUrl, setupPath);
            }
            catch (System.Exception ex)
            {
                Log.Write2LogFiles("Error：" + ex.Message + Environment.NewLine + ex.StackTrace);
                ifDoSuccess = false;
            }
        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Do();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this on the UI thread, so the form can set its result and
            // close here.
            if (ifDoSuccess)
            {
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                this.DialogResult = DialogResult.No;
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
