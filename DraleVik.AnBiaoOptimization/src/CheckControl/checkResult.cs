/*
 * Shows a list of format check points for a set of Word files, checks the files on a background
 * thread, and can reformat the files and copy them to a folder. Load builds the list on the UI
 * thread, maps each file name to its path and starts CheckFormat on a worker thread. CheckFormat
 * optionally reformats the files, asks AnBiaoHelper for results, marks the failed items, then
 * finishes the list and the header. Each setter the worker calls checks InvokeRequired and calls
 * itself again through Invoke with a matching delegate. Both threads use filePath, fileName,
 * errorCount, IsImageWarm and each item's picResult.Tag, which switches between "OK" and "NO".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DraleVik.AnBiaoOptimization.CheckControl
{
    using DSkin.Controls;
    using Alvorio.CommonUI.Forms;
    using Alvorio.QB.QingBiaoBizlogic;
    using Alvorio.QB.QingBiaoHelper;
    using Alvorio.ZTBIntelligentEvaluation.Common;

    public partial class checkResult : DSkinUserControl
    {
        /// <summary>
        /// Value in a check point's picResult.Tag meaning the point has not failed in this run.
        /// SetCheckResult changes it to "NO" the first time the point fails, and SetDefaultView(1)
        /// changes it back.
        /// </summary>
        public const string FitTag = "OK";
        /// <summary>
        /// Keyed by file name without extension; the value is the path the export copies from.
        /// CheckFormat points the values at the reformatted files.
        /// </summary>
        public Dictionary<string, string> fileName = new Dictionary<string, string>();
        /// <summary>
        /// Text count of check points shown in the labels. Load must read it before
        /// InitUserControls(0), because SetDefaultView(0) writes it into lblCount and lblCheckInfo.
        /// </summary>
        public string checkCount = "0";
        /// <summary>
        /// Number of points that went from "OK" to "NO" in the current run. SetDefaultView(1)
        /// resets it to zero. SetBtnView reads it to choose its summary, and btnExportWord_Click
        /// reads it to choose the target folder and the confirm texts.
        /// </summary>
        public int errorCount;
        /// <summary>
        /// When true, CheckFormat reformats every file before it checks them. btnOptimize_Click
        /// sets it before it starts a new run.
        /// </summary>
        public bool IsNeedFormat;
        /// <summary>
        /// Set by SetFinalCheckList when the watermark point failed. If IsNeedFormat is also set,
        /// SetBtnView shows a note about handling images by hand in place of the error count.
        /// </summary>
        public bool IsImageWarm;

        public checkResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the control loads, because Load enumerates it. CheckFormat replaces
        /// it with the reformatted paths.
        /// </summary>
        public string[] filePath { get; set; }

        /// <summary>
        /// Read once in Load to show or hide the panel that holds the optimize and export buttons.
        /// </summary>
        public bool isFormat { get; set; }

        /// <summary>
        /// The steps run in this order so the list and the labels exist, and fileName is filled,
        /// before the worker thread starts to update them.
        /// </summary>
        private void checkResult_Load(object sender, EventArgs e)
        {
            // Replaces the note text from the designer and shows the label at once.
            SetNote();

            // The Aspose.Words license is set on the UI thread before any worker starts. The
            // relative file name is resolved against the process working directory.
            Aspose.Words.License license = new Aspose.Words.License();
            license.SetLicense(@"Aspose.Words.lic");

            checkCount = AnBiaoHelper.GetCheckListCount();

            if (isFormat)
            {
                this.panelbtn.Visible = true;
            }
            else
            {
                this.panelbtn.Visible = false;
            }

            // Load runs on the UI thread, so this calls SetDefaultView(0) directly and adds one
            // CheckPoint for each check list entry.
            InitUserControls(0);

            // Files of one name from different folders share one entry, the last one given, as
            // they would share one name in the export folder.
            foreach (var item in filePath)
            {
                fileName[Path.GetFileNameWithoutExtension(item)] = item;
            }

            // A background thread does not keep the process alive once the form is closed.
            Thread thread = new Thread(CheckFormat);
            thread.IsBackground = true;
            thread.Start();
        }

        private  void SetNote()
        {
            lblNote.Text = "该文件章及其层级条款设置不规范，原文件号：";
            lblNote.Visible = true;
        }

        /// <summary>
        /// Runs on a worker thread; every UI change goes through the Invoke-based setters. When
        /// IsNeedFormat is set, each file is reformatted first and filePath and fileName are
        /// pointed at the results, so the check that follows reads the new files. An exception
        /// closes the parent form (if it is still open) and ends the method.
        /// </summary>
        public void CheckFormat()
        {
            if (IsNeedFormat)
            {
                // Hides both buttons and shows the reformat text before the slow per-file work
                // starts.
                SetFormatView();

                try
                {
                    List<string> listChange = new List<string>();
                    foreach (var item in filePath)
                    {
                        // Each file is replaced by the path the formatter returns. listChange
                        // keeps the same order as filePath.
                        string value = AnBiaoHelper.YHWordFormat(item);
                        listChange.Add(value);

                        // First the entry keyed by this file's name is pointed at the new path.
                        // The value scan below then rewrites any entry that still holds the
                        // original path.
                        if (fileName.ContainsKey(Path.GetFileNameWithoutExtension(item)))
                            fileName[Path.GetFileNameWithoutExtension(item)] = value;

                        if (fileName.ContainsValue(item))
                        {
                            // The keys are copied into a list so the loop can assign values
                            // through the indexer while the dictionary changes.
                            List<string> listKeys = new List<string>(fileName.Keys);
                            for (int i = 0; i < fileName.Count; i++)
                            {
                                if (fileName[listKeys[i]].Equals(item))
                                {
                                    fileName[listKeys[i]] = value;
                                }
                            }
                        }
                    }
                    // filePath is replaced only after every file has been formatted. If a file
                    // fails, filePath keeps the original paths, while fileName may already hold
                    // some new ones.
                    filePath = listChange.ToArray();
                }
                catch (Exception ex)
                {
                    Log.Write2LogFiles("强标模式格式化异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                    // Invoke is synchronous, so the worker waits here until the message dialog is
                    // closed. Only then is the parent form closed on the UI thread.
                    ShowMessageForm("强标模式文件格式化出现异常" + ex.Message);
                    Form parent = ParentForm;
                    if (parent != null && !IsDisposed)
                        Invoke(new Action(parent.Close));
                    return;
                }
            }
            // Shows the in-progress text and hides the buttons while the check runs.
            SetlblFinish(false);

            try
            {
                // Only entries whose value is "0" count as failures. Any other value leaves the
                // point's Tag as "OK", so SetFinalCheckList later shows it as fit.
                var warning = AnBiaoHelper.GetCheckListResult(filePath);
                foreach (string checkName in warning.Keys)
                {
                    if (warning[checkName] == "0")
                    {
                        SetCheckResult(checkName, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("安标优化附件校验异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                ShowMessageForm("安标优化附件校验出现异常" + ex.Message);
                Form parent = ParentForm;
                if (parent != null && !IsDisposed)
                    Invoke(new Action(parent.Close));
                return;
            }

            // Must run after every failure is marked, so that only points still tagged "OK" get
            // the fit icon. It also sets IsImageWarm, which SetlblFinish(true) reads through
            // SetBtnView.
            SetFinalCheckList();
            SetlblFinish(true);
        }

        /// <summary>
        /// Gives each point its final icon. The file-name point always gets image 3. A failed
        /// watermark point sets IsImageWarm. Other points still tagged "OK" get image 2. Failed
        /// points keep image 1 from SetCheckResult. Any exception is swallowed.
        /// </summary>
        public void SetFinalCheckList()
        {
            try
            {
                if (this.lbCheckList.InvokeRequired)
                {
                    // Invoke needs a window handle, so this waits until one exists. It returns
                    // without doing anything if the control is disposed first.
                    while (!this.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed)
                            return;
                    }
                    SetFinalCheckListDelegate d = new SetFinalCheckListDelegate(SetFinalCheckList);

                    this.Invoke(d);
                }
                else
                {
                    foreach (CheckPoint tagBaseControl in lbCheckList.Items)
                    {
                        // Items with no Tag are skipped and keep the image they already have.
                        if (tagBaseControl.Tag == null)
                        {
                            continue;
                        }
                        if (tagBaseControl.Tag.ToString() == AnBiaoHelper.文件名称)
                        {
                            tagBaseControl.SetImage(3);
                        }
                        else if (tagBaseControl.Tag.ToString() == AnBiaoHelper.图片水印)
                        {
                            // picResult.Tag holds a string here, so Equals compares the text "NO"
                            // or "OK".
                            if (tagBaseControl.picResult.Tag.Equals("NO"))
                            {
                                IsImageWarm = true;
                            }
                            else if (tagBaseControl.picResult.Tag.Equals(FitTag))
                            {
                                tagBaseControl.SetImage(2);
                            }
                        }
                        else if (tagBaseControl.picResult.Tag.Equals(FitTag))
                        {
                            tagBaseControl.SetImage(2);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user pick an .xlsx path, with a default name, and passes it to
        /// ImportExcel.ImportAll with 0. Cancelling the dialog or an empty path does nothing. An
        /// exception shows a message and is logged.
        /// </summary>
        private void btnExport_MouseClick(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                string saveFileName = "";
                saveFileName = "校验结果";
                if (string.IsNullOrEmpty(saveFileName))
                {
                    new MessageForm("导出文件名不能为空！", 2).ShowDialog(this);
                    return;
                }
                SaveFileDialog savefile = new SaveFileDialog();
                //创建Excel文件的对象
                ImportExcel impt = new ImportExcel();
                savefile.FileName = saveFileName + ".xlsx"; /*设置导出文件默认保存名同时也选择了保存文件类型为xlsx*/
                savefile.RestoreDirectory = true; /*设置自动保存在上一次的保存路径下*/
                savefile.Filter = "导出文件(*.xlsx)|*.xlsx"; /*设置文件类型为xlsx*/
                try
                {
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        string savePath = savefile.FileName; /*获取文件路径*/

                        if (!string.IsNullOrEmpty(savePath))
                        {
                            impt.ImportAll(savePath, 0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    new MessageForm("导出Excel异常！", 2).ShowDialog(this);
                    Log.Write2LogFiles("导出Excel异常！" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        #region 更改view
        /// <summary>
        /// Before reformatting, each file is opened for reading with FileShare.None to test whether
        /// another program holds it. State starts as true for each file and is cleared only when
        /// the open succeeds. The first locked file shows a message and ends the click without any
        /// change.
        /// </summary>
        private void btnOptimize_Click(object sender, EventArgs e)
        {
            string tmpfile = null;
            bool State = false;
            FileStream stream = null;

            foreach (var item in filePath)
            {
                tmpfile = item;
                State = true;
                stream = null;

                try
                {
                    try
                    {
                        stream = new FileStream(tmpfile, FileMode.Open, FileAccess.Read, FileShare.None);
                        State = false;
                    }
                    catch
                    {
                        new MessageForm(tmpfile + "正在被其他应用占用，请关闭相应文件，重新操作。", 2).ShowDialog(this);
                    }
                }
                finally
                {
                    // Closing the test stream in finally means the check itself does not keep the
                    // file locked.
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }

                if (State)
                {
                    return;
                }
            }

            // Resets the counters and the icons on the UI thread before the new worker starts
            // calling SetCheckResult.
            this.InitUserControls(1);
            this.IsNeedFormat = true;

            Thread th = new Thread(CheckFormat);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Copies each fileName value into the chosen folder, named by its key. With errors left,
        /// the user must confirm first, and the files go straight into the chosen folder. With no
        /// errors, they go into a subfolder that is created if needed. An exception at any step
        /// shows a message and is logged; files already copied stay.
        /// </summary>
        private void btnExportWord_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            try
            {
                if (errorCount > 0 && new ConfirmDialogForm("文档仍有与格式建议不符的项，是否继续导出？").ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                if (folder.ShowDialog() == DialogResult.OK)
                {
                    string savePath;
                    if (errorCount > 0)
                    {
                        savePath = folder.SelectedPath;
                    }
                    else
                    {
                        savePath = folder.SelectedPath + "\\格式正确文档";
                        if (!Directory.Exists(savePath))
                        {
                            Directory.CreateDirectory(savePath);
                        }
                    }

                    // Stops at the first target that already exists; one hit is enough to ask once
                    // about overwriting.
                    bool isExist = false;
                    foreach (var item in fileName)
                    {
                        // The target extension follows the source path. For example, key "a" with
                        // value "D:\x\a.doc" gives savePath\a.doc, while a value ending in ".docx"
                        // gives savePath\a.docx.
                        string targetFile = savePath + "\\" + item.Key + ".docx";
                        if (item.Value.EndsWith(".doc"))
                        {
                            targetFile = savePath + "\\" + item.Key + ".doc";
                        }
                        if (File.Exists(targetFile))
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist)
                    {
                        // Only one of these two confirms can apply, because errorCount is either
                        // zero or above zero. Each uses its own wording.
                        if (errorCount == 0 && new ConfirmDialogForm("所选文件夹中已存在同名文档，是否覆盖？").ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                        if (errorCount > 0 && new ConfirmDialogForm("所选文件夹中已存在同名文档，覆盖后原文档将被替换，是否继续？").ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                    }

                    foreach (var item in fileName)
                    {
                        string targetFile = savePath + "\\" + item.Key + ".docx";
                        if (item.Value.EndsWith(".doc"))
                        {
                            targetFile = savePath + "\\" + item.Key + ".doc";
                        }
                        // The third argument lets File.Copy overwrite the files the user agreed to
                        // replace.
                        File.Copy(item.Value, targetFile, true);
                    }

                    new MessageForm("导出成功！", 1).ShowDialog(this);

                    // Opens Explorer on the folder that received the files.
                    Process proc = new Process();
                    proc.StartInfo.FileName = "explorer.exe";
                    proc.StartInfo.Arguments = savePath;
                    proc.Start();
                }
            }
            catch (Exception ex)
            {
                new MessageForm("导出文档异常！", 2).ShowDialog(this);
                Log.Write2LogFiles("导出格式正确文档异常！" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Calls itself again through Invoke when run from the worker thread. It then sets the
        /// reformat texts and hides both buttons through SetBtnView(false).
        /// </summary>
        public void SetFormatView()
        {
            try
            {
                if (this.lblFinish.InvokeRequired)
                {
                    while (!this.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed)
                            return;
                    }
                    SetFormatDelegate d = new SetFormatDelegate(SetFormatView);
                    this.Invoke(d);
                }
                else
                {
                    lblFinish.Text = "规则修改完成！";
                    lblCheckInfo.Text = "您可以通过导出格式正确文档查看本地文档格式";
                }
                SetBtnView(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// btn控制
        /// </summary>
        /// <param name="enabled"></param>
        private void SetBtnView(bool enabled)
        {
            // Both buttons follow enabled, and hiding them ends the method. With errorCount above
            // zero, a reformatted run whose watermark point failed shows the image note and hides
            // the optimize button and the count. Otherwise the count is shown, and "+" is added to
            // the text from 10 upward, so 12 shows "12" next to the "+" text. With no errors, the
            // finish icon is shown and only the export button stays.
            this.btnOptimize.Visible = enabled;
            this.btnExportWord.Visible = enabled;

            if (!enabled)
            {
                return;
            }

            if (errorCount > 0)
            {
                this.picSearch.Image = Properties.Resources.warning;
                if (IsNeedFormat && IsImageWarm)
                {
                    this.lblCheckInfo.Text = "上传系统时请注意，安标系统不会自动识别图片形式的水印，请手动处理不适合发布的图片";
                    this.lblCheckInfo.Font = new Font(this.lblCheckInfo.Font.Name, 11, FontStyle.Bold);
                    this.lblCheckInfo.ForeColor = Color.Red;
                    this.btnOptimize.Visible = false;
                    this.lblErrorCount.Visible = false;
                }
                else
                {
                    this.lblCheckInfo.Text = "实际文档与校验不符项" + (errorCount >= 10 ? "+" : "") + "，可点击规则修改按钮修改文档格式";
                    this.lblErrorCount.Text = errorCount.ToString();
                }
            }
            else
            {
                this.picSearch.Image = Properties.Resources.finish;
                this.lblCheckInfo.Text = "该文件章及其层级条款设置正确";
                this.btnOptimize.Visible = false;
            }
        }


        /// <summary>
        /// Shows a modal message over this control. From the worker thread the call is marshalled,
        /// and the caller blocks until the dialog closes.
        /// </summary>
        public void ShowMessageForm(string msg)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    while (!this.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed)
                            return;
                    }
                    SetMessageFormDelegate d = new SetMessageFormDelegate(ShowMessageForm);
                    this.Invoke(d, msg);
                }
                else
                {
                    new MessageForm(msg, 2).ShowDialog(this);
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Updates every point whose Tag text equals checkName. The file-name point always gets
        /// image 3. A fit result gets image 2. A failure gets image 1, and only the first failure
        /// of a point changes its Tag to "NO" and adds one to errorCount, so a repeated name is
        /// counted once. For example, with checkCount "20" and two failed points, the label ends in
        /// 共2项.
        /// </summary>
        public void SetCheckResult(string checkName, bool isFit = false)
        {
            try
            {
                if (this.lbCheckList.InvokeRequired)
                {
                    // Unlike the other setters, this waits for the list box's own handle before it
                    // invokes.
                    while (!this.lbCheckList.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed)
                            return;
                    }
                    SetTxtDelegate d = new SetTxtDelegate(SetCheckResult);
                    // The argument array must match SetTxtDelegate: a string and then a bool.
                    this.Invoke(d, new object[] { checkName, isFit });
                }
                else
                {
                    foreach (CheckPoint tagBaseControl in lbCheckList.Items)
                    {
                        if (tagBaseControl.Tag == null || tagBaseControl.Tag.ToString() != checkName)
                        {
                            continue;
                        }
                        if (tagBaseControl.Tag.ToString() == AnBiaoHelper.文件名称)
                        {
                            tagBaseControl.SetImage(3);
                            continue;
                        }
                        if (isFit)
                        {
                            tagBaseControl.SetImage(2);
                        }
                        else
                        {
                            tagBaseControl.SetImage(1);
                            if (tagBaseControl.picResult.Tag.Equals(FitTag))
                            {
                                tagBaseControl.picResult.Tag = "NO";
                                errorCount++;
                                lblCheckInfo.Text = "本地文档共" + checkCount + "项，实际文档与校验结果不符共" + errorCount + "项";
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// false shows the in-progress text and hides the buttons. true shows the done text and
        /// lets SetBtnView show the summary for errorCount.
        /// </summary>
        public void SetlblFinish(bool isFinish)
        {
            try
            {
                if (this.lblFinish.InvokeRequired)
                {
                    while (!this.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed)
                            return;
                    }
                    SetFinishDelegate d = new SetFinishDelegate(SetlblFinish);

                    this.Invoke(d, isFinish);
                }
                else
                {
                    if (isFinish)
                    {
                        lblFinish.Text = "文档格式控制完成！";
                    }
                    else
                    {
                        lblFinish.Text = "正在进行文档规则修改！";
                    }
                }
                SetBtnView(isFinish);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Must run on the UI thread; callers reach it through InitUserControls. Only states 0 and
        /// 1 do anything. 0 builds the list once, and 1 resets an existing list for a new run.
        /// </summary>
        public void SetDefaultView(int state)
        {
            if (state == 0)
            {
                bool drawBackColor = true;

                this.lblCount.Text = "共" + checkCount + "项";
                this.lblCheckInfo.Text = "本地文档共" + checkCount + "项，正在检测";
                lbCheckList.InnerScrollBar.ShowArrow = false;
                lbCheckList.InnerScrollBar.Width = 8;
                lbCheckList.InnerScrollBar.BackColor = Color.Transparent;
                lbCheckList.InnerScrollBar.Fillet = true;
                lbCheckList.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(232, 232, 236);
                lbCheckList.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(72, 137, 254);
                lbCheckList.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(72, 137, 254);
                Dictionary<string, string> warning = AnBiaoHelper.GetCheckList();
                Dictionary<string, string> requirement = AnBiaoHelper.GetCheckListRequirement();
                foreach (KeyValuePair<string, string> item in warning)
                {
                    // Every point shares the same requirement dictionary. The display text comes
                    // from the entry value and the tag from its key. Init runs after these
                    // properties are set.
                    CheckPoint check = new CheckPoint(requirement);
                    check.CheckName = item.Value;
                    check.CheckTag = item.Key;
                    check.Dock = DockStyle.Top;
                    check.isDrawPanelBackColor = drawBackColor;
                    check.Init();
                    lbCheckList.Items.Add(check);
                    // Alternates the stripe, so the 1st, 3rd and 5th points have a drawn
                    // background and the 2nd and 4th do not.
                    drawBackColor = !drawBackColor;
                }
            }
            else if (state == 1)
            {
                // Clears the count and changes every failed point back to "OK" with image 0, so
                // the next run counts from zero. The file-name point is set to image 3 again.
                errorCount = 0;

                this.lblErrorCount.Text = "";
                this.lblCheckInfo.Text = "本地文档共" + checkCount + "项，正在检测";
                this.picSearch.Image = Properties.Resources.search;
                foreach (CheckPoint tagBaseControl in lbCheckList.Items)
                {
                    if (tagBaseControl.Tag.ToString() == AnBiaoHelper.文件名称)
                    {
                        tagBaseControl.SetImage(3);
                    }
                    else if (tagBaseControl.picResult.Tag.ToString().Equals("NO"))
                    {
                        tagBaseControl.picResult.Tag = FitTag;
                        tagBaseControl.SetImage(0);
                    }
                    else if (tagBaseControl.picResult.Tag.ToString().Equals(FitTag))
                    {
                        tagBaseControl.SetImage(0);
                    }
                }
            }
        }

        /// <summary>
        /// Marshals SetDefaultView to the UI thread. It returns without doing anything if the
        /// control is disposed before its handle exists.
        /// </summary>
        private void InitUserControls(int state)
        {
            if (this.InvokeRequired)
            {
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                        return;
                }
                InitUserControlsCallBack p = new InitUserControlsCallBack(InitUserControls);
                object[] o = { state };
                this.Invoke(p, o);
            }
            else
            {
                SetDefaultView(state);
            }
            return;
        }

        /// <summary>
        /// A left click opens a fixed web address through CallWebBrowserRun. The picture starts
        /// hidden in the designer.
        /// </summary>
        private void picKFXQ_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                string fileUrl = "http://203.0.113.10:8030/Login.html?token={0}&p=file_visit/bzzy/bzzy.html?id=8c141c23a8ab4aa0a8b69e29d436dcc3&returnUrl=http://203.0.113.10:8030/sso";
                CallWebBrowserRun(fileUrl);
            }
        }

        /// <summary>
        /// 以浏览器方式打开
        /// </summary>
        /// <param name="fileUrl"></param>
        private void CallWebBrowserRun(string fileUrl)
        {
            // Tries three ways in turn. First it starts chrome.exe by name. Then it tries the
            // Chrome path under Program Files. Last, it passes the address itself as the file to
            // start, which depends on shell execution. If all three throw, a non-modal message is
            // shown.
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = "chrome.exe";
                proc.StartInfo.Arguments = fileUrl;
                proc.Start();
            }
            catch
            {
                try
                {
                    string app = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Google\Chrome\Application\chrome.exe");
                    Process.Start(app, fileUrl);
                }
                catch
                {
                    try
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = fileUrl;
                        proc.Start();
                    }
                    catch
                    {
                        new MessageForm("无法打开，请通过浏览器访问", 2).Show();
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each delegate matches the signature of the setter that invokes itself with it. The
        /// objects passed to Invoke must match these parameters in number and type.
        /// </summary>
        public delegate void SetFinalCheckListDelegate();
        public delegate void SetFinishDelegate(bool isFinish);
        public delegate void InitUserControlsCallBack(int state);
        public delegate void SetMessageFormDelegate(string msg);
        public delegate void SetTxtDelegate(string lbl, bool isFit);
        public delegate void SetFormatDelegate();
    }
}
