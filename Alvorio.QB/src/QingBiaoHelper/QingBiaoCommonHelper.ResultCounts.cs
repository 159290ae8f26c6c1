/*
 * Reports how many results the shared check state holds, and supplies small file helpers for that
 * work. The count methods read collections on GlobalQingBiao.gSet and GlobalQingBiao.gDate. Their
 * results reflect whatever those collections held when called, so they are only meaningful after
 * the collections are filled. The other members list the subdirectories under a path, load a whole
 * file into a byte array, and test whether a file can be opened with shared read-write access
 * through the Win32 _lopen call.
 */
using Alvorio.QB.QingBiaoModel;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using System;

namespace Alvorio.QB.QingBiaoHelper
{
    public partial class QingBiaoCommonHelper
    {
        /// <summary>
        /// 获取具体的  清标、切割相关的 错误数量
        /// </summary>
        /// <returns></returns>
        public static int GetAllQBCheckResultCnt()
        {
            // Counts items that are both IsValid and have errLevel exactly "A". A null
            // showDQCheckInfo leaves the count at 0. For example, three items with levels A, A and
            // B, where the second is not valid, give 1.
            int errCnt = 0;
            if (GlobalQingBiao.gSet.showDQCheckInfo != null)
            {
                (GlobalQingBiao.gSet.showDQCheckInfo).Where(s => s.IsValid
                    && s.errLevel == "A").ToList().ForEach(_ => errCnt += 1);
            }
            return errCnt;
        }

        /// <summary>
        /// 获取相应的错误数量
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static int getCheckItemResultCnt(string tableName)
        {
            int Cnt = 0;
            // Appending "" turns a null tableName into an empty string. Like any unknown key, it
            // falls to default and the method returns 0.
            switch (tableName + "")
            {
                case "listGGZYS":
                    Cnt = GlobalQingBiao.gDate.listMeasureAccordCheck.Count;
                    break;
                case "listSHYZ":
                    Cnt = GlobalQingBiao.gDate.listOtherAccordCheck.Count;
                    break;
                // Several keys share one source. listQingDanItem, listQingDan and
                // listQingDanXmQingDan all return the listQingDanItem count, and
                // listBidQualificationInfo reuses the listQualificationInfo count.
                case "listQingDanItem":
                    Cnt = GlobalQingBiao.gDate.listQingDanItem.Count;
                    break;
                case "listQingDan":
                    Cnt = GlobalQingBiao.gDate.listQingDanItem.Count;
                    break;
                case "listQualificationInfo":
                    Cnt = GlobalQingBiao.gDate.listQualificationInfo.Count;
                    break;
                case "listQDTBQingDan":
                    Cnt = GlobalQingBiao.gDate.listQDTBQingDan.Count;
                    break;
                case "listQingDanXmQingDan":
                    Cnt = GlobalQingBiao.gDate.listQingDanItem.Count;
                    break;
                case "listBidQualificationInfo":
                    Cnt = GlobalQingBiao.gDate.listQualificationInfo.Count;
                    break;
                case "DIC_QD_A":
                    // The dictionary indexer requires that DicQDDataErrors already holds each
                    // DIC_QD_* key. A missing key throws KeyNotFoundException instead of returning
                    // 0.
                    Cnt = GlobalQingBiao.gDate.DicQDDataErrors["DIC_QD_A"].Count;
                    break;
                case "DIC_QD_B":
                    Cnt = GlobalQingBiao.gDate.DicQDDataErrors["DIC_QD_B"].Count;
                    break;
                case "DIC_QD_C":
                    Cnt = GlobalQingBiao.gDate.DicQDDataErrors["DIC_QD_C"].Count;
                    break;
                case "DIC_QD_O":
                    Cnt = GlobalQingBiao.gDate.DicQDDataErrors["DIC_QD_O"].Count;
                    break;
                case "listPMProject"://listPMProject一比对listQDCheckResult类别是工程量比对显示错误，工程量清单及预算比对才是真是的错误多少
                    Cnt = GlobalQingBiao.gDate.listPMProject.Count;
                    break;
                // listGCLBD and listPMProject both report the listPMProject count.
                case "listGCLBD":
                    Cnt = GlobalQingBiao.gDate.listPMProject.Count;
                    break;
                // These keys, together with listFinancialCheck, listYijian, listXmqd and listStaff
                // below, always report 0, whatever data is loaded.
                case "listYSBZ":
                    Cnt = 0;
                    break;
                case "listYSBD":
                    Cnt = 0;
                    break;
                case "listMathErrors":
                    Cnt = GlobalQingBiao.gDate.listMathErrors.Count;
                    break;
                case "listQingDanAccordCheck":
                    Cnt = GlobalQingBiao.gDate.listQingDanAccordCheck.Count;
                    break;
                //本地评价标已有
                case "listQDQingDan":
                    Cnt = GlobalQingBiao.gDate.listQDQingDan.Count;
                    break;
                case "listQuFeiCheck":
                    Cnt = GlobalQingBiao.gDate.listQuFeiCheck.Count;
                    break;
                case "listOriginalWarn":                    
                    Cnt = GlobalQingBiao.gDate.listOriginalWarn.Count;
                    break;
                case "listBadBehavior":
                    Cnt = GlobalQingBiao.gDate.listBadBehavior.Count;
                    break;
                case "listFinancialCheck":
                    Cnt = 0;
                    break;
                case "listYijian":
                    Cnt = 0;
                    break;
                case "listXmqd":
                    Cnt = 0;
                    break;
                case "listStaff":
                    Cnt = 0;
                    break;
                // Any key not listed leaves Cnt at its starting value of 0.
                default:
                    break;
            }
            return Cnt;
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="path"></param>
        public static List<string> GetFiles(string path)
        {
            // Only the immediate subdirectories are collected, as full paths. Files and deeper
            // levels are not included. A missing path makes GetDirectories throw.
            List<string> lis = new List<string>();
            DirectoryInfo root = new DirectoryInfo(path);
            foreach (var di in root.GetDirectories())
            {
                lis.Add(di.FullName);
            }
            return lis;

        }

        /// <summary>
        /// This is an instance method, unlike its neighbours. The file must be opened before the
        /// try, so a failure to open it reaches the caller. A failure while reading returns null
        /// instead.
        /// </summary>
        public byte[] readFile(string path)
        {
            FileStream fs = null;
            //使用文件流读取文件，此处设置为共享读取
            fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            try
            {
                // The buffer is sized from the stream length so the whole file is read in a single
                // Read call.
                byte[] buffur = new byte[(int)fs.Length];
                fs.Read(buffur, 0, buffur.Length);
                fs.Close();
                return buffur;
            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                // The finally block closes the stream on both the success path and the failure
                // path.
                fs.Close();
            }
        }

        /// <summary>      
        /// 检测Excel文件是否打开      
        /// </summary>      
        /// <param name="FilePath">需要检测的Excel文件绝对路径</param>      
        /// <returns>返回true表示文件被打开，false表示未打开</returns>      
        public static bool IsExcelOpen(string FilePath)
        {
            // A path that does not exist is reported as not open.
            bool result = false;
            if (File.Exists(FilePath))
            {
                //步骤一：使用_lopen()函数，该函数用于取得指定文件(不能有打开权限)的句柄(地址)，接下来的函数会使用该句柄操作该文件，并且不能关闭
                IntPtr vHandle = _lopen(FilePath, OF_READWRITE | OF_SHARE_DENY_NONE); //使用读写共享属性打开文件
                //步骤二：检测文件句柄是否是检测文件是否打开，取值为HFILE_ERROR表示打开，否则关闭
                if (vHandle == HFILE_ERROR)
                {
                    //excel文件被其他应用程序以不可共享方式打开 
                    result = true;
                }
                //步骤三:由于使用_lopen()获取了文件地址，所以需要调用CloseHandle()关闭文件句柄，否则在文件不用的时候，将始终提示文件打开
                CloseHandle(vHandle); //关闭文件

            }
            // True only when the file exists and _lopen returned HFILE_ERROR for a shared
            // read-write open.
            return result;
        }
    }
}
