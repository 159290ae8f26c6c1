using System;
using System.IO;
using System.Linq;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using DataBaseInterFace;
using DSkin.Controls;
using DSkin.Forms;
using Xunit;

namespace Program.Tests
{
    // The bid check through the new engine: the bills are imported by the QdHandle stand-in and
    // checked by the shipped settings' SQL; the results land in GlobalQingBiao.gDate.
    public class QBEngineTests : IDisposable
    {
        private const string Tender = "<Xmxx Xmmc=\"测试项目\"><Dwgc Bm=\"01\" Mc=\"土建\">"
            + "<Qdxm Bm=\"010101001001\" Mc=\"平整场地\" Sl=\"100\" Zhdj=\"2.5\" Zhhj=\"250\" />"
            + "<Qdxm Bm=\"010101002001\" Mc=\"挖土方\" Sl=\"50\" Zhdj=\"10\" Zhhj=\"500\" />"
            + "<Qdxm Bm=\"010101003001\" Mc=\"回填\" Sl=\"20\" Zhdj=\"5\" Zhhj=\"100\" /></Dwgc></Xmxx>";

        private readonly string dir = Path.Combine(Path.GetTempPath(), "p005e_" + Guid.NewGuid().ToString("N"));
        private readonly DSkinForm form = new DSkinForm();
        private readonly DSkinProgressBar bar = new DSkinProgressBar();
        private readonly DSkinLabel msg = new DSkinLabel();
        private readonly DSkinLabel percent = new DSkinLabel();

        public QBEngineTests()
        {
            Directory.CreateDirectory(dir);
            form.Controls.AddRange(new System.Windows.Forms.Control[] { bar, msg, percent });
            GlobalQingBiao.InitQingBiao();
            GlobalQingBiao.gPro.AreaCode = "320299";
            GlobalQingBiao.gPro.CityCode = "320200";
            // The code appends names to AppDomain.BaseDirectory, which in a program ends with a separator; in xunit's
            // test domain under Mono it does not, so add it.
            object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain);
            if (setup != null && !AppDomain.CurrentDomain.BaseDirectory.EndsWith("/"))
            {
                ((AppDomainSetup)setup).ApplicationBase = AppDomain.CurrentDomain.BaseDirectory + "/";
            }
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        private bool Check(string bid, string kzj = "")
        {
            string zb = Path.Combine(dir, "zb.xml"), tb = Path.Combine(dir, "tb.xml");
            File.WriteAllText(zb, Tender);
            File.WriteAllText(tb, bid);
            if (kzj != "")
            {
                File.WriteAllText(kzj = Path.Combine(dir, "kzj.xml"), Tender);
            }
            NewQingDanPlug plug = new NewQingDanPlug(bar, msg, percent, form, "Data Source=" + new TempFileOperate().GetTempDBPath(), "320299", dir, zb, tb, kzj, "FJ");
            plug.InitFunsDB(DbProviderType.SQLite);
            return plug.StartQingBiao();
        }

        [Fact]
        public void NewEngine_FindsMissingItemChangedQuantityAndWrongTotal()
        {
            // The bid drops 回填, changes the quantity of 挖土方 and gives 平整场地 a total that is not 100 x 2.5.
            string bid = Tender.Replace("<Qdxm Bm=\"010101003001\" Mc=\"回填\" Sl=\"20\" Zhdj=\"5\" Zhhj=\"100\" />", "")
                .Replace("Sl=\"50\" Zhdj=\"10\" Zhhj=\"500\"", "Sl=\"60\" Zhdj=\"10\" Zhhj=\"600\"")
                .Replace("Zhhj=\"250\"", "Zhhj=\"300\"");
            Assert.True(Check(bid));
            var errors = GlobalQingBiao.gDate.DicQDDataErrors["基础信息"];
            Assert.Equal(new[] { "QD01 010101003001", "QD02 010101002001", "QD03 010101001001" },
                errors.Select(e => e.ErrorCode + " " + e.FielName).OrderBy(s => s).ToArray());
            Assert.Equal(100, bar.Value);
            Assert.Equal("100%", percent.Text);
            Assert.Equal("01", GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Single().DwgcNo);
        }

        // Job 3: the old result grid shares the grid width less 30 pixels by its fractions and binds the run's list.
        [Fact]
        public void ResultGrid_ColumnsAndData()
        {
            DSkinGridList grid = new DSkinGridList { Width = 530 };
            QBItemResult result = QingBiaoCommonHelper.GetOldQBListColumn("QingDan", System.Drawing.Color.Black, grid);
            Assert.Equal(new[] { 75, 75, 75, 75, 100, 50, 49 }, result.listColumn.Select(c => c.Width).ToArray());
            Assert.Equal("projcode", result.listColumn[0].DataPropertyName);
            Assert.Equal("编码", result.listColumn[0].HeaderText);
            Assert.Same(GlobalQingBiao.gDate.listQingDanAccordCheck, result.dList);
            Assert.Equal(GlobalQingBiao.gDate.listMathErrors.Count, QingBiaoCommonHelper.getCheckItemResultCnt("listMathErrors"));
            Assert.Equal(0, QingBiaoCommonHelper.getCheckItemResultCnt(null));
        }

        // Job 4: the intelligent check runs 008's evaluation on the tender and bid files; no tender file, no check.
        [Fact]
        public void IntellectQB_RunsTheEvaluation()
        {
            string zbDir = Path.Combine(dir, "zbzip");
            Directory.CreateDirectory(zbDir);
            File.WriteAllText(Path.Combine(zbDir, "ZBFile.xml"), "<document><评价工作记录区><经济标/><技术标/></评价工作记录区></document>");
            new Alvorio.ZTBIntelligentEvaluation.Common.ZipFile().Zip(zbDir + ".zip", zbDir, 6, Path.Combine(zbDir, "ZBFile.xml"));
            string zb = Path.Combine(dir, "zb.xml");
            File.WriteAllText(zb, "<document><CTFNode>" + Convert.ToBase64String(File.ReadAllBytes(zbDir + ".zip")) + "</CTFNode></document>");
            GlobalQingBiao.gUser.UserGuid = "u1";

            Assert.True(QingBiaoCommonHelper.IntellectQB(zb, Path.Combine(dir, "tb.zip"), "衡阳市"));
            Assert.NotNull(GlobalQingBiao.gDate.listPFD);
            Assert.False(QingBiaoCommonHelper.IntellectQB(Path.Combine(dir, "none.xml"), "", "衡阳市"));
        }

        // The old engine imports both bills through its plug-in (stood in), then its clearing step needs 009's
        // QingBiaoFactory, whose settings are read under hidden resource names: the run reports it unfinished.
        [Fact]
        public void OldEngine_ImportsThroughItsPlugIn_ThenStopsAtTheHiddenFactory()
        {
            string zb = Path.Combine(dir, "zb.xml"), tb = Path.Combine(dir, "tb.xml"), db = new TempFileOperate().GetTempDB2Path();
            File.WriteAllText(zb, Tender);
            File.WriteAllText(tb, Tender);

            OldQingDanPlug plug = new OldQingDanPlug(bar, msg, percent, form, db, "320299", zb, tb, "", "FJ", "", false);
            bool done = true;
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += (o, e) => { foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f != form).ToList()) f.Close(); };
                closer.Start();
                done = plug.StartQingBiao();
            }
            Assert.False(done);
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                Assert.Equal(6L, new System.Data.SQLite.SQLiteCommand("select count(*) from Qdxm", conn).ExecuteScalar());
            }
        }

        // Job 5: the anonymous-bid self-check through its engine (stood in): the rules come from the rules file,
        // the answers from the Word document in the tender's QBTechDoc\Word folder.
        [Fact]
        public void AnBiaoSelfCheck_CountsTheFailedRules()
        {
            File.WriteAllText(Path.Combine(dir, "AnBiaoFormat.xml"), "<AnBiaoFormat><CheckPoint Key=\"名称\" Name=\"投标人名称检查\" Requirement=\"正文不得出现投标人名称\" Forbid=\"甲公司\" />"
                + "<CheckPoint Key=\"页眉\" Name=\"页眉页脚检查\" Requirement=\"不得设置页眉页脚\" Forbid=\"[页眉]\" /></AnBiaoFormat>");
            GlobalQingBiao.gPro.AnBiaoFormatPath = Path.Combine(dir, "AnBiaoFormat.xml");
            GlobalQingBiao.gPro.TechDocFilePath = dir + "/";
            Assert.False(AnBiaoHelper.GetAnBiaoFilePath().isSuccess);

            string word = Path.Combine(dir, "QBTechDoc", "Word");
            Directory.CreateDirectory(word);
            using (var zip = System.IO.Compression.ZipFile.Open(Path.Combine(word, "技术标.docx"), System.IO.Compression.ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
            {
                w.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>施工方案 甲公司</w:t></w:r></w:p></w:body></w:document>");
            }
            Assert.Equal(word, AnBiaoHelper.GetAnBiaoFilePath().anBiaoFilePath.Replace('\\', '/'));
            Assert.Equal("2", AnBiaoHelper.GetCheckListCount());
            Assert.Equal("正文不得出现投标人名称", AnBiaoHelper.GetCheckListRequirement()["投标人名称检查"]);

            GlobalQingBiao.gDate = new QingBiao_Date();
            AnBiaoHelper.GetAnBiaoErrCnt();
            Assert.Equal(1, GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt);
            Assert.Equal("名称", GlobalQingBiao.gDate.listAnBiaoErrDetail.Single().ErrType);
        }

        // Job 2: with a control-price file, each unit price and the total are compared with the control price's.
        [Fact]
        public void NewEngine_ComparesWithTheControlPrice()
        {
            Assert.True(Check(Tender.Replace("Zhdj=\"10\" Zhhj=\"500\"", "Zhdj=\"12\" Zhhj=\"600\""), "kzj"));
            Assert.True(GlobalQingBiao.gPro.IsKzj);
            Assert.Equal(new[] { "950", "850", "0.12" }, GlobalQingBiao.gDate.listKzjBj_TbZj);
            Assert.Equal("0.20", GlobalQingBiao.gDate.listKzjBj_TbDj.Single(d => d.QingDanNO == "010101002001").ShowUnitPercent);
            Assert.Equal("0.00", GlobalQingBiao.gDate.listKzjBj_TbDj.Single(d => d.QingDanNO == "010101001001").ShowUnitPercent);
        }

        // 导出沟通文件 (ImportAll, as 003's button calls it after its save dialog) after the new engine's run, with
        // the export switches the settings ship: the check summary (its check-type labels are not in the project, so it
        // holds its header) and the bid's bill information, one row per unit project of the bid (the export reads other
        // fields of a row than the engines set, so those rows are blank).
        [Fact]
        public void ImportAll_AfterTheRun_WritesTheSummaryAndTheBidsBills()
        {
            Assert.True(Check(Tender.Replace("</Dwgc>", "</Dwgc><Dwgc Bm=\"02\" Mc=\"安装\" />")));
            string file = Path.Combine(dir, "沟通文件.xls");
            new ImportExcel().ImportAll(file, 2);
            NPOI.SS.UserModel.IWorkbook book;
            using (FileStream fs = File.OpenRead(file)) book = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
            Assert.Equal(new[] { "QBJG", "清单信息" }, Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName));
            Assert.Equal("评标指数", book.GetSheet("QBJG").GetRow(1).GetCell(1).StringCellValue);
            NPOI.SS.UserModel.ISheet bills = book.GetSheet("清单信息");
            Assert.Equal("工程量清单编号", bills.GetRow(2).GetCell(1).StringCellValue);
            Assert.Equal(4, bills.LastRowNum); // the bid's two unit projects below three header rows
        }

        [Fact]
        public void NewEngine_IdenticalBidHasNoErrors()
        {
            Assert.True(Check(Tender));
            Assert.Empty(GlobalQingBiao.gDate.DicQDDataErrors["基础信息"]);
        }
    }
}
