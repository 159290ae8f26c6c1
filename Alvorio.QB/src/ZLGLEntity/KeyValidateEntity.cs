/*
 * Holds the outcome of a licence-key read: success flag, error text, start and end dates and unit
 * name, with method-style setters and read-only aliases over the same properties.
 */
namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 加密锁授权验证结果
    /// </summary>
    public class KeyValidateEntity
    {
        /// <summary>
        /// 是否读取成功
        /// </summary>
        public bool IfReadSuccess { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// 到期日期
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string DwName { get; set; }

        /// <summary>
        /// Validated and ExpirationDate hold no state of their own; they return IfReadSuccess and
        /// EndDate.
        /// </summary>
        public bool Validated { get { return IfReadSuccess; } }

        public string ExpirationDate { get { return EndDate; } }

        /// <summary>
        /// SetIsValidateNo(true) stores true into IfReadSuccess, not its inverse.
        /// </summary>
        public void SetIsValidateNo(bool value) { IfReadSuccess = value; }

        public void SetValidateMsg(string value) { ErrMsg = value; }

        public string GetValidateMsg() { return ErrMsg; }

        public void SetLastDate(string value) { EndDate = value; }

        public void SetDwName(string value) { DwName = value; }
    }
}
