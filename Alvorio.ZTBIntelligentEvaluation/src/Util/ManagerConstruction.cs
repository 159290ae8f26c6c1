/*
 * Fetches a project manager's projects from a remote web API and keeps only those still within
 * their construction period. The parameterless GetPMProjectsInfo reads the company name and
 * manager name from a section.xml file located through ZTBIntelligentEvaluationGlobalCache. It
 * then calls the two-argument overload, which calls RequestPMProject to post a JSON query and
 * reads the reply as a dynamic object. Kept projects are copied into PMProjectEntity objects and
 * numbered from 1.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Data.SQLite;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    /// <summary>
    /// 项目经理建造师相关业务
    /// </summary>
    public class ManagerConstruction
    {
        private ZTBIntelEvalHelper ztbHelper;
        public ManagerConstruction(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        /// <summary>
        /// 获取在建项目
        /// </summary>
        /// <param name="CompanyName">公司名称</param>
        /// <param name="PMName">项目经理名字</param>
        /// <returns></returns>
        public List<PMProjectEntity> GetPMProjectsInfo(string CompanyName, string PMName)
        {
            // The reply is bound at run time, so a response without pageInfo.data fails on the
            // next line rather than at compile time.
            dynamic m = RequestPMProject(CompanyName, PMName);
            List<PMProjectEntity> pm_results = new List<PMProjectEntity>();

            foreach (var item in m.pageInfo.data)
            {
                DateTime zbd = Convert.ToDateTime(item.ZhongBiaoDate);
                int gq = Convert.ToInt32(item.GongQi);
                // The end of the period is the award date plus GongQi days. Both sides are
                // formatted as yyyy-MM-dd and parsed again, so times of day are dropped. With
                // GongQi of 30, a project awarded on day D is kept up to and including day D+30.
                if (Convert.ToDateTime(zbd.AddDays(gq).ToString("yyyy-MM-dd")) >= Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    PMProjectEntity pr = new PMProjectEntity();
                    pr.ProjectName = item.ProjectName;
                    pr.PMName = item.PMName;
                    pr.ZhongBiaoDate = item.ZhongBiaoDate;
                    pr.PubDate = item.PubDate;
                    pr.ZhongBiaoMoneyDes = item.ZhongBiaoMoneyDes;
                    pr.FloatRate = item.FloatRate;
                    pr.JianSheDanWeiName = item.JianSheDanWeiName;
                    pr.GongQi = item.GongQi;
                    pr.AreaName = item.AreaName;
                    pr.ZBDanWeiName = item.ZBDanWeiName;
                    pm_results.Add(pr);
                }
            }
            return pm_results;
        }

        /// <summary>
        /// 获取正在施工的项目
        /// </summary>
        /// <returns></returns>
        public List<PMProjectEntity> GetPMProjectsInfo()
        {
            List<PMProjectEntity> r = new List<PMProjectEntity>();
            // Builds the path AppStartupPath\UserGuid\Section\BiaoDuanGuid\section.xml from the
            // cached values, using backslash separators.
            string projectpath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + "\\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid + "\\Section\\" + ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid + "\\section.xml";
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(projectpath);
                // The company name is the value attribute of the first PARAVALUE element. If there
                // is no such element, indexing yields null and the attribute access throws.
                string companyName = doc.GetElementsByTagName("PARAVALUE")[0].Attributes["value"].Value;
                string pmName = "";
                // If several PARAM elements have id "pm", the last one's rawdata wins. A PARAM
                // without an id attribute makes the comparison throw.
                foreach (XmlNode item in doc.GetElementsByTagName("PARAM"))
                {
                    if (item.Attributes["id"].Value == "pm")
                        pmName = item.Attributes["rawdata"].Value;

                }
                // With no manager name, no request is sent and an empty list is returned.
                if (pmName != "")
                    r = GetPMProjectsInfo(companyName, pmName);
            }
            catch { throw; }
            // Xu numbers the kept projects from 1, in the order the API returned them.
            for (int i = 0; i < r.Count; i++)
            {
                r[i].Xu = i + 1;
            }
            return r;
        }

        /// <summary>
        /// 项目经理在建项目数
        /// </summary>
        /// <param name="CompanyName"></param>
        /// <param name="PMName"></param>
        /// <returns></returns>
        public int GetNumOfPMProjects(string CompanyName, string PMName)
        {
            // Only the projects still in their construction period count, as in GetPMProjectsInfo.
            return GetPMProjectsInfo(CompanyName, PMName).Count;
        }

        /// <summary>
        /// 请求项目经理施工信息
        /// </summary>
        /// <param name="CompanyName"></param>
        /// <param name="PMName"></param>
        /// <returns></returns>
        private dynamic RequestPMProject(string CompanyName, string PMName)
        {
            // Only the company name and the manager name vary between calls. TextType and MySource
            // are fixed, and every other filter is sent empty.
            Dictionary<string, object> pm_param = new Dictionary<string, object>();
            pm_param.Add("Text", CompanyName);
            pm_param.Add("Value", "");
            pm_param.Add("TextType", "1");
            pm_param.Add("StartDate", "");
            pm_param.Add("EndDate", "");
            pm_param.Add("MySource", "e-mis");
            pm_param.Add("BumenName", "");
            pm_param.Add("PMName", PMName);
            pm_param.Add("YWDJName", "");
            pm_param.Add("SpecAptName", "");
            pm_param.Add("RemarkKey", "");
            pm_param.Add("ConName", "");
            pm_param.Add("XMLX", "");
            pm_param.Add("BDType", "");
            pm_param.Add("IsTBJBCJ", "");
            // The parameters are serialized to a JSON body, posted to the relative endpoint, and
            // the reply text is parsed into a dynamic object.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(new Http().Post("cert/javawebapi/cert/projectmanage/projectservice/listPMExperience", JsonConvert.SerializeObject(pm_param), "application/json"));
        }
    }
}
