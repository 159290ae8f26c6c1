using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using DraleVik.Update;
using DraleVik.Update.Bizlogic;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The updater (002) against stubs/ServiceStub: the update check and the package download.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private readonly string dataDir = Path.Combine(Path.GetTempPath(), "p002-" + Guid.NewGuid().ToString("N"));
        private readonly ServiceStub.Server server;
        private readonly byte[] package;

        public UpdateTests()
        {
            int port = FreePort();
            package = MakePackage("2.1.0");
            Directory.CreateDirectory(Path.Combine(dataDir, "update", "340000", "1"));
            Directory.CreateDirectory(Path.Combine(dataDir, "update", "320000", "1"));
            File.WriteAllBytes(Path.Combine(dataDir, "update", "340000", "1", "2.1.0.zip"), package);
            File.WriteAllBytes(Path.Combine(dataDir, "update", "340000", "1", "1.5.0.zip"), MakePackage("1.5.0"));
            File.WriteAllBytes(Path.Combine(dataDir, "update", "320000", "1", "3.0.0.zip"), MakePackage("3.0.0"));
            server = new ServiceStub.Server(port, dataDir);
            server.Start();
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "log"));
            string config = Path.Combine(dataDir, "config.xml");
            File.WriteAllText(config, "<configuration><title>t</title><TargetName>NoSuchProgram</TargetName><PackageSize>1</PackageSize>"
                + "<SoftType>1</SoftType><AreaCode>340000</AreaCode><UpdateListUrl>"
                + new Trip3DES().EncryptString("http://127.0.0.1:" + port + "/UpdateList", "BEUSHWD") + "</UpdateListUrl></configuration>");
            UpConfig.Instance.ConfigPath = config;
            Assert.True(UpConfig.Instance.Init());
            UpConfig.Instance.IsUpdate = true;
            UpConfig.Instance.MainHandle = null;
        }

        public void Dispose()
        {
            server.Stop();
            Directory.Delete(dataDir, true);
        }

        [Fact]
        public void CheckFindsTheNewestPackageOfItsAreaAndSoftType()
        {
            UpConfig.Instance.CurrentVersion = "1.0.0";
            // versions are ordered by number: 1.10.0 is newer than 1.9.0
            File.WriteAllBytes(Path.Combine(dataDir, "update", "340000", "1", "1.9.0.zip"), MakePackage("1.9.0"));
            File.WriteAllBytes(Path.Combine(dataDir, "update", "340000", "1", "1.10.0.zip"), MakePackage("1.10.0"));
            List<CompleteInfo> list = new Http().GetUpdateList();
            Assert.Equal(new[] { "2.1.0", "1.10.0", "1.9.0", "1.5.0" }, list.ConvertAll(i => i.Version));
            Assert.Equal(package.Length, list[0].Size);
            Assert.StartsWith("http://[ip]", list[0].Path);
            Assert.True(new MainForm().CheckHasUpdate());
            Assert.True(UpConfig.Instance.IsUpdate);
        }

        [Fact]
        public void CheckWithOnlyOlderPackagesFindsNothingButStaysOnline()
        {
            UpConfig.Instance.CurrentVersion = "2.1.0";
            Assert.Empty(new Http().GetUpdateList());
            Assert.False(new MainForm().CheckHasUpdate());
            Assert.True(UpConfig.Instance.IsUpdate);
        }

        [Fact]
        public void CheckWithTheServerDownEndsTheUpdate()
        {
            server.Stop();
            UpConfig.Instance.CurrentVersion = "1.0.0";
            Assert.Null(new Http().GetUpdateList());
            Assert.False(new MainForm().CheckHasUpdate());
            Assert.False(UpConfig.Instance.IsUpdate);
        }

        [Fact]
        public void DownloadResumesAPartialFileAndChecksItsMd5()
        {
            UpConfig.Instance.CurrentVersion = "1.0.0";
            var form = new DownloadForm();
            Assert.True(form.CheckHasUpdate());
            CompleteInfo info = new Http().GetUpdateList()[0];
            string target = Path.Combine(dataDir, "down.zip");
            File.WriteAllBytes(target, package.Take(100).ToArray());

            Assert.True(form.Download(info.Size, target, info.Md5));
            Assert.Equal(package, File.ReadAllBytes(target));
        }

        [Fact]
        public void DownloadWithAWrongMd5DeletesThePackage()
        {
            UpConfig.Instance.CurrentVersion = "1.0.0";
            var form = new DownloadForm();
            Assert.True(form.CheckHasUpdate());
            CompleteInfo info = new Http().GetUpdateList()[0];
            string target = Path.Combine(dataDir, "bad.zip");

            Assert.False(form.Download(info.Size, target, Convert.ToBase64String(MD5.Create().ComputeHash(new byte[1]))));
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void DownloadPackageClosesTheCallerAndKeepsTheNewestPackage()
        {
            UpConfig.Instance.CurrentVersion = "1.0.0";
            var form = new DownloadForm();
            Assert.True(form.CheckHasUpdate());
            // The caller: a program under a name no other process has, whose window ends it on the updater's WM_CLOSE.
            string name = "p002c" + Guid.NewGuid().ToString("N").Substring(0, 6);
            File.Copy("/bin/sleep", Path.Combine(dataDir, name));
            Process caller = Process.Start(Path.Combine(dataDir, name), "60");
            var window = new CallerWindow { Caller = caller };
            var shown = new ManualResetEvent(false);
            window.Shown += delegate { window.Id = window.Handle; shown.Set(); };
            new Thread(() => Application.Run(window)) { IsBackground = true }.Start();
            Assert.True(shown.WaitOne(10000));
            // A process just started carries its parent's name until it has loaded its program.
            for (int i = 0; i < 100 && Process.GetProcessesByName(name).Length == 0; i++)
                Thread.Sleep(100);
            UpConfig.Instance.TargetName = name;
            UpConfig.Instance.MainHandle = window.Id.ToString();

            form.DownloadNewest(new Http().GetUpdateList()[0]);

            Assert.True(window.Closed);
            Assert.True(caller.WaitForExit(10000));
            string zip = Path.Combine(Application.StartupPath, "DownloadFiles", "2.1.0", "2.1.0.zip");
            Assert.Equal(package, File.ReadAllBytes(zip));
            Directory.Delete(Path.Combine(Application.StartupPath, "DownloadFiles"), true);
        }

        private class CallerWindow : Form
        {
            public Process Caller;
            public IntPtr Id;
            public bool Closed;

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 0x10 && m.LParam == (IntPtr)194571952 && !Closed)
                {
                    Closed = true;
                    Caller.Kill();
                }
                base.WndProc(ref m);
            }
        }

        private class DownloadForm : MainForm
        {
            public void DownloadNewest(CompleteInfo info)
            {
                use_LnUpdatePackage = info;
                DownloadPackage();
            }

            public bool Download(long size, string path, string md5)
            {
                return DownloadFile(size, path, md5);
            }
        }

        private static byte[] MakePackage(string version)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var w = new StreamWriter(zip.CreateEntry("readme.txt").Open()))
                    w.Write("package " + version + " " + new string('x', 3000));
                return ms.ToArray();
            }
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
