/*
 * Drives the desktop program's forms and static entry points the way a user would, and checks what
 * they show, write or open. Call and Field reach private members by reflection. Answer runs a call
 * while a 200 ms timer answers each dialog the call opens. Picture, Drop, MainWindow and Licences
 * prepare the inputs: scans with a set JPEG resolution, dropped file lists, a main window built
 * without its constructor, and the global licence settings. Several tests change process-wide
 * state (current directory, PATH, the HTTP base address, the licence globals), and the xUnit
 * collection keeps its members from running side by side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLEntity;
using DraleVik.Forms.Common;
using DraleVik.Forms.CXK;
using Xunit;

/// <summary>
/// The main program (006): its start, its image tools, about box, licence writer, tool download and portal openers,
/// and the licence gate before the two main features. Settings: tests/app.config.
/// </summary>
[Collection("DraleVik")]
public class DraleVikTests
{
    /// <summary>
    /// A fresh folder for each run, so files left by an earlier run cannot satisfy an assertion.
    /// The tests' scans, registry, downloaded tool and browser scripts are all written under it.
    /// </summary>
    static readonly string Root = Path.Combine(Path.GetTempPath(), "p006_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// The test output folder: DraleVik.exe and ServiceStub.exe are found here and run from here.
    /// </summary>
    static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Instance and Static together let one flag set find both the forms' private handlers and
    /// Program's static methods.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// A Type as target invokes a static method with a null instance; any other object is invoked
    /// on its runtime type. Unwrapping TargetInvocationException hands the test the method's own
    /// exception, which the PDF preview test relies on to catch InvalidOperationException.
    /// </summary>
    static object Call(object target, string method, params object[] args)
    {
        Type type = target as Type ?? target.GetType();
        try { return type.GetMethod(method, Any).Invoke(target is Type ? null : target, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    /// <summary>
    /// GetField on the runtime type finds fields declared on that type; a private field declared in
    /// a base class is not found this way.
    /// </summary>
    static T Field<T>(object target, string name) { return (T)target.GetType().GetField(name, Any).GetValue(target); }

    /// <summary>
    /// Program is looked up by name in the assembly that holds BaseForm, and its static methods are
    /// reached only through Call.
    /// </summary>
    static readonly Type ProgramType = typeof(BaseForm).Assembly.GetType("DraleVik.Program");
    /// <summary>
    /// One left-button click, passed as the MouseEventArgs when a click handler is called directly.
    /// </summary>
    static readonly MouseEventArgs Left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

    // Answers the dialogs the call opens, as a user would: message and confirmation texts are collected (a
    // confirmation is answered with confirm), a file or folder dialog gets fileName and is accepted, a PDF preview (onPdf) is
    // handed to the test. Returns the texts.
    static List<string> Answer(Action call, DialogResult confirm = DialogResult.Cancel, string fileName = null, Action<ShowPDFForm> onPdf = null)
    {
        var texts = new List<string>();
        // Forms already answered. A dialog stays in OpenForms until its loop ends, so without this
        // set a later tick would answer it again.
        var handled = new HashSet<Form>();
        // A Windows Forms timer ticks on the thread that pumps messages, so its ticks run inside
        // the modal loop that call() enters when it shows a dialog.
        using (var timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because answering a form can close it and change
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!handled.Add(f)) continue;
                    if (f is MessageForm || f is ConfirmDialogForm)
                    {
                        // The dialog's text is all its labels joined with nothing between them, so
                        // tests compare whole strings or their endings.
                        texts.Add(string.Join("", f.Controls.OfType<Label>().Select(l => l.Text)));
                        // Setting DialogResult on a modal form ends its loop. A message is always
                        // acknowledged with OK; a confirmation gets the caller's choice, which is
                        // Cancel by default.
                        f.DialogResult = f is MessageForm ? DialogResult.OK : confirm;
                    }
                    else if (f.GetType().GetField("owner", Any)?.GetValue(f) is FolderBrowserDialog browser)
                    {
                        // A folder dialog shows up as a form whose owner field holds the
                        // FolderBrowserDialog. The path set here is what the code under test reads
                        // back as the chosen folder.
                        browser.SelectedPath = fileName;
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().FullName.StartsWith("System.Windows.Forms.CommonDialog"))
                    {
                        // In a file dialog the editable combo box takes the file name, and the
                        // first Save, Open or OK button accepts it.
                        f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                        f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open" || b.Text == "OK").PerformClick();
                    }
                    else if (f is ShowPDFForm && onPdf != null)
                        onPdf((ShowPDFForm)f);
                    else
                        handled.Remove(f);
                }
            };
            // The timer is started before call() because the call blocks in the dialog's loop. The
            // using block disposes the timer once call() returns, so no tick reaches a later test.
            timer.Start();
            call();
        }
        return texts;
    }

    // A scan of the given width and resolution (written into the JPEG's JFIF header: libgdiplus saves none).
    static string Picture(string name, int width, int dpi)
    {
        Directory.CreateDirectory(Root);
        string file = Path.Combine(Root, name);
        // The height is four thirds of the width: for example, 2400 gives 3200, a portrait page in
        // one plain colour.
        using (var bmp = new Bitmap(width, width * 4 / 3))
        {
            using (var g = Graphics.FromImage(bmp)) g.Clear(Color.SteelBlue);
            bmp.Save(file, ImageFormat.Jpeg);
        }
        byte[] data = File.ReadAllBytes(file);
        int jfif = 0;
        while (data[jfif] != 'J' || data[jfif + 1] != 'F' || data[jfif + 2] != 'I' || data[jfif + 3] != 'F') jfif++;
        // Offsets are counted from the 'J' of the JFIF identifier. Byte 7 is the density unit,
        // where 1 means dots per inch. Bytes 8–9 and 10–11 hold the horizontal and vertical
        // density, high byte first.
        data[jfif + 7] = 1;
        // For 300 dpi the high byte is 300 >> 8 = 1 and the low byte is 300 & 255 = 44; for 96 dpi
        // they are 0 and 96.
        data[jfif + 8] = data[jfif + 10] = (byte)(dpi >> 8);
        data[jfif + 9] = data[jfif + 11] = (byte)dpi;
        File.WriteAllBytes(file, data);
        return file;
    }

    // The user drops files onto the picture list.
    static void Drop(PicsConvertForm form, params string[] files)
    {
        // A FileDrop payload carries the paths as a string array. The handler is called directly
        // with a null sender, so nothing is actually dragged.
        var data = new DataObject(DataFormats.FileDrop, files);
        Call(form, "gridFileList_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
    }

    // The main window as its designer builds it, without the sign-in of its constructor (no sign-in service offline).
    static BaseForm MainWindow()
    {
        // GetUninitializedObject allocates the form without running BaseForm's constructor or its
        // field initializers. The base skin form's parameterless constructor then gives the object
        // its Form state, and InitializeComponent builds the designer's controls. This is why the
        // portal test sets keyNoEntity itself.
        var form = (BaseForm)FormatterServices.GetUninitializedObject(typeof(BaseForm));
        typeof(DSkin.Forms.DSkinForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
        Call(form, "InitializeComponent");
        return form;
    }

    // The licence settings the dongle code reads (gSet.LicenseID, gPro.CityCode), as the sign-in leaves them.
    static void Licences()
    {
        var chosen = new ZLGL_Set_LicenseID { QingBiaoServiceCode = "1001", AnBiaoServiceCode = "1002", ChengXiKuServiceCode = "1004" };
        // gPro is created only when it is absent, so a city code set earlier in the process is
        // kept. gSet is replaced on every call: the chosen set is also first in the list, and a
        // second set holds another service code.
        GlobalQingBiao.gPro = GlobalQingBiao.gPro ?? new QingBiao_Pro { CityCode = "320200" };
        GlobalQingBiao.gSet = new QingBiao_Set { listLicenseID = new List<ZLGL_Set_LicenseID> { chosen, new ZLGL_Set_LicenseID { ZaoJiaServiceCode = "1005" } }, LicenseID = chosen };
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port; the listener is stopped at once so the
        // caller can bind that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static int RunProgram(string args, string registry)
    {
        // MONO_REGISTRY_PATH makes Mono's registry emulation keep its keys as folders under the
        // given path, so install and uninstall touch only the test's folder.
        var psi = new ProcessStartInfo("mono", "DraleVik.exe " + args) { UseShellExecute = false, WorkingDirectory = BaseDir };
        psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        using (Process p = Process.Start(psi))
        {
            // A program that has not exited within 60 s fails the test instead of hanging it.
            Assert.True(p.WaitForExit(60000));
            return p.ExitCode;
        }
    }

    [Fact]
    public void Install_WritesTheShellKeyOnce_UninstallRemovesIt()
    {
        // Each registry key is a folder, and its values sit XML-escaped in values.xml; hence the
        // HtmlDecode before looking for the quoted command.
        string registry = Path.Combine(Root, "registry"), key = Path.Combine(registry, "ClassesRoot", "qingbiaolicence");
        string command = Path.Combine(key, "shell", "open", "command", "values.xml");

        Assert.Equal(0, RunProgram("install", registry));
        Assert.Contains("DraleVik.exe\" \"%1\"", WebUtility.HtmlDecode(File.ReadAllText(command)));
        // Renaming the program inside the stored command makes the second install visible: the
        // command still names Old.exe afterwards, so install leaves an existing key as it is.
        File.WriteAllText(command, File.ReadAllText(command).Replace("DraleVik.exe", "Old.exe"));
        Assert.Equal(0, RunProgram("install", registry));
        Assert.Contains("Old.exe\" \"%1\"", WebUtility.HtmlDecode(File.ReadAllText(command)));
        Assert.Equal(0, RunProgram("uninstall", registry));
        // Uninstall removes the whole key folder, subkeys included.
        Assert.False(Directory.Exists(key));
    }

    [Fact]
    public void Start_ASecondCopySaysTheFirstIsRunning_OfflineThePictureSettingsStay()
    {
        // Another program whose process carries this process's name: Mono's runtime under that name.
        Directory.CreateDirectory(Root);
        // A copy of the running runtime under this process's own name gives a second process with
        // that name. It runs ServiceStub.exe on a free port so that it stays up until killed.
        string runtime = Path.Combine(Root, Process.GetCurrentProcess().ProcessName);
        File.Copy("/proc/self/exe", runtime, true);
        Process other = Process.Start(new ProcessStartInfo(runtime, "ServiceStub.exe " + FreePort() + " " + Root) { UseShellExecute = false, WorkingDirectory = BaseDir });
        try
        {
            bool running = false;
            // ExistRunningInstance is expected to return true and show exactly one message.
            List<string> texts = Answer(() => running = (bool)Call(ProgramType, "ExistRunningInstance"));
            Assert.True(running);
            Assert.EndsWith("已在运行", texts.Single());
        }
        finally
        {
            // Killed in finally so a failed assertion does not leave the second process running.
            other.Kill();
            other.WaitForExit();
        }

        // Checked only without a network, when UpdateConfigFile writes one line to the day's log.
        // The log may already hold such lines from earlier runs that day, so the lines are counted
        // before and after.
        if (!SysManage.NetWorkStatus())
        {
            string log = Path.Combine(BaseDir, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            int before = File.Exists(log) ? File.ReadAllText(log).Split('\n').Count(l => l.Contains("网络连接不可用，未获取图片配置信息")) : 0;
            Call(ProgramType, "UpdateConfigFile");
            Assert.Equal(before + 1, File.ReadAllText(log).Split('\n').Count(l => l.Contains("网络连接不可用，未获取图片配置信息")));
        }
    }

    [Fact]
    public void PicsConvert_Type1_RefusesLowDpi_CompressesToTheSetWidth()
    {
        var form = new PicsConvertForm(1);
        form.Show();
        string started = Environment.CurrentDirectory;
        Environment.CurrentDirectory = BaseDir; // the program's folder, where it starts the picture tool
        try
        {
            // The first drop mixes a 96 dpi scan with a text file, and the conversion answers with
            // a single message.
            Drop(form, Picture("low.jpg", 1800, 96), Path.Combine(Root, "notes.txt"));
            Assert.Contains("分辨率小于 200 DPI 的图片不会被转换", Answer(() => Call(form, "ConvertToPic")).Single());

            // ClearGrid empties the list, so the second conversion sees only the 300 dpi scan.
            Call(form, "ClearGrid");
            string output = Path.Combine(Root, "small.jpg");
            Drop(form, Picture("scan.jpg", 2400, 300));
            // With one picture the save dialog takes a single output file. The result is 1654
            // pixels wide, and the list is empty afterwards.
            Assert.Equal(new[] { "图片压缩成功！" }, Answer(() => Call(form, "ConvertToPic"), fileName: output));
            using (Image image = Image.FromFile(output))
                Assert.Equal(1654, image.Width);
            Assert.Equal(0, Field<DSkin.Controls.DSkinGridList>(form, "gridFileList").Rows.Count);
        }
        finally
        {
            // The current directory is process-wide, so it is restored before the form closes.
            Environment.CurrentDirectory = started;
            form.Close();
        }
    }

    [Fact]
    public void PicsConvert_SeveralImages_AreCompressedIntoTheChosenFoldersSubfolder()
    {
        var form = new PicsConvertForm(1);
        form.Show();
        string started = Environment.CurrentDirectory, folder = Path.Combine(Root, "several");
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = BaseDir;
        try
        {
            Drop(form, Picture("s1.jpg", 2400, 300), Picture("s2.jpg", 2400, 300));
            // With two pictures the dialog is a folder dialog. Each picture keeps its own name
            // inside a subfolder of the chosen folder.
            Assert.Equal(new[] { "图片压缩成功！" }, Answer(() => Call(form, "ConvertToPic"), fileName: folder));
            foreach (string name in new[] { "s1.jpg", "s2.jpg" })
                using (Image image = Image.FromFile(Path.Combine(folder, "压缩图片", name)))
                    Assert.Equal(1654, image.Width);
        }
        finally
        {
            Environment.CurrentDirectory = started;
            form.Close();
        }
    }

    [Fact]
    public void CloseLabels_OfTheAboutBoxAndThePictureTool_TakeTheClickAndClose()
    {
        foreach (Form form in new Form[] { new AboutForm(), new PicsConvertForm(1) })
        {
            form.Show();
            Label close = Field<Label>(form, "lblClose");
            // Hit-testing the label's centre proves no other control covers it, so a real click
            // there would reach the label.
            Point centre = new Point(close.Left + close.Width / 2, close.Top + close.Height / 2);
            Assert.Same(close, close.Parent.GetChildAtPoint(centre));
            // The click handler is expected to close and dispose the form.
            Call(form, "lblClose_MouseClick", close, Left);
            Assert.True(form.IsDisposed);
        }
    }

    [Fact]
    public void PicsConvert_Type2_MakesOnePdf_ThePreviewsCloseSavesACopy()
    {
        var form = new PicsConvertForm(2);
        form.Show();
        string pdf = null, copy = Path.Combine(Root, "copy.pdf");
        Exception closing = null;
        try
        {
            // Two scans of different widths become one PDF of two pages.
            Drop(form, Picture("p1.jpg", 1800, 300), Picture("p2.jpg", 2000, 300));
            Answer(() => Call(form, "ConverToPDF"), fileName: copy, onPdf: preview =>
            {
                pdf = Field<string>(preview, "pdfFilePath");
                // BeginInvoke queues the close on the preview's own message loop, after the tick
                // returns. The save dialog that the close opens is answered by the same Answer
                // call, with the copy's path.
                preview.BeginInvoke(new Action(() =>
                {
                    // The close saves the copy, then starts a program whose name is a hidden string ("").
                    try { Call(preview, "lblClose_Click", null, EventArgs.Empty); }
                    catch (InvalidOperationException e) { closing = e; }
                    preview.Close();
                }));
            });
        }
        finally
        {
            form.Close();
        }
        // The path read from the preview holds two pages, and the saved copy has the same bytes.
        using (var reader = new iTextSharp.text.pdf.PdfReader(pdf))
            Assert.Equal(2, reader.NumberOfPages);
        Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(copy));
        Assert.NotNull(closing);
    }

    [Fact]
    public void AboutBox_ShowsTheVersion_LicenceWriterFindsNoDongle()
    {
        var about = new AboutForm();
        // Load handlers are called directly; these forms are never shown.
        Call(about, "AboutForm_Load", null, EventArgs.Empty);
        Assert.Equal("1.0.0", Field<Label>(about, "lblSoftVersion").Text);

        Licences();
        var writer = new WriteLockForm();
        Call(writer, "WriteLockForm_Load", null, EventArgs.Empty);
        Assert.Equal("无法获取当前加密锁信息", Field<Label>(writer, "lbLocklInfo").Text);
        // The file check comes before the dongle check. With no file chosen the message asks for
        // one; once a path is set, the missing dongle is reported even though the file does not
        // exist.
        Assert.Equal(new[] { "请先选择d2c文件" }, Answer(() => Call(writer, "btnConfirm_MouseClick", null, Left)));
        Field<Label>(writer, "lblSMFile").Text = Path.Combine(Root, "licence.d2c");
        Assert.Equal(new[] { "未检测到加密锁！" }, Answer(() => Call(writer, "btnConfirm_MouseClick", null, Left)));
    }

    [Fact]
    public void Download_FetchesTheToolTheServiceNamesForTheTile()
    {
        // The downloaded file lands at the target followed directly by its name, so the target
        // ends in a separator.
        string data = Path.Combine(Root, "services"), target = Path.Combine(Root, "tools") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(Path.Combine(data, "download", "a"));
        Directory.CreateDirectory(target);
        File.WriteAllText(Path.Combine(data, "download", "a", "setup.bat"), "@echo off");
        int port = FreePort();
        var server = new ServiceStub.Server(port, data);
        server.Start();
        string old = Alvorio.Http.BaseUrl;
        // The HTTP base address is static. It points at the local server only for this test and is
        // restored in finally.
        Alvorio.Http.BaseUrl = "http://127.0.0.1:" + port + "/";
        try
        {
            // The dialog returns Yes once the tool is written, and No once the server no longer
            // has the file.
            Assert.Equal(DialogResult.Yes, new DownloadForm(null, "AnbiaoZizhi", target).ShowDialog());
            Assert.Equal("@echo off", File.ReadAllText(target + "setup.bat"));
            File.Delete(Path.Combine(data, "download", "a", "setup.bat"));
            Assert.Equal(DialogResult.No, new DownloadForm(null, "AnbiaoZizhi", target).ShowDialog());
        }
        finally
        {
            Alvorio.Http.BaseUrl = old;
            server.Stop();
        }
    }

    [Fact]
    public void PortalOpeners_HandTheBrowserAnAddressFromTheSettingsAndTheKey()
    {
        // Mono hands an address to a program of that name on the PATH before any browser: one that writes down
        // that it was opened stands for the browser, for each address the openers should build.
        string bin = Path.Combine(Root, "bin"), opened = Path.Combine(Root, "opened.txt");
        // Putting bin first on PATH means the scripts written here are found before any other
        // program of the same name.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        Func<string, Action, string> open = (url, opener) =>
        {
            // The address itself is the script's path under bin: its slashes become folders, so
            // the script runs only when the opener passes exactly this address. The script records
            // $0, and the caller strips the bin prefix to get the address back.
            string program = bin + "/" + url;
            Directory.CreateDirectory(Path.GetDirectoryName(program));
            File.WriteAllText(program, "#!/bin/sh\necho \"$0\" > '" + opened + "'\n");
            Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
            File.Delete(opened);
            opener();
            // Polls up to 100 × 50 ms, five seconds in all, for the script to run.
            for (int i = 0; i < 100 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(50);
            return File.ReadAllText(opened).Trim().Substring(bin.Length + 1);
        };

        BaseForm main = MainWindow();
        var key = new KeyNoEntity { QYGroup = "G1" };
        main.GetType().GetField("keyNoEntity", Any).SetValue(main, key);
        string url = "http://127.0.0.1:8731/bqpoint";
        // Without a valid key the opener passes the plain address, and its Uri argument does not
        // appear in it.
        Assert.Equal(url, open(url, () => main.OpenIEBqpoint("Uri=/learnCourse/list.html")));

        // A key that was read signs the address; what was kept for signing (the group) goes with it.
        key.SetIsValid(true);
        key.SetComName("SN1");
        // The expected signature encrypts the name with triple DES under GetSK192's key, then
        // Base64-encodes the UTF-8 bytes of that result; the group follows it directly.
        string sign = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(TripleDES.DES3Encrypt(System.Text.Encoding.UTF8.GetBytes("SN1"), TripleDES.GetSK192())));
        url = "http://127.0.0.1:8731/sso?url=https://projectoa.example/?state=eplogin&redirect_uri=bqpoint_list&application_port=31610&agent_auth_sign=AGENT_AUTH_SIGN&waitSignData=" + sign + "G1";
        Assert.Equal(url, open(url, () => main.OpenIEBqpoint("bqpoint")));
    }

    [Fact]
    public void MainFeatures_TheirTilesAskForALicenceFirst()
    {
        Licences();
        BaseForm main = MainWindow();
        // Both tiles are expected to ask the same confirmation, which Answer's default Cancel
        // declines.
        foreach (string tile in new[] { "lblBSJC_MouseClick", "lblABYH_MouseClick" })
        {
            List<string> texts = Answer(() => Call(main, tile, null, Left));
            Assert.Equal(new[] { "验证密钥已失效，是否重新申请授权？" }, texts);
        }
    }
}
