/*
 * Writes the DataSet to FilePath via ExportToExcel.Export, then launches EXCEL.exe on that path;
 * any exception from either step shows a modal MessageForm instead of propagating.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime;
using System.Windows.Forms;
using Alvorio.CommonUI.Forms;

namespace DraleVik.AnBiaoOptimization.Bizlogic
{
	public class ImportExcel
	{
		public void ImportAll(string FilePath, DataSet ds)
		{
			try
			{
				ExportToExcel.Export(ds, FilePath);
				Process process = new Process();
				process.StartInfo.FileName = "EXCEL.exe";
				process.StartInfo.Arguments = "\"" + FilePath;
				process.Start();
			}
			catch (Exception)
			{
				new MessageForm("导出异常", 2).ShowDialog();
			}
		}
	}
}
