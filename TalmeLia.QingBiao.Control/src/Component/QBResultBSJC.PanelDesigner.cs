/*
 * Lays out a tree tab on the left and five tabs on the right, with layout suspended until the end.
 */
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TalmeLia.QingBiao.Control.Component
{
    /// <summary>
    /// 报价结构检测控件：设计器部分（左侧结果树，右侧文件校验、校验结果、清单信息、标书信息、暗标排查各页）
    /// </summary>
    public partial class QBResultBSJC : DSkin.Controls.DSkinUserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BSJCLeftTabCtr = new DSkin.Controls.DSkinTabControl();
            this.BSJCLeftTabPage = new DSkin.Controls.DSkinTabPage();
            this.BSJCTreeVeiw = new DSkin.Controls.DSkinTreeView();
            this.BSJCRightTabCtr = new DSkin.Controls.DSkinTabControl();
            this.WJJYTabPage = new DSkin.Controls.DSkinTabPage();
            this.WJJYGridList = new DSkin.Controls.DSkinGridList();
            this.WJXYGradientBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.CorrectTabPage = new DSkin.Controls.DSkinTabPage();
            this.BSJCRightPBox = new DSkin.Controls.DSkinPictureBox();
            this.CorrectLbl = new DSkin.Controls.DSkinLabel();
            this.QDXXTabPage = new DSkin.Controls.DSkinTabPage();
            this.XMMCLbl = new DSkin.Controls.DSkinLabel();
            this.XMMCTextLbl = new DSkin.Controls.DSkinLabel();
            this.ZBDLLbl = new DSkin.Controls.DSkinLabel();
            this.ZBDLTextLbl = new DSkin.Controls.DSkinLabel();
            this.BDBMLbl = new DSkin.Controls.DSkinLabel();
            this.BDBMTextLbl = new DSkin.Controls.DSkinLabel();
            this.TBDWLbl = new DSkin.Controls.DSkinLabel();
            this.TBDWTextLbl = new DSkin.Controls.DSkinLabel();
            this.TBZJLbl = new DSkin.Controls.DSkinLabel();
            this.TBZJTextLbl = new DSkin.Controls.DSkinLabel();
            this.QDXXGridList = new DSkin.Controls.DSkinGridList();
            this.BSXXTabPage = new DSkin.Controls.DSkinTabPage();
            this.BSXMMCLbl = new DSkin.Controls.DSkinLabel();
            this.BSXMMCLblText = new DSkin.Controls.DSkinLabel();
            this.BSBDBMLbl = new DSkin.Controls.DSkinLabel();
            this.BSBDBMLblText = new DSkin.Controls.DSkinLabel();
            this.BSBDMCLbl = new DSkin.Controls.DSkinLabel();
            this.BSBDMCLblText = new DSkin.Controls.DSkinLabel();
            this.BSJSDWLbl = new DSkin.Controls.DSkinLabel();
            this.BSJSDWLblText = new DSkin.Controls.DSkinLabel();
            this.BSZBDLLbl = new DSkin.Controls.DSkinLabel();
            this.BSZBDLLblText = new DSkin.Controls.DSkinLabel();
            this.BSTBDWLbl = new DSkin.Controls.DSkinLabel();
            this.BSTBDWLblText = new DSkin.Controls.DSkinLabel();
            this.BSSCSJLbl = new DSkin.Controls.DSkinLabel();
            this.BSSCSJLblText = new DSkin.Controls.DSkinLabel();
            this.BSJQTZMLbl = new DSkin.Controls.DSkinLabel();
            this.BSJQTZMLblText = new DSkin.Controls.DSkinLabel();
            this.BSWYBSFLbl = new DSkin.Controls.DSkinLabel();
            this.BSWYBSFLblText = new DSkin.Controls.DSkinLabel();
            this.ABYHTabPage = new DSkin.Controls.DSkinTabPage();
            this.panTopBase = new DSkin.Controls.DSkinPanel();
            this.picSearch = new DSkin.Controls.DSkinPictureBox();
            this.lblFinish = new System.Windows.Forms.Label();
            this.lblCheckInfo = new System.Windows.Forms.Label();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.panMiddleBase = new DSkin.Controls.DSkinPanel();
            this.lblCount = new System.Windows.Forms.Label();
            this.picRequirement = new DSkin.Controls.DSkinPictureBox();
            this.lblRequirement = new DSkin.Controls.DSkinLabel();
            this.picImport = new DSkin.Controls.DSkinPictureBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lbCheckList = new DSkin.Controls.DSkinListBox();
            this.BSJCLeftTabCtr.SuspendLayout();
            this.BSJCLeftTabPage.SuspendLayout();
            this.BSJCRightTabCtr.SuspendLayout();
            this.WJJYTabPage.SuspendLayout();
            this.CorrectTabPage.SuspendLayout();
            this.QDXXTabPage.SuspendLayout();
            this.BSXXTabPage.SuspendLayout();
            this.ABYHTabPage.SuspendLayout();
            this.panTopBase.SuspendLayout();
            this.panMiddleBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // BSJCLeftTabCtr
            // 
            this.BSJCLeftTabCtr.Controls.Add(this.BSJCLeftTabPage);
            this.BSJCLeftTabCtr.Location = new System.Drawing.Point(0, 0);
            this.BSJCLeftTabCtr.Name = "BSJCLeftTabCtr";
            this.BSJCLeftTabCtr.Size = new System.Drawing.Size(260, 626);
            this.BSJCLeftTabCtr.TabIndex = 0;
            // 
            // BSJCLeftTabPage
            // 
            this.BSJCLeftTabPage.BackColor = System.Drawing.Color.White;
            this.BSJCLeftTabPage.Controls.Add(this.BSJCTreeVeiw);
            this.BSJCLeftTabPage.Name = "BSJCLeftTabPage";
            this.BSJCLeftTabPage.Text = "检查项";
            // 
            // BSJCTreeVeiw
            // 
            this.BSJCTreeVeiw.BackColor = System.Drawing.Color.White;
            this.BSJCTreeVeiw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BSJCTreeVeiw.Name = "BSJCTreeVeiw";
            this.BSJCTreeVeiw.TabIndex = 0;
            // 
            // BSJCRightTabCtr
            // 
            this.BSJCRightTabCtr.Controls.Add(this.WJJYTabPage);
            this.BSJCRightTabCtr.Controls.Add(this.CorrectTabPage);
            this.BSJCRightTabCtr.Controls.Add(this.QDXXTabPage);
            this.BSJCRightTabCtr.Controls.Add(this.BSXXTabPage);
            this.BSJCRightTabCtr.Controls.Add(this.ABYHTabPage);
            this.BSJCRightTabCtr.Location = new System.Drawing.Point(266, 0);
            this.BSJCRightTabCtr.Name = "BSJCRightTabCtr";
            this.BSJCRightTabCtr.Size = new System.Drawing.Size(920, 626);
            this.BSJCRightTabCtr.TabIndex = 1;
            // 
            // WJJYTabPage
            // 
            this.WJJYTabPage.BackColor = System.Drawing.Color.White;
            this.WJJYTabPage.Controls.Add(this.WJJYGridList);
            this.WJJYTabPage.Name = "WJJYTabPage";
            this.WJJYTabPage.Text = "文件校验";
            // 
            // WJJYGridList
            // 
            this.WJJYGridList.BackgroundColor = System.Drawing.Color.White;
            this.WJJYGridList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WJJYGridList.Name = "WJJYGridList";
            this.WJJYGridList.TabIndex = 0;
            // 
            // CorrectTabPage
            // 
            this.CorrectTabPage.BackColor = System.Drawing.Color.White;
            this.CorrectTabPage.Controls.Add(this.BSJCRightPBox);
            this.CorrectTabPage.Controls.Add(this.CorrectLbl);
            this.CorrectTabPage.Name = "CorrectTabPage";
            this.CorrectTabPage.Text = "校验结果";
            // 
            // BSJCRightPBox
            // 
            this.BSJCRightPBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.BSJCRight;
            this.BSJCRightPBox.Location = new System.Drawing.Point(440, 200);
            this.BSJCRightPBox.Name = "BSJCRightPBox";
            this.BSJCRightPBox.Size = new System.Drawing.Size(20, 20);
            this.BSJCRightPBox.TabIndex = 0;
            // 
            // CorrectLbl
            // 
            this.CorrectLbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.CorrectLbl.Location = new System.Drawing.Point(360, 240);
            this.CorrectLbl.Name = "CorrectLbl";
            this.CorrectLbl.TabIndex = 1;
            // 
            // QDXXTabPage
            // 
            this.QDXXTabPage.BackColor = System.Drawing.Color.White;
            this.QDXXTabPage.Controls.Add(this.XMMCLbl);
            this.QDXXTabPage.Controls.Add(this.XMMCTextLbl);
            this.QDXXTabPage.Controls.Add(this.ZBDLLbl);
            this.QDXXTabPage.Controls.Add(this.ZBDLTextLbl);
            this.QDXXTabPage.Controls.Add(this.BDBMLbl);
            this.QDXXTabPage.Controls.Add(this.BDBMTextLbl);
            this.QDXXTabPage.Controls.Add(this.TBDWLbl);
            this.QDXXTabPage.Controls.Add(this.TBDWTextLbl);
            this.QDXXTabPage.Controls.Add(this.TBZJLbl);
            this.QDXXTabPage.Controls.Add(this.TBZJTextLbl);
            this.QDXXTabPage.Controls.Add(this.QDXXGridList);
            this.QDXXTabPage.Name = "QDXXTabPage";
            this.QDXXTabPage.Text = "清单信息";
            // 
            // XMMCLbl
            // 
            this.XMMCLbl.Location = new System.Drawing.Point(9, 8);
            this.XMMCLbl.Name = "XMMCLbl";
            this.XMMCLbl.Text = "项目名称：";
            // 
            // XMMCTextLbl
            // 
            this.XMMCTextLbl.Location = new System.Drawing.Point(100, 8);
            this.XMMCTextLbl.Name = "XMMCTextLbl";
            // 
            // ZBDLLbl
            // 
            this.ZBDLLbl.Location = new System.Drawing.Point(9, 33);
            this.ZBDLLbl.Name = "ZBDLLbl";
            this.ZBDLLbl.Text = "招标代理：";
            // 
            // ZBDLTextLbl
            // 
            this.ZBDLTextLbl.Location = new System.Drawing.Point(100, 33);
            this.ZBDLTextLbl.Name = "ZBDLTextLbl";
            // 
            // BDBMLbl
            // 
            this.BDBMLbl.Location = new System.Drawing.Point(450, 33);
            this.BDBMLbl.Name = "BDBMLbl";
            this.BDBMLbl.Text = "标段编码：";
            // 
            // BDBMTextLbl
            // 
            this.BDBMTextLbl.Location = new System.Drawing.Point(541, 33);
            this.BDBMTextLbl.Name = "BDBMTextLbl";
            // 
            // TBDWLbl
            // 
            this.TBDWLbl.Location = new System.Drawing.Point(9, 58);
            this.TBDWLbl.Name = "TBDWLbl";
            this.TBDWLbl.Text = "投标单位：";
            // 
            // TBDWTextLbl
            // 
            this.TBDWTextLbl.Location = new System.Drawing.Point(100, 58);
            this.TBDWTextLbl.Name = "TBDWTextLbl";
            // 
            // TBZJLbl
            // 
            this.TBZJLbl.Location = new System.Drawing.Point(450, 58);
            this.TBZJLbl.Name = "TBZJLbl";
            this.TBZJLbl.Text = "投标总价：";
            // 
            // TBZJTextLbl
            // 
            this.TBZJTextLbl.Location = new System.Drawing.Point(541, 58);
            this.TBZJTextLbl.Name = "TBZJTextLbl";
            // 
            // QDXXGridList
            // 
            this.QDXXGridList.BackgroundColor = System.Drawing.Color.White;
            this.QDXXGridList.Location = new System.Drawing.Point(9, 85);
            this.QDXXGridList.Name = "QDXXGridList";
            this.QDXXGridList.Size = new System.Drawing.Size(890, 500);
            this.QDXXGridList.TabIndex = 0;
            // 
            // BSXXTabPage
            // 
            this.BSXXTabPage.BackColor = System.Drawing.Color.White;
            this.BSXXTabPage.Controls.Add(this.BSXMMCLbl);
            this.BSXXTabPage.Controls.Add(this.BSXMMCLblText);
            this.BSXXTabPage.Controls.Add(this.BSBDBMLbl);
            this.BSXXTabPage.Controls.Add(this.BSBDBMLblText);
            this.BSXXTabPage.Controls.Add(this.BSBDMCLbl);
            this.BSXXTabPage.Controls.Add(this.BSBDMCLblText);
            this.BSXXTabPage.Controls.Add(this.BSJSDWLbl);
            this.BSXXTabPage.Controls.Add(this.BSJSDWLblText);
            this.BSXXTabPage.Controls.Add(this.BSZBDLLbl);
            this.BSXXTabPage.Controls.Add(this.BSZBDLLblText);
            this.BSXXTabPage.Controls.Add(this.BSTBDWLbl);
            this.BSXXTabPage.Controls.Add(this.BSTBDWLblText);
            this.BSXXTabPage.Controls.Add(this.BSSCSJLbl);
            this.BSXXTabPage.Controls.Add(this.BSSCSJLblText);
            this.BSXXTabPage.Controls.Add(this.BSJQTZMLbl);
            this.BSXXTabPage.Controls.Add(this.BSJQTZMLblText);
            this.BSXXTabPage.Controls.Add(this.BSWYBSFLbl);
            this.BSXXTabPage.Controls.Add(this.BSWYBSFLblText);
            this.BSXXTabPage.Name = "BSXXTabPage";
            this.BSXXTabPage.Text = "标书信息";
            // 
            // BSXMMCLbl
            // 
            this.BSXMMCLbl.Location = new System.Drawing.Point(20, 20);
            this.BSXMMCLbl.Name = "BSXMMCLbl";
            this.BSXMMCLbl.Text = "项目名称：";
            // 
            // BSXMMCLblText
            // 
            this.BSXMMCLblText.Location = new System.Drawing.Point(130, 20);
            this.BSXMMCLblText.Name = "BSXMMCLblText";
            // 
            // BSBDBMLbl
            // 
            this.BSBDBMLbl.Location = new System.Drawing.Point(20, 55);
            this.BSBDBMLbl.Name = "BSBDBMLbl";
            this.BSBDBMLbl.Text = "标段编号：";
            // 
            // BSBDBMLblText
            // 
            this.BSBDBMLblText.Location = new System.Drawing.Point(130, 55);
            this.BSBDBMLblText.Name = "BSBDBMLblText";
            // 
            // BSBDMCLbl
            // 
            this.BSBDMCLbl.Location = new System.Drawing.Point(20, 90);
            this.BSBDMCLbl.Name = "BSBDMCLbl";
            this.BSBDMCLbl.Text = "标段名称：";
            // 
            // BSBDMCLblText
            // 
            this.BSBDMCLblText.Location = new System.Drawing.Point(130, 90);
            this.BSBDMCLblText.Name = "BSBDMCLblText";
            // 
            // BSJSDWLbl
            // 
            this.BSJSDWLbl.Location = new System.Drawing.Point(20, 125);
            this.BSJSDWLbl.Name = "BSJSDWLbl";
            this.BSJSDWLbl.Text = "建设单位：";
            // 
            // BSJSDWLblText
            // 
            this.BSJSDWLblText.Location = new System.Drawing.Point(130, 125);
            this.BSJSDWLblText.Name = "BSJSDWLblText";
            // 
            // BSZBDLLbl
            // 
            this.BSZBDLLbl.Location = new System.Drawing.Point(20, 160);
            this.BSZBDLLbl.Name = "BSZBDLLbl";
            this.BSZBDLLbl.Text = "招标代理：";
            // 
            // BSZBDLLblText
            // 
            this.BSZBDLLblText.Location = new System.Drawing.Point(130, 160);
            this.BSZBDLLblText.Name = "BSZBDLLblText";
            // 
            // BSTBDWLbl
            // 
            this.BSTBDWLbl.Location = new System.Drawing.Point(20, 195);
            this.BSTBDWLbl.Name = "BSTBDWLbl";
            this.BSTBDWLbl.Text = "投标单位：";
            // 
            // BSTBDWLblText
            // 
            this.BSTBDWLblText.Location = new System.Drawing.Point(130, 195);
            this.BSTBDWLblText.Name = "BSTBDWLblText";
            // 
            // BSSCSJLbl
            // 
            this.BSSCSJLbl.Location = new System.Drawing.Point(20, 230);
            this.BSSCSJLbl.Name = "BSSCSJLbl";
            this.BSSCSJLbl.Text = "生成时间：";
            // 
            // BSSCSJLblText
            // 
            this.BSSCSJLblText.Location = new System.Drawing.Point(130, 230);
            this.BSSCSJLblText.Name = "BSSCSJLblText";
            // 
            // BSJQTZMLbl
            // 
            this.BSJQTZMLbl.Location = new System.Drawing.Point(20, 265);
            this.BSJQTZMLbl.Name = "BSJQTZMLbl";
            this.BSJQTZMLbl.Text = "机器特征码：";
            // 
            // BSJQTZMLblText
            // 
            this.BSJQTZMLblText.Location = new System.Drawing.Point(130, 265);
            this.BSJQTZMLblText.Name = "BSJQTZMLblText";
            // 
            // BSWYBSFLbl
            // 
            this.BSWYBSFLbl.Location = new System.Drawing.Point(20, 300);
            this.BSWYBSFLbl.Name = "BSWYBSFLbl";
            this.BSWYBSFLbl.Text = "唯一标识符：";
            // 
            // BSWYBSFLblText
            // 
            this.BSWYBSFLblText.Location = new System.Drawing.Point(130, 300);
            this.BSWYBSFLblText.Name = "BSWYBSFLblText";
            // 
            // ABYHTabPage
            // 
            this.ABYHTabPage.BackColor = System.Drawing.Color.White;
            this.ABYHTabPage.Controls.Add(this.lbCheckList);
            this.ABYHTabPage.Controls.Add(this.panMiddleBase);
            this.ABYHTabPage.Controls.Add(this.panTopBase);
            this.ABYHTabPage.Name = "ABYHTabPage";
            this.ABYHTabPage.Text = "暗标排查";
            // 
            // panTopBase
            // 
            this.panTopBase.Controls.Add(this.picSearch);
            this.panTopBase.Controls.Add(this.lblFinish);
            this.panTopBase.Controls.Add(this.lblCheckInfo);
            this.panTopBase.Controls.Add(this.lblErrorCount);
            this.panTopBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTopBase.Name = "panTopBase";
            this.panTopBase.Size = new System.Drawing.Size(912, 70);
            // 
            // picSearch
            // 
            this.picSearch.Location = new System.Drawing.Point(20, 15);
            this.picSearch.Name = "picSearch";
            this.picSearch.Size = new System.Drawing.Size(40, 40);
            this.picSearch.TabIndex = 0;
            // 
            // lblFinish
            // 
            this.lblFinish.AutoSize = true;
            this.lblFinish.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFinish.Location = new System.Drawing.Point(70, 12);
            this.lblFinish.Name = "lblFinish";
            // 
            // lblCheckInfo
            // 
            this.lblCheckInfo.AutoSize = true;
            this.lblCheckInfo.Location = new System.Drawing.Point(70, 40);
            this.lblCheckInfo.Name = "lblCheckInfo";
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.AutoSize = true;
            this.lblErrorCount.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblErrorCount.ForeColor = System.Drawing.Color.FromArgb(240, 47, 102);
            this.lblErrorCount.Location = new System.Drawing.Point(820, 18);
            this.lblErrorCount.Name = "lblErrorCount";
            // 
            // panMiddleBase
            // 
            this.panMiddleBase.Controls.Add(this.lblCount);
            this.panMiddleBase.Controls.Add(this.picRequirement);
            this.panMiddleBase.Controls.Add(this.lblRequirement);
            this.panMiddleBase.Controls.Add(this.picImport);
            this.panMiddleBase.Controls.Add(this.lblNote);
            this.panMiddleBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMiddleBase.Name = "panMiddleBase";
            this.panMiddleBase.Size = new System.Drawing.Size(912, 40);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(20, 12);
            this.lblCount.Name = "lblCount";
            // 
            // picRequirement
            // 
            this.picRequirement.Location = new System.Drawing.Point(620, 12);
            this.picRequirement.Name = "picRequirement";
            this.picRequirement.Size = new System.Drawing.Size(16, 16);
            this.picRequirement.TabIndex = 0;
            // 
            // lblRequirement
            // 
            this.lblRequirement.Location = new System.Drawing.Point(640, 12);
            this.lblRequirement.Name = "lblRequirement";
            this.lblRequirement.Text = "核查要求";
            // 
            // picImport
            // 
            this.picImport.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.imgImport;
            this.picImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picImport.Location = new System.Drawing.Point(760, 4);
            this.picImport.Name = "picImport";
            this.picImport.Size = new System.Drawing.Size(128, 32);
            this.picImport.TabIndex = 1;
            this.picImport.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picImport_MouseClick);
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.ForeColor = System.Drawing.Color.FromArgb(240, 47, 102);
            this.lblNote.Location = new System.Drawing.Point(160, 12);
            this.lblNote.Name = "lblNote";
            this.lblNote.Text = "请重新进行【文件校验】和【公平公正性】自动检查";
            this.lblNote.Visible = false;
            // 
            // lbCheckList
            // 
            this.lbCheckList.BackColor = System.Drawing.Color.White;
            this.lbCheckList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCheckList.Name = "lbCheckList";
            this.lbCheckList.TabIndex = 2;
            // 
            // QBResultBSJC
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.BSJCRightTabCtr);
            this.Controls.Add(this.BSJCLeftTabCtr);
            this.Name = "QBResultBSJC";
            this.Size = new System.Drawing.Size(1186, 626);
            this.Load += new System.EventHandler(this.QBResultBSJC_Load);
            this.BSJCLeftTabCtr.ResumeLayout(false);
            this.BSJCLeftTabPage.ResumeLayout(false);
            this.BSJCRightTabCtr.ResumeLayout(false);
            this.WJJYTabPage.ResumeLayout(false);
            this.CorrectTabPage.ResumeLayout(false);
            this.QDXXTabPage.ResumeLayout(false);
            this.BSXXTabPage.ResumeLayout(false);
            this.ABYHTabPage.ResumeLayout(false);
            this.panTopBase.ResumeLayout(false);
            this.panTopBase.PerformLayout();
            this.panMiddleBase.ResumeLayout(false);
            this.panMiddleBase.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
