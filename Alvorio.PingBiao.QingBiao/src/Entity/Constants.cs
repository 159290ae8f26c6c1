// Constants the Eco_TD checks name.
namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>Adjustment types and error types written to the Eco_TD result rows.</summary>
    public static class PingBiao_Eval_Zonghe_Result
    {
        /// <summary>
        /// Adjustment kinds for measure items and for provisional materials. These are compile-time
        /// constants, so a changed text reaches only assemblies rebuilt against this one.
        /// </summary>
        public const string TiaoZhengType_Csxm1QueX = "措施项目缺项";
        public const string TiaoZhengType_Csxm1CQM = "措施项目重名";
        public const string TiaoZhengType_Csxm1BFTZX = "措施项目不符调整";
        public const string TiaoZhengType_Csxm1MingChengBFTZX = "措施项目名称不符调整";
        public const string TiaoZhengType_Csxm1SBQX = "措施项目设备缺项";
        public const string TiaoZhengType_Csxm1ZhuanYeYS = "措施项目专业有误";
        public const string TiaoZhengType_ZgclWzQxTzje = "暂估材料未找到";
        public const string TiaoZhengType_ZgclDyTzje = "暂估材料多余";
        public const string TiaoZhengType_ZgclZfbj = "暂估材料重复报价";
        public const string TiaoZhengType_ZgclTzQtBxnsWzjs = "暂估材料投标报法与招标不符";
        /// <summary>
        /// Short error labels: missing item, extra item and repeated item.
        /// </summary>
        public const string ErrorType_QueX = "缺项";
        public const string ErrorType_DuoX = "多项";
        public const string ErrorType_AccordItemRepeat = "重复";
    }

    public static class PingBiao_TB_DWGC_BaseInfo
    {
        /// <summary>
        /// Sub-project type code, compared as the literal text ZG.
        /// </summary>
        public const string BiaoShiFu_DwType_ZG = "ZG";
    }
}
