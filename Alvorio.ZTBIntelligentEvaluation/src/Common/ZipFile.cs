/*
 * Compresses files and directories into a zip archive with SharpZipLib, and extracts zip archives
 * to disk. The Zip overloads form a chain: each one fills in a missing argument from the first
 * path given. The level defaults to 6, the archive name comes from the first path, and the base
 * directory is that path's parent. The last overload collects every file and writes each one as an
 * entry. UnZip and UnZipFile read entries one at a time from a ZipInputStream and copy them under
 * a target folder, using IsInsideFolder to skip any entry whose resolved path would fall outside
 * that folder. XceedUnZipFile does a single-file extraction through the Xceed COM component
 * instead.
 */
using System;
using System.Collections;//ArrayList所在的名字空间
using System.IO;//文件名称空间
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;//ZipOutputStream所在的名字空间
using System.Text;
using Alvorio.ZTBIntelligentEvaluation.BaseTool;
#pragma warning disable 612,618
namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 文件压缩解压类
    /// /// </summary>
    public class ZipFile
    {
        #region 压缩文件
        /// <summary>
        /// 文件以及目录压缩类(调用另一压缩方法时,若fileOrDirectory为文件夹路径,需要进行处理)
        /// </summary>
        /// <param name="fileOrDirectory">要压缩的目录或者文件数组,要求传入的为绝对路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(params string[] fileOrDirectory)
        {
            // The default compression level is 6, on SharpZipLib's 0–9 scale.
            Zip(6, fileOrDirectory);
        }
        /// <summary>
        ///  文件以及目录压缩类(调用另一压缩方法时,若fileOrDirectory为文件夹路径,需要进行处理)
        /// </summary>
        /// <param name="zipLevel">压缩级别,9为最高</param>
        /// <param name="fileOrDirectory">要压缩的目录或者文件数组,要求传入的为绝对路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(int zipLevel, params string[] fileOrDirectory)
        {
            // A null or empty list returns silently and no archive is created.
            if (fileOrDirectory == null || fileOrDirectory.Length < 1)
                return;//检验传入参数的有效性
            // The archive is named after the first path only. For example, "C:\a\gh\" becomes
            // "C:\a\gh" and then "C:\a\gh.zip", so the archive sits beside that directory rather
            // than inside it.
            string zipedFileName = fileOrDirectory[0];//指定压缩的包名
            if (zipedFileName.EndsWith("\\"))     //如果为文件夹的路径存储时将包括文件夹在内的文件夹进行压缩
            {
                zipedFileName = zipedFileName.Substring(0, zipedFileName.Length - 1);//不包括最后一个斜线
            }
            zipedFileName += ".zip";
            Zip(zipedFileName, zipLevel, fileOrDirectory);//调用另一压缩方法
        }
        /// <summary>
        ///  文件以及目录压缩类(调用另一压缩方法时,若fileOrDirectory为文件夹路径,需要进行处理)
        /// </summary>
        /// <param name="zipedFileName">压缩包文件名</param>
        /// <param name="zipLevel">压缩级别,9为最高</param>
        /// <param name="fileOrDirectory">要压缩的目录或者文件数组,要求传入的为绝对路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(string zipedFileName, int zipLevel, params string[] fileOrDirectory)
        {
            if (fileOrDirectory == null || fileOrDirectory.Length < 1)
                return;//检验传入参数的有效性
            // The base directory is the parent of the first path: "C:\a\gh\" is trimmed to
            // "C:\a\gh" and then cut at the last backslash to "C:\a". Because the base stops one
            // level above, the entry names keep the "gh\" folder.
            string currentDirectory = fileOrDirectory[0];//指定压缩的包名所属的目录名
            if (currentDirectory.EndsWith(@"\"))     //如果为文件夹的路径存储时将包括文件夹在内的文件夹进行压缩
            {
                currentDirectory = currentDirectory.Substring(0, currentDirectory.Length - 1);//不包括最后一个斜线
            }
            // If the first path contains no backslash, LastIndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            currentDirectory = currentDirectory.Substring(0, currentDirectory.LastIndexOf(@"\"));//取所属的上一级目录
            Zip(zipedFileName, currentDirectory, zipLevel, fileOrDirectory);//调用另一压缩方法
        }
        /// <summary>
        /// 文件以及目录压缩(可以自己指定压缩后的文件名)
        /// </summary>
        /// <param name="zipedFileName">压缩后的文件名</param>
        /// <param name="currentDirectory">压缩包内文件路径的起始目录,该部分路径不写入压缩包</param>
        /// <param name="zipLevel">压缩级别,9为最高</param>
        /// <param name="fileOrDirectory">指定要压缩的文件及目录</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(string zipedFileName, string currentDirectory, int zipLevel, params string[] fileOrDirectory)
        {
            //将压缩的路径的目录下所有文件及目录存储到ArraryList中
            ArrayList storeFile = new ArrayList();

            //存放指定压缩的目录下的目录及文件名
            if (fileOrDirectory != null)
            {
                // Paths that are neither an existing file nor an existing directory are ignored
                // without error. The whole list is built here, before File.Create, so the archive
                // being written is not among the files collected on this call.
                for (int i = 0; i < fileOrDirectory.Length; i++)
                {
                    if (File.Exists(fileOrDirectory[i]))
                        storeFile.Add(fileOrDirectory[i]);//存放文件名
                    else if (Directory.Exists(fileOrDirectory[i]))
                        GetDirectoryFile(fileOrDirectory[i], storeFile);//递归调用取得文件名
                }
            }

            // If nothing was found, the method returns before File.Create, so no empty archive
            // file is left on disk.
            if (storeFile.Count < 1) return;

            using (ZipOutputStream gzipOutputStream = new ZipOutputStream(File.Create(zipedFileName)))
            {
                gzipOutputStream.SetLevel(zipLevel);//设置压缩级别
                int position = 0;
            while (position < storeFile.Count)
            {
                string ferifyFile = storeFile[position].ToString();
                try
                {
                    using (FileStream sourceStream = File.OpenRead(ferifyFile))
                    {
                        // The whole source file is loaded into one buffer sized to its length, so
                        // memory use grows with the largest file.
                        byte[] buffer = new byte[sourceStream.Length];
                        sourceStream.Read(buffer, 0, buffer.Length);
                        // The entry name is the full path with the currentDirectory text removed.
                        // For example, "C:\a\gh\x.txt" with base "C:\a" becomes "\gh\x.txt", and
                        // the leading backslash is then stripped to give "gh\x.txt".
                        string zipEntryName = ferifyFile.Replace(currentDirectory, "");
                        // 如果文件名称以反斜杠"\"开头去掉开头的反斜杠"\"
                        if (zipEntryName.StartsWith(@"\"))
                            zipEntryName = zipEntryName.Substring(1);
                        var entry = new ZipEntry(zipEntryName);
                        // Entries are stamped with the time of compression, not the source file's
                        // modification time.
                        entry.DateTime = DateTime.Now;
                        // The source file is closed before the entry is written; its bytes are
                        // already held in buffer.
                        sourceStream.Close();
                        gzipOutputStream.PutNextEntry(entry);
                        gzipOutputStream.Write(buffer, 0, buffer.Length);
                    }
                }
                catch { throw; }
                position++;
            }
            // 清空缓冲区、关闭流
            gzipOutputStream.Finish();
            gzipOutputStream.Close();
            }
        }

        /// <summary>
        /// 将目录进行压缩(压缩包存放在该目录下并以目录名命名,压缩包内包含该目录本身)
        /// </summary>
        /// <example>////压缩目录gh,生成gh\gh.zip
        /// string textFile=@"C:\Inetpub\wwwroot\nraUpload\gh";             
        /// new ZipFile().ZipDirectory(textFile);               //将gh及其下所有文件及目录压缩
        /// </example>
        /// <param name="curretnDirectory">指定要压缩的目录,该方法会包括下面的所有的目录及文件 绝对路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZipDirectory(string curretnDirectory)
        {
            if (curretnDirectory == null)
                return;
            // Paths handled: "C:\w\gh" becomes "C:\w\gh\gh.zip". That archive is created inside
            // the directory being compressed, and because the base directory is "C:\w", its
            // entries are named "gh\...".
            string zipedFileName = curretnDirectory;
            if (zipedFileName.EndsWith(@"\"))
                zipedFileName = zipedFileName.Substring(0, zipedFileName.Length - 1);//不包括最后一个斜线
            zipedFileName += "\\" + zipedFileName.Substring(zipedFileName.LastIndexOf(@"\") + 1) + ".zip";
            Zip(zipedFileName, 6, curretnDirectory);
        }
        /// <summary>
        /// 将目录进行压缩(压缩包与该目录同级并以目录名命名,压缩包内包含该目录本身)
        /// </summary>
        /// <example>////压缩目录gh,生成nraUpload\gh.zip
        /// string textFile=@"C:\Inetpub\wwwroot\nraUpload\gh";             
        /// new ZipFile().ZipDirectory(textFile, 6);               //将gh及其下所有文件及目录压缩
        /// </example>
        /// <param name="curretnDirectory">指定要压缩的目录,该方法会包括下面的所有的目录及文件 绝对路径</param>
        /// <param name="zipLevel">压缩级别,9为最高</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZipDirectory(string curretnDirectory, int zipLevel)
        {
            if (curretnDirectory == null)
                return;
            // Here the archive is a sibling of the directory, "C:\w\gh" giving "C:\w\gh.zip", at
            // the caller's chosen level.
            string zipedFileName = curretnDirectory;
            if (zipedFileName.EndsWith(@"\"))
                zipedFileName = zipedFileName.Substring(0, zipedFileName.Length - 1);
            zipedFileName += ".zip";
            Zip(zipedFileName, zipLevel, curretnDirectory);
        }
        /// <summary>
        /// 获取该指定目录下的所有文件及目录
        /// </summary>
        /// <param name="parentDirectory">指定获取文件的目录</param>
        /// <param name="toStore">存储的ArraryList对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetDirectoryFile(string parentDirectory, ArrayList toStore)
        {
            // Files of each directory are added before its subdirectories are walked, so the list
            // is depth-first. A directory with no files anywhere beneath it adds nothing, so empty
            // folders get no entry.
            string[] fileArray = Directory.GetFiles(parentDirectory);//获取该文件对应的目录下的所有文件
            for (int i = 0; i < fileArray.Length; i++)
            {
                toStore.Add(fileArray[i]); //将文件名存放到ArraryList中
            }
            string[] directoryArray = Directory.GetDirectories(parentDirectory);
            for (int i = 0; i < directoryArray.Length; i++)
            {
                GetDirectoryFile(directoryArray[i], toStore);//递归调用,搜索该目录下的所有目录及文件名
            }
        }
        #endregion

        #region 解压文件
        /// <summary>
        /// 解压压缩文件类型
        /// </summary>
        public enum UnzipType
        {
            /// <summary>
            /// 解压到当前目录
            /// </summary>
            ToCurrentDirctory = 0,

            /// <summary>
            /// 解压到新建的文件夹
            /// </summary>
            ToNewDirctory = 1

        }
        /// <summary>
        /// 解压缩Zip文件
        /// </summary>
        /// <param name="type">解压压缩文件类型</param>
        /// <param name="zipFile">压缩包文件路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnZip(UnzipType type, params string[] zipFile)
        {
            // Each archive is processed on its own, and an exception on one stops the remaining
            // ones. A null zipFile array throws NullReferenceException here.
            for (int i = 0; i < zipFile.Length; i++)
            {
                ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFile[i]));//创建Zip格式的输入流
                try
                {
                    ZipEntry entry; //声明ZIP对象
                    string unzipPath = "";
                    if (type == UnzipType.ToNewDirctory)
                    {
                        // ToNewDirctory extracts into a folder named after the archive without its
                        // extension: "C:\a\b.zip" goes to "C:\a\b". A path with no dot makes
                        // LastIndexOf return -1, and Substring then throws.
                        unzipPath = zipFile[i].Substring(0, zipFile[i].LastIndexOf("."));
                    }
                    else
                    {
                        // ToCurrentDirctory extracts beside the archive: "C:\a\b.zip" goes to
                        // "C:\a".
                        unzipPath = zipFile[i].Substring(0, zipFile[i].LastIndexOf("\\"));
                    }
                    if (!Directory.Exists(unzipPath))
                        Directory.CreateDirectory(unzipPath);//如果不存在该文件目录路径则创建
                    while ((entry = zipInputStream.GetNextEntry()) != null)//遍历当前压缩包中所有压缩对象
                    {
                        string ferifyName;
                        // A separator is added only when unzipPath lacks one, so the entry name is
                        // joined without a doubled separator.
                        if (unzipPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            ferifyName = unzipPath.TrimEnd() + entry.Name;
                        else
                            ferifyName = unzipPath.TrimEnd() + Path.DirectorySeparatorChar + entry.Name;
                        // An entry such as "..\x.txt" resolves outside unzipPath and is skipped
                        // rather than written.
                        if (!IsInsideFolder(unzipPath.TrimEnd(), ferifyName))
                            continue;//跳过解压目标不在解压目录内的压缩对象
                        string fileDir = Path.GetDirectoryName(ferifyName);
                        string fileName = Path.GetFileName(ferifyName);

                        // Directory entries end with a separator, so GetFileName returns an empty
                        // string and nothing is written. Folders are created here only when a file
                        // inside them needs one, so empty folders are not restored.
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            if (!Directory.Exists(fileDir))//如果压缩对象所属的文件目录不存在,则创建
                                Directory.CreateDirectory(fileDir);
                            using (FileStream stream = File.Create(ferifyName))
                            {
                                try
                                {
                                    int fileLenth = 0;
                                    int bufferSize = 2048;//预读字节数
                                    byte[] buffer = new byte[bufferSize];
                                    // Data is copied in 2048-byte chunks. The loop ends when Read
                                    // returns 0 or when the bytes written reach the stream's
                                    // reported Length.
                                    while (true)
                                    {
                                        bufferSize = zipInputStream.Read(buffer, 0, buffer.Length);
                                        if (bufferSize > 0 && fileLenth < zipInputStream.Length)
                                        {
                                            fileLenth += bufferSize;
                                            stream.Write(buffer, 0, bufferSize);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                catch { throw; }
                            }
                        }

                    }

                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The finally block closes the input stream whether extraction succeeded or
                    // threw.
                    zipInputStream.Close();
                }
            }
        }
        /// <summary>
        /// 解压缩Zip文件(解压到新建的文件夹)
        /// </summary>
        /// <param name="zipFile">压缩包文件路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnZip(params string[] zipFile)
        {
            // The default mode extracts each archive into a new folder named after it.
            UnZip(UnzipType.ToNewDirctory, zipFile);
        }
        /// <summary>
        /// 解压Zip文件
        /// </summary>
        /// <param name="zipFile">zip文件路径</param>
        /// <param name="unzipPath">要解压到的文件路径</param>
        /// <param name="password">Zip文件的密码，没有设置时不需要填写该参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnZipFile(string zipFile, string unzipPath, string password = "")
        {
            // A null extension list means every file is extracted.
            UnZipFile(zipFile, unzipPath, null, password);
        }
        /// <summary>
        /// 解压指定的zip文件
        /// </summary>
        /// <param name="zipFile">压缩包文件路径</param>
        /// <param name="unzipPath">要解压到的文件路径</param>
        /// <param name="allowFiles">要解压的文件后缀名数组(不含点),为空时解压全部文件</param>
        /// <param name="password">压缩包密码</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnZipFile(string zipFile, string unzipPath, string[] allowFiles, string password)
        {
            // The extensions are wrapped in an ArrayList so they can be checked with Contains.
            // Matching uses plain string equality, so "TXT" does not match "txt".
            ArrayList hasFiles = null;
            if (allowFiles != null)
                hasFiles = new ArrayList(allowFiles);
            //判断路径是否存在，不存在则创建
            if (!Directory.Exists(unzipPath))
            {
                Directory.CreateDirectory(unzipPath);
            }
            // ZipConstants.DefaultCodePage is static, so setting it to the GB2312 code page
            // affects every later SharpZipLib name decoding in the process, not just this call.
            Encoding encode = Encoding.GetEncoding("gb2312");
            //代码页默认为CP437，读取Zip包内中文文件时乱码，设置代码页为原编码对应的代码页即可
            ZipConstants.DefaultCodePage = encode.CodePage;
            //创建Zip格式的输入流
            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFile));
            // An empty or null password leaves the stream without one, so only unencrypted entries
            // can be read.
            if (!string.IsNullOrEmpty(password))
                zipInputStream.Password = password;
            try
            {
                //声明ZIP对象
                ZipEntry zipEntry;
                // 存储被压缩对象文件的文件目录
                string fileDir;
                // 存储被压缩对象的文件名
                string fileName;
                // 文件的后缀名
                string fileExtension;
                //遍历当前压缩包中所有压缩对象
                while ((zipEntry = zipInputStream.GetNextEntry()) != null)
                {
                    // 获得被压缩对象文件名（含目录名）
                    string ferifyName = unzipPath + Path.DirectorySeparatorChar + zipEntry.Name;
                    //跳过解压目标不在解压目录内的压缩对象
                    if (!IsInsideFolder(unzipPath, ferifyName))
                        continue;
                    //确定被压缩对象文件所属的目录
                    fileDir = Path.GetDirectoryName(ferifyName);
                    //确定被压缩对象文件的文件名
                    fileName = Path.GetFileName(ferifyName);
                    //确定被压缩对象文件的后缀名
                    fileExtension = Path.GetExtension(fileName);

                    //如果压缩对象所属的文件目录不存在,则创建
                    if (!Directory.Exists(fileDir))
                        Directory.CreateDirectory(fileDir);
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        //去掉后缀名前的点
                        if (fileExtension.Length > 0)
                            fileExtension = fileExtension.Substring(1);
                        // Entries whose extension is not allowed are skipped without reading their
                        // data. GetNextEntry moves past them on the next pass.
                        if (hasFiles == null || hasFiles.Count == 0 || hasFiles.Contains(fileExtension))
                        {
                            //写入文件
                            using (FileStream stream = File.Create(ferifyName))
                            {
                                int bufferSize = 2048;//预读字节数
                                byte[] buffer = new byte[bufferSize];
                                while (true)
                                {
                                    // Unlike UnZip, the copy runs until Read returns 0, with no
                                    // check against a length.
                                    bufferSize = zipInputStream.Read(buffer, 0, buffer.Length);
                                    if (bufferSize > 0)
                                    {
                                        stream.Write(buffer, 0, bufferSize);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            finally
            {
                //释放资源
                zipInputStream.Close();

            }
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        /// <param name="baseFolder">目录</param>
        /// <param name="path">要判断的路径</param>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // An empty base folder is treated as the current working directory. Both paths are
            // made absolute so that ".." segments are resolved before the comparison.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator keeps a sibling with a longer name out. For example,
            // "C:\out\" does not prefix "C:\output\x", which a bare "C:\out" would.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            // The comparison ignores case, matching how Windows treats paths.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 用XceedZipLib 实现
        /// </summary>
        /// <param name="ZipFile">压缩文件路径，包括（压缩文件名）</param>
        /// <param name="PathTo">解压到文件路径</param>
        /// <param name="FileName">解压文件名称</param>
        /// <param name="password">压缩包密码</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void XceedUnZipFile(string ZipFile, string PathTo, string FileName, string password)
        {
            // The archive's contents are listed first, so a missing or unreadable archive fails
            // with an IOException before any extraction is set up.
            XceedZipLib.XceedZipClass objUnzip = new XceedZipLib.XceedZipClass();
            //授权
            objUnzip.License("XCEED-LICENSE-KEY");
            // ZipFilename（压缩文件名）
            objUnzip.ZipFilename = ZipFile;
            //要解压的文件
            objUnzip.FilesToProcess = "";
            // 获取zip档的一些信息(获取zip文档列表)     
            XceedZipLib.xcdError y = objUnzip.ListZipContents();
            // Both steps report failure through an error code. It is turned into an IOException
            // whose message is the enum name.
            if (y != XceedZipLib.xcdError.xerSuccess)
                throw new IOException(y.ToString());
            // 设定要解压缩到的路径
            objUnzip.UnzipToFolder = PathTo;
            //解压单个文件FilesToProcess配置
            objUnzip.FilesToProcess = FileName;
            //是否复制目录结构
            objUnzip.ProcessSubfolders = false;
            //是否保持路径结构
            objUnzip.PreservePaths = false;
            //跳过已存在项
            objUnzip.SkipIfExisting = false;
            //跳过不存项
            objUnzip.SkipIfNotExisting = false;
            //跳过旧日期项
            objUnzip.SkipIfOlderDate = false;
            //跳过旧版本项
            objUnzip.SkipIfOlderVersion = false;
            //解压密码
            objUnzip.EncryptionPassword = password;

            //开始解压
            XceedZipLib.xcdError x = objUnzip.Unzip();
            // A non-success result from the extraction step raises an IOException carrying the
            // error name, just as a failed listing does above.
            if (x != XceedZipLib.xcdError.xerSuccess)
                throw new IOException(x.ToString());
        }
        #endregion
    }
}
