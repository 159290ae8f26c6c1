/*
 * Reads licence data from a Sense5 lock and shows it in this form's title area, and lays out that
 * title area. Calls that touch controls use InvokeRequired and Invoke, so they can be made from
 * any thread and rerun on the form's UI thread. ReadLockInfo reads the unit name and the lock
 * number, then passes them to SetLockInfo, which decides whether the licence label is shown.
 * ReReadKeyNo, ReadDWName and ReadValidate report results in entity objects rather than throwing.
 * On failure they set a valid flag to false, store a message and log the same error code.
 * ReLocationControls places the title-bar controls from right to left and switches layout on the
 * primary screen's resolution.
 */
using System.Drawing;
using System.Windows.Forms;
using Alvorio.QB.ZLGLSenDog5;
using DraleVik.Forms.Ecology;
using DSkin.Controls;
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic;
using Alvorio.QB.ZLGLEntity;
using System.Runtime.CompilerServices;
using DraleVik.Forms.QingbiaoPingBiao;


namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Off the UI thread, this wraps itself in a SetLockInfoCallBack and invokes it with the
        /// same arguments. The second pass then runs on the label's thread and takes the else
        /// branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLockInfo(string dwName, string sN)
        {
            if (lblLockInfo.InvokeRequired)
            {
                SetLockInfoCallBack d = new SetLockInfoCallBack(SetLockInfo);
                Invoke(d, new object[] { dwName, sN });
            }
            else
            {
                lblLockInfo.Text = "单位名称:" + dwName + "     序列号:" + sN;
                // The label is shown only when both arguments are non-empty. Its text is still
                // overwritten first, so a call with an empty dwName hides the label but leaves the
                // new text in place.
                bool isOk = !string.IsNullOrEmpty(dwName) && !string.IsNullOrEmpty(sN);
                if (isOk)
                {
                    lblLockInfo.Visible = true;
                    // The tooltip repeats the full text, so it can be read even if the label is
                    // clipped.
                    dSkinToolTip1.SetToolTip(lblLockInfo, lblLockInfo.Text);
                }
                else
                {
                    lblLockInfo.Visible = false;
                }
            }
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMessageForm(string msg)
        {
            // Invoke is synchronous, so a background caller waits until the UI thread has created
            // and shown the message form.
            if (InvokeRequired)
            {
                SetMessageFormCallBack d = new SetMessageFormCallBack(SetMessageForm);
                Invoke(d, new object[] { msg });
            }
            else
            {
                // The form is owned by this window through Show(this) and is not shown modally, so
                // this method returns without waiting for it to close.
                new MessageForm(msg, 2).Show(this);
            }
        }

        #region 公共方法

        /// <summary>
        /// 读取加密锁信息并显示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadLockInfo()
        {
            string dwName = "";
            // Zero means success. Any other code is logged and the method returns before touching
            // the label, so the label keeps whatever state it had.
            uint dwRet = Sense5.GetDWName(ref dwName);
            if (dwRet != 0)
            {
                ClassLogger.LogToFile("读单位名称信息失败，错误编码" + dwRet.ToString());
                return;
            }

            string comanyName = "";
            string sN = "";
            uint ret = Sense5.GetNum(ref comanyName, ref sN);
            if (ret != 0)
            {
                ClassLogger.LogToFile("读取加密锁序列号失败，错误编码" + ret.ToString());
                return;
            }

            // The label receives the unit name and the company name returned by GetNum.
            SetLockInfo(dwName, comanyName);
        }

        /// <summary>
        /// 重置窗体右上角按钮的位置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReLocationControls()
        {
            //最小化、最大化、关闭
            lblClose.Location = new Point(this.Width - 15 - lblClose.Width, 10);
            // Each control sits 10 px left of the one before it. For example, with a form 1000
            // wide and 20-wide labels, lblClose lands at X 965, lblMax at 935 and lblMin at 905.
            lblMax.Location = new Point(lblClose.Location.X - lblMax.Width - 10, 10);
            lblMin.Location = new Point(lblMax.Location.X - lblMin.Width - 10, 10);
            //当前窗口类型icon
            lblTip.Location = new Point(lblMin.Location.X - lblTip.Width - 10, 10);
            //授权信息
            lblLockInfo.Location = new Point(lblTip.Location.X - lblLockInfo.Width - 10, 12);
            // panelTip follows lblTip horizontally with a 3 px offset and keeps its current Y.
            panelTip.Location = new Point(lblTip.Location.X - 3, panelTip.Location.Y);
            //标题横线
            lblTitleSplit.Width = this.Width;
            // The resolution comes from the primary screen, not the screen the form is on.
            Size newSize = Screen.PrimaryScreen.Bounds.Size;
            int w = newSize.Width;
            int h = newSize.Height;

            // Both dimensions must reach the threshold. For example, 1366 by 700 takes the else
            // branch.
            if (w >= 1366 && h >= 768)
            {
                //标题中间部位
                panelTopMiddle.Location = new Point((panelTop.Width - panelTopMiddle.Width) / 2, (panelTop.Height - panelTopMiddle.Height) / 2 + panelTitle.Height / 2);
                //文件夹详细
                panelDownMiddle.Location = new Point((panelDown.Width - panelDownMiddle.Width) / 2, (panelDown.Height - panelDownMiddle.Height) / 2);
            }
            else
            {
                // On smaller screens the two middle panels are stretched to fill their parents,
                // and their thin coloured scrollbars handle any overflow.
                panelTopMiddle.VScrollBar.Width = 10;
                panelTopMiddle.VScrollBar.BackColor = Color.FromArgb(22, 159, 244);
                panelTopMiddle.VScrollBar.ThumbNormalColor = panelTopMiddle.VScrollBar.ThumbHoverColor = Color.FromArgb(37, 129, 240);
                panelTopMiddle.VScrollBar.ArrowBackColor = Color.FromArgb(22, 159, 244);
                panelTopMiddle.VScrollBar.ArrowNormalColor = panelTopMiddle.VScrollBar.ArrowHoverColor = Color.FromArgb(37, 129, 240);

                panelTopMiddle.HScrollBar.Width = 10;
                panelTopMiddle.HScrollBar.BackColor = Color.FromArgb(22, 159, 244);
                panelTopMiddle.HScrollBar.ThumbNormalColor = panelTopMiddle.HScrollBar.ThumbHoverColor = Color.FromArgb(37, 129, 240);
                panelTopMiddle.HScrollBar.ArrowBackColor = Color.FromArgb(22, 159, 244);
                panelTopMiddle.HScrollBar.ArrowNormalColor = panelTopMiddle.HScrollBar.ArrowHoverColor = Color.FromArgb(37, 129, 240);

                panelDownMiddle.VScrollBar.Width = 10;
                panelDownMiddle.VScrollBar.BackColor = Color.FromArgb(22, 159, 244);
                panelDownMiddle.VScrollBar.ThumbNormalColor = panelDownMiddle.VScrollBar.ThumbHoverColor = Color.FromArgb(37, 129, 240);
                panelDownMiddle.VScrollBar.ArrowBackColor = Color.FromArgb(22, 159, 244);
                panelDownMiddle.VScrollBar.ArrowNormalColor = panelDownMiddle.VScrollBar.ArrowHoverColor = Color.FromArgb(37, 129, 240);

                panelDownMiddle.HScrollBar.Width = 10;
                panelDownMiddle.HScrollBar.BackColor = Color.FromArgb(22, 159, 244);
                panelDownMiddle.HScrollBar.ThumbNormalColor = panelDownMiddle.HScrollBar.ThumbHoverColor = Color.FromArgb(37, 129, 240);
                panelDownMiddle.HScrollBar.ArrowBackColor = Color.FromArgb(22, 159, 244);
                panelDownMiddle.HScrollBar.ArrowNormalColor = panelDownMiddle.HScrollBar.ArrowHoverColor = Color.FromArgb(37, 129, 240);

                //标题中间部位
                panelTopMiddle.Width = panelTop.Width;
                // The title panel's height is subtracted so the stretched top panel does not
                // extend under it.
                panelTopMiddle.Height = panelTop.Height - panelTitle.Height;
                //文件夹详细
                panelDownMiddle.Width = panelDown.Width;
                panelDownMiddle.Height = panelDown.Height;
            }
        }

        /// <summary>
        /// 读取加密锁序列号信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyNoEntity ReadKeyNo()
        {
            // A single GetNum call fills the entity. On success it carries the company name and
            // number. On failure it carries only the flag and a message that matches the log line.
            KeyNoEntity entity = new KeyNoEntity();
            string comanyName = "";
            string sN = "";
            uint ret = Sense5.GetNum(ref comanyName, ref sN);
            if (ret == 0)
            {
                entity.SetIsValid(true);
                entity.SetComName(comanyName);
                entity.SetNumber(sN);
            }
            else
            {//读加密锁序列号失败
                entity.SetIsValid(false);
                entity.SetValidMsg("读取加密锁序列号失败，错误编码" + ret.ToString());
                ClassLogger.LogToFile("读取加密锁序列号失败，错误编码" + ret.ToString());
            }

            return entity;
        }

        /// <summary>
        /// 读取单位名称
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyDWEntity ReadDWName()
        {
            KeyDWEntity entity = new KeyDWEntity();

            string comanyName = "";
            // On failure the method returns early, so DeptName is set only when the read succeeds.
            uint ret = Sense5.GetDWName(ref comanyName);
            if (ret == 0)
            {
                entity.SetIsDwValid(true);
            }
            else
            {//读单位名称信息失败

                entity.SetIsDwValid(false);
                entity.SetValidMsg("读单位名称信息失败，错误编码" + ret);
                ClassLogger.LogToFile("读单位名称信息失败，错误编码" + ret);
                return entity;
            }
            entity.SetDeptName(comanyName);

            return entity;
        }

        /// <summary>
        /// 读取授权信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private KeyValidateEntity ReadValidate(uint type)
        {
            // Validation has two stages for the same type. IsVipOk must return zero before
            // IsVipDateOk is tried, and the first nonzero code ends the check.
            KeyValidateEntity entity = new KeyValidateEntity();
            uint ret = Sense5.IsVipOk(type);
            if (ret != 0)
            {
                entity.SetIsValidateNo(false);
                entity.SetValidateMsg("读授权信息失败，错误编码" + ret.ToString());
                ClassLogger.LogToFile("读授权信息失败，错误编码" + ret.ToString());
                return entity;
            }

            string lastDate = "";
            string comanyName = "";
            string timeOutMsg = "";
            // On success this call fills lastDate and comanyName, which are copied into the
            // entity. timeOutMsg is used only in the failure message.
            ret = Sense5.IsVipDateOk(type, ref lastDate, ref comanyName, ref timeOutMsg);
            if (ret == 0)
            {
                entity.SetIsValidateNo(true);
                entity.SetLastDate(lastDate);//EndTime
                entity.SetDwName(comanyName);
            }
            else
            {
                entity.SetIsValidateNo(false);
                // The error code and timeOutMsg are joined with a comma. The logged text is read
                // back from the entity, so the log always matches the stored message.
                entity.SetValidateMsg("读授权信息失败，错误编码" + ret.ToString() + "，" + timeOutMsg);
                ClassLogger.LogToFile(entity.GetValidateMsg());
            }

            return entity;
        }


        #endregion
    }
}
