/*
 * Updates WinForms and DSkin controls from whichever thread calls it. Each public method checks
 * InvokeRequired on its first control argument. If the caller is not on that control's UI thread,
 * the method wraps itself in the matching delegate and calls Invoke, which runs the same method
 * synchronously on the UI thread. There InvokeRequired is false, and the body changes text,
 * images, visibility or layout. The class has no fields, so all state lives in the controls the
 * caller passes in, such as the Tag flag that SetCheckResult reads. Most bodies end with
 * Application.DoEvents so the change paints before the caller continues.
 */
using DSkin;
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.Properties;
using System;
using System.Windows.Forms;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// Holds no state of its own, so one instance can serve several forms and threads; every method
    /// works only on its arguments.
    /// </summary>
    public class DskinFormControlShow
    {
        #region 检测结果委托动态控制Skin控件显示内容与状态
        /// <summary>
        /// 检测情况回调委托
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="errorCount"></param>
        public delegate void CheckResult(Label lbl, Label lblCheckInfo, int errorCount, bool status);
        /// <summary>
        /// Only lbl is tested for null and for InvokeRequired, so lblCheckInfo must be non-null and
        /// owned by the same UI thread. A status of true means the check passed and only swaps the
        /// image.
        /// </summary>
        public void SetCheckResult(Label lbl, Label lblCheckInfo, int errorCount, bool status = false)
        {
            if (lbl == null)
                return;

            if (lbl.InvokeRequired)
            {//不同线程操作控件 即页面显示
                CheckResult checkResult = new CheckResult(SetCheckResult);
                // Invoke blocks the calling thread until the UI thread has finished the re-entrant
                // call, so the worker never runs ahead of what is displayed.
                lbl.Invoke(checkResult, lbl, lblCheckInfo, errorCount, status);
            }
            else
            {
                if (!status)
                {
                    lbl.Image = Resources.error;
                    // Tag works as a one-way flag and must be set before a failure is reported.
                    // The first failure on a "green" label turns it "red" and writes the count,
                    // and later failures only set the error image. For example, failures with
                    // errorCount 3 then 5 leave the text showing 3. A passing call never resets
                    // Tag, so the label stays "red".
                    if (lbl.Tag.Equals("green"))
                    {
                        lbl.Tag = "red";
                        lblCheckInfo.Text = "当前检测结果[" + errorCount.ToString() + "]个异常";
                    }
                }
                else
                    lbl.Image = Resources.normal;
                // DoEvents pumps pending window messages so the repaint shows even while the UI
                // thread is inside a long operation; other queued event handlers can also run at
                // this point.
                Application.DoEvents();
            }
        }
        #endregion
        #region 动态控制完成Label控件显示内容与状态
        public delegate void FinishLabelContrl(Label lblFinish, DSkinPictureBox picSearch, Label lblCheckInfo, Label lblErrorCount, bool status, int errCnt);
        /// <summary>
        /// Only lblFinish is null-checked and used for the thread test. The other controls must
        /// exist on the same thread whenever status is true.
        /// </summary>
        public void SetFinishLabelContrl(Label lblFinish,DSkinPictureBox picSearch, Label lblCheckInfo, Label lblErrorCount, bool status, int errCnt)
        {
            if (lblFinish != null)
            {
                if (lblFinish.InvokeRequired)
                {//不同线程操作控件 即页面显示
                    FinishLabelContrl finishLabel = new FinishLabelContrl(SetFinishLabelContrl);
                    lblFinish.Invoke(finishLabel, lblFinish, picSearch, lblCheckInfo, lblErrorCount, status, errCnt);
                }
                else
                {
                    // A status of false writes only lblFinish and leaves the picture, info and
                    // count labels as they were.
                    if (!status)
                    {
                        lblFinish.Text = "无异常";
                    }
                    else 
                    {
                        lblFinish.Text = "检测到异常";
                        // With status true, the count picks the icon. An errCnt of 4 shows the
                        // warning image and puts "4" in lblErrorCount, while an errCnt of 0 shows
                        // the finish image and leaves lblErrorCount unchanged.
                        if (errCnt > 0)
                        {
                            picSearch.Image = Resources.warning;
                            lblCheckInfo.Text = "当前检测结果存在异常";
                            lblErrorCount.Text = errCnt.ToString();
                        }
                        else
                        {
                            picSearch.Image = Resources.finish;
                            lblCheckInfo.Text = "无异常";
                        }
                    }
                    Application.DoEvents();
                }
            }
        }
        #endregion
        #region 动态控制Label文本内容控件显示
        public delegate void LabelContrl(Label lblFinish, Label lblCheckInfo, string lblFinishText, string lblCheckInfoText);
        /// <summary>
        /// Writes both texts in one UI-thread pass; lblCheckInfo is not null-checked, so it must be
        /// supplied whenever lblFinish is.
        /// </summary>
        public void SetFormatView(Label lblFinish, Label lblCheckInfo,string lblFinishText,string lblCheckInfoText)
        {
            if (lblFinish != null)
            {
                if (lblFinish.InvokeRequired)
                {//不同线程操作控件 即页面显示
                    LabelContrl labelContrl = new LabelContrl(SetFormatView);
                    lblFinish.Invoke(labelContrl, lblFinish,lblCheckInfo, lblFinishText, lblCheckInfoText);
                }
                else
                {
                    lblFinish.Text = lblFinishText;
                    lblCheckInfo.Text = lblCheckInfoText;
                    Application.DoEvents();
                }
            }
        }
        #endregion
        #region 动态控制Form显示与隐藏
        public delegate void FormContrl(DSkinForm showFrom, int controlType);
        public void SetFormShow(DSkinForm showFrom, int controlType)
        {
            if (showFrom != null)
            {
                if (showFrom.InvokeRequired)
                {//不同线程操作控件 即页面显示
                    FormContrl formContrl = new FormContrl(SetFormShow);
                    // Invoke runs the same method again on the form's own thread, where the hide
                    // or show happens.
                    showFrom.Invoke(formContrl, showFrom, controlType);
                }
                else
                {
                    // Only the value 1 hides the form; 0, 2 or any other value shows it.
                    if (controlType == 1)
                        showFrom.Hide();
                    else
                        showFrom.Show();
                    Application.DoEvents();
                }
            }
        }
        #endregion
        #region 动态控制ProgressBar进度条
        public delegate void ProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo);
        /// <summary>
        /// Only bar is null-checked and used for the thread test, so msgLb and percentLb must be
        /// non-null and on the same thread.
        /// </summary>
        public void SetProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo)
        {
            if (bar == null)
                return;

            if (bar.InvokeRequired)
            {//不同线程操作控件 即页面显示
                ProgressBar progressDel = new ProgressBar(SetProgressBar);
                bar.Invoke(progressDel, bar, msgLb, percentLb, progressValue, progressInfo);
            }
            else
            {
                // The same integer feeds the bar and the percent label: 45 sets Value to 45 and
                // the text to "45%". The label reads as a true percentage only when the bar's
                // range is 0 to 100.
                bar.Value = progressValue;
                msgLb.Text = progressInfo;
                percentLb.Text = progressValue.ToString() + "%";
                Application.DoEvents();
            }
        }
        #endregion
        #region 动态设置获取软件状态、公共部分的代码委托Dskin控件
        public delegate void SetLockInfoCallBack(DSkinLabel lblLockInfo, DSkinToolTip dSkinToolTip1, string dwName, string sN);

        /// <summary>
        /// 动态设置获取软件状态委托回调
        /// </summary>
        /// <param name="lblLockInfo"></param>
        /// <param name="dSkinToolTip1"></param>
        /// <param name="dwName"></param>
        /// <param name="sN"></param>
        public void SetLockInfo(DSkinLabel lblLockInfo, DSkinToolTip dSkinToolTip1, string dwName, string sN)
        {
            if (lblLockInfo == null)
                return;

            if (lblLockInfo.InvokeRequired)
            {//不同线程操作控件 即页面显示
                SetLockInfoCallBack setLockInfo = new SetLockInfoCallBack(SetLockInfo);
                lblLockInfo.Invoke(setLockInfo, lblLockInfo, dSkinToolTip1, dwName, sN);
            }
            else
            {
                // The text is written before the visibility decision, so a hidden label still
                // holds the composed text. The label shows, with a tooltip carrying the same text,
                // only when both dwName and sN are non-empty. An empty dwName hides it whatever sN
                // holds, and an empty sN hides it too.
                lblLockInfo.Text = "单位：" + dwName + "，锁号：" + sN;
                if (string.IsNullOrEmpty(dwName))
                {
                    lblLockInfo.Visible = false;
                }
                else if (!string.IsNullOrEmpty(sN))
                {
                    lblLockInfo.Visible = true;

                    dSkinToolTip1.SetToolTip(lblLockInfo, lblLockInfo.Text);
                }
                else if (string.IsNullOrEmpty(sN))
                {
                    lblLockInfo.Visible = false;
                }
            }
        }

        /// <summary>
        /// 动态弹出消息框委托回调
        /// </summary>
        /// <param name="baseForm"></param>
        /// <param name="text"></param>
        private delegate void SetMessageFormCallBack(DSkinForm baseForm, string text);

        /// <summary>
        /// 动态弹出消息框
        /// </summary>
        /// <param name="text"></param>
        public void SetMessageForm(DSkinForm baseForm, string msg)
        {
            if (baseForm == null)
                return;

            // When called from a worker, Invoke waits for the modal dialog below, so the worker
            // stays blocked until the user closes it.
            if (baseForm.InvokeRequired)
            {//不同线程操作控件 即页面显示
                SetMessageFormCallBack setMessageForm = new SetMessageFormCallBack(SetMessageForm);
                baseForm.Invoke(setMessageForm, baseForm, msg);
            }
            else
            {
                // ShowDialog with baseForm as owner keeps the message modal over that form; no
                // DoEvents follows because ShowDialog runs its own message loop until the dialog
                // closes.
                MessageForm messageForm = new MessageForm(msg, 2);

                messageForm.ShowDialog(baseForm);
            }
        }
        #endregion

        public delegate void UpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "");
        /// <summary>
        /// Six status codes each pick one layout of the update panel, and lastVersion is used only
        /// by status 3. pboxFinished is the only control that is null-checked and the one that
        /// decides the thread.
        /// </summary>
        public void SetUpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "")
        {
            if (pboxFinished == null)
                return;

            if (pboxFinished.InvokeRequired)
            {//不同线程操作控件 即页面显示
                UpdateForm updateForm = new UpdateForm(SetUpdateForm);
                pboxFinished.Invoke(updateForm, pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, status, lastVersion);
            }
            else
            {
                // Every call first hides all optional controls and re-enables btnNoBG, so each
                // status starts from the same blank state and does not inherit visibility or a
                // disabled button from the previous call. lblShow is never hidden and keeps its
                // last text until a case overwrites it.
                pboxFinished.Visible = false;
                pboxDowning.Visible = false;
                pboxNew.Visible = false;
                btnNoBG.Visible = false;
                btnBG.Visible = false;
                pbarDown.Visible = false;
                lblPercent.Visible = false;
                lblUpdatePic.Visible = false;
                btnNoBG.Enabled = true;

                // A status outside 1 to 6 matches no case, which leaves only lblShow visible with
                // its earlier text and position.
                switch (status)
                {
                    case 1:
                        pboxFinished.Visible = true;
                        // Locations are absolute client coordinates in pixels, so any designer
                        // placement of these controls is overridden once a status is applied.
                        pboxFinished.Location = new System.Drawing.Point(211, 185);

                        lblShow.Text = "当前已是最新版本";
                        lblShow.Location = new System.Drawing.Point(253, 186);

                        btnBG.Visible = true;
                        btnBG.Text = "确定";
                        btnBG.Location = new System.Drawing.Point(285, 235);
                        break;
                    case 2:
                        pboxDowning.Visible = true;
                        pboxDowning.Location = new System.Drawing.Point(211, 185);

                        lblShow.Text = "正在下载最新版本";
                        lblShow.Location = new System.Drawing.Point(253, 186);

                        pbarDown.Visible = true;
                        // Entering the downloading layout restarts the bar at 0 each time this
                        // status is applied.
                        pbarDown.Value = 0;
                        lblPercent.Visible = true;
                        lblPercent.Location = new System.Drawing.Point(406, 187);

                        btnNoBG.Visible = false;
                        btnNoBG.Text = "取消";
                        btnNoBG.Location = new System.Drawing.Point(285, 235);
                        break;
                    case 3:
                        pboxNew.Visible = true;
                        pboxNew.Location = new System.Drawing.Point(211, 185);

                        lblShow.Text = "可更新到最新版本：" + lastVersion;
                        lblShow.Location = new System.Drawing.Point(253, 186);

                        btnNoBG.Visible = false;
                        btnNoBG.Text = "取消升级";
                        // Status 3 disables btnNoBG; the reset at the top re-enables it on the
                        // next call, whatever its status.
                        btnNoBG.Enabled = false;
                        btnNoBG.Location = new System.Drawing.Point(221, 239);

                        btnBG.Visible = true;
                        btnBG.Text = "立即下载";
                        btnBG.Location = new System.Drawing.Point(282, 261);
                        break;
                    case 4:
                        lblUpdatePic.Visible = true;
                        lblUpdatePic.Location = new System.Drawing.Point(252, 232);

                        lblShow.Text = "最新版本升级失败";
                        lblShow.Location = new System.Drawing.Point(286, 232);
                        break;
                    case 5:
                        lblUpdatePic.Visible = true;
                        lblUpdatePic.Location = new System.Drawing.Point(211, 185);

                        lblShow.Text = "最新版本已更新完成";
                        lblShow.Location = new System.Drawing.Point(238, 186);

                        btnNoBG.Visible = false;
                        btnNoBG.Text = "取消";
                        btnNoBG.Location = new System.Drawing.Point(221, 239);

                        btnBG.Visible = true;
                        btnBG.Text = "去掉更新";
                        btnBG.Location = new System.Drawing.Point(359, 239);
                        break;
                    case 6:
                        pboxFinished.Visible = true;
                        // Status 6 reuses the finished picture but shifts it and the text left, to
                        // 178 and 218 instead of 211 and 253, which leaves room for the longer
                        // message.
                        pboxFinished.Location = new System.Drawing.Point(178, 185);

                        lblShow.Text = "升级包更新失败，升级到最新版本操作失败";
                        lblShow.Location = new System.Drawing.Point(218, 186);

                        btnBG.Visible = true;
                        btnBG.Text = "重新升级";
                        btnBG.Location = new System.Drawing.Point(285, 235);
                        break;
                }
                Application.DoEvents();
            }
        }
    }
}
