/*
 * Reads the current bid section's scoring points from the database and copies each one into a
 * PFDEntity. A map path is resolved against the session root folder.
 */
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    /// <summary>
    /// 分值计算及预估价: the section's scoring points (PingBiao_PFD) as deviation items.
    /// </summary>
    public class ScoreAndBid
    {
        private readonly ZTBIntelEvalHelper ztbHelper;

        public ScoreAndBid(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        public List<PFDEntity> GetScoreAndBidInfo()
        {
            List<PFDEntity> pfdList = new List<PFDEntity>();
            // Rows are selected by the BiaoDuanGuid held in the global cache, not by a value
            // passed in.
            foreach (PingBiao_PFD pfd in PingBiao_PFD.QueryList(ztbHelper.DBOptBase, "", new DBCmdParameter
            {
                FieldName = "BiaoDuanGuid",
                DbType = System.Data.DbType.String,
                Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid
            }))
            {
                // PFDMapPath is empty when PFDMapUrl is null or empty. Otherwise it is RootDirPath
                // + "\" + PFDMapUrl, so root C:\R with url a.png gives C:\R\a.png.
                pfdList.Add(new PFDEntity
                {
                    PFDType = pfd.PFDType.ToString(),
                    PFDName = pfd.PFDName,
                    PFDRemark = pfd.PFDReMark,
                    PFDMapUrl = pfd.PFDMapUrl,
                    PFDMapPath = string.IsNullOrEmpty(pfd.PFDMapUrl) ? "" : ZTBIntelligentEvaluationGlobalCache.Instance.RootDirPath + "\\" + pfd.PFDMapUrl
                });
            }
            // When the query yields no rows, an empty list is returned rather than null.
            return pfdList;
        }
    }
}
