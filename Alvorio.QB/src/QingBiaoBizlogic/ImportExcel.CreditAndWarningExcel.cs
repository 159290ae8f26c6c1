/*
 * Turns lists held on Common.QB into DataTables for Excel export. The Gen methods each build one
 * named table: device indicators as Sheet1, component details as Sheet2, bad behaviours, and
 * original warnings. GetQYXYExcel and GetYJTXExcel add their table to the shared DataSet ds. They
 * catch any failure, write it to the log file, and show an error dialog instead of rethrowing.
 * GenExcelTable_Rcj and GenExcelTable_CsfHj only return their tables; adding them to ds is left to
 * the caller.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Alvorio.CommonUI.Forms;
using System.Data;
using NPOI.SS.UserModel;
using Alvorio.QB.QingBiaoModel;
using System.Runtime.CompilerServices;
using NPOI.HSSF.UserModel;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// 生成表格
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        DataTable GenExcelTable_Rcj()
        {
            // Both branches below fill these eight string columns the same way, so a column added
            // here must be filled in both loops.
            DataTable dt = new DataTable();
            dt.Columns.Add("设备编号", typeof(string));
            dt.Columns.Add("设备类别", typeof(string));
            dt.Columns.Add("指标名称", typeof(string));
            dt.Columns.Add("指标单位", typeof(string));
            dt.Columns.Add("指标阀值", typeof(string));
            dt.Columns.Add("国内现状", typeof(string));
            dt.Columns.Add("装置厂家", typeof(string));
            dt.Columns.Add("满足投产", typeof(string));
            // The Sx list takes priority whenever it is non-null, even if it is empty. An empty Sx
            // list gives a header-only sheet and does not fall back to the other list.
            if (Common.QB.listKzjBj_RcjDjSx != null)
            {
                for (int i = 0; i < Common.QB.listKzjBj_RcjDjSx.Count(); i++)
                {
                    DataRow deviceRow = dt.NewRow();
                    deviceRow["设备编号"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].DeviceCode);
                    deviceRow["设备类别"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].DeviceCategory);
                    deviceRow["指标名称"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].IndicatorName);
                    deviceRow["指标单位"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].IndicatorUnit);
                    deviceRow["指标阀值"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].Threshold);
                    deviceRow["国内现状"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].DomesticStatus);
                    deviceRow["装置厂家"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].Manufacturer);
                    deviceRow["满足投产"] = Convert.ToString(Common.QB.listKzjBj_RcjDjSx[i].Commissioning);
                    dt.Rows.Add(deviceRow);
                }
            }
            else
            {
                // Reached only when listKzjBj_RcjDjSx is null. This loop reads listKzjBj_RcjDj
                // without its own null check.
                for (int i = 0; i < Common.QB.listKzjBj_RcjDj.Count(); i++)
                {
                    DataRow deviceRow = dt.NewRow();
                    deviceRow["设备编号"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].DeviceCode);
                    deviceRow["设备类别"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].DeviceCategory);
                    deviceRow["指标名称"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].IndicatorName);
                    deviceRow["指标单位"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].IndicatorUnit);
                    deviceRow["指标阀值"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].Threshold);
                    deviceRow["国内现状"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].DomesticStatus);
                    deviceRow["装置厂家"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].Manufacturer);
                    deviceRow["满足投产"] = Convert.ToString(Common.QB.listKzjBj_RcjDj[i].Commissioning);
                    dt.Rows.Add(deviceRow);
                }
            }
            // The sheet name is fixed, so a second table from this method cannot go into the same
            // DataSet without renaming.
            dt.TableName = "Sheet1";
            return dt;
        }
        /// <summary>
        /// 生成表格
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        DataTable GenExcelTable_CsfHj()
        {
            // The table is a label/value layout rather than a device list. Column 0 holds the row
            // label and column 1 the value, despite the reused column headers.
            DataTable dt = new DataTable();
            dt.Columns.Add("设备编号", typeof(string));
            dt.Columns.Add("设备类别", typeof(string));
            DataRow modelRow = dt.NewRow();
            modelRow[0] = "组件型号";
            // Indexes 0 and 1 are read unconditionally, so listKzjBj_CsfHj needs at least two
            // entries here.
            modelRow[1] = Common.QB.listKzjBj_CsfHj[0];
            dt.Rows.Add(modelRow);
            DataRow manufacturerRow = dt.NewRow();
            manufacturerRow[0] = "组件厂家";
            manufacturerRow[1] = Common.QB.listKzjBj_CsfHj[1];
            dt.Rows.Add(manufacturerRow);
            DataRow lengthRow = dt.NewRow();
            lengthRow[0] = "组件长度";
            // The length row is added in every case. With exactly two entries, for example, its
            // value cell stays DBNull and the sheet shows the label with an empty cell.
            if(Common.QB.listKzjBj_CsfHj.Count()>2)
            {
                lengthRow[1] = Common.QB.listKzjBj_CsfHj[2];
 
            }
        

            dt.Rows.Add(lengthRow);
            // Paired with Sheet1 from GenExcelTable_Rcj, the two tables map to separate sheets.
            dt.TableName = "Sheet2";
            return dt;
        }


        #region 事件方法区域

        /// <summary>
        /// 获取表格附件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetQYXYExcel()
        {
            // The table is added even when listBadBehavior is empty, so the export then holds a
            // header-only sheet.
            try
            {
                DataTable dt = GenQYXYExcelTable();
                // DataSet table names must be unique. A second call with the same ds throws
                // DuplicateNameException on 不良行为, which lands in the catch below.
                ds.Tables.Add(dt);

            }
            catch (Exception ex)
            {
                // Message and stack trace are logged together, and the user sees only a generic
                // dialog.
                Log.Write2LogFiles("生成表格报错:" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageForm("生成表格出现错误！", 2).Show();
            }

        }
        /// <summary>
        /// 生成表格
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        DataTable GenQYXYExcelTable()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("序号", typeof(int));
            dt.Columns.Add("测量类型", typeof(string));
            dt.Columns.Add("不良行为", typeof(string));
            dt.Columns.Add("处置措施", typeof(string));
            // A Xu value that cannot convert to Int32 throws here and aborts the whole table
            // through the caller's catch.
            for (int i = 0; i < Common.QB.listBadBehavior.Count(); i++)
            {
                DataRow behaviorRow = dt.NewRow();
                // Unlike the warning table, this column is int, so sorting in the export is
                // numeric.
                behaviorRow["序号"] = Convert.ToInt32(Common.QB.listBadBehavior[i].Xu);
                behaviorRow["测量类型"] = Common.QB.listBadBehavior[i].MeasureType;
                behaviorRow["不良行为"] = Common.QB.listBadBehavior[i].BadBehaviorTitle;
                behaviorRow["处置措施"] = Common.QB.listBadBehavior[i].Measure;
                dt.Rows.Add(behaviorRow);
            }
            // This name is the sheet name in the export and the key in ds.
            dt.TableName = "不良行为";
            return dt;
        }

        /// <summary>
        /// 获取表格附件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetYJTXExcel()
        {
            try
            {
                // Unlike GetQYXYExcel, an empty warning list adds no table at all, so consumers of
                // ds must not assume 原始提醒表 exists.
                if (Common.QB.listOriginalWarn.Count() > 0)
                {
                    DataTable dt = GenYJTXExcelTable();
                    ds.Tables.Add(dt);
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("生成表格报错:" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageForm("生成表格出现错误！", 2).Show();
            }

        }

        /// <summary>
        /// 生成表格
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        DataTable GenYJTXExcelTable()
        {
            DataTable dt = new DataTable();

            // The string column accepts the Int32 assigned below, so the number still round-trips
            // as text.
            dt.Columns.Add("序号", typeof(string));
            dt.Columns.Add("班组", typeof(string));
            dt.Columns.Add("个人", typeof(string));

            for (int i = 0; i < Common.QB.listOriginalWarn.Count(); i++)
            {
                DataRow warnRow = dt.NewRow();
                // The column is typed string, so the Int32 is stored back as its text form.
                warnRow["序号"] = Convert.ToInt32(Common.QB.listOriginalWarn[i].Xu);
                warnRow["班组"] = Convert.ToString(Common.QB.listOriginalWarn[i].Team);
                warnRow["个人"] = Convert.ToString(Common.QB.listOriginalWarn[i].Person);
                dt.Rows.Add(warnRow);
            }
            // Same naming rule as above: one 原始提醒表 per DataSet.
            dt.TableName = "原始提醒表";
            return dt;
        }
        #endregion
    }
}
