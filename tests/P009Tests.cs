using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Alvorio.PingBiao.QingBiao;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace Program.Tests
{
    public class P009Tests
    {
        // The settings library stand-in built from 009's shipped settings (stubs/QDPDFWriterDlg).
        static readonly string SettingsDll = Path.Combine(Path.GetDirectoryName(typeof(P009Tests).Assembly.Location), "QDPDFWriterDlg.dll");

        static Database NewDb(out DbConnection conn)
        {
            string file = Path.Combine(Path.GetTempPath(), "p009_" + Guid.NewGuid().ToString("N") + ".db");
            Database db = DatabaseFactory.CreateDatabase("Data Source=" + file, "System.Data.SQLite");
            conn = db.CreateConnection();
            conn.Open();
            return db;
        }

        // Job 6: each settings class reads its switches from the shipped settings, in its own scheme.
        [Fact]
        public void SettingsClassesReadTheShippedSwitches()
        {
            var cfg = new QingBiaoConfig(SettingsDll, false, "");
            cfg.Init();
            Assert.True(cfg.QingDanValidCheck);
            Assert.True(cfg.JscwValidCheck);
            Assert.Equal("数据比对", cfg.MathCheckMothed);
            Assert.Equal(0.01m, cfg.MathCheckData);

            var td = new QingBiaoConfigTD(SettingsDll, false, "");
            td.Init();
            Assert.True(td.QingDanValidCheck);
            Assert.True(td.QueQingDan);

            var sl = new QingBiaoConfigSL(SettingsDll, false, "");
            sl.Init();
            Assert.True(sl.QingDanValidCheck);

            var tl = new QingBiaoConfigTL(SettingsDll, false, "");
            tl.Init();
            Assert.True(tl.QingDanMcError);
            Assert.Equal("数据比对", tl.MathCheckMothed);
        }

        // Every check saves its error rows through BeginInsert and ExecDBSaveTable_SqlBulkCopy; on SQLite that is the
        // provider's own command builder.
        [Fact]
        public void ErrorRowsAreSavedOnSqlite()
        {
            DbConnection conn;
            Database db = NewDb(out conn);
            var check = new Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_ExternCheck();
            check.Db = db;
            check.Connection = conn;
            Assert.True(check.IsSqlite());
            check.ExecuteNonQuery("create table T_Err (Guid text, BiaoDuanGuid text, ErrorNum int)");
            DataTable t = check.BeginInsert("T_Err", "Guid,BiaoDuanGuid,ErrorNum");
            t.Rows.Add("g1", "BD1", 2);
            t.Rows.Add("g2", "BD1", 1);
            check.ExecDBSaveTable_SqlBulkCopy(t, "T_Err", 500, "Guid,BiaoDuanGuid,ErrorNum");
            Assert.Equal("3", check.ExecuteDataView("select sum(ErrorNum) s from T_Err where BiaoDuanGuid='BD1'")[0]["s"].ToString());
        }
    }
}
