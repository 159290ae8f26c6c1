/*
 * Builds the data for a control-price export. GetKzjbjExcel fills the shared DataSet ds with four
 * named DataTables in a fixed order, each built from the QingBiao_Date object held in
 * Session["QingBiaoData"]. The builders shown here copy plain fields straight into cells and pass
 * stored numeric fields through HelpClass.DecryptForExcel first. Every access reads that session
 * object again, so it must be present before the export starts: a missing entry makes the as-cast
 * yield null, and the first member access then throws NullReferenceException.
 */
using DataBaseInterFace;
using Alvorio.KF11b.CommonUI;
using Alvorio.QB.QingBiaoModel;
using Alvorio.XSDHelper;
using log4net;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// 控制价编价
        /// </summary>
        private void GetKzjbjExcel()
        {
            // Appends the total-price, unit-price, Rcj and CsfHj tables in that order. Each table
            // is named by its builder before it is added, and ds keeps them in the order they were
            // added.
            DataTable dt = null;
            dt = GenExcelTable_TbZj();
            ds.Tables.Add(dt);

            dt = GenExcelTable_TbDj();
            ds.Tables.Add(dt);

            dt = GenExcelTable_Rcj();
            ds.Tables.Add(dt);

            dt = GenExcelTable_CsfHj();
            ds.Tables.Add(dt);
        }

        /// <summary>
        /// Builds a fixed three-row table of item and amount pairs from listKzjBj_TbZj. Index 0 is
        /// the investment control price, index 1 the safe-construction fee and index 2 the fee
        /// total.
        /// </summary>
        private DataTable GenExcelTable_TbZj()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("项目");
            dt.Columns.Add("单位（万元）");

            DataRow dr = dt.NewRow();
            dr[0] = "投资控制价";
            // Indexes 0 and 1 are read without a check, so the list needs at least two entries or
            // this throws ArgumentOutOfRangeException.
            dr[1] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbZj[0];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr[0] = "安全文明施工费";
            dr[1] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbZj[1];
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr[0] = "规费之和";
            // The fee-total row is added in every case. When the list has only two entries, its
            // amount cell is left DBNull.
            if ((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbZj.Count > 2)
            {
                dr[1] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbZj[2];
            }
            dt.Rows.Add(dr);

            dt.TableName = "控制价编价_投标总价表";

            return dt;
        }

        /// <summary>
        /// Lays out the same ten columns whether or not listKzjBj_TbDjSx exists. When it exists,
        /// its items come first, followed by a 单价措施清单合计 summary row. The listKzjBj_TbDj items are
        /// appended after that in both cases.
        /// </summary>
        private DataTable GenExcelTable_TbDj()
        {
            DataTable dt = null;
            if ((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx != null)
            {
                dt = new DataTable();
                dt.Columns.Add("序号", typeof(int));
                dt.Columns.Add("项目名称", typeof(string));
                dt.Columns.Add("计量单位", typeof(string));
                dt.Columns.Add("工程数量", typeof(double));
                dt.Columns.Add("控制单价（元）", typeof(string));
                dt.Columns.Add("控制综合单价（元）", typeof(double));
                dt.Columns.Add("控制合价（元）", typeof(string));

                dt.Columns.Add("工程内容", typeof(string));
                dt.Columns.Add("判断", typeof(string));
                dt.Columns.Add("判断1", typeof(string));

                DataRow dr;
                // These rows fill only the first seven columns, so 工程内容 and the two 判断 columns
                // stay empty for them.
                for (int i = 0; i < (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx.Count; i++)
                {
                    dr = dt.NewRow();
                    dr[0] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx[i].xh;
                    dr[1] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx[i].mc;
                    dr[2] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx[i].dw;
                    dr[3] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx[i].gcsl);
                    dr[4] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx[i].djs);
                    dr[5] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx[i].djsz);
                    dr[6] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDjSx[i].hjs);
                    dt.Rows.Add(dr);
                }

                dr = dt.NewRow();
                dr[1] = "单价措施清单合计";
                // The total goes under 控制单价（元） in column 4, and apart from the name column it is
                // the only cell set in this row.
                dr[4] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).tbDjCsqdHj);
                dt.Rows.Add(dr);
            }
            else
            {
                // This branch adds no summary row, so the table ends up holding only the
                // listKzjBj_TbDj rows.
                dt = new DataTable();
                dt.Columns.Add("序号", typeof(int));
                dt.Columns.Add("项目名称", typeof(string));
                dt.Columns.Add("计量单位", typeof(string));
                dt.Columns.Add("工程数量", typeof(double));
                dt.Columns.Add("控制单价（元）", typeof(string));
                dt.Columns.Add("控制综合单价（元）", typeof(double));
                dt.Columns.Add("控制合价（元）", typeof(string));

                dt.Columns.Add("工程内容", typeof(string));
                dt.Columns.Add("判断", typeof(string));
                dt.Columns.Add("判断1", typeof(string));
            }

            DataRow dr1;
            // This loop runs in both branches, so listKzjBj_TbDj must not be null, or reading
            // Count throws.
            for (int i = 0; i < (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj.Count; i++)
            {
                dr1 = dt.NewRow();
                dr1[0] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].xh;
                dr1[1] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].mc;
                dr1[2] = (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].dw;
                dr1[3] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].gcsl);
                dr1[4] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].djs);
                dr1[5] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].djsz);
                dr1[6] = HelpClass.DecryptForExcel((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].hjs);
                // A null or empty gcnr is replaced by "" before it is decrypted.
                dr1[7] = HelpClass.DecryptForExcel(string.IsNullOrEmpty((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].gcnr) ? "" : (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].gcnr);
                dr1[8] = HelpClass.DecryptForExcel(string.IsNullOrEmpty((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].type) ? "" : (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].type);
                dr1[9] = HelpClass.DecryptForExcel(string.IsNullOrEmpty((Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].type) ? "" : (Session["QingBiaoData"] as QingBiao_Date).listKzjBj_TbDj[i].fl);
                dt.Rows.Add(dr1);
            }

            dt.TableName = "控制价编价_投标单价表";

            return dt;
        }
    }
}
