/*
 * A file-selection dialog gathers one tender file and one or more bid files, then runs a chain of
 * checks before handing the bid files to frmCheckNew. The two browse handlers store their choices
 * in the path labels, and the bid handler also stores them in selectFiles. btnCheck_Click later
 * reads both. The check confirms the files exist and separates the tender file into a fresh
 * temporary folder. It then reads a unit name through Sense5.GetDWName and compares it with the
 * tender file and with any packed bid file, which it unpacks. Each step that fails shows a message
 * and stops the run, and settings written to GlobalQingBiao.gPro before that point stay set.
 */
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.ZLGLSenDog5;
using Alvorio.ZTBIntelligentEvaluation.Common;
using AlvorioSplitZTBFile;
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace DraleVik.AnBiaoOptimization
{
    public class frmChooseFile : DSkinForm
    {
        /// <summary>
        /// Stays null until the bid dialog returns OK. btnCheck_Click reads it only after the
        /// placeholder test on txtTechFilePath, and that label changes in the same step that sets
        /// this field.
        /// </summary>
        public string[] selectFiles;
        /// <summary>
        /// Being public, a caller can replace the configured value before either dialog or the
        /// check reads it.
        /// </summary>
        public string Filter;
        /// <summary>
        /// 选择文件
        /// </summary>
        public frmChooseFile()
        {
          
            // Filter holds a bare extension without a dot, read from the appSettings key
            // "extentionsToIgnore". It is used both for the tender dialog filter and for detecting
            // packed bid files.
            InitializeComponent();
            //文件过滤类型初始化
            Filter = ConfigurationManager.AppSettings["extentionsToIgnore"];
        }



       /// <summary>
        /// 选择技术标文件
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
         void btnChooseTBFile_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
         {
             #region 选择文本单
             // A new dialog is built on every click, so nothing from an earlier pick is
             // preselected.
             OpenFileDialog openFileTBDialog;
             openFileTBDialog = new System.Windows.Forms.OpenFileDialog();
             openFileTBDialog.Multiselect = true;
             openFileTBDialog.Title = "选择文件";
             openFileTBDialog.Filter = "技术标文件(*.*)|*.*";
             openFileTBDialog.FileName = "";

             // Any other mouse button builds the dialog but never shows it.
             if (e.Button == System.Windows.Forms.MouseButtons.Left)
             {

                 // A cancelled dialog leaves the earlier selection and label unchanged.
                 if (openFileTBDialog.ShowDialog() == DialogResult.OK)
                 {
                     // selectFiles keeps the chosen paths as an array for the check. The label
                     // shows the same paths joined by ';'.
                     selectFiles = openFileTBDialog.FileNames;
                     string[] tbPath = openFileTBDialog.FileNames;
                     string selectPath = "";
                     for (int i = 0; i < tbPath.Length; i++)
                     {
                         string currTBPath = tbPath[i];
                         // For two picks C:\a.tb and C:\b.tb this builds "C:\a.tb;C:\b.tb;".
                         selectPath += currTBPath + ";";
                     }
                     // Only the label loses the trailing ';'; the tooltip keeps it.
                     txtTechFilePath.Text = selectPath.TrimEnd(";".ToCharArray());
                     this.dSkinToolTip.SetToolTip(txtTechFilePath, selectPath);
                 }
                 else
                 {
                     return;
                 }
             }
      
               
             #endregion
         }


          /// <summary>
        /// 选择招标文件
          /// </summary>
          /// <param name="sender"></param>
          /// <param name="e"></param>
        void btnChooseZBFile_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
           
                #region 选择招标书

                OpenFileDialog openFileZBDialog;
                openFileZBDialog = new System.Windows.Forms.OpenFileDialog();
                openFileZBDialog.Title = "选择文件";
                // The tender dialog offers the configured extension first and all files second.
                openFileZBDialog.Filter = "招标文件(*." + Filter + ")|*." + Filter + "|所有文件|*.*";
             
                openFileZBDialog.FileName = "";

                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // The dialog allows a single pick, so FileName is the whole selection. The
                    // label text becomes the tender path that btnCheck_Click reads back.
                    if (openFileZBDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.dSkinToolTip.SetToolTip(txtZBFilePath, openFileZBDialog.FileName);
                        this.txtZBFilePath.Text = openFileZBDialog.FileName;
                    }
                    else
                    {
                        return;
                    }
                }

                #endregion
       
        }



        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnCheck_Click(object sender, EventArgs e)
        {
            // Only a left-button click starts the check; other buttons leave the dialog as it is.
            if (((MouseEventArgs)e).Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            // The designer sets this placeholder text, and it stays until a file is picked, so it
            // means no tender file was chosen.
            if (txtZBFilePath.Text.Equals("请选择招标文件"))
            {
                new MessageForm("未选择招标文件，请重新选择!", 2).ShowDialog(this);
                return;
            }
            // The placeholder text means no bid file was chosen. The file list itself comes from
            // selectFiles, not from this label.
            if (txtTechFilePath.Text.Equals("请选择技术标文件"))
            {
                new MessageForm("未选择技术标文件，请重新选择!", 2).ShowDialog(this);
                return;
            }

            // The tender path comes straight from the label, so the label must hold exactly the
            // chosen path and nothing else.
            string zbFilePath = txtZBFilePath.Text;//标书
            string[] filsNames = selectFiles;
            // The existence test is repeated here because the file may have been moved or deleted
            // after it was chosen.
            if (!File.Exists(zbFilePath))
            {
                new MessageForm("招标文件不存在，请重新选择!", 2).ShowDialog(this);
                return;
            }

            #region 验证技术标文件
            int zTbCount = 0;//统计技术标文件
            foreach (string item in filsNames)
            {
                // When several bid files are chosen, none may carry the tender extension from
                // Filter. A packed bid file must be chosen on its own, because only a single
                // packed path is unpacked further down.
                if (filsNames.Length > 1 && item.ToLower().EndsWith("." + Filter.ToLower()))
                {
                    new MessageForm("当前招标书包含的单位工程比优化标书的多（请放在同一压缩包下）!", 2).ShowDialog(this);
                    return;
                }
                //判断文件存在
                if (!File.Exists(item))
                {
                    new MessageForm("技术标文件不存在，请重新选择!", 2).ShowDialog(this);
                    return;
                }
                // ToLower makes the test case-insensitive, so "A.TBF" also counts toward zTbCount.
                if (item.ToLower().EndsWith(".tb") || item.ToLower().EndsWith(".tbf"))
                {
                    zTbCount++;
                }
            }
            #endregion

            // The unit check against the tender file runs only when at least one chosen file is
            // not .tb or .tbf. For example, with two files, a.tb and b.zip, the count is 1, which
            // differs from 2, so the check runs. With a.tb and b.tbf the count is 2 and the check
            // is skipped.
            bool ifCheckDW = zTbCount != filsNames.Length;
            string confirmMsg = "请确认所选招标文件与技术标文件是否正确，确认后开始检查。";
            // Cancelling here stops the run before any temporary folder is created or any global
            // setting is written.
            if (new ConfirmDialogForm(confirmMsg, "确定", "取消", false).ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            #region 获取分文件夹文件
            ZBFileInfo zbFileInfo = new ZBFileInfo();
            // Each run separates the tender file into its own folder under the startup path, named
            // by a new Guid, so runs do not overwrite each other.
            zbFileInfo.tmpPath = Application.StartupPath + "\\" + Guid.NewGuid();
            DirectoryOpi.Exists(zbFileInfo.tmpPath, true);
            // The returned path's directory is where the format file is looked for next.
            string zbSeparatePath = zbFileInfo.SeparateZBFile(zbFilePath);
            // The format file is expected beside the separated tender file. Its path and the area
            // code are written to the global settings before the existence test, so they are set
            // even when the test fails.
            string formatPath = Path.GetDirectoryName(zbSeparatePath) + "\\AnBiaoFormat.xml";
            GlobalQingBiao.gPro.AnBiaoFormatPath = formatPath;
            GlobalQingBiao.gPro.AreaCode = "000000";
            if (!File.Exists(formatPath))
            {
                new MessageForm("招标文件中未找到暗标格式文件，请重新选择!", 2).ShowDialog(this);
                return;
            }
            #endregion

            #region 读取电子锁单位名称
            // The unit name is read before the tender-file unit check and before any unpacking,
            // because both steps compare against it.
            KeyDWEntity keyDW = ReadDWName();
            if (!keyDW.IfReadSuccess)
            {
                new MessageForm(keyDW.ErrorMsg, 2).ShowDialog(this);
                return;
            }
            // The name is stored globally before the optional unit check, so it stays set even
            // when that check rejects the tender file.
            GlobalQingBiao.gPro.DWName = keyDW.DWName;
            if (ifCheckDW)
            {
                Common common = new Common();
                // CheckTBDW receives the original tender path, not the separated copy in the
                // temporary folder.
                if (!common.CheckTBDW(zbFilePath, keyDW.DWName))
                {
                    new MessageForm("招标文件与当前电子锁单位不一致，请重新选择!", 2).ShowDialog(this);
                    return;
                }
            }
            #endregion

            #region 验证并且读取
            // Like the tender path, this comes from the label text. For a single file it equals
            // selectFiles[0].
            string techFilePath = txtTechFilePath.Text;//优化标书
            // The whole label text is tested here, so this branch applies only when a single
            // packed file was chosen. Several paths joined by ';' end with the last file's
            // extension, and the check above has already rejected that case.
            if (techFilePath.ToLower().EndsWith("." + Filter.ToLower()))
            {
                //解压到缓存路径下
                string cachePath = AppDomain.CurrentDomain.BaseDirectory + "\\CachePath";
                // The cache is cleared first so that files left over from an earlier run are not
                // picked up by the GetFiles call below. If the delete fails, the error is logged
                // and the check stops without a message to the user.
                if (Directory.Exists(cachePath))
                {
                    try
                    {
                        Directory.Delete(cachePath, true);
                    }
                    catch (Exception exc)
                    {
                        Log.Write2LogFiles("解压时发生错误:" + exc.Message + Environment.NewLine + exc.StackTrace);
                        return;
                    }
                }

                QBFileDecompressHelper fileDcompress = new QBFileDecompressHelper();
                // tbInfo is dynamic, so its TempXmlPath and FilePath members are resolved only at
                // run time. A misspelt member name would fail only when this branch runs.
                dynamic tbInfo = fileDcompress.SeparateTB(techFilePath, AppDomain.CurrentDomain.BaseDirectory + "\\CachePath");

                Common common = new Common();
                // The unit name is taken from the XML file produced by the unpacking, not from the
                // packed file itself.
                string retStr = common.GetTBDWName(tbInfo.TempXmlPath);
                // Both names pass through FormatDanWeiName before comparison, so the match follows
                // that helper's normalising rather than the raw strings.
                if (!QingBiaoCommonHelper.FormatDanWeiName(retStr).Equals(QingBiaoCommonHelper.FormatDanWeiName(keyDW.DWName)))
                {
                    new MessageForm("技术标或者商务标文件的电子锁编码不一致，请重新选择!", 2).ShowDialog(this);
                    Log.Write2LogFiles("技术标单位名称:" + retStr + "，电子锁单位名称:" + keyDW.DWName);
                    return;
                }

                //获得文件夹
                string str_filePath = Path.GetDirectoryName(tbInfo.FilePath) + "\\TBFile";
                // The unpacked bid files are expected in a TBFile folder beside tbInfo.FilePath.
                if (!Directory.Exists(str_filePath))
                {
                    new MessageForm("技术标解压文件夹不存在，请重新选择!", 2).ShowDialog(this);
                    return;
                }
                // From here on, filsNames holds the unpacked *.tb* files instead of the user's
                // selection. These are the files the checking window receives.
                filsNames = Directory.GetFiles(str_filePath, "*.tb*");
            }

            // Files are tested in order, and the loop stops at the first one that cannot be opened
            // exclusively.
            foreach (string file in filsNames)
            {
                // Starts as true so that a failed open, which skips the assignment below, leaves
                // the file counted as locked.
                bool ifLocked = true;
                FileStream FileT = null;
                try
                {
                    // Opening with FileShare.None fails while another process holds the file open.
                    // The stream is closed straight away. The first locked file stops the whole
                    // check.
                    FileT = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None);
                    ifLocked = false;
                }
                catch
                {
                    // Any exception from the open lands here, for example a missing file or denied
                    // access. Each one is reported with the same message.
                    new MessageForm("技术标文件被打开，请先关闭文件！", 2).ShowDialog(this);
                }
                finally
                {
                    if (FileT != null)
                        FileT.Close();
                }

                if (ifLocked) return;
            }
            #endregion

            // filePath must be set before ShowDialog, because the modal call blocks until the
            // checking window closes.
            frmCheckNew checkForm = new frmCheckNew(this);
            checkForm.filePath = filsNames;
            checkForm.ShowDialog(this);
            // The record is written only after the checking window has closed.
            RecordHelper.RecordAnBiao();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button closes the dialog. Closing it starts no check and writes no
            // record.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Close();
            }
        }


        /// <summary>
        /// 只读时不能重新选择招标文件和技术标文件
        /// </summary>
        /// <param name="readOnly"></param>
        public void setReadOnly(bool readOnly)
        {
            // Only the two browse buttons are disabled. btnCheck stays enabled, so a check can
            // still run on files chosen earlier.
            btnChooseZBFile.Enabled = !readOnly;
            btnChooseTBFile.Enabled = !readOnly;
        }

        /// <summary>
        /// 读取单位工程名称
        /// </summary>
        /// <returns></returns>
        public KeyDWEntity ReadDWName()
        {
            // Exactly one side of the entity is filled: DWName on success, or ErrorMsg on failure.
            KeyDWEntity returnEntity;
            returnEntity = new KeyDWEntity();
            string dwName = "";
            // A result of zero means the name was read; any other value is shown to the user as an
            // error code and logged.
            uint result = Sense5.GetDWName(ref dwName);
            // For example, a result of 5 gives ErrorMsg "读取电子锁失败，错误代码：5", and the same code goes
            // to the log.
            if (result != 0)
            {
                returnEntity.IfReadSuccess = false;
                returnEntity.ErrorMsg = "读取电子锁失败，错误代码：" + result.ToString();
                Log.Write2LogFiles("读取电子锁单位名称失败:" + result.ToString());
            }
            else
            {
                returnEntity.IfReadSuccess = true;
                // dwName is passed by ref and holds the name only when the call returned zero.
                returnEntity.DWName = dwName;
            }
            return returnEntity;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, which was created with it, so disposing the container
            // releases the tooltip as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// The two path labels start with the placeholder texts that btnCheck_Click compares
        /// against. btnCheck is wired to Click, while the browse buttons and lblClose use
        /// MouseClick. Changing either placeholder here means changing the matching string in
        /// btnCheck_Click too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseFile));
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.txtTechFilePath = new DSkin.Controls.DSkinLabel();
            this.btnChooseTBFile = new DSkin.Controls.DSkinButton();
            this.baseTBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.lblSelectTBFile = new System.Windows.Forms.Label();
            this.btnCheck = new DSkin.Controls.DSkinButton();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblAsterisk = new System.Windows.Forms.Label();
            this.lblAsterisk1 = new System.Windows.Forms.Label();
            this.txtZBFilePath = new DSkin.Controls.DSkinLabel();
            this.btnChooseZBFile = new DSkin.Controls.DSkinButton();
            this.baseZBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.lblSelectZBFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(223, 231, 234);
            this.lblSplit.Location = new System.Drawing.Point(20, 55);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(590, 1);
            this.lblSplit.TabIndex = 73;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = Properties.Resources.confimDialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(592, 24);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 72;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // txtTechFilePath
            // 
            this.txtTechFilePath.AutoEllipsis = true;
            this.txtTechFilePath.AutoSize = false;
            this.txtTechFilePath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTechFilePath.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtTechFilePath.Location = new System.Drawing.Point(79, 258);
            this.txtTechFilePath.Name = "txtTechFilePath";
            this.txtTechFilePath.Size = new System.Drawing.Size(371, 22);
            this.txtTechFilePath.TabIndex = 122;
            this.txtTechFilePath.Text = "请选择技术标文件";
            this.txtTechFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnChooseTBFile
            // 
            this.btnChooseTBFile.AdaptImage = true;
            this.btnChooseTBFile.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnChooseTBFile.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnChooseTBFile.ButtonBorderWidth = 1;
            this.btnChooseTBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChooseTBFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnChooseTBFile.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnChooseTBFile.ForeColor = System.Drawing.Color.White;
            this.btnChooseTBFile.HoverColor = System.Drawing.Color.Empty;
            this.btnChooseTBFile.HoverImage = null;
            this.btnChooseTBFile.IsPureColor = true;
            this.btnChooseTBFile.Location = new System.Drawing.Point(472, 248);
            this.btnChooseTBFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseTBFile.Name = "btnChooseTBFile";
            this.btnChooseTBFile.NormalImage = null;
            this.btnChooseTBFile.PressColor = System.Drawing.Color.Empty;
            this.btnChooseTBFile.PressedImage = null;
            this.btnChooseTBFile.Radius = 3;
            this.btnChooseTBFile.ShowButtonBorder = false;
            this.btnChooseTBFile.Size = new System.Drawing.Size(93, 42);
            this.btnChooseTBFile.TabIndex = 121;
            this.btnChooseTBFile.Text = "浏览";
            this.btnChooseTBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChooseTBFile.TextPadding = 0;
            this.btnChooseTBFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnChooseTBFile_MouseClick);
            // 
            // baseTBFilePath
            // 
            this.baseTBFilePath.BackColor = System.Drawing.Color.White;
            this.baseTBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseTBFilePath.Borders.AllWidth = 0;
            this.baseTBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseTBFilePath.Borders.BottomWidth = 0;
            this.baseTBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseTBFilePath.Borders.LeftWidth = 0;
            this.baseTBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseTBFilePath.Borders.RightWidth = 0;
            this.baseTBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseTBFilePath.Borders.TopWidth = 0;
            this.baseTBFilePath.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseTBFilePath.DuiBackgroundRender.Radius = 5;
            this.baseTBFilePath.DuiBackgroundRender.RenderBorders = true;
            this.baseTBFilePath.Location = new System.Drawing.Point(70, 248);
            this.baseTBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseTBFilePath.Name = "baseTBFilePath";
            this.baseTBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseTBFilePath.TabIndex = 120;
            // 
            // lblSelectTBFile
            // 
            this.lblSelectTBFile.AutoSize = true;
            this.lblSelectTBFile.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectTBFile.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSelectTBFile.Location = new System.Drawing.Point(79, 211);
            this.lblSelectTBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectTBFile.Name = "lblSelectTBFile";
            this.lblSelectTBFile.Size = new System.Drawing.Size(201, 24);
            this.lblSelectTBFile.TabIndex = 119;
            this.lblSelectTBFile.Text = "选择技术标文件";
            this.lblSelectTBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCheck
            // 
            this.btnCheck.AdaptImage = true;
            this.btnCheck.BaseColor = System.Drawing.Color.Transparent;
            this.btnCheck.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnCheck.ButtonBorderWidth = 0;
            this.btnCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCheck.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheck.ForeColor = System.Drawing.Color.White;
            this.btnCheck.HoverColor = System.Drawing.Color.Empty;
            this.btnCheck.HoverImage = Properties.Resources.buttoncheck_hover;
            this.btnCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheck.IsPureColor = true;
            this.btnCheck.Location = new System.Drawing.Point(229, 330);
            this.btnCheck.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.NormalImage = Properties.Resources.buttoncheck;
            this.btnCheck.PressColor = System.Drawing.Color.Empty;
            this.btnCheck.PressedImage = null;
            this.btnCheck.Radius = 3;
            this.btnCheck.ShowButtonBorder = false;
            this.btnCheck.Size = new System.Drawing.Size(175, 42);
            this.btnCheck.TabIndex = 123;
            this.btnCheck.Text = "开始检查";
            this.btnCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheck.TextPadding = 0;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblAsterisk
            // 
            this.lblAsterisk.AutoSize = true;
            this.lblAsterisk.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAsterisk.ForeColor = System.Drawing.Color.Red;
            this.lblAsterisk.Location = new System.Drawing.Point(63, 211);
            this.lblAsterisk.Margin = new System.Windows.Forms.Padding(0);
            this.lblAsterisk.Name = "lblAsterisk";
            this.lblAsterisk.Size = new System.Drawing.Size(21, 25);
            this.lblAsterisk.TabIndex = 124;
            this.lblAsterisk.Text = "*";
            this.lblAsterisk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAsterisk1
            // 
            this.lblAsterisk1.AutoSize = true;
            this.lblAsterisk1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAsterisk1.ForeColor = System.Drawing.Color.Red;
            this.lblAsterisk1.Location = new System.Drawing.Point(63, 92);
            this.lblAsterisk1.Margin = new System.Windows.Forms.Padding(0);
            this.lblAsterisk1.Name = "lblAsterisk1";
            this.lblAsterisk1.Size = new System.Drawing.Size(21, 25);
            this.lblAsterisk1.TabIndex = 129;
            this.lblAsterisk1.Text = "*";
            this.lblAsterisk1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtZBFilePath
            // 
            this.txtZBFilePath.AutoEllipsis = true;
            this.txtZBFilePath.AutoSize = false;
            this.txtZBFilePath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtZBFilePath.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.txtZBFilePath.Location = new System.Drawing.Point(79, 139);
            this.txtZBFilePath.Name = "txtZBFilePath";
            this.txtZBFilePath.Size = new System.Drawing.Size(371, 22);
            this.txtZBFilePath.TabIndex = 128;
            this.txtZBFilePath.Text = "请选择招标文件";
            this.txtZBFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnChooseZBFile
            // 
            this.btnChooseZBFile.AdaptImage = true;
            this.btnChooseZBFile.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnChooseZBFile.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnChooseZBFile.ButtonBorderWidth = 1;
            this.btnChooseZBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChooseZBFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnChooseZBFile.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnChooseZBFile.ForeColor = System.Drawing.Color.White;
            this.btnChooseZBFile.HoverColor = System.Drawing.Color.Empty;
            this.btnChooseZBFile.HoverImage = null;
            this.btnChooseZBFile.IsPureColor = true;
            this.btnChooseZBFile.Location = new System.Drawing.Point(472, 129);
            this.btnChooseZBFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseZBFile.Name = "btnChooseZBFile";
            this.btnChooseZBFile.NormalImage = null;
            this.btnChooseZBFile.PressColor = System.Drawing.Color.Empty;
            this.btnChooseZBFile.PressedImage = null;
            this.btnChooseZBFile.Radius = 3;
            this.btnChooseZBFile.ShowButtonBorder = false;
            this.btnChooseZBFile.Size = new System.Drawing.Size(93, 42);
            this.btnChooseZBFile.TabIndex = 127;
            this.btnChooseZBFile.Text = "浏览";
            this.btnChooseZBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChooseZBFile.TextPadding = 0;
            this.btnChooseZBFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnChooseZBFile_MouseClick);
            // 
            // baseZBFilePath
            // 
            this.baseZBFilePath.BackColor = System.Drawing.Color.White;
            this.baseZBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseZBFilePath.Borders.AllWidth = 0;
            this.baseZBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseZBFilePath.Borders.BottomWidth = 0;
            this.baseZBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseZBFilePath.Borders.LeftWidth = 0;
            this.baseZBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseZBFilePath.Borders.RightWidth = 0;
            this.baseZBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseZBFilePath.Borders.TopWidth = 0;
            this.baseZBFilePath.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseZBFilePath.DuiBackgroundRender.Radius = 5;
            this.baseZBFilePath.DuiBackgroundRender.RenderBorders = true;
            this.baseZBFilePath.Location = new System.Drawing.Point(70, 129);
            this.baseZBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseZBFilePath.Name = "baseZBFilePath";
            this.baseZBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseZBFilePath.TabIndex = 126;
            // 
            // lblSelectZBFile
            // 
            this.lblSelectZBFile.AutoSize = true;
            this.lblSelectZBFile.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectZBFile.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSelectZBFile.Location = new System.Drawing.Point(79, 92);
            this.lblSelectZBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectZBFile.Name = "lblSelectZBFile";
            this.lblSelectZBFile.Size = new System.Drawing.Size(245, 24);
            this.lblSelectZBFile.TabIndex = 125;
            this.lblSelectZBFile.Text = "选择招标文件";
            this.lblSelectZBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmChooseFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.CaptionOffset = new System.Drawing.Point(12, 12);
            this.ClientSize = new System.Drawing.Size(630, 407);
            this.Controls.Add(this.lblAsterisk1);
            this.Controls.Add(this.txtZBFilePath);
            this.Controls.Add(this.btnChooseZBFile);
            this.Controls.Add(this.baseZBFilePath);
            this.Controls.Add(this.lblSelectZBFile);
            this.Controls.Add(this.lblAsterisk);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.txtTechFilePath);
            this.Controls.Add(this.btnChooseTBFile);
            this.Controls.Add(this.baseTBFilePath);
            this.Controls.Add(this.lblSelectTBFile);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.FromArgb(63, 150, 252);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChooseFile";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "选择文件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent and passed to the DSkinToolTip constructor. It is what
        /// Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinLabel lblClose;
        /// <summary>
        /// Serves both as the display of the bid paths and as the value the check reads. The
        /// placeholder text means nothing has been chosen yet.
        /// </summary>
        private DSkin.Controls.DSkinLabel txtTechFilePath;
        private DSkin.Controls.DSkinButton btnChooseTBFile;
        private DSkin.Controls.DSkinBaseControl baseTBFilePath;
        private System.Windows.Forms.Label lblSelectTBFile;
        private DSkin.Controls.DSkinButton btnCheck;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
        private System.Windows.Forms.Label lblAsterisk;
        private System.Windows.Forms.Label lblAsterisk1;
        /// <summary>
        /// Holds either the placeholder or the single tender path. btnCheck_Click reads it directly
        /// as the file path.
        /// </summary>
        private DSkin.Controls.DSkinLabel txtZBFilePath;
        private DSkin.Controls.DSkinButton btnChooseZBFile;
        private DSkin.Controls.DSkinBaseControl baseZBFilePath;
        private System.Windows.Forms.Label lblSelectZBFile;
    }
}
