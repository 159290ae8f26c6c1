/*
 * Rebuilds the data of one section. The constructor keeps the section Guid. StartCreate first
 * deletes that section's existing rows, then reads its units and calls RecursiveInsert and
 * InsertProjectInfo for each unit with a 1-based sequence number. The delete runs a statement
 * fetched through DatabaseSettings.CmdSwitch against the project connection, with BiaoDuanGuid
 * bound as a parameter.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
namespace Alvorio.PingBiao.QingBiao.Eco_SL
{
    /// <summary>
    /// Database类
    /// </summary>
    public class DB_PingBiao_Eval_BiaoJiaBJB_SL : QingBiaoBase
    {
        private String biaoDuanGuid;

        public DB_PingBiao_Eval_BiaoJiaBJB_SL(string biaoDuanGuid)
        {
            this.biaoDuanGuid = biaoDuanGuid;
        }
        /// <summary>
        /// 生成标段评估标价本
        /// </summary>
        public void StartCreate()
        {
            // Deleting first means a repeated StartCreate does not add rows on top of an earlier
            // run's rows.
            this.DeleteByBiaoDuanGuid(biaoDuanGuid);
            DataView dv = this.GetAllDanWei(biaoDuanGuid);
            // When the section has no units, nothing is inserted, but the delete has already run.
            if (dv.Count > 0)
            {
                // xh numbers the units from 1 in the order GetAllDanWei returns them, so the third
                // unit gets 3. It goes up only after both calls for a unit.
                int xh = 1;
                foreach (DataRowView drv in dv)
                {
                    String DanWeiGuid = System.Convert.ToString(drv["DanWeiGuid"]);
                    String DanWeiName = System.Convert.ToString(drv["DanWeiName"]);
                    // Each unit starts with a null DanWeiGcNo and bh set to 1.
                    this.RecursiveInsert(null, DanWeiGuid, DanWeiName, 1, xh);
                    this.InsertProjectInfo(DanWeiGuid, DanWeiName, xh);
                    xh++;
                }
            }
        }
        /// <summary>
        /// 删除与项目相关的基础数据(重置)
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public void DeleteByBiaoDuanGuid(String BiaoDuanGuid)
        {
            // 定义数据库对象

            Database dbprovider = DatabaseFactory.CreateDatabase(base.Connection_Project);

            // The statement text comes from CmdSwitch, using ConnectionConfig.sql and a key path.
            // It has to use the BiaoDuanGuid parameter that is bound below.
            string sqlCommand = DatabaseSettings.CmdSwitch(ConnectionConfig.sql, "e_jt_BiaoParameter/DB_bj_BiaoJiaDingZhi/DeleteByBiaoDuanGuid");



            // 命令超时设置为0
            DbCommand cmd = dbprovider.GetSqlStringCommand(sqlCommand);
            // In ADO.NET a timeout of 0 means the command waits with no time limit.
            cmd.CommandTimeout = 0;
            // 设置参数集合
            dbprovider.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);

            // 执行数据库查询
            dbprovider.ExecuteNonQuery(cmd);
        }


        /// <summary>
        /// 递归插入树型结构
        /// </summary>
        /// <param name="DanWeiGcNo"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="bh"></param>
        /// <param name="xh"></param>
        protected void RecursiveInsert(String DanWeiGcNo, String DanWeiGuid, String DanWeiName, int bh, int xh)
        {
        }

        /// <summary>
        /// 将项目信息插入到项目中去
        /// </summary>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        protected void InsertProjectInfo(String DanWeiGuid, String DanWeiName, int xh)
        {
        }
    }
}
