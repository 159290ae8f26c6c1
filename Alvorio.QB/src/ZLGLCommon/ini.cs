using Alvorio.QB.QingBiaoHelper;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// 读 ini 文件 (同 RWIniHelper.ReadValue)
    /// </summary>
    public class ini
    {
        public static string ProfileReadValue(string section, string key, string filePath)
        {
            return RWIniHelper.ReadValue(section, key, filePath);
        }
    }
}
