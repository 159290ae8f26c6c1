/*
 * Lets the user pick a tender file and a bid file, then checks that the unit name read through
 * Sense5 matches the unit names stored in the bid file before any extraction starts. On load, the
 * form picks the region configuration from GlobalQingBiao that matches the AreaCode app setting,
 * and that configuration's suffix lists build the two file dialogs. The start button checks its
 * conditions in a fixed order, stores the key's unit name in GlobalQingBiao.gPro, and extracts the
 * tender file into a fresh temp folder. It then opens a modal QingBiaoProcess window with both
 * paths. The close label resets the shared GlobalQingBiao state before closing.
 */
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.ZLGLSenDog5;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using TalmeLia.QingBiao.Control.App;
using AlvorioSplitZTBFile;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.App
{
    public partial class QingBiaoChoseFile : DSkinForm
    {
        private readonly string _mainUrl = ConfigurationManager.AppSettings["MainURL"];
        /// <summary>
        /// An empty string means no tender file has been chosen yet; the start button tests for
        /// exactly "".
        /// </summary>
        public string zbFilePath = "";
        /// <summary>
        /// An empty string means no bid file has been chosen yet; only btnTBScan_MouseClick sets
        /// it.
        /// </summary>
        public string tbFilePath = "";
        /// <summary>
        /// This form never assigns it; whatever the caller sets is passed unchanged to
        /// QingBiaoProcess.
        /// </summary>
        public DSkinForm baseForm = null;
        /// <summary>
        /// Read once, when the form is constructed; it selects qbInfo on load and must be non-empty
        /// before the start button proceeds.
        /// </summary>
        public string areaCode = ConfigurationManager.AppSettings["AreaCode"];
        /// <summary>
        /// The load handler replaces this default instance; both scan handlers read their suffix
        /// lists from it.
        /// </summary>
        public QingBiaoInfo qbInfo = new QingBiaoInfo();

        public QingBiaoChoseFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Picks the region configuration before the user can browse, because the scan handlers
        /// depend on qbInfo's suffixes.
        /// </summary>
        private void QingBiaoChoseFile_Load(object sender, EventArgs e)
        {
            if (GlobalQingBiao.gInfo.listQingBiaoInfo.Count > 0) {
                // The first configuration whose AreaCode equals the AreaCode app setting is used.
                // If none matches, qbInfo becomes null and the window closes.
                qbInfo = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(s => s.AreaCode == areaCode).FirstOrDefault();
            } else
            {
                new MessageForm("无评标配置，无法进行本次操作！",2).ShowDialog();
                Close();
                return;
            }
            if (qbInfo == null)
            {
                new MessageForm("无指定区域的评标信息配置，无法进行本次操作！！", 2).ShowDialog();
                Close();
                return;
            }
            // Runs only once a matching configuration is found, so the project info is built from
            // the same configuration the dialogs use.
            GlobalQingBiao.InitQBProInfo(qbInfo);
        }

        private void btnZBScan_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Appending ";*.*" keeps every file visible in the dialog whatever the configured
                // suffixes are.
                string filter = GetFilterName(qbInfo.ZBFileSuffix) + ";*.*";
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Multiselect = false;
                dialog.Title = "请选择招标文件";
                dialog.Filter = "招标文件(" + filter + ")|" + filter;

                // The path is stored only on OK, so cancelling keeps any earlier choice.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    zbFilePath = dialog.FileName;
                    txtZBFilePath.Text = dialog.FileName;
                    dSkinToolTip.SetToolTip(txtZBFilePath, txtZBFilePath.Text);
                }
            }
        }

        /// <summary>
        /// The checks run cheapest first: paths chosen, files present, area code set. Only then is
        /// the key read and the bid file opened.
        /// </summary>
        private void btnQBStart_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            try
            {
                if (zbFilePath == "")
                {
                    new MessageForm("请选择招标文件！", 2).ShowDialog(this);
                    return;
                }
                if (tbFilePath == "")
                {
                    new MessageForm("请选择标书文件！", 2).ShowDialog(this);
                    return;
                }
                // A path can still be missing here if the file was moved or deleted after it was
                // picked.
                if (!File.Exists(zbFilePath))
                {
                    new MessageForm("招标文件不存在！", 2).ShowDialog();
                    return;
                }
                if (!File.Exists(tbFilePath))
                {
                    new MessageForm("投标文件不存在！", 2).ShowDialog();
                    return;
                }
                if (string.IsNullOrEmpty(areaCode))
                {
                    new MessageForm("未配置区域编码，无法进行本次操作！", 2).ShowDialog();
                    return;
                }
                // The unit name is read from the key before any bid file is opened. A read failure
                // stops here with the key's error code.
                KeyDWEntity keyInfo = ReadDWName();
                if (keyInfo.IfReadSuccess)
                {
                    GlobalQingBiao.gPro.DWName = keyInfo.DWName;
                }
                else
                {
                    new MessageForm(keyInfo.ErrorMsg, 2).ShowDialog(this);
                    return;
                }

                Alvorio.QB.AnBiaoBizlogic.Common common = new Alvorio.QB.AnBiaoBizlogic.Common();
                string tbDWName = "";
                string swDWName = "";
                bool dwMatched = true;
                // Path.GetExtension keeps the leading dot, and each comparison lowercases it, so
                // ".QTBSK" also takes the first branch.
                String ext = Path.GetExtension(tbFilePath);
                if (ext.ToLower().Equals(".qtbsk"))
                {
                    QBFileDecompressHelper decomHeler = new QBFileDecompressHelper();
                    // The bid file is split into a TBDecompressTemp folder under the application
                    // base directory; the dynamic result supplies the two paths read below.
                    dynamic separated = decomHeler.SeparateTB(tbFilePath, AppDomain.CurrentDomain.BaseDirectory + "TBDecompressTemp\\");
                    swDWName = common.GetSWDW(separated.TempXmlPath);
                    tbDWName = common.GetTBDWName(separated.ClearLrPath);
                    // A .qtbsk bid is split into a business part and a bid list. Both unit names
                    // must equal the key's unit name after FormatDanWeiName normalisation. .tbsk
                    // and .etbsk files check only the bid-list unit. Any other extension leaves
                    // dwMatched true, so no name check runs.
                    dwMatched = QingBiaoCommonHelper.FormatDanWeiName(swDWName).Equals(QingBiaoCommonHelper.FormatDanWeiName(keyInfo.DWName))
                        && QingBiaoCommonHelper.FormatDanWeiName(tbDWName).Equals(QingBiaoCommonHelper.FormatDanWeiName(keyInfo.DWName));
                }
                else if (ext.ToLower().Equals(".tbsk") || ext.ToLower().Equals(".etbsk"))
                {
                    tbDWName = common.GetTBQDDW(tbFilePath);
                    dwMatched = QingBiaoCommonHelper.FormatDanWeiName(tbDWName).Equals(QingBiaoCommonHelper.FormatDanWeiName(keyInfo.DWName));
                }

                if (!dwMatched)
                {
                    // On a mismatch, all three unit names are logged so the differing one can be
                    // found.
                    Log.Write2LogFiles("加密锁单位:" + keyInfo.DWName + ",商务标单位:" + swDWName + ",投标清单单位:" + tbDWName);
                    new MessageForm("当前登陆账户的单位名称，无本次投标文件的解密权限，如需要请联系标书单位维护本项目经理证书.", 2).ShowDialog(this);
                    return;
                }

                // The dialog is hidden before extraction starts. The process window opened below
                // uses it as its owner.
                this.Hide();
                // The tender file is extracted only after the unit check passes, so a rejected bid
                // leaves no QingBiaoTemp folder behind.
                ZBFileInfo zbInfo = new ZBFileInfo();
                // A new GUID folder under QingBiaoTemp keeps each run's extracted tender data
                // apart from earlier runs.
                zbInfo.tmpPath = Application.StartupPath + "\\QingBiaoTemp\\" + Guid.NewGuid();
                DirectoryOpi.Exists(zbInfo.tmpPath, true);
                // The returned path is both the base for AnBiaoFormatPath and an argument to
                // QingBiaoProcess.
                string QD_Result = zbInfo.SeparateZBFile(zbFilePath);
                // The AnBiaoFormat folder is placed beside the extracted tender XML. This means it
                // depends on the path GetEcoXml returns.
                GlobalQingBiao.gPro.AnBiaoFormatPath = Path.GetDirectoryName(QD_Result) + "\\AnBiaoFormat\\";

                // The form passes itself twice, once as an argument and once as the owner of
                // ShowDialog, so the process window can reach this hidden dialog.
                QingBiaoProcess process = new QingBiaoProcess(tbFilePath, QD_Result, areaCode, this, this.baseForm, "1", null);
                process.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("解密报错:" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageForm("解密报错:" + ex.Message, 2).ShowDialog();
            }
        }

        /// <summary>
        /// Each distinct entry gets a leading "*", so ".tbsk" becomes "*.tbsk". Entries are not
        /// trimmed, so ".tbsk, .etbsk" yields "* .etbsk".
        /// </summary>
        private string GetFilterName(String suffixStr)
        {
            List<String> suffix = new List<string>();
            // Union with an empty list removes repeated suffixes. For example,
            // ".tbsk,.etbsk,.tbsk" gives "*.tbsk;*.etbsk".
            suffix = suffix.Union(suffixStr.Split(',')).ToList();
            // An empty suffix string splits into one empty entry, which yields an empty filter.
            if (suffix.Count == 1 && suffix.Single() == "")
            {
                return "";
            }
            // Entries containing "加密文件" are left out of the file filter.
            return String.Join(";", suffix.Where(d => !d.ToLower().Contains("加密文件")).Select(d => $"*{d}"));
        }

        /// <summary>
        /// Unlike the tender dialog, this filter gets no ";*.*". If UnencryptedTBFileSuffix is
        /// empty, ".tbsk" plus "," splits into ".tbsk" and "", which gives "*.tbsk;*".
        /// </summary>
        private void btnTBScan_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Encrypted and unencrypted bid suffixes are joined into one list, so both kinds
                // can be picked.
                string filter = GetFilterName(qbInfo.TBSuffix + "," + qbInfo.UnencryptedTBFileSuffix);
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Multiselect = false;
                dialog.Title = "请选择文件夹";
                dialog.Filter = "选择文件(" + filter + ")|" + filter;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    tbFilePath = dialog.FileName;
                    txtTBFilePath.Text = dialog.FileName;
                    dSkinToolTip.SetToolTip(txtTBFilePath, txtTBFilePath.Text);
                }
            }
        }

        /// <summary>
        /// Returns a result object instead of throwing on a non-zero code. On failure, DWName stays
        /// unset and the caller reads ErrorMsg instead.
        /// </summary>
        public KeyDWEntity ReadDWName()
        {
            KeyDWEntity model = new KeyDWEntity();
            string dwName = "";
            // A zero result means success. Any other value is treated as an error code and shown
            // to the user.
            uint nResult = Sense5.GetDWName(ref dwName);
            if (nResult != 0)
            {
                model.IfReadSuccess = false;
                model.ErrorMsg = "读取电子锁报错:" + nResult;
                Log.Write2LogFiles("读取加密锁失败,错误码:" + nResult);
            }
            else
            {
                model.IfReadSuccess = true;
                model.DWName = dwName;
            }
            return model;
        }

        /// <summary>
        /// Only a left click closes the dialog, matching the other handlers.
        /// </summary>
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Global review state is reset before the dialog closes, so a later run starts from an
            // empty state.
            GlobalQingBiao.InitQB();
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip component created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the fixed 632×400 layout and wires the three button MouseClick handlers, the
        /// close label handler and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.lblSelectZBFile = new System.Windows.Forms.Label();
            this.txtZBFilePath = new DSkin.Controls.DSkinLabel();
            this.baseZBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.btnZBScan = new DSkin.Controls.DSkinButton();
            this.lblSelectTBFile = new System.Windows.Forms.Label();
            this.txtTBFilePath = new DSkin.Controls.DSkinLabel();
            this.baseTBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.btnTBScan = new DSkin.Controls.DSkinButton();
            this.lblAsterisk = new System.Windows.Forms.Label();
            this.lblAsterisk1 = new System.Windows.Forms.Label();
            this.btnQBStart = new DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.confimDialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(595, 19);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 72;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(243)))));
            this.lblSplit.Location = new System.Drawing.Point(6, 53);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(605, 1);
            this.lblSplit.TabIndex = 73;
            // 
            // lblSelectZBFile
            // 
            this.lblSelectZBFile.AutoSize = true;
            this.lblSelectZBFile.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectZBFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSelectZBFile.Location = new System.Drawing.Point(77, 89);
            this.lblSelectZBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectZBFile.Name = "lblSelectZBFile";
            this.lblSelectZBFile.Size = new System.Drawing.Size(245, 24);
            this.lblSelectZBFile.TabIndex = 115;
            this.lblSelectZBFile.Text = "请选择投标文件(表)";
            this.lblSelectZBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtZBFilePath
            // 
            this.txtZBFilePath.AutoEllipsis = true;
            this.txtZBFilePath.AutoSize = false;
            this.txtZBFilePath.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtZBFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtZBFilePath.Location = new System.Drawing.Point(67, 128);
            this.txtZBFilePath.Name = "txtZBFilePath";
            this.txtZBFilePath.Size = new System.Drawing.Size(386, 23);
            this.txtZBFilePath.TabIndex = 118;
            this.txtZBFilePath.Text = "未选择文件";
            // 
            // baseZBFilePath
            // 
            this.baseZBFilePath.BackColor = System.Drawing.Color.White;
            this.baseZBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Location = new System.Drawing.Point(64, 118);
            this.baseZBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseZBFilePath.Name = "baseZBFilePath";
            this.baseZBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseZBFilePath.TabIndex = 116;
            // 
            // btnZBScan
            // 
            this.btnZBScan.AdaptImage = true;
            this.btnZBScan.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnZBScan.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnZBScan.ButtonBorderWidth = 1;
            this.btnZBScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZBScan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnZBScan.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnZBScan.ForeColor = System.Drawing.Color.White;
            this.btnZBScan.HoverColor = System.Drawing.Color.Empty;
            this.btnZBScan.HoverImage = null;
            this.btnZBScan.IsPureColor = true;
            this.btnZBScan.Location = new System.Drawing.Point(470, 118);
            this.btnZBScan.Margin = new System.Windows.Forms.Padding(0);
            this.btnZBScan.Name = "btnZBScan";
            this.btnZBScan.NormalImage = null;
            this.btnZBScan.PressColor = System.Drawing.Color.Empty;
            this.btnZBScan.PressedImage = null;
            this.btnZBScan.Radius = 3;
            this.btnZBScan.ShowButtonBorder = false;
            this.btnZBScan.Size = new System.Drawing.Size(83, 42);
            this.btnZBScan.TabIndex = 117;
            this.btnZBScan.Text = "浏览";
            this.btnZBScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZBScan.TextPadding = 0;
            this.btnZBScan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnZBScan_MouseClick);
            // 
            // lblSelectTBFile
            // 
            this.lblSelectTBFile.AutoSize = true;
            this.lblSelectTBFile.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectTBFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSelectTBFile.Location = new System.Drawing.Point(77, 197);
            this.lblSelectTBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectTBFile.Name = "lblSelectTBFile";
            this.lblSelectTBFile.Size = new System.Drawing.Size(226, 24);
            this.lblSelectTBFile.TabIndex = 119;
            this.lblSelectTBFile.Text = "请选择投标文件(商务)";
            this.lblSelectTBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTBFilePath
            // 
            this.txtTBFilePath.AutoEllipsis = true;
            this.txtTBFilePath.AutoSize = false;
            this.txtTBFilePath.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTBFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtTBFilePath.Location = new System.Drawing.Point(66, 237);
            this.txtTBFilePath.Name = "txtTBFilePath";
            this.txtTBFilePath.Size = new System.Drawing.Size(386, 23);
            this.txtTBFilePath.TabIndex = 122;
            this.txtTBFilePath.Text = "未选择文件";
            // 
            // baseTBFilePath
            // 
            this.baseTBFilePath.BackColor = System.Drawing.Color.White;
            this.baseTBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Location = new System.Drawing.Point(63, 226);
            this.baseTBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseTBFilePath.Name = "baseTBFilePath";
            this.baseTBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseTBFilePath.TabIndex = 120;
            // 
            // btnTBScan
            // 
            this.btnTBScan.AdaptImage = true;
            this.btnTBScan.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnTBScan.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnTBScan.ButtonBorderWidth = 1;
            this.btnTBScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTBScan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTBScan.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnTBScan.ForeColor = System.Drawing.Color.White;
            this.btnTBScan.HoverColor = System.Drawing.Color.Empty;
            this.btnTBScan.HoverImage = null;
            this.btnTBScan.IsPureColor = true;
            this.btnTBScan.Location = new System.Drawing.Point(470, 226);
            this.btnTBScan.Margin = new System.Windows.Forms.Padding(0);
            this.btnTBScan.Name = "btnTBScan";
            this.btnTBScan.NormalImage = null;
            this.btnTBScan.PressColor = System.Drawing.Color.Empty;
            this.btnTBScan.PressedImage = null;
            this.btnTBScan.Radius = 3;
            this.btnTBScan.ShowButtonBorder = false;
            this.btnTBScan.Size = new System.Drawing.Size(83, 42);
            this.btnTBScan.TabIndex = 121;
            this.btnTBScan.Text = "浏览";
            this.btnTBScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTBScan.TextPadding = 0;
            this.btnTBScan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnTBScan_MouseClick);
            // 
            // lblAsterisk
            // 
            this.lblAsterisk.AutoSize = true;
            this.lblAsterisk.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAsterisk.ForeColor = System.Drawing.Color.Red;
            this.lblAsterisk.Location = new System.Drawing.Point(58, 196);
            this.lblAsterisk.Margin = new System.Windows.Forms.Padding(0);
            this.lblAsterisk.Name = "lblAsterisk";
            this.lblAsterisk.Size = new System.Drawing.Size(21, 25);
            this.lblAsterisk.TabIndex = 131;
            this.lblAsterisk.Text = "*";
            this.lblAsterisk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAsterisk1
            // 
            this.lblAsterisk1.AutoSize = true;
            this.lblAsterisk1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAsterisk1.ForeColor = System.Drawing.Color.Red;
            this.lblAsterisk1.Location = new System.Drawing.Point(58, 88);
            this.lblAsterisk1.Margin = new System.Windows.Forms.Padding(0);
            this.lblAsterisk1.Name = "lblAsterisk1";
            this.lblAsterisk1.Size = new System.Drawing.Size(21, 25);
            this.lblAsterisk1.TabIndex = 130;
            this.lblAsterisk1.Text = "*";
            this.lblAsterisk1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnQBStart
            // 
            this.btnQBStart.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.qbbtn;
            this.btnQBStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQBStart.Image = null;
            this.btnQBStart.Images = null;
            this.btnQBStart.Location = new System.Drawing.Point(212, 307);
            this.btnQBStart.Name = "btnQBStart";
            this.btnQBStart.Size = new System.Drawing.Size(175, 42);
            this.btnQBStart.TabIndex = 124;
            this.btnQBStart.Text = "启动并校验";
            this.btnQBStart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnQBStart_MouseClick);
            // 
            // QingBiaoChoseFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 50;
            this.CaptionOffset = new System.Drawing.Point(5, 10);
            this.ClientSize = new System.Drawing.Size(632, 400);
            this.Controls.Add(this.lblAsterisk);
            this.Controls.Add(this.lblAsterisk1);
            this.Controls.Add(this.btnQBStart);
            this.Controls.Add(this.txtTBFilePath);
            this.Controls.Add(this.btnTBScan);
            this.Controls.Add(this.baseTBFilePath);
            this.Controls.Add(this.lblSelectTBFile);
            this.Controls.Add(this.txtZBFilePath);
            this.Controls.Add(this.btnZBScan);
            this.Controls.Add(this.baseZBFilePath);
            this.Controls.Add(this.lblSelectZBFile);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.Cursor = System.Windows.Forms.Cursors.No;
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(150)))), ((int)(((byte)(252)))));
            this.Name = "QingBiaoChoseFile";
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "投标解密";
            this.Load += new System.EventHandler(this.QingBiaoChoseFile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
