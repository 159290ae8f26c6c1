namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 资料归类激活参数
    /// </summary>
    public class Paras
    {
    }
}
