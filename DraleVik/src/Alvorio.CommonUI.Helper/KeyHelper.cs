using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;

namespace Alvorio.CommonUI.Helper
{
    /// <summary>
    /// 登录密钥
    /// </summary>
    public static class KeyHelper
    {
        /// <summary>
        /// The licence number the login key stands for (its digits), 0 for a key that is none.
        /// </summary>
        public static uint KeyCheck(string key)
        {
            uint type;
            return uint.TryParse(key, out type) ? type : 0;
        }

        /// <summary>
        /// 登录用户: its user type (YHLX) and name, as the sign-in left them in GlobalCache.
        /// </summary>
        public static KeyUser GetKeyNo()
        {
            return new KeyUser { YHLX = GlobalCache.Instance.UserType, UserName = GlobalCache.Instance.UserName };
        }

        public class KeyUser
        {
            /// <summary>用户类型 (企业用户, 咨询机构, ...)</summary>
            public string YHLX { get; set; }
            public string UserName { get; set; }
        }
    }
}
