using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLPicConvert;
using Alvorio.QB.ZLGLSenDog5;
using Xunit;

[Collection("QB")]
public class QBDongleTests
{
    static readonly string Root = Path.Combine(Path.GetTempPath(), "p005d_" + Guid.NewGuid().ToString("N"));

    static string MakeImage(string name, int w, int h, ImageFormat format)
    {
        Directory.CreateDirectory(Root);
        string f = Path.Combine(Root, name);
        using (var bmp = new Bitmap(w, h))
        {
            using (var g = Graphics.FromImage(bmp)) g.Clear(Color.SteelBlue);
            bmp.Save(f, format);
        }
        return f;
    }

    // Closes every dialog that the call opens, the way a user clicks it away.
    static T CloseDialogs<T>(Func<T> call)
    {
        using (var timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            timer.Start();
            return call();
        }
    }

    [Fact]
    public void Sense5_FindsNoDongle_AndRefusesEveryLicence()
    {
        // Licence settings as the LN branch reads them (the hidden city prefix decodes to ""): the entry
        // without a ZaoJia code is chosen, the ZaoJia code of the other entry is copied into it.
        var chosen = new ZLGL_Set_LicenseID { QingBiaoServiceCode = "12", AnBiaoServiceCode = "13", AnBiaoSLServiceCode = "14", ChengXiKuServiceCode = "15" };
        GlobalQingBiao.gPro = new QingBiao_Pro { CityCode = "320299" };
        GlobalQingBiao.gSet = new QingBiao_Set { listLicenseID = new List<ZLGL_Set_LicenseID> { chosen, new ZLGL_Set_LicenseID { ZaoJiaServiceCode = "11" } }, LicenseID = chosen };
        // Sense5 reads the licence settings once, in its type initializer: when an earlier test (QingBiaoControlTests' launcher, DraleVikTests'
        // licence writer) used Sense5 first, it is run again on these settings.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Sense5).TypeHandle);
        if (chosen.ZaoJiaServiceCode == null) typeof(Sense5).TypeInitializer.Invoke(null, null);

        Assert.Equal(0u, Sense5.IsS5ServiceOK());
        Assert.Equal(4, Sense5.GetSense5Key(null));
        Assert.Equal(5, Sense5.Sense5_Server_Register(null));
        Assert.Empty(Sense5.EnumKey());
        string dw = "", sn = "", start = "", end = "", msg = "";
        Assert.Equal(1u, Sense5.GetDWName(ref dw));
        Assert.Equal(1u, Sense5.GetNum(ref dw, ref sn));
        Assert.Equal(1u, Sense5.IsVipOk(12));
        Assert.Equal(1u, Sense5.IsVipDateOk(12, ref start, ref end, ref msg));
        Assert.Equal("", end);
        Assert.Equal("11", chosen.ZaoJiaServiceCode);

        Assert.False(Sense5.ReadValidate(12).IfReadSuccess);
        Assert.False(CloseDialogs(() => Sense5.DugeValidate(12, null)));
    }

    [Fact]
    public void PicConvert_ConvertToPDF_OnePagePerImage_ScalesOnlyOtherWidths()
    {
        string wide = MakeImage("wide.png", 400, 200, ImageFormat.Png);
        string fit = MakeImage("fit.jpg", 200, 300, ImageFormat.Jpeg);
        string pdf = Path.Combine(Root, "out.pdf");

        new PicConvert().ConvertToPDF(new[] { wide, fit }, Root + Path.DirectorySeparatorChar, 200, 0, pdf);

        using (var reader = new iTextSharp.text.pdf.PdfReader(pdf))
        {
            Assert.Equal(2, reader.NumberOfPages);
            Assert.Equal(150f, reader.GetPageSize(1).Width);
            Assert.Equal(75f, reader.GetPageSize(1).Height);
            Assert.Equal(225f, reader.GetPageSize(2).Height);
        }
        Assert.True(File.Exists(Path.Combine(Root, "tmp_wide.png")));
        Assert.False(File.Exists(Path.Combine(Root, "tmp_fit.jpg")));

        // two sources of one file name keep their own scaled copies
        Directory.CreateDirectory(Path.Combine(Root, "x"));
        Directory.CreateDirectory(Path.Combine(Root, "y"));
        string[] same = { MakeImage(Path.Combine("x", "a.png"), 400, 200, ImageFormat.Png), MakeImage(Path.Combine("y", "a.png"), 400, 400, ImageFormat.Png) };
        new PicConvert().ConvertToPDF(same, Root + Path.DirectorySeparatorChar, 200, 0, pdf);
        using (var reader = new iTextSharp.text.pdf.PdfReader(pdf))
            Assert.Equal(new[] { 75f, 150f }, new[] { reader.GetPageSize(1).Height, reader.GetPageSize(2).Height });
    }

    [Fact]
    public void PicConvert_CompressImage_KeepsAspectAndFormat_FalseWhenUnsaved()
    {
        string src = MakeImage("big.png", 300, 120, ImageFormat.Png);
        string dst = Path.Combine(Root, "small.jpg");

        Assert.True(new PicConvert().CompressImage(src, dst, 100, 999));
        using (var img = Image.FromFile(dst))
        {
            Assert.Equal(new Size(100, 40), img.Size);
            Assert.Equal(ImageFormat.Png, img.RawFormat);
        }
        Assert.False(new PicConvert().CompressImage(src, Path.Combine(Root, "missing", "x.png"), 100, 0));
    }

    [Fact]
    public void ReadXML_ReadAreaInfo_ReadsTheShippedAreas_EmptyOnBadXml()
    {
        string xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AreaInfo.xml"));

        var areas = new ReadXML().ReadAreaInfo(xml);

        Assert.Equal("320299", Assert.Single(areas).AreaCode);
        Assert.Empty(new ReadXML().ReadAreaInfo("<ArrayOfArea>"));
    }

    [Fact]
    public void XmlHelper_LoadsPlainAndAesFiles()
    {
        Directory.CreateDirectory(Root);
        string plain = Path.Combine(Root, "plain.xml"), aes = Path.Combine(Root, "aes.xml");
        File.WriteAllText(plain, "<Set><Item>1</Item></Set>");
        File.WriteAllText(aes, new AES().AESEncrypt("<Set><Item>2</Item></Set>"));

        Assert.Equal("1", new XmlHelper(plain, 0).doc.SelectSingleNode("/Set/Item").InnerText);
        Assert.Equal("2", new XmlHelper(aes, 1).doc.SelectSingleNode("/Set/Item").InnerText);
        Assert.Null(new XmlHelper(plain, 1).doc.DocumentElement);
        Assert.Equal("", new AES().AESDecrypt("<Set />", false));
    }

    [Fact]
    public void RWIniHelper_WritesAndReadsValues()
    {
        Directory.CreateDirectory(Root);
        string ini = Path.Combine(Root, "user.ini");

        RWIniHelper.WriteValue("userConfig", "RunInFull", "1", ini);
        RWIniHelper.WriteValue("userConfig", "RunInFull", "0", ini);

        Assert.Equal("0", RWIniHelper.ReadValue("USERCONFIG", "runinfull", ini));
        Assert.Equal("", RWIniHelper.ReadValue("userConfig", "Missing", ini));
    }

    [Fact]
    public void SysManage_NoJetProviderMeansNoAccess_SelfIpIsIPv4()
    {
        Assert.False(SysManage.IsRegedAccdb(Path.Combine(Root, "none.mdb"), ""));
        string ip = new SysManage().GetSelfIPAddress();
        Assert.True(ip == "" || System.Net.IPAddress.Parse(ip).AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
    }
}
