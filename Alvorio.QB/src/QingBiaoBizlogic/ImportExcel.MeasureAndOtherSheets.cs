/*
 * Two methods turn review data held in Package.baseFormat, cast to QingBiao_Date, into
 * string-typed DataTables for export. Each method first fixes the column layout, then fills the
 * rows. The column count is not fixed: it grows with the length of a check array on the same
 * object. Package.baseFormat must already hold a QingBiao_Date, or every cast throws
 * InvalidCastException.
 */
using System;
using Alvorio.PingBiao.QingBiao;
using System.Data;
using ExcelHelper;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QBEvaluationClient;
using Alvorio.QB.QingBiaoBizlogic;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// 工程经济标-清单项目量复核表-审查表1
        /// </summary>
        public DataTable Sheet_csdjwljc()
        {
            // Every column is a string, so any non-string source value is stored in the row as its
            // string form.
            DataTable dt = new DataTable();
            dt.Columns.Add("sourceKeys", typeof(string));
            dt.Columns.Add("reviewItemTypeName", typeof(string));
            dt.Columns.Add("bowlNo", typeof(string));
            dt.Columns.Add("tendererCode", typeof(string));
            dt.Columns.Add("tendererName", typeof(string));
            dt.Columns.Add("nature", typeof(string));
            dt.Columns.Add("biddingItemName", typeof(string));
            dt.Columns.Add("bidDocUnit", typeof(string));
            // Adds a block of five columns for each element of listMeasuresXMCheck, numbered from
            // 1. For j = 0 the block is bidDocNum1, measuresNum1, measures1Price,
            // measures1TotalMoney and measures1Desc. An empty array leaves only the fixed columns
            // and remark.
            for (int j = 0; j < ((QingBiao_Date)Package.baseFormat).listMeasuresXMCheck.Length; j++)
            {
                dt.Columns.Add("bidDocNum" + (j + 1), typeof(string));
                dt.Columns.Add("measuresNum" + (j + 1), typeof(string));
                dt.Columns.Add("measures" + (j + 1) + "Price", typeof(string));
                dt.Columns.Add("measures" + (j + 1) + "TotalMoney", typeof(string));
                dt.Columns.Add("measures" + (j + 1) + "Desc", typeof(string));
            }
            dt.Columns.Add("remark", typeof(string));

            DataRow dr;
            // Adds one row for each entry in listQDCsXmQingDan. An empty list returns a table with
            // columns and no rows.
            for (int i = 0; i < ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan.Count; i++)
            {
                dr = dt.NewRow();
                // Tool.GetSourceKey builds the source key from the same fl value that is written
                // to reviewItemTypeName.
                dr["sourceKeys"] = Tool.GetSourceKey(((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].fl);
                dr["reviewItemTypeName"] = ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].fl;
                dr["bowlNo"] = ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].sj_ls_no;
                dr["tendererCode"] = ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].sj_trunit_code;
                dr["tendererName"] = ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].sj_trunit_name;
                dr["nature"] = ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].xz;
                dr["biddingItemName"] = ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].name;
                dr["bidDocUnit"] = ((QingBiao_Date)Package.baseFormat).listQDCsXmQingDan[i].je;
                // This loop is indexed only by j and never by the outer index i. So every row gets
                // the same measure values from listMeasuresXMCheck.
                for (int j = 0; j < ((QingBiao_Date)Package.baseFormat).listMeasuresXMCheck.Length; j++)
                {
                    dr["bidDocNum" + (j + 1)] = ((QingBiao_Date)Package.baseFormat).listMeasuresXMCheck[j].son_qd_num;
                    dr["measuresNum" + (j + 1)] = ((QingBiao_Date)Package.baseFormat).listMeasuresXMCheck[j].son_num;
                    dr["measures" + (j + 1) + "Price"] = ((QingBiao_Date)Package.baseFormat).listMeasuresXMCheck[j].son_dj_tj;
                    dr["measures" + (j + 1) + "TotalMoney"] = ((QingBiao_Date)Package.baseFormat).listMeasuresXMCheck[j].son_zg_tj;
                    dr["measures" + (j + 1) + "Desc"] = ((QingBiao_Date)Package.baseFormat).listMeasuresXMCheck[j].son_mark;
                }
                // The row has to be added here, because NewRow only creates a row with the table's
                // schema. It does not attach the row to the table.
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 工程经济标_其他项目费核算表1
        /// </summary>
        public DataTable Sheet_qtxmfhxjc()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("sourceKeys", typeof(string));
            dt.Columns.Add("reviewItemTypeName", typeof(string));
            dt.Columns.Add("bowlNo", typeof(string));
            dt.Columns.Add("projectRound", typeof(string));
            dt.Columns.Add("tendererCode", typeof(string));
            dt.Columns.Add("tendererName", typeof(string));

            // The array length is cached here. The same count is used both for the column blocks
            // and for the inner fill loop, so every named column exists when it is written.
            int length = ((QingBiao_Date)Package.baseFormat).listOtherAccordCheck.Length;
            for (int j = 0; j < length; j++)
            {
                dt.Columns.Add("expenses" + (j + 1) + "Num", typeof(string));
                dt.Columns.Add("expenses" + (j + 1) + "Name", typeof(string));
                dt.Columns.Add("expenses" + (j + 1) + "TotalMoney", typeof(string));
                dt.Columns.Add("measures" + (j + 1) + "UnitPrice", typeof(string));
            }
            DataRow dr;
            // The row count comes from the list under a single key of DicQDDataErrors. If that key
            // is missing, the indexer throws KeyNotFoundException.
            for (int j = 0; j < ((QingBiao_Date)Package.baseFormat).DicQDDataErrors["二、其他项目经济分析和核算"].Count; j++)
            {
                try
                {
                    dr = dt.NewRow();
                    dr["sourceKeys"] = Tool.GetSourceKey(((QingBiao_Date)Package.baseFormat).DicQDDataErrors["二、其他项目经济分析和核算"][j]);
                    dr["reviewItemTypeName"] = ((QingBiao_Date)Package.baseFormat).DicQDDataErrors["二、其他项目经济分析和核算"][j];
                    // The other dictionary lists are read at the same index j as parallel columns.
                    // Each key must exist, and each list must hold at least as many items as the
                    // counting list. Otherwise the access throws, and the catch below passes the
                    // exception on.
                    dr["bowlNo"] = ((QingBiao_Date)Package.baseFormat).DicQDDataErrors["清单数据错误"][j];
                    dr["projectRound"] = ((QingBiao_Date)Package.baseFormat).DicQDDataErrors["轮次"][j];
                    dr["tendererCode"] = ((QingBiao_Date)Package.baseFormat).DicQDDataErrors["标人账号"][j];
                    dr["tendererName"] = ((QingBiao_Date)Package.baseFormat).DicQDDataErrors["标人"][j];
                    // Like the measure columns in Sheet_csdjwljc, these values depend only on i.
                    // So each row carries the same expense data.
                    for (int i = 0; i < length; i++)
                    {
                        dr["expenses" + (i + 1) + "Num"] = ((QingBiao_Date)Package.baseFormat).listOtherAccordCheck[i].son_qd_num;
                        dr["expenses" + (i + 1) + "Name"] = ((QingBiao_Date)Package.baseFormat).listOtherAccordCheck[i].son_name;
                        dr["expenses" + (i + 1) + "TotalMoney"] = ((QingBiao_Date)Package.baseFormat).listOtherAccordCheck[i].son_jie_tj;
                        dr["measures"+(i+1)+"UnitPrice"] = ((QingBiao_Date)Package.baseFormat).listOtherAccordCheck[i].son_jie_qd_dj;
                    }
                    dt.Rows.Add(dr);
                }
                catch (Exception ex)
                {

                    // The exception is thrown again, so a failure on any row ends the whole
                    // method. No partial table is returned.
                    throw ex;
                }
            }
            return dt;
        }
    }
}
