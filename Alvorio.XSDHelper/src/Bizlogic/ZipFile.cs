/*
 * Builds zip archives from files and folders with SharpZipLib, and extracts them either with
 * SharpZipLib or with the Xceed component. The shorter Zip and ZipDirectory overloads fill in a
 * default level, an archive path or a base directory from the first input path. They then forward
 * to the four-argument Zip, which collects every file (walking folders recursively through
 * GetDirectoryFile) and writes one entry per file, named relative to the base directory. UnZip and
 * UnZipFile stream each entry into a target folder, and both pass every entry through
 * IsWithinDirectory so names resolving outside that folder are skipped. UnZipFile also changes the
 * library-wide default code page before reading.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using XceedZipLib;

namespace Alvorio.XSDHelper.Bizlogic
{
    /// <summary>
    /// 解压缩帮助类
    /// </summary>
    public class ZipFile
    {

        #region 创建压缩文件
        /// <summary>
        /// 压缩文件或文件夹
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(params string[] fileOrDirectory)
        {
            // Uses compression level 6; SharpZipLib's SetLevel accepts 0 (store only) to 9 (best
            // compression).
            this.Zip(6, fileOrDirectory);
        }
        /// <summary>
        /// 压缩文件或文件夹
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(int zipLevel, params string[] fileOrDirectory)
        {
            // A null or empty argument list does nothing rather than throwing, since the archive
            // path is derived from the first element.
            if (fileOrDirectory == null)
            {
                return;
            }
            if (fileOrDirectory.Length < 1)
            {
                return;
            }
            string zipFilePath = fileOrDirectory[0];
            // The archive path is the first input path, minus its last character when it ends with
            // the first lookup string, followed by a second lookup string, so it always begins
            // with that input path.
            if (zipFilePath.EndsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4380)))
            {
                zipFilePath = zipFilePath.Substring(0, zipFilePath.Length - 1);
            }
            zipFilePath = zipFilePath + a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4386);
            this.Zip(zipFilePath, zipLevel, fileOrDirectory);
        }
        /// <summary>
        /// 压缩文件或文件夹
        /// </summary>
        /// <param name="zipedFileName">压缩后的路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(string zipedFileName, int zipLevel, params string[] fileOrDirectory)
        {
            if (fileOrDirectory == null)
            {
                return;
            }
            if (fileOrDirectory.Length < 1)
            {
                return;
            }
            string baseDirectory = fileOrDirectory[0];
            if (baseDirectory.EndsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4398)))
            {
                baseDirectory = baseDirectory.Substring(0, baseDirectory.Length - 1);
            }
            // The base directory is the first path, after the same trailing-character trim, cut
            // just before the last occurrence of a lookup string; if that string does not occur,
            // LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
            baseDirectory = baseDirectory.Substring(0, baseDirectory.LastIndexOf(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4404)));
            // The base directory is later removed from every file path to form entry names, so it
            // only shortens names when it appears textually in the inputs as given.
            this.Zip(zipedFileName, baseDirectory, zipLevel, fileOrDirectory);
        }
        /// <summary>
        /// 压缩文件或文件夹
        /// </summary>
        /// <param name="zipedFileName">压缩后的路径</param>
        /// <param name="currentDirectory">需要压缩的文件目录</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Zip(string zipedFileName, string currentDirectory, int zipLevel, params string[] fileOrDirectory)
        {
            // Collects file paths in input order, with directory contents expanded; paths that are
            // neither an existing file nor an existing directory are silently ignored.
            ArrayList filePaths = new ArrayList();
            if (fileOrDirectory != null)
            {
                foreach (string path in fileOrDirectory)
                {
                    if (File.Exists(path))
                    {
                        filePaths.Add(path);
                    }
                    else
                    {
                        if (Directory.Exists(path))
                        {
                            this.GetDirectoryFile(path, filePaths);
                        }
                    }
                }
            }
            // If nothing was found, no archive is created at all, so an existing file at
            // zipedFileName is left untouched.
            if (filePaths.Count < 1)
            {
                return;
            }
            // Files are collected before File.Create runs, so a new archive written inside a
            // zipped directory is not picked up as an input; File.Create truncates any existing
            // archive.
            ZipOutputStream zipOutputStream = new ZipOutputStream(File.Create(zipedFileName));
            zipOutputStream.SetLevel(zipLevel);
            for (int i = 0; i < filePaths.Count; i++)
            {
                string filePath = filePaths[i].ToString();
                FileStream fileStream;
                try
                {
                    fileStream = File.OpenRead(filePath);
                }
                catch
                {
                    // If a file cannot be opened, the archive stream is closed before the
                    // exception propagates, leaving an incomplete archive on disk.
                    zipOutputStream.Close();
                    throw;
                }
                try
                {
                    // Each file is read whole into memory, so peak memory use follows the size of
                    // the largest file.
                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);
                    // Replace removes every occurrence of currentDirectory, not only the prefix;
                    // e.g. with currentDirectory C:\data, C:\data\sub\a.txt becomes \sub\a.txt,
                    // and the next check drops one leading character when it matches a lookup
                    // string.
                    string name = filePath.Replace(currentDirectory, "");
                    if (name.StartsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4410)))
                    {
                        name = name.Substring(1);
                    }
                    // Entries are stamped with the time of zipping rather than each file's own
                    // modification time.
                    ZipEntry entry = new ZipEntry(name)
                    {
                        DateTime = DateTime.Now
                    };
                    fileStream.Close();
                    zipOutputStream.PutNextEntry(entry);
                    zipOutputStream.Write(buffer, 0, buffer.Length);
                }
                catch
                {
                    // Failures while closing are swallowed so the original exception, not one from
                    // Close, reaches the caller.
                    try
                    {
                        zipOutputStream.Close();
                    }
                    catch
                    {
                    }
                    throw;
                }
                finally
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
            // Finish writes the zip central directory before the underlying file is closed.
            zipOutputStream.Finish();
            zipOutputStream.Close();
        }
        /// <summary>
        /// 压缩目录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZipDirectory(string curretnDirectory)
        {
            if (curretnDirectory == null)
            {
                return;
            }
            string zipFilePath = curretnDirectory;
            if (zipFilePath.EndsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4416)))
            {
                zipFilePath = zipFilePath.Substring(0, zipFilePath.Length - 1);
            }
            // The archive name is the part of the trimmed path after the last match of one lookup
            // string, with another appended; if there is no match, LastIndexOf gives -1 and the
            // whole trimmed path becomes the name.
            string zipFileName = zipFilePath.Substring(zipFilePath.LastIndexOf(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4422)) + 1) + a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4428);
            zipFilePath = zipFilePath + a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4440) + zipFileName;
            // Forwards to the three-argument overload, so entry names are relative to the base
            // directory it cuts from this path.
            this.Zip(zipFilePath, 6, new string[]
            {
                curretnDirectory
            });
        }
        /// <summary>
        /// 压缩目录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZipDirectory(string curretnDirectory, int zipLevel)
        {
            if (curretnDirectory == null)
            {
                return;
            }
            string zipFilePath = curretnDirectory;
            if (zipFilePath.EndsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4446)))
            {
                zipFilePath = zipFilePath.Substring(0, zipFilePath.Length - 1);
            }
            // Unlike the single-argument overload, this builds the archive path only by appending
            // a lookup string to the trimmed directory path, and goes through Zip(int, ...).
            zipFilePath = zipFilePath + a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4452);
            this.Zip(zipFilePath, zipLevel, new string[]
            {
                curretnDirectory
            });
        }
        /// <summary>
        /// 获取文件路径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetDirectoryFile(string parentDirectory, ArrayList toStore)
        {
            // Walks depth-first, adding each directory's own files before visiting any
            // subdirectory; empty directories add nothing, so they never appear in the archive.
            string[] files = Directory.GetFiles(parentDirectory);
            int i = 0;
            while (i < files.Length)
            {
                toStore.Add(files[i]);
                i++;
            }
            string[] subDirectories = Directory.GetDirectories(parentDirectory);
            int j = 0;
            while (j < subDirectories.Length)
            {
                this.GetDirectoryFile(subDirectories[j], toStore);
                j++;
            }
        }
        #endregion

        #region 解压文件

        /// <summary>
        /// Selects which lookup string UnZip cuts each archive path at to obtain its extraction
        /// folder.
        /// </summary>
        public enum UnzipType
        {
            ToCurrentDirctory,
            ToNewDirctory
        }

        /// <summary>
        /// 解压缩文件或文件夹
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnZip(UnzipType type, params string[] zipFile)
        {
            // A null argument array throws NullReferenceException here; archives are processed one
            // at a time, each with its own stream closed in the finally block.
            int i = 0;
            while (i < zipFile.Length)
            {
                ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFile[i]));
                try
                {
                    ZipEntry zipEntry;
                    string targetDirectory = "";
                    if (type == UnzipType.ToNewDirctory)
                    {
                        // Both branches keep the archive path up to the last occurrence of a
                        // lookup string; if it is absent, Substring throws and that archive's
                        // stream is still closed.
                        targetDirectory = zipFile[i].Substring(0, zipFile[i].LastIndexOf(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4464)));
                    }
                    else
                    {
                        targetDirectory = zipFile[i].Substring(0, zipFile[i].LastIndexOf(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4470)));
                    }
                    if (!Directory.Exists(targetDirectory))
                    {
                        Directory.CreateDirectory(targetDirectory);
                    }
                    while (true)
                    {
                        zipEntry = zipInputStream.GetNextEntry();
                        if (zipEntry == null)
                        {
                            break;
                        }
                        string entryName = zipEntry.Name;
                        string entryPath;
                        // Joins the target directory and the entry name, inserting a lookup string
                        // only when the directory does not already end with one; TrimEnd with an
                        // empty array removes trailing white space.
                        if (targetDirectory.EndsWith(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4476)))
                        {
                            entryPath = targetDirectory.TrimEnd(new char[0]) + entryName;
                        }
                        else
                        {
                            entryPath = targetDirectory.TrimEnd(new char[0]) + a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4482) + entryName;
                        }
                        // Entries whose resolved path leaves the target directory, such as names
                        // with .. segments, are skipped without error.
                        bool hasEntryPath = entryPath != string.Empty;
                        if (hasEntryPath && !IsWithinDirectory(targetDirectory, entryPath))
                        {
                            continue;
                        }
                        if (hasEntryPath)
                        {
                            string directoryName = Path.GetDirectoryName(entryPath);
                            if (!Directory.Exists(directoryName))
                            {
                                Directory.CreateDirectory(directoryName);
                            }
                            // Directory entries have an empty file name, so only their folder is
                            // created.
                            if (Path.GetFileName(entryPath) == string.Empty)
                            {
                                continue;
                            }
                            // File.Create overwrites any existing file of the same name.
                            FileStream fileStream = File.Create(entryPath);
                            try
                            {
                                int totalBytes = 0;
                                int bytesRead = 2048;
                                byte[] buffer = new byte[2048];
                                while (true)
                                {
                                    bytesRead = zipInputStream.Read(buffer, 0, buffer.Length);
                                    // Copying stops when Read returns 0 or the running total
                                    // reaches the stream's Length.
                                    if (!(bytesRead > 0 && totalBytes < zipInputStream.Length))
                                    {
                                        break;
                                    }
                                    totalBytes += bytesRead;
                                    fileStream.Write(buffer, 0, bytesRead);
                                }
                            }
                            catch
                            {
                                throw;
                            }
                            finally
                            {
                                fileStream.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    zipInputStream.Close();
                }
                i++;
            }
        }
        /// <summary>
        /// 解压缩文件或文件夹
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnZip(params string[] zipFile)
        {
            // Defaults to ToNewDirctory.
            this.UnZip(UnzipType.ToNewDirctory, zipFile);
        }
        /// <summary>       
        /// 解压Zip 
        /// </summary>
        /// <param name="zipFile">要解压的压缩包文件路径</param>
        /// <param name="unzipPath">解压到的目录</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnZipFile(string zipFile, string unzipPath, string password = "")
        {
            // Passes null for allowFiles, so every file entry is extracted.
            UnZipFile(zipFile, unzipPath, null, password);
        }
        /// <summary>       
        /// 解压Zip 
        /// </summary>
        /// <param name="zipFile">要解压的压缩包文件路径</param>
        /// <param name="unzipPath">解压到的目录</param>
        /// <param name="allowFiles">允许解压的文件扩展名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnZipFile(string zipFile, string unzipPath, string[] allowFiles, string password)
        {
            ArrayList allowedExtensions;
            if (!Directory.Exists(unzipPath))
            {
                Directory.CreateDirectory(unzipPath);
            }
            // A null or empty allowFiles list means no extension filter applies.
            if (allowFiles == null)
            {
                allowedExtensions = new ArrayList();
            }
            else
            {
                allowedExtensions = new ArrayList(allowFiles);
            }
            // ZipConstants.DefaultCodePage is static, so this changes how entry names are decoded
            // for every later SharpZipLib use in the process.
            Encoding encoding = Encoding.GetEncoding(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(4488));
            ZipConstants.DefaultCodePage = encoding.CodePage;
            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFile));
            // The password is applied only when it is non-empty.
            if (!string.IsNullOrEmpty(password))
            {
                zipInputStream.Password = password;
            }
            while (true)
            {
                ZipEntry zipEntry = zipInputStream.GetNextEntry();
                if (zipEntry == null)
                {
                    break;
                }
                // The entry name is appended to unzipPath with the platform separator and then
                // checked; e.g. unzipPath C:\out with entry ../x.txt resolves to C:\x.txt, which
                // falls outside C:\out\ and is skipped.
                string entryPath = unzipPath + Path.DirectorySeparatorChar.ToString() + zipEntry.Name;
                if (!IsWithinDirectory(unzipPath, entryPath))
                {
                    continue;
                }
                string entryDirectory = Path.GetDirectoryName(entryPath);
                string fileName = Path.GetFileName(zipEntry.Name);
                string extension = Path.GetExtension(zipEntry.Name);
                // The entry's folder is created before the name and extension checks, so directory
                // entries and filtered-out files still leave their folders behind.
                if (!Directory.Exists(entryDirectory))
                {
                    Directory.CreateDirectory(entryDirectory);
                }
                if (fileName == string.Empty)
                {
                    continue;
                }
                // Extensions are compared without the leading dot and case-sensitively, because
                // ArrayList.Contains uses string equality: docs/readme.TXT yields TXT, which does
                // not match an allowed txt.
                if (extension.Length > 0)
                {
                    extension = extension.Substring(1);
                }
                if (allowedExtensions != null && allowedExtensions.Count > 0 && !allowedExtensions.Contains(extension))
                {
                    continue;
                }
                // Data is streamed in 2048-byte chunks until Read returns 0, so no entry is held
                // whole in memory.
                FileStream fileStream = File.Create(entryPath);
                int bytesRead = 2048;
                byte[] buffer = new byte[2048];
                while (true)
                {
                    bytesRead = zipInputStream.Read(buffer, 0, buffer.Length);
                    if (bytesRead <= 0)
                    {
                        break;
                    }
                    fileStream.Write(buffer, 0, bytesRead);
                }
                fileStream.Close();
            }
            zipInputStream.Close();
        }

        /// <summary>
        /// Resolves both paths with Path.GetFullPath and checks for a case-insensitive prefix match
        /// against the base after adding a trailing separator. The separator stops a sibling such
        /// as C:\output from passing for base C:\out, and an empty base is treated as the current
        /// directory.
        /// </summary>
        private static bool IsWithinDirectory(string baseDirectory, string path)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Opens the archive through the Xceed component and lists it with no file filter first, so
        /// an unreadable archive raises IOException carrying the error name; it then extracts only
        /// the entries matching FileName into PathTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void XceedUnZipFile(string ZipFile, String PathTo, string FileName, string password)
        {
            XceedZipLib.XceedZipClass zipClass = new XceedZipLib.XceedZipClass();
            zipClass.License("XCEED-LICENSE-KEY-PLACEHOLDER");
            zipClass.ZipFilename = ZipFile;
            zipClass.FilesToProcess = "";
            // The contents are listed with an empty file filter before the real filter is set.
            xcdError listResult = zipClass.ListZipContents();
            if (listResult != xcdError.xerSuccess)
                throw new IOException(listResult.ToString());
            // Paths are not preserved and subfolders are not processed, so matching files land
            // directly in PathTo; with every skip option off, no existing or older file causes an
            // entry to be skipped.
            zipClass.UnzipToFolder = PathTo;
            zipClass.FilesToProcess = FileName;
            zipClass.ProcessSubfolders = false;
            zipClass.PreservePaths = false;
            zipClass.SkipIfExisting = false;
            zipClass.SkipIfExisting = false;
            zipClass.SkipIfNotExisting = false;
            zipClass.SkipIfOlderDate = false;
            zipClass.SkipIfOlderVersion = false;
            zipClass.EncryptionPassword = password;

            // Any non-success result is raised as an IOException whose message is the enum value's
            // name.
            xcdError e = zipClass.Unzip();
            if (e != xcdError.xerSuccess)
                throw new IOException(e.ToString());
        }
        #endregion
    }
}
