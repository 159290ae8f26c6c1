/*
 * Builds a legacy binary Excel (.xls) workbook from a DataSet with NPOI, either returning it as a
 * stream or writing it to a file. The file overload calls the stream overload and copies its bytes
 * to disk. Each DataTable becomes a sheet with a merged title row holding the table name, a bold
 * bordered header row, and data rows starting at row 2. Three cell styles are created once per
 * workbook and reused for every table. Each cell value is rebuilt from its string form according
 * to its column's data type.
 */
using System;
using NPOI.HSSF.UserModel;
using System.Text;
using System.Data;
using NPOI.HPSF;
using System.IO;
using NPOI.SS.Util;
using NPOI.SS.UserModel;


namespace DraleVik.AnBiaoOptimization.Bizlogic
{
    public static class ExportToExcel
    {
   
        /// <summary>
        /// FileMode.Create replaces any existing file at strFileName, so the workbook is rendered
        /// in memory before the file is opened.
        /// </summary>
        public static void Export(DataSet ds, string strFileName)
        {
            using (MemoryStream ms = Export(ds))
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
        }

        /// <summary>
        /// Each table's title and header are written before its data rows, and sheets are created
        /// in table order.
        /// </summary>
        public static MemoryStream Export(DataSet ds)
        {

            HSSFWorkbook workbook = new HSSFWorkbook();

            var titleStyle = (HSSFCellStyle)workbook.CreateCellStyle();
            var headerStyle = (HSSFCellStyle)workbook.CreateCellStyle();
            var commonStyle = (HSSFCellStyle)workbook.CreateCellStyle();

            // These summary properties are stored in the workbook itself. CreateDateTime takes the
            // local time at the moment of export.
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "TALLEVIO";
            workbook.DocumentSummaryInformation = dsi;
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Author = "TALLEVIO";
            si.ApplicationName = "TALLEVIO";
            si.LastAuthor = "TALLEVIO";
            si.Comments = "TALLEVIO";
            si.Title = "TALLEVIO";
            si.Subject = "TALLEVIO";
            si.CreateDateTime = DateTime.Now;

            workbook.SummaryInformation = si;
            for (var i = 0; i < ds.Tables.Count; i++)
            {
                // The sheet is named after the table. Continuation sheets for very long tables add
                // a numeric suffix.
                HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet(ds.Tables[i].TableName);
                HSSFDataFormat format = (HSSFDataFormat)workbook.CreateDataFormat();

                // maxlength holds, per column ordinal, the longest byte length among the header
                // name and every value's string form. It starts from the header so a column with
                // no rows still has a width.
                int[] maxlength = new int[ds.Tables[i].Columns.Count];
                foreach (DataColumn column in ds.Tables[i].Columns)
                {
                    // Length is counted in bytes under code page 936 rather than in characters, so
                    // characters stored as two bytes count twice.
                    maxlength[column.Ordinal] = Encoding.GetEncoding(936).GetBytes(column.ColumnName.ToString()).Length;
                }
                for (int rowidx = 0; rowidx < ds.Tables[i].Rows.Count; rowidx++)
                {
                    for (var cidx = 0; cidx < ds.Tables[i].Columns.Count; cidx++)
                    {
                        var length = Encoding.GetEncoding(936).GetBytes(ds.Tables[i].Rows[rowidx][cidx].ToString()).Length;
                        if (length > maxlength[cidx])
                        {
                            maxlength[cidx] = length;
                        }
                    }
                }

                // Row 0 holds the title and row 1 the header, which is why data starts at row 2.
                HSSFRow topRow = (HSSFRow)sheet.CreateRow(0);
                topRow.HeightInPoints = 25;
                topRow.CreateCell(0).SetCellValue(ds.Tables[i].TableName);
                titleStyle.Alignment = HorizontalAlignment.Center;

                HSSFFont topFont = (HSSFFont)workbook.CreateFont();
                topFont.FontHeightInPoints = 20;
                topFont.Boldweight = 700;
                titleStyle.SetFont(topFont);
                topRow.GetCell(0).CellStyle = titleStyle;
                // The title cell is merged across every column of the table. A three-column table,
                // for example, merges row 0 from column 0 through column 2.
                sheet.AddMergedRegion(new Region(0, 0, 0, ds.Tables[i].Columns.Count - 1));

                var headerRow = (HSSFRow)sheet.CreateRow(1);
                headerStyle.Alignment = HorizontalAlignment.Center;
                var headerFont = (HSSFFont)workbook.CreateFont();
                headerFont.FontHeightInPoints = 10;
                headerFont.Boldweight = 700;
                headerStyle.SetFont(headerFont);
                headerStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                headerStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                headerStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                headerStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                foreach (DataColumn column in ds.Tables[i].Columns)
                {
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                    headerRow.GetCell(column.Ordinal).CellStyle = headerStyle;
                    var columnWidth = maxlength[column.Ordinal];
                    // Only columns whose widest value exceeds 255 bytes get a width, fixed at
                    // 20000 units of 1/256 of a character. All other columns keep the default
                    // width.
                    if (columnWidth > 255)
                    {
                        sheet.SetColumnWidth(column.Ordinal, 20000);
                    }
                }

                commonStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                commonStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                commonStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                commonStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

                // r is the next sheet row to write and sheetIndex numbers the continuation sheets.
                // Both restart for each table.
                var r = 0;
                var sheetIndex = 0;
                foreach (DataRow row in ds.Tables[i].Rows)
                {
                    // r starts at 0 to trigger the first jump to row 2. When it reaches 65535, the
                    // remaining rows go to a new sheet "<table>_1", "_2" and so on, again starting
                    // at row 2.
                    if (r == 65535 || r == 0)
                    {
                        // Example: with 70000 rows, the first sheet holds 65533 of them in rows 2
                        // through 65534, and the rest go to "<table>_1". Continuation sheets get
                        // no title or header row.
                        if (r != 0)
                        {
                            sheet = (HSSFSheet)workbook.CreateSheet(ds.Tables[i].TableName + "_" + ++sheetIndex);
                        }
                        r = 2;
                    }

                    var dataRow = (HSSFRow)sheet.CreateRow(r);
                    foreach (DataColumn column in ds.Tables[i].Columns)
                    {
                        var newCell = (HSSFCell)dataRow.CreateCell(column.Ordinal);

                        string drValue = row[column].ToString();

                        // Cells are chosen by the column type's full name. Any other type falls to
                        // default and is written as an empty string.
                        switch (column.DataType.ToString())
                        {
                            case "System.String":
                                newCell.SetCellValue(drValue);
                                break;
                            // A value that fails to parse, including a DBNull whose string form is
                            // empty, leaves day at DateTime.MinValue.
                            case "System.DateTime":
                                DateTime day;
                                DateTime.TryParse(drValue, out day);
                                newCell.SetCellValue(day);
                                // The format is looked up by the name "DATE_FORMAT" in the
                                // workbook's data format table.
                                commonStyle.DataFormat = format.GetFormat("DATE_FORMAT");
                                break;
                            case "System.Boolean":
                                bool b0 = false;
                                // Only text that bool.TryParse accepts, such as "True" or "false",
                                // gives true. Anything else writes false.
                                bool.TryParse(drValue, out b0);
                                newCell.SetCellValue(b0);
                                break;
                            case "System.Int16":
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                // All four integer types are parsed as Int32. An Int64 value
                                // outside that range fails to parse and is written as 0.
                                int value = 0;
                                int.TryParse(drValue, out value);
                                newCell.SetCellValue(value);
                                break;
                            case "System.Decimal":
                            case "System.Double":
                                // Decimal values pass through double, so digits beyond double
                                // precision may be rounded. A value that fails to parse is written
                                // as 0.
                                double ac0 = 0;
                                double.TryParse(drValue, out ac0);
                                newCell.SetCellValue(ac0);
                                break;
                            case "System.DBNull":
                                newCell.SetCellValue("");
                                break;
                            default:
                                newCell.SetCellValue("");
                                break;
                        }

                        newCell.CellStyle = commonStyle;
                    }
                    // r only advances after a row is written, so the check above sees 65535 just
                    // after row 65534 has been filled.
                    r++;
                }
            }

            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                ms.Flush();
                // Position is reset so that a reader starts at the first byte of the workbook.
                ms.Position = 0;
                return ms;
            }
        }
    }
}
