/*
 * Prepares tender, bid and optional control-price files and then runs the bid check on them.
 * QBPrepare calls PrepareZBTBBDFile, which validates the inputs, passes the bid file through
 * SplitUnencryptedTBFile, and sends each file through DecompressFile into a fresh per-call temp
 * folder. Results travel between these methods as string-keyed dictionaries carrying paths plus an
 * Is_Success_Key flag that callers must check before reading the paths. QBPrepare then picks
 * NewQingDanPlug or OldQingDanPlug and records its choices in the shared SystemContext config.
 * IntellectQB separately runs the evaluation and fills the GlobalQingBiao.gDate lists.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using AlvorioServiceSecurity.Server.Encrypt.DES;
using Alvorio.KF11b.Bizlogic;
using Alvorio.XSDHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoBizlogic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data;
using DSkin.Controls;
using DSkin.Forms;
using AlvorioCaDotNet;
using System.Net.Sockets;
using Alvorio.QB.QingBiaoCommon;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Alvorio.KF11b.Bizlogic.KF11Plug;
using log4net;
using Alvorio.QB.QingBiaoAdaptor;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core.SBBQYZWFZTLWelcome;
using Alvorio.ZTB.Core.Common;
using Alvorio.ZTB.Core.Common._7z;

namespace Alvorio.QB.QingBiaoHelper
{
    public partial class QingBiaoCommonHelper
    {
        /// <summary>
        /// Access-mode flags for the _lopen import below: 2 asks for read/write access and 64 lets
        /// other openers share the file.
        /// </summary>
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 64;
        /// <summary>
        /// _lopen returns this value (-1) when the file cannot be opened, so a returned handle is
        /// compared against it rather than against zero.
        /// </summary>
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

        /// <summary>
        /// Win32 file open returning a raw handle; a handle it returns is released with CloseHandle
        /// below.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

        /// <summary>
        /// Releases a handle obtained from _lopen; returns false when the handle could not be
        /// closed.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// 智能清标程序总调用
        /// </summary>
        /// <param name="_zbFilePath">招标文件路径</param>
        /// <param name="_tbFilePath">投标文件路径</param>
        /// <param name="_kzjFilePath">控制价文件路径</param>
        /// <param name="_areaCode">区域码</param>
        /// <param name="_showForm"></param>
        /// <param name="_bar"></param>
        /// <param name="_msgLb"></param>
        /// <param name="_percentLb"></param>
        /// <param name="_projectType">项目类型：房建-FJ、市政-SZ、水电-SDZX、火电-HDZX </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool QBPrepare(string _zbFilePath, string _tbFilePath, string _kzjFilePath, string _areaCode, DSkinForm _showForm, DSkinProgressBar _bar, DSkinLabel _msgLb, DSkinLabel _percentLb, string _projectType)
        {
            //解压后的招标文件路径
            string zbFilePath = "";
            //解压后的投标文件路径
            string tbFilePath = "";
            //解压后的控制文件路径
            string kzjFilePath = "";

            //解密算法
            string decryptionAlgorithm = "";

            //区域码
            string areaCode = _areaCode;

            // Any exception thrown during preparation or checking is shown with its message and
            // stack trace, and the method then returns false.
            try
            {
                //准备招投标文件
                Dictionary<string, string> prepareRlt = PrepareZBTBBDFile(_zbFilePath, _tbFilePath, _kzjFilePath, _projectType, true);
                // On failure the three path entries are empty, so the run stops here.
                if (prepareRlt[QBConfigHelper.Is_Success_Key] != QBConfigHelper.Is_Success_True)
                {
                    ShowMessage("准备招投标文件失败！");
                    return false;
                }
                // These are the decompressed db3 paths. The control-price entry keeps the caller's
                // original value, possibly empty, when no control-price file was supplied.
                zbFilePath = prepareRlt[QBConfigHelper.ZBFilePath];
                tbFilePath = prepareRlt[QBConfigHelper.TBFilePath];
                kzjFilePath = prepareRlt[QBConfigHelper.KZJFilePath];

                // The temp database must already exist on disk. Its path becomes a "Data Source="
                // connection string used by the new-list plug with the SQLite provider.
                TempFileOperate tempFileOperate = new TempFileOperate();
                string tempDBPath = "";
                string tempDBConnString = "";
                tempDBPath = tempFileOperate.GetTempDBPath();
                if (!File.Exists(tempDBPath))
                {
                    ShowMessage("");
                    return false;
                }
                tempDBConnString = "Data Source=" + tempDBPath;

                //是否使用新清单清标
                bool isNewQingDan = false;
                //是否找到匹配的配置库文件
                bool hasLibFile = false;
                // Built first with an empty library path so a plug instance exists even when no
                // check-config entry is found. It is rebuilt below as the library directory and
                // then the matching library file become known.
                NewQingDanPlug newQingDanPlug = new NewQingDanPlug(_bar, _msgLb, _percentLb, _showForm, tempDBConnString, areaCode, "", zbFilePath, tbFilePath, kzjFilePath, _projectType);
                // Takes the first cached check-info entry whose XmlCheckType is the "all" node
                // constant. When none exists, hasLibFile stays false and the run falls through to
                // the old-list path.
                Alvorio.QB.QingBiaoModel.QingBiao_Set_NewDBCheckInfo newDBCheckInfo = ((QingBiao_Set)SystemContext.GetSystemCache(Alvorio.QB.QingBiaoModel.Constant.CACHE_KEY.QINGBIAO_SET)).listNewDBCheckInfo.Where(i => i.XmlCheckType == Alvorio.QB.QingBiaoModel.Constant.NodeConstact.NODE_CheckConfigInfo_All).FirstOrDefault();
                string zbZJType = "";
                string tbZJType = "";
                if (newDBCheckInfo != null)
                {
                    // The library directory is the application base directory joined by plain
                    // concatenation with the configured relative path.
                    string libDirPath = AppDomain.CurrentDomain.BaseDirectory + newDBCheckInfo.LibMDBasePath;
                    newQingDanPlug = new NewQingDanPlug(_bar, _msgLb, _percentLb, _showForm, tempDBConnString, areaCode, libDirPath, zbFilePath, tbFilePath, kzjFilePath, _projectType);
                    List<string> libFiles = GetFiles(libDirPath);
                    // XSDCheck yields a version string for the tender file. The first library file
                    // whose path contains that string is used; an empty version string matches
                    // every path, so the first file would be taken.
                    string zbVersion = new Alvorio.XSDHelper.XSDCommonHelper(zbFilePath, areaCode, GlobalQingBiao.gPro.CityCode, _projectType, "", decryptionAlgorithm, false).XSDCheck();
                    string libFilePath = libFiles.Where(item => item.Contains(zbVersion)).ToList().FirstOrDefault();
                    if (!string.IsNullOrWhiteSpace(libFilePath))
                    {
                        hasLibFile = true;
                        newQingDanPlug = new NewQingDanPlug(_bar, _msgLb, _percentLb, _showForm, tempDBConnString, areaCode, libFilePath, zbFilePath, tbFilePath, kzjFilePath, _projectType);
                        // The second argument marks the file as tender (0) or bid (1). If either
                        // list is non-empty, the new-list path is ruled out, and only the first
                        // type from each list is kept for the message below.
                        List<string> zbZJTypes = newQingDanPlug.JudgeQBZJType(zbFilePath, 0);
                        List<string> tbZJTypes = newQingDanPlug.JudgeQBZJType(tbFilePath, 1);
                        if (zbZJTypes.Count != 0 || tbZJTypes.Count != 0)
                        {
                            zbZJType = zbZJTypes.Count > 0 ? zbZJTypes[0] : "";
                            tbZJType = tbZJTypes.Count > 0 ? tbZJTypes[0] : "";
                            isNewQingDan = false;
                        }
                        else
                        {
                            isNewQingDan = true;
                        }
                    }
                }

                // The caller's original paths, before splitting or decompression, are kept in the
                // shared config for later stages.
                SystemContext.GetCurrentConfig().OriginalZBFilePath = _zbFilePath;
                SystemContext.GetCurrentConfig().OriginalTBFilePath = _tbFilePath;

                //是否清标成功
                bool isQBSuccess;
                // A matching library file plus a non-empty type list stops the run here. The two
                // types are stored in QBErrorMessage and shown, and neither plug runs.
                if (hasLibFile && !isNewQingDan)
                {
                    string msgTip = "" + zbZJType + "" + tbZJType;
                    SystemContext.GetCurrentConfig().QBErrorMessage = msgTip;
                    ShowMessage(msgTip);
                    return false;
                }

                // The new-list path needs its function database initialised with the SQLite
                // provider before StartQingBiao is called.
                if (isNewQingDan)
                {
                    SystemContext.GetCurrentConfig().IsNewQingDan = true;
                    newQingDanPlug.InitFunsDB(DataBaseInterFace.DbProviderType.SQLite);
                    isQBSuccess = newQingDanPlug.StartQingBiao();
                }
                else
                {
                    // The old-list path is taken when no config entry or no matching library file
                    // was found. It needs the second temp database to exist, and it receives the
                    // still-empty decryptionAlgorithm.
                    string tempDB2Path = new TempFileOperate().GetTempDB2Path();
                    if (!File.Exists(tempDB2Path))
                    {
                        ShowMessage("");
                        return false;
                    }
                    SystemContext.GetCurrentConfig().IsNewQingDan = false;
                    isQBSuccess = new OldQingDanPlug(_bar, _msgLb, _percentLb, _showForm, tempDB2Path, areaCode, zbFilePath, tbFilePath, kzjFilePath, _projectType, decryptionAlgorithm, true).StartQingBiao();
                }
                return isQBSuccess;
            }
            catch (Exception ex)
            {
                ShowMessage("Error：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// 智能清标执行方法(独立抽象出方法，以后方便复用)
        /// </summary>
        /// <param name="zbFilePath_ZnQb">招标文件db3路径</param>
        /// <param name="tbFilePath">投标文件db3路径</param>
        /// <param name="areaCode">区域码</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IntellectQB(string zbFilePath_ZnQb, string tbFilePath, string areaCode)
        {
            // Starts true and turns false only when the tender file is missing or the outer block
            // throws. Failures in the three result reads do not change it.
            bool isQBSuccess = true;
            try
            {
                // The three global result lists are reset to empty first, so results from an
                // earlier run never survive a run that fails partway.
                GlobalQingBiao.gDate.listBidFeature = new List<Alvorio.ZTBIntelligentEvaluation.Entity.BidFeatureEntity>();
                GlobalQingBiao.gDate.listOriginalWarn = new List<Alvorio.ZTBIntelligentEvaluation.Entity.OriginalWarnEntity>();
                GlobalQingBiao.gDate.listPFD = new List<Alvorio.ZTBIntelligentEvaluation.Entity.PFDEntity>();

                if (!string.IsNullOrWhiteSpace(zbFilePath_ZnQb) && File.Exists(zbFilePath_ZnQb))
                {
                    // The evaluator is built from the global user and machine information, the
                    // area code and the application base directory.
                    ZTBIntelEvalHelper eval = new ZTBIntelEvalHelper(GlobalQingBiao.gUser.UserGuid, "", GlobalQingBiao.gInfo.IP, GlobalQingBiao.gInfo.IPAreaName, GlobalQingBiao.gInfo.OSVersion, GlobalQingBiao.gInfo.SoftwareVersion, GlobalQingBiao.gInfo.Mac, areaCode, AppDomain.CurrentDomain.BaseDirectory);
                    // ExecValuation must run before the three getters below, which read the
                    // results it produced.
                    eval.ZTBFileIntelEvalModel.ExecValuation(zbFilePath_ZnQb, tbFilePath, "");
                    // Each getter has its own try block. If one fails, its list stays empty while
                    // the other two can still be filled.
                    try
                    {
                        GlobalQingBiao.gDate.listPFD = eval.ZTBFileIntelEvalModel.GetScoreAndBidInfo();
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        GlobalQingBiao.gDate.listBidFeature = eval.ZTBFileIntelEvalModel.GetBidFeatureInfo();

                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        GlobalQingBiao.gDate.listOriginalWarn = eval.ZTBFileIntelEvalModel.GetOriginalInfo();

                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // A blank or missing tender db3 skips evaluation entirely, so all three lists
                    // remain the empty lists set above.
                    isQBSuccess = false;
                }
            }
            catch (Exception)
            {
                isQBSuccess = false;
            }
            return isQBSuccess;
        }

        #region 文件解密与准备
        /// <summary>
        /// 准备招投标文件、控制价文件数据库(内存库)文件
        /// 1、解压招投标文件、控制价文件(如果有)并获取解压后招投标文件、控制价文件路径
        /// 2、解压招投标文件
        /// </summary>
        /// <param name="zbFilePath">招标文件路径</param>
        /// <param name="tbFilePath">投标文件路径</param>
        /// <param name="kzjFilePath">控制价文件路径</param>
        /// <param name="projectType">项目类型</param>
        /// <returns>key：招标(2015|2018)解密db3数据库文件路径、投标(2015|2018)解密db3数据库文件路径、控制价解密db3数据库文件路径、xml模式文件路径</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> PrepareZBTBBDFile(string zbFilePath, string tbFilePath, string kzjFilePath, string projectType, bool IsNeedDecompress = true)
        {
            // Defaults are empty paths and a false flag. Every early return before the final
            // assignments hands back exactly these defaults.
            Dictionary<string, string> dicInfo = new Dictionary<string, string>();
            dicInfo.Add(QBConfigHelper.ZBFilePath, "");
            dicInfo.Add(QBConfigHelper.TBFilePath, "");
            dicInfo.Add(QBConfigHelper.KZJFilePath, "");
            dicInfo.Add(QBConfigHelper.Is_Success_Key, QBConfigHelper.Is_Success_False);
            try
            {
                // A GUID makes a separate temp folder for each call under the application base
                // directory. All three decompressed files and their extraction folders live inside
                // it.
                string tbPath = AppDomain.CurrentDomain.BaseDirectory + "Temp\\Temp_" + Guid.NewGuid().ToString() + "\\DecompressedTB";

                //招标文件解压或解密后的文件路径
                string DecompressedZBFilePath = "";
                //投标文件解压或解密后的文件路径
                string DecompressedTBFilePath = "";
                //控制价文件解压或解密后的文件路径
                string DecompressedKZJFilePath = "";

                // Both the tender and bid files are required; a blank or missing one returns the
                // failure defaults. The control-price file is optional.
                if (string.IsNullOrEmpty(zbFilePath) || !File.Exists(zbFilePath))
                {
                    return dicInfo;
                }
                if (string.IsNullOrEmpty(tbFilePath) || !File.Exists(tbFilePath))
                {
                    return dicInfo;
                }

                //初始化时，即拷贝原始文件
                DecompressedZBFilePath = zbFilePath;
                // Until decompression succeeds, the working paths point at the caller's files.
                DecompressedTBFilePath = tbFilePath;
                DecompressedKZJFilePath = kzjFilePath;

                // The bid path is replaced by the split output when its extension is in the
                // configured unencrypted list. Otherwise it stays the same path.
                tbFilePath = SplitUnencryptedTBFile(tbFilePath);
                // Without decompression, the tender and control-price paths are returned as given,
                // but the bid path is the result of the split step.
                if (!IsNeedDecompress)
                {
                    dicInfo[QBConfigHelper.ZBFilePath] = DecompressedZBFilePath;
                    dicInfo[QBConfigHelper.TBFilePath] = tbFilePath;
                    dicInfo[QBConfigHelper.KZJFilePath] = DecompressedKZJFilePath;
                    dicInfo[QBConfigHelper.Is_Success_Key] = QBConfigHelper.Is_Success_True;
                    return dicInfo;
                }

                // Creates the per-call temp folder before any DecompressFile call writes into it.
                if (!Directory.Exists(tbPath))
                {
                    Directory.CreateDirectory(tbPath);
                }
                //招标文件解压或解密后的临时路径
                string decompressedZBTempFilePath = Path.Combine(tbPath, "zhaobiao_01.db3");
                //投标文件解压或解密后的临时路径
                string decompressedTBTempFilePath = Path.Combine(tbPath, "touitaobiao_01.db3");
                //控制价文件解压或解密后的临时路径
                string decompressedKZJTempFilePath = Path.Combine(tbPath, "kongzhijia.db3");

                //解压招标文件
                Dictionary<string, string> decompressRltDic = DecompressFile(zbFilePath, tbPath + "\\ZB", decompressedZBTempFilePath);
                // Files are processed in the order tender, bid, control price. The first failure
                // returns the defaults, so no partial set of paths is ever reported.
                if (decompressRltDic[QBConfigHelper.Is_Success_Key] == QBConfigHelper.Is_Success_True)
                {
                    DecompressedZBFilePath = decompressRltDic[QBConfigHelper.Result_DecompressPath];
                }
                else
                {
                    return dicInfo;
                }

                //解压投标文件
                decompressRltDic = DecompressFile(tbFilePath, tbPath + "\\TB", decompressedTBTempFilePath);

                if (decompressRltDic[QBConfigHelper.Is_Success_Key] == QBConfigHelper.Is_Success_True)
                {
                    DecompressedTBFilePath = decompressRltDic[QBConfigHelper.Result_DecompressPath];
                }
                else
                {
                    return dicInfo;
                }

                //控制价文件存在，解压
                if (!string.IsNullOrEmpty(kzjFilePath) && File.Exists(kzjFilePath))
                {
                    // Runs only for a non-empty, existing control-price path. A failure here fails
                    // the whole preparation, even though the file itself is optional.
                    Dictionary<string, string> kzjDecompressRltDic = DecompressFile(kzjFilePath, tbPath + "\\KZJ", decompressedKZJTempFilePath);

                    if (kzjDecompressRltDic[QBConfigHelper.Is_Success_Key] == QBConfigHelper.Is_Success_True)
                    {
                        DecompressedKZJFilePath = kzjDecompressRltDic[QBConfigHelper.Result_DecompressPath];
                    }
                    else
                    {
                        return dicInfo;
                    }
                }
                // All paths are written together with the success flag, only after every required
                // step has succeeded.
                dicInfo[QBConfigHelper.ZBFilePath] = DecompressedZBFilePath;
                dicInfo[QBConfigHelper.TBFilePath] = DecompressedTBFilePath;
                dicInfo[QBConfigHelper.KZJFilePath] = DecompressedKZJFilePath;
                dicInfo[QBConfigHelper.Is_Success_Key] = QBConfigHelper.Is_Success_True;

                return dicInfo;
            }
            catch (Exception)
            {
                // On any exception the caller receives the defaults: empty paths and a false flag.
                return dicInfo;
            }
        }

        /// <summary>
        /// 分割未加密的投标文件到对应的未加密目录下
        /// </summary>
        /// <param name="unencryptedTBFilePath">未加密的投标文件路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SplitUnencryptedTBFile(string unencryptedTBFilePath)
        {
            //分割后的db3文件路径
            string decompressedTBTempFilePath = unencryptedTBFilePath;
            //存储临时目录路径
            string decompressedTBTempDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InitMiddleFile", DateTime.Now.ToString("yyyyMMddHHmmss"));

            // Path.GetExtension keeps the leading dot and is upper-cased here, so a configured
            // suffix matches only if it includes the dot; the suffix list is already upper-cased.
            if (GetUnencryptedTBFileSuffixLst().Contains(Path.GetExtension(unencryptedTBFilePath).ToUpper()))
            {
                // The folder name is the current time to the second, so two calls within the same
                // second share one folder.
                if (!Directory.Exists(decompressedTBTempDirPath))
                {
                    Directory.CreateDirectory(decompressedTBTempDirPath);
                }
                // The split folder is stored in the shared config before splitting, so later
                // stages can find it even if the split fails.
                SystemContext.GetCurrentConfig().UnencryptedTBDirPath = decompressedTBTempDirPath;
                decompressedTBTempFilePath = new QBFileDecompressHelper().UnEncryptedTBDecompress(unencryptedTBFilePath, decompressedTBTempDirPath);
                // A non-empty startup argument list turns on GenerateMedium whenever an
                // unencrypted bid file is split.
                if (QBConfigHelper.StartupArgs.Length != 0)
                {
                    SystemContext.GetCurrentConfig().GenerateMedium = true;
                }

                // The split output is accepted only if it is non-empty and exists. Otherwise
                // IsUnencryptedTBSplitSuccess is cleared and the helper's returned value is passed
                // on.
                if (decompressedTBTempFilePath != "" && File.Exists(decompressedTBTempFilePath))
                {
                    return decompressedTBTempFilePath;
                }
                SystemContext.GetCurrentConfig().IsUnencryptedTBSplitSuccess = false;
            }

            // For extensions outside the list, this is still the input path unchanged.
            return decompressedTBTempFilePath;
        }
        /// <summary>
        /// 解压获取压缩文件(包括zlib压缩文件和其他压缩文件)返回解压后的db3数据库文件路径
        /// </summary>
        /// <param name="tempZTBPath">招投标文件临时地址</param>
        /// <param name="zlibTempPath">zlib临时地址</param>
        /// <param name="decompressedFilePath">解压db3的文件的地址</param>
        /// <returns>key：Result_DecompressPath解压路径、Is_Success_Key是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> DecompressFile(string tempZTBPath, string zlibTempPath, string decompressedFilePath)
        {
            // Defaults are an empty path and a false flag, returned as-is when the file type
            // cannot be determined.
            Dictionary<string, string> returnInfo = new Dictionary<string, string>();
            returnInfo.Add(QBConfigHelper.Result_DecompressPath, "");
            returnInfo.Add(QBConfigHelper.Is_Success_Key, QBConfigHelper.Is_Success_False);

            // JudgeQBFile identifies the file type, and its msg is passed on as the type argument
            // for decompression. Success is set whenever the type check succeeds, whatever path
            // the decompression returns.
            Alvorio.QB.QingBiaoModel.ReturnInfo result = new QBFileTypeHelper().JudgeQBFile(tempZTBPath);
            if (result.isSuccess)
            {
                returnInfo[QBConfigHelper.Result_DecompressPath] = new QBFileDecompressHelper().GetDecompressFilePath(result.msg, tempZTBPath, zlibTempPath, decompressedFilePath);
                returnInfo[QBConfigHelper.Is_Success_Key] = QBConfigHelper.Is_Success_True;
            }
            return returnInfo;
        }

        /// <summary>
        /// 拆分外网数据库密码，提供给其他程序调用
        /// </summary>
        /// <param name="dicHuiZong"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> DicDecompress(Dictionary<string, string> dicHuiZong, string ztbType)
        {

            // Starts with the same four keys and failure flag as PrepareZBTBBDFile, so callers can
            // read both results the same way.
            Dictionary<string, string> newDic = new Dictionary<string, string>();
            newDic.Add(QBConfigHelper.ZBFilePath, "");
            newDic.Add(QBConfigHelper.TBFilePath, "");
            newDic.Add(QBConfigHelper.KZJFilePath, "");
            newDic.Add(QBConfigHelper.Is_Success_Key, QBConfigHelper.Is_Success_False);

            // A GUID makes a separate output folder for each call.
            string zbPath = AppDomain.CurrentDomain.BaseDirectory + "Temp\\Temp_" + Guid.NewGuid().ToString() + "\\DecompressedFile";
            if (!Directory.Exists(zbPath))
            {
                Directory.CreateDirectory(zbPath);
            }

            string decompressedZBFilePath;
            foreach (var item in dicHuiZong)//这里的循环是为了防止万一审核和控制价的扩展名有差异等特殊情况，导致控制价生成混淆情况发生
            {
                // The "psw" entry is skipped, as are entries whose value is blank or names no
                // existing file.
                if (item.Key != "psw" && !string.IsNullOrEmpty(item.Value) && File.Exists(item.Value))
                {
                    // Example: ztbType "ZB" and key "K" give "ZBK.db3" inside the folder. The
                    // extraction folder built on the next line joins zbPath, ztbType and key
                    // without a separator, giving a sibling folder named "DecompressedFileZBK".
                    decompressedZBFilePath = System.IO.Path.Combine(zbPath, ztbType + item.Key + ".db3");
                    //解压文件
                    Dictionary<string, string> decompressRltDic = DecompressFile(item.Value, zbPath + ztbType + item.Key, decompressedZBFilePath);
                    if (decompressRltDic[QBConfigHelper.Is_Success_Key] == QBConfigHelper.Is_Success_True)
                    {
                        // Writes under the input's own key, so keys other than the three path keys
                        // are added as new entries.
                        newDic[item.Key] = decompressRltDic[QBConfigHelper.Result_DecompressPath];
                    }
                }
            }
            // The flag is set true regardless of whether any single file decompressed; a file that
            // failed keeps its empty or original-key entry.
            newDic[QBConfigHelper.Is_Success_Key] = QBConfigHelper.Is_Success_True;
            return newDic;
        }

        /// <summary>
        /// 获取未加密的招投标(包括投标、招标、控制价)文件后缀
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetUnencryptedTBFileSuffixLst()
        {
            // The list is created before anything that can throw. An exception swallowed below
            // therefore returns the entries gathered so far, not null.
            List<string> listAllExt = null;
            try
            {
                listAllExt = new List<string>();
                // Each configured unencryptedMidExt value is split on '|' with empty pieces
                // dropped; for example "a|b|" gives "a" and "b". Entries from all configuration
                // items are merged and then upper-cased on the next line.
                GlobalQingBiao.gInfo.listQingBiaoInfo.Select(m => m.unencryptedMidExt).ToList().ForEach(li => listAllExt.AddRange(li.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList()));
                listAllExt = listAllExt.Select(p => p.ToUpper()).ToList();
            }
            catch (Exception)
            { }
            return listAllExt;
        }
        #endregion
    }

}
