/*
 * Gathers bad-behaviour records for bidders. The parameterless GetBadBehaviorInfo reads the bidder
 * list from the database through the helper passed to the constructor, filtered by the
 * BiaoDuanGuid in the global cache. It then calls the per-name overload for each bidder, which
 * posts a JSON report request and maps each returned record into a BadBehaviorEntity. The merged
 * list is numbered afterwards, so Xu gives a position across all bidders, not within one company.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class EnterpriseCredit
    {
        /// <summary>
        /// Supplies the DBOptBase used for the bidder query and is set only by the constructor.
        /// </summary>
        private ZTBIntelEvalHelper ztbHelper;

        /// <summary>
        /// 企业信用工具类的构造方法
        /// </summary>
        /// <param name="helper">从文件中解析出来的ZTBIntelEvalHelper对象</param>
        /// <remarks>Alvorio.ZTBIntelligentEvaluation.Util.EnterpriseCredit.#ctor(Alvorio.ZTBIntelligentEvaluation.Entity.ZTBIntelEvalHelper)</remarks>
        public EnterpriseCredit(ZTBIntelEvalHelper helper)
        {
            this.ztbHelper = helper;
        }

        /// <summary>
        /// 获取所有开标企业的信用
        /// </summary>
        /// <returns>信用数组</returns>
        /// <remarks>Alvorio.ZTBIntelligentEvaluation.Util.EnterpriseCredit.GetBadBehaviorInfo()</remarks>
        public List<BadBehaviorEntity> GetBadBehaviorInfo()
        {
            List<BadBehaviorEntity> badBehaviorInfo = new List<BadBehaviorEntity>();
            // Only bidders whose BiaoDuanGuid equals the cached value are returned, so that value
            // must be set before this call.
            var allEnterprises = PingBiao_KaiBiaoTouBiao.QueryList(ztbHelper.DBOptBase, "", new Entity.DBCmdParameter[]
            {
                new Entity.DBCmdParameter
                {
                    FieldName = "BiaoDuanGuid",
                    Value = Alvorio.ZTBIntelligentEvaluation.Common.ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid,
                    DbType = System.Data.DbType.String,
                }
            });

            // Every bidder returned is queried; with no bidders the result is an empty
            // list and no request is sent.
            if (allEnterprises.Count > 0)
            {
                foreach (var enterprise in allEnterprises)
                {
                    badBehaviorInfo.AddRange(this.GetBadBehaviorInfo(enterprise.DanWeiName));
                }
                // Numbering runs after all companies are merged: two records for the first bidder
                // and one for the second give Xu 1, 2, 3 in that order.
                for (int i = 0; i < badBehaviorInfo.Count; i++)
                {
                    badBehaviorInfo[i].Xu = i + 1;
                }
            }
            return badBehaviorInfo;
        }


        /// <summary>
        /// 获取企业的信用
        /// </summary>
        /// <param name="EnterPriseName">企业名称</param>
        /// <returns>信用数组</returns>
        /// <remarks>Alvorio.ZTBIntelligentEvaluation.Util.EnterpriseCredit.GetBadBehaviorInfo(string)</remarks>
        public List<BadBehaviorEntity> GetBadBehaviorInfo(string EnterPriseName)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("gsm", "");
            param.Add("classify", "0000");
            param.Add("enterName", EnterPriseName);
            param.Add("TYPECODE", "XYGK_QY_SQJ_HMD");
            // The parameters are wrapped under a params key, giving
            // {"params":{"gsm":"","classify":"0000","enterName":"<name>","TYPECODE":"XYGK_QY_SQJ_HMD"}}.
            var jsonStr = @"{""params"":" + JsonConvert.SerializeObject(param) + "}";

            var result = new Http().Post("WebBuilderForReport/sqlReport/XYGK_QY_SQJ_HMD.jspx", jsonStr, "application/json");
            // The response is parsed without a target type, so the members below are read through
            // dynamic binding, and the response must carry a data object with a records array.
            dynamic resultObj = JsonConvert.DeserializeObject(result);
            List<BadBehaviorEntity> behaviorList = new List<BadBehaviorEntity>();
            foreach (var item in resultObj.data.records)
            {
                BadBehaviorEntity bad = new BadBehaviorEntity();
                // Each record's AAC004, AAC017 and AAC068 values become the title, person and
                // publication date, and any other fields in the record are ignored.
                bad.BadBehaviorTitle = item.AAC004;
                bad.Person = item.AAC017;
                bad.PubDate = item.AAC068;
                behaviorList.Add(bad);
            }
            return behaviorList;
        }

    }
}
