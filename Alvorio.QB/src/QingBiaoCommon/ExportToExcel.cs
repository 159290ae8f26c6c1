/*
 * Converts between ADO.NET data and legacy binary .xls workbooks using NPOI. Export turns each
 * DataTable of a DataSet into a sheet laid out as a merged title row (row 0) holding the table
 * name, a bold header row (row 1) of column names, and data from row 2, typing each cell by the
 * column's DataType. The file overload just saves that stream to disk. ExcelToDataTable reads the
 * same layout back: header from row 1, data from row 2, column names passed through
 * ReplaceColumnName, plus a generated RowGuid per row.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Alvorio.QB.QingBiaoCommon
{
    public static class ExportToExcel
    {
        /// <summary>
        /// DataSet导出到excel中
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="strFileName">文件路径</param>
        public static void Export(DataSet ds, string strFileName)
        {
            // Export(ds) always returns a MemoryStream.
            using (MemoryStream ms = Export(ds))
            {
                // FileMode.Create makes the file or truncates an existing one, so an earlier
                // export at the same path is overwritten; ToArray copies the whole buffer
                // regardless of the stream's Position.
                using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
        }

        /// <summary>
        /// DataSet导出到excel中
        /// </summary>
        /// <param name="ds">DataSet</param>
        public static MemoryStream Export(DataSet ds)
        {
            // These three styles are created once and shared by every sheet; the per-table code
            // below reassigns their fonts and the date format rather than creating new styles, so
            // the workbook holds three cell styles however many tables or cells are written.
            HSSFWorkbook workbook = new HSSFWorkbook();

            HSSFCellStyle titleStyle = (HSSFCellStyle)workbook.CreateCellStyle();

            HSSFCellStyle cellStyle = (HSSFCellStyle)workbook.CreateCellStyle();

            HSSFCellStyle dateStyle = (HSSFCellStyle)workbook.CreateCellStyle();

            #region 右击文件 属性信息
            {
                // Fixed document properties shown in the file's property dialog; CreateDateTime
                // records the local time of the export.
                NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = "NPOI";
                workbook.DocumentSummaryInformation = dsi;

                NPOI.HPSF.SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
                si.Author = "Alvorio"; //填加xls文件作者信息
                si.ApplicationName = "Alvorio"; //填加xls文件创建程序信息
                si.LastAuthor = "Alvorio"; //填加xls文件最后保存者信息
                si.Comments = "Alvorio"; //填加xls文件备注信息
                si.Title = "预算表"; //填加xls文件标题信息
                si.Subject = "Alvorio"; //填加文件主题信息
                si.CreateDateTime = System.DateTime.Now;
                workbook.SummaryInformation = si;
            }
            #endregion

            // Each DataTable becomes a sheet named after its TableName, and a table with more than
            // 65533 data rows spills into extra sheets, as the row loop below shows.
            foreach (DataTable dt in ds.Tables)
            {
                HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet(dt.TableName);
                HSSFDataFormat format = (HSSFDataFormat)workbook.CreateDataFormat();

                int[] colWidth = new int[dt.Columns.Count];
                foreach (DataColumn column in dt.Columns)
                {
                    // Widths are measured in code page 936 bytes, not characters, so a character
                    // that needs two bytes in that encoding counts twice; the header "Amount"
                    // measures 6, and values are measured the same way below.
                    colWidth[column.Ordinal] = Encoding.GetEncoding(936).GetBytes(column.ColumnName.ToString()).Length;
                }

                // Every cell's text is measured, and the widest header or value per column is
                // kept; that figure is used only to decide whether a column exceeds 255 bytes.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        int columnWidth = Encoding.GetEncoding(936).GetBytes(dt.Rows[i][j].ToString()).Length;
                        if (columnWidth > colWidth[j])
                        {
                            colWidth[j] = columnWidth;
                        }
                    }
                }

                HSSFRow headerRow1 = (HSSFRow)sheet.CreateRow(0);
                headerRow1.HeightInPoints = 25f;
                headerRow1.CreateCell(0).SetCellValue(dt.TableName);
                // titleStyle is shared across sheets, so each table sets it again with an
                // identical new font, and all title cells end up with the font assigned last.
                titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                HSSFFont font = (HSSFFont)workbook.CreateFont();
                font.FontHeightInPoints = 20;
                font.Boldweight = 700;
                titleStyle.SetFont(font);
                headerRow1.GetCell(0).CellStyle = titleStyle;
                // Merges row 0 from column 0 to the last column, so the centred title spans the
                // table's width.
                sheet.AddMergedRegion(new NPOI.SS.Util.Region(0, 0, 0, dt.Columns.Count - 1));

                HSSFRow headerRow = (HSSFRow)sheet.CreateRow(1);
                cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                HSSFFont fonthead = (HSSFFont)workbook.CreateFont();
                fonthead.FontHeightInPoints = 10;
                fonthead.Boldweight = 700;
                cellStyle.SetFont(fonthead);

                foreach (DataColumn column in dt.Columns)
                {
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                    headerRow.GetCell(column.Ordinal).CellStyle = cellStyle;
                    //设置列宽
                    if (colWidth[column.Ordinal] > 255)
                    {
                        // Only columns whose widest header or value exceeds 255 bytes are widened,
                        // to 20000 (units of 1/256 of a character, about 78 characters); all
                        // others keep the sheet's default width.
                        sheet.SetColumnWidth(column.Ordinal, 20000);
                    }
                }

                // count is the sheet row index for the next data row. A .xls sheet holds rows 0 to
                // 65535, so each sheet takes rows 2 through 65534, 65533 data rows: after row
                // 65534 is written count becomes 65535, and the next row opens sheet TableName_1
                // and restarts at 2. Overflow sheets get no title or header row.
                int count = 0;
                int sheetIndex = 0;
                foreach (DataRow row in dt.Rows)//各行的值
                {
                    if (count == 65535 || count == 0)
                    {
                        if (count != 0)
                        {
                            sheetIndex++;
                            sheet = (HSSFSheet)workbook.CreateSheet(dt.TableName + "_" + sheetIndex);
                        }

                        count = 2;
                    }

                    HSSFRow dataRow = (HSSFRow)sheet.CreateRow(count);
                    foreach (DataColumn column in dt.Columns)//各列名
                    {
                        HSSFCell c = (HSSFCell)dataRow.CreateCell(column.Ordinal);

                        string cellValue = row[column].ToString();
                        // The cell type is chosen by the column's full type name, and each value
                        // goes through its ToString text before being parsed back.
                        string typeName = column.DataType.ToString();
                        switch (typeName)
                        {
                            case "System.String":
                                {
                                    c.SetCellValue(cellValue);
                                    break;
                                }
                            case "System.DateTime":
                                {
                                    DateTime a;
                                    // Parsing uses the current culture; text that fails to parse,
                                    // including the empty string from DBNull, leaves
                                    // DateTime.MinValue.
                                    DateTime.TryParse(cellValue, out a);
                                    c.SetCellValue(a);
                                    dateStyle.DataFormat = format.GetFormat("yyyy-MM-dd");
                                    // Only date cells get dateStyle, so its format stays off the
                                    // other columns.
                                    c.CellStyle = dateStyle;
                                    break;
                                }
                            case "System.Boolean":
                                {
                                    bool a = false;
                                    // A DBNull or unparsable value yields false.
                                    bool.TryParse(cellValue, out a);
                                    c.SetCellValue(a);
                                    break;
                                }
                            case "System.Int16":
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                {
                                    // All integer widths, including Byte, are parsed into a long
                                    // and written as a numeric cell; DBNull becomes 0.
                                    long t = 0;
                                    long.TryParse(cellValue, out t);
                                    c.SetCellValue(t);
                                    break;
                                }
                            case "System.Decimal":
                            case "System.Double":
                                {
                                    // Decimal values pass through double, so digits beyond double
                                    // precision are lost; DBNull becomes 0.
                                    double z = 0;
                                    double.TryParse(cellValue, out z);
                                    c.SetCellValue(z);
                                    break;
                                }
                            case "System.DBNull":
                                {
                                    c.SetCellValue("");
                                    break;
                                }
                            // Any other column type, for example System.Single or System.Guid,
                            // produces an empty text cell.
                            default:
                                {
                                    c.SetCellValue("");
                                    break;
                                }
                        }
                    }
                    count++;
                }
            }

            // The caller owns the returned stream and must dispose it; Position is reset to 0 so
            // it reads from the start. If writing fails, the stream is disposed here before the
            // exception propagates.
            MemoryStream AllStream = new MemoryStream();
            try
            {
                workbook.Write(AllStream);
                AllStream.Flush();
                AllStream.Position = 0;

                return AllStream;//excel字节流
            }
            catch
            {
                AllStream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Excel文件读取到datatable中
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <returns>DataTable</returns>
        public static DataTable ExcelToDataTable(string fileName)
        {
            DataTable dt = null;
            HSSFWorkbook workbook;

            // The workbook is fully loaded inside the using block, so the file is closed before
            // any sheet is read.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                workbook = new HSSFWorkbook(fs);
            }
            int sheetCount = workbook.NumberOfSheets;  //获取Excel中表格的总数。
            // dt is replaced for each usable sheet, so the result is the table from the last sheet
            // with a non-empty row 1, or null if no sheet has one.
            for (int s = 0; s < sheetCount; s++)
            {
                ISheet worksheet = workbook.GetSheetAt(s);
                if (worksheet == null)
                {
                    continue;
                }

                // Row 1 is taken as the header, matching Export's layout where row 0 is the merged
                // title.
                IRow headerRow = worksheet.GetRow(1);
                if (headerRow == null)
                {
                    continue;
                }

                int firstCellNum = headerRow.FirstCellNum;
                // LastCellNum is one past the last cell index, so header columns run from
                // firstCellNum to cellCount - 1; equal values mean the header row holds no cells.
                int cellCount = headerRow.LastCellNum;
                if (firstCellNum == cellCount)
                {
                    continue;
                }

                dt = new DataTable(worksheet.SheetName);
                for (int j = firstCellNum; j < cellCount; ++j)
                {
                    dt.Columns.Add();
                }
                for (int j = firstCellNum; j < cellCount; ++j)
                {
                    // Columns are named from the header row, through ReplaceColumnName.
                    dt.Columns[j].ColumnName = ReplaceColumnName(headerRow.GetCell(j).StringCellValue);
                }
                // RowGuid is appended after the header columns; the data loop writes a fresh Guid
                // into it.
                dt.Columns.Add("RowGuid");

                // Data starts at row 2; LastRowNum is the last row index, so the bound is
                // inclusive.
                for (int i = 2; i <= worksheet.LastRowNum; i++)
                {
                    // A row that the sheet does not hold is skipped.
                    if (worksheet.GetRow(i) == null)
                    {
                        continue;
                    }
                    // An empty value array adds a row whose fields are all unset, to be filled
                    // cell by cell below; a missing cell leaves its field unset.
                    DataRow dataRow = dt.Rows.Add(new object[0]);
                    // The loop runs one step past the last header cell so that index cellCount,
                    // where RowGuid sits when the header starts at cell 0, receives a new Guid for
                    // every row.
                    for (int j1 = firstCellNum; j1 < cellCount + 1; ++j1)
                    {
                        ICell cell = worksheet.GetRow(i).GetCell(j1);
                        if (j1 == 0)
                        {
                            // Column 0 is read as text, whatever the cell holds.
                            if (cell != null)
                            {
                                cell.SetCellType(CellType.String);
                                dataRow[j1] = cell.StringCellValue;
                            }
                        }
                        else if (j1 == cellCount)
                        {
                            dataRow[j1] = Guid.NewGuid().ToString();
                        }
                        else if (cell != null)
                        {
                            // Numbers are read as numbers; any other text is kept as it stands.
                            cell.SetCellType(CellType.String);
                            double number;
                            dataRow[j1] = double.TryParse(cell.StringCellValue, out number) ? (object)number : cell.StringCellValue;
                        }
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 替换列名
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        private static string ReplaceColumnName(object Name)
        {
            // Maps the header codes a1 through f1 to display names with a case-sensitive string
            // comparison; any other name is returned unchanged, and null is returned as null.
            if (Name != null)
            {
                if (Name.Equals("a1"))
                {
                    Name = "基础数据";
                }
                else if (Name.Equals("b1"))
                {
                    Name = "项目滚动";
                }
                else if (Name.Equals("c1"))
                {
                    Name = "交付情况";
                }
                else if (Name.Equals("d1"))
                {
                    Name = "设计单位申报";
                }
                else if (Name.Equals("e1"))
                {
                    Name = "项目可研";
                }
                else if (Name.Equals("f1"))
                {
                    Name = "专家评审";
                }
            }
            return (string)Name;
        }
    }
}
