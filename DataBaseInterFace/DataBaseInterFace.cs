// DataBaseInterFace: the maker's interface library, missing from the repository. Written from its callers
// (Alvorio.ImportMem, Alvorio.QB) with only the members they use.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DataBaseInterFace.Model;

namespace DataBaseInterFace
{
    public enum DbProviderType
    {
        SQLite
    }

    /// <summary>Start-up of an import plug-in: reads its configuration from a folder.</summary>
    public interface IInit
    {
        bool Initial(string path, ClassLog log);
    }

    /// <summary>An import plug-in that reads a cost XML file into the in-memory model.</summary>
    public interface IXml2Memery : IInit
    {
        XmData ReadDataFromXml(string path);
        XmData ReadDataFromXml(Stream fstream);
        XmData ReadDataFromXsd(string path);
        XmData ReadDataFromXsd(Stream fstream);
        string GetIsInitTemplateFl();
        string GetIsInitDwgcTemplateFl();
        string GetCsFl();
        string GetGfFl();
        string GetXsdName(string type);
    }

    /// <summary>Import log: one time-stamped line per entry on the writer given (none: nothing is written).</summary>
    public class ClassLog
    {
        private readonly TextWriter writer;

        public ClassLog(TextWriter writer = null)
        {
            this.writer = writer ?? TextWriter.Null;
        }

        public void WriteLog(string msg)
        {
            lock (writer)
            {
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg);
            }
        }

        public void WriteLog(Exception err)
        {
            WriteLog(err.ToString());
        }

        /// <summary>Logs the calling method with its argument.</summary>
        public void MethodLog(string arg)
        {
            WriteLog(new StackFrame(1).GetMethod().Name + "(" + arg + ")");
        }
    }

    public class DataCommon
    {
        public ClassLog Log { get; set; }

        /// <summary>Text to amount; empty or non-numeric text counts as 0.</summary>
        public decimal Str2Decimal(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        /// <summary>A named rule on one field of a row, answering "True" or "False".</summary>
        public Func<QingBiaoData, string> GetStrFun(string name, string field)
        {
            switch (name)
            {
                case "IsEmpty":
                    return row => (!row.DicData.ContainsKey(field) || string.IsNullOrEmpty(row.DicData[field])).ToString();
                case "IsNotEmpty":
                    return row => (row.DicData.ContainsKey(field) && !string.IsNullOrEmpty(row.DicData[field])).ToString();
                default:
                    throw new ArgumentException("未知的规则：" + name);
            }
        }
    }

    public static class EncryptHelper
    {
        /// <summary>The XML file as a stream; the file is read as it is stored (the shipped files are plain).</summary>
        public static Stream GetXmlStream(string path)
        {
            return new MemoryStream(File.ReadAllBytes(path));
        }
    }

    /// <summary>Hand-off of a finished unit project, so a large file does not stay in memory as objects.</summary>
    public static class DataOperate
    {
        /// <summary>The units handed off, each as the UTF-8 XML of its rows.</summary>
        public static readonly Dictionary<Dwgc, byte[]> ByteData = new Dictionary<Dwgc, byte[]>();

        public static void InitialByte(Dwgc gc)
        {
            var root = new XElement("Dwgc", Fields(gc.DicData),
                Lists(gc).SelectMany(l => l.Value.Select(r => new XElement("Row", new XAttribute("List", l.Key),
                    new XAttribute("DataType", r.DataType), Fields(r.DicData)))));
            lock (ByteData)
            {
                ByteData[gc] = System.Text.Encoding.UTF8.GetBytes(root.ToString(SaveOptions.DisableFormatting));
            }
        }

        private static Dictionary<string, List<QingBiaoData>> Lists(Dwgc gc)
        {
            return new Dictionary<string, List<QingBiaoData>>
            {
                { "ListFbfx", gc.ListFbfx }, { "ListCsxm", gc.ListCsxm }, { "ListDwhz", gc.ListDwhz },
                { "ListGfsj", gc.ListGfsj }, { "ListJjcx", gc.ListJjcx }, { "ListQtxm", gc.ListQtxm },
                { "ListQtxmEx", gc.ListQtxmEx }, { "ListQtxx", gc.ListQtxx }, { "ListRcjhzMx", gc.ListRcjhzMx }
            };
        }

        private static IEnumerable<XElement> Fields(Dictionary<string, string> dic)
        {
            return dic.Select(p => new XElement("F", new XAttribute("k", p.Key), new XAttribute("v", p.Value ?? "")));
        }

        /// <summary>Drops the rows of a unit that was handed off.</summary>
        public static void DeleteData(Dwgc gc)
        {
            foreach (var list in Lists(gc).Values)
            {
                list.Clear();
            }
        }
    }
}
