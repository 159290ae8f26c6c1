// Plain stand-in for the O2S PDFRender4NET page renderer: it opens the PDF with the PdfPig
// package for its page count and page sizes, and "renders" each page as a blank white image of
// the page's size at the asked resolution. It draws no page content.
using System;
using System.Drawing;
using System.IO;
using UglyToad.PdfPig;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile : IDisposable
    {
        private readonly PdfDocument document;

        private PDFFile(PdfDocument doc)
        {
            document = doc;
        }

        public static PDFFile Open(string fileName)
        {
            return new PDFFile(PdfDocument.Open(File.ReadAllBytes(fileName)));
        }

        public int PageCount
        {
            get { return document.NumberOfPages; }
        }

        /// <summary>Page pageIndex (0-based) as a blank image, dpi dots per inch.</summary>
        public Bitmap GetPageImage(int pageIndex, float dpi)
        {
            var page = document.GetPage(pageIndex + 1);
            var bmp = new Bitmap(Math.Max(1, (int)(page.Width * dpi / 72)), Math.Max(1, (int)(page.Height * dpi / 72)));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
            return bmp;
        }

        public void Dispose()
        {
            document.Dispose();
        }
    }
}
