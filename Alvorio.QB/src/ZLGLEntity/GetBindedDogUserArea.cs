namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 锁绑定的区域信息
    /// </summary>
    public class GetBindedDogUserArea
    {
    }
}
