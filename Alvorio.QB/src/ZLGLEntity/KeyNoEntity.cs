namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 加密锁序列号 (the shell number and serial number read from the dongle). The Set* methods write the same
    /// values as the properties.
    /// </summary>
    public class KeyNoEntity
    {
        /// <summary>是否读取成功</summary>
        public bool IfReadSuccess { get; set; }
        /// <summary>外壳号</summary>
        public string ShellNo { get; set; }
        /// <summary>序列号</summary>
        public string SerialNo { get; set; }
        /// <summary>错误信息</summary>
        public string ErrorMsg { get; set; }
        /// <summary>程序化审核开关 ("1": 更新诚信库数据)</summary>
        public string sfkg { get; set; }
        /// <summary>企业组</summary>
        public string QYGroup { get; set; }

        /// <summary>锁号 (the shell number)</summary>
        public string KeyNo { get { return ShellNo; } }

        public void SetIsValid(bool value) { IfReadSuccess = value; }

        public void SetComName(string value) { ShellNo = value; }

        public void SetNumber(string value) { SerialNo = value; }

        public void SetValidMsg(string value) { ErrorMsg = value; }
    }
}
