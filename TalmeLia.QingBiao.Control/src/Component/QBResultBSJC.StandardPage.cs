/*
 * Shows the inspection result view: eight CheckPoint tiles, a tab control of result grids, and an
 * image button that imports an .xlsx file. The constructor builds the tiles and publishes five
 * grids and all eight tiles through static arrays, so the handlers reach them through those
 * arrays; each new instance replaces both arrays. Import clears the five grids and then hands the
 * file to ImportExcel. A confirmed right click on the tabs fills columns 5 to 7 of the grid picked
 * by the selected tab index from a comma list that QingBiaoCommonHelper.GetOtherCodeInfo returns.
 */
using DSkin.Controls;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using AlvorioSplitZBFile.Component.ZBSplit.SplitModel.WordZjcsgxbg;
using AlvorioSplitZBFile.Component.ZBSplit.SplitModel.WordZjcsgxbg.Model;
using DraleVik.AnBiaoOptimization.CheckControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TalmeLia.QingBiao.Common;
using Alvorio.QB.QingBiao.Common;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.QB.QingBiao.Component.QBZT.UiModel;
using Alvorio.CommonUI;
using Alvorio.KF11b.Bizlogic;

namespace TalmeLia.QingBiao.Control.Component
{
    /// <summary>
    /// 标准监测母版页
    /// </summary>
    public partial class QBResultBSJC : DSkinUserControl
    {
        #region 变量
        /// <summary>
        /// Static, so it holds the tiles of the most recently constructed instance and is shared by
        /// every instance.
        /// </summary>
        public static DraleVik.AnBiaoOptimization.CheckControl.CheckPoint[] cpBSJCArray;
        /// <summary>
        /// Static and shared like cpBSJCArray; Tabes_MouseClick indexes it by the tab control's
        /// SelectedIndex, so its element order decides which grid a tab's right click writes to.
        /// </summary>
        public static DSkin.Controls.DSkinGridList[] dataGridView;
        #endregion

        public QBResultBSJC()
        {
            InitializeComponent();
            // Five grids in this order: unit add, unit deduct, staff add, staff deduct, then
            // dskinGridList2. dskinGridList1 and dataGridView2 are not included, so import
            // clearing and AddExpand never touch them.
            QBResultBSJC.dataGridView = new DSkinGridList[] { listDanWeiJiaFen, listDanWeiKouFen
            ,listRenYuanJiaFen, listRenYuanKouFen, dskinGridList2
            };
            // Runs once, here, so it builds columns only for whichever tab is selected at this
            // moment.
            InitDateGridView();
            // These names and tags repeat the values InitializeComponent already set, so the tiles
            // end up with the same values either way.
            this.checkInfo1.CheckName = "建设单位";
            this.checkInfo1.CheckTag = "jsbj";
            this.checkInfo2.CheckName = "监理单位";
            this.checkInfo2.CheckTag = "jlbj";
            this.checkInfo3.CheckName = "施工单位";
            this.checkInfo3.CheckTag = "sgbj";
            this.checkInfo6.CheckName = "项目经理";
            this.checkInfo6.CheckTag = "xmjl";
            this.checkInfo7.CheckName = "专家";
            this.checkInfo7.CheckTag = "zj";
            this.checkInfo4.CheckName = "质量负责人";
            this.checkInfo4.CheckTag = "zlfzr";
            this.checkInfo8.CheckName = "技术负责人";
            this.checkInfo8.CheckTag = "jsc";
            this.checkInfo5.CheckName = "安全负责人";
            this.checkInfo5.CheckTag = "aqfzr";

            // All eight tiles must be in this array before the loops below, since both loops walk
            // it.
            QBResultBSJC.cpBSJCArray = new CheckPoint[]{this.checkInfo1,checkInfo2,checkInfo3
            ,checkInfo4,checkInfo5,checkInfo6,checkInfo7,checkInfo8};
            // Every tile runs Init before any tile gets SetImage(0); the second loop starts only
            // after the first finishes.
            foreach (CheckPoint cp in QBResultBSJC.cpBSJCArray)
            {
                cp.Init();
            }

            foreach (CheckPoint cp in QBResultBSJC.cpBSJCArray)
            {
                cp.SetImage(0);
            }
        }

        #region 事件
        /// <summary>
        /// 选项卡我右键菜单.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tabes_MouseClick(object sender, MouseEventArgs e)
        {
            DSkinTabControl tc = (DSkinTabControl)sender;
            // Returns when the question list box has no items; it normally holds the items added
            // in InitializeComponent.
            if (this.dskinListBoxSourceQuestion.Items.Count == 0)
            {
                return;
            }

            // The confirmation is only shown for a right click.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The overwrite below cannot be undone, so a Cancel answer leaves every grid
            // unchanged.
            var confirm = Alvorio.QB.QingBiao.Common.QBHelper.ShowConfirmCancel("此操作不可还原，是否确认应用错误示例？");
            if (confirm == Alvorio.QB.QingBiao.Common.enumDialogResult.Cancel)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                int dgv = tc.SelectedIndex;
                // SelectedIndex is -1 when no tab is selected, and tabs past the fifth have no
                // grid in the array; both cases return.
                if (dgv < 0 || dgv >= dataGridView.Length)
                {
                    return;
                }
                {
                    if (tc.SelectedIndex == dgv)
                    {
                        // The lookup key is built from the 1-based tab position. For example,
                        // selected index 2 gives "checkInfoTitle3". A null result stops here.
                        var otherCodeInfo = QingBiaoCommonHelper.GetOtherCodeInfo("checkInfoTitle" + (dgv + 1));
                        if (otherCodeInfo == null)
                        {
                            return;
                        }
                        // Each comma-separated name becomes one row's text in column 5, in order.
                        var codeNames = otherCodeInfo.codeName.Split(new char[] { ',' });
                        for (int i = 0; i < codeNames.Length; i++)
                        {
                            // Rows are written only when the grid has at least as many rows as
                            // there are names. With 3 names and 5 rows, rows 0 to 2 get the name,
                            // "×" and "2", and rows 3 and 4 are reset below. With 6 names and 5
                            // rows, nothing is written.
                            if (codeNames.Length <= dataGridView[dgv].Items.Count)
                            {
                                dataGridView[dgv].Items[i][5] = codeNames[i];
                                dataGridView[dgv].Items[i][6] = "×";
                                dataGridView[dgv].Items[i][7] = "2";
                            }
                        }
                        // Rows past the names are cleared in column 5 and marked "√" with "4",
                        // under the same row-count condition.
                        for (int i = codeNames.Length; i < dataGridView[dgv].Items.Count; i++)
                        {
                            if (codeNames.Length <= dataGridView[dgv].Items.Count)
                            {
                                dataGridView[dgv].Items[i][5] = "";
                                dataGridView[dgv].Items[i][6] = "√";
                                dataGridView[dgv].Items[i][7] = "4";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 导入按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            DSkinPictureBox box = sender as DSkinPictureBox;
            if (box == null)
            {
                return;
            }
            // This is the Microsoft.Win32 dialog, whose ShowDialog returns a nullable bool.
            // Comparing it with true treats both false and null as no file chosen.
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "请选择文件";
            dialog.FileName = "";
            dialog.RestoreDirectory = true;
            dialog.Filter = "文档(*.xlsx)|*.xlsx;";
            if (dialog.ShowDialog() == true)
            {
                string fileFullPath = dialog.FileName;
                if (!File.Exists(fileFullPath))
                {
                    MessageBox.Show("文件不存在！");
                    return;
                }

                //清空原有数据
                foreach (DSkinGridList dataGrid in dataGridView)
                {
                    if (dataGrid != null)
                    {
                        dataGrid.Init();
                    }
                }

                // ImportAll receives only the path and 2. It fills the grids itself, without using
                // this instance's fields.
                new ImportExcel().ImportAll(fileFullPath, 2);
            }
        }
        #endregion

        #region 导入数据
        private void InitDateGridView()
        {
            #region 检查结论
            // Index 0 gives dskinGridList1 seven columns from the new-style column helper.
            if (this.dskinTabControl1.SelectedIndex == 0)
            {
                dskinGridList1.Columns.Clear();
                dskinGridList1.Columns.Add(QingBiaoCommonHelper.GetNewQBListColumn("序号", DSkinGridList.DefaultHeaderBackColor, dskinGridList1));
                dskinGridList1.Columns.Add(QingBiaoCommonHelper.GetNewQBListColumn("标准工序", Color.Black, dskinGridList1));
                dskinGridList1.Columns.Add(QingBiaoCommonHelper.GetNewQBListColumn("规定", Color.Black, dskinGridList1));
                dskinGridList1.Columns.Add(QingBiaoCommonHelper.GetNewQBListColumn("数量", Color.Black, dskinGridList1));
                dskinGridList1.Columns.Add(QingBiaoCommonHelper.GetNewQBListColumn("验收结论", Color.Black, dskinGridList1));
                dskinGridList1.Columns.Add(QingBiaoCommonHelper.GetNewQBListColumn("质量", Color.Black, dskinGridList1));
                dskinGridList1.Columns.Add(QingBiaoCommonHelper.GetNewQBListColumn("备注", Color.Black, dskinGridList1));
                dskinGridList1.HeaderHeight = 40;
                dskinGridList1.ColumnHeight = 80;
                dskinGridList1.EnabledOrder = false;
                dskinGridList1.Invalidate();
            }
            else if (this.dskinTabControl1.SelectedIndex == 5)//项目部意见
            {
                // Index 5 gives dataGridView2 five columns from the old-style helper, plus row
                // checkboxes and taller rows.
                this.dataGridView2.Columns.Clear();
                this.dataGridView2.Columns.Add(QingBiaoCommonHelper.GetOldQBListColumn("序号", Color.Black, this.dataGridView2));
                this.dataGridView2.Columns.Add(QingBiaoCommonHelper.GetOldQBListColumn("检查项", Color.Black, this.dataGridView2));
                this.dataGridView2.Columns.Add(QingBiaoCommonHelper.GetOldQBListColumn("检查内容", Color.Black, this.dataGridView2));
                this.dataGridView2.Columns.Add(QingBiaoCommonHelper.GetOldQBListColumn("符合性评定", Color.Black, this.dataGridView2));
                this.dataGridView2.Columns.Add(QingBiaoCommonHelper.GetOldQBListColumn("检查情况（存在问题）", Color.Black, this.dataGridView2));
                this.dataGridView2.CheckBoxes = true;
                this.dataGridView2.RowHeadersWidth = 100;
                this.dataGridView2.HeaderHeight = 40;
                this.dataGridView2.ColumnHeight = 100;
                this.dataGridView2.EnabledOrder = false;
                dataGridView2.Invalidate();
            }
            #endregion


        }
        #endregion

        private void dataGridList_AddedRow(object sender, ListEventArgs e)
        {
            //设置行高,列高
            e.Item.AutoHeight = true;
            // The default "1" goes into a different cell index depending on the tab selected when
            // the row is added. Any other tab gets no default.
            if (this.dskinTabControl1.SelectedIndex == 0)
            {
                e.Item[3] = "1";//质量
            }
            else if (this.dskinTabControl1.SelectedIndex == 5)//项目部意见
            {
                e.Item[4] = "1";//符合性评定
            }
        }

        private void dskinGridList1_ButtonClick(object sender, ListEventArgs e)
        {
            // Works as a toggle keyed on row colour. Any colour other than WhiteSmoke greys the
            // row, removes its checkbox and disables the clicked cell. A WhiteSmoke row goes back
            // to White with its checkbox and the clicked cell enabled. Only the cell at
            // e.Item.ColumnIndex changes.
            if (e.Item.BgColor != Color.WhiteSmoke)
            {
                e.Item.BgColor = Color.WhiteSmoke;
                e.Item.IsCheckBox = false;
                //设置列的每行可编辑属性
                if (!e.Item.IsCheckBox)
                {
                    e.Item[e.Item.ColumnIndex].Enabled = false;
                }
            }
            else
            {
                e.Item.BgColor = Color.White;
                e.Item.IsCheckBox = true;
                //设置列的每行可编辑属性
                if (e.Item.IsCheckBox)
                {
                    e.Item[e.Item.ColumnIndex].Enabled = true;
                }
            }
            dskinGridList1.Invalidate();
        }

        private void tabPage7_Enter(object sender, EventArgs e)
        {
            // Makes a new QBSectionControl for each entry and discards it after the call.
            new QBSectionControl().GetGBBHFForPingFenResultBSJC();
        }

        /// <summary>
        /// 标准监测tab右键菜单项事件.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmBSJC_Click(object sender, EventArgs e)
        {
            // Applies AddExpand to the five grids of the static array, not to every grid on this
            // control.
            foreach (DSkinGridList dgv in QBResultBSJC.dataGridView)
            {
                QingBiaoCommonHelper.AddExpand(dgv);
            }
        }

        private void QBResultBSJC_Load(object sender, EventArgs e)
        {
            // These are static helper settings shared by every caller. Load runs after the
            // constructor, so columns built in InitDateGridView were created before these values
            // were set.
            QingBiaoCommonHelper.NewColumnBack = DSkinGridList.DefaultHeaderBackColor;
            QingBiaoCommonHelper.OldColumnBack = Color.Black;
            QingBiaoCommonHelper.defaultRowHeight = 30;
        }
    }
}
