/*
 * Holds the QingBiao session state as static globals and builds it in stages. InitQingBiao must
 * run first. It creates every global object and fills machine and version data in gInfo. It
 * fetches the remote info list only when the network check passes. It then loads check lists,
 * export settings and SQL from the helper classes, and reports failure through a ReturnInfo
 * instead of throwing. InitQBProInfo copies one selected info record into gPro and
 * gInfo.CurQBInfo. InitQB rebuilds gDate and gPro and feeds InitQBProInfo either that stored
 * record or one matched by area code. InitQBSetInfo replaces gSet and reloads only its four check
 * lists.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.QB.QingBiaoModel
{
    public static class GlobalQingBiao
    {
        /// <summary>
        /// Backing fields for the static properties below. They stay null until InitQingBiao
        /// assigns them, and every caller in the process shares them.
        /// </summary>
        private static QingBiao_User _gUser;
        private static QingBiao_Info _gInfo;
        private static QingBiao_Pro _gPro;
        private static QingBiao_Date _gDate;
        private static QingBiao_Set _gSet;
        private static QingBiao_Set _gSetItem;
        private static QingBiao_Sql _gSql;
        private static MyProject _gMyProject;
        /// <summary>
        /// References to DSkin progress controls, held here so other code can reach them. Nothing
        /// in this class assigns or reads them.
        /// </summary>
        private static DSkin.Controls.DSkinProgressBar _processBar;
        private static DSkin.Controls.DSkinLabel _processMsgLabel;
        private static DSkin.Controls.DSkinLabel _processPerLabel;

        public static QingBiao_User gUser { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gUser; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gUser = value; } }
        public static QingBiao_Info gInfo { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gInfo; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gInfo = value; } }
        public static QingBiao_Pro gPro { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gPro; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gPro = value; } }
        public static QingBiao_Date gDate { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gDate; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gDate = value; } }
        public static QingBiao_Set gSet { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gSet; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gSet = value; } }
        public static QingBiao_Set gSetItem { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gSetItem; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gSetItem = value; } }
        public static QingBiao_Sql gSql { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gSql; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gSql = value; } }
        public static MyProject gMyProject { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gMyProject; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gMyProject = value; } }

        public static DSkin.Controls.DSkinProgressBar processBar { [MethodImpl(MethodImplOptions.NoInlining)] get { return _processBar; } [MethodImpl(MethodImplOptions.NoInlining)] set { _processBar = value; } }
        public static DSkin.Controls.DSkinLabel processMsgLabel { [MethodImpl(MethodImplOptions.NoInlining)] get { return _processMsgLabel; } [MethodImpl(MethodImplOptions.NoInlining)] set { _processMsgLabel = value; } }
        public static DSkin.Controls.DSkinLabel processPerLabel { [MethodImpl(MethodImplOptions.NoInlining)] get { return _processPerLabel; } [MethodImpl(MethodImplOptions.NoInlining)] set { _processPerLabel = value; } }

        /// <summary>
        /// 初始化清标参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReturnInfo InitQingBiao()
        {
            // Starts as success with an empty message. Only the outer catch turns it into a
            // failure, so errors caught by the inner try still return success.
            var returnInfo = new ReturnInfo();
            returnInfo.msg = "";
            returnInfo.isSuccess = true;

            try
            {
                gUser = new QingBiao_User();
                gInfo = new QingBiao_Info();
                gPro = new QingBiao_Pro();
                gDate = new QingBiao_Date();
                gSet = new QingBiao_Set();
                // Only this method assigns gSet.Instance. InitQB later reads
                // gSet.Instance.AreasInfo[0], and InitQBSetInfo builds a new gSet without
                // assigning Instance.
                gSet.Instance = new Instance();
                gSetItem = new QingBiao_Set();
                gSql = new QingBiao_Sql();
                gMyProject = new MyProject();

                // The default mode is economic check on and technical check off. InitQBProInfo and
                // InitQBSetInfo repeat the same defaults.
                gPro.IsEcoCheck = true;
                gPro.IsTecCheck = false;

                //初始化清标Info信息
                #region 初始化清标Info信息
                if (QingBiaoCommon.SysManage.NetWorkStatus())
                {
                    // This runs only when the network check passes. Otherwise IP, version data and
                    // listQingBiaoInfo stay unassigned, and IsInitSuccess is not set here.
                    gInfo.IP = QingBiaoCommon.SysManage.GetIPAddress();
                    gInfo.IPAreaName = QingBiaoCommon.SysManage.GetIPAreaName();
                    gInfo.OSVersion = Environment.OSVersion.VersionString;
                    gInfo.SoftwareVersion = System.Configuration.ConfigurationManager.AppSettings["Version"];
                    gInfo.Mac = QingBiaoCommon.SysManage.WMIGetMACString();
                    // Set before the service call, so it stays true even when the remote request
                    // fails or throws.
                    gPro.IsInitSuccess = true;
                    try
                    {
                        var service_InitInfo = new Alvorio.QB.QingBiaoService.Service_InitInfo();
                        // .Result blocks until the task finishes. A fault inside the task surfaces
                        // as an AggregateException that the inner catch logs, so service problems
                        // never fail the whole initialization.
                        if (service_InitInfo.GetTask().Result)
                        {
                            gInfo.listQingBiaoInfo = service_InitInfo.QingBiaoInfos;
                        }
                        else
                        {
                            ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("服务请求失败，错误信息：" + service_InitInfo.ExceptionInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("初始化Info信息异常！" + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                }
                #endregion

                // These helper loads run whether or not the network is up. An exception in any of
                // them jumps to the outer catch, which leaves the later lists and SQL unassigned
                // while earlier globals stay set.
                gSet.listDQCheckInfo = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetDQCheckInfo();
                gSet.listNewDBCheckInfo = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetNewDBCheckInfo();
                gSet.listDQDecompress = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetDQDecompressInfo();
                gSet.listDQXsdCheck = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetXsdCode();
                ((QingBiao_Set)gSet).listLicenseID = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetLicenseID();
                // Stores the export settings in the static Current of another class rather than in
                // gSet.
                QingBiaoBizlogic.QingBiaoExportSet.Current = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetExportSet();
                gSql.oldCheckSql = Alvorio.QB.QingBiaoHelper.DQCheckSearchItemHelper.GetOldDQCheckSql();
                gSql.newCheckSql = Alvorio.QB.QingBiaoHelper.DQCheckSearchItemHelper.GetNewDQCheckSql();
            }
            catch (Exception ex)
            {
                ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("初始化失败！" + ex.Message + Environment.NewLine + ex.StackTrace);
                returnInfo.msg = "清标初始化失败！";
                returnInfo.isSuccess = false;
            }
            return returnInfo;
        }
        /// <summary>
        /// 初始化清标Pro信息，根据选择的标段情况
        /// </summary>
        /// <param name="qbInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitQBProInfo(ZTBIntelligentEvaluation.Entity.QingBiaoInfo qbInfo)
        {
            // Resets all four flags first, so a record with a null IsAnBiao or IsBPHBJ does not
            // inherit values from an earlier selection.
            gPro.IsEcoCheck = true;
            gPro.IsTecCheck = false;
            gPro.IsAllowAnBiao = false;
            gPro.IsAllowBPHBj = false;

            // Both values must be present; if either is null, both permissions stay false. Each
            // value is converted through an integer, so 1 or any nonzero number gives true and 0
            // gives false. A non-numeric string makes Convert.ToInt32 throw FormatException.
            if (qbInfo.IsAnBiao != null && qbInfo.IsBPHBJ != null)
            {
                gPro.IsAllowAnBiao = Convert.ToBoolean(Convert.ToInt32(qbInfo.IsAnBiao));
                gPro.IsAllowBPHBj = Convert.ToBoolean(Convert.ToInt32(qbInfo.IsBPHBJ));
            }

            #region 标段优化
            // Null or empty codes are stored as an empty string, so later readers of these three
            // fields never see null.
            gPro.AreaCode = !string.IsNullOrEmpty(qbInfo.AreaCode) ? qbInfo.AreaCode : "";
            gPro.CityCode = !string.IsNullOrEmpty(qbInfo.CityCode) ? qbInfo.CityCode : "";
            gPro.CheckXsdCode = !string.IsNullOrEmpty(qbInfo.XsdCode) ? qbInfo.XsdCode : "";
            // Keeping the record lets InitQB reuse it instead of searching the list again.
            gInfo.CurQBInfo = qbInfo;
            #endregion
        }
        /// <summary>
        /// 初始化清标参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitQB()
        {
            Alvorio.ZTBIntelligentEvaluation.Entity.QingBiaoInfo infos = null;
            gDate = new QingBiao_Date();
            // Fresh objects drop any flags and dates from an earlier run, and InitQBProInfo then
            // fills the new gPro.
            gPro = new QingBiao_Pro();
            if (gInfo.CurQBInfo != null)
            {
                infos = gInfo.CurQBInfo;
            }
            else
            {
                // The fallback picks the first entry whose AreaCode equals that of the first
                // AreasInfo item. It needs gSet.Instance with at least one area and a non-null
                // listQingBiaoInfo. If nothing matches, FirstOrDefault returns null and
                // InitQBProInfo throws NullReferenceException on its first read of qbInfo.
                infos = gInfo.listQingBiaoInfo.Where(s =>
                    s.AreaCode == gSet.Instance.AreasInfo[0].AreaCode).FirstOrDefault();
            }
            InitQBProInfo(infos);
        }
        /// <summary>
        /// 初始化清标设置信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitQBSetInfo()
        {
            // gPro must already exist, so InitQingBiao or InitQB has to run before this method.
            gPro.IsEcoCheck = true;
            gPro.IsTecCheck = false;
            // The new gSet receives only these four lists. Instance and listLicenseID are not
            // assigned here.
            gSet = new QingBiao_Set();
            gSet.listDQCheckInfo = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetDQCheckInfo();
            gSet.listNewDBCheckInfo = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetNewDBCheckInfo();
            gSet.listDQDecompress = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetDQDecompressInfo();
            gSet.listDQXsdCheck = Alvorio.QB.QingBiaoHelper.DQCheckItemHelper.GetXsdCode();
        }
    }
}
