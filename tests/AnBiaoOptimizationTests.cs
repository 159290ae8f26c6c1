/*
 * Drives the AnBiaoOptimization forms and helpers end to end, on files built in a fresh temp
 * folder. The constructor writes two minimal Word documents and a rules XML, then sets the static
 * GlobalQingBiao project and settings that the forms read. Tests reach private controls with Field
 * and press them directly. Every dialog the program opens is closed by Answer, and its text is
 * queued in messages, which the tests then compare. WaitFor pumps the message loop while
 * background checks finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using DraleVik.AnBiaoOptimization;
using DraleVik.AnBiaoOptimization.Bizlogic;
using DraleVik.AnBiaoOptimization.CheckControl;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

/// <summary>
/// xunit runs the tests of one collection one at a time, so two tests never set the static
/// GlobalQingBiao values at once.
/// </summary>
[Collection("QB")]
public class AnBiaoOptimizationTests
{
    const string Bidder = "某某建设有限公司";
    /// <summary>
    /// There are three checkpoints. Only docA contains Bidder, so only 投标人名称 fails, and only for
    /// docA. Neither document holds "[页眉]".
    /// </summary>
    const string Rules = "<AnBiaoFormat>"
        + "<CheckPoint Key=\"文件名称\" Name=\"文件名称\" Requirement=\"文件名不得含投标人信息\" />"
        + "<CheckPoint Key=\"投标人名称\" Name=\"投标人名称检查\" Requirement=\"正文不得出现投标人名称\" Forbid=\"" + Bidder + "\" />"
        + "<CheckPoint Key=\"页眉页脚\" Name=\"页眉页脚检查\" Requirement=\"不得设置页眉页脚\" Forbid=\"[页眉]\" />"
        + "</AnBiaoFormat>";

    /// <summary>
    /// xunit builds a new instance for each test, so each test gets its own folder, named by a
    /// fresh GUID.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "p004_" + Guid.NewGuid().ToString("N"));
    readonly string docA, docB;
    readonly List<string> messages = new List<string>();

    public AnBiaoOptimizationTests()
    {
        Directory.CreateDirectory(dir);
        // Putting the bidder's name in docA gives exactly one failed rule and exactly one error
        // row in CheckView.
        docA = Docx("技术标A.docx", "第一章 施工方案 " + Bidder);
        docB = Docx("技术标B.docx", "第二章 质量保证");
        File.WriteAllText(Path.Combine(dir, "AnBiaoFormat.xml"), Rules);
        // AnBiaoFormatPath points at the rules file written above. DWName is the same name the
        // rule forbids.
        GlobalQingBiao.gPro = new QingBiao_Pro { AreaCode = "000000", CityCode = "320299", DWName = Bidder, AnBiaoFormatPath = Path.Combine(dir, "AnBiaoFormat.xml") };
        var licence = new ZLGL_Set_LicenseID();
        // The licence list has two entries, and the current LicenseID is the first of them.
        GlobalQingBiao.gSet = new QingBiao_Set { listLicenseID = new List<ZLGL_Set_LicenseID> { licence, new ZLGL_Set_LicenseID { ZaoJiaServiceCode = "11" } }, LicenseID = licence };
        // The engine's files are found by appending their names to AppDomain.BaseDirectory, which in a program
        // ends with a separator; in xunit's test domain under Mono it does not, so add it.
        object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain);
        // When the runtime has no such property, the ?. yields null and nothing is changed.
        if (setup != null && !AppDomain.CurrentDomain.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            ((AppDomainSetup)setup).ApplicationBase = AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar;
        }
    }

    /// <summary>
    /// Builds a minimal docx. It is a zip holding only word/document.xml, with one paragraph of one
    /// run carrying the given text. No content-types or relationship parts are written.
    /// </summary>
    string Docx(string name, string text)
    {
        string file = Path.Combine(dir, name);
        using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
        {
            w.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>"
                + text + "</w:t></w:r></w:p></w:body></w:document>");
        }
        return file;
    }

    /// <summary>
    /// Reads a private instance field by name. A wrong name makes GetField return null, so the call
    /// throws NullReferenceException.
    /// </summary>
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    // A left click of the mouse: pressed over the control, which captures the mouse, and released over it.
    static void Click(Control c)
    {
        c.Capture = true;
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
    }

    // Runs a call while answering its dialogs the way a user would: messages are read and closed (other windows'
    // titles are noted), confirmations accepted, the folder dialog given `folder`.
    void Answer(Action call, string folder = null)
    {
        // A WinForms timer ticks on the UI thread, so it still runs inside the nested loop of a
        // modal ShowDialog that is blocking call. The timer is disposed when call returns, so
        // later dialogs are left unanswered.
        using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                // The list is copied first because closing a form changes Application.OpenForms
                // while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Label label = f.Controls.OfType<Label>().FirstOrDefault();
                    // For message and confirm forms the text of their first Label is recorded; for
                    // any other modal window, its title.
                    messages.Add(f is MessageForm || f is ConfirmDialogForm ? label.Text : f.Text);
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                    // A window whose private owner field holds a FolderBrowserDialog is taken as
                    // the folder picker and given the folder.
                    if (owner != null && owner.GetValue(f) is FolderBrowserDialog browser) browser.SelectedPath = folder;
                    // Setting DialogResult closes a modal form. Messages get Cancel, while
                    // confirmations and other windows get OK, which accepts them.
                    f.DialogResult = f is MessageForm ? DialogResult.Cancel : DialogResult.OK;
                }
            };
            timer.Start();
            call();
        }
    }

    /// <summary>
    /// Polls up to 300 times at 50 ms, about 15 s, pumping messages between polls, then asserts the
    /// condition.
    /// </summary>
    static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        Assert.True(done());
    }

    [Fact]
    public void ChooseFile_RefusesMissingInputs_ThenStopsAtTheDongle()
    {
        // The tender is a zip holding an empty 招标文件.xml and an AnBiaoFormat.xml with the rules.
        string tender = Path.Combine(dir, "招标文件.zbf");
        using (ZipArchive zip = ZipFile.Open(tender, ZipArchiveMode.Create))
        {
            zip.CreateEntry("招标文件.xml");
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("AnBiaoFormat.xml").Open())) w.Write(Rules);
        }
        string plainTender = Path.Combine(dir, "无格式.zbf");
        // This tender is plain text, not a zip, so it holds no format file.
        File.WriteAllText(plainTender, "<ZhaoBiao/>");
        var form = new frmChooseFile();
        form.Show();
        Control btnCheck = Field<Control>(form, "btnCheck");
        Control zb = Field<Control>(form, "txtZBFilePath"), tb = Field<Control>(form, "txtTechFilePath");

        // Five clicks, seven messages. No tender gives the first message and setting the tender
        // gives the second. With the technical file chosen, a missing tender gives the third. The
        // plain tender is confirmed, then lacks its format file. The real tender is confirmed,
        // then stops at the dongle.
        Answer(() => Click(btnCheck));
        zb.Text = tender;
        Answer(() => Click(btnCheck));
        tb.Text = docA;
        form.selectFiles = new[] { docA };
        zb.Text = Path.Combine(dir, "无.zbf");
        Answer(() => Click(btnCheck));
        zb.Text = plainTender;
        Answer(() => Click(btnCheck));
        // The path is read now because the next run replaces gPro.AnBiaoFormatPath. Backslashes
        // become '/' so that GetDirectoryName can split the path where '/' is the only separator.
        string plainSeparated = GlobalQingBiao.gPro.AnBiaoFormatPath.Replace('\\', '/');
        zb.Text = tender;
        Answer(() => Click(btnCheck));
        form.Close();

        Assert.Equal(new[] { "未选择招标文件，请重新选择!", "未选择技术标文件，请重新选择!", "招标文件不存在，请重新选择!",
            "请确认所选招标文件与技术标文件是否正确，确认后开始检查。", "招标文件中未找到暗标格式文件，请重新选择!",
            "请确认所选招标文件与技术标文件是否正确，确认后开始检查。", "读取电子锁失败，错误代码：1" }, messages);
        // After the last run, the path points to the format file taken from the tender, which
        // equals Rules.
        Assert.Equal(Rules, File.ReadAllText(GlobalQingBiao.gPro.AnBiaoFormatPath));
        // Deletes the folders of both format files, the plain tender's and the real one's.
        foreach (string separated in new[] { plainSeparated, GlobalQingBiao.gPro.AnBiaoFormatPath.Replace('\\', '/') }) Directory.Delete(Path.GetDirectoryName(separated), true);
    }

    [Fact]
    public void ChooseFile_InTheProgram_FiltersTheTenderFilesByTheConfiguredExtension()
    {
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        // A separate domain loads DraleVik.exe.config, so the form reads the program's settings
        // rather than the test host's.
        var setup = new AppDomainSetup { ApplicationBase = baseDir, ConfigurationFile = Path.Combine(baseDir, "DraleVik.exe.config") };
        AppDomain program = AppDomain.CreateDomain("DraleVik", null, setup);
        try
        {
            // The lambda captures nothing, so it can cross domains. SetData carries the filter
            // back out to GetData.
            program.DoCallBack(() => AppDomain.CurrentDomain.SetData("filter", new frmChooseFile().Filter));
            Assert.Equal("zbf", program.GetData("filter"));
        }
        finally
        {
            AppDomain.Unload(program);
        }
    }

    [Fact]
    public void CheckNew_MarksEachRule_ReformatsOnRuleChange_AndExportsTheCorrectDocuments()
    {
        // A second 技术标B from another folder is checked too; the export keeps one file of that name.
        string docB2 = Path.Combine(dir, "copy", Path.GetFileName(docB));
        Directory.CreateDirectory(Path.GetDirectoryName(docB2));
        File.Copy(docB, docB2);
        // Showing the form starts the check of all three files.
        var form = new frmCheckNew(null) { filePath = new[] { docA, docB, docB2 } };
        form.Show();
        // The result panel holds exactly one checkResult, whose private fields the test reads.
        checkResult result = Field<Control>(form, "panelResult").Controls.OfType<checkResult>().Single();
        Label finish = Field<Label>(result, "lblFinish");
        WaitFor(() => finish.Text == "文档格式控制完成！");
        // Each rule appears as CheckTag:Tag of its result picture, for example "投标人名称:NO".
        Func<string> tags = () => string.Join(",", Field<DSkin.Controls.DSkinListBox>(result, "lbCheckList").Items.Cast<CheckPoint>().Select(p => p.CheckTag + ":" + p.picResult.Tag));
        Assert.Equal("文件名称:OK,投标人名称:NO,页眉页脚:OK", tags());
        Assert.Equal(1, result.errorCount);
        // The failed rule's view icon sits in its row, and a click on it opens the rule's error detail.
        CheckPoint failed = Field<DSkin.Controls.DSkinListBox>(result, "lbCheckList").Items.Cast<CheckPoint>().Single(p => p.CheckTag == "投标人名称");
        Control view = Field<Control>(failed, "picView");
        Assert.True(failed.ClientRectangle.Contains(view.Bounds));
        // OnMouseClick is called directly. The detail window it opens is modal, so Answer records
        // its title and closes it.
        Answer(() => typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) }));
        Assert.Equal("投标人名称检查", messages.Single());
        messages.Clear();

        // A document held open elsewhere stops the rule change.
        using (new FileStream(docB, FileMode.Open, FileAccess.Read, FileShare.None))
        {
            Answer(() => Field<Button>(result, "btnOptimize").PerformClick());
        }
        Assert.Equal(docB + "正在被其他应用占用，请关闭相应文件，重新操作。", messages.Single());

        // With the lock released, the rule change runs. The wait ends once 技术标A maps to a file
        // other than docA and the check has finished again.
        Field<Button>(result, "btnOptimize").PerformClick();
        WaitFor(() => result.fileName["技术标A"] != docA && finish.Text == "文档格式控制完成！");
        Assert.Equal("文件名称:OK,投标人名称:OK,页眉页脚:OK", tags());
        Assert.Equal(0, result.errorCount);

        string outDir = Path.Combine(dir, "out");
        Directory.CreateDirectory(outDir);
        // The folder dialog is answered with outDir.
        Answer(() => Field<Button>(result, "btnExportWord").PerformClick(), outDir);
        form.Close();
        Assert.Contains("导出成功！", messages);
        // Three documents were checked, but docB and docB2 share a name, so 格式正确文档 holds two
        // files.
        Assert.Equal(new[] { "技术标A.docx", "技术标B.docx" }, Directory.GetFiles(Path.Combine(outDir, "格式正确文档")).Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void CheckView_ListsTheErrorRowsOfOneRule()
    {
        // Checks both documents first; the view then lists the error rows of that run.
        AnBiaoHelper.GetCheckListResult(new[] { docA, docB });
        var form = new frmCheckView("投标人名称", "投标人名称检查", "正文不得出现投标人名称");
        form.Show();
        DataGridView grid = Field<DataGridView>(form, "gridErrorList");
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single();
        // The single row is docA's: serial "1", the forbidden text, the rule name, the verdict,
        // the file name and the requirement. Null cells are compared as "".
        Assert.Equal(new[] { "1", "", Bidder, "投标人名称检查", "不通过", "技术标A.docx", "", "正文不得出现投标人名称", "" },
            row.Cells.Cast<DataGridViewCell>().Select(c => c.Value ?? ""));
        Assert.Equal("序号", grid.Columns[0].HeaderText);
        form.Close();
    }

    /// <summary>
    /// Six text columns and one row of quality figures, all stored as strings.
    /// </summary>
    static DataTable QualityTable()
    {
        var table = new DataTable();
        foreach (string c in new[] { "compileType", "trialFileSum", "InvalidFile", "agreeMentSum", "errorSum", "invalidPercentage" }) table.Columns.Add(c);
        table.Rows.Add("技术标", "12", "1", "11", "3", "8.3%");
        return table;
    }

    [Fact]
    public void ExportData_WritesTitleHeaderAndData_AndImportAllWritesTheWorkbook()
    {
        string file = Path.Combine(dir, "模型运行质量报告.xls");
        DataSet ds = new ExportData().getDataSet(QualityTable(), "模型运行质量报告");
        // After writing, the folder is opened through the shell, which this machine has none of.
        Answer(() => { try { new ExportData().ExportToXls(ds, file, "modelRunningQualityTable"); } catch (Win32Exception) { } });
        ISheet sheet;
        // The test expects the title in row 0, the column names in row 1 and the data from row 2.
        using (var fs = File.OpenRead(file)) sheet = new HSSFWorkbook(fs).GetSheet("模型运行质量报告");
        Assert.Equal("模型运行质量报告", sheet.GetRow(0).GetCell(0).StringCellValue);
        Assert.Equal("compileType", sheet.GetRow(1).GetCell(0).StringCellValue);
        Assert.Equal(new[] { "技术标", "12", "1", "11", "3", "8.3%" }, sheet.GetRow(2).Cells.Select(c => c.StringCellValue));
        Assert.Contains("modelRunningQualityTable数据已导出到", messages);

        string all = Path.Combine(dir, "all.xls");
        // Only the existence of the workbook is checked.
        Answer(() => new DraleVik.AnBiaoOptimization.Bizlogic.ImportExcel().ImportAll(all, ds));
        Assert.True(File.Exists(all));
    }

    [Fact]
    public void ExportToExcel_WritesEachCellByItsColumnType()
    {
        var table = new DataTable("类型");
        table.Columns.Add("文本", typeof(string));
        table.Columns.Add("整数", typeof(int));
        table.Columns.Add("小数", typeof(double));
        table.Columns.Add("是否", typeof(bool));
        // A Guid column has none of the handled types; the test expects an empty text cell for it.
        table.Columns.Add("其他", typeof(Guid));
        table.Rows.Add("甲", 42, 1.5, true, Guid.NewGuid());
        var ds = new DataSet();
        ds.Tables.Add(table);

        string file = Path.Combine(dir, "类型.xls");
        DraleVik.AnBiaoOptimization.Bizlogic.ExportToExcel.Export(ds, file);
        IRow row;
        // Cells are read from row index 2, where the test expects the first data row.
        using (var fs = File.OpenRead(file)) row = new HSSFWorkbook(fs).GetSheetAt(0).GetRow(2);
        Assert.Equal("甲", row.GetCell(0).StringCellValue);
        Assert.Equal(42, row.GetCell(1).NumericCellValue);
        Assert.Equal(1.5, row.GetCell(2).NumericCellValue);
        Assert.True(row.GetCell(3).BooleanCellValue);
        Assert.Equal("", row.GetCell(4).StringCellValue);
    }

    // A table past one sheet's rows goes on in a second sheet named after it.
    [Fact]
    public void ExportToExcel_LongTableGoesOnInASecondSheet()
    {
        var table = new DataTable("长表");
        table.Columns.Add("序号", typeof(int));
        // This writes 65534 rows with values 0 to 65533. The test expects the last value, 65533,
        // as the first data row of the sheet 长表_1.
        for (int n = 0; n < 65534; n++) table.Rows.Add(n);
        var ds = new DataSet();
        ds.Tables.Add(table);

        string file = Path.Combine(dir, "长表.xls");
        DraleVik.AnBiaoOptimization.Bizlogic.ExportToExcel.Export(ds, file);
        using (var fs = File.OpenRead(file)) Assert.Equal(65533, new HSSFWorkbook(fs).GetSheet("长表_1").GetRow(2).GetCell(0).NumericCellValue);
    }

    [Fact]
    public void UpdateThread_ReadsTheVersion_AndSoftUpdateReturnsWithoutAnUpdater()
    {
        var thread = new UpdateThread();
        UpdateThread.ReceiveParm = 1;
        // With ReceiveParm set to 1, GetVersion is expected to give "1.0.0".
        Assert.Equal("1.0.0", thread.GetVersion());
        var main = new Form();
        // Without the network, or without the updater beside the program, no update starts.
        Answer(() => thread.SoftUpdate(true, main));
        // Checked after the call, this confirms that no updater stood beside the program, the case
        // the test is named for.
        Assert.False(File.Exists(Path.Combine(Application.StartupPath, "DraleVik.Update.exe")));
        main.Dispose();
    }
}
