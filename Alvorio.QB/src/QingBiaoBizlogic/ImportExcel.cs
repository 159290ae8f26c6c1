/*
 * Builds a DataSet of export sheets from the current bid-clearing data and writes it to an Excel
 * file. ImportAll drives the run: it prepares the shared dtExcel table and fills and adds sheets
 * according to the QingBiaoExportSet.Current flags. It then hands ds to ExportToExcel.Export.
 * dtExcel, ds and dr are instance state shared by these methods, so dtExcel needs its columns
 * before Sheet_qbjghz or GetQBJGExcel add rows to it. Sheet_qdfhxjc builds its own table and
 * returns it without touching ds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.QB.QingBiaoModel;
using Alvorio.CommonExcel;
using System.Data;
using Alvorio.XSDFlag;
using Alvorio.QB.QingBiaoBizlogic.ReadExcel;
using Alvorio.CommonUI.Tools;
using System.Windows.Forms;
using Alvorio.CommonExcel.Excel.Operator;
using Alvorio.QB.QingBiaoBizlogic.DataStatistics;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoBizlogic.DataClean;
using System.Diagnostics;
using System.IO;
using System.Management;
using Alvorio.QB.QingBiaoBizlogic.LogInfo;
using Alvorio.QB.QingBiaoInterface;
using Alvorio.QB.QingBiaoBizlogic.DataDatermine;
using ncAlvorioSplit;
using ZTBLogHelper;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 导入数据
    /// </summary>
    public partial class ImportExcel
    {
        #region 字段
        /// <summary>
        /// Backing list for importDQCheckInfoMx. On the IsExportScore path, ImportAll assigns it
        /// before Sheet_qbjghz and GetQBJGExcel iterate it.
        /// </summary>
        private List<QingBiao_Set_DQCheckInfoMx> dqCheckInfoMx;     //电子评标得分替换数据

        /// <summary>
        /// 电子评标得分替换数据
        /// </summary>
        private List<QingBiao_Set_DQCheckInfoMx> importDQCheckInfoMx
        {
            get { return dqCheckInfoMx; }
            set { dqCheckInfoMx = value; }
        }

        /// <summary>
        /// ds collects every sheet added during ImportAll and is the object passed to
        /// ExportToExcel.Export. dtExcel is the summary table. dr is reused as scratch for each row
        /// appended to dtExcel.
        /// </summary>
        DataSet ds;
        DataTable dtExcel;              //预处理excel表
        DataRow dr;
        #endregion

        #region 导入数据
        /// <summary>
        /// 导入数据
        /// </summary>
        public void ImportAll(string FilePath, int type = 0)
        {
            try
            {
                // 评标指数 is typed int, so string values assigned to it later are converted by
                // DataRow to integers.
                this.dtExcel.TableName = "QBJG";
                this.dtExcel.Columns.Add("项目编号", typeof(string));
                this.dtExcel.Columns.Add("评标指数", typeof(int));
                if (QingBiaoExportSet.Current.IsExportScore)
                {
                    // Keeps only checked items whose mType is 客观项. ToList takes a snapshot, so
                    // later changes to showDQCheckInfo do not alter this run.
                    importDQCheckInfoMx = QingBiao_Set.current.showDQCheckInfo.Where(f => f.isCheck && f.mType == "客观项").ToList();
                    // Sheet_qbjghz returns dtExcel itself, so rows GetQBJGExcel appends afterwards
                    // land in the same sheet already held by ds.
                    ds.Tables.Add(Sheet_qbjghz());
                    GetQBJGExcel();//导入清标结果表
                    GetTBTZExcel();//导入投标通知
                    if (QingBiaoExportSet.Current.IsExportBFHBJ)
                    {
                        ds.Tables.Add(GetBFHBJExcel());
                    }
                    if (QingBiaoExportSet.Current.IsExportKzj)
                    {
                        GetKzjbjExcel();//导入控制价表
                    }
                    GetYJTXExcel();//导入意见和提醒
                }
                if (QingBiaoExportSet.Current.IsExportABYH)
                {
                    GetABYHExcel();//导入按比用户
                }
                if (QingBiaoExportSet.Current.IsExportXSD && QingBiaoExportSet.Current.ExportType == "XSD")
                {
                    GetXSDExcel();//导入项目表
                }
                // Export is skipped with a dialog only when the target file exists and IsFileInUse
                // reports it busy. A file that does not exist yet goes straight to export.
                if (File.Exists(FilePath) && IsFileInUse(FilePath))
                {
                    new MessageForm("导入失败，路径不能为空！", 2).ShowDialog();
                }
                else
                {
                    ExportToExcel.Export(ds, FilePath);
                    // With the default type 0, a dialog is shown and the folder containing
                    // FilePath is opened through Process.Start. Any other type exports without a
                    // dialog.
                    if (type == 0)
                    {
                        new MessageForm("导入文件格式错误，请导入电子评估表模板范本文件！", 1).ShowDialog();
                        Process.Start(Path.GetDirectoryName(FilePath));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any step above is logged with its stack trace and shown in a
                // dialog, not rethrown. The caller therefore cannot tell a failed export from a
                // successful one.
                Log.Write2LogFiles("导入失败！（" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageForm("导入失败，导入文件格式错误！", 2).ShowDialog();
            }
        }

        #region Excel导入
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <returns></returns>
        public DataTable Sheet_hz()
        {
            // Returns the shared instance, not a copy, so callers see and change the same rows
            // ImportAll built.
            return this.dtExcel;
        }

        public DataTable Sheet_qbjghz()
        {
            if (QingBiaoExportSet.Current.IsExportScore)
            {
                importDQCheckInfoMx.ForEach(AddCheckInfoRow);
            }
            if (QingBiaoExportSet.Current.IsExportABYH)
            {
                dr = dtExcel.NewRow();
                dr["项目编号"] = "得分";
                // Stores the bidder count as text. For example, 3 bidders give "3", which the int
                // column holds as 3.
                dr["评标指数"] = QingBiao_Date.current.listTouBiaoRen.Count.ToString();
                dtExcel.Rows.Add(dr);
            }
            if (QingBiaoExportSet.Current.IsExportXSD && QingBiaoExportSet.Current.ExportType == "XSD")
            {
                dr = dtExcel.NewRow();
                dr["项目编号"] = "评标结果字段";
                // Flag row: "1" when an XSDField list is configured, "0" when it is null or empty.
                dr["评标指数"] = string.IsNullOrEmpty(QingBiaoExportSet.Current.XSDField) ? "0" : "1";
                dtExcel.Rows.Add(dr);
            }

            return dtExcel;
        }


        /// <summary>
        /// 导入清标结果表
        /// </summary>
        public void GetQBJGExcel()
        {
            // Row-adding errors are logged and swallowed, so ImportAll goes on with the remaining
            // sheets.
            try
            {
                if (QingBiaoExportSet.Current.IsExportScore)
                {
                    importDQCheckInfoMx.ForEach(AddCheckInfoRow);
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标结果表读取失败！（" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        #region 导入评标set.xml
        public void GetXSDExcel()
        {
            try
            {
                DataTable dtXSD = new DataTable();
                dtXSD.TableName = "项目表";
                dtXSD.Columns.Add("数据类型", typeof(string));
                if (!string.IsNullOrEmpty(QingBiaoExportSet.Current.XSDField))
                {
                    // Split keeps empty segments, so "A;;B" yields three rows with a blank middle
                    // one. An empty setting skips the loop but still adds an empty 项目表 sheet.
                    string[] XSDField = QingBiaoExportSet.Current.XSDField.Split(new char[] { ';' });
                    for (int i = 0; i < XSDField.Length; i++)
                    {
                        DataRow drXSD2 = dtXSD.NewRow();
                        drXSD2["数据类型"] = XSDField[i];
                        dtXSD.Rows.Add(drXSD2);
                    }
                }
                ds.Tables.Add(dtXSD);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("项目表读取失败！（" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #region 导入清单比对结果表
        /// <summary>
        /// 导入清单比对结果表
        /// </summary>
        public DataTable Sheet_qdfhxjc()
        {
            DataTable dt = new DataTable();
            dt.TableName = "QDBD";
            dt.Columns.Add("项目编号", typeof(string));
            dt.Columns.Add("数据类型", typeof(string));
            dt.Columns.Add("比对项名称", typeof(string));
            dt.Columns.Add("比对条件", typeof(string));
            dt.Columns.Add("是否符合电子招标文件评分办法", typeof(string));
            dt.Columns.Add("不符合原因", typeof(string));
            dt.Columns.Add("建议处理意见", typeof(string));
            if (QingBiaoExportSet.Current.IsQDDataError)
            {
                QingBiao_Date date = QingBiao_Date.current;
                // The row count comes from the XSD_项目编号 list. Every other key read below must
                // exist and hold at least as many entries, because each is read at the same index
                // i.
                for (int i = 0; i < date.DicQDDataErrors["XSD_项目编号"].Count; i++)
                {
                    DataRow row = dt.NewRow();
                    row["项目编号"] = Convert.ToString(date.DicQDDataErrors["XSD_项目编号"][i]);
                    // 数据类型 takes the value stored under XSD_企业名称_开标一览表.
                    row["数据类型"] = Convert.ToString(date.DicQDDataErrors["XSD_企业名称_开标一览表"][i]);
                    row["比对项名称"] = Convert.ToString(date.DicQDDataErrors["XSD_比对项名称"][i]);
                    row["比对条件"] = Convert.ToString(date.DicQDDataErrors["XSD_比对条件"][i]);
                    row["是否符合电子招标文件评分办法"] = Convert.ToString(date.DicQDDataErrors["XSD_是否符合电子招标文件评分办法"][i]);
                    row["不符合原因"] = Convert.ToString(date.DicQDDataErrors["XSD_不符合原因"][i]);
                    row["建议处理意见"] = Convert.ToString(date.DicQDDataErrors["XSD_建议处理意见"][i]);
                    dt.Rows.Add(row);
                }
            }
            else
            {
                // Maps each entry's fields to the seven columns in order: projcode, projname,
                // sjname, pcode, pname, classcode, repetition. An empty list yields a table with
                // only headers.
                List<QingBiao_Date_QingDanAccordCheck> qdbd = QingBiao_Date.current.listQingDanAccordCheck;
                for (int j = 0; j < qdbd.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    dr["项目编号"] = Convert.ToString(qdbd[j].projcode);
                    dr["数据类型"] = Convert.ToString(qdbd[j].projname);
                    dr["比对项名称"] = Convert.ToString(qdbd[j].sjname);
                    dr["比对条件"] = Convert.ToString(qdbd[j].pcode);
                    dr["是否符合电子招标文件评分办法"] = Convert.ToString(qdbd[j].pname);
                    dr["不符合原因"] = Convert.ToString(qdbd[j].classcode);
                    dr["建议处理意见"] = Convert.ToString(qdbd[j].repetition);
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
        #endregion
        #endregion
        #endregion
    }
}
