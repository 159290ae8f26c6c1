/*
 * Redeems a point card by sending cardNo and reCharge_Mode from the arguments through GetUserArea.
 * The returned card count, recharge date and result text are stored for the read-only PointCardCnt
 * and the settable RechargeDate and RechargeResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_ReCharge : Service_Base
    {
        #region /Constructors

        public Service_ReCharge() : base(null) { }

        public Service_ReCharge(Dictionary<string, object> arguments) : base(arguments) { }

        #endregion

        #region /Fields

        private int _pointCardCnt;
        private string _rechargeResult;
        private string _rechargeDate;
        #endregion

        #region /Properties

        public int PointCardCnt
        {
            get { return _pointCardCnt; }
        }

        /// <summary>
        /// Caller-assigned values here are overwritten by the next successful Do.
        /// </summary>
        public string RechargeResult
        {
            get { return _rechargeResult; }
            set { _rechargeResult = value; }
        }

        public string RechargeDate
        {
            get { return _rechargeDate; }
            set { _rechargeDate = value; }
        }
        private string _pointCardNo;

        public string PointCardNo
        {
            get { return _pointCardNo; }
            set { _pointCardNo = value; }
        }


        #endregion

        #region /Public Methods

        protected override bool Do()
        {

            Dictionary<string, object> entityTable = null;
            bool result = false;

            try
            {
                // Convert.ToString turns a null argument into an empty string, but a missing key
                // throws KeyNotFoundException, which is caught below.
                Dictionary<string, string> sArgs = new Dictionary<string, string>
                {
                    {"cardNo", Convert.ToString(_arguments["cardNo"])},
                    {"reCharge_Mode", Convert.ToString(_arguments["reCharge_Mode"]) },
                };

                entityTable = GetUserArea("qb_user", "QingBiao_ReCharge", sArgs);
                // An empty result sets a fixed failure message, while an exception stores
                // err.ToString instead.
                if (entityTable.Count <= 0)
                {
                    _exceptionInfo = "充值失败！";
                    return false;
                }

                // A non-numeric PointCardCnt throws before the date and result change. A missing
                // later key leaves the count already updated.
                _pointCardCnt = Convert.ToInt32(entityTable["PointCardCnt"]);
                _rechargeDate = Convert.ToString(entityTable["RechargeDate"]);
                _rechargeResult = Convert.ToString(entityTable["RechargeResult"]);
                result = true;
            }
            catch (Exception err)
            {

                _exceptionInfo = err.ToString();
               
            }

            return result;
        }

        #endregion
    }


}
