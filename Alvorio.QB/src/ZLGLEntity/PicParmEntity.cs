namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 图片配置 (the picture settings the SOAP service GetMaxLongWidthForCaPDFConvertImage answers, as JSON)
    /// </summary>
    public class PicParmEntity
    {
        public string PicWidth { get; set; }
        public string PicHeight { get; set; }
        public string PicMinDPI { get; set; }
    }
}
