using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc;
using Alvorio.ZTBIntelligentEvaluation.Util;
using UglyToad.PdfPig.Writer;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using Xunit;

[Collection("ZTBIntelligentEvaluation")]
public class ZTBIntelligentEvaluationTests
{
    static readonly string Root = Path.Combine(Path.GetTempPath(), "p008_" + Guid.NewGuid().ToString("N"));

    static ZTBIntelEvalHelper NewSession(string area = "420000")
    {
        Directory.CreateDirectory(Root);
        return new ZTBIntelEvalHelper("u1", "Acme Build", "127.0.0.1", "local", "linux", "1.0", "00-11", area, Root);
    }

    static string MakePdf(string text, double w = 72, double h = 36)
    {
        var b = new PdfDocumentBuilder();
        var font = b.AddStandard14Font(Standard14Font.Helvetica);
        b.AddPage(w, h).AddText(text, 8, new UglyToad.PdfPig.Core.PdfPoint(2, 10), font);
        string f = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".pdf");
        Directory.CreateDirectory(Root);
        File.WriteAllBytes(f, b.Build());
        return f;
    }

    // Runs the stub server on a free loopback port for the body of the test.
    static void WithServices(string dataDir, Action body)
    {
        var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        var server = new ServiceStub.Server(port, dataDir); server.Start();
        string old = Http.BaseUrl; Http.BaseUrl = "http://127.0.0.1:" + port + "/";
        try { body(); } finally { Http.BaseUrl = old; server.Stop(); }
    }

    [Fact]
    public void Session_WritesWorkingDatabaseAndBidderRow()
    {
        var helper = NewSession();
        var cache = ZTBIntelligentEvaluationGlobalCache.Instance;
        Assert.True(File.Exists(cache.DBSourceFilePath + "\\AlvoRioZJDB.db"));
        DataView dv = helper.DBOptBase.ExecuteDataView("select DanWeiGuid, DanWeiName, BiaoDuanGuid from PingBiao_KaiBiaoTouBiao");
        Assert.Equal(1, dv.Count);
        Assert.Equal("Acme Build", dv[0]["DanWeiName"]);
        Assert.Equal(cache.BiaoDuanGuid, dv[0]["BiaoDuanGuid"]);
        var read = PingBiao_KaiBiaoTouBiao.QueryList(helper.DBOptBase, "", new DBCmdParameter { FieldName = "BiaoDuanGuid", DbType = DbType.String, Value = cache.BiaoDuanGuid });
        Assert.Equal("u1", read.Single().DanWeiGuid);
    }

    static DataView Bidders(params decimal[] prices)
    {
        var t = new DataTable();
        t.Columns.Add("DanWeiGuid"); t.Columns.Add("DanWeiName"); t.Columns.Add("TouBiaoPrice", typeof(decimal));
        for (int i = 0; i < prices.Length; i++) t.Rows.Add("g" + i, "Bidder " + i, prices[i]);
        return t.DefaultView;
    }

    static BiaoJiaCalcHelper Calc(string baseF, string kouFenF)
    {
        return new BiaoJiaCalcHelper(100m, new FormulaInfo("", 1, baseF, baseF, "", "", "1") { ParamValues = "" },
            new FormulaInfo("", 2, kouFenF, kouFenF, "", "", "2") { ParamValues = "" });
    }

    [Fact]
    public void PriceScoring_BasePriceAndMarks()
    {
        ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = "420000";
        var prices = new Dictionary<string, object> { { "ControlPrice", 1000m }, { "DanWeiGuid", "g0" } };
        var h = Calc("PINGJUNJIA(3:0:0:95)", "DIJIADEFEN(100)");
        decimal basePrice = h.CalcBasePrice(Bidders(900m, 950m, 1000m), prices);
        Assert.Equal(902.5m, basePrice);
        Assert.Equal(95m, h.CalcEconMark(950m, basePrice, prices));


        // KONGZHIJIAPINGJUN(n:high:low:rate:from%:to%): the bids within 90%..100% of the control
        // price (900, 950, 1000), one highest dropped. RENSHUXUANZHI(3:4:1) counts those 3 valid
        // bidders: not more than 3, so 1 is deducted.
        var k = Calc("KONGZHIJIAPINGJUN(3:1:0:100:90:100)", "RENSHUXUANZHI(3:4:1)");
        Assert.Equal(925m, k.CalcBasePrice(Bidders(800m, 900m, 950m, 1000m), prices));
        Assert.Equal(99m, k.CalcEconMark(900m, 925m, prices));
        var trail = System.Xml.Linq.XElement.Parse(k.KouFenBaoJiaCalc.GetCalcInfo()).Elements("UnitItem");
        Assert.Contains(trail, e => (string)e.Attribute("SubContent") == "有效单位数：3，取值：1" && (string)e.Attribute("Value") == "1");
        // QUJIANPINGJUN(from%:to%:n:high:low) of the average 1010: 900, 950, 1000, one highest dropped.
        Assert.Equal(925m, Calc("QUJIANPINGJUN(80:110:2:1:0)", "DIJIADEFEN(100)").CalcBasePrice(Bidders(800m, 900m, 950m, 1000m, 1400m), prices));
        Assert.Equal(0.1m, BiaoJiaCalc.ExecChaElv(900m, 990m));
    }

    [Fact]
    public void PriceScoring_AnHuiArea_AnHuiFunction()
    {
        ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = "340000";
        try
        {
            // The average of the non-zero bids (950) less 10; the bids below that (900) averaged.
            var h = Calc("GetPingBiaoJunJiaHanMaxDelZero(10)", "DIJIADEFEN(100)");
            Assert.IsType<Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.RegionIndividuation.BiaoJiaCalc_AnHui>(h.KouFenBaoJiaCalc);
            Assert.Equal(900m, h.CalcBasePrice(Bidders(0m, 900m, 950m, 1000m), new Dictionary<string, object> { { "ControlPrice", 1000m } }));
        }
        finally { ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode = "420000"; }
    }

    [Fact]
    public void Expressions_AndBasicProgram()
    {
        Assert.Equal(11m, ScriptCalc.CalcStr("2+3*(4-1)"));
        Assert.Equal(-4m, ScriptCalc.CalcStr("-2*(1+1)"));
        ScriptCalc.VariableEventHandler vars = (ref string name, ref decimal value, ref short accept) => { if (name == "X") { value = 7m; accept = 1; } };
        Assert.Equal(7m, ScriptCalc.CalcStr("X", vars));
        Assert.Equal(14m, ScriptCalc.CalcStr("2*X", vars));
        Assert.Equal(-3m, ScriptCalc.CalcStr("-(1+2)"));
        Assert.Throws<Exception>(() => ScriptCalc.CalcStr("Y", vars));

        var basic = new BasicInterpreter("s = 0\r\nfor i = 1 to 4\r\ns = s + i\r\nnext\r\nprint s\r\n");
        basic.Run();
        Assert.Contains("10", basic.OutPut);
    }

    // FOR enters its body only when the start value is within the target, as NEXT tests the stepped value.
    [Fact]
    public void BasicFor_TestsStartAgainstTarget()
    {
        var skip = new BasicInterpreter("for i = 5 to 1\r\nprint i\r\nnext\r\nprint \"after\"\r\n");
        skip.Run();
        Assert.DoesNotContain("5", skip.OutPut);
        var once = new BasicInterpreter("for i = 1 to 10 step 20\r\nprint i\r\nnext\r\n");
        once.Run();
        Assert.Contains("1", once.OutPut);
        var down = new BasicInterpreter("s = 0\r\nfor i = 3 to 1 step -1\r\ns = s * 10 + i\r\nnext\r\nprint s\r\n");
        down.Run();
        Assert.Equal("321", down.OutPut.Trim());
    }

    // A false IF skips a nested IF block whole; an ELSE after a branch that ran does too.
    [Fact]
    public void BasicIf_NestedBlockInASkippedBranch()
    {
        var basic = new BasicInterpreter("if 1 > 2 then\r\nif 1 < 2 then\r\nprint \"a\"\r\nendif\r\nprint \"b\"\r\nendif\r\n"
            + "if 1 < 2 then\r\nprint \"c\"\r\nelse\r\nif 1 < 2 then\r\nprint \"d\"\r\nendif\r\nprint \"e\"\r\nendif\r\nprint \"f\"\r\n");
        basic.Run();
        Assert.Equal("", basic.ErrOutPut);
        Assert.Equal("cf", basic.OutPut);
    }

    // String literals may be empty or start with '-'; a host call reads all of its arguments and its ')';
    // left past the end gives the whole text.
    [Fact]
    public void Basic_StringsAndFunctionCalls()
    {
        var basic = new BasicInterpreter("s = \"\" + \"-a\"\r\nt = f(1, s) + \"b\"\r\nprint t; left(\"xy\", 5)\r\n");
        basic.OutFunction += (string fun, System.Collections.ArrayList args, ref object value, ref short accept) => { value = args[0].ToString() + args[1]; accept = 1; };
        basic.Run();
        Assert.Equal("", basic.ErrOutPut);
        Assert.Equal("1-ab xy", basic.OutPut.Trim());
    }

    // * / % group from the left; a character that starts no token ends the run with an error.
    [Fact]
    public void Basic_DivisionFromTheLeft_StrayCharacterEndsTheRun()
    {
        var div = new BasicInterpreter("print 8/4/2\r\n");
        div.Run();
        Assert.Equal("1", div.OutPut.Trim());
        var stray = new BasicInterpreter(".5\r\n");
        Assert.True(System.Threading.Tasks.Task.Run(() => stray.Run()).Wait(5000));
        Assert.Contains("语法错误", stray.ErrOutPut);
        var zero = new BasicInterpreter("x = 1 / 0\r\n");
        zero.Run();
        Assert.Contains("表达式错误", zero.ErrOutPut);
    }

    [Fact]
    public void ZipAndFileTypeChecks()
    {
        string dir = Path.Combine(Root, "zip" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "a.xml"), "<document><Head/></document>");
        File.WriteAllText(Path.Combine(dir, "b.xml"), "<QingBiaoCollection/>");
        string zip = dir + ".zip";
        new Alvorio.ZTBIntelligentEvaluation.Common.ZipFile().Zip(zip, dir, 6, Path.Combine(dir, "a.xml"), Path.Combine(dir, "b.xml"));
        string outDir = dir + "_out";
        Alvorio.ZTBIntelligentEvaluation.Common.ZipFile.UnZipFile(zip, outDir, "");
        string a = Directory.GetFiles(outDir, "a.xml", SearchOption.AllDirectories).Single();
        string b = Directory.GetFiles(outDir, "b.xml", SearchOption.AllDirectories).Single();
        var check = new CheckUtil();
        Assert.True(check.CheckIsZhaoBiaoFile(a));
        Assert.False(check.CheckIsZhaoBiaoFile(b));
        Assert.True(check.CheckIsDaYiFile(b));
        Assert.False(check.CheckIsDaYiFile(Path.Combine(outDir, "missing.xml")));
    }

    [Fact]
    public void DataLayer_EntitySaveQueryUpdateDelete()
    {
        var db = NewSession().DBOptBase;
        var f = new PingBiao_TB_TechFile { RowGuid = "r1", BiaoDuanGuid = "bd", FileName = "cert", FileType = 2, FilePath = "\\x.pdf" };
        f.Insert(db);
        var read = PingBiao_TB_TechFile.QueryOne(db, "", new DBCmdParameter { FieldName = "BiaoDuanGuid", DbType = DbType.String, Value = "bd" });
        Assert.Equal("cert", read.FileName);
        Assert.Equal(2, read.FileType);
        read.FileName = "cert2";
        read.Update(db);
        Assert.Equal("cert2", db.ExecuteToString("select FileName from PingBiao_TB_TechFile where RowGuid='r1'"));
        read.Delete(db);
        Assert.Equal(0, db.ExecuteToInt("select count(*) from PingBiao_TB_TechFile"));
        // An update of an entity never read fails in the entity; it is logged and gives -1 rows.
        Assert.Equal(-1, new DBTableHelper<PingBiao_TB_TechFile>(db).ExecuteDBCommand(new PingBiao_TB_TechFile { RowGuid = "r2" }, DBCmdType.Update));
    }

    [Fact]
    public void RiskChecks_ThroughStandInServices()
    {
        var helper = NewSession();
        var cache = ZTBIntelligentEvaluationGlobalCache.Instance;
        var db = helper.DBOptBase;
        db.ExecuteNonQuery("insert into QB_T_WorkFlowStart values ('bd1','004','Owner Co','Lot 1','L-01','Agent Co','Road')");
        db.ExecuteNonQuery("insert into QB_T_ShenBaoInfo values ('d1','Acme Build','2024-01-02','AA-BB','c1','bd1')");
        new PingBiao_PFD { RowGuid = "p1", BiaoDuanGuid = cache.BiaoDuanGuid, PFDName = "Price deviation", PFDType = 2, PFDReMark = "high" }.Insert(db);
        string data = Path.Combine(Root, "svc" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "credit_blacklist.json"), "[{\"enterName\":\"Acme Build\",\"AAC004\":\"Late delivery\",\"AAC017\":\"Lee\",\"AAC068\":\"2023-05-01\"},{\"enterName\":\"Other\",\"AAC004\":\"x\"}]");

        var eval = helper.ZTBFileIntelEvalModel;
        var feature = eval.GetBidFeatureInfo().Single();
        Assert.Equal("AA-BB", feature.TBMakeMacAddress);
        Assert.Equal("L-01", feature.BiaoDuanNo);
        Assert.Equal("Price deviation", eval.GetScoreAndBidInfo().Single().PFDName);
        WithServices(data, () =>
        {
            var bad = eval.GetCompanyBadBehavior().Single();
            Assert.Equal("Late delivery", bad.BadBehaviorTitle);
        });
        var warn = new OriginalWarn(helper).GetOriginalWarnInfo(MakePdf("toxic waste here"), "waste");
        Assert.Equal("第1页", warn.Single().PageNo);
    }

    [Fact]
    public void RiskChecks_ManagerProjectsStillUnderConstruction()
    {
        var helper = NewSession();
        var cache = ZTBIntelligentEvaluationGlobalCache.Instance;
        string data = Path.Combine(Root, "svc" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "pm_projects.json"), "[{\"PMName\":\"Wang\",\"ZBDanWeiName\":\"Acme Build\",\"ProjectName\":\"Old\",\"ZhongBiaoDate\":\"2000-01-01\",\"GongQi\":\"10\"},"
            + "{\"PMName\":\"Wang\",\"ZBDanWeiName\":\"Acme Build\",\"ProjectName\":\"Bridge\",\"ZhongBiaoDate\":\"" + DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd") + "\",\"GongQi\":\"10\"}]");
        string section = cache.AppStartupPath + "\\" + cache.UserGuid + "\\Section\\" + cache.BiaoDuanGuid + "\\section.xml";
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(section)));
        File.WriteAllText(section, "<root><PARAVALUE value=\"Acme Build\"/><PARAM id=\"pm\" rawdata=\"Wang\"/></root>");
        // Wang's project awarded 10 days ago with 10 days' work ends today and still counts.
        WithServices(data, () =>
        {
            Assert.Equal("1 Bridge", string.Join(";", helper.ZTBFileIntelEvalModel.GetPMProjects().Select(p => p.Xu + " " + p.ProjectName)));
            // The count leaves out the finished project, as the list does.
            Assert.Equal(1, new ManagerConstruction(helper).GetNumOfPMProjects("Acme Build", "Wang"));
        });
    }

    sealed class RulesImport : Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport.ZTBFileImport
    {
        public RulesImport(ZTBIntelEvalHelper helper) : base(helper) { }
        public void Import(string file) { ImportPBBFSetting(file); }
    }

    // The scoring rules: statistics items follow the statistics stage's missing-field setting, and the saved
    // parameter row, with its unset numbers NULL, loads back.
    [Fact]
    public void ScoringRules_StatisticsStageSetting_ParameterRowLoadsBack()
    {
        var helper = NewSession();
        string file = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(file, "<IPB_LE><API><Param TechevaEliminateItem=\"\" BusiEvaEliminateItem=\"\" PriceEliminateItem=\"\" TechevaMaximum=\"\" TechevaMinimum=\"\" Wheretodispose=\"-100\" StatisticsPriceMissfield=\"1\"/>"
            + "<StatisticsParamList><StatisticsParamInfo Wheretodispose=\"2\"/></StatisticsParamList></API></IPB_LE>");
        new RulesImport(helper).Import(file);
        Assert.Equal("2", Convert.ToString(helper.DBOptBase.ExecuteDataView("select MissField from PingBiao_PFD where AssignmentType = 9")[0][0]));
        using (var row = helper.DBOptBase.ExecuteDataView("select * from PingBiao_Parameter").Table.CreateDataReader())
        {
            row.Read();
            Assert.Equal(0, ((PingBiao_Parameter)new PingBiao_Parameter().FillEntity(row)).ChuBuPWS);
        }
    }

    [Fact]
    public void RiskChecks_CertificateExpiryFromRecognisedPages()
    {
        var helper = NewSession();
        var cache = ZTBIntelligentEvaluationGlobalCache.Instance;
        string data = Path.Combine(Root, "svc" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(data, "ocr"));
        // A 72x36 pt page rendered at 560 dpi is 560x280: the service reads this text off it.
        File.WriteAllText(Path.Combine(data, "ocr", "560x280.txt"), "资质证书 发证 2015年 3 月 1 日 有效期至 2020年 1 月 5 日");
        File.Copy(MakePdf("cert"), Root + "\\cert.pdf", true);
        new PingBiao_TB_TechFile { RowGuid = "t1", BiaoDuanGuid = cache.BiaoDuanGuid, FileName = "cert", FilePath = ".\\cert.pdf" }.Insert(helper.DBOptBase);
        helper.DBOptBase.ExecuteNonQuery("update PingBiao_TB_TechFile set databaseno='资质证书'");
        WithServices(data, () =>
        {
            var cert = helper.ZTBFileIntelEvalModel.GetZiZhiExpDate().Single();
            Assert.Equal("2020-01-05", cert.ZiZhiExpDate);
            Assert.True(cert.IfOutDate);
        });
    }

    // A zip of one file (name, text) made with the part's own ZipFile.
    static string MakeZip(string name, string text)
    {
        string dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, name), text);
        new Alvorio.ZTBIntelligentEvaluation.Common.ZipFile().Zip(dir + ".zip", dir, 6, Path.Combine(dir, name));
        return dir + ".zip";
    }

    [Fact]
    public void Import_TenderBidAndBasePriceFiles()
    {
        var helper = NewSession("衡阳市");
        var cache = ZTBIntelligentEvaluationGlobalCache.Instance;
        var db = helper.DBOptBase;
        // The tender file carries the zipped ZBFile.xml in base64 under /document/CTFNode.
        string zb = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(zb, "<document><CTFNode>" + Convert.ToBase64String(File.ReadAllBytes(MakeZip("ZBFile.xml",
            "<document><评价工作记录区><经济标/><技术标/></评价工作记录区></document>"))) + "</CTFNode></document>");
        // The bid package: a zip whose SEQTB_TECH.BID holds the rejection clauses.
        string tb = MakeZip("SEQTB_TECH.BID", "<tender><disabled orderno=\"1\" description=\"No bid bond\"/></tender>");

        helper.ZTBFileIntelEvalModel.ExecValuation(zb, tb, "");
        string root = Root + "\\Temp\\u1\\" + cache.BiaoDuanGuid;
        Assert.DoesNotContain("经济标", File.ReadAllText(root + "\\ZB\\技术标.xml"));
        Assert.Equal("No bid bond", db.ExecuteToString("select FeiBiaoReason from PingBiao_ZB_FBTK where BiaoDuanGuid='" + cache.BiaoDuanGuid + "'"));
    }

    // Outside 衡阳市 the import makes no temp folder for the user, and the evaluation still ends without an error.
    [Fact]
    public void Evaluation_WithoutTheUsersTempFolder_Finishes()
    {
        Directory.CreateDirectory(Root);
        var helper = new ZTBIntelEvalHelper("u" + Guid.NewGuid().ToString("N"), "Acme Build", "127.0.0.1", "local", "linux", "1.0", "00-11", "420000", Root);
        Assert.Null(Record.Exception(() => helper.ZTBFileIntelEvalModel.ExecValuation("", "", "")));
    }
}
