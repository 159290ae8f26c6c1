/*
 * Tests the Excel export paths against real NPOI workbooks. Each test fills either a DataSet or
 * the global result state, has the exporter write a file into a new temp folder, then reopens that
 * file with NPOI and checks sheet names, cell positions and formats. NewResult replaces
 * GlobalQingBiao's result and settings and QingBiaoExportSet.Current, so each test starts from
 * empty globals and switches on only the sections it checks. Cell returns every value as text, so
 * assertions compare strings even for numeric cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

/// <summary>
/// Tests in the same named collection are not run in parallel, which matters here because these
/// tests overwrite static globals that the exporter reads.
/// </summary>
[Collection("QB")]
public class QBExcelTests
{
    static string NewFile(string ext)
    {
        // A GUID-named folder per call keeps files from different tests and runs apart; the folder
        // is left in place afterwards.
        string dir = Path.Combine(Path.GetTempPath(), "p005x_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return Path.Combine(dir, "out" + ext);
    }

    static IWorkbook ReadXls(string file)
    {
        // HSSFWorkbook reads the whole file while it is being constructed, so the workbook can
        // still be used after the stream is disposed.
        using (var fs = File.OpenRead(file)) return new HSSFWorkbook(fs);
    }

    static string Cell(ISheet sheet, int row, int col)
    {
        ICell c = sheet.GetRow(row).GetCell(col);
        // A numeric cell is turned into text with double.ToString, so a stored 2 reads as "2". Any
        // other cell type is read through StringCellValue. A missing row or cell throws, so this
        // helper is only called where the export must have written the cell.
        return c.CellType == CellType.Numeric ? c.NumericCellValue.ToString() : c.StringCellValue;
    }

    // A fresh result set, check setup and export switches: only what each test sets is exported.
    static QingBiao_Date NewResult()
    {
        GlobalQingBiao.gDate = new QingBiao_Date();
        GlobalQingBiao.gSet = new QingBiao_Set { showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx>() };
        // IsExportScore is the only switch that starts on; each test turns on further sections
        // through Current before it exports.
        QingBiaoExportSet.Current = new QingBiaoExportSet { IsExportScore = true };
        // The same object is now held in gDate, so the test's later edits to it are what the
        // exporter sees.
        return GlobalQingBiao.gDate;
    }

    [Fact]
    public void ExportToExcel_ExportThenExcelToDataTable_RoundTripsTwoTables()
    {
        var ds = new DataSet();
        DataTable t1 = ds.Tables.Add("数量");
        t1.Columns.Add("名称", typeof(string));
        t1.Columns.Add("个数", typeof(long));
        t1.Columns.Add("日期", typeof(DateTime));
        // 3000000000 is beyond int's range, so this row checks that a long survives as a numeric
        // cell without being truncated.
        t1.Rows.Add("钢筋", 3000000000L, new DateTime(2024, 1, 2));
        DataTable t2 = ds.Tables.Add("金额");
        t2.Columns.Add("序号", typeof(int));
        t2.Columns.Add("合价", typeof(double));
        t2.Columns.Add("单位", typeof(string));
        t2.Rows.Add(1, 12.5, "m3");
        // The DBNull unit value must come back as an empty string after the round trip.
        t2.Rows.Add(2, 7.25, DBNull.Value);
        string file = NewFile(".xls");

        ExportToExcel.Export(ds, file);

        IWorkbook book = ReadXls(file);
        // Each DataTable becomes its own sheet, named after the table.
        Assert.Equal(2, book.NumberOfSheets);
        ISheet s1 = book.GetSheet("数量");
        // Row 0 holds the table name as a title, row 1 the column headers, and data starts at row
        // 2.
        Assert.Equal("数量", Cell(s1, 0, 0));
        Assert.Equal("个数", Cell(s1, 1, 1));
        Assert.Equal("钢筋", Cell(s1, 2, 0));
        Assert.Equal(3000000000d, s1.GetRow(2).GetCell(1).NumericCellValue);
        // Only the date column carries the date format.
        Assert.Equal("General", s1.GetRow(2).GetCell(1).CellStyle.GetDataFormatString());
        Assert.Equal("yyyy-MM-dd", s1.GetRow(2).GetCell(2).CellStyle.GetDataFormatString());

        // Only one table comes back, and here it is the second sheet's. Its title and header rows
        // are used up, and a RowGuid column is added after the sheet's own columns.
        DataTable back = ExportToExcel.ExcelToDataTable(file);
        Assert.Equal("金额", back.TableName);
        Assert.Equal(new[] { "序号", "合价", "单位", "RowGuid" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(2, back.Rows.Count);
        // A number in the first column, text and a blank in the others read back as Export wrote them.
        Assert.Equal("2", back.Rows[1]["序号"]);
        // Values are read back as strings, so the double 7.25 returns as "7.25".
        Assert.Equal("7.25", back.Rows[1]["合价"]);
        Assert.Equal("m3", back.Rows[0]["单位"]);
        Assert.Equal("", back.Rows[1]["单位"]);
    }

    [Fact]
    public void ImportExcel_ImportAll_WritesResultWorkbookFromGDate()
    {
        QingBiao_Date d = NewResult();
        QingBiaoExportSet.Current.IsExportBFHBJ = true;
        QingBiaoExportSet.Current.IsExportKzj = true;
        QingBiaoExportSet.Current.IsExportXSD = true;
        QingBiaoExportSet.Current.ExportType = "XSD";
        // XSDField is a semicolon-separated list of field names; the second name, 投标总价, shows up
        // at row 3 of 项目表.
        QingBiaoExportSet.Current.XSDField = "项目编号;投标总价";
        d.gTbtz_Qdxx.TbTz_GE_Input46 = "是";
        d.gTbtz_Qdxx.TbTz_GE_Input47 = "1250000";
        d.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(new QingBiao_Data_TbTz_QingDanMessage { i = "1", Bill_Item_No = "QD-01", Project_Name = "土建", Bill_Item_Cost = "800000", Remark = "x" });
        d.KeyDates.OpenDate = "2024/3/5 9:30:00";
        // Of these three totals, the third, 41000, is the one checked at row 4, column 1 of
        // 控制价编价_投标总价表.
        d.listKzjBj_TbZj.AddRange(new[] { "1300000", "26000", "41000" });
        d.listKzjBj_TbDj.Add(new QingBiao_Data_KzjBj_TbDj { xh = 1, mc = "挖土方", dw = "m3", gcsl = "120", djs = "15", djsz = "15.5", hjs = "1860" });
        d.listKzjBj_CsfHj.AddRange(new[] { "M-200", "某厂" });
        d.listOriginalWarn.Add(new OriginalWarnEntity { Xu = 1, Team = "一班", Person = "张三" });
        string file = NewFile(".xls");

        new ImportExcel().ImportAll(file, 2);

        IWorkbook book = ReadXls(file);
        var names = Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)).ToList();
        // All nine sheet names are checked, and in their exact order, so adding, dropping or
        // reordering a section breaks this assertion.
        Assert.Equal(new[] { "QBJG", "清单信息", "Table1", "控制价编价_投标总价表", "控制价编价_投标单价表", "Sheet1", "Sheet2", "原始提醒表", "项目表" }, names);
        Assert.Equal("评标结果字段", Cell(book.GetSheet("QBJG"), 2, 0));
        Assert.Equal("1", Cell(book.GetSheet("QBJG"), 2, 1));
        Assert.Equal("1250000", Cell(book.GetSheet("清单信息"), 2, 3));
        Assert.Equal("QD-01", Cell(book.GetSheet("清单信息"), 6, 1));
        Assert.Equal("2024-03-05", Cell(book.GetSheet("Table1"), 4, 1));
        Assert.Equal("41000", Cell(book.GetSheet("控制价编价_投标总价表"), 4, 1));
        Assert.Equal("1860", Cell(book.GetSheet("控制价编价_投标单价表"), 2, 6));
        Assert.Equal("某厂", Cell(book.GetSheet("Sheet2"), 3, 1));
        Assert.Equal("张三", Cell(book.GetSheet("原始提醒表"), 2, 2));
        Assert.Equal("投标总价", Cell(book.GetSheet("项目表"), 3, 0));
    }

    // The bid-feature sheet's labels, column names and sheet name are hidden strings ("").
    [Fact]
    public void ImportExcel_ImportAll_SncBus_WritesBidFeatureValuesUnderHiddenLabels()
    {
        QingBiao_Date d = NewResult();
        // IsSncBus switches Table1 to the bid-feature layout, in place of the date layout checked
        // in the previous test.
        d.IsSncBus = true;
        d.listBidFeature.Add(new BidFeatureEntity { BidType = "施工", BidMethod = "公开招标", EvaluationMethod = "综合评估法", PriceCeiling = "1300000", Currency = "人民币", PricingBasis = "清单计价", QuotaBasis = "2014定额", TaxMode = "一般计税", TaxRate = "9%" });
        d.gTbtz_Qdxx.qdxmmc = "某大楼";
        d.gTbtz_Qdxx.ProjectCode = "P-7";
        d.gTbtz_Qdxx.SectionName = "一标段";
        d.gTbtz_Qdxx.qdbdbm = "BD-1";
        d.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(new QingBiao_Data_TbTz_QingDanMessage { QingdanLiushuihao = "001", QingdanName = "清单A", QingdanGcname = "工程A", QingdanProjectCode = "A1", QingdanProjectType = "房建" });
        string file = NewFile(".xls");

        new ImportExcel().ImportAll(file, 2);

        ISheet s = ReadXls(file).GetSheet("Table1");
        Assert.Equal("", Cell(s, 2, 0));
        Assert.Equal("施工", Cell(s, 2, 1));
        // TaxRate is the last of the nine feature values and is found at row 7, column 3.
        Assert.Equal("9%", Cell(s, 7, 3));
        Assert.Equal("P-7", Cell(s, 10, 3));
        Assert.Equal("BD-1", Cell(s, 11, 3));
        // QingdanProjectType from the first bill message is written at row 14, column 4.
        Assert.Equal("房建", Cell(s, 14, 4));
    }

    [Fact]
    public void ImportExcel_ExcPublics_SplitsComparisonRowsOverSheets()
    {
        QingBiao_Date d = NewResult();
        for (int i = 1; i <= 3; i++)
            d.listQingDanAccordCheck.Add(new QingBiao_Date_QingDanAccordCheck { projcode = "P" + i, projname = "类型" + i, repetition = "意见" + i });
        var export = new ImportExcel();
        // The comparison table is built from the result state that was filled just above.
        DataTable table = export.Sheet_qdfhxjc();
        string file = NewFile(".xlsx");

        // Traced through the assertions: Sheet0 gets a header row plus P1 and P2, and Sheet1 gets
        // a header row plus P3 only, so its row 2 is absent.
        export.ExcPublics(new FileInfo(file), table, 2);

        XSSFWorkbook book;
        // The .xlsx extension gives an OOXML file, so it is read with XSSFWorkbook instead of the
        // HSSF helper.
        using (var fs = File.OpenRead(file)) book = new XSSFWorkbook(fs);
        Assert.Equal(2, book.NumberOfSheets);
        Assert.Equal("建议处理意见", Cell(book.GetSheet("Sheet0"), 0, 6));
        Assert.Equal("P2", Cell(book.GetSheet("Sheet0"), 2, 0));
        // repetition is written under the 建议处理意见 header in column 6, on both sheets.
        Assert.Equal("意见3", Cell(book.GetSheet("Sheet1"), 1, 6));
        Assert.Null(book.GetSheet("Sheet1").GetRow(2));
    }
}
