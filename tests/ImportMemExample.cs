// Host example of part 001 (the host program is not in this repository): what a host does with the import plug-in.
using System.IO;
using System.Linq;
using Alvorio.ImportMem;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Program.Tests
{
    /// <summary>
    /// A host sets the static thread limit, calls Initial with the folder holding ImportConfig.xml,
    /// and reads files only after Initial returns true. A false return ends the run after one line.
    /// </summary>
    public static class ImportMemExample
    {
        public static void Run(string configDir, string xmlPath, string xsdPath, TextWriter output)
        {
            Import.MaxThread_Mem = 4;
            var import = new Import();
            if (!import.Initial(configDir, new ClassLog()))
            {
                output.WriteLine("ImportConfig.xml 读取失败");
                return;
            }
            output.WriteLine("== ReadDataFromXml " + xmlPath);
            Print(import.ReadDataFromXml(xmlPath), output);
            output.WriteLine("== ReadDataFromXsd " + xsdPath);
            Print(import.ReadDataFromXsd(xsdPath), output);
        }

        /// <summary>
        /// Prints the project and tender fields on one line, then each project in gGcList with its
        /// Lb.
        /// </summary>
        private static void Print(XmData data, TextWriter o)
        {
            o.WriteLine("项目 " + Fields(data.Xmxx.DicData) + " | 招投标 " + Fields(data.Ztbxx.DicData));
            foreach (var gc in data.gGcList)
            {
                o.WriteLine("工程 Lb=" + gc.Lb + " " + Fields(gc.DicData));
                // A project's four row lists are printed one after another in this order.
                foreach (var row in new[] { gc.ListFbfx, gc.ListCsxm, gc.ListQtxm, gc.ListQtxmEx }.SelectMany(l => l))
                {
                    Print(row, o, "  ");
                }
            }
        }

        private static void Print(QingBiaoData row, TextWriter o, string indent)
        {
            o.WriteLine(indent + row.DataType + " " + Fields(row.DicData));
            // OtherChildren are printed before ListRcj, each level two spaces further in.
            foreach (var child in row.OtherChildren.Concat(row.ListRcj))
            {
                Print(child, o, indent + "  ");
            }
        }

        private static string Fields(System.Collections.Generic.Dictionary<string, string> dic)
        {
            // Each pair prints as Key=Value, separated by spaces; an empty dictionary gives an
            // empty string.
            return string.Join(" ", dic.Select(p => p.Key + "=" + p.Value));
        }
    }
}
