/*
 * Wraps the Win32 kernel32 profile-string functions so callers can read or write a single key of
 * an INI file, given its section, key and file path. Each call is independent and no state is
 * shared.
 */
namespace Alvorio.QB.QingBiaoHelper
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// 用于读或写 Ini 文件
    /// </summary>
    public class RWIniHelper
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        #region 写入 ini 文件

        public static void WriteValue(string section, string key, string value, string sPath)
        {
            WritePrivateProfileString(section, key, value, sPath);
        }

        #endregion

        #region 读取 ini 文件

        public static string ReadValue(string section, string key, string sPath)
        {
            StringBuilder temp = new StringBuilder(255);

            // A missing file, section or key gives the empty default. Values longer than 254
            // characters come back truncated to fit the 255-character buffer.
            GetPrivateProfileString(section, key, "", temp, 255, sPath);

            return temp.ToString();
        }

        #endregion
    }
}
