namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 本次清标的结果来源
    /// </summary>
    public static class YQTBModel
    {
        /// <summary>
        /// 是否为新清单清标的结果
        /// </summary>
        public static bool GetYQFlg()
        {
            return GlobalQingBiao.gPro.IsNewQb;
        }
    }
}
