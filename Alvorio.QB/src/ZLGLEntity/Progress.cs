namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 正在进行中的业务
    /// </summary>
    public class Progress
    {
    }
}
