using Alvorio.QB.QingBiaoHelper;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>Members part 003's result panel reads</summary>
    public partial class QingBiao_Pro
    {
        /// <summary>本次清标的投标文件（QBPrepare 记下的原路径）</summary>
        public string TBFilePath { get { return SystemContext.GetCurrentConfig().OriginalTBFilePath; } }
        /// <summary>本次清标是否用新清单清标（QBPrepare 记下）</summary>
        public bool IsNewQb { get { return SystemContext.GetCurrentConfig().IsNewQingDan; } }
    }
}
