/*
 * Classifies an XML file by loading it and looking for a marker element. One method treats a file
 * as a tender document when it contains any Head element, the other as a Q&A file when it contains
 * any QingBiaoCollection element. Both follow the same steps and keep no state, so they can be
 * called in any order.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    /// <summary>
    /// 检查使用的工具类
    /// </summary>
    public class CheckUtil
    {
        /// <summary>
        /// 检查是否招标文件
        /// </summary>
        /// <remarks>Alvorio.ZTBIntelligentEvaluation.Util.CheckUtil.CheckIsZhaoBiaoFile(string)</remarks>
        public bool CheckIsZhaoBiaoFile(string zbFilePath)
        {
            bool result;
            try
            {
                System.Xml.XmlDocument XmlZhaoBiao = new System.Xml.XmlDocument();
                // With no resolver, external DTDs or entities named by the file are not fetched
                // while it loads.
                XmlZhaoBiao.XmlResolver = null;
                XmlZhaoBiao.Load(zbFilePath);

                // Elements are matched at any depth, so a single Head anywhere in the document is
                // enough for true.
                var zibConfHeadList = XmlZhaoBiao.GetElementsByTagName("Head");
                result = zibConfHeadList.Count > 0;
            }
            catch (System.Exception ferror)
            {
                // A missing file, an unreadable path or malformed XML all end here: the message
                // and stack trace are logged on two lines and the check returns false instead of
                // throwing.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles(string
                    .Concat(new string[]
                    {
                        "",
                        ferror.Message,
                        System.Environment.NewLine,
                        ferror.StackTrace
                    }));
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 检查是否答疑文件
        /// </summary>
        /// <remarks>Alvorio.ZTBIntelligentEvaluation.Util.CheckUtil.CheckIsDaYiFile(string)</remarks>
        public bool CheckIsDaYiFile(string dyFilePath)
        {
            bool result;
            try
            {
                System.Xml.XmlDocument XmlDaYi = new System.Xml.XmlDocument();
                XmlDaYi.XmlResolver = null;
                XmlDaYi.Load(dyFilePath);

                // The same rule as the tender check, but keyed on QingBiaoCollection, so a file
                // holding both markers passes both checks.
                var daYiConfHeadList = XmlDaYi.GetElementsByTagName("QingBiaoCollection");
                result = daYiConfHeadList.Count > 0;
            }
            catch (System.Exception ferror)
            {
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles(string
                    .Concat(new string[]
                    {
                        "",
                        ferror.Message,
                        System.Environment.NewLine,
                        ferror.StackTrace
                    }));
                result = false;
            }
            return result;
        }
    }
}
