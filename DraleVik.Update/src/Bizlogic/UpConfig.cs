/*
 * Holds the updater's settings in one shared instance, filled by Init from an XML file at
 * ConfigPath, and offers static helpers that time intervals with the Windows high-resolution
 * performance counter. Init reads each setting node under configuration, decrypts the update list
 * address and appends a query template to it. The two timing helpers share the static freq field,
 * so GetStartTick must run before GetSpanSecond gives a meaningful result.
 */
using System.Xml;
using System.Runtime.InteropServices;
using System.IO;
using Alvorio.CommonUI.Forms;

namespace DraleVik.Update.Bizlogic
{
    public class UpConfig
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards; because the constructor is
        /// private, Instance is the only way to obtain an object.
        /// </summary>
        private static UpConfig m_Instance;

        private string m_CurrentVersion;

        private string m_Name;

        public bool IsUpdate = false;

        /// <summary>
        /// Counter ticks per second. It is queried by the first GetStartTick call and stays zero
        /// until then, and GetSpanSecond divides by it.
        /// </summary>
        private static long freq;

        private string updateStyle;

        private string mainHandle;

        private string configPath;

        private string targetName;

        private string softType;

        private string areaCode;

        private string title;

        private string softGuid;

        private int packageSize;

        private string updateListUrl;

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(ref long count);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(ref long count);

        private UpConfig()
		{
            this.m_CurrentVersion = "";
            this.m_Name = "";
            // Overrides the false field initializer, so every instance starts with IsUpdate set to
            // true.
            this.IsUpdate = true;
            // The configuration is loaded by Init, which each caller runs after setting ConfigPath.
        }

        public static UpConfig Instance
        {
            get {
                // The object is built lazily here, so every later read returns the same instance
                // with whatever Init loaded into it.
                if (m_Instance == null)
                {
                    m_Instance = new UpConfig();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// 升级方式
        /// </summary>
        public string UpStyle
        {
            get { return updateStyle; }
            set { updateStyle = value; }
        }

        /// <summary>
        /// 主程序通讯句柄
        /// </summary>
        public string MainHandle
        {
            get { return mainHandle; }
            set { mainHandle = value; }
        }

        /// <summary>
        /// 文件配置路径
        /// </summary>
        public string ConfigPath
        {
            get { return configPath; }
            set { configPath = value; }
        }

        /// <summary>
        /// 目标软件
        /// </summary>
        public string TargetName
        {
            get { return targetName; }
            set { targetName = value; }
        }

        /// <summary>
        /// 软件类别
        /// </summary>
        public string SoftType
        {
            get { return softType; }
            set { softType = value; }
        }

        /// <summary>
        /// 地区编码
        /// </summary>
        public string AreaCode
        {
            get { return areaCode; }
            set { areaCode = value; }
        }

        /// <summary>
        /// 当前版本号
        /// </summary>
        public string CurrentVersion
        {
            get {
                // Both null and empty fall back to 1.0.0, so readers never see a missing version.
                if (string.IsNullOrEmpty(this.m_CurrentVersion))
                {
                    return "1.0.0";
                }
                return this.m_CurrentVersion;
            }
            set { this.m_CurrentVersion = value; }
        }

        /// <summary>
        /// 升级说明
        /// </summary>
        public string CurrentName
        {
            get {
                // Null is mapped to an empty string, and an empty value comes back unchanged, so
                // the getter never returns null.
                if (string.IsNullOrEmpty(this.m_Name))
                {
                    return "";
                }
                return this.m_Name;
                
            }
            set { this.m_Name = value; }
        }

        /// <summary>
        /// 升级标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// 升级类别guid
        /// </summary>
        public string SoftGuid
        {
            get { return softGuid; }
            set { softGuid = value; }
        }

        /// <summary>
        /// 升级包大小
        /// </summary>
        public int PackageSize
        {
            get { return packageSize; }
            set { packageSize = value; }
        }

        /// <summary>
        /// 升级列表url地址
        /// </summary>
        public string UpdateListUrl
        {
            get { return updateListUrl; }
            set { updateListUrl = value; }
        }

        /// <summary>
        /// 初始化加载配置项
        /// </summary>
        public bool Init()
        {
            XmlDocument xmldoc = new XmlDocument();

            // When the file is missing, a MessageForm with an OK button is created and false is
            // returned before any setting is assigned.
            if (!File.Exists(this.ConfigPath))
            {
                new MessageForm("未找到配置文件\r\n请手动退出本程序", MessageBoxType.OK);
                return false;
            }

            // Load throws on malformed XML. Each read after it assumes its node exists:
            // SelectSingleNode returns null for a missing node, so InnerText throws, and the
            // settings read before that point stay assigned. PackageSize also throws a
            // FormatException if its text is not an integer.
            xmldoc.Load(this.ConfigPath);

            //升级标题
            this.Title = xmldoc.SelectSingleNode("configuration/title").InnerText;
            //目标程序EXE
            this.TargetName = xmldoc.SelectSingleNode("configuration/TargetName").InnerText;
            //升级包大小
            this.PackageSize = int.Parse(xmldoc.SelectSingleNode("configuration/PackageSize").InnerText);
            //软件类别
            this.SoftType = xmldoc.SelectSingleNode("configuration/SoftType").InnerText;
            //地区编码
            this.AreaCode = xmldoc.SelectSingleNode("configuration/AreaCode").InnerText;
            //影响的软件获取url
            this.UpdateListUrl = xmldoc.SelectSingleNode("configuration/UpdateListUrl").InnerText;
            // The file stores the address encrypted, so it is decrypted first. The suffix is added
            // only afterwards, because adding it before decryption would change the ciphertext;
            // Http.GetUpdateList fills its {0} and {1} slots.
            this.UpdateListUrl = new Trip3DES().DecryptString4One(this.UpdateListUrl);
            this.UpdateListUrl = this.UpdateListUrl + "?CurrentVersion={0}&Md5={1}";

            return true;
        }
        /// <summary>
        /// 设置开始
        /// </summary>
        public static long GetStartTick()
        {
            long count = 0;
            // The frequency is queried only on the first call, and later calls reuse the stored
            // value.
            if (freq == 0)
            {
                QueryPerformanceFrequency(ref freq);
            }
            QueryPerformanceCounter(ref count);
            // The result is a raw counter reading, not a time in seconds; pass it to GetSpanSecond
            // to convert the elapsed span.
            return count;
        }

        /// <summary>
        /// 获取开始时间点到当前时间点的间隔
        /// </summary>
        /// <param name="startTick">开始的时间点</param>
        /// <returns>秒</returns>
        public static double GetSpanSecond(long startTick)
        {
            long nEndTick = 0;
            QueryPerformanceCounter(ref nEndTick);
            long tickSpan = nEndTick - startTick;
            // Elapsed ticks divided by ticks per second gives seconds. For example, a span of
            // 25,000,000 ticks at a frequency of 10,000,000 yields 2.5. If freq is still zero,
            // this double division gives infinity or NaN instead of throwing.
            return (double)tickSpan / (double)freq;
        }


    }
}
