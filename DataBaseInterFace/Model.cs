// DataBaseInterFace.Model: the in-memory model of a cost XML file (project, unit projects, bill rows) and the
// import mapping, missing from the repository; written from the callers in Alvorio.ImportMem.
using System;
using System.Collections.Generic;

namespace DataBaseInterFace.Model
{
    /// <summary>Kind of a bill row.</summary>
    public enum EnumDataType
    {
        Null, FenBu, QingDan, Cs, De, ZhdjZcMx, DeQuFeiMx, Aqwmf, Dwhz, Qtxm, Zlje, Zygczg, Jrg, JrgMx, ZcbfwfBt,
        Zcbfwf, ZjxmjdkzffjMx, Clzg, FaBaoRenCl, ChengBaoRenZsCl, ChengBaoRenCeCl, PbclMx, Zszb, Qdtz, GfsjEx, Gznr
    }

    /// <summary>A record of the model that holds its fields by name.</summary>
    public interface IDicData
    {
    }

    public class DynamicType
    {
    }

    /// <summary>One mapping of ImportConfig.xml: an element name, its category Lb and field name -> attribute/child element.</summary>
    public class ConfigData_Import
    {
        public string ElementName;
        public string Lb;
        public Dictionary<string, string> DicEleName = new Dictionary<string, string>();
        /// <summary>Whether a row of this mapping is added to the Children of its enclosing row when it ends.</summary>
        public bool NeedSetRelationship = true;
    }

    public class ModelNodes
    {
        /// <summary>An open element of the XML being read.</summary>
        public class ElementNode
        {
            public string XName;
            /// <summary>The fields of the record this element opened (null: none).</summary>
            public Dictionary<string, string> dataDic;
            /// <summary>The row this element opened; an empty row (Lb null) when it opened none.</summary>
            public QingBiaoData qbqd = new QingBiaoData(EnumDataType.Null);

            public ElementNode(string xname)
            {
                XName = xname;
            }
        }
    }

    /// <summary>A cost file: project info (Xmxx), tender info (Ztbxx), unit projects and loose rows.</summary>
    public class XmData
    {
        public Func<string, decimal> str2decimal;
        public bool isByDwgc;
        /// <summary>The project itself (Lb 0): its fields, and the lists of rows outside any unit project.</summary>
        public Dwgc xmdw;
        public Dwgc Xmxx => xmdw;
        public Dwgc Ztbxx = new Dwgc(1);
        public List<Dwgc> gGcList = new List<Dwgc>();
        public List<QingBiaoData> QtxxList = new List<QingBiaoData>();

        public XmData()
        {
            xmdw = new Dwgc(0) { xmParent = this };
        }
    }

    /// <summary>A project part: Lb 0 project, 1 tender info, 2 single project, 3 unit project.</summary>
    public class Dwgc : IDicData
    {
        public int Lb;
        public int Level;
        public XmData xmParent;
        public Func<string, decimal> str2decimal;
        public Dictionary<string, string> DicData = new Dictionary<string, string>();
        public List<QingBiaoData> ListFbfx = new List<QingBiaoData>();
        public List<QingBiaoData> ListCsxm = new List<QingBiaoData>();
        public List<QingBiaoData> ListDwhz = new List<QingBiaoData>();
        public List<QingBiaoData> ListGfsj = new List<QingBiaoData>();
        public List<QingBiaoData> ListJjcx = new List<QingBiaoData>();
        public List<QingBiaoData> ListQtxm = new List<QingBiaoData>();
        public List<QingBiaoData> ListQtxmEx = new List<QingBiaoData>();
        public List<QingBiaoData> ListQtxx = new List<QingBiaoData>();
        public List<QingBiaoData> ListRcjhzMx = new List<QingBiaoData>();

        public Dwgc(int lb)
        {
            Lb = lb;
        }
    }

    /// <summary>A bill row (分部, 清单, 措施, 定额, ...) with its fields and its sub-rows.</summary>
    public class QingBiaoData : IDicData
    {
        public EnumDataType DataType;
        /// <summary>The mapping category the row was read under.</summary>
        public string Lb;
        /// <summary>The element name the row was read from.</summary>
        public string Mc;
        public int Level;
        public int Cslb;
        public int Sublb;
        public QingBiaoData Parent;
        public Func<string, decimal> str2decimal;
        public Dictionary<string, string> DicData = new Dictionary<string, string>();
        public List<QingBiaoData> Children = new List<QingBiaoData>();
        public List<QingBiaoData> OtherChildren = new List<QingBiaoData>();
        public List<QingBiaoData> ListRcj = new List<QingBiaoData>();

        /// <summary>The labour/material/machine kind, from the row's field "Rcjlb".</summary>
        public string Rcjlb
        {
            get
            {
                string v;
                return DicData.TryGetValue("Rcjlb", out v) ? v : null;
            }
        }

        public QingBiaoData(EnumDataType dataType)
        {
            DataType = dataType;
        }
    }
}
