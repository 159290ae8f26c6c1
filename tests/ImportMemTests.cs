/*
 * Checks the in-memory importer against ImportConfig.xml from the output folder, with its root
 * attributes changed per test. Init writes the edited copy into a temporary folder and asserts
 * that Initial succeeds, using the log text as the failure message. Each test reads CostXml or
 * files written by Write. AssertCostModel and AssertUnit check the resulting model: project and
 * tender fields, the unit project with Lb 3, its lists and its parent links. xUnit builds one
 * instance per test, so the constructor and Dispose give each test its own folder; the static
 * thread limit is set anew each time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Alvorio.ImportMem;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Xunit;

namespace Program.Tests
{
    public class ImportMemTests : IDisposable
    {
        // A unit project, and a cost file holding it, in the layout of the shipped ImportConfig.xml.
        private const string UnitXml = @"<Dwgc Je=""1000"">
      <Fbxx Bm=""0101"" Mc=""土石方"">
        <Qdxm Bm=""010101001001"" Mc=""平整场地"" Dw=""m2"" Sl=""100"" Zhdj=""2.5"">
          <Xmtz>土壤类别:一类</Xmtz>
          <Zcmx Mc=""砂"" Dj=""80"" Lb=""主材"" />
        </Qdxm>
      </Fbxx>
      <Csxm Bm=""011701001001"" Mc=""安全文明施工费"" Je=""50"" />
      <Qtxm Mc=""暂列金额"" Je=""100"" Lx=""暂列金额"" />
    </Dwgc>";
        /// <summary>
        /// Wraps the unit in one project and one building. Replace adds a name attribute to the
        /// Dwgc start tag, so the same unit text serves both as a standalone part file and nested
        /// here.
        /// </summary>
        private static readonly string CostXml = "<Xmxx Xmmc=\"测试项目\" Jsdw=\"建设单位甲\" Zje=\"1234.50\"><Ztbxx Zbr=\"招标人乙\" />"
            + "<Dxgc Mc=\"1号楼\">" + UnitXml.Replace("<Dwgc ", "<Dwgc Mc=\"土建\" ") + "</Dxgc></Xmxx>";

        private readonly string dir = Path.Combine(Path.GetTempPath(), "p001_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Collects ClassLog output; it serves as assertion messages and is searched by the
        /// part-file test.
        /// </summary>
        private readonly StringWriter log = new StringWriter();

        public ImportMemTests()
        {
            Directory.CreateDirectory(dir);
            Import.MaxThread_Mem = 8;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Write(string name, string text)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }

        // The shipped ImportConfig.xml with the root options changed, written to the test folder.
        private Import Init(string options = "", Action<XElement> edit = null)
        {
            var cfg = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImportConfig.xml"));
            // Options are space-separated name=value pairs, e.g. "XsdRootPath=1
            // XsdExistFile=main.xml". Each option needs its '=' and a value without spaces.
            foreach (var pair in options.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Split('=')))
            {
                cfg.SetAttributeValue(pair[0], pair[1]);
            }
            // The edit runs after the options and before the file is saved.
            edit?.Invoke(cfg);
            cfg.Save(Path.Combine(dir, "ImportConfig.xml"));
            var import = new Import();
            Assert.True(import.Initial(dir, new ClassLog(log)), log.ToString());
            return import;
        }

        private void AssertCostModel(XmData data)
        {
            Assert.True(data != null, log.ToString());
            Assert.Equal("测试项目", data.Xmxx.DicData["项目名称"]);
            Assert.Equal("招标人乙", data.Ztbxx.DicData["招标人"]);
            AssertUnit(data.gGcList.Single(g => g.Lb == 3));
        }

        private static void AssertUnit(Dwgc dw)
        {
            Assert.Equal("土建", dw.DicData["名称"]);
            // The amount is stored as text, and str2decimal turns "1000" into 1000m.
            Assert.Equal(1000m, dw.str2decimal(dw.DicData["金额"]));
            // ListFbfx is flat: the part (FenBu) comes first, then its bill item (QingDan), and
            // Children and Parent link the two.
            var fb = dw.ListFbfx[0];
            var qd = dw.ListFbfx[1];
            Assert.Equal(EnumDataType.FenBu, fb.DataType);
            Assert.Equal(EnumDataType.QingDan, qd.DataType);
            Assert.Equal("土壤类别:一类", qd.DicData["项目特征"]);
            Assert.Same(qd, fb.Children.Single());
            Assert.Same(fb, qd.Parent);
            // The material row goes to OtherChildren, not Children.
            var zc = qd.OtherChildren.Single();
            Assert.Equal(EnumDataType.ZhdjZcMx, zc.DataType);
            Assert.Equal("主材", zc.Rcjlb);
            Assert.Empty(qd.Children);
            Assert.Equal(EnumDataType.Cs, dw.ListCsxm.Single().DataType);
            Assert.Equal(EnumDataType.Zlje, dw.ListQtxm.Single().DataType);
        }

        [Fact]
        public void InitialAcceptsTheShippedMappingAndRefusesOneWithoutLb()
        {
            Init();
            // A mapping whose Dwgc entry has no Lb makes Initial return false.
            File.WriteAllText(Path.Combine(dir, "ImportConfig.xml"), "<ConfigData_Import><Dwgc Mc=\"Mc\" /></ConfigData_Import>");
            Assert.False(new Import().Initial(dir, new ClassLog(log)));
        }

        [Fact]
        public void GettersGiveTheConfiguredOptions()
        {
            var import = Init("IsInitTemplateFl=1 IsInitDwgcTemplateFl=2 IsInitCsFl=3 IsInitGfFl=4");
            Assert.Equal("1", import.GetIsInitTemplateFl());
            Assert.Equal("2", import.GetIsInitDwgcTemplateFl());
            Assert.Equal("3", import.GetCsFl());
            Assert.Equal("4", import.GetGfFl());
            // GetXsdName ignores case ("XMXX", "dwxx"), maps ProjectUnit to UnitProject.xsd, and
            // gives "" for unknown names.
            Assert.Equal("Xmxx.xsd", import.GetXsdName("XMXX"));
            Assert.Equal("Dwxx.xsd", import.GetXsdName("dwxx"));
            Assert.Equal("UnitProject.xsd", import.GetXsdName("ProjectUnit"));
            Assert.Equal("", import.GetXsdName("other"));
        }

        [Fact]
        public void ReadDataFromXmlReadsAFileOrStreamIntoTheModel()
        {
            var path = Write("cost.xml", CostXml);
            AssertCostModel(Init().ReadDataFromXml(path));
            // The stream overload is expected to give the same model as the path overload; each
            // read gets a fresh Init.
            using (var stream = File.OpenRead(path))
            {
                AssertCostModel(Init().ReadDataFromXml(stream));
            }
        }

        [Fact]
        public void ReadDataFromXmlByUnitProjectUsesTheCategoryMapping()
        {
            var codes = new[] { "06", "06_补充", "0602", "0602_补充" };
            var import = Init("IsByDwgc=1 IsTransaction=#", cfg =>
            {
                // Each element with a one-character _Lb takes the code at that index, e.g. "2"
                // becomes "0602"; these indexes must stay within 0–3.
                foreach (var e in cfg.Elements().Where(o => o.Attribute("_Lb").Value.Length == 1))
                {
                    e.SetAttributeValue("_Lb", codes[int.Parse(e.Attribute("_Lb").Value)]);
                }
            });
            AssertCostModel(import.ReadDataFromXml(Write("cost.xml", CostXml)));
        }

        [Fact]
        public void ReadDataFromXmlMergesThePartFilesOfAFolder()
        {
            Write("main.xml", "<Xmxx Xmmc=\"测试项目\"><Ztbxx Zbr=\"招标人乙\" /><Dwgc Mc=\"土建\" FilePath=\"dw1.xml\" />"
                + "<Dwgc Mc=\"外部\" FilePath=\"../dw1.xml\" /><Dwgc Mc=\"坏\" FilePath=\"bad.xml\" /></Xmxx>");
            Write("dw1.xml", UnitXml);
            Write("bad.xml", "<Dwgc Mc=\"坏\"><Fbxx></Dwgc>");
            // With XsdRootPath=1 the path is a folder and XsdExistFile names its main file.
            // gGcList follows the main file's order: the good part file, the one outside the
            // folder, then the broken one.
            var data = Init("XsdRootPath=1 XsdExistFile=main.xml").ReadDataFromXml(dir);
            Assert.Equal(3, data.gGcList.Count);
            // a part file that does not parse leaves its entry as the main file had it
            Assert.Empty(data.gGcList[2].ListFbfx);
            AssertUnit(data.gGcList[0]);
            // a part path outside the folder is not read
            Assert.Empty(data.gGcList[1].ListFbfx);
            Assert.Contains("分区域文件路径不在数据目录内：../dw1.xml", log.ToString());
        }

        [Fact]
        public void AFileThatDoesNotParseGivesNull()
        {
            // An unclosed tag gives null instead of an exception.
            Assert.Null(Init().ReadDataFromXml(Write("bad.xml", "<Xmxx><Dwgc></Xmxx>")));
        }

        [Fact]
        public void AFileOverTheThresholdHandsEachUnitOff()
        {
            // With NotBase64Doc=0 this file counts as over the threshold. The unit's lists stay
            // empty, and its XML bytes are kept in DataOperate.ByteData under the Dwgc.
            var data = Init("NotBase64Doc=0").ReadDataFromXml(Write("cost.xml", CostXml));
            var dw = data.gGcList.Single(g => g.Lb == 3);
            Assert.True(data.isByDwgc);
            Assert.Empty(dw.ListFbfx);
            Assert.Contains("平整场地", Encoding.UTF8.GetString(DataOperate.ByteData[dw]));
        }

        [Fact]
        public void ReadDataFromXsdReadsOnlyTheFilePaths()
        {
            Write("main.xml", "<Xmxx Xmmc=\"测试项目\"><Dwgc Mc=\"土建\" FilePath=\"dw1.xml\" /><Dwgc Mc=\"安装\" FilePath=\"dw2.xml\" /></Xmxx>");
            var import = Init("XsdRootPath=1 XsdExistFile=main.xml XsdSchemaName=s XsdTableName=t XsdFileName=f");
            var data = import.ReadDataFromXsd(dir);
            // Only FilePath is read, so each entry holds exactly one value. The Xsd options land
            // in Xmxx.DicData, but project fields do not.
            Assert.Equal(new[] { "dw1.xml", "dw2.xml" }, data.gGcList.Select(g => g.DicData.Single().Value));
            Assert.Equal("main.xml", data.Xmxx.DicData["XsdExistFile"]);
            Assert.Equal("t", data.Xmxx.DicData["XsdTableName"]);
            Assert.False(data.Xmxx.DicData.ContainsKey("项目名称"));
            // A path that does not exist gives null.
            Assert.Null(Init().ReadDataFromXsd(Path.Combine(dir, "none.xml")));
        }

        [Fact]
        public void HostExampleRunsTheJobs()
        {
            var output = new StringWriter();
            var path = Write("cost.xml", CostXml);
            // The same file serves as both the XML and the Xsd input. The printed output is also
            // written to the console to help when the assertions fail.
            ImportMemExample.Run(AppDomain.CurrentDomain.BaseDirectory, path, path, output);
            Console.WriteLine(output);
            Assert.Contains("QingDan 编码=010101001001 名称=平整场地", output.ToString());
            Assert.Contains("ZhdjZcMx 名称=砂 单价=80 Rcjlb=主材", output.ToString());
        }
    }
}
