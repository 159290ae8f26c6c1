/*
 * Runs a bill-clearing job against a SQLite database. The constructor loads a per-area plugin
 * assembly, registers a rounding SQL function and opens one shared connection. StartQingBiao or
 * StartQingBiaoHuiZongBiao then import the tender, bid and optional control-price bills through
 * the plugin's ServiceCenter type, run the checks through QingBiaoHelper, and load the results
 * into the GlobalQingBiao state. Each import returns a two-item list whose first item is "SUCCESS"
 * or "ERROR" and whose second is the message; the start methods show that message in a dialog and
 * stop at the first error. Progress from the plugin and the checker is routed into the supplied
 * progress bar and labels.
 */
using log4net;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using DSkin.Controls;
using System.Reflection;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Windows.Forms;
using Alvorio.CommonUI.Forms;
using DSkin.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.XSDHelper.Bizlogic;
using System.IO;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.PingBiao.QingBiao;
using Alvorio.XSDHelper;
using System.Xml;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public class OldQingDanPlug
    {
        /// <summary>
        /// Named log4net logger used by the result-loading methods; the import and start methods
        /// write through Log.Write2LogFiles instead.
        /// </summary>
        private static ILog logger = LogManager.GetLogger("QBQueryLog");
        /// <summary>
        /// Makes the temporary copies that each import reads, so the plugin receives a stream of a
        /// copy rather than the selected file itself.
        /// </summary>
        private TempFileOperate tfo = new TempFileOperate();
        /// <summary>
        /// Plugin assembly loaded from _fileWrite. Every import resolves ServiceCenter from it,
        /// GetOldQBTBTZ resolves its helper type from it, and the constructor also hands it to
        /// QingBiaoFactory.QDassembly.
        /// </summary>
        private Assembly _assWrite;
        private string _fileWrite;
        private string _areaCode;
        private string _projectType;
        /// <summary>
        /// Database and connection created and opened in the constructor and passed to every plugin
        /// call; DoQingBiao closes the connection once its checks succeed.
        /// </summary>
        Microsoft.Practices.EnterpriseLibrary.Data.Database db;
        DbConnection conn;
        //进度条
        private DSkinProgressBar _processBar;
        private DSkinLabel _processMsgLabel;
        private DSkinLabel _processPerLabel;
        private DSkinForm _showForm;

        /// <summary>
        /// Bill paths read by the import methods; the summary-table run overwrites _zbQDFile and
        /// _tbQDFile for each key, so the imports always read the pair that was set last.
        /// </summary>
        private string _zbQDFile;
        private string _tbQDFile;
        private string _kzjQDFile;
        private string _dbPath;
        /// <summary>
        /// 预览清单XSD验证路径
        /// </summary>
        private string _xsdCheckPath;

        /// <summary>
        /// XSD validation switches, all three set from isJY; StartQingBiao can turn off only the
        /// tender one.
        /// </summary>
        private bool _isZBNeedXsd;
        private bool _isTBNeedXsd;
        private bool _isKZJNeedXsd;
        private string _dllAreaCode;//行政区划代码的标识，用于加载相应的DLL
        /// <summary>
        /// Batch importer built once with the constructor's tender and bid paths; later
        /// reassignments of _zbQDFile and _tbQDFile do not reach it.
        /// </summary>
        MultiQDImport mQDImport;
        FormControlShow formControlShow = new FormControlShow();

        /// <summary>
        /// Used by ImportTB to decide whether a Selteria bid file holds several bills; ImportZB
        /// creates its own instance instead.
        /// </summary>
        SplitZTBFileUtil splitZTB = new SplitZTBFileUtil();
        /// <param name="bar">进度条</param>
        /// <param name="msgLb">进度条标签</param>
        /// <param name="showForm">次窗体</param>
        /// <param name="dbPath">数据库路径</param>
        /// <param name="areaCode">项目地区代码</param>
        /// <param name="zbQDFile">招标清单文件路径</param>
        /// <param name="tbQDFile">投标清单文件路径</param>
        /// <param name="kzjQDFile">最高控制价文件路径</param>
        public OldQingDanPlug(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, DSkinForm showForm,
            string dbPath, string areaCode, string zbQDFile, string tbQDFile, string kzjQDFile, string projectType,
            string xsdCheckPath, bool isJY = true)
        {
            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;
            _showForm = showForm;
            _zbQDFile = zbQDFile;
            _tbQDFile = tbQDFile;
            _kzjQDFile = kzjQDFile;
            _dbPath = dbPath;
            _xsdCheckPath = xsdCheckPath;

            _isZBNeedXsd = isJY;
            _isTBNeedXsd = isJY;
            _isKZJNeedXsd = isJY;
            _areaCode = areaCode;

            // A non-empty DllAreaCode in the global project settings overrides the areaCode
            // argument, but only for choosing the plugin folder; _areaCode keeps the argument, and
            // that is what the imports and checks receive.
            _dllAreaCode = string.IsNullOrEmpty(GlobalQingBiao.gPro.DllAreaCode) ? areaCode : GlobalQingBiao.gPro.DllAreaCode;
            _projectType = projectType;
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // The plugin path is the application base directory plus the chosen area folder and a
            // fixed subpath. A missing file is logged and thrown before any database work starts,
            // so no connection is opened for a misconfigured area.
            _fileWrite = path + _dllAreaCode + "\\清标配置\\清标发改委合一\\清标功能\\Alvorio.QB.QingBiaoPlug.dll";
            if (!File.Exists(_fileWrite))
            {
                Log.Write2LogFiles("文件【" + _dllAreaCode + "\\清标配置\\清标发改委合一\\清标功能\\Alvorio.QB.QingBiaoPlug.dll】不存在！");
                throw (new Exception("程序配置出现问题，文件【" + _dllAreaCode + "\\清标配置\\清标发改委合一\\清标功能\\Alvorio.QB.QingBiaoPlug.dll】不存在！"));
            }
            //加载sqlite扩展函数
            SQLiteFunction.RegisterFunction(typeof(Round));
            // The round(x, n) function is registered on the line above, before this connection is
            // opened, so SQL run over it can call that function. This single connection is reused
            // by all later imports and checks.
            db = DatabaseFactory.CreateDatabase("Data Source=" + _dbPath, "System.Data.SQLite");
            conn = db.CreateConnection();
            conn.Open();
            // Assembly.LoadFile loads by full path; the same Assembly object backs the reflection
            // calls in the imports and is shared with QingBiaoFactory.
            _assWrite = Assembly.LoadFile(_fileWrite);
            QingBiaoFactory.QDassembly = _assWrite;
            // The batch importer receives the same db and conn, so batch and single imports write
            // into one database.
            mQDImport = new MultiQDImport(zbQDFile, tbQDFile, db, conn, _fileWrite, areaCode, xsdCheckPath, bar, msgLb, percentLb);
        }
        /// <summary>
        /// 开始清标
        /// </summary>
        /// <returns></returns>
        public bool StartQingBiao()
        {
            try
            {
                // When IsEcoCheck is false, the whole import and check block is skipped and the
                // method still reaches the error-count reset, sets progress to 100 and returns
                // true.
                if (GlobalQingBiao.gPro.IsEcoCheck)
                {
                    // IsYSQD is cleared first so a value left from an earlier run does not
                    // survive; it is set again below only when the bid file qualifies.
                    GlobalQingBiao.gPro.IsYSQD = false;
                    List<string> importResult;
                    // Both versions are read with the same settings. Any difference between them
                    // ends the run before anything is imported: the mismatch dialog is shown and
                    // false is returned.
                    string Xsdzb = new XSDCommonHelper(_zbQDFile, _areaCode, GlobalQingBiao.gPro.CityCode, "清标", "招标清单", "", false).RequireQDVersion();
                    string Xsdterr = new XSDCommonHelper(_tbQDFile, _areaCode, GlobalQingBiao.gPro.CityCode, "清标", "投标清单", "", false).RequireQDVersion();
                    if (Xsdzb != Xsdterr)
                    {
                        MessageForm form = new MessageForm("招标清单与投标清单的版本不一致，请重新选择文件！", 2);
                        form.ShowDialog();
                        return false;
                    }
                    // Tender XSD validation stays on only when JudgeQD accepts the tender file and
                    // its version is "预算清单"; any other case clears _isZBNeedXsd, which ImportZB
                    // reads. The two versions are equal by this point, so the same version test
                    // also governs the bid branch below.
                    if (!XSDCheckHelper.JudgeQD(_zbQDFile) || Xsdzb != "预算清单")
                    {
                        _isZBNeedXsd = false;
                    }
                    if (XSDCheckHelper.JudgeQD(_tbQDFile) && Xsdterr == "预算清单")
                    {
                        // The XSD comparison message is only stored in the global state and
                        // logged; a non-empty message does not stop the run.
                        GlobalQingBiao.gPro.IsYSQD = true;
                        //预览清单版本检查
                        string XsdMsg = XSDCheckHelper.XsdCheck(_zbQDFile, _tbQDFile, _areaCode);
                        if (!string.IsNullOrEmpty(XsdMsg))
                        {
                            GlobalQingBiao.gPro.XsdMsg = XsdMsg;
                            Log.Write2LogFiles("预览清单版本检查：" + XsdMsg);
                        }
                    }

                    // Order matters: tender, then bid, then control price, each loaded into the
                    // shared database. The first "ERROR" item has its message shown, and the
                    // method returns false.
                    importResult = ImportZB();
                    if (importResult[0] == "ERROR")
                    {
                        MessageForm form = new MessageForm(importResult[1], 2);
                        form.ShowDialog();
                        return false;
                    }
                    Log.Write2LogFiles("结束导入招标清单");

                    importResult = ImportTB();
                    if (importResult[0] == "ERROR")
                    {
                        MessageForm form = new MessageForm(importResult[1], 2);
                        form.ShowDialog();
                        return false;
                    }
                    Log.Write2LogFiles("结束导入投标清单");

                    // IsKzj is reset before the optional import and set to true only after that
                    // import succeeds. The control-price import runs only when the path is
                    // non-empty and the file exists, so leaving it blank is not an error.
                    GlobalQingBiao.gPro.IsKzj = false;
                    if (!string.IsNullOrEmpty(_kzjQDFile) && File.Exists(_kzjQDFile))
                    {
                        importResult = ImportKZJ();
                        if (importResult[0] == "ERROR")
                        {
                            MessageForm form = new MessageForm(importResult[1], 2);
                            form.ShowDialog();
                            return false;
                        }
                        Log.Write2LogFiles("结束导入控制价清单");
                        GlobalQingBiao.gPro.IsKzj = true;
                    }

                    // Results are read only after the checks succeed. Both result loaders must
                    // return true; otherwise the same "not finished" dialog is shown as for a
                    // failed check.
                    if (DoQingBiao())
                    {
                        bool resultbool = GetOldQBQBResult(db, GlobalQingBiao.gPro.IsKzj);
                        bool tztzbool = GetOldQBTBTZ(db, _tbQDFile);

                        if (!resultbool || !tztzbool)
                        {
                            MessageForm form = new MessageForm("清标未完成！", 2);
                            form.ShowDialog();
                            return false;
                        }
                    }
                    else
                    {
                        MessageForm form = new MessageForm("清标未完成！", 2);
                        form.ShowDialog();
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere above is logged and the run is reported as failed.
                Log.Write2LogFiles("清标异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
            // Reached after a successful run or when IsEcoCheck is off. The error count is reset
            // and, if IsTecCheck is set, recomputed; failures there are only logged, so they never
            // turn the result into false.
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 0;
            try
            {
                if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    AnBiaoHelper.GetAnBiaoErrCnt();
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("涉案统计异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            // Only the success path fills the bar to 100 and switches the form; the early false
            // returns leave the form as it was.
            ImportProgressBar("结束清标", 100, "");
            formControlShow.SetFormShow(_showForm, 1);
            return true;
        }
        /// <summary>
        /// 开始清标
        /// </summary>
        /// <returns></returns>
        public bool StartQingBiaoHuiZongBiao(Dictionary<string, string> dicHZZB, Dictionary<string, string> dicHZTB)
        {

            //清标需要的文件路径
            try
            {
                // Default project type for keys the switch below does not match. The field is not
                // reset inside the loop, so a type set for one key carries over to later keys that
                // fall through to the default branch.
                _projectType = "工程量清单";
                string lastTbQDFile = "";
                // Every key except "kzj" names a bill kind, and each needs a matching key in
                // dicHZTB; otherwise the lookup throws and the catch below returns false.
                foreach (string key in dicHZZB.Keys)
                {
                    if (key == "kzj")
                    {
                        continue;
                    }
                    _zbQDFile = dicHZZB[key];
                    _tbQDFile = dicHZTB[key];


                    // Pairs with an empty or missing file are skipped silently, so the loop can
                    // finish without importing anything.
                    if (!string.IsNullOrEmpty(_zbQDFile) && !string.IsNullOrEmpty(_tbQDFile))
                    {
                        if (File.Exists(_zbQDFile) && File.Exists(_tbQDFile))
                        {

                            switch (key)
                            {
                                case "zbj":
                                    _projectType = "计价清单";
                                    break;
                                case "jdj":
                                    _projectType = "进度款计量清单";
                                    break;
                                case "bgj":
                                    _projectType = "变更单价清单";
                                    break;
                                default:
                                    break;
                            }
                            // Each pair goes through the same ImportZB and ImportTB as the single
                            // run, reading the fields just set, so all pairs load into the one
                            // shared database.
                            List<string> importResult = ImportZB();

                            if (importResult[0] == "ERROR")
                            {
                                MessageForm form = new MessageForm(importResult[1], 2);
                                form.ShowDialog();
                                return false;
                            }

                            Log.Write2LogFiles("结束导入招标清单");


                            // Remembers the bid file of the last imported pair; only that file is
                            // read by GetOldQBTBTZ after the loop.
                            lastTbQDFile = _tbQDFile;

                            importResult = ImportTB();

                            if (importResult[0] == "ERROR")
                            {
                                MessageForm form = new MessageForm(importResult[1], 2);
                                form.ShowDialog();
                                return false;
                            }

                            Log.Write2LogFiles("结束导入投标清单");



                            // The single _kzjQDFile is imported again for every pair when it
                            // exists, and IsKzj ends up reflecting the last pair's import.
                            GlobalQingBiao.gPro.IsKzj = false;


                            if (!string.IsNullOrEmpty(_kzjQDFile) && File.Exists(_kzjQDFile))
                            {
                                importResult = ImportKZJ();
                                if (importResult[0] == "ERROR")
                                {
                                    MessageForm form = new MessageForm(importResult[1], 2);
                                    form.ShowDialog();
                                    return false;
                                }

                                Log.Write2LogFiles("结束导入控制价清单");
                                GlobalQingBiao.gPro.IsKzj = true;
                            }
                        }
                    }
                }

                // Before the checks, one row marking a summary-table run is written to the
                // clearqingdan table through OldQingBiaoDataHelper. The row holds Qdlx "jjqd",
                // Hzlx "hzzb" and the current local time as yyyy-MM-dd HH:mm:ss.
                DataTable dt = new DataTable();
                dt.Columns.Add("Qdlx");
                dt.Columns.Add("Hzlx");
                dt.Columns.Add("CreateDate");
                DataRow dr = dt.NewRow();
                dr["Qdlx"] = "jjqd";
                dr["Hzlx"] = "hzzb";
                dr["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                dt.Rows.Add(dr);
                OldQingBiaoDataHelper.DataTableToDB(dt, _dbPath, "clearqingdan");


                // If no pair was imported, the checks still run, and GetOldQBTBTZ gets an empty
                // path, which skips reading and leaves the reminder list empty.
                if (DoQingBiao())
                {
                    bool resultbool = GetOldQBQBResult(db, GlobalQingBiao.gPro.IsKzj);
                    bool tztzbool = GetOldQBTBTZ(db, lastTbQDFile);

                    if (!resultbool || !tztzbool)
                    {
                        MessageForm form = new MessageForm("清标未完成！", 2);
                        form.ShowDialog();
                        return false;
                    }
                }
                else
                {
                    MessageForm form = new MessageForm("清标未完成！", 2);
                    form.ShowDialog();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("汇总表清标异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 0;
            try
            {
                if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    AnBiaoHelper.GetAnBiaoErrCnt();
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("汇总表清标 涉案统计 异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            ImportProgressBar("结束清标", 100, "");

            //关闭清标进度窗体，显示主窗体
            formControlShow.SetFormShow(_showForm, 1);
            return true;
        }
        /// <summary>
        /// 导入招标清单
        /// </summary>
        /// <returns></returns>
        public List<string> ImportZB()
        {
            try
            {

                // The tender bill file is resolved from _zbQDFile first, but only its lower-cased
                // extension is used here; the validation and copying below work on _zbQDFile
                // itself.
                string qdFile = new SplitZTBFileUtil().GetZBQDFile(_zbQDFile);
                string fileType = Path.GetExtension(qdFile).ToLower();
                // For the Selteria area, a .zip tender bill goes through the batch importer.
                if (_areaCode == "selteriaXiangmuqingbiao" && fileType == ".zip")
                {
                    // The batch result is a dictionary whose "IsSuccess" value is parsed as a
                    // Boolean and whose "ResultMessage" value becomes the error text.
                    Dictionary<string, string> dic = mQDImport.MultiZBQDImport();
                    if (!Convert.ToBoolean(dic["IsSuccess"]))
                    {
                        Log.Write2LogFiles("批量导入检测控制价清单报错，报错信息：" + dic["ResultMessage"]);
                        return new List<string>() { "ERROR", dic["ResultMessage"] };
                    }
                }
                else
                {
                    if (_isZBNeedXsd)
                    {
                        //执行招标清单XSD验证
                        Dictionary<string, string> backInfo = QingBiaoHelper.XSDHelper.ChecXSD(_projectType, _areaCode, _zbQDFile, "", "", _xsdCheckPath, false);
                        // ChecXSD returns a dictionary with "SUCCESS" and "MESSAGE". A failed
                        // check returns the checker's message as the error, while the log records
                        // a fixed text.
                        if (!Convert.ToBoolean(backInfo["SUCCESS"]))
                        {
                            Log.Write2LogFiles("招标清单XSD验证未通过，请重新选择符合标准的文件！");
                            return new List<string>() { "ERROR", backInfo["MESSAGE"] };
                        }
                    }
                    // The plugin reads from a temporary copy. If CopyFile does not produce an
                    // existing file, the import stops with an error instead of streaming a missing
                    // file.
                    string tempFile = tfo.CopyFile(_zbQDFile, "临时");

                    if (!File.Exists(tempFile))
                    {
                        Log.Write2LogFiles("获取招标文件出错");
                        return new List<string>() { "ERROR", "获取招标文件出错!" };
                    }

                    // ServiceCenter is looked up by full name in the plugin assembly and created
                    // through its parameterless constructor, so each import gets a new instance.
                    Type obType = _assWrite.GetType("Alvorio.QB.QingBiaoPlug.BackService.ServiceCenter");
                    //创建非静态方法的实例
                    var serviceCenter = Activator.CreateInstance(obType);

                    // AreaCode is assigned through dynamic only when the type declares that
                    // property, so plugins without it still load.
                    if (obType.GetProperty("AreaCode") != null)
                    {
                        dynamic d = serviceCenter;
                        d.AreaCode = _areaCode;
                    }

                    //获取事件的编译对象   
                    var e_progressBar = obType.GetEvent("ProgressBarHandler");
                    //创建委托  
                    MethodInfo mi_requestHandle = this.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Binds this object's protected QingBiaoProgressBar to the plugin's
                    // ProgressBarHandler event. CreateDelegate needs the event's delegate type to
                    // match that method's four parameters; otherwise it throws, and the catch
                    // reports an import error.
                    var del_requestHandle = Delegate.CreateDelegate(e_progressBar.EventHandlerType, this, mi_requestHandle);
                    //绑定事件   
                    e_progressBar.AddEventHandler(serviceCenter, del_requestHandle);

                    //调用方法
                    dynamic o = serviceCenter;
                    // ImportQingDan runs before ExecuteImportZB, both with the code "1" and the
                    // shared db and conn; the bill data goes in as a stream of the temporary copy.
                    // Any exception from these late-bound calls becomes an "ERROR" item in the
                    // catch below.
                    o.ImportQingDan("1", db, conn);
                    o.ExecuteImportZB("1", tfo.FileToStream(tempFile), db, conn, _projectType, "招标清单");
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("导入招标清单异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                // The returned message prefixes the exception text, while the log also records the
                // stack trace.
                return new List<string>() { "ERROR", "导入招标清单异常！！错误信息：" + ex.Message };
            }
            return new List<string>() { "SUCCESS", "" };
        }
        /// <summary>
        /// 导入投标清单
        /// </summary>
        /// <returns></returns>
        public List<string> ImportTB()
        {
            try
            {
                // Selteria bid files that hold several bills go through the batch importer. The
                // failure message shown here is generic, not the importer's own message.
                if (_areaCode == "selteriaXiangmuqingbiao" && splitZTB.JudgeNXTBMultiQD(_tbQDFile))
                {
                    Dictionary<string, string> dic = mQDImport.MultiTBQDImport();
                    if (!Convert.ToBoolean(dic["IsSuccess"]))
                    {
                        Log.Write2LogFiles("批量检测投标清单报错，报错信息：" + dic["ResultMessage"]);
                        return new List<string>() { "ERROR", "批量导入投标清单失败！" };
                    }
                }
                else
                {
                    // ChecXSD gets the bid path as its fourth argument and true as its last flag,
                    // whereas the tender and control-price checks pass false.
                    if (_isTBNeedXsd)
                    {
                        //执行投标清单XSD验证
                        Dictionary<string, string> backInfo = QingBiaoHelper.XSDHelper.ChecXSD(_projectType, _areaCode, "", _tbQDFile, "", _xsdCheckPath, true);
                        if (!Convert.ToBoolean(backInfo["SUCCESS"]))
                        {
                            Log.Write2LogFiles("投标清单XSD验证未通过，请重新选择符合标准的文件！");
                            return new List<string>() { "ERROR", backInfo["MESSAGE"] };
                        }
                    }
                    string tempFile = tfo.CopyFile(_tbQDFile, "临时");

                    if (!File.Exists(tempFile))
                    {
                        Log.Write2LogFiles("获取投标文件出错");
                        return new List<string>() { "ERROR", "获取投标文件出错!" };
                    }

                    Type obType = _assWrite.GetType("Alvorio.QB.QingBiaoPlug.BackService.ServiceCenter");

                    //创建非静态方法的实例
                    var serviceCenter = Activator.CreateInstance(obType);

                    if (obType.GetProperty("AreaCode") != null)
                    {
                        dynamic d = serviceCenter;
                        d.AreaCode = _areaCode;
                    }

                    //获取事件的编译对象   
                    var e_progressBar = obType.GetEvent("ProgressBarHandler");
                    //创建委托  
                    MethodInfo mi_requestHandle = this.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);
                    var del_requestHandle = Delegate.CreateDelegate(e_progressBar.EventHandlerType, this, mi_requestHandle);
                    //绑定事件   
                    e_progressBar.AddEventHandler(serviceCenter, del_requestHandle);
                    dynamic o = serviceCenter;
                    // Same sequence as the tender import, with the code "2": ImportQingDan first,
                    // then ExecuteImportTB with a stream of the temporary copy.
                    o.ImportQingDan("2", "投标", db, conn);
                    o.ExecuteImportTB("2", "投标文件", "新的清标方案", tfo.FileToStream(tempFile), db, conn, _projectType, "投标文件");
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("导入投标清单异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return new List<string>() { "ERROR", "导入投标清单失败！！错误信息：" + ex.Message };
            }
            return new List<string>() { "SUCCESS", "" };
        }

        /// <summary>
        /// 导入控制价清单
        /// </summary>
        /// <returns></returns>
        public List<string> ImportKZJ()
        {

            try
            {

                // Control-price bills have no batch branch and no area test; only the XSD flag
                // decides whether validation runs.
                if (_isKZJNeedXsd)
                {
                    //执行控制价XSD验证
                    Dictionary<string, string> backInfo = QingBiaoHelper.XSDHelper.ChecXSD(_projectType, _areaCode, "", "", _kzjQDFile, _xsdCheckPath, false);
                    if (!Convert.ToBoolean(backInfo["SUCCESS"]))
                    {
                        Log.Write2LogFiles("控制价清单XSD验证未通过，请重新选择符合标准的文件！");
                        return new List<string>() { "ERROR", backInfo["MESSAGE"] };
                    }
                }

                string tempFile = tfo.CopyFile(_kzjQDFile, "临时");

                if (!File.Exists(tempFile))
                {
                    Log.Write2LogFiles("获取控制价文件出错");
                    return new List<string>() { "ERROR", "获取控制价文件出错!" };
                }

                Type obType = _assWrite.GetType("Alvorio.QB.QingBiaoPlug.BackService.ServiceCenter");

                //创建非静态方法的实例
                var serviceCenter = Activator.CreateInstance(obType);
                if (obType.GetProperty("AreaCode") != null)
                {
                    dynamic d = serviceCenter;
                    d.AreaCode = _areaCode;
                }

                //获取事件的编译对象   
                var e_progressBar = obType.GetEvent("ProgressBarHandler");
                //创建委托  
                MethodInfo mi_requestHandle = this.GetType().GetMethod("QingBiaoProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);
                var del_requestHandle = Delegate.CreateDelegate(e_progressBar.EventHandlerType, this, mi_requestHandle);
                //绑定事件   
                e_progressBar.AddEventHandler(serviceCenter, del_requestHandle);
                dynamic o = serviceCenter;
                // Unlike the tender and bid imports, no ImportQingDan call comes before
                // ExecuteImportKZJ; the code "3" is passed directly.
                o.ExecuteImportKZJ("3", "控制价文件", "新的清标方案", tfo.FileToStream(tempFile), db, conn, _projectType, "控制价文件");
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("导入控制价清单异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return new List<string>() { "ERROR", "导入控制价文件失败！！错误信息：" + ex.Message };
            }
            return new List<string>() { "SUCCESS", "" };
        }
        /// <summary>
        /// 执行清标
        /// </summary>
        /// <returns></returns>
        public bool DoQingBiao()
        {
            try
            {
                // The checker is built from the same plugin path as the imports and reports its
                // progress through QingBiaoProgressBar.
                Alvorio.PingBiao.QingBiao.QingBiaoHelper qingbiaoHelper = new Alvorio.PingBiao.QingBiao.QingBiaoHelper(_fileWrite);
                qingbiaoHelper.processEvent += new Alvorio.PingBiao.QingBiao.QingBiaoHelper.ProcessHandle(QingBiaoProgressBar);
                //旧清标调用需要的参数
                qingbiaoHelper.QingBiaoReset("清标", db, conn, _areaCode, _projectType);

                qingbiaoHelper.CheckItem("项目总体信息对比", "分值总和检测", "1", db, conn, _areaCode, _projectType);

                // The shared connection is closed only after both calls succeed; the start methods
                // then read results through db.
                conn.Close();
                return true;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
        //清标进度条赋值
        protected void QingBiaoProgressBar(string stepName, string dWName, string dWGCName, int process)
        {
            // A non-empty unit project name is placed on its own line above the step, so step "A"
            // with name "B" becomes "B\nA". The suppression test runs on the combined text, so the
            // marker "不显示进度" in either part hides the update.
            if (dWGCName != null && dWGCName != "")
            {
                stepName = dWGCName + '\n' + stepName;
            }
            if (stepName.Contains("不显示进度"))
            {
                return;
            }
            formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, process, stepName);
        }
        //缓存进度条赋值
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // Writes the step and percent straight to the bar and labels, with none of the marker
            // filtering that QingBiaoProgressBar applies.
            formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, percent, stepName);
        }
        /// <summary>
        /// 获取旧清标清标结果
        /// </summary>
        /// <param name="db">数据库对象</param>
        /// <param name="isHasKzj">是否有控制价清单</param>
        /// <returns></returns>
        public bool GetOldQBQBResult(Microsoft.Practices.EnterpriseLibrary.Data.Database db, bool isHasKzj)
        {
            bool isSuccess = false;
            try
            {
                //设置需要显示的点位
                QingBiaoCommonHelper.GetShowQBCheckPoint(_areaCode);

                // Loading happens only when GetShowQBCheckPoint leaves at least one entry in
                // showDQCheckInfo. A null or empty set skips all loading and returns false, which
                // makes the start methods report an unfinished run.
                if (GlobalQingBiao.gSet.showDQCheckInfo != null && (GlobalQingBiao.gSet.showDQCheckInfo).Count >= 1)
                {
                    OldQingBiaoDataHelper.GetQingBiaoDate(db, _areaCode);
                    // IsKzj is cleared here and set again only after the control-price data loads.
                    // Callers pass the global IsKzj itself as isHasKzj, so the flag stays true
                    // only if those loaders succeed.
                    GlobalQingBiao.gPro.IsKzj = false;
                    if (isHasKzj)
                    {
                        // The four control-price lists are replaced with empty ones before
                        // loading, so data from an earlier run is not mixed in. The extra
                        // unit-price load runs only for the hubeiAnlu area code.
                        GlobalQingBiao.gDate.listKzjBj_TbZj = new List<string>();
                        GlobalQingBiao.gDate.listKzjBj_CsfHj = new List<string>();
                        GlobalQingBiao.gDate.listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
                        GlobalQingBiao.gDate.listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
                        OldQingBiaoDataHelper.GetQingBiaoTbZj(db, _areaCode);
                        OldQingBiaoDataHelper.GetQingBiaoCsfHj(db, conn, _areaCode);
                        OldQingBiaoDataHelper.GetQingBiaoZongHeUnitPrice(db);
                        if (GlobalQingBiao.gPro.AreaCode == "hubeiAnlu")
                        {
                            OldQingBiaoDataHelper.GetQingBiaoCSZongHeUnitPrice(db);
                        }
                        GlobalQingBiao.gPro.IsKzj = true;
                    }
                    isSuccess = true;
                }
                else
                {
                    logger.DebugFormat("非烟台地区但是控制价库中不存在单位工程检测信息，则不执行控制价取数方法");
                    isSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception while loading is logged through the named logger and yields false
                // instead of propagating.
                logger.DebugFormat("旧清标取数据异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                isSuccess = false;
            }
            return isSuccess;
        }
        /// <summary>
        /// 获取旧清标的 投标文件里提醒工程量清单去 （按需求添加本项）
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public bool GetOldQBTBTZ(Microsoft.Practices.EnterpriseLibrary.Data.Database db, string tbQDFile)
        {
            // The inner catch absorbs every failure while reading, so the method returns true even
            // when nothing was read. False comes only from the outer catch, for example when the
            // reset inside the inner catch itself throws.
            try
            {
                try
                {
                    // A fresh record and an empty list are created on every call, so reminders
                    // from an earlier bid file never remain. A missing bid file leaves them empty
                    // and still returns true.
                    GlobalQingBiao.gDate.gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>();

                    if (File.Exists(tbQDFile))
                    {
                        try
                        {
                            logger.DebugFormat("读取投标清单中提醒项开始");

                            // The five text fields start empty, so any getter that fails below
                            // leaves its field as an empty string.
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                            GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";

                            // The helper type is resolved by name from the plugin assembly and
                            // used late-bound. Each getter is wrapped in its own try so one
                            // failure does not stop the others, and each is called twice: once for
                            // the empty test and once for the stored value.
                            dynamic assTbtz = Activator.CreateInstance(_assWrite.GetType("Alvorio.ZiYang.Util.InfoGainHelper"));
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = string.IsNullOrEmpty(assTbtz.GetHardDiskSerialNumber(tbQDFile)) ? "" : assTbtz.GetHardDiskSerialNumber(tbQDFile);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = string.IsNullOrEmpty(assTbtz.GetCpuId(tbQDFile)) ? "" : assTbtz.GetCpuId(tbQDFile);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = string.IsNullOrEmpty(assTbtz.GetComputerName(tbQDFile)) ? "" : assTbtz.GetComputerName(tbQDFile);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                // This getter's result goes through Convert.ToString, so a
                                // non-string return value is stored as its text form.
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = string.IsNullOrEmpty(Convert.ToString(assTbtz.GetMacAddress(tbQDFile))) ? "" : Convert.ToString(assTbtz.GetMacAddress(tbQDFile));
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = string.IsNullOrEmpty(assTbtz.GetHzsqmph(tbQDFile)) ? "" : assTbtz.GetHzsqmph(tbQDFile);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        catch (Exception er)
                        {
                            logger.DebugFormat("获取绑定信息异常：" + er.Message + Environment.NewLine + er.StackTrace);
                        }

                        //投标提醒项
                        DataTable dTable = null;
                        // First source of reminder rows: the SQL configured under the name
                        // "targetqdzbdl", run against db. A missing configuration is logged and
                        // falls through to the other sources.
                        Alvorio.QB.QingBiaoModel.QingBiao_Sql_TBTZ tztzSql = OldQingBiaoDataHelper.GetTbtzSqlInfo("targetqdzbdl");
                        if (tztzSql == null)
                        {
                            logger.DebugFormat("获取投标提醒项的配置信息失败");
                        }
                        else
                        {
                            dTable = OldQingBiaoDataHelper.GetDataTable(db, tztzSql.Sql);
                        }

                        if (dTable != null && dTable.Rows.Count > 0)
                        {
                            for (int i = 0; i <= dTable.Rows.Count - 1; i++)
                            {

                                QingBiao_Data_TbTz_QingDanMessage mInfo = new QingBiao_Data_TbTz_QingDanMessage();
                                // Xh is the row's position plus one, counted before filtering, so
                                // kept rows can skip numbers; if only rows 0 and 2 qualify, they
                                // get 1 and 3. Column 4 supplies the machine value unless it is
                                // empty, in which case column 3 does.
                                mInfo.Xh = (i + 1);
                                mInfo.DwgcNo = dTable.Rows[i][0].ToString();
                                mInfo.Dwgc = dTable.Rows[i][1].ToString();
                                mInfo.Qdjmssh = dTable.Rows[i][2].ToString().Trim();
                                mInfo.MachineMac = string.IsNullOrEmpty(Convert.ToString(dTable.Rows[i][4])) ? dTable.Rows[i][3].ToString().Trim() : dTable.Rows[i][4].ToString().Trim();

                                // A row is kept when either the lock value or the machine value is
                                // non-empty.
                                if (!string.IsNullOrEmpty(mInfo.Qdjmssh) || !string.IsNullOrEmpty(mInfo.MachineMac))
                                {
                                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(mInfo);
                                }
                            }

                        }
                        else if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) && GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("<投标提醒单位工程>") && GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("</投标提醒单位工程>"))
                        {
                            // Second source, used only when the query gave no rows and qdLock
                            // contains both the opening and the closing 投标提醒单位工程 tag. The value is
                            // parsed as XML, and its entries are numbered from 1.
                            int i = 1;
                            //定义一个XMLDocument  
                            XmlDocument xmlDoc = new XmlDocument();
                            // With XmlResolver set to null, loading does not resolve external
                            // entities or DTDs.
                            xmlDoc.XmlResolver = null;
                            //加载XML文档  
                            xmlDoc.LoadXml(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock);

                            // SelectNodes with this relative name on the document matches the root
                            // element only when the root has that name.
                            // GetElementsByTagName(...)[0] is null when a child tag is missing, so
                            // the access throws, and the inner catch ends reading with the list as
                            // filled so far.
                            foreach (XmlElement element1 in xmlDoc.SelectNodes("投标提醒单位工程"))
                            {
                                Alvorio.QB.QingBiaoModel.QingBiao_Data_TbTz_QingDanMessage mInfor = new Alvorio.QB.QingBiaoModel.QingBiao_Data_TbTz_QingDanMessage();

                                mInfor.Xh = i;
                                //单位工程名称
                                mInfor.Dwgc = element1.GetElementsByTagName("单位工程名称")[0].InnerText;
                                mInfor.Qdjmssh = element1.GetElementsByTagName("加密锁号")[0].InnerText;
                                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(mInfor);
                                i++;
                            }

                            // When qdMackey holds XML, each 投标绑定信息 element's 绑定信息 text is copied
                            // to every list entry whose Dwgc equals that element's 单位编号 text. The
                            // literal "null" is treated as absent.
                            if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey) && GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey != "null")
                            {
                                //定义一个XMLDocument  
                                XmlDocument xmlDoc1 = new XmlDocument();
                                xmlDoc1.XmlResolver = null;
                                //加载XML文档  
                                xmlDoc1.LoadXml(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey);
                                foreach (XmlElement element2 in xmlDoc1.SelectNodes("投标绑定信息"))
                                {
                                    string bh = element2.GetElementsByTagName("单位编号")[0].InnerText;
                                    string mkey = element2.GetElementsByTagName("绑定信息")[0].InnerText;
                                    foreach (Alvorio.QB.QingBiaoModel.QingBiao_Data_TbTz_QingDanMessage mInfo in GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage)
                                    {
                                        if (mInfo.Dwgc == bh)
                                        {
                                            mInfo.MachineMac = mkey;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Last source: a single entry named "项目名称", built straight from
                            // qdMackey and qdLock, where an empty value or one containing "null"
                            // counts as blank. The entry is added only when both values are
                            // non-blank.
                            Alvorio.QB.QingBiaoModel.QingBiao_Data_TbTz_QingDanMessage mInfo = new QingBiao_Data_TbTz_QingDanMessage();
                            mInfo.Xh = 1;
                            if (string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey) || GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey.Contains("null"))
                            {
                                mInfo.MachineMac = "";
                            }
                            else
                            {
                                mInfo.MachineMac = GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey;
                            }
                            if (string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) || GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock.Contains("null"))
                            {
                                mInfo.Qdjmssh = "";
                            }
                            else
                            {
                                mInfo.Qdjmssh = string.IsNullOrEmpty(GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock) ? "" : GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock;
                            }
                            mInfo.Dwgc = "项目名称";

                            if (mInfo.MachineMac != "" && mInfo.Qdjmssh != "")
                            {

                                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(mInfo);
                            }
                        }
                        logger.DebugFormat("读取投标清单中提醒项完成");
                    }
                }
                catch (Exception er)
                {
                    logger.DebugFormat("读取投标清单提醒项异常：" + er.Message + Environment.NewLine + er.StackTrace);
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.DebugFormat("获取投标清单提醒项信息异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            // Reached only after the outer catch has logged its exception.
            return false;
        }

        /// <summary>
        /// sqlite四舍五入扩展函数
        /// </summary>
        [SQLiteFunction(Name = "round", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class Round : SQLiteFunction
        {
            /// <summary>
            /// Backs the two-argument SQL function round. A negative digit count returns the value
            /// unchanged.
            /// </summary>
            public override object Invoke(object[] args)
            {
                decimal value = Convert.ToDecimal(args[0]);
                int digits = Convert.ToInt32(args[1]);
                if (digits < 0)
                {
                    return value;
                }
                StringBuilder format = new StringBuilder();
                bool isNegative = false;
                // The format string has one zero per digit after "0.", so 2 digits give "0.00" and
                // 0 digits give "0".
                if (digits > 0)
                {
                    format.Append("0.");
                    for (int i = 1; i <= digits; i++)
                    {
                        format.Append("0");
                    }
                }
                else
                {
                    format.Append("0");
                }
                // Rounding works on the absolute value and the sign is restored afterwards. For
                // example, -2.346 with 2 digits becomes 2.346, formats to "2.35", parses back and
                // is returned as -2.35.
                if (value < decimal.Zero)
                {
                    isNegative = true;
                    value = -value;
                }
                // Formatting and parsing both use the current culture, so the decimal separator
                // round-trips, and the result comes back as a decimal.
                value = decimal.Parse(value.ToString(format.ToString()));
                if (isNegative)
                {
                    value = -value;
                }
                return value;
            }
        }
    }
}
