using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Alvorio.QB.QingBiaoCommon
{
    public class SysManage
    {
        [DllImport("winInet.dll ")]
        public static extern bool InternetGetConnectedState(
            ref int dwFlag,
            int dwReserved);

        const int INTERNET_CONNECTION_MODEM = 0x1;

        const int INTERNET_CONNECTION_LAN = 0x2;

        const int INTERNET_CONNECTION_PROXY = 0x4;

        const int INTERNET_CONNECTION_MODEM_BUSY = 0x8;

        /// <summary>
        /// 测试网络状态
        /// </summary>
        /// <returns></returns>
        public static bool NetWorkStatus()
        {
            bool isConnected;
            try
            {
                Ping ping = new Ping();
                List<string> hosts = new List<string>() { "www.qq.com", "www.baidu.com", "www.sina.com" };
                foreach (string host in hosts)
                {
                    isConnected = true;
                    // Ping.Send uses its default timeout for each host. A host that answers with a
                    // non-success status falls through to the next, while a DNS failure throws and
                    // ends the whole check as false.
                    if (ping.Send(host).Status == IPStatus.Success)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                isConnected = false;
            }
            return isConnected;
        }

        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <param name="dt"></param>
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern int SetLocalTime(ref SystemTime lpSystemTime);
        public struct SystemTime
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }
        public static void SetSysDate(DateTime dt)
        {
            SystemTime st = new SystemTime();
            // Millisecond and day-of-week fields stay 0; SetLocalTime ignores wDayOfWeek. The
            // return value is not checked, so a failure (for example, lacking the system-time
            // privilege) is silent.
            st.wYear = (short)dt.Year;
            st.wMonth = (short)dt.Month;
            st.wDay = (short)dt.Day;
            st.wHour = (short)dt.Hour;
            st.wMinute = (short)dt.Minute;
            st.wSecond = (short)dt.Second;
            // SetLocalTime takes local time, so dt must already be in local time, not UTC.
            SetLocalTime(ref st);
        }

        /// <summary>
        /// 获取网卡MAC
        /// </summary>
        /// <returns></returns>
        public static string WMIGetMACString()
        {
            // WMI (System.Management) is not implemented under Mono: the same answer comes from the network
            // interfaces, the first adapter with an IP address bound, in WMI's colon-separated form.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.GetIPProperties().UnicastAddresses.Count > 0 && adapter.GetPhysicalAddress().GetAddressBytes().Length > 0)
                {
                    return string.Join(":", Array.ConvertAll(adapter.GetPhysicalAddress().GetAddressBytes(), b => b.ToString("X2")));
                }
            }
            return "";
        }

        /// <summary>
        /// 获取用户本机IP
        /// </summary>
        /// <returns></returns>
        public string GetSelfIPAddress()
        {
            try
            {
                IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                for (int i = 0; i < addressList.Length; i++)
                {
                    IPAddress addr = addressList[i];
                    // The first IPv4 address in resolver order is returned. IPv6 entries are
                    // skipped, and "" is returned when there is none or resolution fails.
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return addr.ToString();
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// The page that shows this machine's outside address: the setting IPServiceUrl (the stand-in server in the
        /// settings that ship), else www.ip.cn.
        /// </summary>
        private static string IPServiceUrl
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["IPServiceUrl"] ?? "http://www.ip.cn"; }
        }

        /// <summary>
        /// 获取外网IP配
        /// </summary>
        /// <returns></returns>
        public static string GetIPAreaName()
        {
            string pageText = string.Empty;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(IPServiceUrl);
            Stream responseStream = httpWebRequest.GetResponse().GetResponseStream();
            // Encoding.Default is the system ANSI code page, not the page's declared charset.
            StreamReader streamReader = new StreamReader(responseStream, Encoding.Default);
            pageText = streamReader.ReadToEnd();
            Regex regex = new Regex("<code>(.*)</code>", RegexOptions.IgnoreCase);
            MatchCollection codeMatches = regex.Matches(pageText);
            if (codeMatches.Count != 0)
            {
                // The captured text is in Groups[1].
                return codeMatches[0].Groups[1].Value;
            }
            return "";
        }
        /// <summary>
        /// 获取外网IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetIPAddress()
        {
            // The dots are unescaped, so any four digit runs separated by any single character
            // match, and the first such run anywhere in the page is returned.
            string pattern = "(\\d+).(\\d+).(\\d+).(\\d+)";
            return Regex.Match(new StreamReader(WebRequest.Create(new Uri(IPServiceUrl)).GetResponse().GetResponseStream(), Encoding.Default).ReadToEnd(), pattern, RegexOptions.IgnoreCase).ToString();
        }
    
        /// <summary>  
        /// 注册表判断是否存在key  
        /// </summary>  
        /// <param name="keyName"></param>  
        /// <returns></returns>  
        private static bool IsExistKey(object keyName)
        {
            try
            {
                bool exists = false;
                RegistryKey local = Registry.LocalMachine;
                // Opening HKLM\...\Run for writing needs administrator rights; without them this
                // throws and the catch reports the key as absent.
                RegistryKey rk = local.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (rk == null)
                {
                    rk = local.CreateSubKey("SOFTWARE").CreateSubKey("Microsoft").CreateSubKey("Windows").CreateSubKey("CurrentVersion").CreateSubKey("Run");
                }
                string[] sKeyName = rk.GetValueNames();
                int i = 0;
                while (i < sKeyName.Length)
                {
                    // Value names are compared case-insensitively, so "App.exe" and "APP.EXE"
                    // count as the same entry.
                    if (sKeyName[i].ToUpper() == keyName.ToString().ToUpper())
                    {
                        return true;
                    }
                    i++;
                }
                return exists;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>  
        /// 设置自启动路径  
        /// </summary>  
        /// <param name="isStart">写入与删除控制，true写入，false删除</param>  
        /// <param name="exeName">注册表里对应的值</param>  
        /// <param name="path">启动文件路径</param>  
        /// <returns></returns>  
        private static bool SelfRunning(bool isStart, object exeName, object path)
        {
            try
            {
                RegistryKey local = Registry.LocalMachine;
                // When the key is missing it is created but rk stays null, so the SetValue or
                // GetValueNames below throws and the method returns false.
                RegistryKey rk = local.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (rk == null)
                {
                    local.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                }

                if (isStart)
                {
                    rk.SetValue(exeName.ToString(), path);
                    rk.Close();
                }
                else
                {
                    string[] sKeyName = rk.GetValueNames();
                    int i = 0;
                    while (i < sKeyName.Length)
                    {
                        // The loop keeps running after a match, so after Close a later iteration
                        // can reach rk again and throw.
                        if (sKeyName[i].ToUpper() == exeName.ToString().ToUpper())
                        {
                            rk.DeleteValue(exeName.ToString());
                            rk.Close();
                        }
                        i++;
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>  
        /// 检测access访问数据库权限  
        /// </summary>  
        /// <param name="TestAccess">数据库</param>  
        /// <param name="passWord">数据库密码</param>  
        /// <returns></returns>  
        public static bool IsRegedAccdb(string TestAccess, string passWord)
        {

            System.Data.OleDb.OleDbConnection conn = null;
            //注册表测试
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Access 8.0 OLE DB Provider");
            if (key == null)
            {
                return false;
            }

            try
            {
                // A password containing ';' would split the connection string into extra keywords.
                string connectString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + TestAccess + ";jet oledb:database password=" + passWord + ";User ID=Admin";
                conn = new System.Data.OleDb.OleDbConnection();
                conn.ConnectionString = connectString;
                conn.Open();
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (System.Data.OleDb.OleDbException)
            {
                return false;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return true;
        }

        /// <summary>  
        /// 设置应用程序自启动的方法  
        /// </summary>  
        /// <param name="onOff">true 自启动，false 不自启动</param>  
        /// <returns></returns>  
        public static bool SetMeStart(bool onOff)
        {
            // The registry value name is the module file name including ".exe", and the value data
            // is the full path.
            string processName = Process.GetCurrentProcess().MainModule.ModuleName;//获取应用程序的名称  
            string currAppPath = Process.GetCurrentProcess().MainModule.FileName;//获取应用程序的启动路径  

            return SetAutoStart(onOff, processName, currAppPath);//调用设置自启动的方法  
        }

        /// <summary>  
        /// 设置应用程序自启动的方法  
        /// </summary>  
        /// <param name="onOff">true 自启动，false 不自启动</param>  
        /// <param name="appName">启动的名称，一般如果有多个，则不一样，如果只有一个，则都一样</param>  
        /// <param name="appPath">启动的应用程序名称</param>  
        /// <returns></returns>  
        public static bool SetAutoStart(bool onOff, string appName, string appPath)
        {
            bool Flag = true;
                // A new value is written only when none exists and one is wanted, and deleted only
                // when one exists and none is wanted. An existing entry with a different path is
                // left unchanged.
                if (!IsExistKey(appName) && onOff == true) //如果不存在并且要开机启动  
                {
                    Flag = SelfRunning(onOff, appName, appPath);
                }
                else if (IsExistKey(appName) && onOff == false) //如果存在并且不要开机启动  
                {
                    Flag = SelfRunning(onOff, appName, appPath);
                }
            return Flag;  
        }
    }
}
