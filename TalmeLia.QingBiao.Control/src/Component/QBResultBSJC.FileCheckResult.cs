/*
 * Fills one check-result control's panels from shared global data and from the user's clicks.
 * getTBTZ fills either the bill-information labels and grid from GlobalQingBiao.gDate.gTbtz_Qdxx,
 * or the bid-feature labels from the first entry of listBidFeature. A click on a result node runs
 * ChangeWJJYResult, which maps the node text to a table name and lets ShowWJJYResult fill a
 * summary grid or show a centred message. picImport_MouseClick exports a communication file to a
 * path the user picks, and SetDefaultView builds the list of check items. Each display path ends
 * by passing a tab page to formHelper.ChangeBackColor with the left border colour of
 * BSJCRightTabCtr.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alvorio.XHSB.Model;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoHelper;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJC : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Chooses one of two panels by tzStr and fills it. Any exception is only logged, so labels
        /// set before the failure keep their new text and the tab colour is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getTBTZ(string tzStr)
        {
            try
            {
                if (!String.IsNullOrEmpty(tzStr) && tzStr == "")
                {
                    XMMCTextLbl.Text = GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc;
                    ZBDLTextLbl.Text = GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl;
                    BDBMTextLbl.Text = GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm;
                    TBDWTextLbl.Text = GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw;
                    TBZJTextLbl.Text = GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj;
                    // An empty project name hides that label pair and moves the grid up to y 25 to
                    // take its space.
                    if (XMMCTextLbl.Text == "")
                    {
                        XMMCTextLbl.Hide();
                        XMMCLbl.Hide();
                        QDXXGridList.Location = new Point(9, 25);
                    }
                    // If any one of these four values is empty, all four pairs are hidden. This
                    // check runs after the one above, so when both apply the grid ends at y 19.
                    if (ZBDLTextLbl.Text == "" || BDBMTextLbl.Text == "" || TBDWTextLbl.Text == "" || TBZJTextLbl.Text == "")
                    {
                        ZBDLTextLbl.Hide();
                        ZBDLLbl.Hide();
                        BDBMTextLbl.Hide();
                        BDBMLbl.Hide();
                        TBDWTextLbl.Hide();
                        TBDWLbl.Hide();
                        TBZJTextLbl.Hide();
                        TBZJLbl.Hide();
                        QDXXGridList.Location = new Point(9, 19);
                    }

                    GridListHelper.SetGridListInfo(QDXXGridList, GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage);
                    // ResizeDSkinControl returns a control that is cast and stored back in the
                    // field, so later code uses the returned grid.
                    QDXXGridList = (DSkin.Controls.DSkinGridList)formHelper.ResizeDSkinControl(QDXXGridList, false);
                    formHelper.ChangeBackColor(QDXXTabPage, BSJCRightTabCtr.Skin.Border.Normal.Left, BSJCRightTabCtr);
                }
                else
                {
                    // Only the first bid feature is shown. An empty list clears every label so
                    // text from an earlier call does not remain.
                    if (GlobalQingBiao.gDate.listBidFeature.Count > 0)
                    {
                        BSBDBMLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanNo;
                        BSBDMCLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanName;
                        BSJQTZMLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress;
                        BSJSDWLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].JianSheDanWei;
                        BSSCSJLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].EndBiaoShuDate;
                        BSTBDWLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].DanWeiName;
                        BSWYBSFLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].CreateGuid;
                        BSXMMCLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].PrjName;
                        BSZBDLLblText.Text = GlobalQingBiao.gDate.listBidFeature[0].DaiLiName;
                    }
                    else
                    {
                        BSBDBMLblText.Text = "";
                        BSBDMCLblText.Text = "";
                        BSJQTZMLblText.Text = "";
                        BSJSDWLblText.Text = "";
                        BSSCSJLblText.Text = "";
                        BSTBDWLblText.Text = "";
                        BSWYBSFLblText.Text = "";
                        BSXMMCLblText.Text = "";
                        BSZBDLLblText.Text = "";
                    }

                    formHelper.ChangeBackColor(BSXXTabPage, BSJCRightTabCtr.Skin.Border.Normal.Left, BSJCRightTabCtr);
                }
            } catch (Exception ex)
            {
                Alvorio.Vue.Common.Logs.ErrLog.writeLog("结果部分解析错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeWJJYResult(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // The clicked part of the node is read as text (the node's label shows the node's text);
            // a part without text is ignored.
            string clickName = ((System.Windows.Forms.Control)e.OriginalSource).Text + "";
            if (String.IsNullOrEmpty(clickName))
            {
                return;
            }
            // The cut is made at a full-width "（" only. A name with an ASCII "(" is kept whole and
            // used as the key.
            int keyLength = 0;
            if (clickName.IndexOf("（") > -1)
            {
                keyLength = clickName.IndexOf("（");
            }
            else
            {
                keyLength = clickName.Length;
            }
            // Only the part before the count is kept as the key, so "A（2项）" looks up "A"; a name
            // without a count is used whole.
            clickName = clickName.Substring(0, keyLength);
            // The trimmed text is the key into TableDic for the table name, and it is also passed
            // on as the display name for the no-data message.
            ShowWJJYResult(TableDic[clickName], clickName);
        }

        /// <summary>
        /// Styles the grid borders, then either shows the message tab for an empty table name or
        /// rebuilds the grid from a summary. tableName must not be null, because its Length is read
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowWJJYResult(string tableName,string mc)
        {
            Color rowColor = Color.FromArgb(169, 187, 239);
            WJJYGridList.InnerDuiControl.Borders.BottomColor = rowColor;
            WJJYGridList.InnerDuiControl.Borders.BottomWidth = 1;
            WJJYGridList.InnerDuiControl.Borders.TopColor = rowColor;

            // An empty table name means there is nothing to list. The centred message on
            // CorrectTabPage is shown instead, and the grid is left as it was.
            if (tableName.Length <= 0)
            {
                SetCorrectLblLocation(mc);
                formHelper.ChangeBackColor(CorrectTabPage, BSJCRightTabCtr.Skin.Border.Normal.Left, BSJCRightTabCtr);
                return;
            }

            // The old columns are cleared first so that repeated clicks do not keep adding
            // columns.
            GridListHelper.ClearGridListData(WJJYGridList.Columns);
            Alvorio.QB.QingBiaoModel.QBItemResult summaryList = new Alvorio.QB.QingBiaoModel.QBItemResult();
            // YQTBModel.GetYQFlg picks which business class builds the summary. Both are given the
            // same arguments, and the result supplies both the columns and the rows.
            if (YQTBModel.GetYQFlg())
            {
                summaryList = PriceResultInfoBLL.SummaryListBLL(tableName, rowColor, WJJYGridList);
            }
            else
            {
                 summaryList = BSPriceResultInfoBLL.SummaryListBLL(tableName, rowColor, WJJYGridList);
            }
            foreach(DSkin.Controls.DSkinGridListColumn gridColum in summaryList.listColumn)
            {
                WJJYGridList.Columns.Add(gridColum);
            }
            WJJYGridList.Sortable = true;
            GridListHelper.SetGridListInfo(WJJYGridList, summaryList.dList);
            WJJYGridList = (DSkin.Controls.DSkinGridList)formHelper.ResizeDSkinControl(WJJYGridList, false);
            formHelper.ChangeBackColor(WJJYTabPage, BSJCRightTabCtr.Skin.Border.Normal.Left, BSJCRightTabCtr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCorrectLblLocation(string lblMsg)
        {
            int offsetX;
            Size size = CorrectTabPage.Size;
            CorrectLbl.Text = lblMsg + "未识别出可互查的信息";
            // Centres the label horizontally using its width after the new text is set. For
            // example, a page width of 400 and a label width of 180 give x = 110. Y is kept, and a
            // label wider than the page gets a negative x.
            offsetX = (size.Width - CorrectLbl.Width) / 2;
            CorrectLbl.Location = new Point(offsetX, CorrectLbl.Location.Y);

        }
        /// <summary>
        /// 导出沟通文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void picImport_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click starts the export.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            string remark = "补水书校核";
            if (String.IsNullOrEmpty(remark))
            {
                new Alvorio.CommonUI.Forms.MessageForm("请至少选择一个检查项", Alvorio.CommonUI.Forms.MessageBoxType.OK);
                return;
            }
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            ImportExcel importExcel = new ImportExcel();
            saveFileDialog.FileName = remark + "-校核沟通文件";
            // With OverwritePrompt set, the user must confirm before an existing file is replaced.
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Title = "导出沟通文件";
            try
            {
                string resultPath;

                // Microsoft.Win32.SaveFileDialog.ShowDialog returns a nullable bool, so comparing
                // with true treats both cancel and null as "do nothing".
                if (saveFileDialog.ShowDialog() == true)
                {
                    resultPath = saveFileDialog.FileName.ToString();
                    if (!string.IsNullOrEmpty(resultPath))
                        importExcel.ImportAll(resultPath, 0);

                }
            }
            catch (Exception ex)
            {
                // A failure during the dialog or the export shows a message box and writes the
                // message and stack trace to the error log.
                new Alvorio.CommonUI.Forms.MessageForm("导出沟通文件失败", Alvorio.CommonUI.Forms.MessageBoxType.OK);
                Alvorio.Vue.Common.Logs.ErrLog.writeLog("导出沟通文件失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultView(int state)
        {
            // The scrollbar has no arrows and a transparent track. The thumb is black at alpha 50,
            // 100 and 120 for the normal, hover and pressed states.
            lbCheckList.InnerScrollBar.ShowArrow = false;
            lbCheckList.InnerScrollBar.BackColor = Color.Transparent;
            lbCheckList.InnerScrollBar.Fillet = true;
            lbCheckList.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(50, 0, 0, 0);
            lbCheckList.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(100, 0, 0, 0);
            lbCheckList.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(120, 0, 0, 0);
            Dictionary<string, string> checkList = Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetCheckList();
            Dictionary<string, string> checkListRequirement = Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetCheckListRequirement();
            bool isDefault = true;
            
            // Adds one CheckPoint per checklist entry, in the dictionary's enumeration order. Each
            // item shows the value as its name and the key as its tag, and every item gets the
            // full requirement dictionary.
            foreach (KeyValuePair<string, string> kvp in checkList)
            {
                DraleVik.AnBiaoOptimization.CheckControl.CheckPoint item = new DraleVik.AnBiaoOptimization.CheckControl.CheckPoint(checkListRequirement);
                item.CheckName = kvp.Value;
                item.CheckTag = kvp.Key;
                item.Dock = DockStyle.Top;
                item.isDrawPanelBackColor = isDefault;
                item.Init();
                lbCheckList.Items.Add(item);
                // Toggling the flag makes the first, third and following odd items draw the panel
                // background, so rows alternate.
                isDefault = !isDefault;
            }


        }
    }
}
