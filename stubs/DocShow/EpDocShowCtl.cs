// Stand-in for Alvorio.ZTB.WebControls.EpDocShowCtl of Alvorio.DocShow, the document viewer that 006's FileShowCtl
// writes into its web page. Written from FileShowCtl's calls: the settings, the document kinds, the script builders
// (IDoc) and the seal count (IPdf). The viewer control itself is not in this repository: the page gets a plain
// <embed> of the document in its place, and a document has no seals.
namespace Alvorio.ZTB.WebControls
{
    public class EpDocShowCtl
    {
        public enum DocType
        {
            DT_PDF,
            DT_OFFICE,
            DT_CEB,
            DT_RTF,
            DT_TXT
        }

        /// <summary>The scripts of one kind of document.</summary>
        public interface IDoc
        {
            string CreateObjScript(EpDocShowCtl ctl, int width, int height);
            string CreateJSObject();
            string InitScript(EpDocShowCtl ctl);
            string OpenScript();
            string CloseScript();
            string FunctionScript(EpDocShowCtl ctl);
        }

        public interface IPdf
        {
            object GetSealCnt(string filePath);
        }

        public string ID { get; set; }
        public DocType DocumentType { get; set; }
        public string ControlType { get; set; }
        public string RegisterKey { get; set; }
        public bool CanOpenCloseFile { get; set; }
        public bool CanHandSignFile { get; set; }
        public bool CanSignFile { get; set; }
        public bool CanPrintFile { get; set; }
    }

    /// <summary>
    /// The PDF viewer (no control type named in config\Config.ini): an &lt;embed&gt; whose source OpenDoc sets.
    /// </summary>
    public class EpDocShowCtlDT_PDF : EpDocShowCtl.IDoc, EpDocShowCtl.IPdf
    {
        public string CreateObjScript(EpDocShowCtl ctl, int width, int height)
        {
            return "<embed id='" + ctl.ID + "Obj' type='application/pdf' width='" + width + "' height='" + height + "'/>";
        }

        public string CreateJSObject()
        {
            return "";
        }

        public string InitScript(EpDocShowCtl ctl)
        {
            return "";
        }

        public string OpenScript()
        {
            return "this.src=filePath;";
        }

        public string CloseScript()
        {
            return "this.src='';";
        }

        public string FunctionScript(EpDocShowCtl ctl)
        {
            return "";
        }

        public object GetSealCnt(string filePath)
        {
            return 0;
        }
    }
}
