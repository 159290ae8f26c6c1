/*
 * Regional quote calculator that only forwards its region string to the base calculator.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.RegionIndividuation
{
    /// <summary>
    /// 安徽合肥报价公式
    /// </summary>
    public class BiaoJiaCalc_AnHui : BiaoJiaCalc
	{
        public BiaoJiaCalc_AnHui(string DQInfo) : base(DQInfo)
        {
		}
    }
}
