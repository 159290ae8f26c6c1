using System.Drawing;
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
            return GetColumn(dataPropertyName, headerText, (int)width, headerColor, visible, format);
        }

        /// <summary>
        /// 页：只显示 page (the tab control keeps page as its only tab, selected)
        /// </summary>
        public void InitPage(DSkinTabPage page, System.Windows.Forms.TabControl.TabPageCollection pages, DSkinTabControl tabControl)
        {
            pages.Clear();
            pages.Add(page);
            tabControl.SelectedTab = page;
        }
    }
}
