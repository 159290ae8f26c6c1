/*
 * Plain property holders for bid features, qualification validity, bad-behaviour records, regional
 * evaluation settings returned by a service, downloaded component packages and a questionnaire
 * key. None of them holds logic, and most dates, prices and rates are kept as strings, so any
 * parsing or format check happens in the code that reads them.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 投标特征
    /// </summary>
    public class BidFeatureEntity
    {
        public string DanweiGuid { get; set; }
        public string DanWeiName { get; set; }
        public string EndBiaoShuDate { get; set; }
        public string TBMakeMacAddress { get; set; }
        public string CreateGuid { get; set; }
        public string JianSheDanWei { get; set; }
        public string BiaoDuanName { get; set; }
        public string BiaoDuanNo { get; set; }
        public string DaiLiName { get; set; }
        public string PrjName { get; set; }
        public string BidType { get; set; }
        public string BidMethod { get; set; }
        public string EvaluationMethod { get; set; }
        /// <summary>
        /// PriceCeiling and TaxRate are strings, so a caller must parse them before doing
        /// arithmetic; an empty or malformed value fails there, not here.
        /// </summary>
        public string PriceCeiling { get; set; }
        public string Currency { get; set; }
        public string PricingBasis { get; set; }
        public string QuotaBasis { get; set; }
        public string TaxMode { get; set; }
        public string TaxRate { get; set; }
    }

    /// <summary>
    /// 资质证书有效期
    /// </summary>
    public class QualificationInfoEntity
    {
        /// <summary>
        /// Xu is an int, unlike the text fields, so it reads 0 when never set.
        /// </summary>
        public int Xu { get; set; }
        public string ZiZhiName { get; set; }
        public string ZiZhiExpDate { get; set; }
        /// <summary>
        /// IfOutDate is stored apart from ZiZhiExpDate, and nothing here keeps the two consistent.
        /// </summary>
        public bool IfOutDate { get; set; }
    }

    /// <summary>
    /// 企业不良行为
    /// </summary>
    public class BadBehaviorEntity
    {
        public int Xu { get; set; }
        public string BadBehaviorTitle { get; set; }
        public string Person { get; set; }
        public string PubDate { get; set; }
        public string MeasureType { get; set; }
        public string Measure { get; set; }
    }

    /// <summary>
    /// 地区清标配置 (服务返回)
    /// </summary>
    public class QingBiaoInfo
    {
        public string AreaCode { get; set; }
        public string CityCode { get; set; }
        public string Company_Code { get; set; }
        public string XsdCode { get; set; }
        /// <summary>
        /// IsAnBiao and IsBPHBJ are strings rather than bools, so what they mean depends on how
        /// callers compare the text.
        /// </summary>
        public string IsAnBiao { get; set; }
        public string IsBPHBJ { get; set; }
        public string ZBFileSuffix { get; set; }
        public string TBSuffix { get; set; }
        public string UnencryptedTBFileSuffix { get; set; }
        public string unencryptedMidExt { get; set; }
        public string DllVersion { get; set; }
        public string PingBiaoQingBiaoVersion { get; set; }
        public string ZTBCoreVersion { get; set; }
        public string XsdCheckVersion { get; set; }
    }

    /// <summary>
    /// 下载的组件包, each a base64 zip
    /// </summary>
    public class DllInfo
    {
        /// <summary>
        /// Base64 holds the package as base64 text; decoding and unpacking are left to the caller.
        /// </summary>
        public string Base64 { get; set; }
        public string PingBiaoQingBiaoInfo { get; set; }
        public string ZTBCoreInfo { get; set; }
        public string XsdCheckInfo { get; set; }
    }

    /// <summary>
    /// 问卷
    /// </summary>
    public class QuestionInfo
    {
        public string QuestionNaireGuid { get; set; }
    }
}
