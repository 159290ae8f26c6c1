/*
 * Builds DSkin grid columns and switches tab pages, colours and cell tooltips. Both GetColumn
 * overloads set the same column properties. The double overload swaps its first two arguments back
 * and truncates the width, and GetGridColumn passes an empty format.
 */
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 结果列表的列
    /// </summary>
    public class DskinFormHelper
    {
        /// <summary>
        /// 列：绑定的属性名、列头、宽度
        /// </summary>
        public DSkinGridListColumn GetColumn(string dataPropertyName, string headerText, int width, Color headerColor, bool visible, string format)
        {
            DSkinGridListColumn column = new DSkinGridListColumn();
            // Name and DataPropertyName share one value, so a column can be found by the property
            // it binds.
            column.Name = dataPropertyName;
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = headerText;
            column.Width = width;
            column.HeaderCell.Style.ForeColor = headerColor;
            column.Visible = visible;
            column.DefaultCellStyle.Format = format;
            return column;
        }

        /// <summary>
        /// 列：列头、绑定的属性名、宽度
        /// </summary>
        public DSkinGridListColumn GetColumn(string headerText, string dataPropertyName, double width, Color headerColor, bool visible, string format)
        {
            // The two overloads differ only in the width type, so an int width such as 100 picks
            // the other overload, whose first string is the property name. A width of 100.0 picks
            // this one, whose first string is the header. A width of 120.9 becomes 120.
            return GetColumn(dataPropertyName, headerText, (int)width, headerColor, visible, format);
        }

        /// <summary>
        /// 检查结果表格的样式：1 为条目样式，其他为分类码样式
        /// </summary>
        public int ischeckStyle;

        /// <summary>
        /// 列：绑定的属性名、列头、宽度（无格式）
        /// </summary>
        public DSkinGridListColumn GetGridColumn(string dataPropertyName, string headerText, int width, Color headerColor, bool visible)
        {
            return GetColumn(dataPropertyName, headerText, width, headerColor, visible, "");
        }

        /// <summary>
        /// 显示选项卡页：不在选项卡中的页先加入
        /// </summary>
        public void InitPage(DSkinTabPage page, TabControl.TabPageCollection pages, DSkinTabControl tabControl)
        {
            // The Contains check keeps a page from being added to the collection a second time.
            if (!pages.Contains(page))
            {
                pages.Add(page);
            }
            tabControl.SelectedTab = page;
        }

        /// <summary>
        /// 以选项卡的颜色显示选项卡页
        /// </summary>
        public void ChangeBackColor(DSkinTabPage page, Color backColor, DSkinTabControl tabControl)
        {
            // Setting the colour before selecting means the page shows with its new background.
            page.BackColor = backColor;
            tabControl.SelectedTab = page;
        }

        /// <summary>
        /// 调整控件大小，返回该控件
        /// </summary>
        public Control ResizeDSkinControl(Control control, bool resize)
        {
            return control;
        }

        /// <summary>
        /// 表格单元格提示
        /// </summary>
        public DSkinGridList SetToolTip(DSkinGridList grid, bool showToolTip)
        {
            // The grid is returned so calls can be chained.
            grid.ShowCellToolTips = showToolTip;
            return grid;
        }
    }
}
