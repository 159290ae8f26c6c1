using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace AlvorioSplitZTBFile
{
    /// <summary>
    /// 招标文件拆分：招标文件包解到 tmpPath 下
    /// </summary>
    public class ZBFileInfo
    {
        /// <summary>
        /// 拆分目录
        /// </summary>
        public string tmpPath;

        /// <summary>
        /// 拆分招标文件：zip 包（以 "PK" 开头）解压到 tmpPath，其他文件原样复制到 tmpPath；返回 tmpPath 下的招标文件路径，
        /// 包内的其他文件（如暗标格式文件 AnBiaoFormat.xml）与它同在 tmpPath。
        /// </summary>
        /// <param name="zbFile">招标文件</param>
        /// <returns></returns>
        public string SeparateZBFile(string zbFile)
        {
            string zbSeparatePath = Path.Combine(tmpPath, Path.GetFileName(zbFile));
            byte[] head = new byte[2];
            using (FileStream fs = File.OpenRead(zbFile))
            {
                fs.Read(head, 0, 2);
            }
            if (head[0] == 80 && head[1] == 75)
            {
                ZipFile.UnZipFile(zbFile, tmpPath, "");
            }
            else
            {
                File.Copy(zbFile, zbSeparatePath, true);
            }
            return zbSeparatePath;
        }
    }

    /// <summary>
    /// 目录操作
    /// </summary>
    public static class DirectoryOpi
    {
        /// <summary>
        /// 目录是否存在；不存在且 create 为 true 时创建它
        /// </summary>
        public static bool Exists(string path, bool create)
        {
            if (Directory.Exists(path))
            {
                return true;
            }
            if (create)
            {
                Directory.CreateDirectory(path);
            }
            return false;
        }
    }
}
