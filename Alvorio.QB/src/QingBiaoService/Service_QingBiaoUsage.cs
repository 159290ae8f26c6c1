/*
 * Fetches the current user's used and remaining counts through GetUserArea, keyed by
 * GlobalQingBiao.gUser.UserGuid. It stores them for the Used and Remain getters.
 */
using Alvorio.QB.QingBiaoModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_QingBiaoUsage : Service_Base
    {
        #region /Constructors

        public Service_QingBiaoUsage() : base(null) { }

        public Service_QingBiaoUsage(Dictionary<string, object> arguments) : base(arguments) { }

        #endregion

        #region /Fields

        /// <summary>
        /// Both stay 0 until Do succeeds. A failed later call keeps the old values, or updates Used
        /// but not Remain if converting Remain throws.
        /// </summary>
        private int _used;
        private int _remain;

        #endregion

        #region /Properties

        public int Used
        {
            get { return _used; }
        }

        public int Remain
        {
            get { return _remain; }
        }

        #endregion

        #region /Public Methods

        protected override bool Do()
        {

            Dictionary<string, object> entityTable = null;
            bool result = false;

            try
            {
                Dictionary<string, string> sArgs = new Dictionary<string, string>

                {
                    {"userGuid", GlobalQingBiao.gUser.UserGuid },

                };

                entityTable = GetUserArea("qb_user", "QingBiao_Usage", sArgs);
                // An empty result records a fixed message. A missing Used or Remain key or a
                // non-numeric value throws, and the catch stores the full exception text instead.
                if (entityTable.Count <= 0)
                {
                    _exceptionInfo = "获取清标使用情况失败！";
                    return false;
                }

                _used = Convert.ToInt32(entityTable["Used"]);
                _remain = Convert.ToInt32(entityTable["Remain"]);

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
