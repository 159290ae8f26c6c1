/*
 * Holds two deduction amounts as plain strings with no parsing or validation, so callers must
 * convert and check them before doing arithmetic; null or non-numeric text passes through
 * unchanged.
 */
namespace Alvorio.QB.QingBiaoEntity
{
    public class CostMoneyEntity
    {
        #region 扣除人工时费金额

        private string _costQingBiaoMoney;

        /// <summary>
        /// 扣除人工时费金额
        /// </summary>

        public string CostQingBiaoMoney
        {
            get { return _costQingBiaoMoney; }
            set { _costQingBiaoMoney = value; }
        }

        #endregion

        #region 扣除评标情报系统金额
        private string _costAlvorioMoney;
        /// <summary>
        /// 扣除评标情报系统金额
        /// </summary>
        public string CostAlvorioMoney
        {
            get { return _costAlvorioMoney; }
            set { _costAlvorioMoney = value; }
        }
        #endregion
    }
}
