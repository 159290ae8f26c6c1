/*
 * Builds the DataTables for the blind-bid ("暗标") check export and adds them to the shared DataSet
 * `ds`. GetABYHExcel drives the work. For summary templates it first adds a summary sheet. It then
 * adds the check-item table from GetAnBiaoTable, followed by one error-detail table from
 * GetAnBiaoErrDatilaTable for each error-detail group. Sheet order in `ds` follows this add order.
 * The constructor must run first, because every method writes into `ds` or `dtExcel`. A few static
 * helpers cast `object` arguments to DataTable and forward the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data;
using System.Text.RegularExpressions;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLEntity;
using Newtonsoft.Json;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        public ImportExcel()
        {
            // Both containers start empty. Later methods only add tables or rows to them, so each
            // instance gathers its output from this point on.
            dtExcel = new DataTable();
            ds = new DataSet();
        }


        #region 开标一览表
        /// <summary>
        /// 获取开标一览表的内容
        /// </summary>
        public void GetABYHExcel()
        {
            try
            {
                // The summary sheet comes before the check tables, which places it first in `ds`.
                if (!string.IsNullOrEmpty(QingBiaoContext.TemplateType) && QingBiaoContext.IsSummaryTemplate(QingBiaoContext.TemplateType))
                {
                    ds.Tables.Add(Sheet_qbjghz());
                }

                // Regex.Split returns a single empty element for an empty result string and throws
                // on null. The catch below handles the null case.
                string[] anBiaoMath = Regex.Split(QingBiaoContext.AnBiaoInfo.CheckResult, AnBiaoResultSeparator());
                if (anBiaoMath.Length > 0)
                {
                    ds.Tables.Add(GetAnBiaoTable(anBiaoMath));
                    //暗标错误项明细
                    if (QingBiaoContext.QingBiaoData.listAnBiaoErrDetail.Count() > 0)
                    {
                        // Every group becomes a separate sheet. DataSet rejects a second table
                        // with a name it already holds, so two groups whose first messages reduce
                        // to the same name throw here. The catch then stops the remaining groups
                        // from being added.
                        foreach (QingBiao_Data_AnBiaoErrDetail anBiaoErrDetail in QingBiaoContext.QingBiaoData.listAnBiaoErrDetail)
                        {
                            ds.Tables.Add(GetAnBiaoErrDatilaTable(anBiaoErrDetail));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure is only logged. Any tables added before it stay in `ds`, so the export
                // can be partial.
                Log.Write2LogFiles(string.Format(ErrorLogFormat(), ex.Message, DateTime.Now, ex.StackTrace));
            }
        }

        /// <summary>
        /// 获取暗标检测检测项Table
        /// </summary>
        /// <param name="anBiaoFath"></param>
        /// <returns></returns>
        public DataTable GetAnBiaoTable(string[] anBiaoFath)
        {
            DataTable dtAnbiao = null;
            Dictionary<string, string> dicListTitle = null; Dictionary<string, string> dictcheckListResult = null;
            Dictionary<string, string> dicListKey = null;

            dtAnbiao = new DataTable();
            //字段名
            dtAnbiao.Columns.Add(AnBiaoItemColumn(), typeof(System.String));
            dtAnbiao.Columns.Add(AnBiaoResultColumn(), typeof(System.String));

            dicListKey = Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetCheckList();
            dicListTitle = Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetCheckListRequirement();
            dictcheckListResult = Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetCheckListResult(anBiaoFath);

            // When the parsed result is empty, the table keeps only its two columns and still gets
            // a sheet name.
            if (dictcheckListResult.Count > 0)
            {
                foreach (var dic in dicListKey)
                {
                    DataRow dr = dtAnbiao.NewRow();
                    // Indexing the dictionary throws KeyNotFoundException if an item name has no
                    // requirement entry. The same applies below to a key with no parsed result.
                    dr[AnBiaoItemColumn()] = dic.Value + AnBiaoItemSeparator() + dicListTitle[dic.Value];
                    // Only an exact match with the match flag counts as passing. Any other value,
                    // including an empty one, gets the other text.
                    dr[AnBiaoResultColumn()] = !string.IsNullOrEmpty(dictcheckListResult[dic.Key]) && dictcheckListResult[dic.Key] == AnBiaoMatchFlag() ? AnBiaoMatchText() : AnBiaoOtherText();

                    dtAnbiao.Rows.Add(dr);
                }
            }

            //暗标检测规则表TableName
            dtAnbiao.TableName = AnBiaoSheetName();

            return dtAnbiao;
        }

        /// <summary>
        /// 获取暗标检测错误明细Table
        /// </summary>
        /// <param name="anBiaoErrDetail"></param>
        /// <returns></returns>
        public DataTable GetAnBiaoErrDatilaTable(QingBiao_Data_AnBiaoErrDetail anBiaoErrDetail)
        {
            var dtAnbiaoErrDatil = new DataTable();

            //字段名
            dtAnbiaoErrDatil.Columns.Add(ErrMsgColumn(), typeof(System.String));
            dtAnbiaoErrDatil.Columns.Add(CheckPointTypeColumn(), typeof(System.String));
            dtAnbiaoErrDatil.Columns.Add(ErrorTypeColumn(), typeof(System.String));
            dtAnbiaoErrDatil.Columns.Add(ErrorContentColumn(), typeof(System.String));
            dtAnbiaoErrDatil.Columns.Add(PositionColumn(), typeof(System.String));
            if (QingBiaoContext.GetTemplateCode(QingBiaoContext.TemplateType) == PageNumberTemplateCode())
            {
                dtAnbiaoErrDatil.Columns.Add(PageNumberColumn(), typeof(System.String));
            }
            dtAnbiaoErrDatil.Columns.Add(StandardValueColumn(), typeof(System.String));
            dtAnbiaoErrDatil.Columns.Add(RemarkColumn(), typeof(System.String));

            string errMsg = string.Empty;
            if (anBiaoErrDetail.listAnBiaoErrDetail.Count() > 0)
            {
                // The first error's message names the sheet. For an empty list, errMsg stays empty
                // and the sheet name is just the prefix.
                errMsg = anBiaoErrDetail.listAnBiaoErrDetail.First().errMsg;
            }

            if (anBiaoErrDetail.listAnBiaoErrDetail.Count() > 0)
            {
                foreach (CheckPointError item in anBiaoErrDetail.listAnBiaoErrDetail)
                {
                    DataRow dr = dtAnbiaoErrDatil.NewRow();
                    dr[ErrMsgColumn()] = item.errMsg;
                    dr[CheckPointTypeColumn()] = item.CheckPointType;
                    dr[ErrorTypeColumn()] = item.ErrorType;
                    dr[ErrorContentColumn()] = item.ErrorContent;
                    dr[PositionColumn()] = item.Position;
                    if (QingBiaoContext.GetTemplateCode(QingBiaoContext.TemplateType) == PageNumberTemplateCode())
                    {
                        dr[PageNumberColumn()] = item.PageNumber;
                    }
                    dr[StandardValueColumn()] = item.StandardValue;
                    dr[RemarkColumn()] = item.Remark;

                    dtAnbiaoErrDatil.Rows.Add(dr);
                }
            }

            //表名中去掉工作表名称不允许的字符
            foreach (string invalidChar in SheetNameInvalidChars())
            {
                errMsg = errMsg.Replace(invalidChar, "");
            }
            dtAnbiaoErrDatil.TableName = AnBiaoErrSheetPrefix() + errMsg;

            return dtAnbiaoErrDatil;
        }

        #endregion

        /// <summary>
        /// 按检查类型添加检查信息行
        /// </summary>
        /// <param name="checkInfo"></param>
        private void AddCheckInfoRow(QingBiao_Set_DQCheckInfoMx checkInfo)
        {
            // The new row is stored in the shared field before the type check. For an unknown type
            // it is left unattached and dropped.
            dr = dtExcel.NewRow();
            // CheckInfoTypes and CheckInfoLabels are parallel arrays. The index of the type in the
            // first picks the label in the second.
            int index = Array.IndexOf(CheckInfoTypes(), checkInfo.CheckType);
            if (index < 0)
            {
                return;
            }

            dr[CheckItemColumn()] = CheckInfoLabels()[index];
            // The value comes from the check type alone, not from other fields of checkInfo.
            dr[CheckValueColumn()] = CheckInfoHelper.GetValue(checkInfo.CheckType).ToString();
            dtExcel.Rows.Add(dr);
        }

        /// <summary>
        /// Both arguments are cast directly. A non-DataTable or non-string argument throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetTableName(object table, object name)
        {
            ((DataTable)table).TableName = (string)name;
        }

        internal static object GetColumns(object table)
        {
            // Returns the table's live column collection, typed as object.
            return ((DataTable)table).Columns;
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }
    }

}
