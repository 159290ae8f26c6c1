namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// 资料归类激活参数实体类
    /// </summary>
    public class ActivationParams
    {
        /// <summary>
        /// 校验数据
        /// </summary>
        public string ValidateData { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public Paras paras { get; set; }
    }
}
