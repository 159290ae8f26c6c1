/*
 * Maps an area code to the path of a server settings XML file by comparing it with four fixed
 * codes, each of which gets its path from its own class's GetServerSetXmlPath call.
 */
using DataBaseInterFace;
using Alvorio.PingBiao.QingBiao;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoModel.BeiAnDataCheck;
using Alvorio.XSDHelper;
using Alvorio.ZTBIntelligentEvaluation;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoModel.DataModels.Measure;
using Alvorio.QB.QingBiaoModel.DataModels.XMJBXXHZ;
using Alvorio.ZTBIntelligentEvaluation.Model;
using Alvorio.ZTBIntelligentEvaluation.Common;
using SelectionEngine.Entity;
using Alvorio.QB.QingBiaoBizlogic.ZTBFileCheck;
using Alvorio.QB.QingBiaoCommon;
using Newtonsoft.Json;
using Alvorio.QB.QingBiaoModel.DataModels.Invoice;
using Alvorio.QB.QingBiaoModel.DataModels.PayApplication;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 清单编制帮助类
    /// </summary>

    public partial class QingBiaoCommonHelper
    {
        #region 获取资源配置

        /// <summary>
        /// Codes are matched exactly and in order, so a code with padding or another format matches
        /// nothing, and a null code falls through every branch.
        /// </summary>
        public static string GetResourceXml(string areaCode)
        {
            // Stays empty when no branch matches, so callers get an empty string, never null, for
            // an unknown code.
            string resourceXmlFilePath = "";
            if (areaCode == "340103")//合肥市
            {
                resourceXmlFilePath = HF.GetServerSetXmlPath();
            }
            else if (areaCode == "340104")
            {
                resourceXmlFilePath = FY.GetServerSetXmlPath();
            }
            else if (areaCode == "340199")
            {
                resourceXmlFilePath = TZ.GetServerSetXmlPath();
            }
            else if (areaCode == "340121")
            {
                resourceXmlFilePath = CFX.GetServerSetXmlPath();
            }
            return resourceXmlFilePath;
        }
        #endregion
    }
}
