/*
 * Runs a staged set of database-backed checks for one section guid, building a QingBiaoFactory
 * over an open connection and calling each checker object's CheckItem in a fixed order. Most steps
 * are gated by flags on a configuration object taken from the factory. Before and after steps,
 * progress is reported through processEvent with a step label, unit name and percentage. Each run
 * clears DealTimeInfo and appends one "label:seconds;" entry per executed step, so GetDealTimeInfo
 * is meaningful only after a run. Other methods reset a subset of checkers and write a completion
 * timestamp with SQL text built from quote-doubled values.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
namespace Alvorio.PingBiao.QingBiao
{
    public class QingBiaoHelper
    {
        /// <summary>
        /// 进度回调.
        /// </summary>
        /// <param name="StepName">步骤名称</param>
        /// <param name="DWName">单位名称</param>
        /// <param name="DWGCName">单位工程名称</param>
        /// <param name="process">0-100</param>
        public delegate void ProcessHandle(string StepName, string DWName, string DWGCName, int process);
        /// <summary>
        /// When non-empty, the per-unit CheckItem passes this to the factory's alternate
        /// constructor; null or empty selects the default constructor.
        /// </summary>
        private string assmblyPath;
        /// <summary>
        /// Semicolon-separated timing entries, cleared at the start of each run and appended step
        /// by step.
        /// </summary>
        private string DealTimeInfo;
        public event QingBiaoHelper.ProcessHandle processEvent;
        /// <summary>
        /// The null check lets runs proceed with no subscribers; invoking an event with none
        /// attached would throw NullReferenceException.
        /// </summary>
        private void CallProcess(string StepName, string DWName, string DWGCName, int process)
        {
            if (processEvent != null)
            {
                processEvent(StepName, DWName, DWGCName, process);
            }
        }
        public QingBiaoHelper()
        {

            assmblyPath = string.Empty;
            DealTimeInfo = "";
        }
        /// <summary>
        /// A null argument leaves the field null, which string.IsNullOrEmpty later treats the same
        /// as empty.
        /// </summary>
        public QingBiaoHelper(string assmblyPath)
        {
            this.assmblyPath = string.Empty;
            this.DealTimeInfo = "";
            this.assmblyPath = assmblyPath;
        }
        /// <summary>
        /// Reflects only the latest run; if a step throws, it keeps the entries written before that
        /// step.
        /// </summary>
        public string GetDealTimeInfo
        {
            get
            {
                return DealTimeInfo;
            }
        }
        /// <summary>
        /// 清标函数
        /// </summary>
        /// <param name="BiaoDuanGuid">标段ShenPiGuid</param>
        public void CheckItem(string BiaoDuanGuid, string ConnStr, string DQInfo, string ProjectType = "1")
        {
            DbConnection conn = null;
            // ticksAll times the whole run, while ticks is restarted before each step to time that
            // step alone.
            long ticksAll = QingBiaoBase.GetStartTick();
            long ticks = QingBiaoBase.GetStartTick();
            DealTimeInfo = "";

            // This overload always uses the "Sql" provider, unlike the others, which pick it from
            // the connection string text.
            Database db = DatabaseFactory.CreateDatabase(ConnStr, "Sql");

            conn = db.CreateConnection();
            try
            {
                conn.Open();

                // The factory is built only after Open succeeds, so it receives an open
                // connection.
                QingBiaoFactory db_qingbiao = new QingBiaoFactory(BiaoDuanGuid, db, conn, DQInfo, ProjectType);
                this.CallProcess("初始化", "", "", 10);

                // This overload reads QingBiaoCfg whatever ProjectType is, and progress jumps from
                // 10 straight to 96. When the flag is set, the "处理用时" total is appended twice:
                // once here and again after the sub-item step.
                if (db_qingbiao.QingBiaoCfg.JscwValidCheck)
                {
                    ticks = QingBiaoBase.GetStartTick();
                    this.CallProcess("计算错误", "", "", 96);
                    db_qingbiao.DB_PingBiao_Eval_MathErrors.CheckItem(BiaoDuanGuid);
                    DealTimeInfo += "计算错误:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
                    DealTimeInfo += "处理用时:" + QingBiaoBase.GetSpanSecond(ticksAll) + ";";
                    this.CallProcess("计算错误", "", "", 100);
                }

                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("子项符合性", "", "", 96);
                // The sub-item check runs on every call, whatever the configuration flags say.
                db_qingbiao.DB_PingBiao_Eval_ExternCheck.CheckItem(BiaoDuanGuid);
                DealTimeInfo += "子项符合性:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
                DealTimeInfo += "处理用时:" + QingBiaoBase.GetSpanSecond(ticksAll) + ";";
                this.CallProcess("子项符合性", "", "", 100);
            }
            finally
            {
                // Closing in finally releases the connection even when the factory or a check
                // throws; the exception still propagates to the caller.
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// 清标函数
        /// </summary>
        /// <param name="BiaoDuanGuid">标段ShenPiGuid</param>
        public void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string ConnStr, string DQInfo, string ProjectType = "1")
        {
            Database db = null;
            // Provider choice is a plain substring test: a connection string containing
            // "datalength" gets "Sql", and any other string gets "Oracle".
            if (ConnStr.Contains("datalength"))
                db = DatabaseFactory.CreateDatabase(ConnStr, "Sql");
            else
                db = DatabaseFactory.CreateDatabase(ConnStr, "Oracle");

            // If Open throws inside the try, the finally block still closes this connection.
            DbConnection conn = db.CreateConnection();
            try
            {
                conn.Open();

                // Delegates to the overload that takes a caller-supplied connection; that overload
                // neither opens nor closes it, so this wrapper owns its lifetime.
                CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName, db, conn, DQInfo, ProjectType);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 清标函数
        /// </summary>
        /// <param name="BiaoDuanGuid">标段ShenPiGuid</param>
        public void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, Database db, DbConnection conn, string DQInfo, string ProjectType = "1")
        {
            // The caller owns db and conn here; the wrapper above opens conn before calling and
            // closes it afterwards.
            long ticksAll = QingBiaoBase.GetStartTick();
            long ticks = QingBiaoBase.GetStartTick();
            DealTimeInfo = "";

            QingBiaoFactory db_qingbiao;
            if (string.IsNullOrEmpty(assmblyPath))
                db_qingbiao = new QingBiaoFactory(BiaoDuanGuid, db, conn, DQInfo, ProjectType);
            else
                db_qingbiao = new QingBiaoFactory(assmblyPath, BiaoDuanGuid, db, conn, DQInfo, ProjectType);

            IQingBiaoCfg qingBiaoCfg = null;
            // "1" (the default) selects QingBiaoCfgTD; "0", any other text and null all fall to
            // the default branch and select QingBiaoCfg.
            switch (ProjectType)
            {
                case "1":
                    qingBiaoCfg = db_qingbiao.QingBiaoCfgTD;
                    break;
                case "0":
                default:
                    qingBiaoCfg = db_qingbiao.QingBiaoCfg;
                    break;
            }

            // Each stage runs only when its own flag is set, with fixed percentages rising from 18
            // to 96. A skipped stage emits neither a progress call nor a timing entry.
            if (qingBiaoCfg.QingDanValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("清单符合性", DanWeiName, "", 18);
                db_qingbiao.DB_PingBiao_Eval_QingDanAccordCheck.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "清单符合性:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.Csxm1ValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("措施项目", DanWeiName, "", 26);
                db_qingbiao.DB_PingBiao_Eval_OKCsxm1Mx.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "措施项目:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.Csxm2ValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("子措施项目", DanWeiName, "", 32);
                db_qingbiao.DB_PingBiao_Eval_OKMeasureItem.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "子措施项目:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.QtxmValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("其他项目", DanWeiName, "", 40);
                db_qingbiao.DB_PingBiao_Eval_OKOtherItem.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "其他项目:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.ZljeValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("暂列计价明细", DanWeiName, "", 48);
                db_qingbiao.DB_PingBiao_Eval_OKZanLieJEMX.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "暂列计价明细:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.ZgclValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("暂估材料", DanWeiName, "", 56);
                db_qingbiao.DB_PingBiao_Eval_OKCaiLiaoZGMX.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "暂估材料:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.ZygczgjValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("专业工程材料估价", DanWeiName, "", 64);
                db_qingbiao.DB_PingBiao_Eval_OKZhuanYeGCZGJMX.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "专业工程材料估价:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.JrgValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("计日工", DanWeiName, "", 72);
                db_qingbiao.DB_PingBiao_Eval_OKJiRiGMX.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "计日工:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.JgclValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("甲供材料", DanWeiName, "", 80);
                db_qingbiao.DB_PingBiao_Eval_OKFbrgyclMx.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "甲供材料:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.QuFeiCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("取费检查", DanWeiName, "", 88);
                db_qingbiao.DB_PingBiao_Eval_QuFeiCheck.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "取费检查:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }

            if (qingBiaoCfg.JscwValidCheck)
            {
                ticks = QingBiaoBase.GetStartTick();
                this.CallProcess("计算错误", DanWeiName, "", 96);
                db_qingbiao.DB_PingBiao_Eval_MathErrors.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
                DealTimeInfo += "计算错误:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            }
            // Runs unconditionally. It reports 96 with an empty unit name, then 100 with the unit
            // name once it finishes.
            ticks = QingBiaoBase.GetStartTick();
            this.CallProcess("子项符合性", "", "", 96);
            db_qingbiao.DB_PingBiao_Eval_ExternCheck.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            DealTimeInfo += "子项符合性:" + QingBiaoBase.GetSpanSecond(ticks) + ";";
            // In this overload the overall elapsed time is appended once, as the last entry.
            DealTimeInfo += "处理用时:" + QingBiaoBase.GetSpanSecond(ticksAll) + ";";
            this.CallProcess("子项符合性", DanWeiName, "", 100);
        }

        /// <summary>
        /// 清标结果重置，
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public void QingBiaoReset(string BiaoDuanGuid, Database db, DbConnection conn,string DQInfo, string ProjectType = "1")
        {
            // Always uses the default factory constructor, ignoring assmblyPath. Only six checkers
            // are reset; the measure-item, provisional, material, labour and supplied-material
            // checkers are left as they are.
            QingBiaoFactory db_qingbiao = new QingBiaoFactory(BiaoDuanGuid, db, conn, DQInfo, ProjectType);

            db_qingbiao.DB_PingBiao_Eval_QingDanAccordCheck.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_OKCsxm1Mx.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_OKOtherItem.QingBiao_Reset();

            db_qingbiao.DB_PingBiao_Eval_QuFeiCheck.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_MathErrors.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_ExternCheck.Reset();
        }

        /// <summary>
        /// 清标结果重置，
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public void QingBiaoReset(string BiaoDuanGuid, Database db, DbConnection conn, string DQInfo)
        {
            // A call with exactly four arguments resolves to this overload rather than the one
            // with the optional parameter, because C# prefers the candidate that needs no default
            // values. Such a call therefore resets with "0", not "1".
            string ProjectType = "0";
            QingBiaoFactory db_qingbiao = new QingBiaoFactory(BiaoDuanGuid, db, conn, DQInfo, ProjectType);

            db_qingbiao.DB_PingBiao_Eval_QingDanAccordCheck.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_OKCsxm1Mx.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_OKOtherItem.QingBiao_Reset();

            db_qingbiao.DB_PingBiao_Eval_QuFeiCheck.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_MathErrors.QingBiao_Reset();
            db_qingbiao.DB_PingBiao_Eval_ExternCheck.Reset();
        }

        /// <summary>
        /// 记录清标完成时间
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public void FinishQingBiao(string BiaoDuanGuid, string DisplayName, string ConnStr)
        {
            // Both texts use the same filter on Shape, DeleteFlag, DanWeiGuid and BiaoDuanGuid;
            // the select would return the latest FinishQingBiaoShiJian among matching rows.
            string selectSql = "select top 1 FinishQingBiaoShiJian from  PingBiao_CaiGouPingBiao where Shape = '" + EscapeSql(DisplayName) + "' and DeleteFlag = '0' and DanWeiGuid <> '00000000-0000-0000-0000-000000000000' and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "'  order by  FinishQingBiaoShiJian desc";
            // cmdText is whichever text DatabaseSettings.CmdSwitch returns for the select and
            // update pair. It is run with ExecuteNonQuery, which hands no rows back to this
            // method.
            string cmdText = DatabaseSettings.CmdSwitch(selectSql,"update PingBiao_CaiGouPingBiao set FinishQingBiaoShiJian = getdate() where Shape = '" + EscapeSql(DisplayName) + "'  and  DeleteFlag = '0' and DanWeiGuid <> '00000000-0000-0000-0000-000000000000' and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "'");
            Database db = null;
            // Same substring rule as the connection-string CheckItem: "datalength" selects "Sql",
            // and anything else selects "Oracle".
            if (ConnStr.Contains("datalength"))
                db = DatabaseFactory.CreateDatabase(ConnStr, "Sql");
            else
                db = DatabaseFactory.CreateDatabase(ConnStr, "Oracle");
            // The using block disposes the connection even if Open or the command throws.
            using (var conn = db.CreateConnection())
            {
                conn.Open();
                using (DbCommand dbcmd = conn.CreateCommand())
                {
                    dbcmd.CommandText = cmdText;
                    dbcmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL literal, e.g. a'b becomes
        /// a''b. Null stays null, and concatenating null into the command text yields an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
