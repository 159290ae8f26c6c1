/*
 * Sends one usage report through BridgeInvokeHel. The report joins the global project's area code
 * with the file version of a DLL in the application's base directory.
 */
namespace Alvorio.QB.QingBiaoHelper
{
    using Alvorio.QB;
    using Alvorio.QB.QingBiaoModel;
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using System;

    public class RecordHelper
    {
        /// <summary>
        /// Reports usage with the version of Alvorio.Builder.ADTPL.dll. Failures are only logged
        /// and never thrown to the caller.
        /// </summary>
        public static void RecordAnBiao()
        {
            try
            {
                String fileVersion = DownDllHelper.GetVersion(AppDomain.CurrentDomain.BaseDirectory + "Alvorio.Builder.ADTPL.dll");

                // A true result ends the call. Empty strings fill the other three arguments.
                if (new BridgeInvokeHel().LogUseAnBiao(GlobalQingBiao.gPro.AreaCode, "", fileVersion, "", ""))
                {
                    return;
                }

                // Reached only when the report returns false. The network status is logged with it
                // to help tell connectivity problems apart.
                Log.Write2LogFiles("LogUseAnBiao failed, network status: " + QingBiaoCommon.SysManage.NetWorkStatus().ToString());
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("investigate \r\n" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }
}
