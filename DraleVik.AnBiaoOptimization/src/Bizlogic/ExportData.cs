/*
 * Copies six statistics columns from a source table into a new table inside a fresh DataSet, then
 * exports a DataSet to a spreadsheet file, shows a notice and opens the file's folder. The DataSet
 * returned by getDataSet can be passed straight to ExportToXls.
 */
using Alvorio;
using Alvorio.CommonUI;
using Alvorio.CommonUI.Forms;
using DraleVik;
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Alvorio.QB;
using Alvorio.QB.Bizlogic.COM;

namespace DraleVik.AnBiaoOptimization.Bizlogic
{
    public class ExportData
    {
        /// <summary>
        /// Holds the DataSet built by the latest getDataSet call; each call starts a new one
        /// containing only its own table.
        /// </summary>
        DataSet ds = new DataSet();

        /// <summary>
        /// After writing the file, the message names the table, and Process.Start on the directory
        /// path opens it in the shell.
        /// </summary>
        public void ExportToXls(DataSet dataset, string file, string tablename)
        {
            //导出
            ExportToExcel.Export(dataset, file);
            new MessageForm(tablename + "数据已导出到", 1).ShowDialog();

            //操作完成自动打开文件夹
            var filepath = Path.GetDirectoryName(file);
            var FilePath = Process.Start(filepath);
        }
        public DataSet getDataSet(DataTable table, string tablename)
        {
            DataTable dt = new DataTable();
            // Every column holds strings, so numbers and percentages lose their type; the source
            // must contain all six names or the row indexer throws.
            dt.Columns.Add("compileType", typeof(string));
            dt.Columns.Add("trialFileSum", typeof(string));
            dt.Columns.Add("InvalidFile", typeof(string));
            dt.Columns.Add("agreeMentSum", typeof(string));
            dt.Columns.Add("errorSum", typeof(string));
            dt.Columns.Add("invalidPercentage", typeof(string));
            dt.TableName = tablename;
            for (int i = 0; i <table.Rows.Count;i++)
            {
                var dr= dt.NewRow();
                // Convert.ToString turns a DBNull cell into an empty string.
                dr["compileType"]=Convert.ToString(table.Rows[i]["compileType"]);
                dr["trialFileSum"] = Convert.ToString(table.Rows[i]["trialFileSum"]);
                dr["InvalidFile"] = Convert.ToString(table.Rows[i]["InvalidFile"]);
                dr["agreeMentSum"] = Convert.ToString(table.Rows[i]["agreeMentSum"]);
                dr["errorSum"] = Convert.ToString(table.Rows[i]["errorSum"]);
                dr["invalidPercentage"] = Convert.ToString(table.Rows[i]["invalidPercentage"]);
                dt.Rows.Add(dr);
            }
            // A new DataSet each call keeps earlier results from accumulating tables.
            ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }

    }
}
