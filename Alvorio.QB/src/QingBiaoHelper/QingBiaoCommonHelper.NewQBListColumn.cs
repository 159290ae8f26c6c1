/*
 * Builds the grid columns and the data for one named list category and returns them together in a
 * QBItemResult. The category text is compared with a fixed set of Chinese names. The matching
 * branch builds its columns through a DskinFormHelper, sizing each one as a fraction of the grid's
 * current width. It then takes the rows from the shared static GlobalQingBiao.gDate. Most
 * check-result categories read DicQDDataErrors under their own name, while the others take a
 * dedicated list; nothing is kept between calls.
 */
using System.Collections.Generic;
using DSkin.Controls;
using System.Windows.Forms;
using System.Drawing;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoHelper
{
    public partial class QingBiaoCommonHelper
    {
        /// <summary>
        /// Column widths come from gridList.Width at the moment of the call, so columns built
        /// before a resize keep the old sizes until this is called again. Matching uses exact
        /// string equality. A null or unknown value matches no branch: the column list comes back
        /// empty, the data source is a bare object, and gridList is never read.
        /// </summary>
        public static Alvorio.QB.QingBiaoModel.QBItemResult GetNewQBListColumn(string value, System.Drawing.Color borderColor, DSkinGridList gridList)
        {
            Alvorio.QB.QingBiaoModel.QBItemResult qbItemResult = new Alvorio.QB.QingBiaoModel.QBItemResult();

            DskinFormHelper dskinHelper = new DskinFormHelper();

            // Non-null placeholder that is returned as the data source only when no branch
            // matches; every branch below replaces it.
            object dataSource = new object();
            List<DSkinGridListColumn> listColumn = new List<DSkinGridListColumn>();
            // In every branch the width fractions add up to 1.0 of the grid width. The int cast
            // truncates, so at Width 800 the 0.15 columns give 120, the 0.2 column gives 160, the
            // 0.1 column gives 80 and the last column gives 0.1 * 800 - 1 = 79, a total of 799.
            // Truncation can also lose a pixel when a product lands just below a whole number.
            if (value == "两证一组织")
            {
                // Each GetColumn call passes the bound field name, the header text, the width, the
                // border colour, a true flag and a final string. That final string is empty
                // everywhere except the Remark column of 投标商名单.
                listColumn.Add(dskinHelper.GetColumn("FielName", "名称", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("FielValue", "状态", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("searchColumn1", "是否有效", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("searchColumn2", "有效期", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("searchColumn3", "截止日期", (int)(gridList.Width * 0.2), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("expire", "失效提前天数", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Result", "是否失效", (int)(gridList.Width * 0.1 - 1), borderColor, true, ""));
                // The dictionary is read with the same text as the branch condition, so
                // DicQDDataErrors must already hold an entry under this name when this category is
                // requested.
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["两证一组织"];
            }
            else if (value == "投标商名单")
            {
                // The fractions here are 0.14, 0.14, 0.12, 0.2, 0.1, 0.2 and 0.1 - 1, which again
                // add up to the full width less one pixel.
                listColumn.Add(dskinHelper.GetColumn("tababname", "投标商名称", (int)(gridList.Width * 0.14), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("TableName", "名单来源", (int)(gridList.Width * 0.14), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("BidderOrgCode", "供应商信用代码", (int)(gridList.Width * 0.12), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("LinkMan", "供应商联系人", (int)(gridList.Width * 0.2), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("LinkPhone", "供应商联系电话", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("LinkPwd", "密码", (int)(gridList.Width * 0.2), borderColor, true, ""));
                // This is the only call in the method with a non-empty last argument, and the text
                // it passes concerns whether the supplier status is valid.
                listColumn.Add(dskinHelper.GetColumn("Remark", "备注", (int)(gridList.Width * 0.1 - 1), borderColor, true, "供应商状态是否有效"));
                // This category reads its own list from gDate rather than an entry in
                // DicQDDataErrors.
                dataSource = GlobalQingBiao.gDate.listQDTBQingDan;
            }
            else if (value == "招标供应商备案名单")
            {
                // The eight fractions here add up to 1.0, with one pixel taken off the last
                // column.
                listColumn.Add(dskinHelper.GetColumn("FielName", "供应商名称", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("EntName", "项目名称", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("ProjectCode", "项目编号", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("OrgCode", "供应商信用代码", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Contacter", "供应商联系人", (int)(gridList.Width * 0.13), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Tel", "供应商联系电话", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("textbox7", "密码", (int)(gridList.Width * 0.17), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("isvaild", "是否有效", (int)(gridList.Width * 0.1 - 1), borderColor, true, ""));//是否有效
                // This reads the DicQDDataErrors entry stored under this branch's own name.
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["招标供应商备案名单"];
            }
            else if (value == "澄清修改采购书名单")
            {
                listColumn.Add(dskinHelper.GetColumn("projectcode", "项目编号", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("projectname", "项目名称", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("BuyerName", "采购人名称", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("usercode_origin", "采购登录标识码", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("password_origin", "采购密码", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("usercode_new", "修改标识码", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("password_new", "修改密码", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("isvaild", "是否有效", (int)(gridList.Width * 0.1 - 1), borderColor, true, ""));//是否有效
                // This category's rows come from a dedicated list on gDate, not from the error
                // dictionary.
                dataSource = GlobalQingBiao.gDate.listQDCsXmQingDan;
            }
            else if (value == "供应商保证金")
            {
                // Unlike most branches, the last column here takes its full fraction with nothing
                // subtracted. At Width 800 the columns come to 80 + 120 + 120 + 160 + 80 + 80 + 80
                // + 80 = 800, the whole grid.
                listColumn.Add(dskinHelper.GetColumn("ProjectCode", "项目编！", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("ProjectName", "项目名称", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("SupplierName", "供应商名称", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Contacter", "供应商联系人", (int)(gridList.Width * 0.2), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Phone", "供应商联系电话", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Amount", "保证金金额", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("PayDate", "缴纳时间", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("IsValidate", "保证金是否有效", (int)(gridList.Width * 0.1), borderColor, true, ""));
                // This reads the DicQDDataErrors entry stored under this branch's own name.
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["供应商保证金"];
            }
            else if (value == "邀请供应商名单")
            {
                // Eight columns at 0.14, 0.14, 0.1, 0.1, 0.1, 0.2, 0.12 and 0.1 - 1.
                listColumn.Add(dskinHelper.GetColumn("ProjectCode", "项目编号", (int)(gridList.Width * 0.14), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("ProjectName", "项目名称", (int)(gridList.Width * 0.14), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("SupplierName1", "供应商名称", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("SupplierCode", "供应商代码", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("LinkPhone", "投标商手机", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Registered", "是否注册", (int)(gridList.Width * 0.2), borderColor, true, ""));
                // This column is bound to SupplierName2, a different field from SupplierName1
                // above, although both show the same header text.
                listColumn.Add(dskinHelper.GetColumn("SupplierName2", "供应商名称", (int)(gridList.Width * 0.12), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("inconsistent", "不一致", (int)(gridList.Width * 0.1 - 1), borderColor, true, ""));
                // This reads the DicQDDataErrors entry stored under this branch's own name.
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["邀请供应商名单"];
            }
            else if (value == "采购项目资格条件")
            {
                // The last column of this branch is not reduced by a pixel either, so the widths
                // can fill the grid exactly.
                listColumn.Add(dskinHelper.GetColumn("name", "采购公告所在标段（包）", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Qualificationname", "条件名称", (int)(gridList.Width * 0.15), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("FieldDescription", "评分标准", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("granttype", "资格条件评审方法", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("fjname", "附件名称", (int)(gridList.Width * 0.3), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("ispass", "是否通过", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("remark", "备注", (int)(gridList.Width * 0.1), borderColor, true, ""));
                // This reads the DicQDDataErrors entry stored under this branch's own name.
                dataSource = GlobalQingBiao.gDate.DicQDDataErrors["采购项目资格条件"];
            }
            else if (value == "资格条件审查结果")
            {
                // Four columns at 0.1, 0.3, 0.3 and 0.3 - 1.
                listColumn.Add(dskinHelper.GetColumn("name", "标段（包）", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Qualificationname", "条件名称", (int)(gridList.Width * 0.3), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("FieldDescription", "评分标准", (int)(gridList.Width * 0.3), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("ispass", "是否通过", (int)(gridList.Width * 0.3 - 1), borderColor, true, ""));
                // This category's rows come from a dedicated list on gDate, not from the error
                // dictionary.
                dataSource = GlobalQingBiao.gDate.listQualificationInfo;
            }
            else if (value == "采购项目清单")
            {
                // Seven columns at 0.1, 0.1, 0.1, 0.2, 0.2, 0.1 and 0.2 - 1, which again add up to
                // the full width less one pixel.
                listColumn.Add(dskinHelper.GetColumn("name", "序号", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("nonTaxOut", "采购项目名称", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("inventoryCode", "单位", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("bankBidder", "数量说明", (int)(gridList.Width * 0.2), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("fileName1", "备注", (int)(gridList.Width * 0.2), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("fileName3", "服务期限", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("fileName6", "交货地点", (int)(gridList.Width * 0.2 - 1), borderColor, true, ""));
                // This category's rows come from a dedicated list on gDate, not from the error
                // dictionary.
                dataSource = GlobalQingBiao.gDate.listPMProject;
            }
            else if (value == "不良行为记录")
            {
                // Four columns at 0.1, 0.3, 0.3 and 0.3, with nothing subtracted from the last
                // one.
                listColumn.Add(dskinHelper.GetColumn("projectcode", "采购项目编号", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("projectname", "采购项目标题", (int)(gridList.Width * 0.3), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("Disposetitle", "处理事件", (int)(gridList.Width * 0.3), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("decisiontitle", "决定文件", (int)(gridList.Width * 0.3), borderColor, true, ""));
                // This category's rows come from a dedicated list on gDate, not from the error
                // dictionary.
                dataSource = GlobalQingBiao.gDate.listBadBehavior;
            }
            else if (value == "不良行为原始记录")
            {
                // Three columns at 0.1, 0.45 and 0.45.
                listColumn.Add(dskinHelper.GetColumn("ProjectCode", "项目编号", (int)(gridList.Width * 0.1), borderColor, true, ""));
                listColumn.Add(dskinHelper.GetColumn("OrgName", "主体名称", (int)(gridList.Width * 0.45), borderColor, true, ""));
                // This is the only branch that takes two pixels off its last column. At Width 800
                // that gives 80 + 360 + 358 = 798.
                listColumn.Add(dskinHelper.GetColumn("Title", "处理事项", (int)(gridList.Width * 0.45 - 2), borderColor, true, ""));
                // This category's rows come from a dedicated list on gDate, not from the error
                // dictionary.
                dataSource = GlobalQingBiao.gDate.listOriginalWarn;
            }

            // FileDataSource is typed as object, so the element type it holds depends on which
            // branch ran. The field names in listColumn only line up with it when both come from
            // the same branch, which is why they are returned together.
            qbItemResult.FileDataSource = dataSource;
            qbItemResult.listColumn = listColumn;
            return qbItemResult;
        }
    }
}
