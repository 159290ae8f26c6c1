using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Alvorio.XSDHelper;
using Alvorio.XSDHelper.Bizlogic;
using Xunit;

namespace Program.Tests
{
    // Part 007 (Alvorio.XSDHelper): bill checks through the region plug-ins, the checker's own
    // XSD validation, zip helpers and enum labels. Bills and schemas are written by the tests.
    public class XSDHelperTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p007_" + Guid.NewGuid().ToString("N"));

        public XSDHelperTests()
        {
            Directory.CreateDirectory(dir);
            // The code appends file names straight to AppDomain.BaseDirectory, which in a program
            // ends with a separator; in xunit's test domain under Mono it does not, so add it.
            object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain);
            if (setup != null && !AppDomain.CurrentDomain.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                ((AppDomainSetup)setup).ApplicationBase = AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar;
            }
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        // Hunan (city 43..) tender bill of version 4.0, which the Hunan plug-in maps to XSD code 127.
        private const string HuNanSchema = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='ZNZBV1'><xs:complexType>"
            + "<xs:sequence><xs:element name='QD' minOccurs='0' maxOccurs='unbounded'><xs:complexType><xs:attribute name='BM' type='xs:string' use='required'/></xs:complexType></xs:element></xs:sequence>"
            + "<xs:attribute name='GOV_HEADER_TITLE_VERSION' type='xs:string'/></xs:complexType></xs:element></xs:schema>";

        [Fact]
        public void CheckBillGoesThroughRegionPlugInAndChecker()
        {
            string xsd = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkfiles", "xsd", "127", "15.xsd");
            Directory.CreateDirectory(Path.GetDirectoryName(xsd));
            File.WriteAllText(xsd, HuNanSchema);
            string good = Write("good.xml", "<ZNZBV1 GOV_HEADER_TITLE_VERSION='4.0'><QD BM='010101001'/></ZNZBV1>");
            string bad = Write("bad.xml", "<ZNZBV1 GOV_HEADER_TITLE_VERSION='4.0'><QD/></ZNZBV1>");

            Assert.Equal("", new XSDCommonHelper(good, "430102", "430100", "1", "1", "").CheckXSDIsOk());
            // The message texts are placeholders in the code; the failure itself comes from the schema check.
            Assert.Equal("CHECK_MESSAGE_1CHECK_MESSAGE_SUFFIX", new XSDCommonHelper(bad, "430102", "430100", "1", "1", "").CheckXSDIsOk());
            string errors = XSDCheckHelper.XsdCheck("", bad, "", "", "", "", "430102", "127", "1", "1");
            Assert.StartsWith("ZNZBV1\\QD：", errors);
            // A code with no schema beside the checker is an error, not a pass.
            Assert.Contains("未找到XSD文件", XSDCheckHelper.XsdCheck("", good, "", "", "", "", "430102", "999", "1", "1"));
        }

        [Fact]
        public void CheckBillWithoutPlugInOnlyNeedsXmlFile()
        {
            Assert.Equal("", new XSDCommonHelper(Write("a.xml", "<x/>"), "110101", "110100", "1", "2", "").CheckXSDIsOk());
            Assert.Equal("CHECK_MESSAGE_2CHECK_MESSAGE_SUFFIX", new XSDCommonHelper(Write("a.txt", "x"), "110101", "110100", "1", "2", "").CheckXSDIsOk());
        }

        [Fact]
        public void RegionalPreviewCheckLoadsRegionComponent()
        {
            // The component reads checkfiles\xsd\<fileType>.xsd beside itself. In xunit's domain Mono
            // hands back the already loaded copy for the region's file, so the schemas go beside that.
            string area = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XSDHelper", "p007area");
            Directory.CreateDirectory(area);
            File.Copy(typeof(XSDCommonHelper).Assembly.Location, Path.Combine(area, "Alvorio.XSDHelper.dll"), true);
            string xsdDir = Path.Combine(Path.GetDirectoryName(new Uri(typeof(XSDCommonHelper).Assembly.CodeBase).LocalPath), "checkfiles", "xsd");
            File.WriteAllText(Path.Combine(xsdDir, "15.xsd"), HuNanSchema);
            File.WriteAllText(Path.Combine(xsdDir, "16.xsd"), HuNanSchema);
            string good = Write("zb.xml", "<ZNZBV1><QD BM='1'/></ZNZBV1>");
            Assert.Equal("", XSDCheckHelper.XsdCheck(good, good, "p007area"));
            Assert.StartsWith("ZNZBV1\\QD：", XSDCheckHelper.XsdCheck(good, Write("tb.xml", "<ZNZBV1><QD/></ZNZBV1>"), "p007area"));
            Assert.Equal("未找到当前地区的XSD校验组件！", XSDCheckHelper.XsdCheck(good, good, "nowhere"));
        }

        [Theory]
        [InlineData("430100", "<ZNZBV1 GOV_STANDARD_VERSION='5.0'/>", "5.0", "212")]
        [InlineData("210100", "<r><info/><info VersionAttr='9.5'/></r>", "9.5", "243")]
        [InlineData("450100", "<info Value='8163-7F7ID-ZERE8-3GI@-2022.4.28'/>", "8163-7F7ID-ZERE8-3GI@-2022.4.28", "251")]
        [InlineData("500100", "<znzbv3 gov_header_title_version='v4.0'/>", "v4.0", "159")]
        [InlineData("510100", "<startupinfo v1.3cta_version='v1.3' v1.4cta_version='v1.4'/>", "v1.4", "16")]
        [InlineData("110100", "<ZNZBV1 GOV_STANDARD_VERSION='5.0'/>", "", "")]
        public void IdentifyBillThroughRegionPlugIn(string cityCode, string xml, string version, string xsdCode)
        {
            string file = Write("qd.xml", xml);
            XSDCommonHelper helper = new XSDCommonHelper(file, "000000", cityCode, "1", "1", "");
            Assert.Equal(version, helper.RequireQDVersion());
            Assert.Equal(version, helper.XSDCheck());
            Assert.Equal(xsdCode, helper.RequireQDXSDCode());
        }

        [Fact]
        public void IdentifyBillInRegionsWithoutCityPrefix()
        {
            ReflectionFunction rf = new ReflectionFunction();
            string json = "{\"QDFilePath\":\"" + Write("e.xml", "<r><dataItem vlaue='1.7.01'/></r>").Replace("\\", "\\\\") + "\",\"QDProjectType\":\"a\"}";
            Assert.Equal("197", rf.GetInvokeMethod("EvroLix", "GetXSDCode", json));
            json = "{\"QDFilePath\":\"" + Write("s.xml", "<r><Attachment Count='QDKEY'/></r>").Replace("\\", "\\\\") + "\",\"QDProjectType\":\"c\"}";
            Assert.Equal("QDKEY", rf.GetInvokeMethod("DQSelteRia", "GetQDVersion", json));
            Assert.Equal("252", rf.GetInvokeMethod("DQSelteRia", "GetXSDCode", json));
            // A bad JSON parameter is logged and gives null.
            Assert.Null(rf.GetInvokeMethod("EvroLix", "GetXSDCode", "{}"));
        }

        [Fact]
        public void GuangXiQualityManagementBillUsesItsOwnCode()
        {
            string file = Write("gx.xml", "<infoname Value='QDVersion3'/>");
            Assert.Equal("126", new XSDCommonHelper(file, "450102", "450100", "1", "2", "", false).RequireQDXSDCode());
            Assert.Equal("276", new XSDCommonHelper(file, "450102", "450100", "1", "2", "", true).RequireQDXSDCode());
        }

        [Fact]
        public void JudgeQDFindsDatasetMarker()
        {
            Assert.True(XSDCheckHelper.JudgeQD(Write("j1.xml", "<r><BC_SPATIALDATASET 编号='x'/><BC_SPATIALDATASET 编号='ST_JSDJSujucj' QD_MainCodes='a*b'/></r>")));
            Assert.False(XSDCheckHelper.JudgeQD(Write("j2.xml", "<r><BC_SPATIALDATASET 编号='x'/></r>")));
            Assert.False(XSDCheckHelper.JudgeQD(Write("j3.xml", "<r><BC_SPATIALDATASET")));
            Assert.False(XSDCheckHelper.JudgeQD(Path.Combine(dir, "missing.xml")));
        }

        [Fact]
        public void PackageSchemasReportNodePaths()
        {
            // XSDCheckQD cannot unzip here: the entry-name encoding is a hidden string. The
            // schemas it reads and the error list it builds are checked directly.
            string xsd = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "checkfiles", "xsd", "1.1", "qd", "QD.xsd");
            CheckCJZXsd checker = new CheckCJZXsd();
            using (Stream s = File.OpenRead(xsd))
            {
                Assert.Empty(checker.XsdCheck(Write("qd/QD.xml", "<qd version='1.1'><bdcqszsk Value='1' FilePath='a.xml'/><zsl Value='2' FilePath='b.xml'/></qd>"), s));
            }
            using (Stream s = File.OpenRead(xsd))
            {
                List<string> errors = checker.XsdCheck(Write("qd/QD2.xml", "<qd version='1.1'><zsl Value='2'/></qd>"), s);
                Assert.Single(errors);
                Assert.StartsWith("zsl：", errors[0]);
            }
        }

        [Fact]
        public void ZipFolderWithChineseNamesAndUnzipWithXceed()
        {
            string src = Path.Combine(dir, "源");
            Write("源/清单.xml", "<qd/>");
            Write("源/子目录/说明.txt", "说明");
            string zip = Path.Combine(dir, "包.zip");
            new ZipFile().Zip(zip, dir, 6, src);

            string all = Path.Combine(dir, "all");
            ZipFile.XceedUnZipFile(zip, all, "", "");
            Assert.Equal("<qd/>", File.ReadAllText(Path.Combine(all, "清单.xml")));
            Assert.Equal("说明", File.ReadAllText(Path.Combine(all, "说明.txt")));

            string one = Path.Combine(dir, "one");
            ZipFile.XceedUnZipFile(zip, one, "源/*.xml", "");
            Assert.Equal(new[] { "清单.xml" }, Array.ConvertAll(Directory.GetFiles(one), Path.GetFileName));
        }

        [Fact]
        public void UnzipPathCheckRefusesEntriesOutsideTarget()
        {
            MethodInfo inside = typeof(ZipFile).GetMethod("IsWithinDirectory", BindingFlags.NonPublic | BindingFlags.Static);
            string target = Path.Combine(dir, "out");
            Assert.True((bool)inside.Invoke(null, new object[] { target, Path.Combine(target, "a", "b.txt") }));
            Assert.False((bool)inside.Invoke(null, new object[] { target, Path.Combine(target, "..", "b.txt") }));
            Assert.False((bool)inside.Invoke(null, new object[] { target, Path.Combine(dir, "out2", "b.txt") }));
        }

        [Fact]
        public void EnumLabels()
        {
            Assert.Equal("省标_房建_V30", ClsEnum.GetDiQU(ClsEnum.地区.江苏省));
            Assert.Equal("BZB", ClsEnum.GetDiQU(default(ClsEnum.地区)));
            Assert.Equal("", ClsEnum.GetDiQU(ClsEnum.地区.不校验));
            Assert.Equal("湖南_省标_房建_DE20_V10", ClsEnum.GetDiQU(ClsEnum.地区.湖南_省标_房建_DE20_V10));
            Assert.Equal("水利", ClsEnum.GetProjectType(ClsEnum.工程类型.水利));
            Assert.Equal("", ClsEnum.GetProjectType(default(ClsEnum.工程类型)));
            Assert.Equal("投标清单文件", ClsEnum.GetFileType(ClsEnum.文件类型.投标清单文件));
            Assert.Equal("货物", ClsEnum.GetBiaoDuanType(ClsEnum.标段类型.货物类));
        }
    }
}
