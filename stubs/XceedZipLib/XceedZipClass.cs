// Stand-in for the Xceed Zip COM control (XceedZipLib.XceedZipClass), written from the calls in
// Alvorio.XSDHelper.Bizlogic.ZipFile.XceedUnZipFile. It lists and unzips through SharpZipLib.
using System;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace XceedZipLib
{
    public enum xcdError
    {
        xerSuccess = 0,
        xerNothingToDo = 1,
        xerZipFileError = 2
    }

    public class XceedZipClass
    {
        public string ZipFilename { get; set; }
        /// <summary>File name or wildcard pattern (* and ?); empty means every file.</summary>
        public string FilesToProcess { get; set; }
        public string UnzipToFolder { get; set; }
        public bool ProcessSubfolders { get; set; }
        public bool PreservePaths { get; set; }
        public bool SkipIfExisting { get; set; }
        public bool SkipIfNotExisting { get; set; }
        public bool SkipIfOlderDate { get; set; }
        /// <summary>Zipped files carry no version resource here, so this has no effect.</summary>
        public bool SkipIfOlderVersion { get; set; }
        public string EncryptionPassword { get; set; }

        /// <summary>SharpZipLib needs no licence; the key is kept as given and not checked.</summary>
        public void License(string licenseKey)
        {
        }

        public xcdError ListZipContents()
        {
            try
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(ZipFilename))
                {
                    return zip.Count > 0 ? xcdError.xerSuccess : xcdError.xerNothingToDo;
                }
            }
            catch (Exception)
            {
                return xcdError.xerZipFileError;
            }
        }

        public xcdError Unzip()
        {
            int done = 0;
            try
            {
                string folder = Path.GetFullPath(UnzipToFolder);
                Directory.CreateDirectory(folder);
                using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(ZipFilename))
                {
                    if (!string.IsNullOrEmpty(EncryptionPassword))
                    {
                        zip.Password = EncryptionPassword;
                    }
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsFile || !Matches(entry.Name))
                        {
                            continue;
                        }
                        string target = Path.GetFullPath(Path.Combine(folder, PreservePaths ? entry.Name : Path.GetFileName(entry.Name)));
                        if (!target.StartsWith(folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar)
                            || (SkipIfExisting && File.Exists(target))
                            || (SkipIfNotExisting && !File.Exists(target))
                            || (SkipIfOlderDate && File.Exists(target) && entry.DateTime < File.GetLastWriteTime(target)))
                        {
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(target))
                        {
                            input.CopyTo(output);
                        }
                        done++;
                    }
                }
            }
            catch (Exception)
            {
                return xcdError.xerZipFileError;
            }
            return done > 0 ? xcdError.xerSuccess : xcdError.xerNothingToDo;
        }

        // Without ProcessSubfolders the pattern is matched against the whole entry name, so only
        // files at the top of the archive match; with it, against the file name in any folder.
        private bool Matches(string entryName)
        {
            if (string.IsNullOrEmpty(FilesToProcess))
            {
                return true;
            }
            string name = ProcessSubfolders ? Path.GetFileName(entryName) : entryName;
            string pattern = "^" + Regex.Escape(FilesToProcess).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase);
        }
    }
}
