namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 图片列表的一行: 序号与图片路径
    /// </summary>
    public class PicEntity
    {
        public string Num { get; set; }
        public string PicPath { get; set; }
    }
}
