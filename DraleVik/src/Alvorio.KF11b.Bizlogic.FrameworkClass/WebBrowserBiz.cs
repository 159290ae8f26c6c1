using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Alvorio.KF11b.Bizlogic.FrameworkClass
{
    /// <summary>
    /// 内嵌浏览器设置
    /// </summary>
    public class WebBrowserBiz
    {
        /// <summary>
        /// Makes the embedded browser of this program use IE version ieVersion (FEATURE_BROWSER_EMULATION).
        /// </summary>
        public void SetWebBrowserFeatures(int ieVersion)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
            {
                key.SetValue(Path.GetFileName(Application.ExecutablePath), ieVersion * 1000, RegistryValueKind.DWord);
            }
        }
    }
}
