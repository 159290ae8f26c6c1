/*
 * Declares the shared model for a clearing run: user, runtime environment, project parameters,
 * settings, check statements, comparison rows, check results and return objects. Almost every
 * member is an auto-property, so defaults come from the language: bools false, numbers zero,
 * strings and uninitialised lists null. Only some lists are created with their owner; the settings
 * lists and the statement holders are not, so they stay null until assigned. QingBiao_Set.current
 * is the only member that reads state, returning GlobalQingBiao.gSet on each access. Several
 * classes are partial and gain more members alongside, and the constant classes supply fixed table
 * names and keys.
 */
using System.Collections.Generic;
using System.Data;
using Alvorio.QB.ZLGLEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>当前用户</summary>
    public partial class QingBiao_User
    {
        public string UserGuid { get; set; }
    }

    /// <summary>运行环境与服务端的清标区域信息</summary>
    public partial class QingBiao_Info
    {
        public string IP { get; set; }
        public string IPAreaName { get; set; }
        public string OSVersion { get; set; }
        public string SoftwareVersion { get; set; }
        public string Mac { get; set; }
        /// <summary>
        /// Created empty with the object; CurQBInfo is separate and stays null until set, and
        /// nothing here requires it to be one of this list's entries.
        /// </summary>
        public List<QingBiaoInfo> listQingBiaoInfo { get; set; } = new List<QingBiaoInfo>();
        public QingBiaoInfo CurQBInfo { get; set; }
    }

    /// <summary>本次清标的项目参数</summary>
    public partial class QingBiao_Pro
    {
        public bool IsEcoCheck { get; set; }
        public bool IsTecCheck { get; set; }
        public bool IsAllowAnBiao { get; set; }
        public bool IsAllowBPHBj { get; set; }
        /// <summary>
        /// Defaults to false, so a new instance reads as not initialised until a caller sets it.
        /// </summary>
        public bool IsInitSuccess { get; set; }
        public bool IsYSQD { get; set; }
        public bool IsKzj { get; set; }
        /// <summary>
        /// Area, city and DLL area codes are independent strings; nothing here keeps them
        /// consistent with one another or with Instance.AreaCode.
        /// </summary>
        public string AreaCode { get; set; }
        public string CityCode { get; set; }
        public string CheckXsdCode { get; set; }
        public string DllAreaCode { get; set; }
        public string XsdMsg { get; set; }
        public string BackXsdMsg { get; set; }
        public string DWName { get; set; }
        public string AnBiaoFormatPath { get; set; }
        public string TechDocFilePath { get; set; }
        /// <summary>
        /// StrError and StrRight are separate texts; neither is cleared when the other is set.
        /// </summary>
        public string StrError { get; set; }
        public string StrRight { get; set; }
        public string QingDanErrorData { get; set; }
    }

    /// <summary>清标设置：检查项、解压方式、XSD 校验与许可号</summary>
    public partial class QingBiao_Set
    {
        /// <summary>
        /// Not stored on the settings object: each read returns GlobalQingBiao.gSet, so two reads
        /// can yield different objects if that global is replaced between them.
        /// </summary>
        public static QingBiao_Set current { get { return GlobalQingBiao.gSet; } }
        public Instance Instance { get; set; }
        /// <summary>
        /// Unlike the lists in the result classes, none of these settings lists is created here, so
        /// enumerating one before it is assigned throws.
        /// </summary>
        public List<QingBiao_Set_DQCheckInfo> listDQCheckInfo { get; set; }
        /// <summary>
        /// Holds detail items directly, whereas listDQCheckInfo groups details per area; nothing
        /// here keeps the two in step.
        /// </summary>
        public List<QingBiao_Set_DQCheckInfoMx> showDQCheckInfo { get; set; }
        public List<QingBiao_Set_NewDBCheckInfo> listNewDBCheckInfo { get; set; }
        public List<QingBiao_Set_DQDecompress> listDQDecompress { get; set; }
        public List<QingBiao_Set_XsdCheck> listDQXsdCheck { get; set; }
        public List<ZLGL_Set_LicenseID> listLicenseID { get; set; }
        /// <summary>
        /// Kept apart from listLicenseID; nothing here ties it to an entry of that list.
        /// </summary>
        public ZLGL_Set_LicenseID LicenseID { get; set; }
        /// <summary>
        /// A System.Data DataSet, null until assigned.
        /// </summary>
        public DataSet MyExportData { get; set; }
    }

    /// <summary>一个区域的检查项</summary>
    public partial class QingBiao_Set_DQCheckInfo
    {
        public string areaCode { get; set; }
        /// <summary>
        /// Null until assigned, so an area entry can exist with no details.
        /// </summary>
        public List<QingBiao_Set_DQCheckInfoMx> QingBiao_Set_DQCheckInfoMxLst { get; set; }
    }

    /// <summary>检查项明细</summary>
    public partial class QingBiao_Set_DQCheckInfoMx
    {
        /// <summary>
        /// isCheck, IsVisibility and IsValid are independent flags, all false on a new item.
        /// </summary>
        public bool isCheck { get; set; }
        public string mType { get; set; }
        public bool IsVisibility { get; set; }
        public string ItemFrom { get; set; }
        public string Table { get; set; }
        public string Mc { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// The error level is text, so comparing levels means comparing strings.
        /// </summary>
        public string errLevel { get; set; }
        public string CheckType { get; set; }
        public string show_type { get; set; }
    }

    /// <summary>新清单库的检查配置</summary>
    public partial class QingBiao_Set_NewDBCheckInfo
    {
        public string XmlCheckType { get; set; }
        /// <summary>
        /// The path is text with no existence check here.
        /// </summary>
        public string LibMDBasePath { get; set; }
    }

    /// <summary>区域的解压方式</summary>
    public partial class QingBiao_Set_DQDecompress
    {
        public string AreaCode { get; set; }
    }

    /// <summary>区域的 XSD 校验代码</summary>
    public partial class QingBiao_Set_XsdCheck
    {
        public string AreaCode { get; set; }
        /// <summary>
        /// One entry per area code, interface and project type, all plain strings; duplicates are
        /// not prevented.
        /// </summary>
        public string Interface { get; set; }
        public string projectType { get; set; }
    }

    /// <summary>加密锁许可号</summary>
    public partial class ZLGL_Set_LicenseID
    {
        public string Company_Code { get; set; }
        public string ZaoJiaServiceCode { get; set; }
        public string QingBiaoServiceCode { get; set; }
        public string AnBiaoServiceCode { get; set; }
        public string AnBiaoSLServiceCode { get; set; }
        public string ChengXiKuServiceCode { get; set; }
        /// <summary>
        /// The four validity dates are unparsed strings, so comparing them with a current date
        /// needs parsing first.
        /// </summary>
        public string DateValidTo { get; set; }
        public string DateValidTo1 { get; set; }
        public string DateValidTo2 { get; set; }
        public string DateValidTo3 { get; set; }
    }

    /// <summary>区域</summary>
    public partial class Instance
    {
        /// <summary>
        /// Created empty; CurAreaInfo and AreaCode are set independently, so nothing here
        /// guarantees the current area is in this list.
        /// </summary>
        public List<Area> AreasInfo { get; set; } = new List<Area>();
        public string AreaCode { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// The server time is kept as text, unparsed.
        /// </summary>
        public string SeverTime { get; set; }
    }

    /// <summary>清标检查语句</summary>
    public partial class QingBiao_Sql
    {
        /// <summary>
        /// Both statement holders are null until assigned, although the lists inside each are
        /// created with them.
        /// </summary>
        public QingBiao_Sql_Old oldCheckSql { get; set; }
        public QingBiao_Sql_New newCheckSql { get; set; }
    }

    public partial class QingBiao_Sql_Old
    {
        /// <summary>
        /// Created empty, so a holder with no statements loaded enumerates as empty rather than
        /// throwing.
        /// </summary>
        public List<QingBiao_Sql_BSJC> listOldCheckSqlBsjc { get; set; } = new List<QingBiao_Sql_BSJC>();
        public List<QingBiao_Sql_KZJ> listOldCheckSqlKzj { get; set; } = new List<QingBiao_Sql_KZJ>();
        public List<QingBiao_Sql_TBTZ> listOldCheckSqlTbtz { get; set; } = new List<QingBiao_Sql_TBTZ>();
    }

    public partial class QingBiao_Sql_New
    {
        public List<QingBiao_Sql_BSJC> listNewCheckSqlBsjc { get; set; } = new List<QingBiao_Sql_BSJC>();
        public List<QingBiao_Sql_KZJ> listNewCheckSqlKzj { get; set; } = new List<QingBiao_Sql_KZJ>();
        public List<QingBiao_Sql_TBTZ> listNewCheckSqlTbtz { get; set; } = new List<QingBiao_Sql_TBTZ>();
    }

    /// <summary>标书检查语句</summary>
    public partial class QingBiao_Sql_BSJC
    {
        public string Table { get; set; }
        public string XiaQu { get; set; }
        /// <summary>
        /// The statement is raw text; Table, XiaQu and ErrorCode travel with it as plain strings.
        /// </summary>
        public string Sql { get; set; }
        public string ErrorCode { get; set; }
    }

    /// <summary>控制价比较语句</summary>
    public partial class QingBiao_Sql_KZJ
    {
        public string Type { get; set; }
        public string XiaQu { get; set; }
        public string Sql { get; set; }
        /// <summary>
        /// Key is a free string with no uniqueness enforced across entries.
        /// </summary>
        public string Key { get; set; }
    }

    /// <summary>投标头语句</summary>
    public partial class QingBiao_Sql_TBTZ
    {
        public string Type { get; set; }
        public string XiaQu { get; set; }
        public string Sql { get; set; }
    }

    /// <summary>所有计总价的一行：单位、序号、投标总价</summary>
    public partial class QingBiao_Data_KzjBj_TbZj
    {
        public string DanWeiGuid { get; set; }
        /// <summary>
        /// Typed object, so readers must convert OrderNum and TouBiaoTotal before comparing or
        /// summing them.
        /// </summary>
        public object OrderNum { get; set; }
        public object TouBiaoTotal { get; set; }
    }

    public partial class QingBiao_Data_KzjBj_TbDj
    {
        /// <summary>
        /// Row_ID is long here but int in the labour-material and measure rows.
        /// </summary>
        public long Row_ID { get; set; }
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNO { get; set; }
        public string QingDanName { get; set; }
        public string QingDanNO { get; set; }
        public string XiangMuTZ { get; set; }
        /// <summary>
        /// Prices are strings in this row type but doubles in QingBiao_Data_KzjBj_CsfDj.
        /// </summary>
        public string ZongHeUnitPrice { get; set; }
        public string ZongHeTotalPrice { get; set; }
        /// <summary>
        /// The ratio and its display text are separate fields; setting one never updates the other.
        /// </summary>
        public double UnitPercent { get; set; }
        public string ShowUnitPercent { get; set; }
    }

    public partial class QingBiao_Data_KzjBj_RcjDj
    {
        public int Row_ID { get; set; }
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNO { get; set; }
        public string QingDanName { get; set; }
        public string QingDanNO { get; set; }
        public string XiangMuTZ { get; set; }
        public string LaborUnitPrice { get; set; }
        public string MaterialUnitPrice { get; set; }
        public string MachineUnitPrice { get; set; }
        public string OverheadUnitPrice { get; set; }
        /// <summary>
        /// Each Show* string is stored apart from its price field and is not derived from it here.
        /// </summary>
        public string ShowLaborUnitPrice { get; set; }
        public string ShowMaterialUnitPrice { get; set; }
        public string ShowMachineUnitPrice { get; set; }
        public string ShowOverheadUnitPrice { get; set; }
    }

    public partial class QingBiao_Data_KzjBj_CsfDj
    {
        public int Row_ID { get; set; }
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNO { get; set; }
        public string MeasureItemName { get; set; }
        public string MeasureItemId { get; set; }
        public string Xmtz { get; set; }
        /// <summary>
        /// Doubles here, so a missing price reads as 0 rather than null.
        /// </summary>
        public double ZongHeUnitPrice { get; set; }
        public double ZongHeTotalPrice { get; set; }
        public double UnitPercent { get; set; }
        public string ShowUnitPercent { get; set; }
    }

    /// <summary>投标函附录</summary>
    public partial class QingBiao_Data_TbTz_Qdxx
    {
        public string qdzbdl { get; set; }
        public string qdxmmc { get; set; }
        public string qdtbdw { get; set; }
        public string qdtbzj { get; set; }
        public string qdbdbm { get; set; }
        public string qdLock { get; set; }
        public string qdMackey { get; set; }
        /// <summary>
        /// Created empty, so a header with no message rows enumerates as empty.
        /// </summary>
        public List<QingBiao_Data_TbTz_QingDanMessage> listTbTz_QingDanMessage { get; set; } = new List<QingBiao_Data_TbTz_QingDanMessage>();
    }

    public partial class QingBiao_Data_TbTz_QingDanMessage
    {
        /// <summary>
        /// Xh is an int and defaults to 0 until set.
        /// </summary>
        public int Xh { get; set; }
        public string DwgcNo { get; set; }
        public string Dwgc { get; set; }
        public string Qdjmssh { get; set; }
        public string MachineMac { get; set; }
    }

    /// <summary>暗标检查结果</summary>
    public partial class QingBiao_Data_AnBiao
    {
        /// <summary>
        /// ErrCnt defaults to 0 and is not derived from any error list.
        /// </summary>
        public int ErrCnt { get; set; }
        public string CheckResult { get; set; }
    }

    public partial class QingBiao_Data_AnBiaoErrDetail
    {
        public string ErrType { get; set; }
        /// <summary>
        /// Not created with the object, so it is null until assigned.
        /// </summary>
        public List<CheckPointError> listAnBiaoErrDetail { get; set; }
    }

    public partial class QingBiao_Date_QingDanAccordCheck
    {
        public string projcode { get; set; }
        public string projname { get; set; }
        public string sjname { get; set; }
        public string pcode { get; set; }
        public string pname { get; set; }
        public string classcode { get; set; }
        public string ErrorType { get; set; }
        /// <summary>
        /// repetition is text in each check-result type, not a count.
        /// </summary>
        public string repetition { get; set; }
    }

    public partial class QingBiao_Date_QingDanItem
    {
        public string qingdanname { get; set; }
        public string qdtype { get; set; }
        public string cqingdan { get; set; }
        public string tendercode { get; set; }
        public string qingdanresult { get; set; }
        public string projname { get; set; }
        public string repetition { get; set; }
    }

    public partial class QingBiao_Date_MeasureAccordCheck
    {
        public string classcode { get; set; }
        public string pcode { get; set; }
        public string pname { get; set; }
        public string projcode { get; set; }
        public string projname { get; set; }
        public string priceflag { get; set; }
        public string cid { get; set; }
        public string ErrorType { get; set; }
        public string repetition { get; set; }
    }

    public partial class QingBiao_Date_MeasuresXMCheck
    {
        public string projcode { get; set; }
        public string projname { get; set; }
        public string pcode { get; set; }
        public string pname { get; set; }
        public string meapcode { get; set; }
        public string meapname { get; set; }
        public string cid { get; set; }
        public string repetition { get; set; }
    }

    public partial class QingBiao_Date_OtherAccordCheck
    {
        public string formname { get; set; }
        public string pname { get; set; }
        public string pcode { get; set; }
        public string itemname { get; set; }
        public string rowlength { get; set; }
        public string workload { get; set; }
        public string pagename { get; set; }
        public string repetition { get; set; }
    }

    public partial class QingBiao_Date_QuFeiCheck
    {
        public string classcode { get; set; }
        public string projname { get; set; }
        public string ditemcode { get; set; }
        public string ditemname { get; set; }
        public string dworkload { get; set; }
        public string dprice { get; set; }
        public string dcompany { get; set; }
        public string repetition { get; set; }
        /// <summary>
        /// The stored rate and its display text are independent strings.
        /// </summary>
        public string GuiDingFL { get; set; }
        public string GuiDingFL_show { get; set; }
    }

    public partial class QingBiao_Date_MathErrors
    {
        public string classcode { get; set; }
        public string ProductionDateVersion { get; set; }
        public string AddTime { get; set; }
        public string UpdateTime { get; set; }
        public string moreinfo_error { get; set; }
        public string model_type { get; set; }
        /// <summary>
        /// Every value, including amounts and times, is kept as a string.
        /// </summary>
        public string bigmount { get; set; }
    }

    /// <summary>清单模板内的一条清单</summary>
    public partial class QD_TB_QingDan
    {
        public string DanWeiGuid { get; set; }
        public string BiaoDuanGuid { get; set; }
        public string JjcxId { get; set; }
        public string DanWeiGCName { get; set; }
        public string DanWeiGCNo { get; set; }
        public string Mc { get; set; }
        public string Bh { get; set; }
        public string Xmtz { get; set; }
        /// <summary>
        /// Nullable doubles, so an absent price or cost stays null and is not confused with 0.
        /// </summary>
        public double? Dj { get; set; }
        public double? Rgf { get; set; }
        public double? Clf { get; set; }
        public double? Jxf { get; set; }
        public double? Glf { get; set; }
    }

    /// <summary>措施项目模板内的一条措施项目</summary>
    public partial class QD_CsXm_QingDan : QD_TB_QingDan
    {
    }

    /// <summary>清单标各 Sheet 页发现的错误</summary>
    public partial class QD_Data_Errors
    {
        /// <summary>
        /// IsOK is a long, not a bool; FielName and FielValue are spelled as they stand and must be
        /// used that way.
        /// </summary>
        public string ErrorCode { get; set; }
        public long IsOK { get; set; }
        public string FielName { get; set; }
        public string FielValue { get; set; }
    }

    /// <summary>不平衡报价信息</summary>
    public partial class BphInfo
    {
    }

    /// <summary>当前项目</summary>
    public partial class MyProject
    {
    }

    /// <summary>返回结果</summary>
    public partial class ReturnInfo
    {
        /// <summary>
        /// isSuccess defaults to false, so an object returned without setting it reads as a
        /// failure.
        /// </summary>
        public bool isSuccess { get; set; }
        public string msg { get; set; }
    }

    /// <summary>检查结果列表的列与数据源</summary>
    public partial class QBItemResult
    {
        /// <summary>
        /// Both data sources are typed object and must be cast by whoever binds them.
        /// </summary>
        public object FileDataSource { get; set; }
        public object dList { get; set; }
        /// <summary>
        /// A list of grid columns from the UI library in use, null until assigned.
        /// </summary>
        public List<DSkin.Controls.DSkinGridListColumn> listColumn { get; set; }
    }

    /// <summary>清单标错误表名</summary>
    public static partial class ConstSymbol
    {
        /// <summary>
        /// Each constant's value is the same text as its name.
        /// </summary>
        public const string QD_SHEHE_XM_BGSJ = "QD_SHEHE_XM_BGSJ";
        public const string QD_SHEHE_QD = "QD_SHEHE_QD";
        public const string QD_SHEHE_TB = "QD_SHEHE_TB";
        public const string QD_SHEHE_CSXM = "QD_SHEHE_CSXM";
        public const string QD_SHEHE_QTXM = "QD_SHEHE_QTXM";
    }

    public static partial class Constant
    {
        public static class CACHE_KEY
        {
            /// <summary>
            /// The cache key is a plain string; a matching string used elsewhere reaches the same
            /// entry.
            /// </summary>
            public const string QINGBIAO_SET = "QINGBIAO_SET";
        }

        public static class NodeConstact
        {
            /// <summary>
            /// The value "All" is compared as text, so case and spelling must match exactly.
            /// </summary>
            public const string NODE_CheckConfigInfo_All = "All";
        }
    }
}

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>暗标文件路径的查找结果</summary>
    public partial class AnBiaoReturnInfo : ReturnInfo
    {
        /// <summary>
        /// Adds the found path to ReturnInfo's isSuccess and msg; it stays null when no path is
        /// set.
        /// </summary>
        public string anBiaoFilePath { get; set; }
    }
}
