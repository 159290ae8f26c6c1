/*
 * Extends PingBiao_Parameter with further columns. Unlike the properties in the other part of the
 * class, these keep no private field: each getter reads through Get<T>, and each setter goes
 * through Record with the column name and a DbType. None of these names appears in GetTableFields,
 * and FillEntity does not set them, so loading a row through FillEntity leaves them untouched.
 * Setting one still calls Record, just as the setters in the other part do.
 */
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// Columns the importer writes, recorded like the others.
    /// </summary>
    public partial class PingBiao_Parameter
    {
        /// <summary>
        /// The strings given to Get and Record must match the table column exactly, because nothing
        /// else ties the property to its column.
        /// </summary>
        public string FixConfig { get { return Get<string>("FixConfig"); } set { Record("FixConfig", DbType.String, value); } }
        public string TenderPlanGuid { get { return Get<string>("TenderPlanGuid"); } set { Record("TenderPlanGuid", DbType.String, value); } }
        public string TechevaEliminateItem { get { return Get<string>("TechevaEliminateItem"); } set { Record("TechevaEliminateItem", DbType.String, value); } }
        public string BusiEvaEliminateItem { get { return Get<string>("BusiEvaEliminateItem"); } set { Record("BusiEvaEliminateItem", DbType.String, value); } }
        public string PriceEliminateItem { get { return Get<string>("PriceEliminateItem"); } set { Record("PriceEliminateItem", DbType.String, value); } }
        public string AverageCalculationMethod { get { return Get<string>("AverageCalculationMethod"); } set { Record("AverageCalculationMethod", DbType.String, value); } }
        public string AverageBenchmark { get { return Get<string>("AverageBenchmark"); } set { Record("AverageBenchmark", DbType.String, value); } }
        public string FinalCalculationMethod { get { return Get<string>("FinalCalculationMethod"); } set { Record("FinalCalculationMethod", DbType.String, value); } }
        public string BuildMoneyCalculation { get { return Get<string>("BuildMoneyCalculation"); } set { Record("BuildMoneyCalculation", DbType.String, value); } }
        /// <summary>
        /// TechevaMaximum and TechevaMinimum are stored and recorded as strings, so any numeric use
        /// has to parse them first.
        /// </summary>
        public string TechevaMaximum { get { return Get<string>("TechevaMaximum"); } set { Record("TechevaMaximum", DbType.String, value); } }
        public string TechevaMinimum { get { return Get<string>("TechevaMinimum"); } set { Record("TechevaMinimum", DbType.String, value); } }
        public string FinalCalculationTotalpoint { get { return Get<string>("FinalCalculationTotalpoint"); } set { Record("FinalCalculationTotalpoint", DbType.String, value); } }
        /// <summary>
        /// The Missfield columns are strings here, while PingBiao_PFD keeps its MissField as an
        /// int, so moving a value between the two needs a conversion.
        /// </summary>
        public string FinalCalculationMissfield { get { return Get<string>("FinalCalculationMissfield"); } set { Record("FinalCalculationMissfield", DbType.String, value); } }
        public string BusiEvaMissfield { get { return Get<string>("BusiEvaMissfield"); } set { Record("BusiEvaMissfield", DbType.String, value); } }
        public string PriceMissfield { get { return Get<string>("PriceMissfield"); } set { Record("PriceMissfield", DbType.String, value); } }
        public string StatisticsPriceMissfield { get { return Get<string>("StatisticsPriceMissfield"); } set { Record("StatisticsPriceMissfield", DbType.String, value); } }
        public string TechevaMissfield { get { return Get<string>("TechevaMissfield"); } set { Record("TechevaMissfield", DbType.String, value); } }
        public string UNCode { get { return Get<string>("UNCode"); } set { Record("UNCode", DbType.String, value); } }
        public string ChangeUN { get { return Get<string>("ChangeUN"); } set { Record("ChangeUN", DbType.String, value); } }
        /// <summary>
        /// From here to RejectRate, the rate and ratio columns are double and recorded as
        /// DbType.Double, not DbType.Decimal like the pass points in the other part, so they carry
        /// binary floating-point rounding.
        /// </summary>
        public double AverageDifferenceRate { get { return Get<double>("AverageDifferenceRate"); } set { Record("AverageDifferenceRate", DbType.Double, value); } }
        public double MinusRate { get { return Get<double>("MinusRate"); } set { Record("MinusRate", DbType.Double, value); } }
        public double MinusRateMaximum { get { return Get<double>("MinusRateMaximum"); } set { Record("MinusRateMaximum", DbType.Double, value); } }
        public double TechAllXRate { get { return Get<double>("TechAllXRate"); } set { Record("TechAllXRate", DbType.Double, value); } }
        public double TechAllYRate { get { return Get<double>("TechAllYRate"); } set { Record("TechAllYRate", DbType.Double, value); } }
        public double BusiAllXRate { get { return Get<double>("BusiAllXRate"); } set { Record("BusiAllXRate", DbType.Double, value); } }
        public double BusiAllYRate { get { return Get<double>("BusiAllYRate"); } set { Record("BusiAllYRate", DbType.Double, value); } }
        public double PriceAllXRate { get { return Get<double>("PriceAllXRate"); } set { Record("PriceAllXRate", DbType.Double, value); } }
        public double PriceAllYRate { get { return Get<double>("PriceAllYRate"); } set { Record("PriceAllYRate", DbType.Double, value); } }
        public double FinalAllXRate { get { return Get<double>("FinalAllXRate"); } set { Record("FinalAllXRate", DbType.Double, value); } }
        public double FinalAllYRate { get { return Get<double>("FinalAllYRate"); } set { Record("FinalAllYRate", DbType.Double, value); } }
        public double BuildMoneyFloatRatio { get { return Get<double>("BuildMoneyFloatRatio"); } set { Record("BuildMoneyFloatRatio", DbType.Double, value); } }
        public double MaxPointIsOneRefValue { get { return Get<double>("MaxPointIsOneRefValue"); } set { Record("MaxPointIsOneRefValue", DbType.Double, value); } }
        public double RejectRate { get { return Get<double>("RejectRate"); } set { Record("RejectRate", DbType.Double, value); } }
        /// <summary>
        /// PriceEvaMethod is the only int column in this part, and it is recorded as DbType.Int32.
        /// </summary>
        public int PriceEvaMethod { get { return Get<int>("PriceEvaMethod"); } set { Record("PriceEvaMethod", DbType.Int32, value); } }
    }
}
