namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 偏离度展示信息
    /// </summary>
    public class PFDEntity
    {
        /// <summary>
        /// 偏离程度
        /// </summary>
        public string PFDType { get; set; }

        /// <summary>
        /// 偏离项名称
        /// </summary>
        public string PFDName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string PFDRemark { get; set; }

        /// <summary>
        /// 偏离度地图
        /// </summary>
        public string PFDMapUrl { get; set; }

        /// <summary>
        /// 偏离度地图路径
        /// </summary>
        public string PFDMapPath { get; set; }
    }
}
