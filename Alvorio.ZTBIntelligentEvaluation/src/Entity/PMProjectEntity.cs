namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 项目经理实体类
    /// </summary>
    public class PMProjectEntity
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Xu { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 项目经理姓名
        /// </summary>
        public string PMName { get; set; }

        /// <summary>
        /// 中标日期
        /// </summary>
        public string ZhongBiaoDate { get; set; }

        /// <summary>
        /// 公告时间
        /// </summary>
        public string PubDate { get; set; }

        /// <summary>
        /// 中标金额
        /// </summary>
        public string ZhongBiaoMoneyDes { get; set; }

        /// <summary>
        /// 下浮率
        /// </summary>
        public string FloatRate { get; set; }

        /// <summary>
        /// 工期
        /// </summary>
        public string GongQi { get; set; }

        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 建设单位名称
        /// </summary>
        public string JianSheDanWeiName { get; set; }

        /// <summary>
        /// 中标单位名称
        /// </summary>
        public string ZBDanWeiName { get; set; }

        /// <summary>
        /// 项目经理证件
        /// </summary>
        public string PositionCode { get; set; }
        public string RoleName { get; set; }
        public string PositionName { get; set; }
        public string Personnel_Name { get; set; }
        public string Certificate_No { get; set; }
        public string CertificateTypeName { get; set; }
        public string CategoryName { get; set; }
        public string TitleClassName { get; set; }
    }
}
