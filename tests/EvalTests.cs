/*
 * The grading screen (frmEval2) opened from the main window's left menu on a prepared 평가폴더.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using prideLin20220712;
using Xunit;

namespace Admin.Tests
{
    public class EvalTests : TestEnv
    {
        private static readonly string EVALDIR = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), prideLin.Program.programName + " 공유폴더", "받은파일", "평가폴더");

        /// <summary>
        /// 평가폴더/ClassA with the given submissions (and eval.xml text when given).
        /// </summary>
        private static string Prepare(string evalxml, params string[] files)
        {
            string dir = Path.Combine(EVALDIR, "ClassA");
            Directory.CreateDirectory(dir);
            foreach (string name in files)
                File.WriteAllText(Path.Combine(dir, name), "print(1)");
            if (evalxml != null)
                File.WriteAllText(Path.Combine(dir, "eval.xml"), evalxml);
            return dir;
        }

        /// <summary>
        /// Opens the grading screen from the left menu and clicks the ClassA folder.
        /// </summary>
        private static frmEval2 Open(MainForm f)
        {
            Ui.Call(f, "PIC_MENU5_Click", null, EventArgs.Empty);
            frmEval2 ev = Ui.Field<SplitContainer>(f, "splitContainer3").Panel2.Controls.OfType<frmEval2>().Single();
            TreeNode cls = Ui.Field<TreeView>(ev, "treeViewFolder").Nodes[0].Nodes[0];
            Ui.Call(ev, "treeViewFolder_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(cls, MouseButtons.Left, 1, 0, 0));
            return ev;
        }

        private static ListView List(frmEval2 ev)
        {
            return Ui.Field<ListView>(ev, "listView1");
        }

        private static void ClickFile(frmEval2 ev, string name)
        {
            ListView lv = List(ev);
            lv.SelectedItems.Clear();
            lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == name).Selected = true;
            Ui.Call(ev, "listView1_MouseClick", lv, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        [Fact]
        public void ScoreIsKeptAcrossReopeningAndExportedToExcel()
        {
            Prepare(null, "07-홍길동@x_hw1.py", "12-김철수@y_hw1.py");
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    frmEval2 ev = Open(f);
                    Assert.Equal(new[] { "07-홍길동@x_hw1.py", "12-김철수@y_hw1.py" }, List(ev).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(n => n));

                    ClickFile(ev, "07-홍길동@x_hw1.py");
                    Ui.Field<TextBox>(ev, "txtrecord").Text = "95";
                    Ui.Field<TextBox>(ev, "txtdetail").Text = "잘함";
                    Ui.Call(ev, "btnreg_Click", null, EventArgs.Empty);

                    Ui.Call(f, "PIC_HOME_MENU_Click", null, EventArgs.Empty);
                    Assert.True(ev.IsDisposed);
                    ev = Open(f);
                    ClickFile(ev, "07-홍길동@x_hw1.py");
                    Assert.Equal("95", Ui.Field<TextBox>(ev, "txtrecord").Text);
                    Assert.Equal("잘함", Ui.Field<TextBox>(ev, "txtdetail").Text);
                    Assert.True(Ui.Field<TextBox>(ev, "txtrecord").ReadOnly);
                    Ui.Call(ev, "btnedit_Click", null, EventArgs.Empty);
                    Assert.False(Ui.Field<TextBox>(ev, "txtrecord").ReadOnly);

                    Ui.Call(ev, "BTN_EXCEL_Click", null, EventArgs.Empty);
                    f.Close();
                }
            });
            using (XLWorkbook wb = new XLWorkbook(Path.Combine(EVALDIR, "ClassA.xlsx")))
            {
                IXLWorksheet ws = wb.Worksheet("ClassA");
                Assert.Equal(new[] { "번호", "이름", "점수", "파일명" }, Enumerable.Range(1, 4).Select(c => ws.Cell(1, c).GetString()));
                IXLRow row = ws.RowsUsed().Single(r => r.Cell(2).GetString() == "홍길동");
                Assert.Equal(new[] { "07", "홍길동", "95", "hw1.py" }, Enumerable.Range(1, 4).Select(c => row.Cell(c).GetString()));
            }
        }

        [Fact]
        public void DeletesAFileThenTheFolder()
        {
            string dir = Prepare(null, "07-홍길동@x_hw1.py", "12-김철수@y_hw1.py");
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                using (Dialogs d = new Dialogs(x => DialogResult.Yes))
                {
                    Ui.Open(f);
                    frmEval2 ev = Open(f);
                    ClickFile(ev, "12-김철수@y_hw1.py");
                    Ui.Call(ev, "btnDel_Click", null, EventArgs.Empty);
                    Assert.False(File.Exists(Path.Combine(dir, "12-김철수@y_hw1.py")));
                    Assert.Equal(new[] { "07-홍길동@x_hw1.py" }, List(ev).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    Assert.DoesNotContain("12-김철수", File.ReadAllText(Path.Combine(dir, "eval.xml")));

                    ev = Open(f);
                    Ui.Call(ev, "btnDel_Click", null, EventArgs.Empty);
                    Assert.False(Directory.Exists(dir));
                    Assert.Empty(Ui.Field<TreeView>(ev, "treeViewFolder").Nodes[0].Nodes);
                    Assert.Equal(2, d.SEEN.Count);
                    f.Close();
                }
            });
        }

        [Fact]
        public void ExportOfANameWithoutNumberOrAtWritesNoSheet()
        {
            Prepare(null, "hw1.py");
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    frmEval2 ev = Open(f);
                    Ui.Call(ev, "BTN_EXCEL_Click", null, EventArgs.Empty);
                    f.Close();
                }
            });
            Assert.False(File.Exists(Path.Combine(EVALDIR, "ClassA.xlsx")));
        }

        [Fact]
        public void ScoreColumnSortsAsNumbersBothWays()
        {
            Prepare("<eval><file><filename>a.py</filename><record>9</record><detail /></file><file><filename>b.py</filename><record>10</record><detail /></file><file><filename>c.py</filename><record>100</record><detail /></file></eval>", "a.py", "b.py", "c.py");
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    frmEval2 ev = Open(f);
                    Ui.Call(ev, "listView1_ColumnClick", null, new ColumnClickEventArgs(0));
                    Assert.Equal(new[] { "9", "10", "100" }, List(ev).Items.Cast<ListViewItem>().Select(i => i.Text));
                    Ui.Call(ev, "listView1_ColumnClick", null, new ColumnClickEventArgs(0));
                    Assert.Equal(new[] { "100", "10", "9" }, List(ev).Items.Cast<ListViewItem>().Select(i => i.Text));
                    f.Close();
                }
            });
        }

        [Fact]
        public void DoubleClickAsksForAProgramAndALaunchWithoutWindowsLeavesTheWindowUp()
        {
            Prepare(null, "07-홍길동@x_hw1.py");
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                using (Dialogs d = new Dialogs())
                {
                    Ui.Open(f);
                    frmEval2 ev = Open(f);
                    List(ev).Items[0].Selected = true;
                    Ui.Call(ev, "listView1_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));

                    int steps = 0;
                    bool done = false;
                    BackgroundWorker worker = Ui.Field<BackgroundWorker>(ev, "_worker");
                    worker.ProgressChanged += (s, e) => steps++;
                    worker.RunWorkerCompleted += (s, e) => done = true;
                    ComboBox combo = Ui.Field<ComboBox>(ev, "comboswlist");
                    combo.DisplayMember = "Text";
                    combo.ValueMember = "Value";
                    combo.DataSource = new[] { new { Text = "app", Value = @"C:\Tools\app.exe" } };
                    Ui.Call(ev, "listView1_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                    Assert.True(Ui.Until(() => done, 10000));
                    Ui.Pump(500);
                    Assert.Equal(20, steps);
                    Assert.True(Ui.Field<prideLin.frmProgress>(ev, "_progressForm").IsDisposed);
                    Assert.Equal(new[] { "해당 파일을 열 수 있는 프로그램을 먼저 선택해주세요" }, d.SEEN);
                    f.Close();
                }
            });
        }
    }
}
