/*
 * Carries a user balance and a surcharge amount as unvalidated strings; each property just reads
 * and writes its backing field, so null or non-numeric text is stored as given.
 */
namespace Alvorio.QB.QingBiaoEntity
{
    public class UserMoneyEntity
    {
        #region 用户余额
        private string _userMoney;
        /// <summary>
        /// 用户余额
        /// </summary>
        public string UserMoney
        {
            get { return _userMoney; }
            set { _userMoney = value; }
        }

        #endregion

        #region 评标附加费
        private string _qingBiaoMoney;

        public string QingBiaoMoney
        {
            get { return _qingBiaoMoney; }
            set { _qingBiaoMoney = value; }
        }
        #endregion
    }
}
