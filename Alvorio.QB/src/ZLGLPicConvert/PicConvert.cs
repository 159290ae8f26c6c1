using System;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.QB.ZLGLPicConvert
{
    /// <summary>
    /// Scales images to a fixed width and binds them into a PDF, one image per page.
    /// </summary>
    public class PicConvert
    {
        /// <summary>
        /// 图片等比例压缩
        /// </summary>
        /// <param name="sFile">原图片</param>
        /// <param name="dFile">压缩后保存位置</param>
        /// <param name="dHeight">高度</param>
        /// <param name="dWidth"></param>
        /// <returns></returns>
        public bool CompressImage(string sFile, string dFile, int dWidth, int dHeight)//压缩图片，
        {

            System.Drawing.Image sourceImg = System.Drawing.Image.FromFile(sFile);//从原始文件加载
            ImageFormat tFormat = sourceImg.RawFormat;
            int sW = 0, sH = 0;
            //按比例缩放
            int sWidth = sourceImg.Width;
            int sHeight = sourceImg.Height;

            // Height keeps the source aspect ratio at the target width; e.g. a 2480x3508 scan at
            // dWidth 1240 gives 3508*1240/2480 = 1754. Multiplication comes first so integer
            // division truncates only once, and dHeight is never used.
            sH = sHeight * dWidth / sWidth;
            sW = dWidth;


            Bitmap tBitmap = new Bitmap(sW, sH);//创建一个按比例缩小后大小的位图
            Graphics g = Graphics.FromImage(tBitmap);//创建一个画布
            // Transparency only survives in formats that support it; other formats flatten it.
            g.Clear(System.Drawing.Color.Transparent);//清空画布并填充透明色
            g.CompositingQuality = CompositingQuality.HighQuality;//使合成图像的呈现质量为高
            g.SmoothingMode = SmoothingMode.HighQuality;//使图像平滑处理      
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;//设置插值模式
            System.Drawing.Rectangle tRectangle = new System.Drawing.Rectangle(0, 0, sW, sH);
            //将原始图画进来
            g.DrawImage(sourceImg, tRectangle, 0, 0, sWidth, sHeight,
             GraphicsUnit.Pixel);
            // The source is released before saving, so dFile may be the same path as sFile;
            // FromFile keeps the file locked until then.
            sourceImg.Dispose();//清除原图占用的资源
            g.Dispose();
            try
            {
                // The output keeps the source's RawFormat, not the format implied by dFile's
                // extension.
                // Through a FileStream, so that MONO_IOMAP maps a Windows path (libgdiplus writes to the name as given).
                using (FileStream fs = new FileStream(dFile, FileMode.Create))
                    tBitmap.Save(fs, tFormat);//按原始格式保存
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Write2LogFiles("压缩图片失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
            finally
            {
                tBitmap.Dispose();
            }
        }

        public void ConvertToPDF(string[] sourceFiles, string bzPicsFolder, int dWidth, int dHeight, string pdfFile)
        {
            try
            {
                string dFile,p2,p;
                string[] files = new string[sourceFiles.Length];
                //设置等宽
                for (int i = 0; i < sourceFiles.Length; i++)
                {
                    dFile = sourceFiles[i];
                    //判断图片宽度是否跟页面一样宽，如果一样就不压缩
                    using (var img = System.Drawing.Image.FromFile(dFile))
                    {
                        // Images already at the page width are used as they are, so no temp copy
                        // is written for them.
                        if (img.Width ==dWidth)
                            files[i] = dFile;
                        else
                        {
                            // bzPicsFolder is joined as a plain string, so it must end with a path
                            // separator. A source sharing an earlier one's file name also gets its
                            // index, so its temp copy does not overwrite the earlier one.
                            p2 = bzPicsFolder + "tmp_" + Path.GetFileName(dFile);
                            if (Array.IndexOf(files, p2, 0, i) >= 0)
                                p2 = bzPicsFolder + "tmp_" + i + "_" + Path.GetFileName(dFile);
                            CompressImageToSameWidth(img, p2, dWidth, dHeight);
                            files[i] = p2;
                        }
                    }
                }




        
                //原图片1px=0.75磅
                Document doc = new Document();
                // FileMode.Create truncates any existing PDF at this path.
                using (FileStream fs = new FileStream(pdfFile, FileMode.Create, FileAccess.ReadWrite))
                {
                    PdfWriter.GetInstance(doc, fs);
                    doc.Open();
                    iTextSharp.text.Image img;
                    for (int i = 0; i < files.Length; i++)
                    {
                        img = iTextSharp.text.Image.GetInstance(files[i]);
                    

                        //图片的宽度和高度
                        doc.SetPageSize(new iTextSharp.text.Rectangle(0, 0, img.Width * 0.75f, img.Height * 0.75f));
                        // Page size and image scale both use 0.75 points per pixel (72/96), so
                        // each image fills its page exactly; changing one factor without the other
                        // leaves a gap or clips the image.
                        img.ScalePercent(75f);
                        //图片左边和顶部间距
                        doc.SetMargins(0, 0, 0, 0);
                        //新建一页
                        doc.NewPage();
                        //设置图片居中显示
                        img.Alignment = 1;
                        doc.Add(img);
                    }

                    //关闭文档
                    doc.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }






        /// <summary>
        /// 等比例压缩
        /// </summary>
        /// <param name="sourceImg">原始文件</param>
        /// <param name="dFile">压缩后保存位置</param>
        /// <param name="dHeight">高度</param>
        /// <param name="dWidth"></param>
        /// <returns></returns>
        public void CompressImageToSameWidth(System.Drawing.Image sourceImg, string dFile, int dWidth, int dHeight)//压缩图片，
        {

            ImageFormat tFormat = sourceImg.RawFormat;
            int sW = 0, sH = 0;
            //按比例缩放
            int sWidth = sourceImg.Width;
            int sHeight = sourceImg.Height;

            // Same rule as CompressImage: the height follows the aspect ratio and dHeight is
            // ignored. A zero-width source throws DivideByZeroException, and a very tall image can
            // overflow the int product.
            sH = sHeight * dWidth / sWidth;
            sW = dWidth;

            Bitmap tBitmap = new Bitmap(sW, sH);//创建一个按比例缩小后大小的位图
            Graphics g = Graphics.FromImage(tBitmap);//创建一个画布
            g.Clear(System.Drawing.Color.Transparent);//清空画布并填充透明色
            g.CompositingQuality = CompositingQuality.HighQuality;//使合成图像的呈现质量为高
            g.SmoothingMode = SmoothingMode.HighQuality;//使图像平滑处理      
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;//设置插值模式
            System.Drawing.Rectangle tRectangle = new System.Drawing.Rectangle(0, 0, sW, sH);
            //将原始图画进来
            g.DrawImage(sourceImg, tRectangle, 0, 0, sWidth, sHeight,
             GraphicsUnit.Pixel);
            // This disposes the caller's image, which here is the one owned by the using block in
            // ConvertToPDF; disposing it a second time there is tolerated.
            sourceImg.Dispose();//清除原图占用的资源
            g.Dispose();
            try
            {
                // Through a FileStream, so that MONO_IOMAP maps a Windows path (libgdiplus writes to the name as given).
                using (FileStream fs = new FileStream(dFile, FileMode.Create))
                    tBitmap.Save(fs, tFormat);//按原始格式保存
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                tBitmap.Dispose();
            }
        }

    }
}
