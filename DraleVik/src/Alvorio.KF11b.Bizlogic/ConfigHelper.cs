using System.Configuration;

namespace Alvorio.KF11b.Bizlogic
{
    /// <summary>
    /// 程序配置: the appSettings of the program's config file.
    /// </summary>
    public static class ConfigHelper
    {
        public static string GetConfig(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// Writes key = value into the config file (adding the key when it is not there) and rereads the settings.
        /// </summary>
        public static void UpdateConfig(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
