using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Admin.Tests
{
    /// <summary>
    /// "파일관리": distributing, collecting and emptying folders, the file exchange server and the
    /// shared folder's tree, through MainForm's handlers with two PCs connected.
    /// </summary>
    public class FilesTests : TestEnv
    {
        private readonly string SHARED;
        private MainForm F;

        public FilesTests()
        {
            File.WriteAllLines(ClassroomServer.PCLISTPATH, new[] { "pc01 00-1A-2B-3C-4D-01 127.0.0.1", "pc02 00-1A-2B-3C-4D-02 127.0.0.1" });
            SHARED = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), prideLin.Program.programName + " 공유폴더");
            Ui.Run(() =>
            {
                F = new MainForm();
                Ui.Open(F);
                MainForm.SVR.Run();
            });
        }

        public override void Dispose()
        {
            Ui.Run(() =>
            {
                MainForm.SVR.Stop();
                F.Close();
                F.Dispose();
            });
            base.Dispose();
        }

        /// <summary>
        /// Answers Mono's file dialog by typing the names and pressing its Open button.
        /// </summary>
        private static DialogResult Choose(Form dlg, params string[] files)
        {
            List<Control> all = new List<Control>();
            Stack<Control> todo = new Stack<Control>(new[] { dlg });
            while (todo.Count > 0)
            {
                Control c = todo.Pop();
                all.Add(c);
                foreach (Control k in c.Controls)
                    todo.Push(k);
            }
            ComboBox name = all.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
            name.Text = string.Join(" ", files.Select(x => "\"" + x + "\""));
            all.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            return DialogResult.OK;
        }

        [Fact]
        public void DistributingTwoFilesCopiesThemToTheSendFolderTellsBothPcsAndServesThem()
        {
            string a = Path.Combine(DATA, "숙제1.txt"), b = Path.Combine(DATA, "b.txt");
            File.WriteAllText(a, "A");
            File.WriteAllText(b, "B");
            int port;
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            SetupForm.FTPPORT = port;

            Ui.Run(() =>
            {
                Ui.Call(F, "StartFtpServers");
                Assert.True(Ui.Until(() => Ui.Field<Task>(F, "ftpStart").Status == TaskStatus.RanToCompletion));
                using (Dialogs d = new Dialogs(f => f is SendFileForm ? Press(f, "BTN_OK") : Choose(f, a, b)))
                    Ui.Call(F, "BTN_FILE_SEND_Click", null, EventArgs.Empty);
            });

            Assert.Equal("A", File.ReadAllText(Path.Combine(SHARED, "보낼파일", "숙제1.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(SHARED, "보낼파일", "b.txt")));
            Assert.Equal(new[] { "pc01\tFILE_SEND\t보낼파일\\숙제1.txt|보낼파일\\b.txt", "pc02\tFILE_SEND\t보낼파일\\숙제1.txt|보낼파일\\b.txt" }, LogLines());

            FtpWebRequest req = (FtpWebRequest)WebRequest.Create("ftp://127.0.0.1:" + port + "/보낼파일/");
            req.Method = WebRequestMethods.Ftp.ListDirectory;
            req.Credentials = new NetworkCredential("anonymous", "pc01@class.example");
            using (WebResponse res = req.GetResponse())
            using (MemoryStream listing = new MemoryStream())
            {
                res.GetResponseStream().CopyTo(listing);
                // the exact names: no byte-order mark in front of the first
                string[] names = System.Text.Encoding.UTF8.GetString(listing.ToArray()).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(Path.GetFileName).ToArray();
                Assert.Equal(new[] { "b.txt", "숙제1.txt" }, names.Where(x => x != "." && x != "..").OrderBy(x => x, StringComparer.Ordinal));
            }

            Ui.Run(() => Stop());
        }

        private void Stop()
        {
            Task t = (Task)Ui.Call(F, "StopFtpServers");
            Assert.True(Ui.Until(() => t.IsCompleted));
        }

        private static DialogResult Press(Form f, string button)
        {
            Ui.Field<Button>(f, button).PerformClick();
            return DialogResult.OK;
        }

        [Fact]
        public void ChoosingNoFileSendsNothing()
        {
            Ui.Run(() =>
            {
                using (Dialogs d = new Dialogs(f => DialogResult.Cancel))
                    Ui.Call(F, "BTN_FILE_SEND_Click", null, EventArgs.Empty);
            });
            Assert.Empty(LogLines());
            Assert.False(Directory.Exists(SHARED) && Directory.EnumerateFileSystemEntries(Path.Combine(SHARED, "보낼파일")).Any());
        }

        [Fact]
        public void CollectingTellsEachPcToUploadIntoItsOwnNamesUnderTheChosenFolder()
        {
            Ui.Run(() =>
            {
                using (Dialogs d = new Dialogs(f =>
                {
                    Ui.Field<TextBox>(f, "TB_RRPATH").Text = "과제1";
                    return Press(f, "BTN_OK");
                }))
                    Ui.Call(F, "BTN_FILE_RECEIVE_Click", null, EventArgs.Empty);
            });
            Assert.Equal(new[] { "pc01\tFILE_RECV\t보낼파일\\*|받은파일\\과제1\\pc01_*", "pc02\tFILE_RECV\t보낼파일\\*|받은파일\\과제1\\pc02_*" }, LogLines());
            Assert.True(Directory.Exists(Path.Combine(SHARED, "받은파일", "과제1")));
        }

        [Fact]
        public void EmptyingThisComputersReceivedFolderAsksFirst()
        {
            string recv = Path.Combine(SHARED, "받은파일");
            Directory.CreateDirectory(Path.Combine(recv, "과제1"));
            File.WriteAllText(Path.Combine(recv, "과제1", "pc01_a.txt"), "x");
            File.WriteAllText(Path.Combine(recv, "b.txt"), "x");
            Ui.Run(() =>
            {
                using (Dialogs d = new Dialogs(f => DialogResult.No))
                    Ui.Call(F, "Menu_file_clearadmdoc_Click", null, EventArgs.Empty);
                Assert.Equal(2, Directory.EnumerateFileSystemEntries(recv).Count());

                using (Dialogs d = new Dialogs(f => DialogResult.Yes))
                {
                    Ui.Call(F, "Menu_file_clearadmdoc_Click", null, EventArgs.Empty);
                    Assert.Contains("받은파일", d.SEEN.Single());
                }
            });
            Assert.True(Directory.Exists(recv));
            Assert.Empty(Directory.EnumerateFileSystemEntries(recv));
            Assert.Empty(LogLines());
        }

        [Fact]
        public void EmptyingThePcsFoldersIsACommandToTheSelectedPcs()
        {
            Ui.Run(() =>
            {
                ListView lv = Ui.Field<ListView>(F, "LV_CLIENT_B");
                lv.Items["pc02"].Selected = true;
                using (Dialogs d = new Dialogs(f => DialogResult.Yes))
                {
                    Ui.Call(F, "Menu_file_clearclisnddir_Click", null, EventArgs.Empty);
                    Ui.Call(F, "BTN_FILE_DEL_Click", null, EventArgs.Empty);
                }
            });
            Assert.Equal(new[] { "pc02\tFILE_CLEAR\t보낼파일", "pc02\tFILE_CLEAR\t받은파일" }, LogLines());
        }

        [Fact]
        public void ContentFolderButtonsCreateRenameAndDeleteUnderTheSelectedFolder()
        {
            string recv = Path.Combine(SHARED, "받은파일");
            Ui.Run(() =>
            {
                Ui.Call(F, "StartFtpServers");
                TreeView tv = Ui.Field<TreeView>(F, "treeView1");
                TextBox name = Ui.Field<TextBox>(F, "txtFolderName");
                tv.SelectedNode = tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "받은파일");

                name.Text = "과제1";
                Ui.Call(F, "BtnFolderWrite_Click", null, EventArgs.Empty);
                Assert.True(Directory.Exists(Path.Combine(recv, "과제1")));
                Assert.Equal(@"공유폴더\받은파일\과제1", tv.SelectedNode.FullPath.Substring(tv.SelectedNode.FullPath.IndexOf("공유폴더")));

                name.Text = "과제2";
                Ui.Call(F, "BtnFolderRename_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { Path.Combine(recv, "과제2") }, Directory.GetDirectories(recv));
                Assert.Equal("과제2", tv.SelectedNode.Text);

                using (Dialogs d = new Dialogs(f => DialogResult.Yes))
                {
                    Ui.Call(F, "BtnFolderDel_Click", null, EventArgs.Empty);
                    // the deleted folder is no longer the selected one: nothing is made inside it
                    name.Text = "과제3";
                    Ui.Call(F, "BtnFolderWrite_Click", null, EventArgs.Empty);
                    Ui.Pump(100);
                    Assert.Equal("폴더를 선택하십시오 !", d.SEEN.Last());
                }
                Assert.Empty(Directory.GetDirectories(recv));
                Assert.Null(tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "받은파일").Nodes.Cast<TreeNode>().FirstOrDefault());
                Stop();
            });
        }

        [Fact]
        public void FolderButtonsRefuseTheFixedFoldersAnEmptyNameAndNoSelection()
        {
            Ui.Run(() =>
            {
                TreeView tv = Ui.Field<TreeView>(F, "treeView1");
                TextBox name = Ui.Field<TextBox>(F, "txtFolderName");
                using (Dialogs d = new Dialogs(f => DialogResult.Yes))
                {
                    name.Text = "x";
                    Ui.Call(F, "BtnFolderWrite_Click", null, EventArgs.Empty);
                    Ui.Call(F, "SharedFolderTreeView", "");
                    tv.SelectedNode = tv.Nodes[0].Nodes[0];
                    Ui.Call(F, "BtnFolderRename_Click", null, EventArgs.Empty);
                    Ui.Call(F, "BtnFolderDel_Click", null, EventArgs.Empty);
                    name.Text = " ";
                    Ui.Call(F, "BtnFolderWrite_Click", null, EventArgs.Empty);
                    Ui.Pump(100);
                    Assert.Equal(new[] { "폴더를 선택하십시오 !", "공유폴더와 \"보낼파일\", \"받은파일\" 폴더는 바꿀 수 없습니다 !", "공유폴더와 \"보낼파일\", \"받은파일\" 폴더는 바꿀 수 없습니다 !", "폴더 이름을 입력하십시오 !" }, d.SEEN);
                }
            });
            Assert.Equal(new[] { "받은파일", "보낼파일" }, Directory.GetDirectories(SHARED).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal));
        }
    }
}
