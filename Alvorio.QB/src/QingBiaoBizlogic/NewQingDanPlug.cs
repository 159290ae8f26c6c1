/*
 * Runs a bid-list clearing pass and reports its progress on a form. The constructor stores the
 * progress controls, the form, the list file paths and the connection string, then builds and
 * initialises one QdHandle.QdFunctions object that every later step calls through. When
 * gPro.IsEcoCheck is set, StartQingBiao imports the tender, bid and optional control-price lists
 * via ImportZTb2DB, runs QingBiao on the tender and bid file paths, then builds results with
 * NewQingBiaoDataHelper over an SQLite DBOperateBase. After that it counts anonymous-bid errors
 * when gPro.IsTecCheck is set. Any failed economic step returns false before the bar reaches 100.
 */
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 更新清单功能
    /// </summary>
    public class NewQingDanPlug
    {
        /// <summary>
        /// 定义日志对象
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(NewQingDanPlug));
        /// <summary>
        /// Created once in the constructor and used by every import, check and evaluation step;
        /// QingDanPlugfun returns this same instance.
        /// </summary>
        protected readonly QdHandle.QdFunctions funs;
        /// <summary>
        /// Each of ImportZB, ImportTB and ImportKZJ overwrites this through its out argument, so it
        /// holds only the last import's message.
        /// </summary>
        private string checkMsg = "";
        /// <summary>
        /// Stored for ImportProgressBar and for the form switch at the end of StartQingBiao.
        /// </summary>
        private DSkinProgressBar _processBar;
        private DSkinLabel _processMsgLabel;
        private DSkinLabel _processPerLabel;
        private DSkinForm _showForm;
        private string _zbQDFile;
        private string _tbQDFile;
        private string _kzjQDFile;
        /// <summary>
        /// Used in two places: InitFunsDB passes it to funs, and StartQingBiao opens its SQLite
        /// DBOperateBase with it.
        /// </summary>
        private string _connString;
        private string _projectType;
        private DskinFormControlShow formControlShow = new DskinFormControlShow();


        /// <summary>
        /// 分析进度条
        /// bar 进度条
        /// msgLb 文字描述的提示语
        /// percentLb 百分比
        /// showForm 要关闭的窗口
        /// connString sqlite数据库
        /// areaCode 区域之码
        /// binPath 清单文件路径
        /// zbQDFile 招标清单
        /// tbQDFile 投标清单
        /// kzjQDFile 控制价清单
        /// projectType 项目类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewQingDanPlug(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, DSkinForm showForm,
            string connString, string areaCode, string binPath, string zbQDFile, string tbQDFile, string kzjQDFile,
            string projectType)
        {
            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;
            _showForm = showForm;
            _zbQDFile = zbQDFile;
            _tbQDFile = tbQDFile;
            _kzjQDFile = kzjQDFile;
            _connString = connString;
            _projectType = projectType;
            funs = new QdHandle.QdFunctions("", "newQingDan", "", binPath);
            // The empty test method is registered here as the log callback.
            funs.SetLogMode(true, test);
            // A failed Initial is only logged; the object is still built and later calls go to the
            // same funs.
            if (!funs.Initial())
            {
                Log.Write2LogFiles("-------------------------------QB(清单)全局初始对象失败！--------------------------------------");
            }
        }


        /// <summary>
        /// Its empty body discards whatever funs.SetLogMode passes to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void test(string guid, string str)
        {

        }


        /// <summary>
        /// 开始工作
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartQingBiao()
        {
            // Becomes true only when a control-price file exists and its import was attempted;
            // GetNewQBResult receives it.
            bool isHasKZZK = false;
            bool isImported = true;
            try
            {
                // Any exception in the economic-check block is logged and StartQingBiao returns
                // false, as do the explicit false returns below.
                if (GlobalQingBiao.gPro.IsEcoCheck)
                {
                    ImportProgressBar("省厅处理", 30, "");
                    isImported = ImportZB(_zbQDFile);
                    Log.Write2LogFiles("招标清单导入结束");
                    ImportProgressBar("导入投标清单", 40, "");
                    // ImportTB sits left of the && so it always runs; e.g. tender import false and
                    // bid import true gives false && ... = false, yet both lists are still
                    // imported.
                    isImported = ImportTB(_tbQDFile) && isImported;
                    Log.Write2LogFiles("投标清单导入结束");
                    isHasKZZK = false;
                    // An empty or missing control-price path skips this import without failing the
                    // run.
                    if (!string.IsNullOrEmpty(_kzjQDFile) && File.Exists(_kzjQDFile))
                    {
                        ImportProgressBar("计算评标基准", 50, "");
                        isImported = ImportKZJ(_kzjQDFile) && isImported;
                        isHasKZZK = true;
                        Log.Write2LogFiles("控制价清单导入结束");
                    }
                    // isImported is true only when every import attempted succeeded, so a
                    // failed tender import stops the run here.
                    if (!isImported)
                    {
                        return false;
                    }
                    ImportProgressBar("广西壮族自治区自治区交易平台文件一致性检查正在进行", 60, "");
                    // QingBiao works from the file paths again, separate from the database imports
                    // above.
                    if (!QingBiao(_zbQDFile, _tbQDFile))
                    {
                        return false;
                    }
                    // Always opened as SQLite, whatever provider type was given to InitFunsDB.
                    DBOperateBase dbOptBase = new DBOperateBase(_connString, Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace.ProviderType.SQLite);
                    if (!GetNewQBResult(dbOptBase, isHasKZZK))
                    {
                        return false;
                    }
                    if (!GetNewQBTBTZ(dbOptBase))
                    {
                        return false;
                    }
                }
            }
            catch (Exception err)
            {
                Log.Write2LogFiles("清标过程异常：" + err.Message + Environment.NewLine + err.StackTrace);
                return false;
            }

            // Reset before the technical check so that a skipped or throwing check leaves the
            // count at zero.
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 0;
            try
            {
                if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    AnBiaoHelper.GetAnBiaoErrCnt();
                }
            }
            catch (Exception err)
            {
                Log.Write2LogFiles("暗标检查异常：" + err.Message + Environment.NewLine + err.StackTrace);
            }

            // This is reached after the anonymous-bid check block throws, so the progress bar shows
            // 100% and the form is switched even when that step failed with an exception.
            ImportProgressBar("投标清单解析完成", 100, "");
            // Only the success path gets here; every explicit false return and the economic-block
            // catch leave the method earlier.
            formControlShow.SetFormShow(_showForm, 1);
            return true;
        }

        /// <summary>
        /// 获取功能清单对象
        /// </summary>
        public QdHandle.QdFunctions QingDanPlugfun
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return funs;
            }
        }

        /// <summary>
        /// 初始化数据库连接
        /// </summary>
        /// <param name="providerType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitFunsDB(DataBaseInterFace.DbProviderType providerType)
        {
            Log.Write2LogFiles("数据库类型，" + providerType);
            // The only place in this class that hands _connString to funs.
            funs.SetDbPara(_connString, providerType);
        }

        /// <summary>
        /// 判断是清单是招标清单还是投标清单
        /// </summary>
        /// <param name="tempPath">检查内容</param>
        /// <returns>返回送审msg</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> JudgeQBZJType(string tempPath, int ztblb)
        {
            // Returns CheckXsd's list unchanged, with ztblb passed straight through.
            return funs.CheckXsd(tempPath, ztblb);
        }

        /// <summary>
        /// 导入清单招标文件数据库
        /// </summary>
        /// <param name="tempZBPath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImportZB(string tempZBPath)
        {
            // Tender list: iszb is true, bdGuid is empty rather than the "Test" default, the
            // bidder guid and name stay null, isDelData is true and isImportDe is false.
            return ImportZTb2DB(true, tempZBPath, out checkMsg, "", null, null, true, false);
        }


        /// <summary>
        /// 导入清单投标文件数据库
        /// </summary>
        /// <param name="tempTBPath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImportTB(string tempTBPath)
        {
            // Same as ImportZB except iszb is false and the bidder guid and name are empty strings
            // rather than null.
            return ImportZTb2DB(false, tempTBPath, out checkMsg, "", "", "", true, false);
        }

        /// <summary>
        /// 导入控制价到清单文件
        /// </summary>
        /// <param name="tempKZJPath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImportKZJ(string tempKZJPath)
        {
            // Passes exactly the same arguments as ImportTB; only the path differs.
            return ImportZTb2DB(false, tempKZJPath, out checkMsg, "", "", "",true, false);
        }
        /// <summary>
        /// 清标过程
        /// </summary>
        /// <param name="tempZBPath">招标文件清单文件路径</param>
        /// <param name="tempTBPath">投标文件清单文件</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool QingBiao(string tempZBPath, string tempTBPath)
        {
            // Handed unchanged as the third argument of funs.QingBiao.
            decimal dec = 0.05M;

            // Each of the three steps returns false on failure, so Eval2Db runs only after both
            // the tender file import and the bid check succeed.
            if (!funs.ImportZbFile(tempZBPath))
            {
                return false;
            }
            logger.DebugFormat("招标清单导入 完成！");

            if (!funs.QingBiao(tempTBPath, "", dec))
            {
                return false;
            }
            logger.DebugFormat("清单检查 完成！");

            bool isEval = funs.Eval2Db("", "", "");
            if (!isEval)
            {
                return false;
            }
            logger.DebugFormat("清标结果入库 完成！");
            // isEval is always true at this point, because false returned above.
            return isEval;
        }

        /// <summary>
        /// 导入到数据库
        /// </summary>
        /// <param name="iszb">是否是招标清单</param>
        /// <param name="ztbpath">清单文件路径</param>
        /// <param name="checkMsg">返回错误信息</param>
        /// <param name="bdGuid">标段的guid</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImportZTb2DB(bool iszb, string ztbpath, out string checkMsg, string bdGuid = "Test", string tbdwguid = null,
            string tbdwname = null, bool isDelData = true, bool isImportDe = false)
        {
            // Cleared first so the out value is set before Import2Db, which takes it by ref and
            // may fill it.
            checkMsg = "";
            return funs.Import2Db(iszb, ztbpath, bdGuid, ref checkMsg, tbdwguid, tbdwname, isDelData, isImportDe);
        }

        /// <summary>
        /// 新的清标
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetNewQBResult(DBOperateBase _dbOptBase, bool isHasKzj)
        {
            try
            {
                QingBiaoCommonHelper.GetShowQBCheckPoint(GlobalQingBiao.gPro.AreaCode);
                // Results are built only when gSet.showDQCheckInfo holds at least one entry after
                // the area's check points are requested; otherwise false is returned, and
                // StartQingBiao then fails.
                if (GlobalQingBiao.gSet.showDQCheckInfo != null && GlobalQingBiao.gSet.showDQCheckInfo.Count >= 1)
                {
                    // Convert.ToBoolean on a bool returns the same value.
                    NewQingBiaoDataHelper.GetQingBiaoDate(_dbOptBase, System.Convert.ToBoolean(isHasKzj));
                    return true;
                }
                logger.DebugFormat("设置无清标结果");
                return false;
            }
            catch (Exception ex)
            {
                // The exception is logged at debug level only, and control falls through to the
                // false return.
                logger.DebugFormat("获取清标结果异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return false;
        }


        /// <summary>
        /// 投标相同检查
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetNewQBTBTZ(DBOperateBase _dbOptBase)
        {
            try
            {
                // Any exception from BiddingFeature becomes a false return, which makes
                // StartQingBiao return false.
                NewQingBiaoDataHelper.BiddingFeature(_dbOptBase);
                return true;
            }
            catch (Exception ex)
            {
                logger.DebugFormat("投标相同检查异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return false;
        }


        /// <summary>
        /// 导入进度
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="percent"></param>
        /// <param name="stepUserTime"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // Forwards percent and stepName, together with the three stored controls, to
            // formControlShow.SetProgressBar.
            formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, percent, stepName);
        }
    }
}
