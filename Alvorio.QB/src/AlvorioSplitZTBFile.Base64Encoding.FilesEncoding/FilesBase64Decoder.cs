/*
 * Turns a Base64 text file back into a zip archive on disk and unpacks it next to that archive.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace AlvorioSplitZTBFile.Base64Encoding.FilesEncoding
{
    /// <summary>
    /// 把 Base64 文本文件还原为 zip 包，并解压到 zip 包所在的目录。
    /// </summary>
    public class FilesBase64Decoder
    {
        private readonly string _base64FilePath;
        private readonly string _zipFilePath;

        public FilesBase64Decoder(string base64FilePath, string zipFilePath)
        {
            _base64FilePath = base64FilePath;
            _zipFilePath = zipFilePath;
        }

        public void Decode()
        {
            // The whole file is read as one Base64 string, so invalid text throws before anything
            // is written. An existing file at the zip path is overwritten.
            File.WriteAllBytes(_zipFilePath, Convert.FromBase64String(File.ReadAllText(_base64FilePath)));
            // Extraction goes into the zip's own folder, so the archive stays beside the extracted
            // files.
            new FastZip().ExtractZip(_zipFilePath, Path.GetDirectoryName(_zipFilePath), null);
        }
    }
}
