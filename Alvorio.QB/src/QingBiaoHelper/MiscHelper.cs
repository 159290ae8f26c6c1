using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 结果面板的版本信息与结果树的名称
    /// </summary>
    public static class MiscHelper
    {
        /// <summary>
        /// 文件校验结果树的根节点
        /// </summary>
        public const string WJJYName = "文件校验";
        /// <summary>
        /// 公平公正性结果树的根节点
        /// </summary>
        public const string WJXYName = "公平公正性排查";
        /// <summary>
        /// 暗标结果树的根节点
        /// </summary>
        public const string ABYHName = "暗标排查";

        /// <summary>
        /// 本次清标的版本信息
        /// </summary>
        public static VersionInfo VersionInfo { get; } = new VersionInfo();
    }

    /// <summary>
    /// 本次清标显示哪些结果：经济标检查显示文件校验，技术标检查显示暗标排查
    /// </summary>
    public class VersionInfo
    {
        public bool ShowFileCheck { get { return GlobalQingBiao.gPro.IsEcoCheck; } }
        public bool ShowAnBiao { get { return GlobalQingBiao.gPro.IsTecCheck; } }
        /// <summary>
        /// 文件类型：技术标检查的文件为暗标文件
        /// </summary>
        public string FileType { get { return GlobalQingBiao.gPro.IsTecCheck ? "AnBiao" : ""; } }
    }
}
