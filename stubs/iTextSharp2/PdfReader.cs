// Stand-in for the iTextSharp 5 API that part 008 uses under the name iTextSharp2: a PDF reader
// and page text extraction, handing on to the PdfPig package. Only the members 008 calls.
using System;
using System.Drawing;
using System.IO;
using UglyToad.PdfPig;

namespace iTextSharp2.text
{
    /// <summary>Document-level types of iTextSharp; none are called.</summary>
    internal static class NamespaceHolder { }
}

namespace iTextSharp2.text.pdf
{
    public class PdfReader : IDisposable
    {
        internal readonly PdfDocument Document;

        public PdfReader(string filename)
        {
            Document = PdfDocument.Open(File.ReadAllBytes(filename));
        }

        public int NumberOfPages
        {
            get { return Document.NumberOfPages; }
        }

        public void Close()
        {
            Document.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }
}

namespace iTextSharp2.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
        string GetResultantText();
        void AppendText(string text);
    }

    /// <summary>Collects the page's words in reading order, separated by spaces.</summary>
    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
        private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

        public void AppendText(string s)
        {
            if (text.Length > 0) text.Append(' ');
            text.Append(s);
        }

        public string GetResultantText()
        {
            return text.ToString();
        }
    }

    public static class PdfTextExtractor
    {
        /// <summary>Text of page pageNumber (1-based).</summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            foreach (var word in reader.Document.GetPage(pageNumber).GetWords())
            {
                strategy.AppendText(word.Text);
            }
            return strategy.GetResultantText();
        }
    }

    /// <summary>An image met while parsing a page.</summary>
    public class ImageRenderInfo
    {
        private readonly byte[] bytes;

        public ImageRenderInfo(byte[] imageBytes)
        {
            bytes = imageBytes;
        }

        public PdfImageObject GetImage()
        {
            return new PdfImageObject(bytes);
        }
    }

    public class PdfImageObject
    {
        private readonly byte[] bytes;

        public PdfImageObject(byte[] imageBytes)
        {
            bytes = imageBytes;
        }

        /// <summary>The image decoded by System.Drawing; null when it cannot be decoded.</summary>
        public Image GetDrawingImage()
        {
            try { return Image.FromStream(new MemoryStream(bytes)); }
            catch (ArgumentException) { return null; }
        }
    }
}
