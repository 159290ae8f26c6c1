/*
 * Extracts a bid zip into a fresh temp folder and maps each extracted file's name without
 * extension to its full path. Both public split methods share this path. A tender file counts as
 * multi-list only when it is a .zip with more than one file entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 多清单招投标 zip 包的拆分：包内每个文件按文件名（不含扩展名）取出。
    /// </summary>
    public class SplitZTBFileUtil
    {
        public Dictionary<string, string> SplitNXZBZipFile(string zipFile)
        {
            return Split(zipFile);
        }

        public Dictionary<string, string> SplitNXTBZipFile(string zipFile)
        {
            return Split(zipFile);
        }

        /// <summary>招标清单文件：zip 包原样交给多清单导入，其他文件就是清单本身</summary>
        public string GetZBQDFile(string zbFile)
        {
            return zbFile;
        }

        /// <summary>投标文件是否为含多份清单的 zip 包</summary>
        public bool JudgeNXTBMultiQD(string tbFile)
        {
            if (!string.Equals(Path.GetExtension(tbFile), ".zip", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            using (ZipFile zip = new ZipFile(tbFile))
            {
                // Directory entries are not counted, so a zip holding one file inside a folder
                // gives false.
                return zip.Cast<ZipEntry>().Count(e => e.IsFile) > 1;
            }
        }

        private static Dictionary<string, string> Split(string zipFile)
        {
            // A new GUID folder for each call keeps separate extractions from mixing their files.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp", Guid.NewGuid().ToString("N"));
            new FastZip().ExtractZip(zipFile, dir, null);
            // Files in subfolders are included. Two files that share a name without extension,
            // such as a.xml and sub\a.db, make ToDictionary throw ArgumentException.
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                .ToDictionary(f => Path.GetFileNameWithoutExtension(f), f => f);
        }
    }
}
