namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 原始风险信息
    /// </summary>
    public class OriginalWarnEntity
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Xu { get;set; }

        /// <summary>
        /// 页码
        /// </summary>
        public string PageNo { set; get; }

        /// <summary>
        /// 详细信息
        /// </summary>
        public string Details { set; get; }

        /// <summary>
        /// 班组
        /// </summary>
        public string Team { set; get; }

        /// <summary>
        /// 个人
        /// </summary>
        public string Person { set; get; }
    }
}
