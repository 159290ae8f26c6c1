/*
 * Shows the anonymous-bid check of a bid as a tree of check categories on the left and result
 * pages on the right. On load it builds the tree roots that the version settings allow and hooks
 * each child node's click to the matching result handler. The anonymous-bid check runs in two
 * stages: DoAnBiaoCheck checks the preconditions on the UI thread and resets the counters, then
 * CheckFormat runs on a background thread and marks each failed item. The two stages share
 * errorCount, checkCount, tbFilePath and IsNeedFormat. resultFrom is read during Load, and
 * IsNeedFormat and tbFilePath are read when CheckFormat runs, so each must be set before that
 * point.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using Alvorio.QB.QingBiaoHelper;
using TalmeLia.QingBiao.Control.Template;
using Alvorio.QB.QingBiaoModel;
using Alvorio.AnBiaoAppliedTech.FileFormatCheck;
using Alvorio.QingBiaoDataExchange.QingBiaoFileFormatCheck;
using System.IO;
using Alvorio.QB.QingBiaoDataExchange;
using AlvorioSplitZBFile;
using Alvorio.QB;
using Alvorio.CommonUI.Forms;
using Alvorio.AnBiaoAppliedTech.Common;
using Alvorio.ZTBIntelligentEvaluation;
using Aspose.Words;
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.KF11b.Bizlogic;

namespace TalmeLia.QingBiao.Control.Component
{
    /// <summary>
    /// 报价结构检测控件
    /// </summary>
    public partial class QBResultBSJC : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Input path for the Word formatting step; when IsNeedFormat is set, CheckFormat replaces
        /// it with the path that AnBiaoHelper.YHWordFormat returns.
        /// </summary>
        public string tbFilePath { get; set; }
        public DskinFormHelper formHelper;//修改界面属性帮助
        private DskinFormControlShow formControlShow;//界面控制帮助
        /// <summary>
        /// Read only by CheckFormat; when false, the formatting step is skipped and tbFilePath is
        /// left unchanged.
        /// </summary>
        public bool IsNeedFormat;//判断是否需要格式校验
        /// <summary>
        /// 检查结果
        /// </summary>
        public int errorCount;//记录文件格式校验错误数量
        /// <summary>
        /// 记录文件格式校验检查项数量
        /// </summary>
        public string checkCount;//记录文件格式校验检查项数量
        private Dictionary<string, string> TableDic;
        ///<summary>
        ///检查结果来源类型0：招标，1：报价
        ///</summary>
        public int resultFrom { get; set; }

        private System.ComponentModel.IContainer components;
        private DSkinTabControl BSJCRightTabCtr;
        private DSkinTabControl BSJCLeftTabCtr;
        private DSkinTabPage BSJCLeftTabPage;
        private DSkinTreeView BSJCTreeVeiw;
        private DSkinTabPage WJJYTabPage;
        private DSkinGridList WJJYGridList;
        private DSkinTabPage CorrectTabPage;
        private DSkinLabel CorrectLbl;
        private DSkinTabPage QDXXTabPage;
        private DSkinLabel XMMCTextLbl;
        private DSkinLabel XMMCLbl;
        private DSkinLabel TBDWTextLbl;
        private DSkinLabel TBZJLbl;
        private DSkinLabel TBZJTextLbl;
        private DSkinLabel TBDWLbl;
        private DSkinLabel BDBMTextLbl;
        private DSkinLabel BDBMLbl;
        private DSkinLabel ZBDLTextLbl;
        private DSkinLabel ZBDLLbl;
        private DSkinGridList QDXXGridList;
        private DSkinLinearGradientBrush WJXYGradientBrush;
        private DSkinTabPage BSXXTabPage;
        private DSkinLabel BSTBDWLblText;
        private DSkinLabel BSJSDWLbl;
        private DSkinLabel BSJSDWLblText;
        private DSkinLabel BSTBDWLbl;
        private DSkinLabel BSBDMCLblText;
        private DSkinLabel BSBDMCLbl;
        private DSkinLabel BSBDBMLblText;
        private DSkinLabel BSBDBMLbl;
        private DSkinLabel BSZBDLLblText;
        private DSkinLabel BSSCSJLbl;
        private DSkinLabel BSSCSJLblText;
        private DSkinLabel BSZBDLLbl;
        private DSkinLabel BSXMMCLblText;
        private DSkinLabel BSXMMCLbl;
        private DSkinLabel BSJQTZMLblText;
        private DSkinLabel BSWYBSFLbl;
        private DSkinLabel BSWYBSFLblText;
        private DSkinLabel BSJQTZMLbl;
        private DSkinPictureBox BSJCRightPBox;
        private DSkinTabPage ABYHTabPage;
        private DSkinPanel panTopBase;
        private System.Windows.Forms.Label lblErrorCount;
        private System.Windows.Forms.Label lblCheckInfo;
        private System.Windows.Forms.Label lblFinish;
        private DSkinPanel panMiddleBase;
        private System.Windows.Forms.Label lblCount;
        private DSkinLabel lblRequirement;
        private DSkinPictureBox picRequirement;
        private DSkinPictureBox picSearch;
        private DSkinPictureBox picImport;
        private DSkinListBox lbCheckList;
        private System.Windows.Forms.Label lblNote;

        /// <summary>
        /// 控件初始化
        /// </summary>
        public QBResultBSJC()
        {
            // The helper objects and the dictionary are created before InitializeComponent, so
            // they already exist while the designer code runs.
            checkCount = Strings._50613;
            TableDic = new Dictionary<string, string>();
            formControlShow = new DskinFormControlShow();
            formHelper = new DskinFormHelper();
            InitializeComponent();
        }
        
        /// <summary>
        /// 加载函数
        /// </summary>
        private void QBResultBSJC_Load(object sender, EventArgs e)
        {
            Aspose.Words.License asposeLicense = new Aspose.Words.License();
            // The relative file name is resolved against the process's current directory, not the
            // assembly folder.
            asposeLicense.SetLicense(@"License.lic");
            WJJYGridList.VScrollBar.Width = 10;
            WJJYGridList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(22, 159, 244);
            WJJYGridList.VScrollBar.ScrollBarPressColor = WJJYGridList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(37, 129, 240);
            WJJYGridList.VScrollBar.ArrowNormalColor = Color.FromArgb(22, 159, 244);
            WJJYGridList.VScrollBar.ArrowPressColor = WJJYGridList.VScrollBar.ArrowHoverColor = Color.FromArgb(37, 129, 240);
            // treeViewNode is reused for both the file-check root and the anonymous-bid root.
            DSkinTreeViewNode treeViewNode = null;
            DSkinTreeViewNode tNodes = null;

            if (MiscHelper.VersionInfo.ShowFileCheck)
            {
                getQDXXGridColumn();//初始化清单结构结果

                #region 文件校验加载菜单
                treeViewNode = new DSkinTreeViewNode();
                treeViewNode.Text = MiscHelper.WJJYName;
                treeViewNode.Template = typeof(TViewNodeOpenTemplate);
                // The helper returns the node to add, so the variable is reassigned with the
                // populated root.
                treeViewNode = getTreeViewChildNode(treeViewNode);
                BSJCTreeVeiw.Nodes.Add(treeViewNode);
                treeViewNode.Expand();
                #endregion

                DSkinTreeViewNode BSJCTreeViewRootNode1 = new DSkinTreeViewNode();
                BSJCTreeViewRootNode1.Text = MiscHelper.WJXYName;
                BSJCTreeViewRootNode1.Template = typeof(TViewNodeOpenTemplate);
                // resultFrom 1 gives a dark result node and opens the file-statistics view at
                // once; any other value, including the default 0, gives a light node and loads the
                // data-file check into the right panel.
                if (resultFrom == 1)
                {
                    DSkinTreeViewNode darkNode = new DSkinTreeViewNode();
                    darkNode.Text = "检查结果";
                    darkNode.Tag = 2;
                    darkNode.Template = typeof(BSJCTViewNodePointDarkTemplate);
                    BSJCTreeViewRootNode1.Nodes.Add(darkNode);
                    ShowWJJYResult(EmcLangHelper.Flie, LangHelper.Flie4);//默认显示文件统计
                }
                else
                {
                    DSkinTreeViewNode lightNode = new DSkinTreeViewNode();
                    lightNode.Text = "检查结果";
                    lightNode.Tag = 2;
                    lightNode.Template = typeof(BSJCTViewNodePointLightTemplate);
                    BSJCTreeViewRootNode1.Nodes.Add(lightNode);
                    getTBTZ(EmcLangHelper.DataAndFileCheck);//数据类文件校验：获取投标文件，判断是否为数据类投标文件,修改图标颜色(右侧)
                }
                BSJCTreeVeiw.Nodes.Add(BSJCTreeViewRootNode1);
                BSJCTreeViewRootNode1.Expand();
            }

            #region 暗标判断加载菜单
            if (MiscHelper.VersionInfo.ShowAnBiao)
            {
                tNodes = new DSkinTreeViewNode();
                tNodes.Text = MiscHelper.ABYHName;
                tNodes.Template = typeof(TViewNodeOpenTemplate);
                treeViewNode = tNodes;
                // Like the file-check root, the returned node replaces the one passed in.
                treeViewNode = getAnBiaoTreeViewChildNode(treeViewNode);
                BSJCTreeVeiw.Nodes.Add(treeViewNode);
                treeViewNode.Expand();
                // With file check turned off, the anonymous-bid check starts during load instead
                // of waiting for a click.
                if (!MiscHelper.VersionInfo.ShowFileCheck)
                {
                    DoAnBiaoCheck();
                }
            }
            #endregion

            #region 加载节点事件
            // Runs after all roots are added. Only child nodes get handlers, and only when their
            // root's Text equals one of the fixed strings below, so a root whose display name
            // differs from these strings leaves its children without a click action.
            foreach (DSkinTreeViewNode rootNodes in BSJCTreeVeiw.Nodes)
            {
                foreach (DSkinTreeViewNode childNodes in rootNodes.Nodes)
                {
                    switch (rootNodes.Text)
                    {
                        case "文件校验":
                            if (MiscHelper.VersionInfo.ShowFileCheck)
                            {
                                childNodes.Control.MouseClick += new EventHandler<DuiMouseEventArgs>(this.ChangeWJJYResult);
                            }
                            break;
                        case "公平公正性排查":
                            if (MiscHelper.VersionInfo.ShowFileCheck)
                            {
                                childNodes.Control.MouseClick += new EventHandler<DuiMouseEventArgs>(this.ChangeTBTZResult);
                            }
                            break;
                        case "暗标排查":
                            if (MiscHelper.VersionInfo.ShowAnBiao)
                            {
                                childNodes.Control.MouseClick += new EventHandler<DuiMouseEventArgs>(this.ChangeABYHResult);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// 更换文件格式校验的大结果界面
        /// </summary>
        private void ChangeABYHResult(object sender, DuiMouseEventArgs e)
        {
            // The user must confirm this notice before the anonymous-bid check runs again; Cancel
            // leaves the current results and the note label unchanged.
            string query = "现工具检查要求符合优化策略要求，对之前检查出的其他问题小概率可能会存在一定的误判，请重新进行【文件校验】和【公平公正性】自动检查，以防对算标环节造成影响，可能给您带来不便，敬请谅解。感谢您的选用算标很忙系统软件工具！";
            if (new ConfirmDialogForm(query, "温馨提示", "提示", false).ShowDialog(this) == DialogResult.OK)
            {
                // DoAnBiaoCheck returns once it has started the background thread, or returns
                // early after a message, so the note and the usage record below follow in either
                // case.
                DoAnBiaoCheck();
                lblNote.Visible = true;
                RecordHelper.RecordAnBiao();
            }

        }



        /// <summary>
        /// 更换文件格式校验的大结果界面(右侧)
        /// </summary>
        public void DoAnBiaoCheck()
        {

            try
            {
                string formatPath = AnBiaoHelper.GetAnBiaoFormatPath();
                // A missing format file stops the check before any state changes, so checkCount
                // and the list keep their previous contents.
                if (!File.Exists(formatPath))
                {
                    MessageForm messageForm = new MessageForm(Strings._502, 2);
                    messageForm.ShowDialog(this);
                    return;
                }

                // These resets come before the file-type and folder checks, so an unsupported type
                // or a null folder still leaves an emptied list and the default view.
                checkCount = AnBiaoHelper.GetCheckListCount();
                lbCheckList.Items.Clear();
                SetDefaultView(0);

                // The enum value is compared by its name; any file type other than AnBiao stops
                // here.
                if (!string.Equals(MiscHelper.VersionInfo.FileType.ToString(), "AnBiao"))
                {
                    MessageForm typeMessageForm = new MessageForm("当前文件不支持暗标检查！", 2);
                    typeMessageForm.ShowDialog(this);
                    return;
                }

                // The anonymous-bid folder of the bid; a null result stops here.
                AnBiaoReturnInfo reInfo = AnBiaoHelper.GetAnBiaoFilePath();
                if (reInfo == null)
                {
                    MessageForm infoMessageForm = new MessageForm("未获取到暗标检查信息！", 2);
                    infoMessageForm.ShowDialog(this);
                    return;
                }

                // Reset here, before the thread starts, so CheckFormat always begins counting from
                // zero.
                errorCount = 0;
                //显示右侧返回报错信息
                Thread thread = new System.Threading.Thread(new ThreadStart(CheckFormat));
                thread.IsBackground = true;
                thread.Start();
                // The tab switches right after the thread starts and does not wait for the check
                // to finish.
                formHelper.InitPage(ABYHTabPage, BSJCRightTabCtr.TabPages, BSJCRightTabCtr);
            }
            catch (Exception ex)
            {
                // Only failures on this UI-thread path land here and are logged without a dialog;
                // exceptions inside CheckFormat are handled on its own thread.
                WriteErro(string.Format("文件校验失败{0}{1}{2}", LogNoHelper.GetErrMsg(ex), MethodBase.GetCurrentMethod(), LogNoHelper.GetTraceInfo(ex)));
            }

        }

        /// <summary>
        /// 文件校验(获取返回结果并显示)
        /// </summary>
        public void CheckFormat()
        {

            // The progress text and the formatting call only happen when IsNeedFormat is set.
            // Otherwise the check goes straight to the not-finished view and then to the result
            // list.
            if (IsNeedFormat)
            {
                formControlShow.SetFormatView(lblFinish, lblCheckInfo, "暗标文件格式校验", "正在检查，请稍候...");
                // The formatted file's path replaces the input path, so a second run with
                // IsNeedFormat still set formats the already formatted file.
                tbFilePath = AnBiaoHelper.YHWordFormat(tbFilePath);
            }
            formControlShow.SetFinishLabelContrl(lblFinish, picSearch, lblCheckInfo, lblErrorCount, false, errorCount);
            // The result list is rebuilt before any item is marked, so marks from an earlier run
            // do not carry over.
            InitCheckResult();
            //得到检查结果
            try
            {
                // The folder is read again here rather than passed in from DoAnBiaoCheck. A null
                // result skips the marking step, and the finished view then shows the errorCount as
                // it stands.
                AnBiaoReturnInfo reInfo = AnBiaoHelper.GetAnBiaoFilePath();
                if (reInfo != null)
                {
                    // Every file of the folder is checked. Only entries whose value is
                    // exactly "0" count as failed. Any other value, or a key that is missing,
                    // leaves that item as it is.
                    Dictionary<string, string> dicList = Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetCheckListResult(Directory.GetFiles(reInfo.anBiaoFilePath));
                    foreach (string key in dicList.Keys)
                    {
                        // For example, {"A":"0","B":"1","C":""} marks only A as failed; B and C
                        // stay as InitCheckResult left them.
                        if (dicList[key] == "0")
                        {
                            SetCheckResult(key, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging and the dialog, execution continues, so the finished view below
                // still appears with whatever errorCount has reached.
                WriteErro(string.Format("暗标文件格式校验失败,{0},{1},{2}", LogNoHelper.GetErrMsg(ex), MethodBase.GetCurrentMethod(), LogNoHelper.GetTraceInfo(ex)));
                // This dialog is opened on the UI thread with this control as its owner.
                this.Invoke(new MethodInvoker(delegate
                {
                    MessageForm messageForm = new MessageForm("暗标格式检查失败，请检查系统网络！", 2);
                    messageForm.ShowDialog(this);
                }));
            }
            // Reached on success, on a null folder and after a caught exception alike, so the view
            // always ends in the finished state.
            formControlShow.SetFinishLabelContrl(lblFinish, picSearch, lblCheckInfo, lblErrorCount, true, errorCount);
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        private void WriteErro(string msg)
        {
            // Every error in this control is appended to the shared log files through this one
            // method.
            Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles(msg);
        }
    }
}
