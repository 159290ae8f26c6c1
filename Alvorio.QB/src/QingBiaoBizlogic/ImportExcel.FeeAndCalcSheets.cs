/*
 * Builds two in-memory tables, one per report sheet, from check results held in the shared Gv.Qb
 * state. Each method declares a fixed set of string columns, then takes its rows from one of two
 * sources chosen by Gv.Qb.QingBiaoConfig.HasErrorData: the error records under a named key of
 * DicQDDataErrors when the flag is set, or a typed list of check results otherwise. The chosen
 * source must be filled before either method is called.
 */
#pragma warning disable 109,1591

namespace Alvorio.QB.QingBiaoBizlogic
{
    using DataBaseInterFace;
    using Alvorio.QB.QingBiaoModel;
    using NPOI.SS.UserModel;
    using System;
    using System.Data;

    public partial class ImportExcel
    {
        //Sheet 签发检查
        public DataTable Sheet_qfjc()
        {
            // Every column is typed as string, so each value is converted with ToString before it
            // is stored; a null field would throw at that call instead of leaving an empty cell.
            DataTable dt = new DataTable();
            dt.TableName = "签发检查";
            dt.Columns.Add("Index",typeof(string));
            dt.Columns.Add("检查日期",typeof(string));
            dt.Columns.Add("检查主体", typeof(string));
            dt.Columns.Add("检查维度", typeof(string));
            dt.Columns.Add("违规情形", typeof(string));
            dt.Columns.Add("价格偏差", typeof(string));
            dt.Columns.Add("处理意见", typeof(string));
            dt.Columns.Add("备注", typeof(string));

            // The flag picks exactly one source, and rows are never merged from both. With the
            // flag set and three records under the key, the table gets three rows and the list is
            // not read.
            if (Gv.Qb.QingBiaoConfig.HasErrorData)
            {
                for (int i = 0; i < Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"].Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    // Each row reads the i-th record through the same key lookup. The column names
                    // written here must match the names added above exactly, or the row indexer
                    // throws.
                    dr["Index"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].Index.ToString();
                    dr["检查日期"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].CheckDate.ToString();
                    dr["检查主体"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].CheckSubject.ToString();
                    dr["检查维度"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].CheckDimension.ToString();
                    dr["违规情形"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].Violation.ToString();
                    dr["价格偏差"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].PriceDeviation.ToString();
                    dr["处理意见"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].Award.ToString();
                    dr["备注"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["初步审查-签发检查"][i].result.ToString();
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                // When the list is empty the loop does not run, and the table comes back with its
                // columns but no rows.
                for (int j = 0; j < Gv.Qb.QingBiao_Date.listQuFeiCheck.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    dr["Index"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].序号.ToString();
                    dr["检查日期"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].检查日期.ToString();
                    dr["检查主体"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].检查主体.ToString();
                    dr["检查维度"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].检查维度.ToString();
                    dr["违规情形"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].违规情形.ToString();
                    dr["价格偏差"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].价格偏差.ToString();
                    dr["处理意见"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].处理意见.ToString();
                    dr["备注"] = Gv.Qb.QingBiao_Date.listQuFeiCheck[j].备注.ToString();
                    dt.Rows.Add(dr);
                }
            }
            // A new table is built on every call, so changes the caller makes to it do not carry
            // into later calls.
            return dt;
        }

        //Sheet 计算纠偏检查
        public DataTable Sheet_jscwjc()
        {
            // Follows the same pattern as the sheet above but has no price deviation column, so it
            // has seven columns in all.
            DataTable dt = new DataTable();
            dt.TableName = "计算纠偏检查";
            dt.Columns.Add("Index", typeof(string));
            dt.Columns.Add("检查日期", typeof(string));
            dt.Columns.Add("检查主体", typeof(string));
            dt.Columns.Add("检查维度", typeof(string));
            dt.Columns.Add("违规情形", typeof(string));
            dt.Columns.Add("处理意见", typeof(string));
            dt.Columns.Add("备注", typeof(string));
            if (Gv.Qb.QingBiaoConfig.HasErrorData)
            {
                for (int i = 0; i < Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"].Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["Index"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"][i].Index.ToString();
                    dr["检查日期"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"][i].CheckDate.ToString();
                    // In this branch the subject, dimension, violation and opinion columns are
                    // filled from Audit, AuditItem, AuditTime and PriceDeviation, so the text in
                    // those cells depends on which source the flag selected.
                    dr["检查主体"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"][i].Audit.ToString();
                    dr["检查维度"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"][i].AuditItem.ToString();
                    dr["违规情形"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"][i].AuditTime.ToString();
                    dr["处理意见"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"][i].PriceDeviation.ToString();
                    dr["备注"] = Gv.Qb.QingBiao_Date.DicQDDataErrors["计算纠偏检查"][i].result.ToString();
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                // The list entries carry fields with the same names as the columns, so this branch
                // copies each field into its column by name.
                for (int j = 0; j < Gv.Qb.QingBiao_Date.listMathErrors.Count; j++)
                {
                    DataRow dr1 = dt.NewRow();
                    dr1["Index"] = Gv.Qb.QingBiao_Date.listMathErrors[j].序号.ToString();
                    dr1["检查日期"] = Gv.Qb.QingBiao_Date.listMathErrors[j].检查日期.ToString();
                    dr1["检查主体"] = Gv.Qb.QingBiao_Date.listMathErrors[j].检查主体.ToString();
                    dr1["检查维度"] = Gv.Qb.QingBiao_Date.listMathErrors[j].检查维度.ToString();
                    dr1["违规情形"] = Gv.Qb.QingBiao_Date.listMathErrors[j].违规情形.ToString();
                    dr1["处理意见"] = Gv.Qb.QingBiao_Date.listMathErrors[j].处理意见.ToString();
                    dr1["备注"] = Gv.Qb.QingBiao_Date.listMathErrors[j].备注.ToString();
                    dt.Rows.Add(dr1);
                }
            }
            return dt;
        }
    }
}
