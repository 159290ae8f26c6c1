// Constants the checks name: a table or column
// name is the one the code's own SQL uses for the same thing, else the plainest name of the constant's meaning.
namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>Column names of the bid measure-item rows (PingBiao_TB_MeasureItem).</summary>
    public static class DBColNames
    {
        /// <summary>
        /// The value is "Row_ID", with an underscore the constant name lacks. Only the value
        /// reaches SQL or a column lookup, so the value must match the table while the constant
        /// name can change freely.
        /// </summary>
        public const string MeasureItem_Rowid = "Row_ID";
        public const string MeasureItem_BiaoDuanGuid = "BiaoDuanGuid";
        public const string MeasureItem_MeasureItemID = "MeasureItemID";
        public const string MeasureItem_OrderNum = "OrderNum";
        public const string MeasureItem_MeasureItemType = "MeasureItemType";
        public const string MeasureItem_MeasureItemName = "MeasureItemName";
        public const string MeasureItem_Unit = "Unit";
        public const string MeasureItem_Quantity = "Quantity";
        public const string MeasureItem_ZongHeUnitPrice = "ZongHeUnitPrice";
        public const string MeasureItem_ZongHeTotalPrice = "ZongHeTotalPrice";
        public const string MeasureItem_LaborUnitPrice = "LaborUnitPrice";
        public const string MeasureItem_MaterialUnitPrice = "MaterialUnitPrice";
        public const string MeasureItem_MachineUnitPrice = "MachineUnitPrice";
        public const string MeasureItem_OverheadUnitPrice = "OverheadUnitPrice";
        public const string MeasureItem_Profit = "Profit";
        public const string MeasureItem_RiskUnitPrice = "RiskUnitPrice";
        public const string MeasureItem_Zgj = "Zgj";
        public const string MeasureItem_Zgr = "Zgr";
        public const string MeasureItem_Zcf = "Zcf";
        public const string MeasureItem_Fcf = "Fcf";
        public const string MeasureItem_FeiLv = "FeiLv";
        public const string MeasureItem_QuFeiJS = "QuFeiJS";
        public const string MeasureItem_Jsgz = "Jsgz";
        public const string MeasureItem_Gcnr = "Gcnr";
        public const string MeasureItem_Xmtz = "Xmtz";
        public const string MeasureItem_GCType = "GCType";
        /// <summary>
        /// The constant name is upper case but the value is "DanWeiGCNO". Only the value is used
        /// for matching, so the casing of the constant name has no effect.
        /// </summary>
        public const string MeasureItem_DANWEIGCNO = "DanWeiGCNO";
        public const string MeasureItem_DanWeiGCName = "DanWeiGCName";
        public const string MeasureItem_DanWeiGuid = "DanWeiGuid";
        public const string MeasureItem_DanWeiName = "DanWeiName";
        public const string MeasureItem_DuoQueX = "DuoQueX";
        public const string MeasureItem_ISBiaoDi = "ISBiaoDi";
        public const string MeasureItem_ISValidCheckTZ = "ISValidCheckTZ";
        public const string MeasureItem_ISMathErrCheckTZ = "ISMathErrCheckTZ";
        /// <summary>
        /// This constant and the next two name the _OK companion columns of the composite unit
        /// price, the composite total and the item name.
        /// </summary>
        public const string MeasureItem_ZongHeUnitPrice_OK = "ZongHeUnitPrice_OK";
        public const string MeasureItem_ZongHeTotalPrice_OK = "ZongHeTotalPrice_OK";
        /// <summary>
        /// Unlike its neighbours, this constant name drops the MeasureItem_ prefix and the ItemName
        /// part, while its value is "MeasureItemName_OK".
        /// </summary>
        public const string Measure_OK = "MeasureItemName_OK";
    }

    /// <summary>Texts written to the error rows of the employer-supplied material (CF_) and day-work (JrgNF_) checks.</summary>
    public static class PingBiao_StaticString
    {
        /// <summary>
        /// Several CF_ texts repeat JrgNF_ texts word for word, but each constant is separate.
        /// Editing one group leaves the matching text in the other group unchanged.
        /// </summary>
        public const string CF_QueXiang = "缺项";
        public const string CF_DuoXiang = "多项";
        public const string CF_ChongFu = "重复";
        public const string CF_Equals = "不符";
        /// <summary>
        /// This value is the CF_Equals text with a prefix added, so the two constants are not
        /// negations of each other despite the names Equals and NotEquals.
        /// </summary>
        public const string CF_NotEquals = "名称不符";
        public const string CF_GuiGeBuXiangFu = "规格不符";
        public const string CF_DanWeiBuXiangFu = "单位不符";
        public const string CF_DanJiBuXiangFu = "单价不符";
        /// <summary>
        /// The JrgNF_ group has no texts for GuiGe or DanJia but adds SLBuXiangFu, so the two
        /// groups do not pair up one to one.
        /// </summary>
        public const string JrgNF_QueXiang = "缺项";
        public const string JrgNF_DuoXiang = "多项";
        public const string JrgNF_ChongFu = "重复";
        public const string JrgNF_NotEquals = "名称不符";
        public const string JrgNF_DanWeiBuXiangFu = "单位不符";
        public const string JrgNF_SLBuXiangFu = "数量不符";
        public const string Eval_OKFbrqd_ErrorDescription_Detail2Other_QueXiang_JianLi = "投标缺少招标中的项";
        public const string Eval_OKFbrqd_ErrorDescription_Detail2Other_DuoXiang_JianLi = "投标多出招标中没有的项";
        public const string Eval_OKFbrqd_ErrorDescription_Detail2Other_ChongFu = "投标中重复的项";
        public const string Eval_OKFbrqd_ErrorDescription_Detail2Other_Equals = "投标与招标不一致";
        public const string Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_BiaoZhunWenJian = "招标:";
        public const string Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiSheZhi = ";";
        public const string Eval_OKFbrqd_ErrorDescription_Detail2Other_NotEquals_JianLiShouZhi = "";
        public const string ErrorTypeName_Eval_OK_Fbrgycl = "发包人供应材料";
        public const string ErrorTypeName_Eval_OK_JiRiGMX = "计日工";
    }

    /// <summary>The shared error table of the Eco_TD measure-item and provisional-material checks.</summary>
    public static class GlobalValues
    {
        /// <summary>
        /// The value equals the constant's own name. Renaming the constant leaves the table alone,
        /// but changing the value points every user at another table.
        /// </summary>
        public const string QB_TONGDA_Err_Result = "QB_TONGDA_Err_Result";
        /// <summary>
        /// Comma-separated with no spaces, 18 names. Its first thirteen match
        /// PingBiao_Error_OtherItem's list in the same order; it then has TiaoZhengJE where that
        /// list has OperateDate, and it ends with an extra RowID_QingDanItem.
        /// </summary>
        public const string QB_TONGDA_Err_Result_Field = "Guid,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,TiaoZhengJE,Memo,ErrorDescription,ErrorType,RowID_QingDanItem";
    }

    /// <summary>The error table of the CynoVio day-work and employer-supplied material checks.</summary>
    public static class EvalTableAndField
    {
        public const string tableName_PingBiao_Error_OtherItem = "PingBiao_Error_OtherItem";
        /// <summary>
        /// 17 names, with OperateDate between TiaoZhengType and Memo. Anything that fills rows by
        /// position must put a date value in that slot.
        /// </summary>
        public const string fieldList_PingBiao_Error_OtherItem = "Guid,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorNum,TiaoZhengTotal,TiaoZhengType,OperateDate,Memo,ErrorDescription,ErrorType";
    }

    /// <summary>SQL of the tender's provisional material prices (PingBiao_ZB_CaiLiaoZGMX), per section and per unit project.</summary>
    public static class ConstDeclare
    {
        /// <summary>
        /// This query and its _Oracle form select the same thirteen columns. Only the parameter
        /// marker differs, @ here and a colon for Oracle, and the bound parameter name stays
        /// p_Key_BiaoDuanGuid.
        /// </summary>
        public const string GetPingBiao_ZB_CaiLiaoZGMX_SQL = "select xh,mc,ggxh,dw,sl,dj,hj,bz,DanWeiGCNO,DanWeiGCName,clbh,rcj_id,gctype from PingBiao_ZB_CaiLiaoZGMX where BiaoDuanGuid=@p_Key_BiaoDuanGuid";
        public const string GetPingBiao_ZB_CaiLiaoZGMX_SQL_Oracle = "select xh,mc,ggxh,dw,sl,dj,hj,bz,DanWeiGCNO,DanWeiGCName,clbh,rcj_id,gctype from PingBiao_ZB_CaiLiaoZGMX where BiaoDuanGuid=:p_Key_BiaoDuanGuid";
        /// <summary>
        /// Adds a DanWeiGCNO filter and returns BiaoDuanGuid plus five more columns under Key_
        /// aliases. Readers of this result must use names such as Key_DanWeiGCNO, and both
        /// p_Key_BiaoDuanGuid and p_Key_DanWeiGCNO must be bound.
        /// </summary>
        public const string GetPingBiao_ZB_CaiLiaoZGMX_SQL01 = "select xh,mc,ggxh,dw,sl,dj,hj,bz,BiaoDuanGuid Key_BiaoDuanGuid,DanWeiGCNO Key_DanWeiGCNO,DanWeiGCName Key_DanWeiGCName,clbh Key_clbh,rcj_id Key_rcj_id,gctype Key_gctype from PingBiao_ZB_CaiLiaoZGMX where BiaoDuanGuid=@p_Key_BiaoDuanGuid and DanWeiGCNO=@p_Key_DanWeiGCNO";
        /// <summary>
        /// Same columns and filters as the @ form, with colon markers for both parameters.
        /// </summary>
        public const string GetPingBiao_ZB_CaiLiaoZGMX_SQL01_Oracle = "select xh,mc,ggxh,dw,sl,dj,hj,bz,BiaoDuanGuid Key_BiaoDuanGuid,DanWeiGCNO Key_DanWeiGCNO,DanWeiGCName Key_DanWeiGCName,clbh Key_clbh,rcj_id Key_rcj_id,gctype Key_gctype from PingBiao_ZB_CaiLiaoZGMX where BiaoDuanGuid=:p_Key_BiaoDuanGuid and DanWeiGCNO=:p_Key_DanWeiGCNO";
    }

    /// <summary>The bill error table of the Eco_JT check.</summary>
    public static class DBTableName
    {
        public const string PingBiao_Eval_QingDanErrorItem_JianTu = "PingBiao_Eval_QingDanErrorItem_JianTu";
    }

    /// <summary>
    /// The column list for the bill error table named in DBTableName, although the member names of
    /// the two classes differ.
    /// </summary>
    public static class DBTableField
    {
        /// <summary>
        /// Twelve names, with QingDanNO and QingDanName where the other error lists have XH and
        /// ItemName, and no Memo, ErrorDescription or TiaoZheng columns.
        /// </summary>
        public const string PingBiao_Eval_QingDanErrorItemList = "Guid,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,QingDanNO,QingDanName,ErrorContent,RightContent,ErrorNum,ErrorType";
    }

    /// <summary>The ISTiaoZheng value of an arithmetic error that starts an adjustment.</summary>
    public static class Infor_Tiaojiao
    {
        /// <summary>
        /// The value is the string "1", not a number, so it must be compared as text. Every check
        /// in DB_PingBiao_Eval_MathErrors passes an empty ISTiaoZheng, so none of its rows hold
        /// this value.
        /// </summary>
        public const string QidongTiaozheng = "1";
    }

    /// <summary>The SQL configuration that DatabaseSettings.CmdSwitch reads by key (Eco_SL price book).</summary>
    public static class ConnectionConfig
    {
        public const string sql = "<e_jt_BiaoParameter><DB_bj_BiaoJiaDingZhi><DeleteByBiaoDuanGuid>delete from bj_BiaoJiaDingZhi where BiaoDuanGuid=@BiaoDuanGuid</DeleteByBiaoDuanGuid></DB_bj_BiaoJiaDingZhi></e_jt_BiaoParameter>";
    }
}
