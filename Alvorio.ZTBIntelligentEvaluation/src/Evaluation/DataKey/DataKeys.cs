namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.DataKey
{
    /// <summary>
    /// 投标单位列表的字段名
    /// </summary>
    public static class FieldKey
    {
        /// <summary>投标报价</summary>
        public const string Price = "TouBiaoPrice";
    }
}

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.DataKey.BaoJiaCalc
{
    /// <summary>
    /// 单价字段名
    /// </summary>
    public static class DJKey
    {
        /// <summary>单位价格【专用】</summary>
        public const string Zhuan_Price = "Zhuan_Price";
    }
}

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    /// 计算参数名
    /// </summary>
    public enum CalcParameterKey { ControlPrice, DanWeiGuid }
}
