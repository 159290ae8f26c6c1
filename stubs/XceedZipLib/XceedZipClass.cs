// Stand-in for the Xceed Zip COM control (XceedZipLib.XceedZipClass): lists and unzips an
// archive with SharpZipLib. Only the members the parts call. License() takes any key and
// checks nothing, as there is no Xceed product to licence.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace XceedZipLib
{
    public enum xcdError { xerSuccess = 0, xerNothingToDo = 526, xerFilesSkipped = 527, xerOpenZipFile = 505 }

    public class XceedZipClass
    {
        public string ZipFilename { get; set; }
        public string FilesToProcess { get; set; }
        public string UnzipToFolder { get; set; }
        public bool ProcessSubfolders { get; set; }
        public bool PreservePaths { get; set; }
        public bool SkipIfExisting { get; set; }
        public bool SkipIfNotExisting { get; set; }
        public bool SkipIfOlderDate { get; set; }
        public bool SkipIfOlderVersion { get; set; }
        public string EncryptionPassword { get; set; }

        public bool License(string key)
        {
            return true;
        }

        public xcdError ListZipContents()
        {
            if (!File.Exists(ZipFilename)) return xcdError.xerOpenZipFile;
            using (var zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(ZipFilename))
            {
                return zf.Count > 0 ? xcdError.xerSuccess : xcdError.xerNothingToDo;
            }
        }

        /// <summary>Extracts the entries named by FilesToProcess (all when empty) to UnzipToFolder.</summary>
        public xcdError Unzip()
        {
            if (!File.Exists(ZipFilename)) return xcdError.xerOpenZipFile;
            int done = 0;
            using (var zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(ZipFilename))
            {
                if (!string.IsNullOrEmpty(EncryptionPassword)) zf.Password = EncryptionPassword;
                foreach (ZipEntry entry in zf)
                {
                    if (!entry.IsFile) continue;
                    string name = PreservePaths ? entry.Name : Path.GetFileName(entry.Name);
                    if (!string.IsNullOrEmpty(FilesToProcess) && !string.Equals(Path.GetFileName(entry.Name), FilesToProcess, StringComparison.OrdinalIgnoreCase)) continue;
                    string target = Path.GetFullPath(Path.Combine(UnzipToFolder, name));
                    if (!target.StartsWith(Path.GetFullPath(UnzipToFolder), StringComparison.OrdinalIgnoreCase)) continue;
                    if (SkipIfExisting && File.Exists(target)) continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream input = zf.GetInputStream(entry))
                    using (Stream output = File.Create(target))
                    {
                        input.CopyTo(output);
                    }
                    done++;
                }
            }
            return done > 0 ? xcdError.xerSuccess : xcdError.xerNothingToDo;
        }
    }
}
