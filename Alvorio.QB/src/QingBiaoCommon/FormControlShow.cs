/*
 * Moves UI updates for an update-check window from worker threads onto the thread that owns the
 * DSkin form and its controls. Each public method follows the same pattern. If the control it
 * checks reports InvokeRequired, the method wraps itself in a matching delegate and calls Invoke,
 * which runs it again on the owning thread, where the real work happens. Invoke blocks the caller
 * until that work is done, so updates sent by one worker are applied in order. Each method that
 * changes controls then calls Application.DoEvents so the change is painted at once.
 */
using DSkin.Controls;
using DSkin.Forms;
using System.Drawing;
using System.Windows.Forms;
namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 将线程中方法都的都启用线程方法进行操作
    /// </summary>
    public class FormControlShow
    {
        /// <summary>
        /// Its signature matches SetFormShow, so the method can pass itself to Invoke.
        /// </summary>
        public delegate void FormContrl(DSkinForm showFrom, int controlType);
        /// <summary>
        /// 检查更新显示对象
        /// </summary>
        /// <param name="showFrom">对象</param>
        /// <param name="controlType">1:隐藏,其他:显示</param>
        public void SetFormShow(DSkinForm showFrom, int controlType)
        {
            // A null form is ignored instead of being marshalled.
            if (showFrom == null)
                return;
            if (showFrom.InvokeRequired)//不在原线程上
            {
                //直接调用控件不安全，使用控件的Invoke方法统一处理
                FormContrl c = new FormContrl(SetFormShow);
                // The delegate re-enters SetFormShow on the form's own thread, where
                // InvokeRequired is false and the switch runs.
                showFrom.Invoke(c, new object[] { showFrom, controlType });
            }
            else
            {
                // Only 1 hides the form; any other value, including 0 or a negative number, shows
                // it.
                switch (controlType)
                {
                    case 1:
                        showFrom.Hide();
                        break;
                    default:
                        showFrom.Show();
                        break;
                }
                // Handles pending messages so the Hide or Show is painted without waiting for the
                // current handler to return.
                Application.DoEvents();
            }
        }

        public delegate void LabelContrl(Label lblFinish, Label lblCheckInfo, string lblFinishText, string lblCheckInfoText);
        /// <summary>
        /// 格式化view显示
        /// </summary>
        /// <param name="lblFinish"></param>
        /// <param name="lblCheckInfo"></param>
        /// <param name="lblFinishText"></param>
        /// <param name="lblCheckInfoText"></param>
        public void SetFormatView(System.Windows.Forms.Label lblFinish, System.Windows.Forms.Label lblCheckInfo,string lblFinishText, string lblCheckInfoText)
        {
            // Only lblFinish is null-checked and used to test the thread. lblCheckInfo is written
            // without a check, so callers are expected to pass both labels from the same form.
            if (lblFinish == null)
                return;
            if (lblFinish.InvokeRequired)//不在原线程上
            {
                LabelContrl c = new LabelContrl(SetFormatView);
                // The argument array must follow the delegate's parameter order, because Invoke
                // maps the values by position.
                lblFinish.Invoke(c, new object[] { lblFinish, lblCheckInfo, lblFinishText, lblCheckInfoText });
            }
            else
            {
                lblFinish.Text = lblFinishText;
                lblCheckInfo.Text = lblCheckInfoText;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Carries all five arguments so the Invoke call can replay SetProgressBar with the same
        /// values on the UI thread.
        /// </summary>
        public delegate void ProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb,int progressValue, string progressInfo);
        /// <summary>
        /// 设置当前正在下载版本的进度情况
        /// </summary>
        /// <param name="bar"></param>
        /// <param name="msgLb"></param>
        /// <param name="percentLb"></param>
        /// <param name="progressValue"></param>
        /// <param name="progressInfo"></param>
        public void SetProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb,int progressValue, string progressInfo)
        {
            if (bar == null)
                return;
            if (bar.InvokeRequired)//不在原线程上
            {
                //直接调用控件不安全，使用控件的Invoke方法统一处理
                ProgressBar c = new ProgressBar(SetProgressBar);
                // Blocks the downloading thread until the bar and both labels have been updated.
                bar.Invoke(c, new object[] { bar, msgLb, percentLb, progressValue, progressInfo });
                
            }
            else
            {
                bar.Value = progressValue;
                msgLb.Text = progressInfo;
                // The percent label shows the raw value with a % suffix, so 45 becomes "45%".
                // progressValue is therefore expected to be a percentage, not a byte count.
                percentLb.Text = progressValue.ToString() + "%";
                Application.DoEvents();
            }
        }



        #region 更新显示对象
        /// <summary>
        /// Mirrors SetUpdateForm, including the optional lastVersion, so the delegate can point
        /// back at it. The object array passed to Invoke must list all eleven arguments in this
        /// order.
        /// </summary>
        public delegate void UpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, System.Windows.Forms.Label lblUpdatePic, int status, string lastVersion = "");
        /// <summary>
        /// 检查更新显示对象
        /// </summary>
        /// <param name="pboxFinished">完成背景图</param>
        /// <param name="pboxDowning">下载中背景图</param>
        /// <param name="pboxNew">最新版本背景图</param>
        /// <param name="btnNoBG">【下次再说】</param>
        /// <param name="btnBG">【立即更新】</param>
        /// <param name="pbarDown">下载进度条</param>
        /// <param name="lblPercent">下载百分比</param>
        /// <param name="lblShow">显示信息</param>
        /// <param name="lblUpdatePic">更新图</param>
        /// <param name="status">更新状态值(1:最新版本,2:下载中,3:有新版本,4:检查错误,5:确认更新,6:完成)</param>
        public void SetUpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, System.Windows.Forms.Label lblUpdatePic, int status, string lastVersion = "")
        {
            // pboxFinished alone decides both the null case and the thread test. The other
            // controls are assumed to live on the same form.
            if (pboxFinished == null)
                return;
            if (pboxFinished.InvokeRequired)//不在原线程上
            {
                //直接调用控件不安全，使用控件的Invoke方法统一处理
                UpdateForm c = new UpdateForm(SetUpdateForm);
                pboxFinished.Invoke(c, new object[] { pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, status, lastVersion });
                // Without this return, the worker thread would fall through and touch the controls
                // directly after the marshalled call finishes.
                return;
            }

            // Everything is hidden first, so each status starts from a blank layout and shows only
            // its own pieces. lblShow is never hidden; each case gives it new text and a new
            // position.
            pboxFinished.Visible = false;
            pboxDowning.Visible = false;
            pboxNew.Visible = false;
            btnNoBG.Visible = false;
            btnBG.Visible = false;
            pbarDown.Visible = false;
            lblPercent.Visible = false;
            lblUpdatePic.Visible = false;
            // Re-enables the secondary button on every call, because status 3 disables it and a
            // later status would otherwise inherit that.
            btnNoBG.Enabled = true;

            // A status outside 1 to 6 falls to default. That leaves every control hidden above and
            // keeps lblShow's previous text and position.
            switch (status)
            {
                case 1://最新版本
                    pboxFinished.Visible = true;
                    //更改相应位置
                    pboxFinished.Location = new Point(211, 185);
                    lblShow.Text = "当前已经是最新版本！";
                    lblShow.Location = new Point(253, 186);
                    btnBG.Visible = true;
                    btnBG.Text = "关闭";
                    btnBG.Location = new Point(285, 235);
                    break;
                case 2://下载中
                    pboxDowning.Visible = true;
                    //更改相应位置
                    pboxDowning.Location = new Point(211, 185);
                    lblShow.Text = "";
                    lblShow.Location = new Point(253, 186);
                    pbarDown.Visible = true;
                    // The bar restarts at 0 so a new download does not show the last run's value;
                    // SetProgressBar moves it from there.
                    pbarDown.Value = 0;
                    lblPercent.Visible = true;
                    lblPercent.Location = new Point(406, 187);
                    btnNoBG.Visible = false;
                    btnNoBG.Text = "进入版本";
                    btnNoBG.Location = new Point(285, 235);
                    break;
                case 3://有新版本
                    pboxNew.Visible = true;
                    //更改相应位置
                    pboxNew.Location = new Point(211, 185);
                    // lastVersion is appended as is, so "2.1" gives 发现新版本2.1. With the default
                    // empty string, only the prefix is shown.
                    lblShow.Text = "发现新版本" + lastVersion;
                    lblShow.Location = new Point(253, 186);
                    btnNoBG.Visible = false;
                    btnNoBG.Text = "下次再说";
                    btnNoBG.Enabled = false;
                    btnNoBG.Location = new Point(221, 239);
                    btnBG.Visible = true;
                    btnBG.Text = "立即更新";
                    btnBG.Location = new Point(359, 239);
                    break;
                case 4://检查错误
                    // The error layout shows only the picture label and the message, placed lower
                    // at y 232, and offers no button.
                    lblUpdatePic.Visible = true;
                    lblUpdatePic.Location = new Point(252, 232);
                    lblShow.Text = "检查更新版本失败！";
                    lblShow.Location = new Point(286, 232);
                    break;
                case 5://确认更新
                    lblUpdatePic.Visible = true;
                    //更改相应位置
                    lblUpdatePic.Location = new Point(211, 185);
                    // Status 5 shows the same two buttons as status 3, but with a picture label
                    // instead of pboxNew and without disabling btnNoBG.
                    lblShow.Text = "确认更新版本？";
                    lblShow.Location = new Point(238, 186);
                    btnNoBG.Visible = false;
                    btnNoBG.Text = "下次再说";
                    btnNoBG.Location = new Point(221, 239);
                    btnBG.Visible = true;
                    btnBG.Text = "立即更新";
                    btnBG.Location = new Point(359, 239);
                    break;
                case 6://完成更新
                    pboxFinished.Visible = true;
                    //更改相应位置
                    pboxFinished.Location = new Point(178, 185);
                    lblShow.Text = "已经成功更新到最新版本！";
                    lblShow.Location = new Point(218, 186);
                    btnBG.Visible = true;
                    btnBG.Text = "关闭";
                    btnBG.Location = new Point(285, 235);
                    break;
                default:
                    break;
            }

            // Runs only on the owning thread, after the layout for the chosen status is complete.
            Application.DoEvents();
        }
        #endregion


    }
}
