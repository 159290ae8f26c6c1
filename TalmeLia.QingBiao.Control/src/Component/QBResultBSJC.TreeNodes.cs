/*
 * Builds the header columns of the check-item result grid and the child nodes of the result tree
 * for this control. getQDXXGridColumn picks one of two column layouts from
 * formHelper.ischeckStyle, and sizes each column as a share of the grid's current width.
 * getTreeViewChildNode adds one node per settings item whose show_type is "0", and records each
 * node's name and check type in TableDic, which the rest of the partial class shares.
 * getAnBiaoTreeViewChildNode adds at most one summary node based on a global error count. The
 * mouse handler passes a fixed label to getTBTZ.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DSkin.Controls;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System.Linq;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJC : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// 检查条目结果表格表头
        /// </summary>
        private void getQDXXGridColumn()
        {
            // Every header except IndexNo is red; IndexNo keeps a black header.
            System.Drawing.Color headerColor = System.Drawing.Color.Red;
            int width = 0;
            if (formHelper.ischeckStyle == 1)
            {
                // Widths come from the grid's size when this runs, so call it after the grid has
                // its final width. For a 509-pixel grid, width is 500, giving columns of 50, 100,
                // 148, 100 and 150.
                width = this.QDXXGridList.Width - 9;
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"IndexNo", @"", Convert.ToInt32(width * 0.1), System.Drawing.Color.Black, true ));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"Name", @"检查条目", Convert.ToInt32(width * 0.2), headerColor,true));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"Alert_Remark", @"项目/规则不一致说明（安标文件编制说明）", Convert.ToInt32(width * 0.3-2), headerColor, true));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"res_code", @"检查结果", Convert.ToInt32(width * 0.2), headerColor,true));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"Remark", @"备注", Convert.ToInt32(width * 0.3), headerColor,true));

            }
            else
            {
                #region 字块
                // For a 507-pixel grid, width is 500, giving 50, 100, 100 and 100, with 148 for
                // the result column.
                width = this.QDXXGridList.Width - 7;
                // IndexNo is still bound here, but at width 1 it takes almost no space.
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"IndexNo", @"", 1, System.Drawing.Color.Black, true));
                #endregion

                List<DSkinGridListColumn> columns = new List<DSkinGridListColumn>();
                QDXXGridList.Columns.AddRange(columns.ToArray());
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"Code", @"分类码", Convert.ToInt32(width * 0.1), headerColor, true));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"Name", @"文件检查条目", Convert.ToInt32(width * 0.2), headerColor,true));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"Alert_Remark", @"预警编制说明", Convert.ToInt32(width * 0.2), headerColor,true));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"Remark", @"备注", Convert.ToInt32(width * 0.2), headerColor,true));
                QDXXGridList.Columns.Add(formHelper.GetGridColumn(@"res_code", @"检查结果", Convert.ToInt32(width * 0.3 - 2), headerColor,true));
               
            }
            // 40 is a fixed header height used by both layouts.
            this.QDXXGridList.HeaderHeight = 40;
        }

        /// <summary>
        /// 右侧大类结构树
        /// </summary>
        /// <returns></returns>
        private DSkin.Controls.DSkinTreeViewNode getTreeViewChildNode(DSkin.Controls.DSkinTreeViewNode wjjyNode)
        {
            // 获取所有的子节点;
            // Each settings item is one node: its name (Mc), the error count of its result table
            // (Table) with the error or right row, and its check type (CheckType) naming the grid
            // that ShowWJJYResult fills when the node is clicked.
            List<QingBiao_Set_DQCheckInfoMx> mX = GlobalQingBiao.gSet.showDQCheckInfo.Where(o => o.show_type == "0").ToList();
            // Nodes are added in the order of the filtered settings list.
            for (int j = 0; j < mX.Count; j++)
            {
                var mx = mX[j];
                // The count goes into the label, so a count of 3 reads as the item name followed
                // by "（3项）".
                int nummodel = QingBiaoCommonHelper.getCheckItemResultCnt(mx.Table);
                // 计算biaoti的信息
                string key = mx.CheckType == null ? "" : mx.CheckType.ToString();
                string name_Dl = mx.Mc;
                wjjyNode.Nodes.Add(new DSkin.Controls.DSkinTreeViewNode(name_Dl + string.Format("（{0}项）", nummodel))
                {
                    Level = 1,
                    RowTemplate = nummodel > 0 ? typeof(Template.BSJCTViewNodeErrorLightTemplate) : typeof(Template.BSJCTViewNodeRightLightTemplate)
                });
                // TableDic is keyed by the display name without the count, and a repeated name
                // overwrites the earlier entry.
                TableDic[name_Dl] = key;
            }
            
            return wjjyNode;
        }


        #region 安标右侧树

        /// <summary>
        /// 安标右侧大类结构树
        /// </summary>
        /// <returns></returns>
        private DSkin.Controls.DSkinTreeViewNode getAnBiaoTreeViewChildNode(DSkin.Controls.DSkinTreeViewNode abyhNode)
        {
            // ErrCnt is read from the global data object, not counted here.
            int errorCount = GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt;
            if (errorCount > 0)
            {
                // IsNeedFormat is checked before IsTecCheck, so it picks the dark template even
                // when IsTecCheck is also true.
                if (IsNeedFormat)
                {
                    //有错误，且修改
                    abyhNode.Nodes.Add(new DSkin.Controls.DSkinTreeViewNode("共发现" + errorCount + "处错误")
                    {
                        Level = 2,
                        RowTemplate = typeof(Template.BSJCTViewNodeErrorDarkTemplate)
                    });
                }
                else if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    //有错误，没有修改
                    abyhNode.Nodes.Add(new DSkin.Controls.DSkinTreeViewNode("共发现" + errorCount + "处错误")
                    {
                        Level = 2,
                        RowTemplate = typeof(Template.BSJCTViewNodeErrorLightTemplate)
                    });
                }
            }
            else
            {
                // If neither IsNeedFormat nor IsTecCheck is true, no child node is added and the
                // node is returned unchanged.
                if (IsNeedFormat)
                {
                    abyhNode.Nodes.Add(new DSkin.Controls.DSkinTreeViewNode("未发现错误")
                    {
                        Level = 2,
                        RowTemplate = typeof(Template.BSJCTViewNodeRightDarkTemplate)
                    });
                }
                else if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    //正常检查
                    abyhNode.Nodes.Add(new DSkin.Controls.DSkinTreeViewNode("未发现错误")
                    {
                        Level = 2,
                        RowTemplate = typeof(Template.BSJCTViewNodeRightLightTemplate)
                    });
                }
            }
            // The node passed in is the one returned, with any summary child added to it.
            return abyhNode;
        }

        #endregion

        /// <summary>
        /// 改变左侧状态
        /// </summary>
        private void ChangeTBTZResult(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // sender and e are not used; every click sends this same label.
            string strClick = "投标文件审查";
            getTBTZ(strClick);
        }
    }
}
