/*
 * Finds sentences in a tender technical PDF that match a keyword pattern and returns each one with
 * its page label and sequence number. The parameterless GetOriginalWarnInfo looks up the current
 * section's technical file in the database and passes its path, with a fixed pattern, to the
 * path-based overload. That overload reads the PDF page by page. On each page that matches, it
 * breaks the text into sentence fragments with CutContent and keeps only the fragments that match
 * themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using iTextSharp2.text;
using iTextSharp2.text.pdf;
using iTextSharp2.text.pdf.parser;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    /// <summary>
    /// Holds the helper that gives access to the database connection used in the file lookup.
    /// </summary>
    public class OriginalWarn
    {
        /// <summary>
        /// Stays null unless set by the constructor. It is only used by the parameterless overload,
        /// through its DBOptBase.
        /// </summary>
        private ZTBIntelEvalHelper ztbHelper = null;

        public OriginalWarn(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

       

        /// <summary>
        /// 根据关键字到文档里查找需要的内容
        /// </summary>
        /// <param name="PdfPath">PDF文件路径</param>
        /// <param name="KeyWords">正则表达式</param>
        /// <returns></returns>
        public List<OriginalWarnEntity> GetOriginalWarnInfo(string PdfPath, string KeyWords)
        {
            //每条需要的内容都放到List中
            List<OriginalWarnEntity> warnList = new List<OriginalWarnEntity>();
            // The reader is closed only after every page has been scanned.
            PdfReader reader = new PdfReader(PdfPath);
            //获取当前文档页数
            int pages = reader.NumberOfPages;

            //因为文档页码是从1开始，所以取值是需要+1
            for (int i = 1; i <= pages; i++)
            {
                //获取文档当前页
                ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                // Removes line breaks and ASCII spaces so that a sentence broken across lines
                // joins into one string before matching.
                string currentText = PdfTextExtractor.GetTextFromPage(reader, i, strategy).Replace("\r\n", string.Empty).Replace(" ", "");
                
                //部分招标文件此处会加上页号
                if (currentText.Length>=(i.ToString()).Length)
                {                    
                    // Drops as many leading characters as the page number has digits, whether or
                    // not those characters are digits. For example, page 12 loses its first two
                    // characters.
                    currentText = currentText.Substring((i.ToString()).Length);
                }

                //正则表达式匹配关键字
                Regex reg = new Regex(KeyWords, RegexOptions.Singleline);
                // The whole page is tested first, so pages with no match are never split.
                if (reg.IsMatch(currentText))
                {
                    //调用切割到每句话的方法，将内容切割到一句一句，到List中
                    List<string> AllWarn = CutContent(currentText);
                    // A fragment can fail to match even on a matching page when the keyword falls
                    // across a split point. Empty fragments never match a pattern made of
                    // non-empty alternatives.
                    foreach (string Oneartical in AllWarn)
                    {
                        //如果单条内容符合正则，则保存到warnList中
                        if (reg.IsMatch(Oneartical))
                        {
                            OriginalWarnEntity entity = new OriginalWarnEntity();
                            // The page label wraps the one-based page number in fixed text.
                            entity.PageNo = "第" + i.ToString() + "页";
                            entity.Details = Oneartical;
                            warnList.Add(entity);
                        }
                    }
                }
            }
            // Sequence numbers are not set here; the caller fills them in.
            reader.Close();
            return warnList;
        }


        /// <summary>
        ///  根据关键字到文档里查找需要的内容
        /// </summary>
        /// <returns></returns>
        public List<OriginalWarnEntity> GetOriginalWarnInfo()
        {
            //每条需要的内容都放到List中
            List<OriginalWarnEntity> warnList = new List<OriginalWarnEntity>();

            /*获取表段信息有危险废品*/
            string sql = @"SELECT
	                          guid,
	                           bd_guid,
                               file_path,
	                           file_name
                        FROM
	                        PINGBIAO_ZB_TECHFILE
                        WHERE
	                        1=1
                        AND
                            STATUS = '1'
                        AND
                            bd_guid = :bd_guid
	                        ORDER BY OPTDATE desc";

            // Only rows with STATUS '1' for the section GUID in the global cache are returned,
            // newest OPTDATE first.
            List<PingBiao_ZB_TechFile> fileinfo = PingBiao_ZB_TechFile.QueryList(ztbHelper.DBOptBase, sql,new DBCmdParameter[] {
                new DBCmdParameter()
                {
                    FieldName = "bd_guid",
                    DbType = System.Data.DbType.String,
                    Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid
                }
            });
            //查询的是第一个文件，如果对同一个项目有多个文件
            
            if (fileinfo.Count > 0)
            {
                // Uses the newest file only. The first character of the stored path is dropped,
                // and the rest is appended to the application startup path.
                string FilePath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + fileinfo[0].FilePath.Substring(1);
                // The pattern matches any one of four literal terms.
                warnList = GetOriginalWarnInfo(FilePath, "医疗|器械|废物|处理");
            }
            // Numbers the results from 1, in order of page and then of fragment. When no file row
            // is found, the list stays empty.
            for (int i = 0; i < warnList.Count; i++)
            {
                warnList[i].Xu = i + 1;
            }
            return warnList;
        }

        /// <summary>
        /// 将一段内容切割到一句一句
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private List<string> CutContent(string content)
        {
            // Splits in priority order: full stops, then semicolons inside each piece, then
            // colons. Lower levels are applied only where that separator occurs. For example,
            // "A：B；C。D" splits by full stop into "A：B；C" and "D", then by semicolon into "A：B" and
            // "C", then by colon into A, B, C and D.
            List<string> ListInfo = new List<string>();
            // The full-width full stop is the only sentence separator. ASCII periods are left in
            // place.
            if (content.Contains("。"))//首先通过句号切割
            {
                // Split keeps empty pieces, so a trailing full stop adds an empty string to the
                // list.
                foreach (string sArtical in content.Split('。'))
                {
                    //在通过分号切割
                    if (sArtical.Contains("；"))
                    {
                        foreach (string OneArtical in sArtical.Split('；'))
                        {
                            // A full-width colon takes precedence. When one is present, ASCII
                            // colons in the same piece are left unsplit.
                            if (OneArtical.Contains("："))
                            {
                                foreach (string ss in OneArtical.Split('：'))
                                {
                                    ListInfo.Add(ss);
                                }
                            }
                            else if (OneArtical.Contains(":"))
                            {
                                foreach (string ss in OneArtical.Split(':'))
                                {
                                    ListInfo.Add(ss);
                                }
                            }
                            else
                            {
                                ListInfo.Add(OneArtical);
                            }
                        }
                    }
                    else
                    {
                        //也许不存在分号，但可能存在冒号
                        if (sArtical.Contains("："))
                        {
                            foreach (string ss in sArtical.Split('：'))
                            {
                                ListInfo.Add(ss);
                            }
                        }
                        else if (sArtical.Contains(":"))
                        {
                            foreach (string ss in sArtical.Split(':'))
                            {
                                ListInfo.Add(ss);
                            }
                        }
                        else
                        {
                            ListInfo.Add(sArtical);
                        }
                    }
                }
            }
            else   //如果没有句号 ，那么查看是否有分号
            {
                // Without full stops, semicolons become the top-level separator, with the same
                // colon handling beneath them.
                if (content.Contains("；"))
                {
                    foreach (string sArtical in content.Split('；'))
                    {
                        //查看冒号
                        if (sArtical.Contains("："))
                        {
                            foreach (string ss in sArtical.Split('：'))
                            {
                                ListInfo.Add(ss);
                            }
                        }
                        else if (sArtical.Contains(":"))
                        {
                            foreach (string ss in sArtical.Split(':'))
                            {
                                ListInfo.Add(ss);
                            }
                        }
                        else
                        {
                            ListInfo.Add(sArtical);
                        }
                    }
                }
                else
                {
                    //如何没有分号，那么查看冒号
                    if (content.Contains("："))
                    {
                        foreach (string ss in content.Split('：'))
                        {
                            ListInfo.Add(ss);
                        }
                    }
                    else if (content.Contains(":"))
                    {
                        foreach (string ss in content.Split(':'))
                        {
                            ListInfo.Add(ss);
                        }
                    }
                    else
                    {
                        // With no separator at all, the whole page text is returned as a single
                        // fragment.
                        ListInfo.Add(content);
                    }
                }
            }

            // The fragments are in source order. The list is never empty, because at least one
            // string is always added.
            return ListInfo;
        }

    }
}
