namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 登录实体类
    /// </summary>
    public class LoginEntity
    {
        /// <summary>
        /// 用户id
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 头像地址
        /// </summary>
        public string HeadPicUrl { get; set; }

        /// <summary>
        /// 是否登录成功
        /// </summary>
        public bool IfLoginSuccess { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg { get; set; }
    }
}
