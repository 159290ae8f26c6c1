/*
 * Builds grid column layouts and data sources for check-result views, picks the check-point detail
 * list for an area code, opens a URL through Internet Explorer with fallbacks, and strips
 * company-type words from unit names. The grid and check-point helpers share no state with each
 * other, but both work through static globals. Column building reads its lists from
 * GlobalQingBiao.gDate. The check-point helper reads gSet.listDQCheckInfo and writes
 * gSet.showDQCheckInfo, so its result is seen through that field rather than a return value.
 * Column widths are fractions of the grid's current Width, so the grid should already be sized
 * when columns are requested.
 */
using DSkin;
using DSkin.Controls;
using Alvorio.PingBiao.BusinessHelper.BasicData;
using Alvorio.PingBiao.Common.FileHelper;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace Alvorio.QB.QingBiaoHelper
{
    public partial class QingBiaoCommonHelper
    {
        /// <summary>
        /// 获取重复的列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static QBItemResult GetOldQBListColumn(string value, Color borderColor, DSkinGridList gridList)
        {
            QBItemResult qbItemResult = new QBItemResult();

            DskinFormHelper dskinFormHelper = new DskinFormHelper();
            // Placeholder returned in dList when value matches none of the category strings;
            // listColumn is then an empty list.
            Object objList = new object();
            List<DSkinGridListColumn> columns = new List<DSkinGridListColumn>();

            // Matching is an exact, case-sensitive compare, and value must not be null or Equals
            // throws. In each branch the width fractions add up to 1.0 of (Width - 30). For
            // example, Width 1030 leaves 1000, giving columns of 150, 150, 150, 150, 200, 100 and
            // 99 here.
            if (value.Equals("QingDan"))
            {
                columns.Add(dskinFormHelper.GetColumn("编码", "projcode", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目名称", "projname", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单名称", "sjname", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("标段编号", "pcode", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("标段名称", "pname", (gridList.Width - 30) * 0.2, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("标段号", "classcode", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                // The last column is reduced by 1, so the widths total one less than the usable
                // width (999 of 1000 in the example above).
                columns.Add(dskinFormHelper.GetColumn("重复项", "repetition", (gridList.Width - 30) * 0.1 - 1, borderColor, true, ""));

                objList = GlobalQingBiao.gDate.listQingDanAccordCheck;
            }
            else if (value.Equals("QingDanItem"))
            {
                // Seven fractions of 0.14, 0.14, 0.12, 0.2, 0.1, 0.2 and 0.1 sum to 1.0, so 1000
                // usable gives 140, 140, 120, 200, 100, 200 and 99.
                columns.Add(dskinFormHelper.GetColumn("关联清单项名称", "qingdanname", (gridList.Width - 30) * 0.14, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("关联清单项类别", "qdtype", (gridList.Width - 30) * 0.14, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("是否可报价", "cqingdan", (gridList.Width - 30) * 0.12, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单编码", "tendercode", (gridList.Width - 30) * 0.2, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("与工程量清单比", "qingdanresult", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目名称", "projname", (gridList.Width - 30) * 0.2, borderColor, true, ""));
                // Within this method, only this column and two QuFei columns pass a non-empty
                // final argument to GetColumn; every other column passes an empty string.
                columns.Add(dskinFormHelper.GetColumn("重复项", "repetition", (gridList.Width - 30) * 0.1 - 1, borderColor, true, "QBCoummHelper_ExcelConvertHelper"));

                objList = GlobalQingBiao.gDate.listQingDanItem;
            }
            else if (value.Equals("Measure"))
            {

                // Eight fractions summing to 1.0; with 1000 usable the widths are 100, 150, 150,
                // 100, 130, 100, 170 and 99.
                columns.Add(dskinFormHelper.GetColumn("标段号", "classcode", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单编码", "pcode", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单名称", "pname", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目编码", "projcode", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目名称", "projname", (gridList.Width - 30) * 0.13, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("是否报价", "priceflag", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("单位ID", "cid", (gridList.Width - 30) * 0.17, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("重复项", "repetition", (gridList.Width - 30) * 0.1 - 1, borderColor, true, ""));

                objList = GlobalQingBiao.gDate.listMeasureAccordCheck;
            }
            else if (value.Equals("MeasuresXM"))
            {
                // Same eight-column pattern as Measure, but the fractions differ: 0.1, 0.15, 0.15,
                // 0.1, 0.15, 0.1, 0.15 and 0.1 minus 1 on the last.
                columns.Add(dskinFormHelper.GetColumn("项目编号", "projcode", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目名称", "projname", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单编号", "pcode", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单名称", "pname", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单项编号", "meapcode", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单项名称", "meapname", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("单位编码", "cid", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("重复项", "repetition", (gridList.Width - 30) * 0.1 - 1, borderColor, true, ""));

                objList = GlobalQingBiao.gDate.listMeasuresXMCheck;
            }
            else if (value.Equals("OtherAccord"))
            {
                columns.Add(dskinFormHelper.GetColumn("原列表名称", "formname", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单名称", "pname", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单编码", "pcode", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单项名称", "itemname", (gridList.Width - 30) * 0.2, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("行数", "rowlength", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("工程量", "workload", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("标段", "pagename", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                // Unlike most repetition columns, this one is not reduced by 1, so OtherAccord's
                // eight fractions fill the whole (Width - 30).
                columns.Add(dskinFormHelper.GetColumn("重复项", "repetition", (gridList.Width - 30) * 0.1, borderColor, true, ""));

                objList = GlobalQingBiao.gDate.listOtherAccordCheck;
            }
            else if (value.Equals("QuFei"))
            {
                // The ditemcode and dcompany columns both pass the same non-empty final argument
                // as the QingDanItem repetition column.
                columns.Add(dskinFormHelper.GetColumn("标段号", "classcode", (gridList.Width - 30) * 0.14, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目名称", "projname", (gridList.Width - 30) * 0.14, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单编码", "ditemcode", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("清单项名称", "ditemname", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("工程量", "dworkload", (gridList.Width - 30) * 0.1, borderColor, true, "QBCoummHelper_ExcelConvertHelper"));
                columns.Add(dskinFormHelper.GetColumn("单价", "dprice", (gridList.Width - 30) * 0.2, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("单位", "dcompany", (gridList.Width - 30) * 0.12, borderColor, true, "QBCoummHelper_ExcelConvertHelper"));
                columns.Add(dskinFormHelper.GetColumn("重复项", "repetition", (gridList.Width - 30) * 0.1 - 1, borderColor, true, ""));

                objList = GlobalQingBiao.gDate.listQuFeiCheck;
            }
            else if (value.Equals("MathErrors"))
            {
                // MathErrors has no repetition column, and its last column keeps its full 0.1
                // share, so its seven fractions fill the usable width exactly.
                columns.Add(dskinFormHelper.GetColumn("标段号", "classcode", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("广联达软件版本", "ProductionDateVersion", (gridList.Width - 30) * 0.15, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("离线传入日期", "AddTime", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("控件入库日期", "UpdateTime", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("错误描述", "moreinfo_error", (gridList.Width - 30) * 0.3, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("模块标识", "model_type", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                // 增加是否大文件
                columns.Add(dskinFormHelper.GetColumn("是否大文件", "bigmount", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                objList = GlobalQingBiao.gDate.listMathErrors;
            }
            else if (value.Equals("QualificationInfo"))
            {
                // Four columns at 0.1, 0.3, 0.3 and 0.3, with 1 taken off the last; 1000 usable
                // gives 100, 300, 300 and 299.
                columns.Add(dskinFormHelper.GetColumn("表名", "tableName", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("单位编号", "companyId", (gridList.Width - 30) * 0.3, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("资质类别", "licenceTypeName", (gridList.Width - 30) * 0.3, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("等级", "gradeName", (gridList.Width - 30) * 0.3 - 1, borderColor, true, ""));
                objList = GlobalQingBiao.gDate.listQualificationInfo;
            }
            else if (value.Equals("PMProject"))
            {
                // Seven columns: four at 0.1 and three at 0.2, with 1 taken off the final 0.2
                // column.
                columns.Add(dskinFormHelper.GetColumn("序号", "num", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目负责人", "projectLeader", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("项目负责人身份证", "idCard", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("建造师名称", "constructorName", (gridList.Width - 30) * 0.2, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("从业资格类型", "qualificationTypeName", (gridList.Width - 30) * 0.2, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("从业资格等级", "qualificationGradeName", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("证书列表", "certificateList", (gridList.Width - 30) * 0.2 - 1, borderColor, true, ""));
                objList = GlobalQingBiao.gDate.listPMProject;
            }
            else if (value.Equals("BadBehavior"))
            {
                // Four columns at 0.1 and three at 0.3, with no reduction on the last.
                columns.Add(dskinFormHelper.GetColumn("单位编号", "companyId", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("不良行为事项", "details", (gridList.Width - 30) * 0.3, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("处罚描述", "sanctionDecisionName", (gridList.Width - 30) * 0.3, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("执法部门", "lawEnforcement", (gridList.Width - 30) * 0.3, borderColor, true, ""));
                objList = GlobalQingBiao.gDate.listBadBehavior;
            }
            else if (value.Equals("OriginalWarn"))
            {
                columns.Add(dskinFormHelper.GetColumn("序号", "num", (gridList.Width - 30) * 0.1, borderColor, true, ""));
                columns.Add(dskinFormHelper.GetColumn("大类", "parentType", (gridList.Width - 30) * 0.45, borderColor, true, ""));
                // Reduced by 2 rather than 1; with 1000 usable the three columns are 100, 450 and
                // 448.
                columns.Add(dskinFormHelper.GetColumn("小类", "ruleType", (gridList.Width - 30) * 0.45 - 2, borderColor, true, ""));
                objList = GlobalQingBiao.gDate.listOriginalWarn;
            }
            // Only dList and listColumn are set; any other QBItemResult members keep whatever the
            // constructor gives them.
            qbItemResult.dList = objList;
            qbItemResult.listColumn = columns;

            return qbItemResult;
        }

        /// <summary>
        ///  调用浏览器运行
        /// </summary>
        /// <param name="fileUrl"></param>
        public static void CallWebBrowserRun(string fileUrl)
        {
            // Three launch attempts are nested in catch blocks, so each one runs only after the
            // previous one throws. The first attempt that starts without an exception ends the
            // method.
            try
            {
                System.Diagnostics.Process Brower = new System.Diagnostics.Process();
                // A bare program name with no path, so the process start must find iexplore
                // without a directory.
                Brower.StartInfo.FileName = "iexplore";
                Brower.StartInfo.Arguments = fileUrl;
                Brower.Start();
            }
            catch
            {
                try
                {
                    // The second attempt builds the full path as the Program Files folder combined
                    // with Internet Explorer\iexplore.exe, and passes the URL as the argument.
                    string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(path, @"Internet Explorer\iexplore.exe"), fileUrl);
                }
                catch
                {
                    try
                    {

                        System.Diagnostics.Process Brower = new System.Diagnostics.Process();
                        // The last attempt uses the URL itself as the file to start, leaving the
                        // choice of program to the system's handling of that target.
                        Brower.StartInfo.FileName = fileUrl;
                        Brower.Start();
                    }
                    catch
                    {
                        // Reached only when all three attempts threw. The dialog is modal, so the
                        // caller waits until it is closed.
                        new Alvorio.CommonUI.Forms.MessageForm("无法打开IE浏览器，前往控件下载网站IE11下载好控件后，重新签标即可！", 2).ShowDialog();
                        return;
                    }
                }
            }
        }

        public static string FormatDanWeiName(string dwName)
        {
            // Null, empty or whitespace-only input returns an empty string, so the result is never
            // null.
            if (!string.IsNullOrWhiteSpace(dwName))
            {
                // Order matters: the long phrase must go before "有限公司", or removing "有限公司" first
                // would leave "工程造价咨询部" behind. Replace removes every occurrence anywhere in the
                // name, not just at the end. For example, "某某股份有限公司" becomes "某某股份" and then "某某".
                dwName = dwName.Replace("有限公司工程造价咨询部", "").Replace("有限公司", "").Replace("股份", "");
            }
            else
            {
                dwName = "";
            }
            return dwName;
        }

        public static void GetShowQBCheckPoint(string areaCode)
        {
            // The lookup matches areaCode exactly, and if several entries share the code, only the
            // first is used.
            var qingBiao_Set_DQCheckInfoModelList = GlobalQingBiao.gSet.listDQCheckInfo.Where(o => o.areaCode == areaCode);
            var qingBiao_Set_DQCheckInfoModel = qingBiao_Set_DQCheckInfoModelList.FirstOrDefault();
            // For example, an areaCode with no entry, or whose entry has zero details, ends up
            // showing the details of the "320299" entry, or an empty list if that entry is also
            // missing or empty.
            if (qingBiao_Set_DQCheckInfoModel == null)
            {
                // When no entry matches, the entry whose areaCode is "320299" is used instead.
                qingBiao_Set_DQCheckInfoModel = GlobalQingBiao.gSet.listDQCheckInfo.Where(o => o.areaCode.Equals("320299")).FirstOrDefault();
            }
            else if (qingBiao_Set_DQCheckInfoModel != null && qingBiao_Set_DQCheckInfoModel.QingBiao_Set_DQCheckInfoMxLst.Count <= 0)
            {
                // An entry whose detail list is empty counts as missing and gets the same
                // fallback.
                qingBiao_Set_DQCheckInfoModel = GlobalQingBiao.gSet.listDQCheckInfo.Where(o => o.areaCode.Equals("320299")).FirstOrDefault();
            }

            // The fallback entry is checked again here because it can be absent or empty too.
            // Either way showDQCheckInfo is reassigned, so it never keeps a value from an earlier
            // call.
            if (qingBiao_Set_DQCheckInfoModel != null && qingBiao_Set_DQCheckInfoModel.QingBiao_Set_DQCheckInfoMxLst.Count > 0)
            {
                GlobalQingBiao.gSet.showDQCheckInfo = qingBiao_Set_DQCheckInfoModel.QingBiao_Set_DQCheckInfoMxLst;
            }
            else
            {
                // A fresh empty list rather than null, so readers of showDQCheckInfo can iterate
                // it without a null check.
                GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx>();
            }
        }
    }
}
