namespace Alvorio.CommonUI.Types
{
    /// <summary>
    /// 消息框类别
    /// </summary>
    public enum MessageType
    {
        Info = 1,
        Error = 2
    }
}
