using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// The names under which the other pieces of ImportExcel reach the current check result
    /// (GlobalQingBiao.gDate), and the small helpers and texts they call.
    /// </summary>
    public partial class ImportExcel
    {
        private static QingBiao_Date QingBiao_Data { get { return GlobalQingBiao.gDate; } }

        private QingBiao_Date GetQingBiaoData()
        {
            return GlobalQingBiao.gDate;
        }

        private Dictionary<string, object> Session
        {
            get { return new Dictionary<string, object> { { "QingBiaoData", GlobalQingBiao.gDate } }; }
        }

        private static class Common
        {
            public static QingBiao_Date QB { get { return GlobalQingBiao.gDate; } }
        }

        private static class QingBiaoContext
        {
            public static string TemplateType { get; set; }

            public static QingBiao_Data_AnBiao AnBiaoInfo { get { return GlobalQingBiao.gDate.AnBiaoInfo; } }

            public static QingBiao_Date QingBiaoData { get { return GlobalQingBiao.gDate; } }

            public static string GetTemplateCode(string templateType)
            {
                return templateType;
            }

            // No template of the project is known as a summary template.
            public static bool IsSummaryTemplate(string templateType)
            {
                return false;
            }
        }

        private static class CheckInfoHelper
        {
            /// <summary>
            /// 该检查类型中查出错误的检查项数
            /// </summary>
            public static int GetValue(string checkType)
            {
                return QingBiao_Set.current.showDQCheckInfo.Count(f => f.CheckType == checkType && f.IsValid);
            }
        }

        private static class HelpClass
        {
            // The loaders store these figures as plain text, so there is nothing to decrypt.
            public static string DecryptForExcel(string value)
            {
                return value;
            }
        }

        /// <summary>
        /// 文件是否被占用
        /// </summary>
        private bool IsFileInUse(string fileName)
        {
            try
            {
                using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        private string FormatDate(string date, string format)
        {
            return Convert.ToDateTime(date).ToString(format);
        }

        #region 表名、列名
        private static string ErrorLogFormat() { return "{0} {1} {2}"; }
        private static string AnBiaoResultSeparator() { return ","; }
        private static string AnBiaoSheetName() { return "暗标检测规则表"; }
        private static string AnBiaoItemColumn() { return "检查项"; }
        private static string AnBiaoResultColumn() { return "检查结果"; }
        private static string AnBiaoItemSeparator() { return "："; }
        // "0" is the checker's value for a failed rule.
        private static string AnBiaoMatchFlag() { return "0"; }
        private static string AnBiaoMatchText() { return "不符合"; }
        private static string AnBiaoOtherText() { return "符合"; }
        private static string AnBiaoErrSheetPrefix() { return "错误明细_"; }
        private static string[] SheetNameInvalidChars() { return new string[] { "\\", "/", "?", "*", "[", "]", ":" }; }
        private static string ErrMsgColumn() { return "错误信息"; }
        private static string CheckPointTypeColumn() { return "检查点类型"; }
        private static string ErrorTypeColumn() { return "错误类型"; }
        private static string ErrorContentColumn() { return "错误内容"; }
        private static string PositionColumn() { return "位置"; }
        private static string PageNumberColumn() { return "页码"; }
        private static string StandardValueColumn() { return "标准值"; }
        private static string RemarkColumn() { return "备注"; }
        // No template code of the project is known to carry page numbers.
        private static string PageNumberTemplateCode() { return ""; }
        private static string CheckItemColumn() { return "项目编号"; }
        private static string CheckValueColumn() { return "评标指数"; }
        // The check-type codes and their labels are not in the project: no check type gets a row.
        private static string[] CheckInfoTypes() { return new string[0]; }
        private static string[] CheckInfoLabels() { return new string[0]; }
        #endregion
    }
}
