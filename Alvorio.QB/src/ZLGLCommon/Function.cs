/*
 * Gathers helpers for a Windows Forms client: reading a machine key, a single-instance check,
 * turning bytes into an image, hashing, XML validation, high-resolution timing and speed text,
 * encrypted URL-encoded request values, token creation, HTTP download to a file, age-based folder
 * cleanup, and calling a SOAP service through a proxy compiled at run time. The only shared state
 * is the static counter frequency, which GetStartTick fills and GetSpanSecond divides by, so a
 * timing must start with GetStartTick. SaveFileFromUrl passes its response to SaveBinaryFile, and
 * CreateToken feeds GetWanliuPara. Several methods turn failures into results such as "MKeyError",
 * an empty string, false or 0 instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Xml;
using Alvorio.KF11b.Bizlogic.Util;
using System.Runtime.InteropServices;
using System.Data;
using System.Security.Cryptography;
using System.Reflection;
using System.Drawing; 
using System.Web.Services.Description;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Web.Services;
using System.Xml.Serialization;

using AlvorioServiceSecurity.Auth;
using AlvorioServiceSecurity.Util;
using System.Security;
using Alvorio.PingBiao.QingBiao;
using Alvorio.QB.QingBiaoCommon;
using System.Web;

namespace Alvorio.QB.ZLGLCommon
{
    public class Function
    {
        /// <summary>
        /// Ticks per second of the performance counter, shared by all callers; it stays 0 until the
        /// first GetStartTick call reads it, and it is never read again after that.
        /// </summary>
        static long freq = 0;

        /// <summary>
        /// 将窗体置顶
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Reads the current performance counter value into the referenced long; timings subtract
        /// two such readings.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern Boolean QueryPerformanceCounter(ref long count);
        /// <summary>
        /// Reads the counter rate into the referenced long; used once to fill freq.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern Boolean QueryPerformanceFrequency(ref long count);

        /// <summary>
        /// Key and secret passed to TokenAuth when CreateToken builds its Mac; the secret goes in
        /// as UTF-8 bytes.
        /// </summary>
        private const String AppKey = "YOUR_APP_KEY";
        private const String AppSecret = "YOUR_APP_SECRET";

        #region 检测程序是否已经启动
        /// <summary>
        /// 获取机器码
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetMachineKey()
        {
            // Stays empty only if an exception occurs before assignment, which the catch replaces
            // with "MKeyError".
            string MKey = "";
            try
            {
                //CA系统初始化
                int iRet = AlvoRioCA.CAInit(Convert.ToInt32(ini.ProfileReadValue("userConfig", "RunInFull", Path.GetFullPath("0"))));
                MKey = AlvoRioCA.GetCurrentMachineKey2();
            }
            catch (Exception excp)
            {
                // Message and stack trace are logged, and callers get the fixed text "MKeyError"
                // rather than an exception, so they must compare against it.
                Log.Write2LogFiles("GetMachineKey异常：" + excp.Message+Environment.NewLine+excp.StackTrace);
                MKey = "MKeyError";
            }
       
            return MKey;

        }
        /// <summary>
        /// GetProcessesByName采用的是精确匹配
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExistRunningInstance()
        {
            Process CurrentProcess = Process.GetCurrentProcess();
            // GetProcessesByName matches the exact process name, so copies started from a renamed
            // executable are not found; the result includes the current process, which the Id
            // check skips.
            Process[] AllProcesses = Process.GetProcessesByName(CurrentProcess.ProcessName);

            foreach (Process ExecutingProcess in AllProcesses)
            {
                // Returns on the first other process with the same name, so with several copies
                // running only one of them is brought to the front.
                if (ExecutingProcess.Id != CurrentProcess.Id)
                {
                    MessageBox.Show("程序已经在运行！");
                    SetForegroundWindow(ExecutingProcess.MainWindowHandle);//将窗体设置最前
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 二进制转图片
        /// <summary>
        /// 二进制转图片
        /// </summary>
        /// <param name="byteArrayIn">二进制数组</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Image BytesToImage(byte[] byteArrayIn)
        {
            // Null and zero-length input both give null instead of letting Image.FromStream throw
            // on an empty stream.
            if (byteArrayIn == null)
            {
                return null;
            }

            if (byteArrayIn.Count() == 0)
            {
                return null;
            }

            MemoryStream ms = new MemoryStream(byteArrayIn);
            try
            {
                // Invalid image data throws here; the finally still disposes the stream, and the
                // exception reaches the caller.
                Image returnImage = Image.FromStream(ms);
                ms.Flush();
                // Setting ms to null stops the finally block from disposing the stream, because a
                // GDI+ image built from a stream needs that stream for as long as the image lives.
                ms = null; //图片存续期间需保持流打开

                return returnImage;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Dispose();
                }
            }

        }
        #endregion

        #region 获取招投标标前文件打开程序
        /// <summary>
        /// 
        /// </summary>
        /// <param name="AreaSmallName">交易平台名称</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTBExistExePath(string AreaSmallName)
        {
            // The default viewer path in the startup folder; it holds no format placeholder, so
            // AreaSmallName does not change which file the checks below look at.
            string sDefaultExePath = Application.StartupPath + "\\AlvorioZBFileViewTool.exe";//默认的打开方式
            string pathString = string.Format(sDefaultExePath, AreaSmallName);
            // The path is checked four times with different suffixes, and the first one that
            // exists is returned.
            if (File.Exists(pathString))
            {
                return pathString;
            }

            pathString = string.Format(sDefaultExePath, AreaSmallName + "1");
            if (File.Exists(pathString))
            {
                return pathString;
            }

            pathString = string.Format(sDefaultExePath, AreaSmallName + "2");
            if (File.Exists(pathString))
            {
                return pathString;
            }

            pathString = string.Format(sDefaultExePath, AreaSmallName + "3");
            if (File.Exists(pathString))
            {
                return pathString;
            }

            //都不存在返回为空
            return "";
        }
        #endregion

        #region MyRegion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsBaseOfType(Type tp, Type baseType)
        {
            // Walks up from tp through BaseType; at each level it matches baseType exactly or
            // looks for an interface with the same full name.
            if (tp != null)
            {
                if (tp == baseType)
                {
                    return true;
                }

                // GetInterface searches by name, and baseType.ToString() gives the full type name,
                // so two interfaces with the same full name from different assemblies also count
                // as a match.
                if (tp.GetInterface(baseType.ToString()) != null)
                {
                    return true;
                }

                // Stops the walk at object; interfaces have a null BaseType and end in the else
                // branch instead, so either way the result is false when nothing matched.
                if (tp == typeof(object))
                {
                    return false;
                }

                return IsBaseOfType(tp.BaseType, baseType);
            }
            else
            {

                return false;
            }

        }
        #endregion

        #region 23211.综合管理平台远程登录: sha1进行加密处理
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Sha1(string str)
        {
            // The UTF-8 bytes are hashed, and each hash byte is written as two lowercase hex
            // digits, giving a 40-character string; "abc" and its bytes through the overload below
            // give the same text.
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            byte[] hash = SHA1.Create().ComputeHash(bytes);
            StringBuilder ret = new StringBuilder();
            foreach (byte b in hash)
            {
                ret.Append(b.ToString("x2"));
            }
            return ret.ToString();
        }
        #endregion

        #region 文件流的Sha1值
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Sha1(byte[] fileInfo)
        {
            // Same hex formatting as the string overload, applied to raw bytes such as a file's
            // contents; a null array throws.
            byte[] hash = SHA1.Create().ComputeHash(fileInfo);
            StringBuilder ret = new StringBuilder();
            foreach (byte b in hash)
            {
                ret.Append(b.ToString("x2"));
            }
            return ret.ToString();
        }
        #endregion


        /// <summary>
        /// 比较一个时间比另一时间晚几天
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            // Using raw Ticks ignores DateTimeKind, so a local and a UTC value are compared as if
            // in the same zone.
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2);
            // Positive when DateTime1 is later: noon on one day against midnight of the same day
            // gives 0.5, and the swapped order gives -0.5.
            return ts.TotalDays;
        }

        #region 获取MD5
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetMD5(byte[] btBuf)
        {
            // Unlike Sha1, the 16-byte MD5 digest is returned as Base64, a 24-character string
            // ending in "==".
            return Convert.ToBase64String(MD5.Create().ComputeHash(btBuf));
        }
        #endregion

        #region  验证字符串是否xml格式
        /// <summary>
        /// 验证字符串是否xml格式
        /// </summary>
        /// <param name="xmlstring"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsXml(string xmlstring)
        {

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while parsing, so
                // the check only looks at the string itself.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xmlstring);
                return true;

            }

            catch
            {

            }
            return false;
        }
        #endregion

        #region 获取高精度的开始时间
        /// <summary>
        /// 获取高精度的开始时间
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long GetStartTick()
        {
            long startTicks = 0;

            // The frequency is read once and cached in the static field; GetSpanSecond depends on
            // it.
            if (freq == 0)
            {
                QueryPerformanceFrequency(ref freq);
            }

            QueryPerformanceCounter(ref startTicks);

            return startTicks;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetSpanSecond(long startTick)
        {
            long endTick = 0;

            QueryPerformanceCounter(ref endTick);

            // Dividing the counter difference by ticks per second gives seconds: 5,000,000 ticks
            // at 10,000,000 per second gives 0.5; if GetStartTick has never run, freq is 0 and the
            // division gives infinity or NaN instead of throwing.
            return (endTick - startTick) / (double)freq;
        }

        /// <summary>
        /// 计算 下载速度 KB/s  参数tms为计算秒值。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string CalcSpead(int size, double tms)
        {
            string result = "";

            // Bytes per second; a tms of 0 gives infinity, which goes to the MB branch.
            double dSpeed = size / tms;

            // A unit is used only when the value is strictly above 1 of it: 1,572,864 bytes in 1 s
            // gives "1.5MB/s", 1536 gives "1.5KB/s", and exactly 1024 gives "1,024B/s".
            if (dSpeed / 1024 / 1024 > 1)
            {
                result = result + (dSpeed / 1024 / 1024).ToString("#,#.#") + "MB/s";
            }
            else if (dSpeed / 1024 > 1)
            {
                result = result + (dSpeed / 1024).ToString("#,#.#") + "KB/s";
            }
            else
            {
                result = result + (dSpeed).ToString("#,#.#") + "B/s";
            }

            return result;
        }
        #endregion 获取高精度的开始时间


        #region  获得时间戳
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getTimeStamp()
        {
            string time = "";
            // Elapsed time since the Unix epoch taken in UTC, so the value does not depend on the
            // machine's time zone.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0,
            DateTimeKind.Utc);

            // Whole milliseconds, rounded by Convert.ToInt64, are what gets encrypted.
            long ticks = Convert.ToInt64(ts.TotalMilliseconds);

            time = ticks.ToString();

            //1：加密 + 2：URL编码
            time = QingBiaoCommon.TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(time), QingBiaoCommon.TripleDES.GetSK192());
            time = HttpUtility.UrlEncode(time); //Base64加密：CR4c9myKzB/27XplsAdf6B== 加密后出现+号，服务端直接解析本机IP会被重定向，所有进行URL编码后为 CR4c9myKzB%2F27XplsAdf6B%3D%3D

            return time;
        }
        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getDogNo()
        {
            // Taken from the shared cache, so the serial number must be loaded there before this
            // runs.
            String serialno = GlobalCache.Instance.SerialNo;
            //按约定，发送时：1: 加密 + 2: URL编码
            serialno = QingBiaoCommon.TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(serialno), QingBiaoCommon.TripleDES.GetSK192());
            serialno = HttpUtility.UrlEncode(serialno); //Base64加密：CR4c9myKzB/27XplsAdf6B== 加密后出现+号，服务端直接解析本机IP会被重定向，所有进行URL编码后为 CR4c9myKzB%2F27XplsAdf6B%3D%3D

            return serialno;

        }
        #endregion

        /// <summary>
        /// 从URL直接保存文件到客户端
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long SaveFileFromUrl(string FileName, string Url)
        {
            long ContentLength = 0;
            try//正常情况的直接找到URL文件
            {
                // Any failure while connecting, reading or writing gives 0, so callers cannot tell
                // a failed download from an empty one.
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(Url);
                WebResponse httpResponse = httpRequest.GetResponse();
                if (SaveBinaryFile(httpResponse, FileName))    //存储为二进制文件
                    ContentLength = httpResponse.ContentLength;
            }
            catch (Exception)
            {
                ContentLength = 0;
            }
            return ContentLength;
        }

        /// <summary>
        /// 保存二进制文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool SaveBinaryFile(WebResponse response, object FileName)
        {
            bool Value = true;
            byte[] buffer = new Byte[1024];
            Stream outStream;
            Stream inStream;

            try
            {
                // An existing file is deleted first, so a failed download leaves no old copy
                // behind, only a partial or missing file.
                if (File.Exists((string)FileName)) File.Delete((string)FileName);
                outStream = File.Create((string)FileName);
                inStream = response.GetResponseStream();

                // Copies in 1024-byte chunks until Read returns 0, which marks the end of the
                // stream.
                int l = inStream.Read(buffer, 0, buffer.Length);

                while (l > 0)
                {
                    outStream.Write(buffer, 0, l);
                    l = inStream.Read(buffer, 0, buffer.Length);
                }

                outStream.Close();
                inStream.Close();
            }
            catch
            {
                // Any exception, including a bad cast of FileName to string, becomes false.
                Value = false;
            }
            return Value;
        }
        /// <summary>
        /// 删除保存在指定路径中的文件
        /// </summary>
        /// <param name="fileDirect">文件路径</param>
        /// <param name="saveDay">保存期限（天）</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteFile(string fileDirect, int saveDay)
        {
            if (Directory.Exists(fileDirect))
            {
                DirectoryInfo dire = new DirectoryInfo(fileDirect);  //指定文件所在的文件夹
                DirectoryInfo[] direInfo = dire.GetDirectories();
                FileInfo[] filesInfo = dire.GetFiles();

                // Only the direct children of fileDirect are checked; subfolders that are old
                // enough are removed with everything in them.
                for (int i = 0; i < direInfo.Length; i++)
                {
                    System.TimeSpan d = DateTime.Now - direInfo[i].CreationTime;

                    // TimeSpan.Days is whole days, rounded down, so with saveDay 7 an item 7.9
                    // days old is kept and one 8 days old is deleted; age is counted from creation
                    // time, not last write.
                    if (d.Days <= saveDay) continue;

                    Directory.Delete(direInfo[i].FullName, true);
                }

                for (int i = 0; i < filesInfo.Length; i++)
                {
                    TimeSpan d = DateTime.Now - filesInfo[i].CreationTime;

                    if (d.Days <= saveDay) continue;

                    File.Delete(filesInfo[i].FullName);
                }
            }
        }

        /// <summary>
        /// 生成Token
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CreateToken()
        {
            // The token is built from the app key and secret; 300L is passed unchanged to
            // TokenAuth.
            return TokenAuth.CreateToken(new AlvorioServiceSecurity.Util.Mac(Function.AppKey, Encoding.UTF8.GetBytes(Function.AppSecret)), 300L);
        }

        /// <summary>
        /// 待签名数据: what was kept for signing while no signature key could be read (GlobalCache.WaitSignData)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetWaitSignData()
        {
            return GlobalCache.Instance.WaitSignData;
        }

        /// <summary>
        /// 万里参数: the token the linked site checks, as a query value
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetWanliuPara()
        {
            return "token=" + CreateToken();
        }
        /// <summary>
        /// 传参方式
        /// </summary>
        /// <param name="wsdl">webservice路径</param>
        /// <param name="typename">webservice命名空间</param>
        /// <param name="methodName">要执行方法</param>
        /// <param name="parameters">传入参数</param>
        /// <returns>方法的返回值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object InvokeWebService(string wsdl, string typename, string methodName, object[] parameters)
        {
            object result = null;
            ServiceDescription serviceDescription;
            ServicePointManager.Expect100Continue = false;
            // Addresses that do not end in "asmx", checked without case, get "?WSDL" added;
            // addresses ending in "asmx" are read as given.
            if (!wsdl.ToLower().EndsWith("asmx"))
            {
                wsdl = wsdl + "?WSDL";
            }
            // The description is read over HTTP each call, so every invocation pays for download,
            // code generation and compilation.
            serviceDescription = ServiceDescription.Read(new WebClient().OpenRead(wsdl));

            //信息填充
            ServiceDescriptionImporter serviceDescriptionImporter = new ServiceDescriptionImporter();
            serviceDescriptionImporter.ProtocolName = "Soap";
            serviceDescriptionImporter.Style = ServiceDescriptionImportStyle.Client;
            serviceDescriptionImporter.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties | System.Xml.Serialization.CodeGenerationOptions.GenerateNewAsync;
            serviceDescriptionImporter.AddServiceDescription(serviceDescription, null, null);
            //创建代码构建对象
            CodeNamespace codeNamespace = new CodeNamespace();
            CodeCompileUnit codeCompileUnit = new CodeCompileUnit();
            codeCompileUnit.Namespaces.Add(codeNamespace);
            // Turns the description into SOAP client proxy classes inside codeNamespace; the
            // returned warnings are not checked.
            ServiceDescriptionImportWarnings serviceDescriptionImportWarnings = serviceDescriptionImporter.Import(codeNamespace, codeCompileUnit);
            //生成C#代码 
            CodeDomProvider codeDomProvider = CodeDomProvider.CreateProvider("CSharp");
            CompilerParameters compilerParameters = new CompilerParameters();
            compilerParameters.GenerateExecutable = false;
            // The proxy assembly is built in memory only, and the four references cover the types
            // the generated proxy uses.
            compilerParameters.GenerateInMemory = true;
            compilerParameters.ReferencedAssemblies.Add("System.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Web.Services.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Data.dll");
            CompilerResults cr = codeDomProvider.CompileAssemblyFromDom(compilerParameters, codeCompileUnit);
            // If compilation reports errors, no call is made and null is returned, the same as a
            // service method that returns null.
            if (!cr.Errors.HasErrors)
            {
                Type type = null;
                var types = cr.CompiledAssembly.GetTypes();
                for (var i = 0; i < types.Length; i++)
                {
                    // The first compiled type whose name contains typename, ignoring case, is
                    // used, so a short typename can match an unintended type.
                    if (types[i].Name.ToLower().Contains(typename.ToLower()))
                    {
                        type = types[i];
                        break;
                    }
                }


                // If no type matched, type is still null and this line throws; parameters must
                // match the method's signature in number and type, or Invoke throws.
                object instance = Activator.CreateInstance(type);
                result = type.GetMethod(methodName).Invoke(instance, parameters);
            }
            return result;
        }
    }
}
