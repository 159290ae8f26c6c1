/*
 * Builds the grid result for one clearing check by passing the table name, header colour and
 * DSkinGridList to QingBiaoCommonHelper. PriceResultInfoBLL uses the new column layout and
 * BSPriceResultInfoBLL the old one.
 */
using System.Drawing;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using DSkin.Controls;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 新清单清标一项检查结果的表格：列与行
    /// </summary>
    public class PriceResultInfoBLL
    {
        public static QBItemResult SummaryListBLL(string tableName, Color headerColor, DSkinGridList gridList)
        {
            QBItemResult result = QingBiaoCommonHelper.GetNewQBListColumn(tableName, headerColor, gridList);
            // Only the new-layout version sets dList, from the helper's FileDataSource.
            result.dList = result.FileDataSource;
            return result;
        }
    }

    /// <summary>
    /// 清标一项检查结果的表格：列与行
    /// </summary>
    public class BSPriceResultInfoBLL
    {
        public static QBItemResult SummaryListBLL(string tableName, Color headerColor, DSkinGridList gridList)
        {
            return QingBiaoCommonHelper.GetOldQBListColumn(tableName, headerColor, gridList);
        }
    }
}
