namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 枚举类
    /// </summary>
    public class MyEnum
    {
        /// <summary>
        /// 请求来源软件实体
        /// </summary>
        public enum  FromTool
        {
            /// <summary>
            /// Values start at 1, so a default of 0 matches no member of this enum.
            /// </summary>
            投标文件制作软件 = 1,
            造价软件 = 2
        }
        /// <summary>
        /// 请求来源页面
        /// </summary>
        public enum  FromPage
        {
            /// <summary>
            /// These numbers may be stored or sent as plain integers, so keep existing values
            /// unchanged and add new pages with new numbers.
            /// </summary>
            标书检查 = 1,
            控制价比较 = 2,
            自检表 = 3
        }

        /// <summary>
        /// 清标请求来源（QingBiaoProcess 的 qbFrom 参数）
        /// </summary>
        public class QBFrom
        {
            /// <summary>
            /// 客户端：清标完成后显示检查汇总
            /// </summary>
            public const string client = "1";
        }

        /// <summary>
        /// 用户类型
        /// </summary>
        public enum UserType
        {

            账号管理员=1,
            标书制作员=2,
            领导=3,

        }

        /// <summary>
        /// 工程类型
        /// </summary>
        public enum ProjectType
        {
            房屋与市政=1,
            交通=2,
            水利=3,
            政府采购=4,
            土地整理=5,
            铁路=6
        }

        /// <summary>
        /// 控制价类型枚举
        /// </summary>
        public enum KzjType {
            /// <summary>
            /// Each member maps to a fixed number; renumbering would change any stored or
            /// transmitted values.
            /// </summary>
            投标总价 = 1,
            投标单价 = 2,
            人工材料机械管理 = 3,
            措施费合计 = 4,
            措施费单价 = 5
        }
    }
}
