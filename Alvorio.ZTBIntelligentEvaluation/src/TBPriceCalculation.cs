namespace Alvorio.ZTBIntelligentEvaluation
{
    /// <summary>
    /// 投标报价计算: holds the session whose bidders' prices are scored with BiaoJiaCalcHelper.
    /// </summary>
    public class TBPriceCalculation
    {
        protected readonly ZTBIntelEvalHelper m_ztbIntelEvalHelper;

        public TBPriceCalculation(ZTBIntelEvalHelper helper)
        {
            m_ztbIntelEvalHelper = helper;
        }
    }
}
