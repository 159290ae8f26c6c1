/*
 * Builds JSON requests from the global project settings and passes each one by method name to
 * ReflectionFunction with the class name "InvokeHelper". Those calls supply the check-point count,
 * the check-point lists, the per-document check results and a Word conversion. The self-check
 * starts at GetAnBiaoErrCnt, which calls GetTecDocFile. GetTecDocFile asks GetAnBiaoFilePath for
 * the document folder, and GetAnBiaoFilePath first calls isAnbiaoFormatFileExist. The file list
 * then goes to GetCheckListResult, and each failed check point is joined with stored error rows in
 * GlobalQingBiao.gDate. Every request reads GlobalQingBiao.gPro, so its area code, unit name and
 * paths must be set first.
 */
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// Holds no state of its own: every member is static, and each call reads shared settings from
    /// GlobalQingBiao.
    /// </summary>
    public class AnBiaoHelper
    {
        /// <summary>
        /// 校验点：文件名称、图片水印（校验点列表中的键）
        /// </summary>
        public const string 文件名称 = "文件名称";
        public const string 图片水印 = "图片水印";

        // 通用部分
        #region InvokeHelper方法

        /// <summary>
        /// 获取校验点数量
        /// </summary>
        /// <returns></returns>
        public static string GetCheckListCount()
        {
            // A new ReflectionFunction is made for each call, so nothing on the invoker carries
            // over between requests.
            ReflectionFunction Ref = new ReflectionFunction();

            // The same AreaCode fills both XiaQuCode and DQArea, and GetAnBiaoFormatPath runs for
            // each request, so building any request may rewrite gPro.AnBiaoFormatPath.
            string jsonMessage = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "GetCheckListCount",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            // Uses the string-returning invoke variant, so the count comes back as text and
            // callers must parse it themselves.
            return Ref.GetInvokeMethod("GetCheckListCount", "InvokeHelper", jsonMessage);
        }

        /// <summary>
        /// 获取校验点列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetCheckList()
        {
            ReflectionFunction Ref = new ReflectionFunction();

            string jsonMessage = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "GetCheckList",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            // Uses the _List variant, which returns the answer as a string-to-string dictionary.
            return Ref.GetInvokeMethod_List("GetCheckList", "InvokeHelper", jsonMessage);
        }

        /// <summary>
        /// 获取校验点权重列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetCheckListRequirement()
        {
            ReflectionFunction Ref = new ReflectionFunction();

            string jsonMessage = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "GetCheckListRequirement",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            // Same request shape as GetCheckList; only MethodName and the invoked name differ, and
            // these two must match each other.
            return Ref.GetInvokeMethod_List("GetCheckListRequirement", "InvokeHelper", jsonMessage);
        }

        /// <summary>
        /// 文档自检校验
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetCheckListResult(string[] anBiaoFilePath)
        {
            ReflectionFunction Ref = new ReflectionFunction();

            // Only this request sets filePath, so all document paths are checked together in one
            // call.
            string jsonMessage = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "GetCheckListResult",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                filePath = anBiaoFilePath,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            // GetAnBiaoErrCnt reads each value of this dictionary and treats "0" as a failed check
            // point.
            return Ref.GetInvokeMethod_List("GetCheckListResult", "InvokeHelper", jsonMessage);
        }

        /// <summary>
        /// word乱码转正常的
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string YHWordFormat(string file)
        {
            ReflectionFunction Ref = new ReflectionFunction();

            // Only this request sets the single file field.
            string jsonMessage = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "YHWordFormat",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                file = file,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            return Ref.GetInvokeMethod("YHWordFormat", "InvokeHelper", jsonMessage);
        }

        /// <summary>
        /// 暗标自检格式文件
        /// </summary>
        /// <returns></returns>
        public static string isAnbiaoFormatFileExist()
        {
            ReflectionFunction Ref = new ReflectionFunction();

            // GetAnBiaoFilePath treats any non-empty answer from this request as a failure and
            // stops the self-check.
            string jsonMessage = JsonConvert.SerializeObject(new AnBiaoJson()
            {
                MethodName = "isAnbiaoFormatFileExist",
                XiaQuCode = GlobalQingBiao.gPro.AreaCode,
                DQArea = GlobalQingBiao.gPro.AreaCode,
                DanWeiName = GlobalQingBiao.gPro.DWName,
                anbiaoFormatPath = GetAnBiaoFormatPath()
            });
            return Ref.GetInvokeMethod("isAnbiaoFormatFileExist", "InvokeHelper", jsonMessage);
        }
        #endregion

        #region 自检暗标

        /// <summary>
        /// 暗标文档自检规则文件路径
        /// </summary>
        /// <returns></returns>
        public static string GetAnBiaoFormatPath()
        {
            string anBiaoFormatPath = "";
            // Starts from the stored path, which is replaced only when the area-code test below
            // holds.
            anBiaoFormatPath = GlobalQingBiao.gPro.AnBiaoFormatPath;
            // Both sides of the test are the same comparison, so AreaCode alone decides the
            // branch.
            if (GlobalQingBiao.gPro.AreaCode == "" || GlobalQingBiao.gPro.AreaCode == "")
            {
                // Writes back into gPro, so later calls reuse the rebuilt path. The path is rooted
                // at the application base directory and includes the area code.
                GlobalQingBiao.gPro.AnBiaoFormatPath = AppDomain.CurrentDomain.BaseDirectory + "" + GlobalQingBiao.gPro.AreaCode + "";
                anBiaoFormatPath = GlobalQingBiao.gPro.AnBiaoFormatPath;
            }
            return anBiaoFormatPath;
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <returns></returns>
        public static AnBiaoReturnInfo GetAnBiaoFilePath()
        {
            // Starts as a success with an empty message. Each failure branch sets a message,
            // clears isSuccess and returns before anBiaoFilePath is set.
            AnBiaoReturnInfo returnInfo = new AnBiaoReturnInfo();
            returnInfo.isSuccess = true;
            returnInfo.msg = "";

            string Path = "";
            // The parts are joined by plain concatenation, so TechDocFilePath must end with a path
            // separator.
            Path = GlobalQingBiao.gPro.TechDocFilePath + @"QBTechDoc\Word";

            // Checked before any folder lookup, so this failure message takes priority over the
            // others.
            string anbiaoFormatFileNamePath = isAnbiaoFormatFileExist();
            if (anbiaoFormatFileNamePath != "")
            {
                returnInfo.msg = "请导出招标文件技术标格式文件，再使用暗标自检";
                returnInfo.isSuccess = false;
                return returnInfo;
            }

            // For this area code, the Word folder is unzipped into its parent QBTechDoc folder,
            // and the parent becomes the returned path.
            if (GlobalQingBiao.gPro.AreaCode == "")
            {
                string zipFile = GlobalQingBiao.gPro.TechDocFilePath + @"QBTechDoc\Word";

                // 解压缩zip文件
                string zipFileJieya = GlobalQingBiao.gPro.TechDocFilePath + @"QBTechDoc";
                // The unzip runs only when the Word path exists as a directory. Otherwise the step
                // is skipped and the QBTechDoc check below decides.
                if (System.IO.Directory.Exists(zipFile))
                {
                    zipFile = zipFile + "";
                    try
                    {
                        ZipFile.UnZipFile(zipFile, zipFileJieya, "");
                    }
                    catch (Exception e)
                    {
                        // The exception is logged with its stack trace and turned into a failure
                        // result, so it never reaches the caller.
                        Log.Write2LogFiles("解压缩投标书文件zip文件出现异常：" + e.Message + Environment.NewLine + e.StackTrace);
                        returnInfo.msg = "投标书文件zip文件格式不正确，请重新导出投标书文件zip";
                        returnInfo.isSuccess = false;
                        return returnInfo;
                    }
                }

                // The path switches to QBTechDoc even when no unzip ran.
                Path = zipFileJieya;
                if (!System.IO.Directory.Exists(Path))
                {
                    returnInfo.msg = "投标书文件zip文件格式不正确，请重新导出投标书文件zip";
                    returnInfo.isSuccess = false;
                    return returnInfo;
                }
            }
            else if (!System.IO.Directory.Exists(Path))
            {
                // Other area codes need the Word folder itself to exist, and no unzip is tried.
                returnInfo.msg = "技术标格式文件zip文件不存在，请导出招标文件技术标格式文件，再使用暗标自检";
                returnInfo.isSuccess = false;
                return returnInfo;
            }

            // word文件
            returnInfo.anBiaoFilePath = Path;
            // anBiaoFilePath is set only on this success path.
            return returnInfo;
        }

        /// <summary>
        /// 暗标错误
        /// </summary>
        public static void GetAnBiaoErrCnt()
        {
            // 文件列表结果
            var tecDocFile = GetTecDocFile();
            // With no files, GetCheckListResult is not called and nothing is added, but ErrCnt
            // below is still set from the list.
            if (tecDocFile.Length > 0)
            {
                // One pass per check point in the checker's answer: the key names the check point
                // and the value is its outcome.
                foreach (KeyValuePair<string, string> kvp in GetCheckListResult(tecDocFile))
                {
                    // The error rows are read from the database at GetNewDBPath on every loop
                    // pass, so each key sees the store as it is at that moment.
                    var CheckPointError = new Alvorio.QB.AnBiaoBizlogic.DBOperate(new AnBiaoBizlogic.Common().GetNewDBPath()).GetShowErrorInfo();
                    // An entry is added only when the checker answered "0" (failed) for this key
                    // and the store has at least one error. The entry is added even if no stored
                    // row matches the key, so it may hold an empty list.
                    if (kvp.Value == "0" && CheckPointError.Count > 0)
                    {
                        // 获取对应的key的检查项目
                        Alvorio.QB.QingBiaoModel.QingBiao_Data_AnBiaoErrDetail qingBiao_Data_AnBiaoErrDetail = new Alvorio.QB.QingBiaoModel.QingBiao_Data_AnBiaoErrDetail();
                        qingBiao_Data_AnBiaoErrDetail.ErrType = kvp.Key;
                        // Rows are matched on the exact CheckPointType. For example, key 文件名称
                        // collects only rows whose type is 文件名称.
                        qingBiao_Data_AnBiaoErrDetail.listAnBiaoErrDetail = CheckPointError.Where(s => s.CheckPointType == kvp.Key).ToList();
                        GlobalQingBiao.gDate.listAnBiaoErrDetail.Add(qingBiao_Data_AnBiaoErrDetail);
                    }
                }
            }
            // The list is appended to and never cleared in this method, so the count includes
            // entries from earlier calls. For example, two failed keys on each of two runs give 4.
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = GlobalQingBiao.gDate.listAnBiaoErrDetail.Count;
        }

        /// <summary>
        /// 获取技术标文件列表
        /// </summary>
        /// <returns></returns>
        public static string[] GetTecDocFile()
        {
            string[] files;
            // Failure messages from GetAnBiaoFilePath are dropped here, so callers only see an
            // empty array.
            AnBiaoReturnInfo returnInfo = GetAnBiaoFilePath();
            if (returnInfo.isSuccess)
            {
                // The "*" pattern takes every file of any type in the folder's top level and skips
                // subfolders.
                files = System.IO.Directory.GetFiles(returnInfo.anBiaoFilePath, "*");
            }
            else
            {
                // An empty array makes GetAnBiaoErrCnt skip the check entirely.
                files = new string[0];
            }
            return files;
        }
        #endregion
    }
}
