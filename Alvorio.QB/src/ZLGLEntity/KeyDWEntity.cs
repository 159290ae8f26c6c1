namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 读取加密锁单位名称的结果
    /// </summary>
    public class KeyDWEntity
    {
        /// <summary>
        /// 是否读取成功
        /// </summary>
        public bool IfReadSuccess { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string DWName { get; set; }

        /// <summary>
        /// 锁的单位名称 (006's name for DWName); the Set* methods write the same values as the properties.
        /// </summary>
        public string keyName { get { return DWName; } }

        public void SetIsDwValid(bool value) { IfReadSuccess = value; }

        public void SetValidMsg(string value) { ErrorMsg = value; }

        public void SetDeptName(string value) { DWName = value; }
    }
}
