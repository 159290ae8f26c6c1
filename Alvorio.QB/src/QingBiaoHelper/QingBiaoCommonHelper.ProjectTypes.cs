/*
 * Looks up an assembly file per area code under the application base directory, creates its
 * XSDEvaluation type, and calls that type's methods through dynamic dispatch. These calls return a
 * check code, a material-info string and a JSON list of supported project types. The three lookup
 * methods build the same path, and each falls back to a fixed default or an empty string when the
 * file, type or method is missing. A separate method picks a cost-type string from an OpenCA
 * setting.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.QB.QingBiaoHelper
{
    public partial class QingBiaoCommonHelper
    {
        /// <summary>
        /// 获取当前项目的XSD算法代码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXsdCheckCode(string areacode, string qdpath, string ProjectType)
        {
            string xsdCheckCode = "PdoQlIfkFe";
            // The path joins the base directory, the ZTBReportWebThumb segment, the area code and
            // the fixed suffix with no separators. For area code "3201" the file name ends in
            // "3201getXsdCheckCode".
            string url = AppDomain.CurrentDomain.BaseDirectory + AreaCodeHelper.ZTBReportWebThumb + areacode + "getXsdCheckCode";
            if (!File.Exists(url))
                return xsdCheckCode;
            var wsclitenType = LoadAssembly(url).GetType("XSDEvaluation");
            if (wsclitenType == null)
                return xsdCheckCode;
            dynamic objhn = Activator.CreateInstance(wsclitenType);
            if (wsclitenType.GetMethod("GetXsdCheckCode") != null)
            {
                try
                {
                    // If the two-argument call throws for any reason, the catch retries with the
                    // area code as a third argument. That also covers a dynamic binding failure
                    // when only a three-argument form exists.
                    xsdCheckCode = objhn.GetXsdCheckCode(qdpath, ProjectType);
                }
                catch (Exception)
                {
                    // An exception from this fallback call is not caught and reaches the caller.
                    xsdCheckCode = objhn.GetXsdCheckCode(qdpath, ProjectType, areacode);
                }
            }
            return xsdCheckCode;
        }

        /// <summary>
        /// 获取招审材质信息集合json
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetZjcs(string areacode, String BiaoDuanGuid, String DanWeiGuid,
            Microsoft.Practices.EnterpriseLibrary.Data.Database db, System.Data.Common.DbConnection conn)
        {
            // Any exception from path checks, loading or invocation is swallowed, and the method
            // returns an empty string.
            try
            {
                string url = AppDomain.CurrentDomain.BaseDirectory + AreaCodeHelper.ZTBReportWebThumb + areacode + "getXsdCheckCode";
                if (!File.Exists(url))
                    return "";
                var wsclitenType = LoadAssembly(url).GetType("XSDEvaluation");
                if (wsclitenType == null)
                    return "";
                dynamic objhn = Activator.CreateInstance(wsclitenType);
                if (wsclitenType.GetMethod("GetZjcs") != null)
                {
                    string zjcs = Convert.ToString(objhn.GetZjcs(BiaoDuanGuid, DanWeiGuid, db, conn));

                    // An empty first result triggers exactly one more identical call, whose result
                    // is returned even if it is also empty.
                    if (zjcs == "")
                        return Convert.ToString(objhn.GetZjcs(BiaoDuanGuid, DanWeiGuid, db, conn));
                    else
                        return zjcs;
                }
            }
            catch (Exception ex)
            {
            }
            return "";
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSupportProjectTypeJson(string areacode)
        {
            string str = "";
            string url = AppDomain.CurrentDomain.BaseDirectory + AreaCodeHelper.ZTBReportWebThumb + areacode + "getXsdCheckCode";
            if (!File.Exists(url))
                return str;
            var wsclitenType = LoadAssembly(url).GetType("XSDEvaluation");
            if (wsclitenType == null)
                return str;
            dynamic objhn = Activator.CreateInstance(wsclitenType);
            if (wsclitenType.GetMethod("GetSupportProjectType") != null)
            {
                // Whatever object the method returns is serialized whole to JSON.
                str = JsonConvert.SerializeObject(objhn.GetSupportProjectType());
            }
            return str;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCostType()
        {
            // The result depends only on OpenCAMgr.bidCostSite(); no area code or project data is
            // consulted.
            if (OpenCA.Models.OpenCAMgr.bidCostSite())
                return "lancaihao";
            else
                return "ktyh";
        }
    }

}
