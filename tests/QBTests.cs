/*
 * Tests the bid-file helpers that work on local files. They cover loading global settings, reading
 * the bidder's unit from sign-in, bid-list and section files, splitting an XML bid, unpacking bill
 * files by type code, and pulling a section bill out of a control-price file. Each test instance
 * gets its own GUID-named temp folder, made in the constructor and removed recursively in Dispose.
 * Write puts UTF-8 text there and returns the path that is handed to the helper under test.
 * InitQingBiao loads the settings into GlobalQingBiao's static state, which the section and
 * check-point calls then read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Program.Tests
{
    public class QBTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p005_" + Guid.NewGuid().ToString("N"));

        public QBTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            // Encoding.UTF8 writes a byte-order mark, so the readers under test get the Chinese
            // names as UTF-8 with a BOM.
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }

        // Job 7: the settings load into the global state; a section's options follow its service values.
        [Fact]
        public void InitQingBiao_LoadsSettings_AndSectionOptions()
        {
            ReturnInfo init = GlobalQingBiao.InitQingBiao();
            // On failure, init.msg is shown as the assertion message.
            Assert.True(init.isSuccess, init.msg);
            Assert.Contains(GlobalQingBiao.gSet.listDQCheckInfo, i => i.areaCode == "320299" && i.QingBiao_Set_DQCheckInfoMxLst.Count > 0);
            Assert.NotEmpty(GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc);
            Assert.Equal("1001", GlobalQingBiao.gSet.listLicenseID[0].QingBiaoServiceCode);

            // Traced through the assertions: IsAnBiao "2" allows AnBiao, IsBPHBJ "0" forbids
            // BPHBj, and a null CityCode is stored as "".
            GlobalQingBiao.InitQBProInfo(new QingBiaoInfo { AreaCode = "320200", CityCode = null, IsAnBiao = "2", IsBPHBJ = "0" });
            Assert.True(GlobalQingBiao.gPro.IsAllowAnBiao);
            Assert.False(GlobalQingBiao.gPro.IsAllowBPHBj);
            Assert.Equal("", GlobalQingBiao.gPro.CityCode);

            GlobalQingBiao.gPro.IsAllowBPHBj = true;
            // InitQB keeps the section's AreaCode but sets IsAllowBPHBj back to false, undoing the
            // manual change just made.
            GlobalQingBiao.InitQB();
            Assert.Equal("320200", GlobalQingBiao.gPro.AreaCode);
            Assert.False(GlobalQingBiao.gPro.IsAllowBPHBj);

            // An area without its own check items shows those of the default area.
            QingBiaoCommonHelper.GetShowQBCheckPoint("999999");
            // The two lists are compared element by element.
            Assert.Equal(GlobalQingBiao.gSet.listDQCheckInfo.First(i => i.areaCode == "320299").QingBiao_Set_DQCheckInfoMxLst, GlobalQingBiao.gSet.showDQCheckInfo);
        }

        // Job 6: the bidder's unit from the sign-in and bid files, and the unit of the delivery file.
        [Fact]
        public void BidderIdentity_FromSignInBidAndDeliveryFiles()
        {
            Common common = new Common();
            string ng = Write("ng.xml", "<NG><TouBiaoSQXX DWMC=\"甲建设有限公司\" /></NG>");
            Assert.Equal("甲建设有限公司", common.GetTBDW(ng));
            // A sign-in file without the node gives "" instead of throwing.
            Assert.Equal("", common.GetTBDW(Write("empty.xml", "<NG />")));

            // The bid list falls back to the bidder node when neither application node is there.
            Assert.Equal("乙公司", common.GetTBQDDW(Write("qd.xml", "<QD><TBTXXX TXDWMC=\"乙公司\">2020-01-01</TBTXXX></QD>")));

            // Names in the section file are separated by ★; the sign-in unit is one of them, so
            // the comparison holds.
            Assert.True(common.CompareBDBH(Write("bd.xml", "<BD>\n<投标单位名称>丙公司★甲建设有限公司★</投标单位名称>\n</BD>"), ng));
            Assert.False(common.CompareBDBH(Write("bd2.xml", "<BD>\n<投标单位名称>丙公司</投标单位名称>\n</BD>"), ng));
            // Without whitespace between the tags the name element still is read.
            Assert.True(common.CompareBDBH(Write("bd3.xml", "<BD><投标单位名称>甲建设有限公司</投标单位名称></BD>"), ng));
        }

        // Job 6: an XML bid is split into its bill part and its overview part.
        [Fact]
        public void SeparateTB_SplitsXmlBid()
        {
            string tb = Write("tb.xml", "<DataBinder Ver=\"1\"><GongChengGaiKuang Mc=\"概况\" /><QingDanXM Bm=\"010101001001\" /></DataBinder>");
            // The result is dynamic and carries ClearLrPath, TempXmlPath and FilePath.
            dynamic parts = new QBFileDecompressHelper().SeparateTB(tb, dir);
            XDocument clearLr = XDocument.Load((string)parts.ClearLrPath);
            XDocument temp = XDocument.Load((string)parts.TempXmlPath);
            // The bill part keeps the root and its attributes but drops the overview node, which
            // goes to the temp part.
            Assert.Equal("1", (string)clearLr.Root.Attribute("Ver"));
            Assert.NotNull(clearLr.Root.Element("QingDanXM"));
            Assert.Null(clearLr.Root.Element("GongChengGaiKuang"));
            Assert.NotNull(temp.Root.Element("GongChengGaiKuang"));
            Assert.Equal(tb, (string)parts.FilePath);
        }

        // A zip, a zlib and an xml-zip bill, each with the type code JudgeQBFile gives it ("2" Zip,
        // "3" Zlib: 4 bytes before the zlib header, as the type test detects it; "5" xml zip), come back unpacked.
        [Fact]
        public void DecompressFilePath_UnpacksByTheFileTypeCode()
        {
            string zip = Path.Combine(dir, "qd.zip"), zlib = Path.Combine(dir, "qd.zlib");
            // The xml-zip package is built in memory, then embedded as base64 inside a QingBiaoS
            // element.
            MemoryStream package = new MemoryStream();
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zip)))
            using (ZipOutputStream pos = new ZipOutputStream(package))
            {
                zos.PutNextEntry(new ZipEntry("qd.xml"));
                // 6 is the byte length of "<QD />" in UTF-8.
                zos.Write(Encoding.UTF8.GetBytes("<QD />"), 0, 6);
                pos.PutNextEntry(new ZipEntry("qd.xml"));
                pos.Write(Encoding.UTF8.GetBytes("<QD />"), 0, 6);
                pos.PutNextEntry(new ZipEntry("Catalog.xml"));
                // 56 is the byte length of the catalog text, which points HuiZongBiao at qd.xml.
                pos.Write(Encoding.UTF8.GetBytes("<C><Item identify=\"HuiZongBiao\" filePath=\"qd.xml\" /></C>"), 0, 56);
            }
            using (FileStream fs = File.Create(zlib))
            {
                // DeflateStream writes raw deflate data without a header of its own, so these
                // leading bytes supply what the type test looks for.
                fs.Write(new byte[] { 6, 0, 0, 0, 0x78, 0x9C }, 0, 6);
                using (var deflate = new System.IO.Compression.DeflateStream(fs, System.IO.Compression.CompressionMode.Compress))
                    deflate.Write(Encoding.UTF8.GetBytes("<QD />"), 0, 6);
            }
            string xmlZip = Write("qd.xml", "<QingBiaoS commodityName=\"zip\">" + Convert.ToBase64String(package.ToArray()) + "</QingBiaoS>");
            QBFileDecompressHelper helper = new QBFileDecompressHelper();
            Assert.True(new QBFileTypeHelper().IsZlibFile(File.ReadAllBytes(zlib)));
            Assert.Equal("<QD />", File.ReadAllText(helper.GetDecompressFilePath("2", zip, Path.Combine(dir, "unzip"), "")));
            // Type "3" writes to the db3 path argument; the unzip folder argument is used only for
            // type "2".
            Assert.Equal("<QD />", File.ReadAllText(helper.GetDecompressFilePath("3", zlib, "", Path.Combine(dir, "qd.db3"))));
            // Type "5" returns entries joined by "$THETA$", each written as identify@$@path; the
            // first one is HuiZongBiao.
            string huiZongBiao = helper.GetDecompressFilePath("5", xmlZip, "", "").Split(new[] { "$THETA$" }, StringSplitOptions.None)[0];
            Assert.Equal("<QD />", File.ReadAllText(huiZongBiao.Substring("HuiZongBiao@$@".Length)));
        }

        // Job 6: a control-price file carries its section files as a base64 zip holding BDFilesTempPath.xml.
        [Fact]
        public void SeparateBDFile_TakesTheSectionBill()
        {
            string bill = "<QingDan Bm=\"1\" />";
            // One FileData entry carries the bill itself as base64 in its child element.
            string list = "<FileSet><FileData Id=\"1\" FileCode=\"bd.xml\" ShowName=\"标段\"><c>"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(bill)) + "</c></FileData></FileSet>";
            MemoryStream zip = new MemoryStream();
            using (ZipOutputStream zos = new ZipOutputStream(zip))
            {
                zos.PutNextEntry(new ZipEntry("BDFilesTempPath.xml"));
                byte[] bytes = Encoding.UTF8.GetBytes(list);
                zos.Write(bytes, 0, bytes.Length);
            }
            // The control-price file wraps the zip, as base64, in a file element.
            string kzj = Write("kzj.xml", "<Kzj><file>" + Convert.ToBase64String(zip.ToArray()) + "</file></Kzj>");

            string result = new KzjOperate().SeparateBDFile(kzj, "DQFuJian");
            Assert.Equal(bill, File.ReadAllText(result));
            // Another area code yields "" instead of a path.
            Assert.Equal("", new KzjOperate().SeparateBDFile(kzj, "DQOther"));
        }
    }
}
