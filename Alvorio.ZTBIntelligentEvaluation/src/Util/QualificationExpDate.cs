/*
 * Renders the qualification-certificate PDFs recorded for the cached section as JPEG page images
 * in a temporary folder, sends each image to an HTTP image-analysis handler, and turns the reply
 * text into entries with an expiry date and an expired flag. GetQualificationInfo drives the flow:
 * it wipes and recreates the folder, calls CreateZiZhiFile to render up to six pages per PDF, then
 * scans the folder's files. Each image is re-encoded as base64 JPEG and posted as JSON, and the
 * latest year-month-day date in the reply becomes the expiry date. Entries without a date are
 * dropped, and the rest are numbered from 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Util;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using iTextSharp2.text.pdf.parser;
using System.Diagnostics;

using Newtonsoft.Json;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class QualificationExpDate
    {
        private ZTBIntelEvalHelper ztbHelper;

        /// <summary>
        /// Temporary folder for rendered pages under the startup path. Each GetQualificationInfo
        /// call deletes and recreates it, so images from earlier runs never mix in.
        /// </summary>
        private string ziZhiFilePath;

        public QualificationExpDate(ZTBIntelEvalHelper helper)
        {
            ziZhiFilePath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + @"\ziZhi\";
            ztbHelper = helper;
        }

        public List<QualificationInfoEntity> GetQualificationInfo()
        {
            // The recursive delete clears any previous images and subfolders, so the scan below
            // sees only pages rendered in this run.
            if (Directory.Exists(ziZhiFilePath))
            {
                Directory.Delete(ziZhiFilePath, true);
            }
            Directory.CreateDirectory(ziZhiFilePath);

            CreateZiZhiFile();

            List<QualificationInfoEntity> qualificationInfoList = new List<QualificationInfoEntity>();

            // GetFiles is not recursive, so only top-level page images are analyzed. Anything in
            // the images subfolder is not included.
            string[] files = Directory.GetFiles(ziZhiFilePath);
            foreach (string info in files)
            {
                // A failure on one image, such as a read, HTTP or date-parse error, is logged and
                // skipped, so the remaining images are still processed.
                try
                {
                    QualificationInfoEntity qualification = GetQualificationInfoByImgPath(info);
                    // A null result means the reply named no qualification keyword. An empty date
                    // means no date matched. Both are left out.
                    if (qualification != null && qualification.ZiZhiExpDate != "")
                    {
                        qualificationInfoList.Add(qualification);
                    }
                }
                catch (Exception ex)
                {
                    Common.Log.Write2LogFiles("资质人查询获取证书有效期异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
            // Numbering is 1-based and follows the order of the kept entries, so three kept
            // entries get 1, 2 and 3.
            for (int i = 0; i < qualificationInfoList.Count; i++)
            {
                qualificationInfoList[i].Xu = i + 1;
            }
            return qualificationInfoList;
        }

        /// <summary>
        /// 对资质信息pdf转为jpeg文件  资质证书jpeg临时储存路径：程序根目录+\ziZhi\
        /// </summary>
        public void CreateZiZhiFile()
        {
            string sql = "databaseno='资质证书'";
            // The filter literal selects rows whose databaseno marks them as qualification
            // certificates. The section GUID from the global cache goes in as the biaoduanguid
            // parameter.
            List<PingBiao_TB_TechFile> pingBiao_TB_TechFile_List = PingBiao_TB_TechFile.QueryList(ztbHelper.DBOptBase, sql, new DBCmdParameter[] {
                                        new DBCmdParameter(){ FieldName="biaoduanguid",DbType=System.Data.DbType.String,Value=ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid } });

            if (pingBiao_TB_TechFile_List.Count > 0)
            {
                foreach (PingBiao_TB_TechFile pingBiao_TB_TechFile in pingBiao_TB_TechFile_List)
                {
                    // Substring(1) drops the first character of the stored FilePath before it is
                    // appended to the startup path. An empty FilePath throws here.
                    string path = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + pingBiao_TB_TechFile.FilePath.Substring(1);
                    string fileName = pingBiao_TB_TechFile.FileName;
                    // The GUID in "N" format (32 hex digits, no hyphens) is appended to the file
                    // name so that two records with the same FileName do not overwrite each
                    // other's pages. Pages 1 to 6 are rendered at definition Ten.
                    ConvertPDFToImage(path, ziZhiFilePath, fileName + Guid.NewGuid().ToString("N"), 1, 6, ImageFormat.Jpeg, Definition.Ten);
                }
            }
        }

        /// <summary>
        /// 将指定PDF文档的指定页转换为Image后保存为文件
        /// </summary>
        /// <param name="pdfInputPath">PDF文件路径</param>
        /// <param name="imageOutputPath">Image文件保存目录</param>
        /// <param name="imageName">生成的Image文件名称，将以指定的页码结尾</param>
        /// <param name="startPageNum">指定的PDF文档页码，从1开始</param>
        /// <param name="endPageNum">指定的PDF文档页码，从1开始</param>
        /// <param name="imageFormat">Image文件格式</param>
        /// <param name="definition">生成Image文件清晰度，简Epoint.ZTBIntelligentEvaluation.Util.QualificationExpDate.Definition</param>
        private void ConvertPDFToImage(string pdfInputPath, string imageOutputPath, string imageName, int startPageNum, int endPageNum, ImageFormat imageFormat, Definition definition)
        {
            O2S.Components.PDFRender4NET.PDFFile pdfFile = O2S.Components.PDFRender4NET.PDFFile.Open(pdfInputPath);  //打开指定PDF文件
            // The range is clamped: the start is at least 1 and the end is at most the page count.
            // If the start then exceeds the end, the two are swapped. For example, a 3-page PDF
            // asked for pages 1 to 6 renders pages 1 to 3.
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }
            if (endPageNum > pdfFile.PageCount)
            {
                endPageNum = pdfFile.PageCount;
            }
            if (startPageNum > endPageNum)
            {
                int tempPageNum = startPageNum;
                startPageNum = endPageNum;
                endPageNum = tempPageNum;
            }
            int pageNum = startPageNum;
            bool f = pageNum <= endPageNum;
            while (f)
            {
                try
                {
                    // The library takes a zero-based page index, hence pageNum - 1. The resolution
                    // is 56 times the Definition value, so Ten gives 560.
                    Bitmap pageImage = (Bitmap)pdfFile.GetPageImage(pageNum - 1, 56 * (int)definition); //将!PDF文档转换为图片，设置转换的角度、分辨率、页码                    
                    // The name is imageName, then the page number, then "." and the format name.
                    // ImageFormat.Jpeg's ToString is "Jpeg", so page 2 ends in "2.Jpeg".
                    string file = imageOutputPath + @"\" + imageName + pageNum.ToString() + "." + imageFormat.ToString();
                    using (FileStream fs = File.Create(file)) pageImage.Save(fs, imageFormat); /*另存图片并指定文件名称及文件格式*/
                    pageImage.Dispose(); /*释放资源*/
                }
                catch
                {
                }
                // An exception on any page is swallowed by the empty catch, and the loop moves on
                // to the next page.
                pageNum++;
                f = pageNum <= endPageNum;
            }
            pdfFile.Dispose(); /*释放资源*/
        }

        /// <summary>
        /// 字节流转Image对象
        /// </summary>
        private void BytesToImage(byte[] buffer, string imgName)
        {
            MemoryStream ms = null;
            Image img = null;
            ms = new MemoryStream(buffer);
            img = Image.FromStream(ms);
            img.Save(ziZhiFilePath + @"\images\" + imgName);
        }

        /// <summary>
        /// Gets the image from the PDF parser's render info. If it converts to a drawing image, it
        /// is written to the images subfolder.
        /// </summary>
        private void RenderImage(ImageRenderInfo renderInfo, string imgName)
        {
            PdfImageObject image = renderInfo.GetImage();

            using (Image img = image.GetDrawingImage())
            {
                if (img != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        img.Save(ms, ImageFormat.Tiff);

                        // A new Bitmap copy of the drawing image is what gets saved under imgName.
                        Bitmap bitmap = new Bitmap(img);
                        bitmap.Save(ziZhiFilePath + @"\images\" + imgName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the reply contains none of the three keywords. Otherwise it returns an
        /// entity with a name, an expiry date and, when a date is found, an expired flag.
        /// </summary>
        public QualificationInfoEntity GetQualificationInfoByImgPath(string imgFilePath)
        {
            QualificationInfoEntity qualificationInfo = null;

            string imgBase64 = ImgToBase64String(imgFilePath);

            Dictionary<string, object> post = new Dictionary<string, object>();
            post.Add("imgData", imgBase64);
            post.Add("httpService", "1");
            string data = JsonConvert.SerializeObject(post);
            string info = new Common.Http().Post(@"QingTianImageAnalysisHandler.ashx", data, @"getQualificationInfo");

            if (!(info.Contains("资质证书") || info.Contains("资质") || info.Contains("单位市场准入登记号")))
            {
                return qualificationInfo;
            }

            qualificationInfo = new QualificationInfoEntity();
            // These checks run in order, and each later match overwrites the earlier one, so the
            // last matching keyword wins. A reply containing "资质证书" also contains "资质", so the
            // name ends as "资质" unless "单位市场准入登记号" also appears.
            if (info.Contains("资质证书"))
            {
                qualificationInfo.ZiZhiName = "资质证书";
            }
            if (info.Contains("资质"))
            {
                qualificationInfo.ZiZhiName = "资质";
            }
            if (info.Contains("单位市场准入登记号"))
            {
                qualificationInfo.ZiZhiName = "单位市场准入登记号";
            }

            // Any occurrence of "长期" marks the entry as valid long-term and not expired, and date
            // parsing is skipped.
            if (info.Contains("长期"))
            {
                qualificationInfo.ZiZhiExpDate = "长期有效";
                qualificationInfo.IfOutDate = false;
                return qualificationInfo;
            }

            // Matches a year starting with a non-zero digit followed by 年, a month followed by 月
            // and a day followed by 日, with optional whitespace. The whole match (Groups[0]) is
            // passed to Convert.ToDateTime.
            string r = "([1-9]\\d*)年\\s*(\\d+)\\s*月\\s*(\\d+)\\s*日";
            Regex reg = new Regex(r, RegexOptions.Singleline);
            MatchCollection m = reg.Matches(info);

            DateTime expDate = default(DateTime);
            // Keeps the latest of all matched dates. The first match seeds expDate, and each later
            // match replaces it only if it is later. A certificate showing both an issue date and
            // an expiry date therefore yields the later one.
            for (int i = 0; i < m.Count; i++)
            {
                if (i == 0)
                {
                    expDate = Convert.ToDateTime(m[i].Groups[0].Value);
                    continue;
                }

                DateTime date = Convert.ToDateTime(m[i].Groups[0].Value);
                if (date > expDate)
                {
                    expDate = date;
                }
            }

            // With no date match, the expiry date is left empty so the entry is filtered out.
            if (m.Count == 0)
            {
                qualificationInfo.ZiZhiExpDate = "";
                return qualificationInfo;
            }
            // The date is formatted as yyyy-MM-dd, parsed back at midnight and compared with
            // DateTime.Now. On the expiry day itself, any time after midnight already counts as
            // expired.
            qualificationInfo.ZiZhiExpDate = expDate.ToString("yyyy-MM-dd");
            qualificationInfo.IfOutDate = Convert.ToDateTime(qualificationInfo.ZiZhiExpDate) < DateTime.Now;
            return qualificationInfo;
        }

        /// <summary>
        /// Same request and latest-date logic as GetQualificationInfoByImgPath, but with the
        /// getValidTime action and no keyword check. With no match, the default DateTime is
        /// formatted as "0001-01-01".
        /// </summary>
        public string GetExpDateByImgPath(string imgFilePath)
        {
            string imgBase64 = ImgToBase64String(imgFilePath);

            Dictionary<string, object> post = new Dictionary<string, object>();
            post.Add("imgData", imgBase64);
            post.Add("httpService", "1");
            string data = JsonConvert.SerializeObject(post);
            string info = new Common.Http().Post(@"QingTianImageAnalysisHandler.ashx", data, @"getValidTime");
            // The leading space in this pattern means a date at the very start of the reply, or
            // right after a non-space character, is not matched.
            string r = " ([1-9]\\d*年\\s*(\\d+)\\s*月\\s*(\\d+)日)";
            Regex reg = new Regex(r, RegexOptions.Singleline);
            MatchCollection m = reg.Matches(info);

            DateTime expDate = new DateTime();
            for (int i = 0; i < m.Count; i++)
            {
                if (i == 0)
                {
                    expDate = Convert.ToDateTime(m[i].Groups[0].Value);
                    continue;
                }

                DateTime date = Convert.ToDateTime(m[i].Groups[0].Value);
                if (date > expDate)
                {
                    expDate = date;
                }
            }

            return expDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 图片转BASE64字符
        /// </summary>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        private string ImgToBase64String(string imgFilePath)
        {
            // The file is read fully into memory first, so the Bitmap does not keep it open. The
            // image is re-encoded as JPEG whatever its source format, and the stream is copied
            // into a byte array for base64 encoding.
            Bitmap bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(imgFilePath)));
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Jpeg);
            bmp.Dispose();
            byte[] arr = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(arr, 0, (int)ms.Length);
            ms.Close();
            return Convert.ToBase64String(arr);
        }

        /// <summary>
        /// Multiplier applied to 56 to set the page rendering resolution. Each member's comment
        /// gives its clarity and size level. Only Ten is used in this class.
        /// </summary>
        private enum Definition
        {
            /// <summary>
            /// 清晰度及转换文件大小-低-30
            /// </summary>
            One = 1,
            /// <summary>
            /// 清晰度及转换文件大小-低-95
            /// </summary>
            Two = 2,
            /// <summary>
            /// 清晰度及转换文件大小-低-170
            /// </summary>
            Three = 3,
            /// <summary>
            /// 清晰度及转换文件大小-低-245
            /// </summary>
            Four = 4,
            /// <summary>
            /// 清晰度及转换文件大小-中-360
            /// </summary>
            Five = 5,
            /// <summary>
            /// 清晰度及转换文件大小-中-450
            /// </summary>
            Six = 6,
            /// <summary>
            /// 清晰度及转换文件大小-中-530
            /// </summary>
            Seven = 7,
            /// <summary>
            /// 清晰度及转换文件大小-高-645
            /// </summary>
            Eight = 8,
            /// <summary>
            /// 清晰度及转换文件大小-高-740
            /// </summary>
            Nine = 9,
            /// <summary>
            /// 清晰度及转换文件大小-高-830
            /// </summary>
            Ten = 10
        }
    }
}
