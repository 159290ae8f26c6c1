using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Alvorio.QB.Biz;
using Newtonsoft.Json.Linq;

namespace Alvorio.QB.ZLGLSenDog5
{
    public partial class Sense5
    {
        /// <summary>
        /// Registers pfn for the runtime's device messages and reads the keys again. 5 when no key is
        /// plugged in (the callers then end the program); otherwise GetSense5Key's code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Sense5_Server_Register(callback pfn)
        {
            int ret = GetSense5Key(pfn);
            if (Sense5Keys.Count == 0)
                return 5;
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThDelay(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        /// <summary>
        /// 0 when a key carrying the licence logs in to it (IsRegsvredZY).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 IsVipOk(uint LicID)
        {
            return IsRegsvredZY(LicID);
        }

        /// <summary>
        /// The licence given by its number as text; see IsVipDateOk(uint, ...).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 IsVipDateOk(string LicID, ref string strStartDate, ref string strEndDate, ref string strMsg)
        {
            return IsVipDateOk(Convert.ToUInt32(LicID), ref strStartDate, ref strEndDate, ref strMsg);
        }

        /// <summary>
        /// Start and end date of the licence, read from the first key that carries it and logs in.
        /// 1 when no key was found, 2 when none carries the licence, else the runtime's code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt32 IsVipDateOk(uint LicID, ref string strStartDate, ref string strEndDate, ref string strMsg)
        {
            uint rv = Sense5Keys.Count == 0 ? 1u : 2u;
            foreach (SENSE5_Key item in Sense5Keys)
            {
                if (!item.lstLicenseID.Contains(LicID))
                    continue;

                uint handle = LogInKey(LicID, item.KeyNum, ref rv);
                if (rv != SlmErrc.SLM_SUCCESS)
                    continue;

                IntPtr hInfoPtr = IntPtr.Zero;
                rv = SlmRuntime.EPslm_get_info(handle, INFO_TYPE.LICENSE_INFO, INFO_FORMAT_TYPE.JSON, ref hInfoPtr);
                if (rv == SlmErrc.SLM_SUCCESS)
                {
                    JObject info = JObject.Parse(Marshal.PtrToStringAnsi(hInfoPtr));
                    SlmRuntime.EPslm_free(hInfoPtr);
                    strStartDate = GetTime(info.SelectToken(ConstString.CONST_STR_SENSE5_START_TIME).ToString());
                    strEndDate = GetTime(info.SelectToken(ConstString.CONST_STR_SENSE5_END_TIME).ToString(), true);
                }
                SlmRuntime.EPslm_logout(handle);
                if (rv == SlmErrc.SLM_SUCCESS)
                    return 0;
            }

            strMsg = ConstValue.CONST_STR_SENSE5_NOTFIND;
            return rv;
        }
    }
}
