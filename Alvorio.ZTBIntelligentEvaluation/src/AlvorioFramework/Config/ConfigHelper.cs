using System.Configuration;

namespace AlvorioFramework.Config
{
    /// <summary>
    /// 配置读取: appSettings of the program's config file.
    /// </summary>
    public static class ConfigHelper
    {
        public static string GetAppSettingString(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
