namespace DraleVik.Update.Bizlogic
{
    /// <summary>
    /// One package of the server's update list (XmlSerializer, element ArrayOfCompleteInfo/CompleteInfo).
    /// </summary>
    public class CompleteInfo
    {
        public string Version { get; set; }

        public string AreaCode { get; set; }

        public string SoftType { get; set; }

        /// <summary>
        /// 升级包字节数
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// 升级包MD5（Base64）
        /// </summary>
        public string Md5 { get; set; }

        public string RowGuid { get; set; }

        /// <summary>
        /// 下载地址，以 http://[ip] 开头，[ip] 处换成升级列表地址
        /// </summary>
        public string Path { get; set; }
    }
}
