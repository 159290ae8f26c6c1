/*
 * Reads bidder and section data through the helper's database connection and merges them into a
 * single feature entity. GetBidFeatureInfo runs both queries, takes the first bidder row, then
 * narrows the section view in memory to that bidder's BiaoDuanGuid before copying the owner,
 * agency and project fields. The returned list always holds exactly one entity, whose fields stay
 * unset when the queries find no rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    /// <summary>
    /// 标段特征分析
    /// </summary>
    public class BidFeature
    {
        /// <summary>
        /// Supplies DBOptBase, the connection both queries run against.
        /// </summary>
        private ZTBIntelEvalHelper ztbHelper;

        public BidFeature(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        /// <summary>
        /// 获取单位关联情况
        /// </summary>
        /// <returns></returns>
        public DataView GetBidFeatureDataView1()
        {
            // Returns only submissions whose section has a workflow start row with code '004';
            // BiaoDuanGuid is selected so GetBidFeatureInfo can match the section row.
            string sql = "select DanweiGuid,DanWeiName,EndBiaoShuDate,TBMakeMacAddress,CreateGuid,BiaoDuanGuid from QB_T_ShenBaoInfo where BiaoDuanGuid in (select distinct BiaoDuanGuid from QB_T_WorkFlowStart where WorkFlowCode='004')";
            return ztbHelper.DBOptBase.ExecuteDataView(sql);
        }

        /// <summary>
        /// 获取建设单位招标代理机构
        /// </summary>
        /// <returns></returns>
        public DataView GetBidFeatureDataView2()
        {
            // distinct collapses workflow start rows that repeat the same section values.
            string sql = "select distinct JianSheDanWei,BiaoDuanName,BiaoDuanNo,DaiLiName,PrjName,BiaoDuanGuid from QB_T_WorkFlowStart where WorkFlowCode='004'";
            return ztbHelper.DBOptBase.ExecuteDataView(sql);
        }

        /// <summary>
        /// 获取标段特征信息
        /// </summary>
        public List<Entity.BidFeatureEntity> GetBidFeatureInfo()
        {
            List<Entity.BidFeatureEntity> lists = new List<Entity.BidFeatureEntity>();
            DataView dv1 = GetBidFeatureDataView1();
            // Created before any row check, so an empty database still yields one entity with
            // unset fields.
            Entity.BidFeatureEntity entity = new Entity.BidFeatureEntity();
            if (dv1.Count > 0)
            {
                // Only the first bidder row is used; any further rows are ignored.
                entity.DanweiGuid = dv1[0]["DanweiGuid"].ToString();
                entity.DanWeiName = dv1[0]["DanWeiName"].ToString();
                entity.EndBiaoShuDate = dv1[0]["EndBiaoShuDate"].ToString();
                entity.TBMakeMacAddress = dv1[0]["TBMakeMacAddress"].ToString();
                entity.CreateGuid = dv1[0]["CreateGuid"].ToString();
            }
            DataView dv2 = GetBidFeatureDataView2();
            // Without this filter, dv2[0] would be whichever section row came first, unrelated to
            // the chosen bidder.
            if (dv1.Count > 0)
            {
                // Doubling single quotes keeps the RowFilter literal intact, e.g. a value ab'c
                // becomes 'ab''c'.
                dv2.RowFilter = "BiaoDuanGuid = '" + dv1[0]["BiaoDuanGuid"].ToString().Replace("'", "''") + "'";
            }
            // Owner and agency fields come from a separate query, limited to the section of the
            // bidder above when one was found.
            if (dv2.Count > 0)
            {
                entity.JianSheDanWei = dv2[0]["JianSheDanWei"].ToString();
                entity.BiaoDuanName = dv2[0]["BiaoDuanName"].ToString();
                entity.BiaoDuanNo = dv2[0]["BiaoDuanNo"].ToString();
                entity.DaiLiName = dv2[0]["DaiLiName"].ToString();
                entity.PrjName = dv2[0]["PrjName"].ToString();
            }
            lists.Add(entity);
            return lists;
        }
    }
}
