/*
 * Binds a data object to a DSkin grid's DataSource, and empties a grid's column collection so a
 * new set of columns can be built.
 */
using System.Windows.Forms;
using DSkin.Controls;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 结果表格的数据
    /// </summary>
    public static class GridListHelper
    {
        /// <summary>
        /// 表格显示这些行
        /// </summary>
        public static void SetGridListInfo(DSkinGridList gridList, object data)
        {
            gridList.DataSource = data;
        }

        /// <summary>
        /// 清掉表格的列
        /// </summary>
        public static void ClearGridListData(DataGridViewColumnCollection columns)
        {
            // Removes every column definition in the collection, not only its cell data.
            columns.Clear();
        }
    }
}
