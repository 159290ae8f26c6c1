/*
 * Updates the result icons of the CheckPoint items in lbCheckList and keeps a running problem
 * count that is shown in two labels. Both public methods can be called from any thread: a call off
 * the UI thread waits for the list's handle and then re-runs itself on the UI thread through
 * Invoke. SetCheckResult reads and increments the errorCount and checkCount fields, which the two
 * labels display.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using DraleVik.AnBiaoOptimization.CheckControl;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJC : DSkin.Controls.DSkinUserControl
    {
        #region 实例化对象

        private delegate void SetCheckResultDelegate(string checkName, bool isFit = false);
        /// <summary>
        /// 根据输入信息显示结果
        /// </summary>
        /// <param name="checkName"></param>
        /// <param name="isFit"></param>
        public void SetCheckResult(string checkName, bool isFit = false)
        {
            // The empty catch swallows every exception, including one from Invoke or a null
            // picResult.Tag, so a failed update leaves the items unchanged without any signal.
            try
            {
                if (this.lbCheckList.InvokeRequired)
                {
                    // Spins without sleeping until the list has a window handle, because Invoke
                    // cannot marshal before one exists; it gives up if the control is being or has
                    // been disposed.
                    while (!this.lbCheckList.IsHandleCreated)
                    {
                        if (this.IsDisposed || this.Disposing)
                            return;
                    }
                    SetCheckResultDelegate setCheckResultHandle = SetCheckResult;
                    object[] paras = { checkName, isFit };
                    // Invoke is synchronous, so the caller blocks until this same method has run
                    // on the UI thread, where InvokeRequired is false and the else branch runs.
                    this.Invoke(setCheckResultHandle, paras);
                }
                else
                {
                    foreach (CheckPoint cp in this.lbCheckList.Items)
                    {
                        string results = Convert.ToString(cp.Tag);
                        if (results != null)
                        {
                            // Substring match on the item's check key (its Tag), so one checkName
                            // can mark several items whose key contains it.
                            if (results.Contains(checkName))
                            {
                                // A fitting result sets image 2 and never touches the problem
                                // count.
                                if (isFit == true)
                                {
                                    cp.SetImage(2);
                                }
                                else
                                {
                                    cp.SetImage(1);
                                    // The problem count and summary change only while picResult's tag
                                    // is still the unmarked "OK" after the item has been set to 1.
                                    if (cp.picResult.Tag.Equals("OK"))
                                    {
                                        this.errorCount++;//不符合的条数加一
                                        // With checkCount 10 and errorCount going from 2 to 3,
                                        // this shows "检查 10 ，发现 3 个问题。".
                                        this.lblCheckInfo.Text = "检查 " + this.checkCount + " ，发现 " + this.errorCount + " 个问题。";
                                        this.lblCount.Text = "检查 " + this.checkCount + " 项";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private delegate void InitCheckResultDelegate();
        /// <summary>
        /// 初始化检查项结果图片，指示图例
        /// </summary>
        public void InitCheckResult()
        {
            try
            {
                // Uses the same handle wait and synchronous Invoke as SetCheckResult.
                if (this.lbCheckList.InvokeRequired)
                {
                    while (!this.lbCheckList.IsHandleCreated)
                    {
                        if (this.IsDisposed || this.Disposing)
                            return;
                    }
                    InitCheckResultDelegate initCheckResultHandle = InitCheckResult;
                    object[] paras = { };
                    this.Invoke(initCheckResultHandle, paras);
                }
                else
                {
                    foreach (CheckPoint cp in this.lbCheckList.Items)
                    {
                        // Items without a Tag are skipped, so they keep whatever image they had.
                        if (cp.Tag != null)
                        {
                            // Only items whose picResult tag is the unmarked "OK" are set to 2; all
                            // other items keep their result.
                            if (cp.picResult.Tag.Equals("OK"))
                            {
                                cp.SetImage(2);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then always
        /// lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)//清除资源
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
