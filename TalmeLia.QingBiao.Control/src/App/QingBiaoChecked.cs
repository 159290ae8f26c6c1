/*
 * Shows the outcome of a bid-file check and the related 加密狗编号 and 机器码 rows. The four-argument
 * constructor stores the result type, error count, file path and parent form, then hands the
 * designer's label rows to a QingBiaoCheckFormHelper. On Load, the result type picks the icon,
 * colour and message. If GlobalQingBiao.gPro.IsEcoCheck is set, the helper fills the label rows.
 * The buttons open QingBiaoResult dialogs owned by the parent form, copy the row data through the
 * helper, or reset global state and close.
 */
using System;
using System.Windows.Forms;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoFormHelper;
using static Alvorio.QB.QingBiaoCommon.MyEnum;

namespace TalmeLia.QingBiao.Control.App
{
    /// <summary>
    /// 清标检查
    /// </summary>
    public partial class QingBiaoChecked : DSkinForm
    {
        /// <summary>
        /// Load handles only 1 and 2; any other value, including the default 0, keeps the
        /// designer's icon-less "检查完毕" text.
        /// </summary>
        private int _msgType;//1:检查没问题，2：检查有问题
        private int _errCnt;//错误数量
        private string _tbFilePath;//投标文件
        private DSkinForm _baseForm;//父窗口
        /// <summary>
        /// Only the four-argument constructor creates this helper, and both Load (when IsEcoCheck
        /// is set) and the copy button use it.
        /// </summary>
        private QingBiaoCheckFormHelper qbCheckFomrHelper;
        /// <summary>
        /// 清标检查
        /// </summary>
        public QingBiaoChecked()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 清标检查
        /// </summary>
        public QingBiaoChecked(int msgType,int errCnt,string tbFilePath,DSkinForm baseForm)
        {
            _msgType = msgType;
            _errCnt = errCnt;
            _tbFilePath = tbFilePath;
            _baseForm = baseForm;
            // Must run before the helper is built, because the label fields stay null until
            // InitializeComponent creates them.
            InitializeComponent();
            qbCheckFomrHelper = new QingBiaoCheckFormHelper(QBJMSNOLbl,QBJMSNOLblText1,
                QBJMSNOLblText2,QBJMSNOLblText3,QBJMSNOLblText4,QBJMSNOLblText5
                ,QBMACLbl,QBMACLblText1,QBMACLblText2,QBMACLblText3,QBMACLblText4,QBMACLblText5
                );
        }

        private void QingBiaoChecked_Load(object sender, EventArgs e)
        {
            if (this._msgType == 1)//检查无问题
            {
                QBCheckedPic.Image = TalmeLia.QingBiao.Control.Properties.Resources.success;
                QBCheckedMsg.ForeColor = System.Drawing.Color.FromArgb(61, 146, 245);
                QBCheckedMsg.Text = "检查完毕，未发现问题！";
            }
            else if (this._msgType == 2)//检查有问题
            {
                QBCheckedPic.Image = TalmeLia.QingBiao.Control.Properties.Resources.warn;
                QBCheckedMsg.ForeColor = System.Drawing.Color.FromArgb(240, 47, 102);
                // The count shown is the caller's count plus the global one; for example, 3 passed
                // in and GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt of 2 gives "共发现5项问题".
                _errCnt += GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt;
                QBCheckedMsg.Text = "共发现" + _errCnt + "项问题，请确认是否仍然出具公司证明文件？";
            }

            if (GlobalQingBiao.gPro.IsEcoCheck)
            {
                GetDZBSTZInfo();//获取电子标书投资信息
            }
        }

        /// <summary>
        /// 获取电子标书投资信息
        /// </summary>
        private void GetDZBSTZInfo()
        {
            qbCheckFomrHelper.BindDZBSTZInfo();
        }

        /// <summary>
        /// 清标检查详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchDetailBtnPBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                string hintMsg = "您需要回到初始化审核页面才可以检查详情，确认返回？";
                // The return prompt appears only when IsTecCheck is set and IsEcoCheck is not;
                // every other flag combination opens the detail view directly.
                if (GlobalQingBiao.gPro.IsTecCheck && !GlobalQingBiao.gPro.IsEcoCheck)
                {
                    ConfirmDialogForm confirmForm = new ConfirmDialogForm(hintMsg, "提示消息", "请确认", false);
                    if (confirmForm.ShowDialog(this) == DialogResult.OK)
                    {
                        QingBiaoResult qingBiaoUserTbInfo = new QingBiaoResult(FromPage.标书检查, _baseForm, 1);
                        // The result dialog is owned by the parent form rather than by this
                        // window, and is opened in mode 1.
                        qingBiaoUserTbInfo.ShowDialog(_baseForm);
                    }
                }
                else
                {
                    QingBiaoResult qingBiaoUserTbInfo = new QingBiaoResult(FromPage.标书检查, _baseForm, 1);
                    qingBiaoUserTbInfo.ShowDialog(_baseForm);
                }
            }
        }

        /// <summary>
        /// 关闭检查页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The window hides its system buttons, so this label is its own close control;
                // InitQB runs first, only on this path.
                GlobalQingBiao.InitQB();
                Close();
            }
        }

        /// <summary>
        /// 查看清标详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QBCheckedDetail_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Same dialog and owner as the detail button above, but opened in mode 2.
                QingBiaoResult qingBiaoUserTbInfo = new QingBiaoResult(FromPage.标书检查, _baseForm,2);
                qingBiaoUserTbInfo.ShowDialog(_baseForm);
            }
        }

        /// <summary>
        /// 复制清标信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QBCheckedCopy_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The second MessageForm argument chooses the style, 1 for success and 2 for
                // failure; neither message box is given an owner.
                if (qbCheckFomrHelper.CopyDZBSTZInfo())
                {
                    new MessageForm("复制数据成功！", 1).ShowDialog();

                }
                else
                {
                    new MessageForm("复制数据失败！", 2).ShowDialog();
                }
            }
        }
    }
}
