/*
 * Numbers the kinds of bidding document from 1 to 23, leaving codes 7 to 10 unassigned.
 */
namespace Alvorio.QB.QingBiaoHelper
{
    public partial class QingBiaoCommonHelper
    {
        public enum 文件类型 { 招标文件 = 1, 投标文件, 最高限价文件, 技术标文件, 资格预审文件 = 5, 资格预审申请文件, 招标文件信封 = 11, 答疑文件信封, 最高限价信封, 投标文件信封, 招标清单文件, 投标清单文件, 最高限价清单文件, 清单单价分析文件, 定额单价分析文件, 资格申请文件信封, 招标文件含清单, 最高限价文件含清单, 答疑文件含清单 }
    }
}
