/*
 * Adds further members to partial result classes whose other members sit with the remaining model
 * types. Apart from current, every member is an auto-property with no logic, so values are kept
 * exactly as assigned and nothing is parsed or checked. current is not stored: each read returns
 * GlobalQingBiao.gDate as it is at that moment, so it follows any later replacement of that global
 * and is null whenever it is.
 */
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>Members the Excel export reads</summary>
    public partial class QingBiao_Date
    {
        /// <summary>当前清标结果</summary>
        public static QingBiao_Date current { get { return GlobalQingBiao.gDate; } }
        /// <summary>
        /// Starts as an empty list rather than null, so readers can enumerate it before anything is
        /// added, unless a caller assigns null.
        /// </summary>
        public List<string> listTouBiaoRen { get; set; } = new List<string>();
        public bool IsSncBus { get; set; }
        /// <summary>
        /// Created with the owning object, so its dates can be set directly on a new instance.
        /// </summary>
        public QingBiao_Data_KeyDates KeyDates { get; set; } = new QingBiao_Data_KeyDates();
        /// <summary>单价措施清单合计</summary>
        public string tbDjCsqdHj { get; set; }
    }

    /// <summary>关键日期</summary>
    public partial class QingBiao_Data_KeyDates
    {
        /// <summary>
        /// Dates are held as text; no format is enforced and an unset date stays null.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string PublishDate { get; set; }
        public string DeadlineDate { get; set; }
        public string OpenDate { get; set; }
        public string EvaluateDate { get; set; }
        public string NoticeDate { get; set; }
    }

    public partial class QingBiao_Data_TbTz_Qdxx
    {
        public string ProjectCode { get; set; }
        public string SectionName { get; set; }
        public string TbTz_GE_Input46 { get; set; }
        public string TbTz_GE_Input47 { get; set; }
        public string TbTz_GE_Input48 { get; set; }
        public string TbTz_GE_Input49 { get; set; }
    }

    public partial class QingBiao_Data_TbTz_QingDanMessage
    {
        public string QingdanLiushuihao { get; set; }
        public string QingdanName { get; set; }
        public string QingdanGcname { get; set; }
        public string QingdanProjectCode { get; set; }
        public string QingdanProjectType { get; set; }
        public string i { get; set; }
        public string Bill_Item_No { get; set; }
        public string Project_Name { get; set; }
        public string Bill_Item_Cost { get; set; }
        public string Remark { get; set; }
    }


    public partial class QingBiao_Data_KzjBj_TbDj
    {
        /// <summary>
        /// xh is the only int in this part; the quantities, prices and rates here are strings, so
        /// any arithmetic needs parsing first.
        /// </summary>
        public int xh { get; set; }
        public string mc { get; set; }
        public string dw { get; set; }
        public string gcsl { get; set; }
        public string djs { get; set; }
        public string djsz { get; set; }
        public string hjs { get; set; }
        public string gcnr { get; set; }
        public string type { get; set; }
        public string fl { get; set; }
    }

    public partial class QingBiao_Data_KzjBj_RcjDj
    {
        public string DeviceCode { get; set; }
        public string DeviceCategory { get; set; }
        public string IndicatorName { get; set; }
        public string IndicatorUnit { get; set; }
        public string Threshold { get; set; }
        public string DomesticStatus { get; set; }
        public string Manufacturer { get; set; }
        public string Commissioning { get; set; }
    }



}
