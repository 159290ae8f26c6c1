/*
 * Calls the client's service wrappers against ServiceStub.Server, an in-process stub that the Stub
 * fixture starts on port 8742 with a fresh temp data folder. Each test shapes the stub's answers
 * by writing JSON files or zips into that folder before making a call. It then checks the returned
 * objects, or the files the stub writes back, such as qb/usage.log. The fixture and its folder are
 * shared by every test in the class, so files one test writes stay visible to tests that run
 * later. Dispose stops the server and then deletes the folder recursively.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLCommon;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// 005's services (BridgeInvokeHel, DownDllHelper) and Function against stubs/ServiceStub, started
    /// once (a listener restarted on one port breaks the client's kept-alive connections) on the port
    /// of QBServiceUrl in tests/app.config, with a data folder of the tests' own.
    /// </summary>
    public class QBServiceTests : IClassFixture<QBServiceTests.Stub>
    {
        public class Stub : IDisposable
        {
            /// <summary>
            /// The folder is public so the test class can reach it through the fixture; its GUID
            /// name keeps concurrent runs from sharing data.
            /// </summary>
            public readonly string DataDir = Path.Combine(Path.GetTempPath(), "p005-" + Guid.NewGuid().ToString("N"));
            private readonly ServiceStub.Server server;

            public Stub()
            {
                // The qb subfolder is created before the server starts; tests put account, price,
                // area, question and usage files there.
                Directory.CreateDirectory(Path.Combine(DataDir, "qb"));
                // This port must match the URL that CallSoap uses.
                server = new ServiceStub.Server(8742, DataDir);
                server.Start();
            }

            public void Dispose()
            {
                // The server is stopped first, and only then is the folder, with everything the
                // tests wrote, removed.
                server.Stop();
                Directory.Delete(DataDir, true);
            }
        }

        private readonly string dataDir;
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// BridgeInvokeHel while sharing the one stub.
        /// </summary>
        private readonly BridgeInvokeHel bridge = new BridgeInvokeHel();

        public QBServiceTests(Stub stub)
        {
            dataDir = stub.DataDir;
        }

        private void Write(string name, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dataDir, name)));
            File.WriteAllText(Path.Combine(dataDir, name), text);
        }

        // A zip holding the given files (name, source path) at data/<name>.
        private void Zip(string name, params string[] files)
        {
            string path = Path.Combine(dataDir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            // files holds pairs of entry name and source path, read two at a time; an odd count
            // runs past the end of the array.
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
                for (int i = 0; i < files.Length; i += 2)
                    zip.CreateEntryFromFile(files[i + 1], files[i]);
        }

        [Fact]
        public void AccountIsUnpaidAndCostsRefusedUntilTheTestPays()
        {
            GlobalQingBiao.gInfo = new QingBiao_Info { IP = "127.0.0.1", Mac = "00-11" };
            var login = bridge.Login("tester", "pw", "", "", "", "", "");
            Assert.True(login.IfLoginSuccess);
            Assert.Equal("tester", login.UserName);
            string user = login.UserGuid;

            var money = bridge.GetUserMoney(user);
            // With no accounts.json in the folder, both balances read "0" and a cost of 3 is
            // refused.
            Assert.Equal(new[] { "0", "0" }, new[] { money.UserMoney, money.QingBiaoMoney });
            Assert.False(bridge.CostVirtualMoney(user, "3", "320299"));

            // Prices are keyed by service code; code "1" costs 3 of the account money.
            Write("qb/prices.json", "{\"1\": {\"CostQingBiaoMoney\": \"1\", \"CostAlvorioMoney\": \"3\"}}");
            Assert.Equal("3", bridge.GetHowQingBiaoCoin(user, "1").CostAlvorioMoney);

            Write("qb/accounts.json", "{\"" + user + "\": {\"accountMoney\": 10}}");
            // With a balance of 10, the cost of 3 succeeds and leaves 10 − 3 = 7. The QingBiao
            // cost is refused because the account file gives no QingBiao balance.
            Assert.True(bridge.CostVirtualMoney(user, "3", "320299"));
            Assert.False(bridge.CostQingBiaoMoney(user, "1", "320299"));
            Assert.Equal("7", bridge.GetUserMoney(user).UserMoney);
        }

        [Fact]
        public void InfoQuestionAndUsageCallsAnswerFromTheDataFolder()
        {
            // The area file holds one entry, so Single() below succeeds.
            Write("qb/areas.json", "[{\"AreaCode\": \"320299\", \"XsdCode\": \"PdoQlIfkFe\"}]");
            Write("ZTBCore.txt", "core");
            // The zip's file name carries the version; GetInitInfo and GetZtbcoreVersion both
            // report "2.1.0", which appears nowhere else.
            Zip("dll/ZTBCore/2.1.0.zip", "core.txt", Path.Combine(dataDir, "ZTBCore.txt"));
            string core = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(dataDir, "dll/ZTBCore/2.1.0.zip")));
            var info = bridge.GetInitInfo().Single();
            // No other component zip exists in the folder, and XsdCheckVersion comes back empty.
            Assert.Equal(new[] { "320299", "2.1.0", "" }, new[] { info.AreaCode, info.ZTBCoreVersion, info.XsdCheckVersion });
            Assert.Equal("2.1.0", bridge.GetZtbcoreVersion());
            // DownQBDLL returns the zip's bytes as base64, and they are compared byte for byte
            // with the file.
            Assert.Equal(core, bridge.DownQBDLL("320299").Single().ZTBCoreInfo);
            // The timestamp is in Unix milliseconds, and the assertion allows up to a minute of
            // clock difference either way.
            Assert.InRange(long.Parse(bridge.GetCurrentTimeStamp()) - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), -60000, 60000);

            Write("qb/questions.json", "{\"p1\": [{\"QuestionNaireGuid\": \"q1\"}]}");
            Assert.Equal("q1", bridge.GetQuestionInfos("p1").Single().QuestionNaireGuid);
            // An unknown key raises a plain Exception, and its message must carry the stub's text.
            Assert.Contains("未设置问卷调查", Assert.Throws<Exception>(() => bridge.GetQuestionInfos("p2")).Message);

            Assert.True(bridge.LogUseQingBiao("u1", "320299", "1.0", "10.0.0.1", "", "", "", "", "0"));
            Assert.True(bridge.LogUseAnBiao("320299", "", "2.0", "", ""));
            // Each logging call appends one JSON object per line, so the records come back in call
            // order.
            var records = File.ReadAllLines(Path.Combine(dataDir, "qb/usage.log")).Select(JObject.Parse).ToList();
            Assert.Equal(new[] { "UseQingBiao", "UseAnBiao" }, records.Select(r => (string)r["method"]));
            Assert.Equal(new[] { "u1", "10.0.0.1", "2.0" }, new[] { (string)records[0]["userGuid"], (string)records[0]["ip"], (string)records[1]["anBioaDllVersion"] });
        }

        [Fact]
        public void DownQBToolAnBiaoUnpacksANewerComponentAndLeavesAnEqualOne()
        {
            // The component is unpacked into the test's base directory, and the finally block
            // removes what it leaves there.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CallDbgA.exe");
            string marker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CallDbgA.marker");
            // Newtonsoft's assembly is used as a file with a real file version, so the zip is
            // named after that version and the unpacked exe must report the same version.
            string source = typeof(JObject).Assembly.Location;
            string version = FileVersionInfo.GetVersionInfo(source).FileVersion;
            try
            {
                Zip("dll/CallDbgA/340100/" + version + ".zip", "CallDbgA.exe", source);
                DownDllHelper.DownQBToolAnBiao("340100");
                Assert.Equal(version, DownDllHelper.GetVersion(exe));

                Write("marker.txt", "m");
                // The zip is rebuilt under the same version with a marker entry added. Because the
                // installed version already equals it, nothing is unpacked and the marker must not
                // appear.
                Zip("dll/CallDbgA/340100/" + version + ".zip", "CallDbgA.exe", source, "CallDbgA.marker", Path.Combine(dataDir, "marker.txt"));
                DownDllHelper.DownQBToolAnBiao("340100");
                Assert.False(File.Exists(marker));
            }
            finally
            {
                File.Delete(exe);
                File.Delete(marker);
            }
        }

        [Fact]
        public void FunctionHashesAndToken()
        {
            var function = new Function();
            // The SHA-1 comes back as 40 lowercase hex digits.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", function.Sha1("abc"));
            // The string and byte overloads agree on the ASCII bytes 97, 98, 99.
            Assert.Equal(function.Sha1("abc"), function.Sha1(new byte[] { 97, 98, 99 }));
            // Unlike Sha1, GetMD5 returns Base64 (24 characters), not hex.
            Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", function.GetMD5(new byte[] { 97, 98, 99 }));
            // The token is three colon-separated parts, and the first is the app key as
            // configured.
            string[] token = function.CreateToken().Split(':');
            Assert.Equal("YOUR_APP_KEY", token[0]);
            Assert.Equal(3, token.Length);
        }

        [Fact]
        public void DeleteFileRemovesWhatIsOlderThanTheDaysToKeep()
        {
            string dir = Path.Combine(dataDir, "files");
            Directory.CreateDirectory(Path.Combine(dir, "old"));
            Write("files/old.txt", "o");
            Write("files/new.txt", "n");
            foreach (string old in new[] { Path.Combine(dir, "old"), Path.Combine(dir, "old.txt") })
            {
                // Mono on Linux reports the last write time as the creation time
                Directory.SetCreationTime(old, DateTime.Now.AddDays(-10));
                Directory.SetLastWriteTime(old, DateTime.Now.AddDays(-10));
            }
            // Both the subfolder and old.txt are 10 days old, more than the 7 days to keep, so
            // both are removed and only new.txt is left.
            Function.DeleteFile(dir, 7);
            Assert.Equal(new[] { "new.txt" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName));
        }

        [Fact]
        public void InvokeWebServiceCallsTheStubsSoapOperation()
        {
            // The answer file is keyed by operation, then by argument, and its value is itself a
            // JSON string. That is why the quotes are escaped twice: once for the JSON inside
            // JSON, and once more for C#.
            Write("soap/C2CaDataHelperSyncService.json", "{\"GetMaxLongWidthForCaPDFConvertImage\": {\"Version20210027\": \"{\\\"PicWidth\\\":\\\"800\\\"}\"}}");
            // Under Mono, System.Web.Services swaps the settings of a domain whose program is not its
            // entry program (here the test runner's), so the call runs in a domain of its own.
            AppDomain domain = AppDomain.CreateDomain("soap", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static CallSoap inside the other domain, and the answer
                // string comes back through that domain's data slot.
                domain.DoCallBack(CallSoap);
                Assert.Equal("{\"PicWidth\":\"800\"}", domain.GetData("answer"));
            }
            finally
            {
                // Unloading in finally releases the domain even when the call or the assertion
                // fails.
                AppDomain.Unload(domain);
            }
        }

        private static void CallSoap()
        {
            // The operation name and its single argument must match the keys in the answer file
            // written above.
            AppDomain.CurrentDomain.SetData("answer", Function.InvokeWebService("http://127.0.0.1:8742/C2/webservices/C2CaDataHelperSyncService",
                "GetMaxLongWidthForCaPDFConvertImage", "Version20210027", null));
        }
    }
}
