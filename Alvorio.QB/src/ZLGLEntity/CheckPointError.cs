/*
 * Holds one check-point error as plain string properties, all null until set; one group describes
 * the error and where it occurs, the other carries result-view columns.
 */
namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>暗标检查点的一条错误</summary>
    public class CheckPointError
    {
        /// <summary>
        /// errMsg and ErrorContent are separate properties; nothing here fills one from the other.
        /// </summary>
        public string errMsg { get; set; }
        public string CheckPointType { get; set; }
        public string ErrorType { get; set; }
        public string ErrorContent { get; set; }
        public string Position { get; set; }
        public string PageNumber { get; set; }
        public string StandardValue { get; set; }
        public string Remark { get; set; }
        // 单项检查结果界面（004 frmCheckView）的列
        public string Id { get; set; }
        public string SplitSectionName { get; set; }
        public string SupplierName { get; set; }
        public string CEName { get; set; }
        public string CheckResult { get; set; }
        public string FileName { get; set; }
        public string PageRange { get; set; }
        public string CheckDetail { get; set; }
    }
}
