/*
 * Runs a list of format checks over Word documents chosen by the caller and shows a pass or fail
 * mark for each check in a scrolling list. Loading the form sets the Aspose.Words license, builds
 * the list rows, maps each file name to its path and starts CheckFormat on a background thread, so
 * filePath must be assigned before the form is shown. CheckFormat can first reformat each
 * document, then asks AnBiaoHelper for the results and reports failures through SetCheckResult,
 * which counts them in errorCount. From that thread, control changes go through helpers that call
 * themselves again with Invoke. The optimize button resets the marks and runs the check again with
 * formatting, and the export buttons copy the documents or write Excel reports from the state the
 * last run left.
 */
using Aspose.Words;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using DraleVik.AnBiaoOptimization.Bizlogic;
using DraleVik.AnBiaoOptimization.CheckControl;
using DraleVik.AnBiaoOptimization.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DraleVik.AnBiaoOptimization
{
    public class frmCheck : DSkinForm
    {
        public string anbiaoFormatPath { get; set; }

        /// <summary>
        /// Keyed by file name without extension. The values start as the selected paths and are
        /// replaced by the formatted copies in CheckFormat. The Word report export goes through
        /// this map, so its keys become the output names.
        /// </summary>
        public Dictionary<string, string> fileName;

        /// <summary>
        /// Enumerated by the Load handler and by CheckFormat, so it must be set before the form
        /// loads. A formatting run replaces it with the paths returned by YHWordFormat, in the same
        /// order.
        /// </summary>
        public string[] filePath { get; set; }

        /// <summary>
        /// Kept as text because it is only placed into label strings. It is "0" until the Load
        /// handler fills it from GetCheckListCount.
        /// </summary>
        public string checkCount;

        /// <summary>
        /// Number of list points currently tagged "NG". It is zeroed only by SetDefaultView(1).
        /// After a run it decides the button layout in SetBtnView and the target folder in the Word
        /// export.
        /// </summary>
        public int errorCount;

        /// <summary>
        /// False for the first run. The optimize button sets it and nothing clears it, so every
        /// later run in this window reformats again.
        /// </summary>
        public bool IsNeedFormat;

        /// <summary>
        /// Tag value on picResult for a point not counted as failed. SetCheckResult switches it to
        /// "NG" and counts the point, and SetDefaultView(1) switches it back.
        /// </summary>
        public const string FitTag = "OK";

        /// <summary>
        /// Written at the end of CheckFormat and read at the next run, so it carries information
        /// from one run to the next.
        /// </summary>
        public bool isCatalogNotice;

        /// <summary>
        /// Used as the SQLite file name inside today's dated folder when the quality report is
        /// exported.
        /// </summary>
        public string ErrorCheckGuid;

        /// <summary>
        /// Stays null when the setting is missing. Null never equals "1", so the result export
        /// button stays hidden.
        /// </summary>
        private string AnBiaoErrorShow;
        /// <summary>
        /// Only prepares state and reads configuration. Checking starts in the Load handler, after
        /// the controls exist.
        /// </summary>
        public frmCheck(string anbiaoformatPath)
        {
            InitializeComponent();

            this.checkCount = "0";
            this.fileName = new Dictionary<string, string>();
            anbiaoFormatPath = anbiaoformatPath;
            // Only the value "1" for AnBiaoErrorShow makes the result export button appear once
            // errors are found.
            if (ConfigurationManager.AppSettings["AnBiaoErrorShow"] != null)
            {
                AnBiaoErrorShow = ConfigurationManager.AppSettings["AnBiaoErrorShow"].ToString();
            }
        }

        /// <summary>
        /// Runs on the UI thread, so InitUserControls(0) builds the list directly. The list
        /// therefore already holds its CheckPoint rows when the worker thread starts looking them
        /// up.
        /// </summary>
        private void frmCheck_Load(object sender, EventArgs e)
        {
            //获取授权
            Aspose.Words.License lic = new Aspose.Words.License();
            // The license is set before any Aspose.Words document is opened by the checks.
            lic.SetLicense("License");

            // Must come before InitUserControls(0), because SetDefaultView puts checkCount into
            // the label texts.
            this.checkCount = AnBiaoHelper.GetCheckListCount();
            this.InitUserControls(0);
            // Filled from the original paths before the worker starts. CheckFormat can then
            // repoint the entries to formatted copies.
            foreach (var file in filePath)
            {
                // Dictionary.Add throws when two selected files share a name without extension,
                // for example a.doc and a.docx.
                this.fileName.Add(Path.GetFileNameWithoutExtension(file), file);
            }
            // A background thread does not keep the process alive, so closing the application does
            // not wait for a running check.
            Thread checkFormatThread = new Thread(CheckFormat);
            checkFormatThread.IsBackground = true;
            checkFormatThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread in three steps: optional formatting, fetching the results,
        /// then repainting and the finish state. The shared fields errorCount, fileName, filePath
        /// and isCatalogNotice are changed here while the UI thread can read them.
        /// </summary>
        public void CheckFormat()
        {
            if (IsNeedFormat)
            {
                //进入格式处理
                this.SetFormatView();
                // Collects the new paths in the same order as filePath, so each formatted copy
                // takes the place of its original.
                List<string> guids = new List<string>();
                string newPath;
                foreach (string file in filePath)
                {
                    newPath = AnBiaoHelper.YHWordFormat(file);
                    guids.Add(newPath);
                    // fileName maps a name without extension to the current path of that document.
                    // After formatting, both the entry found by key and any entry whose value is
                    // the old path are pointed at the formatted copy, so later exports copy the
                    // formatted file.
                    if (this.fileName.ContainsKey(Path.GetFileNameWithoutExtension(file)))
                    {
                        this.fileName[Path.GetFileNameWithoutExtension(file)] = newPath;
                    }
                    // The value scan finds entries whose key differs from this file's name. For
                    // example, the first run maps key "a" to a copy X. On a later run the file is
                    // X, and if X's name is not "a" the key lookup misses, so only this scan moves
                    // entry "a" to the newest copy.
                    if (this.fileName.ContainsValue(file))
                    {
                        // The keys are copied into a list so that values can be reassigned inside
                        // the loop without enumerating the live key collection.
                        List<string> keys = new List<string>(this.fileName.Keys);
                        for (int index = 0; index < this.fileName.Count; index++)
                        {
                            if (this.fileName[keys[index]].Equals(file))
                            {
                                this.fileName[keys[index]] = newPath;
                            }
                        }
                    }
                }
                // Later checks, including the one just below, run against the formatted copies
                // rather than the originals.
                this.filePath = guids.ToArray();
            }
            // Also hides the action buttons through SetBtnView until the run finishes.
            this.SetlblFinish(false);
            Dictionary<string, string> folderPath = new Dictionary<string, string>();
            try
            {
                // The result maps a check tag to a value. The value "FullContent目录" marks that tag
                // as failed.
                folderPath = AnBiaoHelper.GetCheckListResult(filePath);
                // Only tags whose value is "FullContent目录" are reported as failed. Other values
                // leave their points unchanged. Each call goes back to the UI thread through
                // SetCheckResult's own Invoke.
                foreach (var name in folderPath.Keys)
                {
                    if (folderPath[name] == "FullContent目录")
                        SetCheckResult(name, false);
                }
            }
            catch (Exception ex)
            {
                // ShowMessageForm uses the synchronous Invoke, so the window closes only after the
                // user dismisses the error message.
                Log.Write2LogFiles("修正标题中目录所引起的错误:" + ex.Message + Environment.NewLine + ex.StackTrace);
                this.ShowMessageForm("内部错误：" + ex.Message);
                // Closes the window on the UI thread and ends the check.
                this.Invoke(new Action(this.Close));
                return;
            }
            try
            {
                // After all results are in, each point already tagged "NG" gets SetImage(2). Rows
                // without a Tag are skipped, as in SetCheckResult.
                this.Invoke(new Action(() =>
                {
                    foreach (CheckPoint point in lbCheckList.Items)
                    {
                        if (point.Tag == null)
                            continue;
                        if (point.picResult.Tag.Equals("NG"))
                        {
                            point.SetImage(2);
                        }
                    }
                }));
            }
            catch
            {
            }
            // Shows the buttons and the summary from the errorCount collected during this run.
            this.SetlblFinish(true);
            // Reads isCatalogNotice as the previous run left it, because the value for this run is
            // written only below.
            if (isCatalogNotice && IsNeedFormat)
            {
                this.ShowMessageForm("正在准备格式化,请稍候...");
            }
            // A value of "0" for the "FullContent目录" key leaves isCatalogNotice set, so the next
            // formatting run shows the "please wait" message first.
            if (folderPath.ContainsKey("FullContent目录") && folderPath["FullContent目录"] == "0")
            {
                isCatalogNotice = true;
                return;
            }
            isCatalogNotice = false;
        }

        /// <summary>
        /// Writes the DataSet from GetCheckInfo to the chosen .xls file through
        /// ImportExcel.ImportAll. Any failure is logged and shown as a dialog owned by this form.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The handler casts e to MouseEventArgs and responds only to the left button.
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
                return;

            string path = "请选择导出路径";
            SaveFileDialog FileDialog = new SaveFileDialog();
            // The suggested file name is the prompt text itself with ".xls" added.
            FileDialog.FileName = path + ".xls";
            FileDialog.Filter = "Excel文件|*.xls";
            FileDialog.RestoreDirectory = true;

            try
            {
                if (FileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                ImportExcel importExcel = new ImportExcel();
                string templatePath = string.Empty;
                templatePath = FileDialog.FileName;
                // Leaves without exporting if the dialog returned an empty file name.
                if (string.IsNullOrEmpty(templatePath))
                {
                    return;
                }
                importExcel.ImportAll(templatePath, this.GetCheckInfo());
            }
            catch (Exception ex)
            {
                MessageForm messageForm = new MessageForm("导出异常，请重新导出", 2);
                messageForm.ShowDialog(this);
                Log.Write2LogFiles("导出异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a single-sheet DataSet named "Sheet1" with the export column names and one row of
        /// empty strings.
        /// </summary>
        public DataSet GetCheckInfo()
        {
            DataTable dt = new DataTable();
            dt.TableName = "Sheet1";
            dt.Columns.Add("filePath", typeof(string));
            dt.Columns.Add("fileName", typeof(string));
            dt.Columns.Add("docId", typeof(string));
            dt.Columns.Add("projectName", typeof(string));
            dt.Columns.Add("projectCode", typeof(string));
            dt.Columns.Add("classify", typeof(string));
            dt.Columns.Add("bidDoucumentType", typeof(string));
            dt.Columns.Add("bidOpenTime", typeof(string));
            dt.Columns.Add("doc405", typeof(string));
            dt.Columns.Add("doc406", typeof(string));
            dt.Columns.Add("doc407", typeof(string));

            DataRow dr = dt.NewRow();
            dr["filePath"] = "";
            dr["fileName"] = "";
            dr["docId"] = "";
            dr["projectName"] = "";
            dr["projectCode"] = "";
            dr["classify"] = "";
            dr["bidDoucumentType"] = "";
            dr["bidOpenTime"] = "";
            dr["doc405"] = "";
            dr["doc406"] = "";
            dr["doc407"] = "";
            dt.Rows.Add(dr);
            // The table is the only one in the DataSet, so the importer finds "Sheet1" as its
            // first table.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }

        private void btnOptimize_MouseClick(object sender, MouseEventArgs e)
        {
            // Resets the view synchronously on the UI thread before the background re-check with
            // formatting starts.
            this.InitUserControls(1);
            // Because the flag stays set, this run and any later one reformat whatever filePath
            // currently holds, which after a formatting run are the previous copies.
            IsNeedFormat = true;
            Thread checkFormatThread = new Thread(CheckFormat);
            checkFormatThread.IsBackground = true;
            checkFormatThread.Start();
        }

        /// <summary>
        /// Copies the current document for each fileName entry into a folder chosen by the user,
        /// then opens that folder in Explorer.
        /// </summary>
        private void btnExportWord_MouseClick(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            try
            {
                // With failures, the user must confirm before export. The files then go straight
                // into the chosen folder. With no failures they go into a "核查报告" subfolder, which
                // is created if it does not exist.
                if (errorCount > 0)
                {
                    // Cancelling this confirmation ends the handler before the folder dialog
                    // opens.
                    if (new ConfirmDialogForm("检查存在不通过项，无法出具全部通过结果报告。是否继续?").ShowDialog(this) != DialogResult.OK)
                        return;
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string newPath;
                    if (errorCount > 0)
                        newPath = dialog.SelectedPath;
                    else
                    {
                        newPath = dialog.SelectedPath + "\\核查报告";
                        if (!Directory.Exists(newPath))
                            Directory.CreateDirectory(newPath);
                    }
                    string folderPath;
                    // Output names come from the keys, which are the originally selected names,
                    // even when the values point to formatted copies. For example, key "a" becomes
                    // "纠错_a(通过).docx".
                    foreach (var file in fileName)
                    {
                        // The output name is "纠错_<name>(通过).docx" unless the current path ends in
                        // "不通过.docx", in which case "(不通过)" is used. Existing files are
                        // overwritten.
                        folderPath = newPath + "\\纠错_" + file.Key + "(通过).docx";
                        if (file.Value.EndsWith("不通过.docx"))
                        {
                            folderPath = newPath + "\\纠错_" + file.Key + "(不通过).docx";
                        }
                        File.Copy(file.Value, folderPath, true);
                    }

                    new MessageForm("导出完成", 1).ShowDialog(this);
                    System.Diagnostics.Process p = new Process();

                    // Opens Explorer on the folder that received the copies.
                    p.StartInfo.FileName = "explorer.exe ";

                    p.StartInfo.Arguments = newPath;

                    p.Start();

                }
            }
            catch (Exception ex)
            {
                // A copy that fails partway through lands here, and the files already copied stay
                // in the folder.
                new MessageForm("导出报告失败，请重新导出", 2).ShowDialog(this);
                Log.Write2LogFiles("导出完成报告失败:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }

        /// <summary>
        /// Called from the worker thread in CheckFormat. It calls itself again through Invoke so
        /// the list is only touched on the UI thread. isFit defaults to false, so a call with just
        /// a name reports a failure. Each point whose Tag text equals checkName is updated, not
        /// just the first one.
        /// </summary>
        public void SetCheckResult(string checkName, bool isFit = false)
        {
            try
            {
                if (this.lbCheckList.InvokeRequired)
                {
                    // Waits without sleeping until the list's handle exists, because Invoke needs
                    // a handle. It gives up if the form is being disposed.
                    while (!this.lbCheckList.IsHandleCreated)
                    {
                        if (this.Disposing || this.IsDisposed)
                            return;
                    }
                    // The delegate's signature matches this method, so the same logic runs again
                    // on the UI thread with the same arguments.
                    SetTxtDelegate d = new SetTxtDelegate(SetCheckResult);
                    this.Invoke(d, new object[] { checkName, isFit });
                }
                else
                {
                    foreach (CheckPoint point in lbCheckList.Items)
                    {
                        if (point.Tag == null)
                            continue;

                        // The Tag holds the check key that was set as CheckTag when the list was
                        // built.
                        if (point.Tag.ToString() == checkName)
                        {
                            if (isFit)
                            {
                                point.SetImage(2);
                                continue;
                            }
                            point.SetImage(1);
                            // errorCount rises only when a point moves from "OK" to "NG", so a
                            // check reported as failed more than once is counted once.
                            if (point.picResult.Tag.Equals(FitTag))
                            {
                                point.picResult.Tag = "NG";
                                this.errorCount++;
                                // With checkCount "30" and a second failure, the label reads
                                // "已校验30项，共2处格式问题".
                                lblCheckInfo.Text = "已校验" + this.checkCount + "项，共" + this.errorCount + "处格式问题";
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
        /// The label text is updated through Invoke when called off the UI thread. Button
        /// visibility follows the same isFinish value.
        /// </summary>
        public void SetlblFinish(bool isFinish)
        {
            // Called with false when a run starts and with true when it ends. The label text and
            // the button layout always follow the same flag.
            try
            {
                if (lblFinish.InvokeRequired)
                {
                    // Unlike SetCheckResult, this waits for the form's handle rather than the
                    // list's.
                    while (!IsHandleCreated)
                    {
                        if (Disposing || IsDisposed)
                            return;
                    }
                    SetFinishDelegate d = new SetFinishDelegate(SetlblFinish);
                    this.Invoke(d, new object[] { isFinish });
                }
                else
                {
                    if (!isFinish)
                    {
                        lblFinish.Text = "正在校验...";
                    }
                    else
                    {
                        lblFinish.Text = "校验完成";
                    }
                }
                SetBtnView(isFinish);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Shows the formatting status and hides the action buttons while documents are being
        /// reformatted.
        /// </summary>
        public void SetFormatView()
        {
            try
            {
                if (lblFinish.InvokeRequired)
                {
                    while (!IsHandleCreated)
                    {
                        if (Disposing || IsDisposed)
                            return;
                    }
                    SetFormatDelegate d = new SetFormatDelegate(SetFormatView);
                    this.Invoke(d);
                }
                else
                {
                    lblFinish.Text = "正在格式处理...";
                    lblCheckInfo.Text = "格式处理完成，正在等待表格合并...";
                }
                SetBtnView(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the action buttons while checking or formatting and shows them again when it
        /// finishes. With no errors the optimize button stays hidden, because there is nothing to
        /// reformat.
        /// </summary>
        private void SetBtnView(bool enabled)
        {
            // Both buttons are hidden first, so a run in progress never shows them. They are shown
            // again only when enabled is true.
            btnOptimize.Visible = enabled;
            btnExportWord.Visible = enabled;
            if (!enabled)
                return;

            if (errorCount > 0)
            {
                picSearch.Image = Resources.warning;
                // The number itself is shown in lblErrorCount. The text gains one more space once
                // the count reaches 10, so a two-digit count keeps its place.
                lblCheckInfo.Text = "校验完成，共 " + (this.errorCount >= 10 ? " " : "") + " 处格式问题";
                // For 7 errors the gap in the text is two spaces and for 12 it is three. This
                // label then shows "7" or "12" in that gap.
                lblErrorCount.Text = errorCount.ToString();
                // The setting is compared as text, so only the exact string "1" shows the result
                // export button.
                if (AnBiaoErrorShow == "1")
                {
                    btnExcute.Visible = true;
                }
            }
            else
            {
                picSearch.Image = Resources.finish;
                lblCheckInfo.Text = "校验完成，未发现格式问题";
                // Undoes the visible state set above: with no errors only the Word export button
                // remains.
                btnOptimize.Visible = false;
            }
        }

        /// <summary>
        /// Shows a modal message owned by this form, marshalled to the UI thread when needed.
        /// Errors are swallowed.
        /// </summary>
        public void ShowMessageForm(string msg)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    while (!IsHandleCreated)
                    {
                        if (Disposing || IsDisposed)
                            return;
                    }
                    SetMessageFormDelegate d = new SetMessageFormDelegate(ShowMessageForm);
                    this.Invoke(d, new object[] { msg });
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

        /// <summary>
        /// Each delegate has the same signature as the method that calls itself through it, so
        /// Invoke can pass the original arguments back in.
        /// </summary>
        public delegate void SetTxtDelegate(string lbl, bool isFit);

        public delegate void SetFinishDelegate(bool isFinish);

        public delegate void SetFormatDelegate();

        public delegate void SetMessageFormDelegate(string msg);

        public delegate void InitUserControlsCallBack(int state);

        /// <summary>
        /// State 0 builds the check list once, when the form loads. State 1 resets the counters and
        /// result marks before a re-check.
        /// </summary>
        public void SetDefaultView(int state)
        {
            // Hidden for every state, so after a reset the button comes back only through
            // SetBtnView after a run that found errors.
            this.btnExcute.Visible = false;
            if (state == 0)
            {
                // With checkCount "30" the count label reads "已校验30项" before any check has
                // finished.
                this.lblCount.Text = "已校验" + this.checkCount + "项";
                this.lblCheckInfo.Text = "正在校验" + this.checkCount + "项，请稍候...";
                this.lbCheckList.InnerScrollBar.ShowArrow = false;
                this.lbCheckList.InnerScrollBar.BackColor = Color.Transparent;
                this.lbCheckList.InnerScrollBar.Fillet = true;
                this.lbCheckList.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(50, 0, 0, 0);
                this.lbCheckList.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(100, 0, 0, 0);
                this.lbCheckList.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(120, 0, 0, 0);
                bool drawBackColor = true;
                // In checkList each key becomes a row's CheckTag, which SetCheckResult matches
                // later, and each value becomes its display name. listImage is handed unchanged to
                // every row.
                Dictionary<string, string> checkList = AnBiaoHelper.GetCheckList();
                Dictionary<string, string> listImage = AnBiaoHelper.GetCheckListRequirement();
                // The drawBackColor alternates for each item, so rows are drawn with alternating
                // backgrounds.
                foreach (KeyValuePair<string, string> item in checkList)
                {
                    CheckPoint ctl = new CheckPoint(listImage);
                    ctl.CheckName = item.Value;
                    ctl.CheckTag = item.Key;
                    ctl.Dock = DockStyle.Top;
                    ctl.isDrawPanelBackColor = drawBackColor;
                    ctl.Init();
                    lbCheckList.Items.Add(ctl);
                    drawBackColor = !drawBackColor;
                }
                // Returns here so that the first build does not also run the reset below. Other
                // state values only hide the result export button.
                return;
            }
            if (state == 1)
            {
                // errorCount must be zeroed here. SetCheckResult only adds to it, so counts would
                // otherwise carry over from the previous run.
                this.errorCount = 0;
                this.lblErrorCount.Text = "";
                this.lblCheckInfo.Text = "正在校验" + this.checkCount + "项，请稍候...";
                picSearch.Image = Resources.search;
                foreach (CheckPoint point in this.lbCheckList.Items)
                {
                    // Failed points are re-tagged "OK" and their icon is reset, so a failure on
                    // re-check raises errorCount for them again.
                    if (point.picResult.Tag.Equals("NG"))
                    {
                        point.picResult.Tag = FitTag;
                        point.SetImage(0);
                    }
                    else if (point.picResult.Tag.Equals("Yesr"))
                    {
                        point.SetImage(0);
                    }
                }
            }
        }

        /// <summary>
        /// Runs SetDefaultView on the UI thread. It returns without action if the form is disposed
        /// before its handle exists.
        /// </summary>
        private void InitUserControls(int state)
        {
            if (this.InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    if (Disposing || IsDisposed)
                        return;
                }
                InitUserControlsCallBack d = new InitUserControlsCallBack(InitUserControls);
                this.Invoke(d, new object[] { state });
            }
            else
            {
                SetDefaultView(state);
            }
        }
        /// <summary>
        /// Only a left click closes the window. Closing during a check does not stop the worker
        /// thread, whose helpers return once the form is disposed.
        /// </summary>
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.Close();
        }

        /// <summary>
        /// Reads the whole modelRunningQualityTable from the SQLite result file of the current
        /// check and writes it to the chosen .xls file. Errors are logged and shown in a dialog.
        /// </summary>
        private void btnExcute_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                SaveFileDialog SaveFileDialog = new SaveFileDialog();
                SaveFileDialog.FileName = "模型运行质量报告";
                SaveFileDialog.RestoreDirectory = true;
                SaveFileDialog.Filter = "Excel文件|*.xls";
                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string exportPath = SaveFileDialog.FileName.ToString();
                    if (string.IsNullOrEmpty(exportPath))
                    {
                        return;
                    }
                    // The database path is
                    // <base>\AnBiaoData\<year>\<month>\<day>\<ErrorCheckGuid>, using today's date
                    // without zero padding. For example, month 3 gives the folder "3", not "03". A
                    // result from an earlier day is therefore not found.
                    string connectionString = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "AnBiaoData\\" + DateTime.Now.Date.Year + "\\" + DateTime.Now.Date.Month + "\\" + DateTime.Now.Date.Day + "\\" + this.ErrorCheckGuid + ";Version=3";
                    // DBOperateBase is created with ProviderType.Sqlite, which GetDataTable needs
                    // for its connection cast.
                    DataTable modelRunningQualityTable = GetDataTable(new DBOperateBase(connectionString, ProviderType.Sqlite), "Select * from modelRunningQualityTable");
                    // ExportData is used twice. First it wraps the table in a DataSet titled
                    // "模型运行质量报告", then it writes that DataSet to exportPath under the name
                    // "modelRunningQualityTable".
                    DataSet reportData = new ExportData().getDataSet(modelRunningQualityTable, "模型运行质量报告");
                    new ExportData().ExportToXls(reportData, exportPath, "modelRunningQualityTable");
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("检查成果结果导出失败:" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageForm messageForm = new MessageForm("检查成果信息导出失败，请重新导出", 2);
                messageForm.ShowDialog();
            }
        }

        /// <summary>
        /// Fills one new DataTable from a single query. The ADO.NET adapter opens a closed
        /// connection for the fill and closes it again, and an open connection is left open.
        /// </summary>
        public static DataTable GetDataTable(DBOperateBase db, string sql)
        {
            // The cast assumes db was created with ProviderType.Sqlite.
            SQLiteDataAdapter da = new SQLiteDataAdapter(sql, (SQLiteConnection)db.Connection);
            DataTable dt = new DataTable();
            // The timeout is 600 seconds, which allows for large result tables.
            da.SelectCommand.CommandTimeout = 600;
            da.Fill(dt);
            return dt;
        }


        /// <summary>
        /// Disposes the designer container, which holds the tooltip, only when called with
        /// disposing true. The base class then disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container passed to the tooltip's constructor, so disposing it also disposes the
        /// tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
        private System.Windows.Forms.Label lblFinish;
        private DSkin.Controls.DSkinButton btnOpenWord;
        private DSkin.Controls.DSkinButton btnExportWord;
        private DSkin.Controls.DSkinPanel panTopBase;
        private DSkin.Controls.DSkinPictureBox picSearch;
        private System.Windows.Forms.Label lblCheckInfo;
        private DSkin.Controls.DSkinPanel panMiddleBase;
        private DSkin.Controls.DSkinPictureBox picRequirement;
        private DSkin.Controls.DSkinLabel lblRequirement;
        private System.Windows.Forms.Label lblCount;
        private DSkin.Controls.DSkinPanel panCheckList;
        private System.Windows.Forms.Label lblErrorCount;
        private DSkin.Controls.DSkinButton btnOptimize;
        private DSkin.Controls.DSkinListBox lbCheckList;
        private DSkin.Controls.DSkinButton btnExcute;

        /// <summary>
        /// Builds a 930x685 window. The top panel holds the status icon, the labels and the action
        /// buttons. The middle panel holds the requirement header and the result export button, and
        /// the lower panel is filled by the check list. btnOptimize and btnOpenWord share the
        /// position (626, 30), and btnOpenWord starts hidden. The sample label texts set here are
        /// replaced by SetDefaultView when the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheck));
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblFinish = new System.Windows.Forms.Label();
            this.btnOpenWord = new DSkin.Controls.DSkinButton();
            this.btnExportWord = new DSkin.Controls.DSkinButton();
            this.panTopBase = new DSkin.Controls.DSkinPanel();
            this.btnOptimize = new DSkin.Controls.DSkinButton();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.lblCheckInfo = new System.Windows.Forms.Label();
            this.picSearch = new DSkin.Controls.DSkinPictureBox();
            this.panMiddleBase = new DSkin.Controls.DSkinPanel();
            this.btnExcute = new DSkin.Controls.DSkinButton();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblRequirement = new DSkin.Controls.DSkinLabel();
            this.picRequirement = new DSkin.Controls.DSkinPictureBox();
            this.panCheckList = new DSkin.Controls.DSkinPanel();
            this.lbCheckList = new DSkin.Controls.DSkinListBox();
            this.panTopBase.SuspendLayout();
            this.panMiddleBase.SuspendLayout();
            this.panCheckList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCheckList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.lblSplit.Location = new System.Drawing.Point(17, 55);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(890, 1);
            this.lblSplit.TabIndex = 73;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = Resources.confimDialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(892, 23);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 72;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblFinish
            // 
            this.lblFinish.AutoSize = true;
            this.lblFinish.Font = new System.Drawing.Font("Microsoft YaHei UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.lblFinish.Location = new System.Drawing.Point(102, 25);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.Size = new System.Drawing.Size(130, 24);
            this.lblFinish.TabIndex = 81;
            this.lblFinish.Text = "正在校验...";
            // 
            // btnOpenWord
            // 
            this.btnOpenWord.AdaptImage = true;
            this.btnOpenWord.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnOpenWord.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnOpenWord.ButtonBorderWidth = 0;
            this.btnOpenWord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenWord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOpenWord.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOpenWord.ForeColor = System.Drawing.Color.White;
            this.btnOpenWord.HoverColor = System.Drawing.Color.Empty;
            this.btnOpenWord.HoverImage = null;
            this.btnOpenWord.IsPureColor = true;
            this.btnOpenWord.Location = new System.Drawing.Point(626, 30);
            this.btnOpenWord.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenWord.Name = "btnOpenWord";
            this.btnOpenWord.NormalImage = null;
            this.btnOpenWord.PressColor = System.Drawing.Color.Empty;
            this.btnOpenWord.PressedImage = null;
            this.btnOpenWord.Radius = 3;
            this.btnOpenWord.ShowButtonBorder = false;
            this.btnOpenWord.Size = new System.Drawing.Size(130, 42);
            this.btnOpenWord.TabIndex = 124;
            this.btnOpenWord.Text = "文档全貌";
            this.btnOpenWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenWord.TextPadding = 0;
            this.btnOpenWord.Visible = false;
            // 
            // btnExportWord
            // 
            this.btnExportWord.AdaptImage = true;
            this.btnExportWord.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnExportWord.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnExportWord.ButtonBorderWidth = 0;
            this.btnExportWord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportWord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExportWord.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportWord.ForeColor = System.Drawing.Color.White;
            this.btnExportWord.HoverColor = System.Drawing.Color.Empty;
            this.btnExportWord.HoverImage = null;
            this.btnExportWord.IsPureColor = true;
            this.btnExportWord.Location = new System.Drawing.Point(776, 30);
            this.btnExportWord.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportWord.Name = "btnExportWord";
            this.btnExportWord.NormalImage = null;
            this.btnExportWord.PressColor = System.Drawing.Color.Empty;
            this.btnExportWord.PressedImage = null;
            this.btnExportWord.Radius = 3;
            this.btnExportWord.ShowButtonBorder = false;
            this.btnExportWord.Size = new System.Drawing.Size(130, 42);
            this.btnExportWord.TabIndex = 125;
            this.btnExportWord.Text = "导出报告";
            this.btnExportWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExportWord.TextPadding = 0;
            this.btnExportWord.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExportWord_MouseClick);
            // 
            // panTopBase
            // 
            this.panTopBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.panTopBase.Controls.Add(this.btnOptimize);
            this.panTopBase.Controls.Add(this.lblErrorCount);
            this.panTopBase.Controls.Add(this.lblCheckInfo);
            this.panTopBase.Controls.Add(this.btnExportWord);
            this.panTopBase.Controls.Add(this.picSearch);
            this.panTopBase.Controls.Add(this.btnOpenWord);
            this.panTopBase.Controls.Add(this.lblFinish);
            this.panTopBase.Location = new System.Drawing.Point(0, 56);
            this.panTopBase.Name = "panTopBase";
            this.panTopBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTopBase.RightBottom")));
            this.panTopBase.Size = new System.Drawing.Size(930, 101);
            this.panTopBase.TabIndex = 126;
            this.panTopBase.Text = "dSkinPanel1";
            // 
            // btnOptimize
            // 
            this.btnOptimize.AdaptImage = true;
            this.btnOptimize.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(157)))), ((int)(((byte)(31)))));
            this.btnOptimize.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnOptimize.ButtonBorderWidth = 0;
            this.btnOptimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOptimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOptimize.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOptimize.ForeColor = System.Drawing.Color.White;
            this.btnOptimize.HoverColor = System.Drawing.Color.Empty;
            this.btnOptimize.HoverImage = null;
            this.btnOptimize.IsPureColor = true;
            this.btnOptimize.Location = new System.Drawing.Point(626, 30);
            this.btnOptimize.Margin = new System.Windows.Forms.Padding(0);
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.NormalImage = null;
            this.btnOptimize.PressColor = System.Drawing.Color.Empty;
            this.btnOptimize.PressedImage = null;
            this.btnOptimize.Radius = 3;
            this.btnOptimize.ShowButtonBorder = false;
            this.btnOptimize.Size = new System.Drawing.Size(130, 42);
            this.btnOptimize.TabIndex = 127;
            this.btnOptimize.Text = "DSkin按钮";
            this.btnOptimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOptimize.TextPadding = 0;
            this.btnOptimize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOptimize_MouseClick);
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.AutoSize = true;
            this.lblErrorCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblErrorCount.ForeColor = System.Drawing.Color.Red;
            this.lblErrorCount.Location = new System.Drawing.Point(123, 53);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(0, 22);
            this.lblErrorCount.TabIndex = 126;
            // 
            // lblCheckInfo
            // 
            this.lblCheckInfo.AutoSize = true;
            this.lblCheckInfo.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblCheckInfo.Location = new System.Drawing.Point(102, 54);
            this.lblCheckInfo.Name = "lblCheckInfo";
            this.lblCheckInfo.Size = new System.Drawing.Size(175, 20);
            this.lblCheckInfo.TabIndex = 83;
            this.lblCheckInfo.Text = "已校验123项，共14处检查不规范";
            // 
            // picSearch
            // 
            this.picSearch.Image = Resources.search;
            this.picSearch.Images = new System.Drawing.Image[] {
        Resources.search};
            this.picSearch.Location = new System.Drawing.Point(37, 26);
            this.picSearch.Name = "picSearch";
            this.picSearch.Size = new System.Drawing.Size(49, 49);
            this.picSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSearch.TabIndex = 82;
            this.picSearch.Text = "dSkinPictureBox1";
            // 
            // panMiddleBase
            // 
            this.panMiddleBase.BackColor = System.Drawing.Color.Transparent;
            this.panMiddleBase.Controls.Add(this.btnExcute);
            this.panMiddleBase.Controls.Add(this.lblCount);
            this.panMiddleBase.Controls.Add(this.lblRequirement);
            this.panMiddleBase.Controls.Add(this.picRequirement);
            this.panMiddleBase.Location = new System.Drawing.Point(0, 156);
            this.panMiddleBase.Name = "panMiddleBase";
            this.panMiddleBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panMiddleBase.RightBottom")));
            this.panMiddleBase.Size = new System.Drawing.Size(930, 56);
            this.panMiddleBase.TabIndex = 127;
            this.panMiddleBase.Text = "dSkinPanel2";
            // 
            // btnExcute
            // 
            this.btnExcute.AdaptImage = true;
            this.btnExcute.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(157)))), ((int)(((byte)(31)))));
            this.btnExcute.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnExcute.ButtonBorderWidth = 0;
            this.btnExcute.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExcute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExcute.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExcute.ForeColor = System.Drawing.Color.White;
            this.btnExcute.HoverColor = System.Drawing.Color.Empty;
            this.btnExcute.HoverImage = null;
            this.btnExcute.IsPureColor = true;
            this.btnExcute.Location = new System.Drawing.Point(626, 7);
            this.btnExcute.Margin = new System.Windows.Forms.Padding(0);
            this.btnExcute.Name = "btnExcute";
            this.btnExcute.NormalImage = null;
            this.btnExcute.PressColor = System.Drawing.Color.Empty;
            this.btnExcute.PressedImage = null;
            this.btnExcute.Radius = 3;
            this.btnExcute.ShowButtonBorder = false;
            this.btnExcute.Size = new System.Drawing.Size(130, 42);
            this.btnExcute.TabIndex = 128;
            this.btnExcute.Text = "导出结果";
            this.btnExcute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExcute.TextPadding = 0;
            this.btnExcute.Visible = false;
            this.btnExcute.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExcute_MouseClick);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblCount.Location = new System.Drawing.Point(155, 19);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(49, 20);
            this.lblCount.TabIndex = 84;
            this.lblCount.Text = "已检查123项";
            // 
            // lblRequirement
            // 
            this.lblRequirement.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRequirement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(106)))), ((int)(((byte)(175)))));
            this.lblRequirement.Location = new System.Drawing.Point(64, 18);
            this.lblRequirement.Name = "lblRequirement";
            this.lblRequirement.Size = new System.Drawing.Size(88, 24);
            this.lblRequirement.TabIndex = 1;
            this.lblRequirement.Text = "检查要求";
            // 
            // picRequirement
            // 
            this.picRequirement.Image = Resources.requirement;
            this.picRequirement.Images = new System.Drawing.Image[] {
        Resources.requirement};
            this.picRequirement.Location = new System.Drawing.Point(40, 19);
            this.picRequirement.Name = "picRequirement";
            this.picRequirement.Size = new System.Drawing.Size(18, 20);
            this.picRequirement.TabIndex = 0;
            this.picRequirement.Text = "dSkinPictureBox2";
            // 
            // panCheckList
            // 
            this.panCheckList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panCheckList.BackColor = System.Drawing.Color.Transparent;
            this.panCheckList.Controls.Add(this.lbCheckList);
            this.panCheckList.Location = new System.Drawing.Point(16, 212);
            this.panCheckList.Name = "panCheckList";
            this.panCheckList.RightBottom = ((System.Drawing.Image)(resources.GetObject("panCheckList.RightBottom")));
            this.panCheckList.Size = new System.Drawing.Size(898, 452);
            this.panCheckList.TabIndex = 128;
            this.panCheckList.Text = "dSkinPanel3";
            // 
            // lbCheckList
            // 
            this.lbCheckList.BackColor = System.Drawing.Color.Transparent;
            this.lbCheckList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCheckList.Location = new System.Drawing.Point(0, 0);
            this.lbCheckList.Name = "lbCheckList";
            this.lbCheckList.ScrollBarWidth = 12;
            this.lbCheckList.Size = new System.Drawing.Size(898, 452);
            this.lbCheckList.SmoothScroll = true;
            this.lbCheckList.TabIndex = 0;
            this.lbCheckList.Text = "dSkinListBox1";
            this.lbCheckList.Value = 0D;
            // 
            // frmCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.CaptionFont = new System.Drawing.Font("Microsoft YaHei UI", 15F, System.Drawing.FontStyle.Bold);
            this.CaptionOffset = new System.Drawing.Point(12, 12);
            this.ClientSize = new System.Drawing.Size(930, 685);
            this.Controls.Add(this.panCheckList);
            this.Controls.Add(this.panMiddleBase);
            this.Controls.Add(this.panTopBase);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(150)))), ((int)(((byte)(252)))));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCheck";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "格式检查";
            this.Load += new System.EventHandler(this.frmCheck_Load);
            this.panTopBase.ResumeLayout(false);
            this.panTopBase.PerformLayout();
            this.panMiddleBase.ResumeLayout(false);
            this.panMiddleBase.PerformLayout();
            this.panCheckList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbCheckList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
