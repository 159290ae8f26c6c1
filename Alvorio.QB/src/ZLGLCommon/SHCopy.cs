using System.IO;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// 文件复制
    /// </summary>
    public class SHCopy
    {
        /// <summary>
        /// Copies source to dest, replacing a file already there.
        /// </summary>
        public static void CopyFile(string source, string dest)
        {
            File.Copy(source, dest, true);
        }
    }
}
