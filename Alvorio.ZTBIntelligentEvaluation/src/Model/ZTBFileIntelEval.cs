/*
 * Runs the tender, bid and base-price file imports, then serves each analysis result from a cached
 * list. The constructor passes one shared helper to an optional importer and to six analysis
 * objects. The importer exists only when the cached area code equals one specific value. For any
 * other area, ExecValuation parses nothing and only cleans up old temp folders. Each getter asks
 * its analysis object on first use and then returns the stored list. None of the getters checks
 * whether the imports have run.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Alvorio.ZTBIntelligentEvaluation.Util;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;



namespace Alvorio.ZTBIntelligentEvaluation.Model
{
    public class ZTBFileIntelEval
    {
        public ZTBFileIntelEval(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            m_ztbIntelEvalHelper = p_ztbIntelEvalHelper;

            // Called before the analysis objects are built; for any other area code
            // m_ztbFileImport stays null.
            InitZTBImportModel(p_ztbIntelEvalHelper);

            //生成原始资讯对象
            orgWarn = new OriginalWarn(p_ztbIntelEvalHelper);

            // Supplies the bad-behaviour list that GetCompanyBadBehavior caches.
            ec = new EnterpriseCredit(p_ztbIntelEvalHelper);

            //生成投标特征对象
            bidF = new BidFeature(p_ztbIntelEvalHelper);

            //资质日期有效性计算
            qeDate = new QualificationExpDate(p_ztbIntelEvalHelper);

            //项目经理在建工程余额与个数
            pm = new ManagerConstruction(p_ztbIntelEvalHelper);

            //分值计算及预估价
            pfd = new ScoreAndBid(p_ztbIntelEvalHelper);




            
        }

        protected void InitZTBImportModel(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            ZTBIntelligentEvaluationGlobalCache global = ZTBIntelligentEvaluationGlobalCache.Instance;
            // Compared by exact string equality, so any other spelling leaves the importer unset.
            string sArea = global.AreaCode;

            //导入标书文件解析对象
            if (sArea == "衡阳市")
            {
                m_ztbFileImport = new ZTBFileImport(p_ztbIntelEvalHelper);
            }

        }

        public void ExecValuation(string p_sZBFilePath, string p_sTBFilePath, string p_sBDFilePath)
        {
                // With no importer, all three parse steps are skipped silently. Otherwise each
                // file is imported in the fixed order tender, bid, base price, and File.Exists
                // returns false for a missing, empty or null path, so that step is skipped.
                if (m_ztbFileImport != null)
                {
                    //1：解析招标文件
                    if (File.Exists(p_sZBFilePath))
                    {
                        m_ztbFileImport.ImportZBFile(p_sZBFilePath);
                    }

                    //2：解析投标文件
                    if (File.Exists(p_sTBFilePath))
                    {
                        m_ztbFileImport.ImportTBFile(p_sTBFilePath);
                    }

                    //3：解析标底文件
                    if (File.Exists(p_sBDFilePath))
                    {
                        m_ztbFileImport.ImportBDFile(p_sBDFilePath);
                    }

                }

                //删除temp目录中文件
                try
                {
                    // The per-user temp root, where the importer makes one folder per section. Each
                    // subfolder under it is removed with its contents.
                    string path = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + @"\Temp\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid;
                    DirectoryInfo TheFolder = new DirectoryInfo(path);
                    DirectoryInfo[] dirInfo = TheFolder.GetDirectories();
                    for (int i = 0; i < dirInfo.Length; i++)
                    {
                        DirectoryInfo tempdir = dirInfo[i];

                        //删除temp文件夹下建立超过7天的目录
                        DateTime createDate = tempdir.CreationTime;
                        // Days counts whole days and drops the remainder. A folder created 7 days
                        // and 23 hours ago gives 7 and is kept; only a folder at least 8 full days
                        // old is removed.
                        int days = (DateTime.Now - createDate).Days;
                        if (days > 7)
                        {
                            // The try block wraps the whole loop, so a failed delete ends cleanup
                            // for all remaining folders.
                            tempdir.Delete(true);
                        }
                    }
                }
                catch (Exception)
                {
                    // The cleanup is optional. Any failure, such as a missing temp root, is
                    // ignored so the evaluation still completes after the imports have run.
                }
   
        }


        /// <summary>
        /// The first call fetches and stores the list, and later calls return that same list
        /// instance. If the fetch returns null, the next call fetches again.
        /// </summary>
        public List<OriginalWarnEntity> GetOriginalInfo(){
            if (orgWarns == null) { orgWarns = orgWarn.GetOriginalWarnInfo(); }
            return orgWarns;
        }

        public List<BidFeatureEntity> GetBidFeatureInfo()
        {
            if (bidFs == null) { bidFs = bidF.GetBidFeatureInfo(); }
            return bidFs;
        }

        public List<QualificationInfoEntity> GetZiZhiExpDate()
        {
            if (qeDates == null) { qeDates = qeDate.GetQualificationInfo(); }
            return qeDates;
        }

        public List<PMProjectEntity> GetPMProjects()
        {
            if (pmPrjs == null) { pmPrjs = pm.GetPMProjectsInfo(); }
            return pmPrjs;
        }

        public List<BadBehaviorEntity> GetCompanyBadBehavior()
        {
            if (badBehaviors == null) { badBehaviors = ec.GetBadBehaviorInfo(); }
            return badBehaviors;
        }

        public List<PFDEntity> GetScoreAndBidInfo()
        {
            if (pfds == null) { pfds = pfd.GetScoreAndBidInfo(); }
            return pfds;
        }

        protected ZTBIntelEvalHelper m_ztbIntelEvalHelper;
        /// <summary>
        /// Null unless the area check in InitZTBImportModel created it; ExecValuation tests this
        /// before parsing.
        /// </summary>
        protected ZTBFileImport m_ztbFileImport;
        protected OriginalWarn orgWarn;
        protected BidFeature bidF;
        protected QualificationExpDate qeDate;
        protected ManagerConstruction pm;
        protected EnterpriseCredit ec;
        protected ScoreAndBid pfd;

        /// <summary>
        /// These lazy caches start null and are never cleared, so results fetched once stay fixed
        /// for the life of this instance.
        /// </summary>
        private List<OriginalWarnEntity> orgWarns = null;

        private List<BidFeatureEntity> bidFs = null;

        private List<QualificationInfoEntity> qeDates = null;

        private List<PMProjectEntity> pmPrjs = null;

        private List<BadBehaviorEntity> badBehaviors = null;

        private List<PFDEntity> pfds = null;

        

        
    }
}
