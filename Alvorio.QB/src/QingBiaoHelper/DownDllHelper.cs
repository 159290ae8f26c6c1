/*
 * Keeps locally installed helper assemblies and a tool executable up to date with the versions
 * published by a remote service. Each update path reads the local file version with GetVersion,
 * gets the server's version from a service object, lets CompareVersion decide, and only then
 * decodes a Base64 payload, writes it as a temporary zip in the application folder, extracts it
 * and deletes the zip. DownQDPDFWriterDlg handles four packages in one request keyed by the area
 * code held in the global GlobalQingBiao state. The other Down methods each handle one package
 * with a version request followed by a content request. The download methods log failures instead
 * of throwing, so their callers get neither an exception nor a result.
 */
using Alvorio.QB.QingBiaoService;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 下载dll相关帮助类
    /// </summary>
    public class DownDllHelper
    {
        /// <summary>
        /// 下载平标清标PDF等相关dll
        /// </summary>
        public static void DownQDPDFWriterDlg()
        {
            DllInfo pingBiaoQingBiaoDll = null;
            byte[] qdDlldata = null;
            byte[] dlldata = null;
            byte[] ZTBCoredata = null;
            byte[] XsdCheckdata = null;
            try
            {
                // The dedicated DllAreaCode takes precedence; when it is null or empty the
                // project's ordinary AreaCode selects the package instead.
                string downDllAreaCode = string.IsNullOrEmpty(Alvorio.QB.QingBiaoModel.GlobalQingBiao.gPro.DllAreaCode) ?
                       Alvorio.QB.QingBiaoModel.GlobalQingBiao.gPro.AreaCode : Alvorio.QB.QingBiaoModel.GlobalQingBiao.gPro.DllAreaCode;
                // Takes the first entry with a matching area code and yields null when none
                // matches. If the list itself is null, Where throws and the outer catch logs it.
                QingBiaoInfo codeInfo = Alvorio.QB.QingBiaoModel.GlobalQingBiao.gInfo.listQingBiaoInfo.Where(p => p.AreaCode == downDllAreaCode).FirstOrDefault();//获取该地区信息
                if (codeInfo != null)
                {
                    //本地文件路径
                    string QDDllPath = AppDomain.CurrentDomain.BaseDirectory + "\\QDPDFWriter\\" + codeInfo.AreaCode + "\\QDPDFWriterDlg.dll";
                    string DllLocalPath = AppDomain.CurrentDomain.BaseDirectory + "\\DarkColor.Serial;";
                    string ZTBCoreDllPath = AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.ZTBIntelligentEvaluation.Core.dll";
                    string XsdCheckDllPath = AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.XSDHelper.dll";


                    // A missing file reports "0.0.0", so any parseable server version above that
                    // forces a download.
                    string localQDDllVersion = GetVersion(QDDllPath);
                    string localDllVersion = GetVersion(DllLocalPath);
                    string localZTBCoreDllVersion = GetVersion(ZTBCoreDllPath);
                    string localXsdCheckDllVersion = GetVersion(XsdCheckDllPath);
                    // Each flag is true when the server version is newer, or when either version
                    // string is null or empty. It is false when the server version is not newer or
                    // either string cannot be parsed, e.g. server "2.1.0" against local "2.0.9"
                    // gives true.
                    bool downloadQDDll = CompareVersion(codeInfo.DllVersion, localQDDllVersion);
                    bool downloadPingBiaoQingBiaoDll = CompareVersion(codeInfo.PingBiaoQingBiaoVersion, localDllVersion);
                    bool downloadZTBCoreDll = CompareVersion(codeInfo.ZTBCoreVersion, localZTBCoreDllVersion);
                    bool downloadXsdCheckDll = CompareVersion(codeInfo.XsdCheckVersion, localXsdCheckDllVersion);
                    // The service is contacted only when at least one package is out of date.
                    // Otherwise the method ends without any network call.
                    if (downloadQDDll || downloadPingBiaoQingBiaoDll || downloadZTBCoreDll || downloadXsdCheckDll)
                    {
                        Service_DownQB service_DownQB = new Service_DownQB(new Dictionary<string, object>() { { "AreaCode", codeInfo.AreaCode } });
                        // Result blocks the calling thread until the request finishes. A faulted
                        // task surfaces here as an AggregateException, which the outer catch logs.
                        if (service_DownQB.GetTask().Result)//获取授权
                        {
                            // Every returned entry is processed in turn, so if the service returns
                            // several entries, each one's archives are extracted and later ones
                            // overwrite files from earlier ones.
                            foreach (var item in service_DownQB.DllInfos)
                            {
                                pingBiaoQingBiaoDll = item;
                                // Only the payloads whose flag is set are decoded. The others in
                                // the same entry are ignored even if the service sent them.
                                if (downloadQDDll)
                                {
                                    qdDlldata = Convert.FromBase64String(pingBiaoQingBiaoDll.Base64);
                                    // ZipFileOperate catches its own errors, so a failed package
                                    // here does not stop the remaining packages from being
                                    // processed.
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "\\QDPDFWriter\\" + codeInfo.AreaCode + ".zip", AppDomain.CurrentDomain.BaseDirectory + "\\QDPDFWriter\\", qdDlldata);
                                }
                                //如果下载平标清标dll
                                if (downloadPingBiaoQingBiaoDll)
                                {
                                    dlldata = Convert.FromBase64String(pingBiaoQingBiaoDll.PingBiaoQingBiaoInfo);
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "\\PingBiaoQingBiao.zip", AppDomain.CurrentDomain.BaseDirectory, dlldata);
                                }
                                if (downloadZTBCoreDll)
                                {
                                    ZTBCoredata = Convert.FromBase64String(pingBiaoQingBiaoDll.ZTBCoreInfo);
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "\\ZTBCore.zip", AppDomain.CurrentDomain.BaseDirectory, ZTBCoredata);
                                }
                                if (downloadXsdCheckDll)
                                {
                                    XsdCheckdata = Convert.FromBase64String(pingBiaoQingBiaoDll.XsdCheckInfo);
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "\\XsdCheck.zip", AppDomain.CurrentDomain.BaseDirectory, XsdCheckdata);
                                }
                            }

                        }

                    }

                }
                else
                {
                    // Reached only when no entry matches the chosen area code, not when the list
                    // is empty or missing altogether.
                    Log.Write2LogFiles("全局中的清标公示信息为空，请先获取清标公示信息解密：");
                }
            }
            catch (Exception ex)
            {
                // Catches decode errors from Convert.FromBase64String, service failures and lookup
                // errors alike, so nothing propagates to the caller.
                Log.Write2LogFiles("进行清标操作，下载dll报错：" + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// 写入返回的byte[]包并解压
        /// </summary>
        /// <param name="zipPath">绝对路径带zip</param>
        /// <param name="unZipPath">解压文件路径</param>
        /// <param name="c">包</param>
        public static void ZipFileOperate(string zipPath, string unZipPath, byte[] c)
        {
            // Steps run in order: write, extract, delete. If extraction throws, the delete is
            // skipped and the zip stays at zipPath until the next write overwrites it.
            try
            {
                // WriteAllBytes replaces any existing file at zipPath, so a zip left over from an
                // earlier failed run does not block a new attempt.
                File.WriteAllBytes(zipPath, c);
                ZipFile.UnZipFile(zipPath, unZipPath, "");
                File.Delete(zipPath);
            }
            catch (Exception ex)
            {
                // Errors are logged with the zip path and swallowed, and the caller cannot tell
                // that the update did not happen.
                Log.Write2LogFiles("操作dll文件出现问题：" + zipPath + "出现问题，信息如下：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 从服务器下载平标清标的dll
        /// </summary>
        public static void DownPingBiaoQingBiao()
        {
            string pingBiaoQingBiaoDllVersion = "";
            byte[] dlldata = null;
            try
            {
                // The first request, sent with the flag set to "1", is used only to read the
                // server's version. The payload is fetched later by a separate request.
                Service_DownPingBiaoQingBiao service_DownQB = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
                service_DownQB.isWithOutCnt = "1";
                // Read before the request is sent, so the comparison uses the file as it exists
                // when the method starts.
                pingBiaoQingBiaoDllVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\DarkColor.Serial;");
                if (service_DownQB.GetTask().Result)
                {
                    if (CompareVersion(service_DownQB.PingBiaoQingBiaoVersion, pingBiaoQingBiaoDllVersion))//服务器上的版本比本地新，下载
                    {
                        // A fresh service instance with the flag cleared is used to fetch the
                        // Base64 content, so the download is requested only after the version
                        // check has shown the server copy is newer.
                        service_DownQB = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
                        service_DownQB.isWithOutCnt = "";
                        if (service_DownQB.GetTask().Result)
                        {
                            dlldata = Convert.FromBase64String(service_DownQB.PingBiaoQingBiaoInfo);
                            string path = AppDomain.CurrentDomain.BaseDirectory + "\\PingBiaoQingBiao.zip";
                            // Unlike DownQDPDFWriterDlg, the write, extract and delete steps here
                            // share the method's single catch, so a failure anywhere in them is
                            // logged under this method's message.
                            File.WriteAllBytes(path, dlldata);
                            ZipFile.UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory, "");
                            File.Delete(path);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("下载并写入平标清标文件报错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 从服务器下载ZTBCore核心组件
        /// </summary>
        public static void DownZTBCore()
        {
            string pingBiaoQingBiaoZTBCoreDllVersion = "";
            byte[] dlldata = null;
            try
            {
                // Same two-request pattern as DownPingBiaoQingBiao: a version request with the
                // flag "1", then a content request with the flag cleared only if the server
                // version is newer.
                Service_DownZTBCore service_DownQB = new Service_DownZTBCore(new Dictionary<string, object>());
                service_DownQB.isWithOutCnt = "1";
                pingBiaoQingBiaoZTBCoreDllVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.ZTBIntelligentEvaluation.Core.dll");
                if (service_DownQB.GetTask().Result)
                {
                    if (CompareVersion(service_DownQB.ZTBCoreVersion, pingBiaoQingBiaoZTBCoreDllVersion))//服务器上的版本比本地新，下载
                    {
                        service_DownQB = new Service_DownZTBCore(new Dictionary<string, object>());
                        service_DownQB.isWithOutCnt = "";
                        if (service_DownQB.GetTask().Result)
                        {
                            dlldata = Convert.FromBase64String(service_DownQB.ZTBCoreInfo);
                            string path = AppDomain.CurrentDomain.BaseDirectory + "\\ZTBCore.zip";
                            File.WriteAllBytes(path, dlldata);
                            ZipFile.UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory, "");
                            File.Delete(path);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("下载并写入ZTBCore核心文件报错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 从服务器下载XSD校验组件
        /// </summary>
        public static void DownAlvorioXSDCheck()
        {
            string XsdCheckDllVersion = "";
            byte[] dlldata = null;
            try
            {
                // Same two-request pattern, targeting the XSD helper assembly and extracting its
                // archive into the application folder.
                Service_DownXSD service_DownQB = new Service_DownXSD(new Dictionary<string, object>());
                service_DownQB.isWithOutCnt = "1";
                XsdCheckDllVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\Alvorio.XSDHelper.dll");
                if (service_DownQB.GetTask().Result)
                {
                    if (CompareVersion(service_DownQB.XSDVersion, XsdCheckDllVersion))//服务器上的版本比本地新，下载
                    {
                        service_DownQB = new Service_DownXSD(new Dictionary<string, object>());
                        service_DownQB.isWithOutCnt = "";
                        if (service_DownQB.GetTask().Result)
                        {
                            dlldata = Convert.FromBase64String(service_DownQB.XSDInfo);
                            string path = AppDomain.CurrentDomain.BaseDirectory + "\\XsdCheck.zip";
                            File.WriteAllBytes(path, dlldata);
                            ZipFile.UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory, "");
                            File.Delete(path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("下载并写入ZTBCore核心文件报错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 下载清标安标
        /// </summary>
        public static void DownQBToolAnBiao(string areaCode)
        {
            string AnBiaoVersion = "";
            byte[] dlldata = null;
           
            try
            {
                // The same map instance is passed to both service objects, so the version request
                // and the content request carry the same AreaCode.
                Dictionary<string,object> map = new Dictionary<string, object>();
                map.Add("AreaCode", areaCode);
                Service_DownQBToolAnBiao service_DownQB = new Service_DownQBToolAnBiao(map);
                service_DownQB.isWithOutCnt = "1";
                // The version comes from an executable rather than a dll. GetVersion returns
                // "0.0.0" when the file is absent, which leads to a download.
                AnBiaoVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "\\CallDbgA.exe");
                if (service_DownQB.GetTask().Result)
                {
                    if (CompareVersion(service_DownQB.AnBiaoVersion, AnBiaoVersion))//服务器上的版本比本地新，下载
                    {
                        service_DownQB = new Service_DownQBToolAnBiao(map);
                        service_DownQB.isWithOutCnt = "";
                        if (service_DownQB.GetTask().Result)
                        {
                            dlldata = Convert.FromBase64String(service_DownQB.AnBiaoInfo);
                            // The archive is named after the executable and extracted into the
                            // application folder, where the version check above looks for it.
                            string path = AppDomain.CurrentDomain.BaseDirectory + "\\CallDbgA.exe.zip";
                            File.WriteAllBytes(path, dlldata);
                            ZipFile.UnZipFile(path, AppDomain.CurrentDomain.BaseDirectory, "");
                            File.Delete(path);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("下载并写入安标文件报错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 获取版本号，传入的是绝对路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetVersion(string path)
        {
            // When the file is missing, the fallback "0.0.0" is returned instead of throwing. For
            // an existing file with no version resource, FileVersion can be null, which
            // CompareVersion treats as needing a download.
            if (File.Exists(path))
            {
                return FileVersionInfo.GetVersionInfo(path).FileVersion;
            }
            else
            {
                return "0.0.0";
            }
        }

        /// <summary>
        /// 比较版本大小，返回true为需要下载文件，文件版本大于目前的
        /// </summary>
        /// <param name="v1Num"></param>
        /// <param name="v2Num"></param>
        /// <returns></returns>
        public static bool CompareVersion(string v1Num, string v2Num)
        {
            bool result;
            try
            {
                // An empty server version counts as needing a download, as does an empty local
                // version below, so both missing-data cases favour updating.
                if (string.IsNullOrEmpty(v1Num))
                {
                    result = true;
                    return result;
                }
                if (string.IsNullOrEmpty(v2Num))
                {
                    return true;
                }
                v1Num = v1Num.Replace(",", ".").Replace("，", ".");
                v2Num = v2Num.Replace(",", ".").Replace("，", ".");
                // Version requires two to four numeric components. A single number such as "5" or
                // any non-numeric text throws here, and the catch turns that into false, meaning
                // no download.
                Version version1 = new Version(v1Num);
                Version version2 = new Version(v2Num);

                if (version1 > version2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any parse failure suppresses the download rather than forcing it, which differs
                // from how the null and empty cases above are handled.
                result = false;
            }
            return result;
        }


    }



}
