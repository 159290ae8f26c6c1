// Stand-in for the old bill engine plug-in (Alvorio.QB.QingBiaoPlug.dll): only the members OldQingDanPlug calls.
// Each bill is imported with the shared BillImport: one element, one row of the table named after it.
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QdHandle;

namespace Alvorio.QB.QingBiaoPlug.BackService
{
    public delegate void ProgressBarDelegate(string stepName, string dWName, string dWGCName, int process);

    public class ServiceCenter
    {
        public event ProgressBarDelegate ProgressBarHandler;

        public string AreaCode { get; set; }

        /// <summary>Starts the import of a tender bill.</summary>
        public void ImportQingDan(string stage, object db, DbConnection conn)
        {
            ProgressBarHandler?.Invoke("导入清单", "", "", 0);
        }

        /// <summary>Starts the import of a bid bill.</summary>
        public void ImportQingDan(string stage, string name, object db, DbConnection conn)
        {
            ProgressBarHandler?.Invoke("导入清单", name, "", 0);
        }

        public void ExecuteImportZB(string stage, Stream bill, object db, DbConnection conn, string projectType, string name)
        {
            Import(bill, conn, "ZB", name);
        }

        public void ExecuteImportTB(string stage, string name, string plan, Stream bill, object db, DbConnection conn, string projectType, string fileName)
        {
            Import(bill, conn, "TB", name);
        }

        public void ExecuteImportKZJ(string stage, string name, string plan, Stream bill, object db, DbConnection conn, string projectType, string fileName)
        {
            Import(bill, conn, "KZJ", name);
        }

        private void Import(Stream bill, DbConnection conn, string side, string name)
        {
            BillImport.Import(conn, XDocument.Load(bill), side, true);
            ProgressBarHandler?.Invoke("导入清单", name, "", 100);
        }
    }
}

namespace Alvorio.ZiYang.Util
{
    /// <summary>The bidder machine's identity as the bid file records it: the attribute of that name on the first element carrying it.</summary>
    public class InfoGainHelper
    {
        public string GetHardDiskSerialNumber(string tbFile) { return Read(tbFile, "HardDiskSerialNumber"); }

        public string GetCpuId(string tbFile) { return Read(tbFile, "CpuId"); }

        public string GetComputerName(string tbFile) { return Read(tbFile, "ComputerName"); }

        public string GetMacAddress(string tbFile) { return Read(tbFile, "MacAddress"); }

        private static string Read(string tbFile, string name)
        {
            XAttribute attribute = XDocument.Load(tbFile).Descendants().Select(e => e.Attribute(name)).FirstOrDefault(a => a != null);
            return attribute == null ? "" : attribute.Value;
        }
    }
}
