namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>暗标检查点的一条错误</summary>
    public class CheckPointError
    {
        public string errMsg { get; set; }
        public string CheckPointType { get; set; }
        public string ErrorType { get; set; }
        public string ErrorContent { get; set; }
        public string Position { get; set; }
        public string PageNumber { get; set; }
        public string StandardValue { get; set; }
        public string Remark { get; set; }
    }
}
