/*
 * Builds the string-column DataTable layouts used for error, price, summary and bill-of-quantities
 * exports, and fills some of them from shared state in GlobalQingBiao. Which columns appear
 * depends on the IsTecCheck, IsYSQD and IsAllowBPHBj flags, and the Create…Table methods read the
 * same flags when writing rows, so the two must agree. The filled DataSets are returned, or stored
 * in GlobalQingBiao.gSet.MyExportData for the export step. ExcPublics then writes a DataTable to
 * an xlsx workbook through NPOI, splitting the rows across several sheets.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoCommon;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data.Common;

using Alvorio.ZTBIntelligentEvaluation.Common;


namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {


        /// <summary>
        /// Builds an empty table of seven string columns. The last two headers are read from
        /// StrError and StrRight at call time. If either header repeats another column name,
        /// Columns.Add throws DuplicateNameException.
        /// </summary>
        public static DataTable CreateErrorTablePrice()
        {
            DataTable table = new DataTable("Table");


            // Create new Column and add it to the DataTable's Columns collection.
            DataColumn column = table.Columns.Add("序号", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程名称", System.Type.GetType("System.String"));
            column = table.Columns.Add("清单细目编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("清单细目名称", System.Type.GetType("System.String"));

            column = table.Columns.Add(GlobalQingBiao.gPro.StrError, System.Type.GetType("System.String"));
            column = table.Columns.Add(GlobalQingBiao.gPro.StrRight, System.Type.GetType("System.String"));


            return table;

        }

        /// <summary>
        /// Uses the same layout as CreateErrorTablePrice, but a single summary column replaces the
        /// two item columns, giving six columns.
        /// </summary>
        public static DataTable CreateErrorTableSummary()
        {
            DataTable table = new DataTable("Table");


            // Create new DataColumn, set DataType, ColumnName and add to DataTable.
            DataColumn column = table.Columns.Add("序号", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程名称", System.Type.GetType("System.String"));
            column = table.Columns.Add("摘要", System.Type.GetType("System.String"));

            column = table.Columns.Add(GlobalQingBiao.gPro.StrError, System.Type.GetType("System.String"));
            column = table.Columns.Add(GlobalQingBiao.gPro.StrRight, System.Type.GetType("System.String"));




            return table;

        }



        /// <summary>
        /// The column set depends on IsTecCheck. When it is true, three headers switch to their
        /// technical-bid text and the seven trailing columns are left out, giving 10 columns. When
        /// it is false, there are 17 columns. Code that fills cells by name must read the same
        /// flag, or the named column will be missing.
        /// </summary>
        public static DataTable CreateTBPriceDataTable()
        {
            DataTable table = new DataTable("Table");


            // Create new Column and add it to the DataTable's Columns collection.
            DataColumn column = table.Columns.Add("序号", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程名称", System.Type.GetType("System.String"));
            column = table.Columns.Add("清单细目编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("清单细目名称", System.Type.GetType("System.String"));

            column = table.Columns.Add(GlobalQingBiao.gPro.IsTecCheck ? "技术标工料编码" : "市场价编码", System.Type.GetType("System.String"));
            column = table.Columns.Add(GlobalQingBiao.gPro.IsTecCheck ? "技术标工料名称" : "市场价名称", System.Type.GetType("System.String"));
            column = table.Columns.Add("工料规格", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位", System.Type.GetType("System.String"));
            column = table.Columns.Add(GlobalQingBiao.gPro.IsTecCheck ? "技术标单价(元)" : "市场价(元)", System.Type.GetType("System.String"));

            if (!GlobalQingBiao.gPro.IsTecCheck)
            {
                column = table.Columns.Add("甲供定价编码", System.Type.GetType("System.String"));
                column = table.Columns.Add("甲供定价名称", System.Type.GetType("System.String"));
                column = table.Columns.Add("甲供定价规格", System.Type.GetType("System.String"));
                column = table.Columns.Add("甲供定价单位", System.Type.GetType("System.String"));
                column = table.Columns.Add("甲供定价单价", System.Type.GetType("System.String"));

                column = table.Columns.Add("是否暂估材料", System.Type.GetType("System.String"));
                column = table.Columns.Add("备注", System.Type.GetType("System.String"));
            }


            return table;

        }


        /// <summary>
        /// When IsYSQD is false, four amount columns sit between the name and the summary, giving 7
        /// columns. Otherwise there are 3. CreateExcelSummaryTable writes those four cells under
        /// the same condition.
        /// </summary>
        public static DataTable CreateSummaryTableHead()
        {

            DataTable table = new DataTable("Table");

            // Create new Column and add it to the DataTable's Columns collection.
            DataColumn column = table.Columns.Add("单位工程编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程名称", System.Type.GetType("System.String"));

            if (!GlobalQingBiao.gPro.IsYSQD)
            {
                column = table.Columns.Add("暂列金额", System.Type.GetType("System.String"));
                column = table.Columns.Add("专业工程暂估价", System.Type.GetType("System.String"));
                column = table.Columns.Add("计日工", System.Type.GetType("System.String"));
                column = table.Columns.Add("总承包服务费", System.Type.GetType("System.String"));

            }

            column = table.Columns.Add("摘要", System.Type.GetType("System.String"));


            return table;

        }


        /// <summary>
        /// IsAllowBPHBj adds five amount columns after the name, giving 13 columns in total instead
        /// of 8.
        /// </summary>
        public static DataTable CreateQingDanTableHead()
        {

            DataTable table = new DataTable("Table");

            // Create new Column and add it to the DataTable's Columns collection.
            DataColumn column = table.Columns.Add("单位工程编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("单位工程名称", System.Type.GetType("System.String"));

            if (GlobalQingBiao.gPro.IsAllowBPHBj)
            {
                column = table.Columns.Add("暂列金额", System.Type.GetType("System.String"));
                column = table.Columns.Add("专业工程暂估价", System.Type.GetType("System.String"));
                column = table.Columns.Add("材料设备价格变动风险", System.Type.GetType("System.String"));
                column = table.Columns.Add("计日工", System.Type.GetType("System.String"));
                column = table.Columns.Add("总承包服务费", System.Type.GetType("System.String"));

            }


            column = table.Columns.Add("摘要", System.Type.GetType("System.String"));
            column = table.Columns.Add("明细序号", System.Type.GetType("System.String"));
            column = table.Columns.Add("项目类别", System.Type.GetType("System.String"));
            column = table.Columns.Add("子目编码", System.Type.GetType("System.String"));
            column = table.Columns.Add("子目名称", System.Type.GetType("System.String"));
            column = table.Columns.Add("增加金额", System.Type.GetType("System.String"));

            return table;

        }





        #region 生成清单表格


        //全部导出--------已停用
        public static void ExportExcelData1(DataSet ds)
        {


            // Only stores the DataSet reference for a later export step. Nothing is written to
            // disk here.
            GlobalQingBiao.gSet.MyExportData = ds;


        }

        //生成市场价格式
        public static DataSet CreateExcelTB_Price()
        {
            DataSet ds = new DataSet();
            DataTable dt = CreateTBPriceDataTable();


            // Adds one row for each ErrCnt and sets only the sequence cell, numbered from 1; the
            // other cells stay DBNull. If ErrCnt is 0 or less, no rows are added, and the DataSet
            // is returned with no tables rather than null.
            for (int i = 0; i < GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt; i++)
            {

                DataRow dr = dt.NewRow();
                dr["序号"] = Convert.ToString(i + 1);

                dt.Rows.Add(dr);

            }


            if (dt.Rows.Count > 0)
            {
                ds.Tables.Add(dt);
            }


            return ds;
        }



        //生成汇总表格式
        public static DataSet CreateExcelSummaryTable()
        {
            // Returns null when XsdMsg is null or empty. Otherwise it returns a DataSet holding
            // the filled table, or no table if no rows were added.
            DataTable dt_fileHead = CreateSummaryTableHead();

            string xsdMsgTemp = GlobalQingBiao.gPro.XsdMsg;


            DataSet ds = null;
            if (!string.IsNullOrEmpty(xsdMsgTemp))
            {

                ds = new DataSet();

                // Records are separated by '$' and fields within a record by ';'. For example,
                // "A;B;1;2;3;4;note" fills code A, name B, the four amounts 1–4 and the summary
                // "note".
                string[] arrErr = xsdMsgTemp.Split('$');
                if (arrErr.Length > 0)
                {
                    //写入到Table中
                    foreach (string strErr in arrErr)
                    {

                        // Every record must have at least seven fields, because index 6 is always
                        // read; a shorter record throws IndexOutOfRangeException.
                        string[] arrInfo = strErr.Split(';');


                        DataRow dr = dt_fileHead.NewRow();
                        dr["单位工程编码"] = Convert.ToString(arrInfo[0]);
                        dr["单位工程名称"] = Convert.ToString(arrInfo[1]);
                        // The amount cells only exist when IsYSQD is false, matching
                        // CreateSummaryTableHead. Fields 2–5 must still be present in the record
                        // so the summary stays at index 6.
                        if (!GlobalQingBiao.gPro.IsYSQD)
                        {
                            dr["暂列金额"] = Convert.ToString(arrInfo[2]);
                            dr["专业工程暂估价"] = Convert.ToString(arrInfo[3]);
                            dr["计日工"] = Convert.ToString(arrInfo[4]);
                            dr["总承包服务费"] = Convert.ToString(arrInfo[5]);
                        }

                        // Read regardless of IsYSQD, so the field positions are fixed.
                        dr["摘要"] = Convert.ToString(arrInfo[6]);

                        dt_fileHead.Rows.Add(dr);

                    }

                }

                if (dt_fileHead.Rows.Count > 0)
                {

                    ds.Tables.Add(dt_fileHead);
                }





            }


            return ds;


        }

        //生成汇总表错误格式
        public static DataSet CreateExcelSummaryTableError()
        {
            // Has the same body as CreateExcelSummaryTable and reads the same XsdMsg, so both
            // produce identical tables from the same state.
            DataTable dt_fileHead = CreateSummaryTableHead();

            string xsdMsgTemp = GlobalQingBiao.gPro.XsdMsg;


            DataSet ds = null;
            if (!string.IsNullOrEmpty(xsdMsgTemp))
            {

                ds = new DataSet();

                string[] arrErr = xsdMsgTemp.Split('$');
                if (arrErr.Length > 0)
                {
                    //写入到Table中
                    foreach (string strErr in arrErr)
                    {

                        // The same seven-field minimum applies: field 6 is read unconditionally.
                        string[] arrInfo = strErr.Split(';');


                        DataRow dr = dt_fileHead.NewRow();
                        dr["单位工程编码"] = Convert.ToString(arrInfo[0]);
                        dr["单位工程名称"] = Convert.ToString(arrInfo[1]);
                        if (!GlobalQingBiao.gPro.IsYSQD)
                        {
                            dr["暂列金额"] = Convert.ToString(arrInfo[2]);
                            dr["专业工程暂估价"] = Convert.ToString(arrInfo[3]);
                            dr["计日工"] = Convert.ToString(arrInfo[4]);
                            dr["总承包服务费"] = Convert.ToString(arrInfo[5]);
                        }


                        dr["摘要"] = Convert.ToString(arrInfo[6]);
                        dt_fileHead.Rows.Add(dr);

                    }



                }

                if (dt_fileHead.Rows.Count > 0)
                {

                    ds.Tables.Add(dt_fileHead);
                }





            }


            return ds;


        }







        //生成清单表格式
        public static DataSet CreateExcelQingdanTable_QingDan()
        {
            // QingDanErrorData holds a JSON-serialized DataSet. With DataSetConverter, each
            // top-level JSON property becomes a table named after that property. Returns null when
            // the string is null or empty.
            string strJson = GlobalQingBiao.gPro.QingDanErrorData;


            DataSet ds = null;
            if (!string.IsNullOrEmpty(strJson))
            {

                ds = JsonConvert.DeserializeObject<DataSet>(strJson, new DataSetConverter());


            }


            return ds;


        }



        //生成市场价格式
        public static void ExportToExcelTB_Price(DataSet ds)
        {


            // Like ExportExcelData1, this only hands the DataSet to the shared export slot.
            GlobalQingBiao.gSet.MyExportData = ds;


        }





        #endregion


        #region 输出数据



        /// <summary>
        /// 导出设置的最大行
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="dtMain">数据集</param>
        /// <param name="iMaxRows">最大行数</param>
        public void ExcPublics(System.IO.FileInfo strFileName, DataTable dtMain, int iMaxRows)
        {
            ///导出datatable的数据到excel文件  
            NPOI.XSSF.UserModel.XSSFWorkbook book = null;
            // Rows are split into sheets of iMaxRows each, named Sheet0, Sheet1 and so on.
            book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            // Because the loop runs up to sheetCnt inclusive, 250 rows with iMaxRows 100 give
            // sheetCnt 2 and three sheets holding 100, 100 and 50 rows. With 200 rows, the third
            // sheet holds only the header row. An iMaxRows of 0 throws DivideByZeroException.
            int sheetCnt = dtMain.Rows.Count / iMaxRows;
            for (int i = 0; i <= sheetCnt; i++)
            {
                NPOI.XSSF.UserModel.XSSFSheet sheet = null;

                sheet = (NPOI.XSSF.UserModel.XSSFSheet)book.CreateSheet("Sheet" + i);

                //表头
                int k = 0;
                for (k = 0; k < dtMain.Columns.Count; k++)
                {
                    String strColumnName = Convert.ToString(dtMain.Columns[k].ColumnName);



                    // Row 0 is created on the first column and reused for the rest, so each sheet
                    // repeats the full header.
                    NPOI.SS.UserModel.IRow row1 = sheet.GetRow(0) ?? sheet.CreateRow(0);



                    NPOI.SS.UserModel.ICell cell = row1.CreateCell(k);
                    cell.SetCellValue(strColumnName);

                }

                for (int iRow = 0; iRow < iMaxRows; iRow++)
                {
                    // The source index is the sheet-local row plus i × iMaxRows. For example, on
                    // Sheet1 with iMaxRows 100, iRow 5 reads table row 105. The loop stops once
                    // that index passes the last row.
                    if (iRow + i * iMaxRows >= dtMain.Rows.Count)
                    {
                        break;
                    }

                    for (int iCol = 0; iCol < dtMain.Columns.Count; iCol++)
                    {
                        // Every value, numbers included, is written as text. DBNull becomes an
                        // empty string.
                        String strValue = Convert.ToString(dtMain.Rows[iRow + i * iMaxRows][iCol]);
                        // Data starts at sheet row 1, just below the header, and the row is
                        // created once per table row.
                        NPOI.SS.UserModel.IRow newRow = sheet.GetRow(iRow + 1) ?? sheet.CreateRow(iRow + 1);

                        NPOI.SS.UserModel.ICell cellTemp = newRow.CreateCell(iCol);
                        cellTemp.SetCellValue(strValue);
                    }


                }

            }




            //如果存在这个文件，则删除
            String strFileName01 = strFileName.FullName;
            // Deleting first matters because FileMode.OpenOrCreate does not truncate. Writing a
            // shorter workbook over a larger existing file would otherwise leave stale trailing
            // bytes.
            if (System.IO.File.Exists(@strFileName01))
            {
                System.IO.File.Delete(@strFileName01);
            }
            //创建文件  
            System.IO.FileStream file = new System.IO.FileStream(@strFileName01, System.IO.FileMode.OpenOrCreate);
            //写入  
            book.Write(file);
            //关闭    
            file.Close();
        }






        public void BiaoShuFileOpenSave()
        {

        }




        public void QingdanFileOpenSave(String strLocalPath)
        {
        }








        #endregion
    }
}
