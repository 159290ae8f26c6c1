/*
 * Shows a borderless result dialog whose body holds a result panel picked by the opening page's
 * type. The constructor stores the page type and result source and builds the panel; Load then
 * hands the source to the panel and places it in the body. Only the 标书检查 type gets content, so any
 * other type leaves the body empty.
 */
using DSkin.Forms;
using TalmeLia.QingBiao.Control.Component;
using Alvorio.QB.QingBiaoCommon;
using System;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.App
{
    public partial class QingBiaoResult : DSkinForm
    {
        public MyEnum.FromPage _pageType;
        public DSkinForm _baseForm;
        /// <summary>
        /// Defaults to 1 through the second constructor; the parameterless one leaves it 0.
        /// </summary>
        public int _bajcResultFrom;

        QBResultBSJC qbResultBSJC;

        public QingBiaoResult()
        {
            InitializeComponent();
            qbResultBSJC = new QBResultBSJC() { Dock = DockStyle.Fill };
        }
        public QingBiaoResult(MyEnum.FromPage pageType, DSkinForm baseForm, int bajcResultFrom = 1)
        {
            _pageType = pageType;
            _baseForm = baseForm;
            InitializeComponent();
            qbResultBSJC = new QBResultBSJC() { Dock = DockStyle.Fill };
            _bajcResultFrom = bajcResultFrom;
        }

        private void QingBiaoResult_Load(object sender, EventArgs e)
        {
            // Copied on Load, so a value set any time before the form loads still reaches the
            // panel.
            qbResultBSJC.resultFrom = _bajcResultFrom;
            InitStyle(_pageType);

        }


        private void InitStyle(MyEnum.FromPage pageType)
        {
            // Clearing first keeps repeated calls from stacking a second panel in the body.
            QBResultUnderPel.Controls.Clear();
            switch (pageType)
            {
                case MyEnum.FromPage.标书检查:
                    QBResultUnderPel.Controls.Add(qbResultBSJC);
                    break;

                default:
                    break;
            }
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Close();
            }
        }
    }
}
