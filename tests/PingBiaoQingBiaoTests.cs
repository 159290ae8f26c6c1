/*
 * Runs the bid-evaluation checks, their settings classes and their list classes against SQLite
 * file databases opened through the data library's Database. NewDb opens a fresh database and
 * hands back its open connection. SectionDb loads the shipped schema with section BD and unit
 * project 01, and Exec and Rows run parameterised SQL. Check<T> gives a check the default settings
 * and Inits it on BD with that database and connection; Errors reads one bidder's findings ordered
 * by XH. Probe classes derive from checks to reach their protected members. Each test makes its
 * own database file, so no rows are shared between tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using Alvorio.PingBiao.QingBiao;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace Program.Tests
{
    public class PingBiaoQingBiaoTests
    {
        // The settings library stand-in built from 009's shipped settings (stubs/QDPDFWriterDlg).
        static readonly string SettingsDll = Path.Combine(Path.GetDirectoryName(typeof(PingBiaoQingBiaoTests).Assembly.Location), "QDPDFWriterDlg.dll");

        static Database NewDb(out DbConnection conn)
        {
            // A new file name on each call; SQLite creates the file when the connection opens. The
            // open connection is handed out so inserts and checks share it.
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
            // The shipped settings switch these checks on and give the comparison method and a
            // MathCheckData of 0.01.
            Assert.True(cfg.QingDanValidCheck);
            Assert.True(cfg.JscwValidCheck);
            Assert.Equal("数据比对", cfg.MathCheckMothed);
            Assert.Equal(0.01m, cfg.MathCheckData);

            var td = new QingBiaoConfigTD(SettingsDll, false, "");
            td.Init();
            Assert.True(td.QingDanValidCheck);
            Assert.True(td.QueQingDan);
            // Under web hosting TD reads the given settings library as well. A web context changes the whole
            // domain's configuration, so it is tried in a domain of its own.
            AppDomain hosted = AppDomain.CreateDomain("web", null, AppDomain.CurrentDomain.SetupInformation);
            // The callback runs in the new domain, where SettingsDll's static initializer runs
            // again from the same assembly location. Its result comes back through that domain's
            // data slot, read with GetData, and the domain is unloaded in finally.
            try
            {
                hosted.DoCallBack(() =>
                {
                    // The web context is set only inside the new domain, so this domain's TD
                    // settings object above is unaffected.
                    System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("", "http://localhost/", ""), new System.Web.HttpResponse(TextWriter.Null));
                    var web = new QingBiaoConfigTD(SettingsDll, false, "");
                    web.Init();
                    AppDomain.CurrentDomain.SetData("switches", web.QingDanValidCheck && web.QueQingDan);
                });
                Assert.True((bool)hosted.GetData("switches"));
            }
            finally { AppDomain.Unload(hosted); }

            var sl = new QingBiaoConfigSL(SettingsDll, false, "");
            sl.Init();
            Assert.True(sl.QingDanValidCheck);

            var tl = new QingBiaoConfigTL(SettingsDll, false, "");
            tl.Init();
            Assert.True(tl.QingDanMcError);
            Assert.Equal("数据比对", tl.MathCheckMothed);
        }

        // TL's switches all read the yes string GetCommonValue gives; the shipped settings switch every check on.
        [Fact]
        public void TlSwitchesReadTheYesString()
        {
            var tl = new QingBiaoConfigTL(SettingsDll, false, "");
            tl.Init();
            Assert.True(tl.QingDanValidCheck);
            Assert.True(tl.JscwDwgczj);
        }

        // Every check saves its error rows through BeginInsert and ExecDBSaveTable_SqlBulkCopy; on SQLite that is the
        // provider's own command builder.
        [Fact]
        public void ErrorRowsAreSavedOnSqlite()
        {
            DbConnection conn;
            Database db = NewDb(out conn);
            // The check is given the Database and the open connection directly, without Init.
            var check = new Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_ExternCheck();
            check.Db = db;
            check.Connection = conn;
            Assert.True(check.IsSqlite());
            check.ExecuteNonQuery("create table T_Err (Guid text, BiaoDuanGuid text, ErrorNum int)");
            // BeginInsert gives an empty table with the listed columns; the rows added to it are
            // written to T_Err by ExecDBSaveTable_SqlBulkCopy.
            DataTable t = check.BeginInsert("T_Err", "Guid,BiaoDuanGuid,ErrorNum");
            t.Rows.Add("g1", "BD1", 2);
            t.Rows.Add("g2", "BD1", 1);
            check.ExecDBSaveTable_SqlBulkCopy(t, "T_Err", 500, "Guid,BiaoDuanGuid,ErrorNum");
            // BD1's two rows sum to 2 + 1 = 3, and ToString gives the text that is compared.
            Assert.Equal("3", check.ExecuteDataView("select sum(ErrorNum) s from T_Err where BiaoDuanGuid='BD1'")[0]["s"].ToString());
        }

        // A SQLite database built from the schema that ships with 009, holding one section (BD) with one unit
        // project (01) of the tender (DanWeiGuid '') and two bidders: DW1 and DW2.
        static Database SectionDb(out DbConnection conn)
        {
            Database db = NewDb(out conn);
            string dir = Path.GetDirectoryName(typeof(PingBiaoQingBiaoTests).Assembly.Location);
            Exec(conn, File.ReadAllText(Path.Combine(dir, "Schema", "QingBiao.sqlite.sql")));
            // The tender's row for unit project 01; each test adds its bidders' rows.
            Rows(conn, "QingBiao_GongChengTable", "BiaoDuanGuid,DanWeiGuid,DanWeiGCNo,DanWeiGCName", "BD", "", "01", "土建");
            return db;
        }

        static void Exec(DbConnection conn, string sql, params object[] values)
        {
            // Values bind to @p0, @p1 and so on, in order. With no values the SQL runs as it
            // stands, as for the schema script.
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i];
                cmd.Parameters.Add(p);
            }
            cmd.ExecuteNonQuery();
        }

        // One row per call; values in the order of the columns.
        static void Rows(DbConnection conn, string table, string columns, params object[] values)
        {
            string[] names = new string[values.Length];
            // Builds the placeholders: three values, for example, give values (@p0,@p1,@p2).
            // Columns and values must therefore agree in count and order.
            for (int i = 0; i < names.Length; i++) names[i] = "@p" + i;
            Exec(conn, "insert into " + table + " (" + columns + ") values (" + string.Join(",", names) + ")", values);
        }

        /// <summary>
        /// The new() constraint lets one helper build any check or probe. Each gets fresh default
        /// settings, then Init binds it to section BD, the Database and the open connection.
        /// </summary>
        static T Check<T>(Database db, DbConnection conn) where T : QingBiaoBase, new()
        {
            var cfg = new QingBiaoConfig(SettingsDll, false, "");
            cfg.Init();
            var check = new T();
            check.QingBiaoCfg = cfg;
            check.Init("BD", db, conn);
            return check;
        }

        static DataView Errors(QingBiaoBase check, string table, string danWeiGuid)
        {
            // XH is text, so the sort is by string; serials 1–4 and codes C1–C4 keep their order.
            DataView dv = check.ExecuteDataView("select * from " + table + " where DanWeiGuid='" + danWeiGuid + "'");
            dv.Sort = "XH";
            return dv;
        }

        // Day work (计日工): an identical bid gives no row; a missing, an extra, a changed (name, unit, quantity)
        // and a repeated item each give their row, every value in its own column.
        [Fact]
        public void DayWorkCheckWritesOneRowPerFault()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            const string zb = "BiaoDuanGuid,DanWeiGCNO,DanWeiGCName,GCType,Xh,Mc,Dw,ZdSl,Zhdj";
            // The tender lists three items. DW1 repeats them exactly. DW2 changes item 1's name,
            // unit and quantity (10 to 8), leaves out item 2, gives item 3 twice and adds item 4.
            Rows(conn, "PingBiao_ZB_JiRiGMX", zb, "BD", "01", "土建", "1", "1", "普工", "工日", 10, 100);
            Rows(conn, "PingBiao_ZB_JiRiGMX", zb, "BD", "01", "土建", "1", "2", "技工", "工日", 5, 150);
            Rows(conn, "PingBiao_ZB_JiRiGMX", zb, "BD", "01", "土建", "1", "3", "挖掘机", "台班", 2, 900);
            const string tb = "BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCNO,DanWeiGCName,Xh,Mc,Dw,ZdSl,Zhdj,Row_ID";
            Rows(conn, "TB_JiRiGMX", tb, "BD", "DW1", "甲", "01", "土建", "1", "普工", "工日", 10, 100, 1);
            Rows(conn, "TB_JiRiGMX", tb, "BD", "DW1", "甲", "01", "土建", "2", "技工", "工日", 5, 150, 2);
            Rows(conn, "TB_JiRiGMX", tb, "BD", "DW1", "甲", "01", "土建", "3", "挖掘机", "台班", 2, 900, 3);
            Rows(conn, "TB_JiRiGMX", tb, "BD", "DW2", "乙", "01", "土建", "1", "普通工", "天", 8, 100, 4);
            Rows(conn, "TB_JiRiGMX", tb, "BD", "DW2", "乙", "01", "土建", "3", "挖掘机", "台班", 2, 900, 5);
            Rows(conn, "TB_JiRiGMX", tb, "BD", "DW2", "乙", "01", "土建", "3", "挖掘机", "台班", 2, 900, 6);
            Rows(conn, "TB_JiRiGMX", tb, "BD", "DW2", "乙", "01", "土建", "4", "电焊工", "工日", 1, 120, 7);

            var check = Check<Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKJiRiGMX>(db, conn);
            check.CheckItem("BD", "DW1", "甲");
            // An identical bid gives no finding at all.
            Assert.Equal(0, Errors(check, "db_pingbiao_evaldetail_other", "DW1").Count);

            check = Check<Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKJiRiGMX>(db, conn);
            check.CheckItem("BD", "DW2", "乙");
            DataView dv = Errors(check, "db_pingbiao_evaldetail_other", "DW2");
            // Sorted by XH, the rows come as the changed item, the missing one, the repeat and the
            // extra one.
            Assert.Equal(new[] { "1", "2", "3", "4" }, new[] { dv[0]["XH"], dv[1]["XH"], dv[2]["XH"], dv[3]["XH"] });
            Assert.Equal("不符,名称不符,单位不符,数量不符", dv[0]["TiaoZhengType"]);
            // 200 matches the shortfall of 10 − 8 = 2 units at the price of 100.
            Assert.Equal(200m, Convert.ToDecimal(dv[0]["TiaoZhengTotal"]));
            Assert.Equal("", dv[0]["IssueInfo"]);
            Assert.Equal("投标与招标不一致", dv[0]["ErrorDescription"]);
            Assert.Equal("不符,名称不符,单位不符,数量不符", dv[0]["ErrorType"]);
            // Missing, repeated and extra items carry the check's own kind as their error type,
            // not a list of faults.
            Assert.Equal(new object[] { "缺项", "重复", "多项" }, new[] { dv[1]["TiaoZhengType"], dv[2]["TiaoZhengType"], dv[3]["TiaoZhengType"] });
            Assert.Equal("计日工", dv[1]["ErrorType"]);
        }

        // Employer-supplied materials (发包人供应材料), keyed by material code: the same faults, with the name,
        // specification, unit and price compared.
        [Fact]
        public void SuppliedMaterialCheckWritesOneRowPerFault()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            const string zb = "BiaoDuanGuid,DanWeiGCNO,DanWeiGCName,Xh,Clbh,Mc,Ggxh,Dw,Dj";
            Rows(conn, "PingBiao_ZB_JiaGongCL", zb, "BD", "01", "土建", "1", "C1", "钢筋", "HRB400", "t", 4000);
            Rows(conn, "PingBiao_ZB_JiaGongCL", zb, "BD", "01", "土建", "2", "C2", "水泥", "P.O42.5", "t", 500);
            Rows(conn, "PingBiao_ZB_JiaGongCL", zb, "BD", "01", "土建", "3", "C3", "砂", "中砂", "m3", 120);
            const string tb = "BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCNO,DanWeiGCName,Xh,Clbh,Mc,Ggxh,Dw,Dj,Row_ID";
            Rows(conn, "TB_FbrgyclMx", tb, "BD", "DW1", "甲", "01", "土建", "1", "C1", "钢筋", "HRB400", "t", 4000, 1);
            Rows(conn, "TB_FbrgyclMx", tb, "BD", "DW1", "甲", "01", "土建", "2", "C2", "水泥", "P.O42.5", "t", 500, 2);
            Rows(conn, "TB_FbrgyclMx", tb, "BD", "DW1", "甲", "01", "土建", "3", "C3", "砂", "中砂", "m3", 120, 3);
            // Keyed by material code: DW2 changes C1's name, specification, unit and price, leaves
            // out C2, repeats C3 and adds C4, so XH holds the code.
            Rows(conn, "TB_FbrgyclMx", tb, "BD", "DW2", "乙", "01", "土建", "1", "C1", "螺纹钢", "HRB335", "kg", 3900, 4);
            Rows(conn, "TB_FbrgyclMx", tb, "BD", "DW2", "乙", "01", "土建", "3", "C3", "砂", "中砂", "m3", 120, 5);
            Rows(conn, "TB_FbrgyclMx", tb, "BD", "DW2", "乙", "01", "土建", "3", "C3", "砂", "中砂", "m3", 120, 6);
            Rows(conn, "TB_FbrgyclMx", tb, "BD", "DW2", "乙", "01", "土建", "4", "C4", "石子", "碎石", "m3", 110, 7);

            var check = Check<Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKFbrgyclMx>(db, conn);
            check.CheckItem("BD", "DW1", "甲");
            Assert.Equal(0, Errors(check, "db_pingbiao_evaldetail_other", "DW1").Count);

            check = Check<Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKFbrgyclMx>(db, conn);
            check.CheckItem("BD", "DW2", "乙");
            DataView dv = Errors(check, "db_pingbiao_evaldetail_other", "DW2");
            Assert.Equal(new[] { "C1", "C2", "C3", "C4" }, new[] { dv[0]["XH"], dv[1]["XH"], dv[2]["XH"], dv[3]["XH"] });
            Assert.Equal("不符,名称不符,规格不符,单位不符,单价不符", dv[0]["ErrorType"]);
            Assert.Equal("", dv[0]["IssueInfo"]);
            Assert.Equal("投标与招标不一致", dv[0]["ErrorDescription"]);
            Assert.Equal(new object[] { "缺项", "重复", "多项" }, new[] { dv[1]["TiaoZhengType"], dv[2]["TiaoZhengType"], dv[3]["TiaoZhengType"] });
            Assert.Equal("发包人供应材料", dv[3]["ErrorType"]);
        }

        // The tender lists the checks compare against: a stored amount or quantity is read and a missing one stays 0,
        // in the section-wide and in the unit-project form, which also carries the unit project's name.
        [Fact]
        public void TenderListsReadStoredValuesAndLeaveMissingOnesAtZero()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            Rows(conn, "BUILD_ENGINEERING", "BiaoDuanGuid,DanWeiGCNO,DanWeiGCName,GCType", "BD", "01", "土建", "1");
            Rows(conn, "majoritem", "BiaoDuanGuid,DanWeiGCNO,Xh,Mc,Dw,ZdJe", "BD", "01", "1", "暂列金额", "项", 50000);
            // The second amount and, below, the second quantity are stored as NULL and must read
            // as 0.
            Rows(conn, "majoritem", "BiaoDuanGuid,DanWeiGCNO,Xh,Mc,Dw,ZdJe", "BD", "01", "2", "预留金", "项", DBNull.Value);
            const string cs = "BiaoDuanGuid,MeasureItemID,OrderNum,MeasureItemName,Unit,Quantity,DanWeiGcNO,DanWeiGCName";
            Rows(conn, "PingBiao_ZB_MeasureItem", cs, "BD", "M", "1", "脚手架", "m2", 12.5, "01", "土建");
            Rows(conn, "PingBiao_ZB_MeasureItem", cs, "BD", "M", "2", "模板", "m2", DBNull.Value, "01", "土建");
            Rows(conn, "PingBiao_ZB_JiRiGMX", "BiaoDuanGuid,DanWeiGCNO,DanWeiGCName,GCType,Xh,Mc,Dw,ZdSl", "BD", "01", "土建", "1", "1", "普工", "工日", 10);
            QingBiaoBase check = Check<Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZanLieJEMX>(db, conn);

            var sums = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_ZanLieJEMX(check);
            // The section form nests by unit project number, then by serial; the unit-project form
            // is keyed by serial only.
            var section = sums.GetItems("BD")["01"];
            var unit = sums.GetItems("BD", "01");
            // Both forms give the same amounts: 50000 where one is stored, and 0 for NULL.
            Assert.Equal(new[] { 50000m, 0m, 50000m, 0m }, new[] { section["1"].Amount, section["2"].Amount, unit["1"].Amount, unit["2"].Amount });
            Assert.Equal("土建", unit["1"].DanWeiGCName);

            var measures = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_MeasureItem(check);
            var all = measures.GetItems("BD")["01"];
            var ofUnit = measures.GetItems("BD", "01");
            Assert.Equal(new[] { 12.5m, 0m, 12.5m, 0m }, new[] { all["1"].Quantity, all["2"].Quantity, ofUnit["1"].Quantity, ofUnit["2"].Quantity });

            // Day work reads its tender quantity and the unit project's name from the same row.
            var dayWork = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_JiRiGMX(check).GetItems("BD", "01")["1"];
            Assert.Equal(10m, dayWork.TenderQuantity);
            Assert.Equal("土建", dayWork.DanWeiGCName);
        }

        // Specialty works (专业工程暂估价), as the repeat check reloads them: one bidder's lines of one unit project,
        // a repeated serial number set aside, a stored amount read.
        [Fact]
        public void SpecialtyWorksRepeatCheckLoadsOneBiddersUnitProject()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            const string tb = "BIAODUANGUID,DANWEIGUID,DANWEINAME,DANWEIGCNO,DANWEIGCNAME,XUHAO,MINGCHEN_OK,JINE_OK";
            // DW1's unit 01 has serial 1 twice: the first row, with 80000, is kept, and the
            // second, with no amount, is set aside. Unit 02 and DW2 are not loaded.
            Rows(conn, "TB_ZHUANYEGCZGJE", tb, "BD", "DW1", "甲", "01", "土建", "1", "幕墙", 80000);
            Rows(conn, "TB_ZHUANYEGCZGJE", tb, "BD", "DW1", "甲", "01", "土建", "1", "幕墙", DBNull.Value);
            Rows(conn, "TB_ZHUANYEGCZGJE", tb, "BD", "DW1", "甲", "02", "安装", "1", "电梯", 60000);
            Rows(conn, "TB_ZHUANYEGCZGJE", tb, "BD", "DW2", "乙", "01", "土建", "1", "幕墙", 70000);
            QingBiaoBase check = Check<Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZhuanYeGCZGJMX>(db, conn);

            var lines = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_ZhuanYeGCZGJMX(check);
            var items = lines.GetItems("BD", "01", "DW1");
            // Only serial 1 is loaded, carrying DW1's bidder name.
            Assert.Equal(new[] { "1" }, new System.Collections.Generic.List<string>(items.Keys).ToArray());
            Assert.Equal(80000m, items["1"].Amount);
            Assert.Equal("甲", items["1"].DanWeiName);
            Assert.Single(lines.GetRepeatQD());
            Assert.Equal(0m, lines.GetRepeatQD()[0].Amount);
        }

        // A bidder's measure line (措施项目) without a serial number is set aside with the repeats; the load goes on.
        [Fact]
        public void MeasureLinesSetALineWithoutSerialNumberAside()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            Rows(conn, "TB_Csxm1Mx", "BiaoDuanGuid,DanWeiGuid,DanWeiGCNO,Xh,Je", "BD", "DW1", "01", "1", 1200);
            // The second line has no serial number; it is set aside and the first line is still
            // loaded.
            Rows(conn, "TB_Csxm1Mx", "BiaoDuanGuid,DanWeiGuid,DanWeiGCNO,Xh,Je", "BD", "DW1", "01", DBNull.Value, 300);
            QingBiaoBase check = Check<Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKCsxm1Mx>(db, conn);

            var lines = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_Csxm1Mx(check);
            var items = lines.GetItems("BD", "01", "DW1");
            Assert.Equal(1200m, items["1"].Je);
            Assert.Single(items);
            Assert.Single(lines.GetRepeatQD());
        }

        // The checks split GetErrorType's answer on '~' into the error type and the error count.
        [Fact]
        public void ErrorTypeGivesTheCodesAndTheirCount()
        {
            // Codes split on commas or slashes with a trailing separator dropped, and the text is
            // kept up to the last code: "4," has one code, "MC/Quantity/" two and "UE,Mc,Unit"
            // three.
            Assert.Equal("4~1", Alvorio.PingBiao.QingBiao.ComFunction.GetErrorType("4,"));
            Assert.Equal("MC/Quantity~2", Alvorio.PingBiao.QingBiao.ComFunction.GetErrorType("MC/Quantity/"));
            Assert.Equal("UE,Mc,Unit~3", Alvorio.PingBiao.QingBiao.ComFunction.GetErrorType("UE,Mc,Unit"));
        }

        public class SlQdProbe : Alvorio.PingBiao.QingBiao.Eco_SL.DB_PingBiao_Eval_QingDanAccordCheck
        {
            public void Run(Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_QingDanItem zb, string danWeiGuid, string danWeiName)
            {
                // lstZBs is replaced by a single tender item under unit 01, keyed by its number,
                // so the check compares against that item alone. CheckItem then runs for one
                // bidder on that unit.
                lstZBs = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_QingDanItem>>();
                lstZBs.Add("01", new System.Collections.Generic.Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_QingDanItem>());
                lstZBs["01"].Add(zb.QingDanNO, zb);
                CheckItem("BD", danWeiGuid, danWeiName, "01", "土建");
            }
        }

        public class MathProbe : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_MathErrors
        {
            public DataTable RunUnitPriceChecks(string danWeiGuid, string danWeiName)
            {
                // MethErrorItem starts as an empty table with the check's own table name and
                // columns. MathCheck4 fills it, and the table is returned without being saved.
                MethErrorItem = BeginInsert(tableName, fieldList);
                MathCheck4("BD", danWeiGuid, danWeiName);
                return MethErrorItem;
            }
        }


        // The SL bill check with the name check on in the settings: a changed item name gives one row.
        [Fact]
        public void SlBillCheckReportsAChangedItemName()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            // The bid item differs from the tender item only in its name.
            Rows(conn, "PingBiao_TB_QingDan", "Row_ID,BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCNO,DanWeiGCName,QingDanNO,QingDanName,XiangMuTZ,Unit,Quantity,ZongHeUnitPrice",
                1, "BD", "DW1", "甲", "01", "土建", "010101001001", "挖基础土方", "三类土", "m3", 100, 20);
            var check = Check<SlQdProbe>(db, conn);
            var zb = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_QingDanItem(check);
            zb.QingDanNO = "010101001001"; zb.QingDanName = "挖一般土方"; zb.XiangMuTZ = "三类土"; zb.Unit = "m3"; zb.Quantity = 100;
            zb.DANWEIGCNO = "01"; zb.DanWeiGCName = "土建";

            check.Run(zb, "DW1", "甲");
            DataView dv = check.ExecuteDataView("select * from contract_PingBiao_Eval_QingDanItemErrorAccord where DanWeiGuid='DW1'");
            Assert.Equal(1, dv.Count);
            // ErrorContent quotes the bid's name.
            Assert.Equal("【投标清单名称:挖基础土方】", dv[0]["ErrorContent"]);
        }

        // Each bill item's composite unit price is compared with its own breakdown. A and B agree with theirs,
        // C does not (7 against 6): one row, for C.
        [Fact]
        public void CompositeUnitPriceIsComparedWithItsOwnBreakdown()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            const string cols = "DataGuid,BiaoDuanGuid,QingDanUnitGuid,DanWeiGuid,ProjectNo,DisplayNo,Name,Unit,Quantity,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,ManagementUnitPrice,ProfitUnitPrice";
            // Rows of the item view and the breakdown view pair up by DataGuid. A and B carry the
            // same prices in both views; C has a labour price of 7 against 6.
            Rows(conn, "View_Eval_QDZHDJEx", cols, "A", "BD", "DW1", "DW1", "01", "1", "挖土方", "m3", 10, 10, 20, 0, 0, 0);
            Rows(conn, "View_Eval_QDZHDJEx", cols, "B", "BD", "DW1", "DW1", "01", "2", "回填方", "m3", 5, 5, 5, 0, 0, 0);
            Rows(conn, "View_Eval_QDZHDJEx", cols, "C", "BD", "DW1", "DW1", "01", "3", "余方弃置", "m3", 2, 7, 0, 0, 0, 0);
            Rows(conn, "View_Eval_QDZHDJFX", cols, "A", "BD", "DW1", "DW1", "01", "1", "人工挖土", "m3", 10, 10, 20, 0, 0, 0);
            Rows(conn, "View_Eval_QDZHDJFX", cols, "B", "BD", "DW1", "DW1", "01", "2", "人工回填", "m3", 5, 5, 5, 0, 0, 0);
            Rows(conn, "View_Eval_QDZHDJFX", cols, "C", "BD", "DW1", "DW1", "01", "3", "汽车运土", "m3", 2, 6, 0, 0, 0, 0);
            var check = Check<MathProbe>(db, conn);

            DataTable errors = check.RunUnitPriceChecks("DW1", "甲");
            Assert.Equal(1, errors.Rows.Count);
            Assert.Equal("余方弃置", errors.Rows[0]["Name"]);
        }


        class TdCsxm1Probe : Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKCsxm1Mx
        {
            // Writes one finding the way CheckItem does (same insert helper, same bulk save).
            public void Write(string tiaoZhengType)
            {
                // Same table name and columns as the check's own saves, so the row lands in the
                // shared TD table.
                DataTable t = BeginInsert(tableName, fieldList);
                InsertError_Csxm1Item(ref t, "BD", "01", "土建", "DW1", "甲", "1", "脚手架", "", "脚手架", 1, 0m, tiaoZhengType, "", "缺项", 0);
                ExecDBSaveTable_SqlBulkCopy(t, tableName, 500, fieldList);
            }
        }

        // The shared TD error table holds a measure-item finding and a provisional-material finding of the same
        // section; resetting the measure-item check removes only its own row.
        [Fact]
        public void TdMeasureItemResetKeepsOtherChecksRows()
        {
            DbConnection conn;
            Database db = SectionDb(out conn);
            Exec(conn, "create table QB_TONGDA_Err_Result (Guid text, BiaoDuanGuid text, DanWeiGCNo text, DanWeiGCName text, DanWeiGuid text, DanWeiName text, XH text, ItemName text, ErrorContent text, RightContent text, ErrorNum int, TiaoZhengTotal numeric, TiaoZhengType text, TiaoZhengJE text, Memo text, ErrorDescription text, ErrorType text, RowID_QingDanItem int)");
            // A finding of another check, for the same section and bidder, that the reset must
            // leave in place.
            Rows(conn, "QB_TONGDA_Err_Result", "Guid,BiaoDuanGuid,DanWeiGuid,TiaoZhengType,ErrorType", "g-cl", "BD", "DW1", "暂估材料未找到", "缺项");

            var check = Check<TdCsxm1Probe>(db, conn);
            check.Write(Alvorio.PingBiao.QingBiao.Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1QueX);
            // The check's own finding plus the other check's row make 2.
            Assert.Equal("2", check.ExecuteToString("select count(*) from QB_TONGDA_Err_Result where BiaoDuanGuid='BD'"));

            // The reset is expected to delete only this check's rows for the section.
            check.QingBiao_Reset();

            DataView left = check.ExecuteDataView("select * from QB_TONGDA_Err_Result where BiaoDuanGuid='BD'");
            Assert.Equal(1, left.Count);
            Assert.Equal("暂估材料未找到", left[0]["TiaoZhengType"]);
        }

        // Day work, and the two sibling checks on the same column list, store the row id they are given.
        [Fact]
        public void TdFindingsKeepTheirBidRowId()
        {
            DataTable t = new DataTable();
            // Columns added by name alone hold strings, so the row ids 7, 8 and 9 come back as
            // "7", "8" and "9".
            foreach (string f in GlobalValues.QB_TONGDA_Err_Result_Field.Split(',')) t.Columns.Add(f);

            // Each insert helper takes the bid row id as its last argument.
            new Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKJiRiGMX().InsertError_OtherItem(ref t, "BD", "01", "土建", "DW1", "甲", "1", "普工", "普通工", "普工", 1, 0m, "", "", "名称不符", 7);
            new Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKFbrgyclMx().InsertError_OtherItem(ref t, "BD", "01", "土建", "DW1", "甲", "C1", "钢筋", "螺纹钢", "钢筋", 1, 0m, "", "", "名称不符", 8);
            new Alvorio.PingBiao.QingBiao.Eco_TD.DB_PingBiao_Eval_OKCaiLiaoZGMX().InsertError_OtherItem(ref t, "BD", "01", "土建", "DW1", "甲", "1", "水泥", "", "", 1, 0m, "", "", "重复", 9);

            Assert.Equal(new object[] { "7", "8", "9" }, new[] { t.Rows[0]["RowID_QingDanItem"], t.Rows[1]["RowID_QingDanItem"], t.Rows[2]["RowID_QingDanItem"] });
        }

        // The first read of a setting loads the settings itself.
        [Fact]
        public void SettingsCanBeReadBeforeInit()
        {
            // There is no Init call: for both classes, reading the property is expected to load
            // the settings.
            Assert.True(new QingBiaoConfigTD(SettingsDll, false, "").QingDanValidCheck);
            Assert.True(new QingBiaoConfig(SettingsDll, false, "").QingDanValidCheck);
        }

        // SQLite under another factory name, so IsSqlite()/IsOracle()/IsAccess() are all false and
        // Load_ResourceCaiLiaoPrice takes its SQL Server branch.
        class PlainFactory : DbProviderFactory
        {
            /// <summary>
            /// Each member forwards to SQLite's factory, so connections and commands are SQLite's
            /// own while the factory is of another type.
            /// </summary>
            static DbProviderFactory Inner { get { return System.Data.SQLite.SQLiteFactory.Instance; } }
            public override DbCommand CreateCommand() { return Inner.CreateCommand(); }
            public override DbCommandBuilder CreateCommandBuilder() { return Inner.CreateCommandBuilder(); }
            public override DbConnection CreateConnection() { return Inner.CreateConnection(); }
            public override DbDataAdapter CreateDataAdapter() { return Inner.CreateDataAdapter(); }
            public override DbParameter CreateParameter() { return Inner.CreateParameter(); }
        }

        class PriceProbe : QingBiaoBase
        {
            /// <summary>
            /// Exposes the protected loader, whose result maps bidder, then ExtendA, then resource
            /// code to unit price.
            /// </summary>
            public Dictionary<string, Dictionary<string, Hashtable>> Load(string bd) { return Load_ResourceCaiLiaoPrice(bd); }
        }

        // A calculation result with one priced resource is loaded as bidder -> ExtendA -> code -> unit price.
        [Fact]
        public void ResourcePricesLoadOnTheSqlServerBranch()
        {
            string file = Path.Combine(Path.GetTempPath(), "p009_" + Guid.NewGuid().ToString("N") + ".db");
            // The Database is built directly around the wrapping factory instead of from a
            // provider name.
            Database db = new Database("Data Source=" + file, new PlainFactory());
            DbConnection conn = db.CreateConnection();
            conn.Open();
            Exec(conn, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(PingBiaoQingBiaoTests).Assembly.Location), "Schema", "QingBiao.sqlite.sql")));
            // The bidder's ExtendA names the group its prices are filed under.
            Rows(conn, "QingBiao_BiaoJiaTable", "BiaoDuanGuid,DanWeiGuid,ExtendA", "BD", "DW1", "X");
            // The price settings are stored as UTF-8 bytes, and the resource's cxguid X matches
            // the bidder's ExtendA.
            byte[] xml = Encoding.UTF8.GetBytes("<PricesConfig><Resource code=\"C1\" unitprice=\"4000\" cxguid=\"X\" /></PricesConfig>");
            Rows(conn, "QingBiao_JisuanResult", "BiaoDuanGuid,DanWeiGuid,ResourceCLPriceConfig", "BD", "DW1", xml);

            var prices = Check<PriceProbe>(db, conn).Load("BD");

            // The unit price comes back from the Hashtable as the text "4000".
            Assert.Equal("4000", prices["DW1"]["X"]["C1"]);
        }
    }
}
