using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using DSkin.Controls;
using DSkin.Forms;
using TalmeLia.QingBiao.Control.App;
using TalmeLia.QingBiao.Control.Component;
using TalmeLia.QingBiao.Control.Template;
using Xunit;

namespace Program.Tests
{
    // The bid-check screens of part 003: the launcher, the check with progress, the summary and the
    // result window, each opened directly; every dialog they raise is answered by the test.
    public class QingBiaoControlTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p003_" + Guid.NewGuid().ToString("N"));
        private readonly QingBiaoInfo area = new QingBiaoInfo { AreaCode = "320299", CityCode = "320200", IsAnBiao = "1", IsBPHBJ = "0", ZBFileSuffix = ".xml", TBSuffix = ".tbsk", UnencryptedTBFileSuffix = ".xml" };

        public QingBiaoControlTests()
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "zb.xml"), "<Xmxx Xmmc=\"测试项目\" />");
            File.WriteAllText(Path.Combine(dir, "tb.xml"), "<Xmxx Xmmc=\"测试项目\" />");
            GlobalQingBiao.InitQingBiao();
            GlobalQingBiao.gInfo.listQingBiaoInfo = new List<QingBiaoInfo> { area };
            GlobalQingBiao.InitQBProInfo(area);
            // The code appends names to AppDomain.BaseDirectory, which in a program ends with a separator; in xunit's
            // test domain under Mono it does not, so add it.
            object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain);
            if (setup != null && !AppDomain.CurrentDomain.BaseDirectory.EndsWith("/"))
            {
                ((AppDomainSetup)setup).ApplicationBase = AppDomain.CurrentDomain.BaseDirectory + "/";
            }
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Dispose();
            }
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Click(Control c)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
        }

        // Answers every dialog the call opens (OK to a confirmation, closed otherwise) and tells what each said.
        private static List<string> Dialogs(Action call, params Form[] keep)
        {
            List<string> said = new List<string>();
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !keep.Contains(f)).ToList())
                    {
                        said.Add(f.GetType().Name + ":" + string.Join("|", f.Controls.OfType<Label>().Select(l => l.Text)));
                        f.DialogResult = f is ConfirmDialogForm ? DialogResult.OK : DialogResult.Cancel;
                    }
                };
                timer.Start();
                call();
            }
            return said;
        }

        // Job 1: the launcher refuses a tender file that is not there; with both files it reads the bidder's unit
        // from the dongle, which is not plugged in, and stops there without starting the check.
        [Fact]
        public void Launcher_RefusesAMissingFile_ThenStopsAtTheDongle()
        {
            QingBiaoChoseFile chose = new QingBiaoChoseFile { areaCode = "320299" };
            chose.Show();
            chose.zbFilePath = Path.Combine(dir, "none.xml");
            chose.tbFilePath = Path.Combine(dir, "tb.xml");
            Assert.Equal(new[] { "MessageForm:招标文件不存在！" }, Dialogs(() => Click(Field<Control>(chose, "btnQBStart")), chose));

            chose.zbFilePath = Path.Combine(dir, "zb.xml");
            Assert.Equal(new[] { "MessageForm:读取电子锁报错:1" }, Dialogs(() => Click(Field<Control>(chose, "btnQBStart")), chose));
            Assert.True(chose.Visible);
            Assert.Null(GlobalQingBiao.gPro.DWName);
        }

        // Without a configuration for the set area the launcher says so and closes.
        [Fact]
        public void Launcher_ClosesWithoutTheAreasConfiguration()
        {
            QingBiaoChoseFile chose = new QingBiaoChoseFile { areaCode = "110000" };
            Assert.Equal(new[] { "MessageForm:无指定区域的评标信息配置，无法进行本次操作！！" }, Dialogs(() => chose.Show(), chose));
            Assert.True(chose.IsDisposed);
            // No missing configuration reaches the check's settings: the current area's stay.
            Assert.True(GlobalQingBiao.gPro.IsAllowAnBiao);
        }

        // Job 2: the check runs QBPrepare on its worker thread. The file-type step reads hidden strings, so no file is
        // unpacked and the check stops there: it says so and the window closes.
        [Fact]
        public void Process_RunsTheCheck_AndShowsWhyItStopped()
        {
            DSkinForm host = new DSkinForm();
            QingBiaoProcess process = new QingBiaoProcess(Path.Combine(dir, "tb.xml"), Path.Combine(dir, "zb.xml"), "320299", host, host);
            List<string> said = Dialogs(() => process.ShowDialog(), process);
            Assert.Equal("MessageForm:准备招投标文件失败！", said.Single());
            Assert.False(process.Visible);
        }

        // Job 3: the summary counts the check's and the anonymous-bid check's problems, lists the bidders' lock
        // numbers and machine codes, copies them as one row, and opens the result window.
        [Fact]
        public void Summary_CountsListsCopiesAndOpensTheResult()
        {
            GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx>();
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 1;
            GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>
            {
                new QingBiao_Data_TbTz_QingDanMessage { Qdjmssh = "SN-01", MachineMac = "MAC-A" },
                new QingBiao_Data_TbTz_QingDanMessage { Qdjmssh = "SN-02", MachineMac = "MAC-B" },
            };
            QingBiaoChecked summary = new QingBiaoChecked(2, 3, Path.Combine(dir, "tb.xml"), null);
            summary.Show();
            Assert.Equal("共发现4项问题，请确认是否仍然出具公司证明文件？", Field<Control>(summary, "QBCheckedMsg").Text);
            Assert.Equal("SN-02", Field<Control>(summary, "QBJMSNOLblText2").Text);
            Assert.Equal("MAC-A", Field<Control>(summary, "QBMACLblText1").Text);

            Assert.Equal(new[] { "MessageForm:复制数据成功！" }, Dialogs(() => Click(Field<Control>(summary, "QBCheckedCopy")), summary));
            Assert.StartsWith("加密狗编号:\tSN-01\tSN-02\t", Clipboard.GetText());

            List<string> said = Dialogs(() => Click(Field<Control>(summary, "SearchDetailBtnPBox")), summary);
            Assert.StartsWith("QingBiaoResult:", said.Single());
        }

        // Job 4: the result tree marks each check item by its error count; clicking an item fills the grid with that
        // item's rows, clicking the fairness node shows the bid features.
        [Fact]
        public void Result_TreeMarksItems_ItemFillsTheGrid_FairnessShowsTheBid()
        {
            GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx>
            {
                new QingBiao_Set_DQCheckInfoMx { Table = "listMathErrors", Mc = "数学性错误", CheckType = "MathErrors", show_type = "0" },
                new QingBiao_Set_DQCheckInfoMx { Table = "listQingDanAccordCheck", Mc = "清单项目符合性检查", CheckType = "QingDan", show_type = "0" },
            };
            GlobalQingBiao.gDate.listMathErrors.Add(new QingBiao_Date_MathErrors { classcode = "010101001001", moreinfo_error = "合价不等于数量乘单价" });
            GlobalQingBiao.gDate.listBidFeature.Add(new BidFeatureEntity { PrjName = "测试项目", DanWeiName = "投标单位甲", TBMakeMacAddress = "MAC-A" });
            QingBiaoResult result = new QingBiaoResult(MyEnum.FromPage.标书检查, null, 1);
            result.Show();
            QBResultBSJC panel = Field<QBResultBSJC>(result, "qbResultBSJC");
            DSkinTreeView tree = Field<DSkinTreeView>(panel, "BSJCTreeVeiw");

            Assert.Equal(new[] { "文件校验", "公平公正性排查" }, tree.Nodes.Select(n => n.Text).ToArray());
            DSkinTreeViewNode math = tree.Nodes[0].Nodes[0];
            Assert.Equal("数学性错误（1项）", math.Text);
            Assert.IsType<BSJCTViewNodeErrorLightTemplate>(math.Control);
            Assert.IsType<BSJCTViewNodeRightLightTemplate>(tree.Nodes[0].Nodes[1].Control);

            Click(math.Control.Controls.OfType<Label>().Single(l => l.Text == math.Text));
            DSkinGridList grid = Field<DSkinGridList>(panel, "WJJYGridList");
            Assert.Equal("010101001001", grid.Rows.Cast<DataGridViewRow>().Single().Cells["classcode"].Value);
            Assert.Same(Field<TabPage>(panel, "WJJYTabPage"), Field<TabControl>(panel, "BSJCRightTabCtr").SelectedTab);

            DSkinTreeViewNode fairness = tree.Nodes[1].Nodes[0];
            Click(fairness.Control.Controls.OfType<Label>().Single(l => l.Text == "检查结果"));
            Assert.Same(Field<TabPage>(panel, "BSXXTabPage"), Field<TabControl>(panel, "BSJCRightTabCtr").SelectedTab);
            Assert.Equal("测试项目", Field<Control>(panel, "BSXMMCLblText").Text);
            Assert.Equal("MAC-A", Field<Control>(panel, "BSJQTZMLblText").Text);
        }

        // The anonymous-bid node (a technical check) asks first, then needs the anonymous-bid format file beside the
        // tender: without it the check stops with the code's message (a hidden string, empty here).
        [Fact]
        public void Result_AnonymousBidCheck_StopsWithoutTheFormatFile()
        {
            GlobalQingBiao.gSet.showDQCheckInfo = new List<QingBiao_Set_DQCheckInfoMx>();
            GlobalQingBiao.gPro.IsTecCheck = true;
            GlobalQingBiao.gPro.AnBiaoFormatPath = Path.Combine(dir, "AnBiaoFormat.xml");
            QingBiaoResult result = new QingBiaoResult(MyEnum.FromPage.标书检查, null, 1);
            result.Show();
            QBResultBSJC panel = Field<QBResultBSJC>(result, "qbResultBSJC");
            DSkinTreeViewNode anBiao = Field<DSkinTreeView>(panel, "BSJCTreeVeiw").Nodes[2];
            Assert.Equal("暗标排查", anBiao.Text);

            List<string> said = Dialogs(() => Click(anBiao.Nodes.Single().Control.Controls.OfType<Label>().Single(l => l.Text == "未发现错误")), result);
            Assert.Equal(2, said.Count);
            Assert.StartsWith("ConfirmDialogForm:现工具检查要求符合优化策略要求", said[0]);
            Assert.Equal("MessageForm:", said[1]);
            Assert.NotSame(Field<TabPage>(panel, "ABYHTabPage"), Field<TabControl>(panel, "BSJCRightTabCtr").SelectedTab);
        }
    }
}
