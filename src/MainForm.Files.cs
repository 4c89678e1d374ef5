/*
 * "파일관리": the shared folder "<My Documents>\<programName> 공유폴더" with "보낼파일" (files given
 * to the PCs) and "받은파일" (files collected from them), served to the PCs by the program's file
 * exchange server (FTP, port SetupForm.FTPPORT). Distributing copies the chosen files into
 * "보낼파일" and tells the PCs to fetch them; collecting tells them to upload into "받은파일".
 * treeView1 shows the shared folder; the content-folder buttons work on its selected node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FubarDev.FtpServer;
using FubarDev.FtpServer.FileSystem.DotNet;
using Microsoft.Extensions.DependencyInjection;
using WinFormsApp17;

namespace Admin
{
    public partial class MainForm : Form
    {
        public const string SENDDIR = "보낼파일";
        public const string RECVDIR = "받은파일";

        private ServiceProvider ftpServices;
        private IFtpServerHost ftpHost;
        private Task ftpStart;

        /// <summary>
        /// The shared folder (the same one frmEval2 reads), or sub below it; both made if missing.
        /// </summary>
        public static string SharedPath(string sub = "")
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), prideLin.Program.programName + " 공유폴더");
            Directory.CreateDirectory(Path.Combine(path, SENDDIR));
            Directory.CreateDirectory(Path.Combine(path, RECVDIR));
            return sub.Length == 0 ? path : Path.Combine(path, sub);
        }

        /// <summary>
        /// Opens the transfer screen for the files (send) or for collecting (files == null).
        /// </summary>
        private void FileTransfer(IEnumerable<string> files)
        {
            List<ClientInfo> targets = ActionTargets();
            if (targets.Count == 0)
            {
                NotificationForm.ShowNotification("연결된 사용자 컴퓨터가 없습니다.", Location);
                return;
            }
            using (SendFileForm f = new SendFileForm())
            {
                f.FILES = files?.ToList();
                f.TARGETS = targets;
                f.ShowDialog(this);
            }
            SharedFolderTreeView("");
        }

        private void SendFiles(IEnumerable<string> files)
        {
            files = files.Where(File.Exists).ToList();
            if (files.Any() == true)
                FileTransfer(files);
        }

        private void BTN_FILE_SEND_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "배포할 파일 선택";
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    SendFiles(dlg.FileNames);
            }
        }

        private void Menu_file_sendselfile_Click(object sender, EventArgs e)
        {
            BTN_FILE_SEND_Click(sender, e);
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) == true ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is string[] files)
                SendFiles(files);
        }

        private void splitContainerRight_Panel1_DragEnter(object sender, DragEventArgs e)
        {
            MainForm_DragEnter(sender, e);
        }

        private void splitContainerRight_Panel1_DragDrop(object sender, DragEventArgs e)
        {
            MainForm_DragDrop(sender, e);
        }

        private void BTN_FILE_RECEIVE_Click(object sender, EventArgs e)
        {
            FileTransfer(null);
        }

        private void Menu_file_recvdoc_Click(object sender, EventArgs e)
        {
            FileTransfer(null);
        }

        /// <summary>
        /// Tells the PCs to empty their folder dir, once the user agrees.
        /// </summary>
        private void ClearClientDir(string dir)
        {
            List<ClientInfo> targets = ActionTargets();
            if (targets.Count == 0)
            {
                NotificationForm.ShowNotification("연결된 사용자 컴퓨터가 없습니다.", Location);
                return;
            }
            if (MBoxYN("사용자 컴퓨터 " + targets.Count + "대의 \"" + dir + "\" 폴더를 비우시겠습니까?") == false)
                return;
            SVR.Send(targets, "FILE_CLEAR", dir);
        }

        private void BTN_FILE_DEL_Click(object sender, EventArgs e)
        {
            ClearClientDir(RECVDIR);
        }

        private void Menu_file_clearclisnddir_Click(object sender, EventArgs e)
        {
            ClearClientDir(SENDDIR);
        }

        private void Menu_file_clearclircvdir_Click(object sender, EventArgs e)
        {
            ClearClientDir(RECVDIR);
        }

        private void Menu_file_clearadmdoc_Click(object sender, EventArgs e)
        {
            if (MBoxYN("관리자 컴퓨터의 \"받은파일\" 폴더를 비우시겠습니까?\n수집한 파일이 모두 삭제됩니다.") == false)
                return;
            DirectoryInfo di = new DirectoryInfo(SharedPath(RECVDIR));
            try
            {
                foreach (FileInfo fi in di.GetFiles())
                    fi.Delete();
                foreach (DirectoryInfo d in di.GetDirectories())
                    d.Delete(true);
            }
            catch
            {
                MBox("지우지 못한 파일이 있습니다 !");
            }
            SharedFolderTreeView("");
        }

        /// <summary>
        /// Shows the shared folder in treeView1, a node per folder (Tag = its full path), and
        /// selects the node of path.
        /// </summary>
        private void SharedFolderTreeView(string path)
        {
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();
            treeView1.SelectedNode = null;
            DirectoryInfo info = new DirectoryInfo(SharedPath());
            TreeNode root = treeView1.Nodes.Add(info.Name);
            root.Tag = info.FullName;
            Stack<TreeNode> nodes = new Stack<TreeNode>(new[] { root });
            while (nodes.Count > 0)
            {
                TreeNode node = nodes.Pop();
                if (string.Equals((string)node.Tag, path) == true)
                    treeView1.SelectedNode = node;
                foreach (DirectoryInfo d in new DirectoryInfo((string)node.Tag).GetDirectories().OrderBy(d => d.Name))
                {
                    TreeNode sub = node.Nodes.Add(d.Name);
                    sub.Tag = d.FullName;
                    nodes.Push(sub);
                }
            }
            treeView1.ExpandAll();
            treeView1.EndUpdate();
        }

        /// <summary>
        /// The folder of treeView1's selected node, or null (with a message) when none is selected
        /// or, for a rename or delete (fixedok == false), it is the shared folder or one of its two.
        /// </summary>
        private string SelectedFolder(bool fixedok)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node == null)
            {
                MBox("폴더를 선택하십시오 !");
                return null;
            }
            if (fixedok == false && node.Level < 2)
            {
                MBox("공유폴더와 \"보낼파일\", \"받은파일\" 폴더는 바꿀 수 없습니다 !");
                return null;
            }
            return (string)node.Tag;
        }

        private string FolderName()
        {
            string name = txtFolderName.Text.Trim();
            if (name.Length == 0)
            {
                MBox("폴더 이름을 입력하십시오 !");
                txtFolderName.Focus();
            }
            return name;
        }

        private void BtnFolderWrite_Click(object sender, EventArgs e)
        {
            string dir = SelectedFolder(true), name;
            if (dir == null || (name = FolderName()).Length == 0)
                return;
            string path = Path.Combine(dir, name);
            if (Directory.Exists(path) == true)
            {
                MBox("이미 있는 폴더입니다 !");
                return;
            }
            try
            {
                Directory.CreateDirectory(path);
            }
            catch
            {
                MBox("폴더를 만들 수 없습니다 !");
                return;
            }
            SharedFolderTreeView(path);
        }

        private void BtnFolderRename_Click(object sender, EventArgs e)
        {
            string dir = SelectedFolder(false), name;
            if (dir == null || (name = FolderName()).Length == 0)
                return;
            string path = Path.Combine(Path.GetDirectoryName(dir), name);
            try
            {
                Directory.Move(dir, path);
            }
            catch
            {
                MBox("폴더 이름을 바꿀 수 없습니다 !");
                return;
            }
            SharedFolderTreeView(path);
        }

        private void BtnFolderDel_Click(object sender, EventArgs e)
        {
            string dir = SelectedFolder(false);
            if (dir == null)
                return;
            if (MBoxYN(Path.GetFileName(dir) + " 폴더와 그 안의 파일을 모두 삭제하시겠습니까?") == false)
                return;
            try
            {
                Directory.Delete(dir, true);
            }
            catch
            {
                MBox("폴더를 삭제할 수 없습니다 !");
            }
            SharedFolderTreeView("");
        }

        /// <summary>
        /// Starts the file exchange server: FTP on port SetupForm.FTPPORT of every address of this
        /// computer, serving the shared folder to anonymous users (the PCs).
        /// </summary>
        private async void StartFtpServers()
        {
            if (ftpHost != null)
                return;

            string root = SharedPath();
            SharedFolderTreeView("");
            ServiceCollection services = new ServiceCollection();
            services.Configure<DotNetFileSystemOptions>(o => o.RootPath = root);
            services.Configure<FtpServerOptions>(o => { o.ServerAddress = "0.0.0.0"; o.Port = SetupForm.FTPPORT; });
            services.Configure<FtpConnectionOptions>(o => o.DefaultEncoding = new System.Text.UTF8Encoding(false));
            services.AddFtpServer(b => b.UseDotNetFileSystem().EnableAnonymousAuthentication());
            ftpServices = services.BuildServiceProvider();
            ftpHost = ftpServices.GetRequiredService<IFtpServerHost>();
            IFtpServerHost host = ftpHost;
            // The server's own work runs on the thread pool, not on the window's thread.
            ftpStart = Task.Run(() => host.StartAsync(CancellationToken.None));
            try
            {
                await ftpStart;
            }
            catch (Exception ex)
            {
                ftpHost = null;
                ftpServices?.Dispose();
                ftpServices = null;
                NotificationForm.ShowNotification("파일 교환 서버를 시작할 수 없습니다.\n" + ex.Message, Location);
            }
        }

        private async Task StopFtpServers()
        {
            IFtpServerHost host = ftpHost;
            ServiceProvider services = ftpServices;
            if (host == null)
                return;

            ftpHost = null;
            ftpServices = null;
            try
            {
                await ftpStart;
                await Task.Run(() => host.StopAsync(CancellationToken.None));
            }
            catch
            {
            }
            services.Dispose();
        }
    }
}
