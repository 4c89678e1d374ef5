/*
 * Lets a grader pick a folder of received submissions, open one file in an external program whose
 * window is docked inside this form, and record a score and a comment for each file. A tree click
 * goes to SelectTreeView, which first reconciles the folder's eval.xml sidecar with the files on
 * disk (chk_evalxml) and then fills the list from that sidecar (SGetxmlList). A list double-click
 * launches the program chosen in the combo box. It then polls tasklist output, written to a text
 * file, until a PID can be parsed, and reparents that process's main window into a panel with
 * SetParent. The fields DelFolder, DelFile, EDITTITLENAME, conExe and txt_pid carry the current
 * selection and launched process between handlers, so the selection handlers must run before
 * register, delete, export or launch.
 */
namespace prideLin20220712
{
    using ClosedXML.Excel;
    using prideLin;
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;

    public class frmEval2 : Form
    {
        /// <summary>
        /// PID of the launched program as parsed by SplitTxt; 0 means none is tracked yet, and the
        /// search loops in processSearch and reprocessSearch keep polling while it stays 0.
        /// </summary>
        public int txt_pid = 0;
        /// <summary>
        /// Second PID read by SplitTxt for pythonw, taken from line index 8 of the tasklist output
        /// file.
        /// </summary>
        private int txt_pid_pythonw;
        public int cloud_txt_pid = 0;
        /// <summary>
        /// File name (no folder) of the list item last clicked; xml_call and btnreg_Click match it
        /// against the filename elements in eval.xml.
        /// </summary>
        private string EDITTITLENAME;
        /// <summary>
        /// Set true in frmEval2_Load and false only when checkWindow finishes, so the panel click
        /// handlers re-dock a window only after that polling has completed.
        /// </summary>
        private bool EXE_YN;
        private Process[] procs;
        private BackgroundWorker _worker;
        private frmProgress _progressForm;
        private const int GWL_STYLE = -16;
        private const int WS_VISIBLE = 0x10000000;
        /// <summary>
        /// Main window handle of a non-pythonw program docked in panel2; KillProcess sends WM_CLOSE
        /// to it.
        /// </summary>
        private IntPtr ptr;
        /// <summary>
        /// Static, so other forms can read the handle most recently docked by any instance; every
        /// docking path overwrites it.
        /// </summary>
        public static IntPtr Eval_ptr;
        /// <summary>
        /// Handle docked by checkWindow; the resize handlers use it when their own handle is zero.
        /// </summary>
        private IntPtr tptr;
        private IntPtr pythonw_ptr1;
        private IntPtr pythonw_ptr2;
        private const int CP_NOCLOSE_BUTTON = 0x200;
        private const uint SC_CLOSE = 0xF060;
        private const uint SC_MAXIMIZE = 0xF030;
        private const uint SC_MINIMIZE = 0xF020;
        private const uint MF_ENABLED = 0;
        private const uint MF_GRAYED = 1;
        private const uint WM_CLOSE = 0x10;
        private IContainer components;
        /// <summary>
        /// Root of the received-files share under My Documents; tree FullPath values are appended
        /// to it to form real paths.
        /// </summary>
        private string mDir = "";
        /// <summary>
        /// Absolute path of the selected submission file, or empty after a folder is selected;
        /// btnDel_Click uses it to choose between deleting a file and deleting a folder.
        /// </summary>
        private string DelFile = "";
        /// <summary>
        /// Tree FullPath of the selected folder, relative to mDir (for example 평가폴더\ClassA), not an
        /// absolute path.
        /// </summary>
        private string DelFolder = "";
        /// <summary>
        /// Full executable path, DIR\EXE, taken from the combo box's Value when a list item is
        /// clicked.
        /// </summary>
        private string conExe = "";
        [DllImport("user32.dll", SetLastError=true)]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr windowHandle, bool revert);
        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr menuHandle, uint menuItemID, uint enabled);
        [DllImport("user32.dll", SetLastError=true)]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        private string preExe = "";
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeViewFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Button btnreg;
        private System.Windows.Forms.Button btnedit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.SplitContainer sppython;
        private System.Windows.Forms.Panel pnlpython1;
        private System.Windows.Forms.Panel pnlpython2;
        private System.Windows.Forms.ComboBox comboswlist;
        private System.Windows.Forms.TextBox txtdetail;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtrecord;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private DoubleBufferTableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.Label lbllocation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ImageList imageList1;
        private DoubleBufferPanel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Button BTN_EXCEL;
        /// <summary>
        /// Backs the combo box; items are anonymous objects whose Text is shown and whose Value is
        /// the executable path.
        /// </summary>
        private BindingList<object> typeList = new BindingList<object>();
        private string username = Environment.UserName;
        /// <summary>
        /// Next sort direction per list column, true meaning ascending; only columns 0 (score) and
        /// 1 (file name) exist, and SortListView flips the entry after each sort.
        /// </summary>
        private Dictionary<int, bool> _columnSortOrder = new Dictionary<int, bool> { { 0, true }, { 1, true } };

        /// <summary>
        /// InitializeComponent must run first so the controls exist; the folder tree and program
        /// list are filled later, in frmEval2_Load.
        /// </summary>
        public frmEval2()
        {
            this.InitializeComponent();
            Admin.MainForm.SetIconBasedOnOEM(this);
            this.InitializeBackgroundWorker();
        }

        /// <summary>
        /// Reads every SW entry from the fixed ProgramList.xml path and binds them to the combo
        /// box. A placeholder whose Value is empty comes first, and listView1_MouseDoubleClick
        /// refuses to launch while it is selected. Each later Value joins DIR and EXE, so DIR
        /// "C:\Tools" and EXE "app.exe" give "C:\Tools\app.exe". A missing file or a missing child
        /// element jumps to the empty catch and leaves the combo unbound.
        /// </summary>
        private void comboBoxAddItems()
        {
            try
            {
                string path = @"C:\Program Files (x86)\CloudPlatForm\ProgramList.xml";
                XmlDocument document = new XmlDocument();
                document.Load(path);
                XmlNodeList programNodes = document.GetElementsByTagName("SW");
                this.typeList.Add(new { Text = "프로그램을 선택해주세요", Value = "" });
                foreach (XmlNode node in programNodes)
                {
                    // node["DIR"] returns null when that child is absent, so the InnerText access
                    // throws and ends the whole load.
                    string dir = node["DIR"].InnerText;
                    string title = node["TITLE"].InnerText;
                    string exe = node["EXE"].InnerText;
                    string exePath = dir + @"\" + exe;
                    this.typeList.Add(new { Text = title, Value = exePath });
                }
                this.comboswlist.DataSource = this.typeList;
                this.comboswlist.DisplayMember = "Text";
                this.comboswlist.ValueMember = "Value";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds only each entry's EXE file name to the combo box's Items, with no Value, so conExe
        /// could not be derived from items added this way.
        /// </summary>
        private void reg_combo()
        {
            try
            {
                string path = @"C:\Program Files (x86)\CloudPlatForm\ProgramList.xml";
                XmlDocument document = new XmlDocument();
                document.Load(path);
                XmlNodeList programNodes = document.GetElementsByTagName("SW");
                foreach (XmlNode node in programNodes)
                {
                    string title = node["TITLE"].InnerText;
                    string dir = node["DIR"].InnerText;
                    string exe = node["EXE"].InnerText;
                    string exePath = dir + @"\" + exe;
                    List<string> list = new List<string> {
                        title,
                        exe
                    };
                    this.comboswlist.Items.Add(exe);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the tree from the 평가폴더 folder under mDir, or shows a notification when that
        /// folder is missing. Nodes are added, not replaced, so callers that reload clear
        /// treeViewFolder.Nodes first, as btnsplit1_Click, btnsplit2_Click and btnDel_Click do.
        /// </summary>
        public void LoadDirectory()
        {
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string receivedFolder = Program.programName + " 공유폴더" + @"\" + "받은파일";
            this.mDir = Path.Combine(folderPath, receivedFolder);
            if (!Directory.Exists(this.mDir + @"\" + "평가폴더"))
            {
                WinFormsApp17.NotificationForm.ShowNotification("과제가 존재하지 않습니다.", this.Location);
            }
            else
            {
                DirectoryInfo info = new DirectoryInfo(this.mDir + @"\" + "평가폴더");
                // DirectoryInfo.Name has no backslash, so LastIndexOf returns -1 and the +1 makes
                // the substring start at 0, keeping the whole name. The root node's text is
                // therefore 평가폴더, which makes every node's FullPath a path relative to mDir.
                TreeNode node = this.treeViewFolder.Nodes.Add(info.Name.Substring(info.Name.LastIndexOf(@"\") + 1));
                this.LoadSubDirectories(this.mDir + @"\" + "평가폴더", node);
                this.treeViewFolder.ExpandAll();
            }
        }

        /// <summary>
        /// Recursively adds one node per subdirectory and stores its absolute path in Tag. The try
        /// wraps the whole loop, so an exception such as access denied stops the remaining siblings
        /// at that level without any message.
        /// </summary>
        private void LoadSubDirectories(string dir, TreeNode td)
        {
            try
            {
                foreach (string subDir in Directory.GetDirectories(dir))
                {
                    DirectoryInfo info = new DirectoryInfo(subDir);
                    TreeNode node = td.Nodes.Add(info.Name);
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.Tag = info.FullName;
                    this.LoadSubDirectories(subDir, node);
                }
            }
            catch
            {
            }
        }

        private void treeViewFolder_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.SelectTreeView(e.Node);
        }

        /// <summary>
        /// The order matters: chk_evalxml brings eval.xml up to date with the files on disk before
        /// SGetxmlList reads it, so new files show up and removed ones disappear. DelFile is
        /// cleared so a later delete targets the folder, not the last file.
        /// </summary>
        private void SelectTreeView(TreeNode node)
        {
            if (node.FullPath == null)
            {
                Console.WriteLine("");
            }
            else
            {
                this.DelFile = "";
                this.DelFolder = node.FullPath;
                this.chk_evalxml(node.FullPath);
                this.listViewUpdate();
                this.SGetxmlList(node.FullPath);
                // Shows only the last path segment, so 평가폴더\ClassA displays as "ClassA>".
                this.lbllocation.Text = node.FullPath.Substring(node.FullPath.LastIndexOf(@"\") + 1) + ">";
            }
        }

        /// <summary>
        /// Keeps the folder's eval.xml in step with its files. Each file other than eval.xml gets a
        /// file element with filename, an empty record and an empty detail. Entries whose file is
        /// gone are blanked rather than removed, and SGetxmlList skips entries with an empty
        /// filename. When no sidecar exists, an empty eval root is written first and every file is
        /// appended. folder is the tree FullPath, so the sidecar lives at mDir\folder\eval.xml.
        /// </summary>
        private void chk_evalxml(string folder)
        {
            string path = this.mDir + @"\" + folder + @"\" + "eval.xml";
            string dir = this.mDir + @"\" + folder;
            if (File.Exists(path))
            {
                string[] files = Directory.GetFiles(dir);
                foreach (string file in files)
                {
                    bool listed = false;
                    string name = Path.GetFileName(file).Trim();
                    // The sidecar is reloaded for every file so that entries appended in earlier
                    // passes of this loop are seen and not added twice.
                    XDocument document = XDocument.Load(path);
                    List<XElement> entries = document.Root.XPathSelectElements("//eval//file").ToList();

                    if (name != "eval.xml")
                    {
                        // The loop does not stop at the first match, so duplicate filename entries
                        // also count as present.
                        for (int l = 0; l < entries.Count; l++)
                        {
                            if (entries[l].Element("filename").Value == name)
                            {
                                listed = true;
                            }
                        }
                        if (!listed)
                        {
                            XmlDocument xmlDocument = new XmlDocument();
                            xmlDocument.Load(path);
                            XmlNode documentElement = xmlDocument.DocumentElement;

                            XmlElement xfile = xmlDocument.CreateElement("file");

                            // 요소 생성
                            XmlElement filename = xmlDocument.CreateElement("filename");
                            filename.InnerText = name;

                            XmlElement record = xmlDocument.CreateElement("record");
                            record.InnerText = "";

                            XmlElement detail = xmlDocument.CreateElement("detail");
                            detail.InnerText = "";

                            xfile.AppendChild(filename);
                            xfile.AppendChild(record);
                            xfile.AppendChild(detail);

                            documentElement.AppendChild(xfile);
                            // Saved after each append, so the reload on the next pass sees it.
                            xmlDocument.Save(path);
                        }
                    }
                }
                // Second pass: every entry whose filename matches no file in the folder has all
                // three fields emptied. For example, after hw1.py is deleted its entry becomes
                // filename "", record "", detail "". The slot then stays in the file, and a new
                // file is always appended as a fresh entry.
                XDocument evalDocument = XDocument.Load(path);
                List<XElement> evalEntries = evalDocument.Root.XPathSelectElements("//eval//file").ToList();
                for (int k = 0; k < evalEntries.Count; k++)
                {
                    bool present = false;
                    string[] currentFiles = Directory.GetFiles(dir);
                    foreach (string file in currentFiles)
                    {
                        string name = Path.GetFileName(file).Trim();
                        if (evalEntries[k].Element("filename").Value == name)
                        {
                            present = true;
                        }
                    }
                    if (!present)
                    {
                        evalEntries[k].Element("filename").Value = "";
                        evalEntries[k].Element("record").Value = "";
                        evalEntries[k].Element("detail").Value = "";
                        evalDocument.Save(path);
                    }
                }
            }
            else
            {
                XmlWriterSettings settings = new XmlWriterSettings {
                    Indent = true,
                    NewLineOnAttributes = true
                };
                // Writes only an empty eval root so that the loop below can load the file and
                // append to it; the settings object above is not passed here.
                XmlWriter writer = XmlWriter.Create(path);
                writer.WriteStartDocument();
                writer.WriteStartElement("eval");
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                string[] files = Directory.GetFiles(dir);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file).Trim();
                    // Every other file, whatever its extension, gets an entry, because the filter
                    // here is only on the exact name eval.xml.
                    if (name != "eval.xml")
                    {
                        XmlDocument document = new XmlDocument();
                        document.Load(path);
                        XmlNode documentElement = document.DocumentElement;

                        XmlElement xfile = document.CreateElement("file");

                        // 요소 생성
                        XmlElement filename = document.CreateElement("filename");
                        filename.InnerText = name;

                        XmlElement record = document.CreateElement("record");
                        record.InnerText = "";

                        XmlElement detail = document.CreateElement("detail");
                        detail.InnerText = "";

                        xfile.AppendChild(filename);
                        xfile.AppendChild(record);
                        xfile.AppendChild(detail);

                        documentElement.AppendChild(xfile);
                        document.Save(path);
                    }
                }
            }
        }

        /// <summary>
        /// Clear() removes both items and columns, so the two columns, score then file name, are
        /// re-created each time. The handler is removed before it is added so that repeated calls
        /// leave exactly one ColumnClick subscription. HeaderStyle becomes Clickable here because
        /// the designer sets None.
        /// </summary>
        private void listViewUpdate()
        {
            this.listView1.Clear();
            this.listView1.View = View.Details;
            this.listView1.GridLines = true;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Clickable;
            this.listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listView1.Columns.Add("점수", 50);
            this.listView1.Columns.Add("파일명", 300);
            this.listView1.ColumnClick -= new ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.ColumnClick += new ColumnClickEventHandler(this.listView1_ColumnClick);
        }

        /// <summary>
        /// Lists a folder's files except those whose extension is xml into the list's first column.
        /// The extension is the text after the last dot; a name with no dot gives LastIndexOf -1,
        /// so the whole name is compared, and a file named just "xml" would also be skipped. Errors
        /// while listing are only written to the console.
        /// </summary>
        private void SGetFileList(string filePath)
        {
            string dir = this.mDir + @"\" + filePath;
            List<string> names = new List<string>();
            try
            {
                foreach (string file in Directory.GetFiles(dir))
                {
                    string name = file.Substring(file.LastIndexOf(@"\") + 1).Trim();
                    string extension = name.Substring(name.LastIndexOf(".") + 1).Trim();
                    if (extension != "xml")
                    {
                        names.Add(name);
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("오류 발생 : " + exception.Message);
            }
            foreach (string name in names)
            {
                this.listView1.BeginUpdate();
                ListViewItem itm = new ListViewItem(new string[] { name });
                this.listView1.Items.Add(itm);
                this.listView1.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the list from eval.xml: column 0 holds the record (score) and column 1 the
        /// filename. Entries whose filename was blanked by chk_evalxml are skipped. Without a
        /// sidecar the list is left empty with its headers.
        /// </summary>
        private void SGetxmlList(string filePath)
        {
            this.listViewUpdate();
            string path = this.mDir + @"\" + filePath + @"\" + "eval.xml";
            if (File.Exists(path))
            {
                XDocument document = XDocument.Load(path);
                List<XElement> list = document.Root.XPathSelectElements("//eval//file").ToList();
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Element("filename").Value != "")
                    { 
                        this.listView1.BeginUpdate();
                        ListViewItem itm = new ListViewItem(new string[] { list[i].Element("record").Value });
                        itm.SubItems.Add(list[i].Element("filename").Value);
                        this.listView1.Items.Add(itm);
                        this.listView1.EndUpdate();
                    }
                }
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the score and comment of the selected file (EDITTITLENAME) into the text boxes. An
        /// empty field is left editable so a first grade can be typed directly, while a filled
        /// field is made read-only until btnedit_Click unlocks it. When no entry matches, the boxes
        /// keep their previous contents.
        /// </summary>
        private void xml_call(string folder)
        {
            string path = this.mDir + @"\" + folder + @"\" + "eval.xml";
            XDocument document = XDocument.Load(path);
            List<XElement> list = document.Root.XPathSelectElements("//eval//file").ToList();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Element("filename").Value == this.EDITTITLENAME)
                {
                    if (list[i].Element("record").Value == "")
                    {
                        this.txtrecord.ReadOnly = false;
                        this.txtrecord.Text = "";
                    }
                    else
                    {
                        this.txtrecord.Text = list[i].Element("record").Value;
                        this.txtrecord.ReadOnly = true;
                    }
                    if (list[i].Element("detail").Value == "")
                    {
                        this.txtdetail.ReadOnly = false;
                        this.txtdetail.AcceptsReturn = true;
                        this.txtdetail.Text = "";
                    }
                    else
                    {
                        this.txtdetail.ReadOnly = true;
                        this.txtdetail.AcceptsReturn = true;
                        this.txtdetail.Text = list[i].Element("detail").Value;
                        // Line breaks are read back from XML as a bare "\n", while a multiline
                        // TextBox needs Environment.NewLine to show them as new lines.
                        this.txtdetail.Text = this.txtdetail.Text.Replace("\n", Environment.NewLine);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the docked program in two steps: it sends WM_CLOSE to the window in ptr, waits
        /// 2000 ms while pumping messages, then force-kills the PID stored in the exe_txt_pid
        /// registry value through cmd /c taskkill. The PID comes from that registry value, which
        /// SplitTxt writes, not from the argument. A missing value falls back to "0".
        /// </summary>
        private void KillProcess(int txt_pid)
        {
            try
            {
                SendMessage(this.ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                Delay(2000);
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                int pid = int.Parse(Convert.ToString(key.GetValue("exe_txt_pid", "0")));
                string arguments = "/c taskkill /F /PID " + pid.ToString();
                ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe", arguments);
                Process process = new Process();
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.CreateNoWindow = true;
                process.StartInfo = startInfo;
                process.Start();
                process.Close();
            }
            catch (ArgumentException exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Force-kills every process with the given image name. The name is passed quoted after /F
        /// and /IM, so a name containing spaces stays one argument.
        /// </summary>
        private void KillProcessName(string killname)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo("taskkill.exe");
                startInfo.Arguments = "/F /IM \"" + killname + "\"";
                Process process = new Process();
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.CreateNoWindow = true;
                process.StartInfo = startInfo;
                process.Start();
                process.Close();
            }
            catch (ArgumentException exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Starts the chosen program with the selected file (DelFile) as its quoted argument and
        /// then waits while pumping messages so it has time to create a window. The pythonw branch
        /// first closes the tracked instance, then builds FileName from the interpreter path, the
        /// idle.pyw script found under Lib\idlelib beside it, and an -i flag, and waits 3000 ms.
        /// The entry.exe branch closes nothing and waits 8000 ms. Any other program has its tracked
        /// instance closed and waits 8000 ms. txt_pid is reset to 0 in all branches so
        /// processSearch will look up the new PID.
        /// </summary>
        private void sampleProgramOpen()
        {
            string exeName = this.conExe.Substring(this.conExe.LastIndexOf(@"\") + 1);
            string delFile = this.DelFile;
            Process process = new Process();
            if (exeName.ToLower() == "pythonw.exe")
            {
                this.KillProcess(this.txt_pid);
                this.txt_pid = 0;
                // For conExe "C:\Py\pythonw.exe" this yields "C:\Py", so the script path becomes
                // "C:\Py\Lib\idlelib\idle.pyw".
                string exeDir = this.conExe.Substring(0, this.conExe.LastIndexOf(@"\"));
                string idleScript = exeDir + @"\Lib\idlelib\idle.pyw";
                process.StartInfo.FileName = this.conExe + "\" \"" + idleScript + "\" \"-i\" \"" + delFile;
                process.StartInfo.Arguments = "\"" + delFile + "\"";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
                Delay(3000);
            }
            else if (exeName.ToLower() == "entry.exe")
            {
                this.txt_pid = 0;
                process.StartInfo.FileName = this.conExe;
                process.StartInfo.Arguments = "\"" + delFile + "\"";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
                Delay(8000);
            }
            else
            {
                this.KillProcess(this.txt_pid);
                this.txt_pid = 0;
                process.StartInfo.FileName = this.conExe;
                process.StartInfo.Arguments = "\"" + delFile + "\"";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
                Delay(8000);
            }
        }

        /// <summary>
        /// Waits for the launched program's PID and docks its main window. bookPath is the image
        /// name with extension, used for tasklist, and processName is the name without extension,
        /// used by GetProcessesByName. The loop runs cmd_msg, waits 3000 ms and parses with
        /// SplitTxt, and exits only once a PID has been parsed. A non-pythonw window goes into
        /// panel2. For pythonw, the first pass docks into pnlpython2, and the second pass refreshes
        /// the list and docks the main window of the same PID into pnlpython1. Every path ends in
        /// RunCheckWindow.
        /// </summary>
        private void processSearch(string bookPath, string processName)
        {
            while (this.txt_pid == 0)
            {
                this.cmd_msg(bookPath);
                Delay(3000);
                this.SplitTxt(bookPath);
                if (this.txt_pid != 0)
                {
                    break;
                }
            }
            this.procs = Process.GetProcessesByName(processName);
            if (processName == "pythonw")
            {
                using (Process target = Process.GetProcessById(this.txt_pid))
                {
                    foreach (Process candidate in this.procs)
                    {
                        if (candidate.Id == target.Id)
                        {
                            try
                            {
                                this.pythonw_ptr2 = candidate.MainWindowHandle;
                                Eval_ptr = this.pythonw_ptr2;
                                SetParent(this.pythonw_ptr2, this.pnlpython2.Handle);
                                // Each call adds another SizeChanged subscription, so the docked
                                // window keeps following the panel's size; the direct call below
                                // sizes it immediately.
                                this.pnlpython2.SizeChanged += new EventHandler(this.pnlpython2_Resize);
                                this.pnlpython2_Resize(new object(), new EventArgs());
                                // MainWindowHandle is zero while the process has no visible main
                                // window yet; a non-zero handle ends this pass.
                                if (int.Parse(this.pythonw_ptr2.ToString()) != 0)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                                break;
                            }
                        }
                    }
                }
                this.procs = Process.GetProcessesByName(processName);
                using (Process target = Process.GetProcessById(this.txt_pid))
                {
                    foreach (Process candidate in this.procs)
                    {
                        if (candidate.Id == target.Id)
                        {
                            try
                            {
                                this.pythonw_ptr1 = candidate.MainWindowHandle;
                                Eval_ptr = this.pythonw_ptr1;
                                SetParent(this.pythonw_ptr1, this.pnlpython1.Handle);
                                this.pnlpython1.SizeChanged += new EventHandler(this.pnlpython1_Resize);
                                this.pnlpython1_Resize(new object(), new EventArgs());
                                if (int.Parse(this.pythonw_ptr1.ToString()) != 0)
                                {
                                    this.RunCheckWindow();
                                    return;
                                }
                            }
                            catch
                            {
                                this.RunCheckWindow();
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                using (Process target = Process.GetProcessById(this.txt_pid))
                {
                    foreach (Process candidate in this.procs)
                    {
                        if (candidate.Id == target.Id)
                        {
                            try
                            {
                                this.ptr = candidate.MainWindowHandle;
                                Eval_ptr = this.ptr;
                                SetParent(this.ptr, this.panel2.Handle);
                                this.panel2.SizeChanged += new EventHandler(this.panel2_Resize);
                                this.panel2_Resize(new object(), new EventArgs());
                                if (int.Parse(this.ptr.ToString()) != 0)
                                {
                                    this.RunCheckWindow();
                                    return;
                                }
                            }
                            catch
                            {
                                this.RunCheckWindow();
                                return;
                            }
                        }
                    }
                }
            }
            this.RunCheckWindow();
        }

        /// <summary>
        /// Derives the two names the search needs from conExe: the image name (arduino.exe is
        /// mapped to javaw.exe) and the process name without extension. With "C:\X\app.exe" these
        /// are "app.exe" and "app". It launches and searches only when no PID is tracked; otherwise
        /// it goes straight to the repeated window check. The method never awaits, so it runs
        /// synchronously on the UI thread.
        /// </summary>
        private async void sampleProgramExec(string conExe)
        {
            string imageName = conExe.Substring(conExe.LastIndexOf(@"\") + 1);
            if (imageName == "arduino.exe")
            {
                imageName = "javaw.exe";
            }
            string processName = imageName.Substring(0, imageName.LastIndexOf("."));
            if (processName == "arduino")
            {
                processName = "javaw";
            }
            if (this.txt_pid == 0)
            {
                this.sampleProgramOpen();
                this.processSearch(imageName, processName);
            }
            else
            {
                this.RunCheckWindow();
            }
        }

        /// <summary>
        /// Re-docks an already running program, used by the panel click handlers. It has the same
        /// PID polling loop as processSearch, but for pythonw it docks only into pnlpython1. For
        /// other programs it matches the PID against the procs array as last filled by another
        /// method.
        /// </summary>
        private void reprocessSearch(string bookPath, string processName)
        {
            while (this.txt_pid == 0)
            {
                this.cmd_msg(bookPath);
                Delay(3000);
                this.SplitTxt(bookPath);
                if (this.txt_pid != 0)
                {
                    break;
                }
            }
            if (processName == "pythonw")
            {
                this.procs = Process.GetProcessesByName(processName);
                using (Process target = Process.GetProcessById(this.txt_pid))
                {
                    foreach (Process candidate in this.procs)
                    {
                        if (candidate.Id == target.Id)
                        {
                            try
                            {
                                this.pythonw_ptr1 = candidate.MainWindowHandle;
                                Eval_ptr = this.pythonw_ptr1;
                                SetParent(this.pythonw_ptr1, this.pnlpython1.Handle);
                                this.pnlpython1.SizeChanged += new EventHandler(this.pnlpython1_Resize);
                                this.pnlpython1_Resize(new object(), new EventArgs());
                                if (int.Parse(this.pythonw_ptr1.ToString()) != 0)
                                {
                                    this.RunCheckWindow();
                                    return;
                                }
                            }
                            catch
                            {
                                this.RunCheckWindow();
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                using (Process target = Process.GetProcessById(this.txt_pid))
                {
                    foreach (Process candidate in this.procs)
                    {
                        if (candidate.Id == target.Id)
                        {
                            try
                            {
                                this.ptr = candidate.MainWindowHandle;
                                Eval_ptr = this.ptr;
                                SetParent(this.ptr, this.panel2.Handle);
                                this.panel2.SizeChanged += new EventHandler(this.panel2_Resize);
                                this.panel2_Resize(new object(), new EventArgs());
                                if (int.Parse(this.ptr.ToString()) != 0)
                                {
                                    this.RunCheckWindow();
                                    return;
                                }
                            }
                            catch
                            {
                                this.RunCheckWindow();
                                return;
                            }
                        }
                    }
                }
            }
            this.RunCheckWindow();
        }

        /// <summary>
        /// Parses the tasklist output file written by cmd_msg. Line index 2 holds the PID: spaces
        /// are removed and the text after the last colon is parsed, so "PID:      5120" becomes
        /// "PID:5120" and then 5120. The result is stored in txt_pid and in the exe_txt_pid
        /// registry value, and cloud_txt_pid is reset to 0. For pythonw, line index 8 is parsed the
        /// same way into txt_pid_pythonw. A missing file, too few lines or a parse failure lands in
        /// the catch, which waits 3000 ms and leaves txt_pid unchanged.
        /// </summary>
        private void SplitTxt(string bookPath)
        {
            try
            {
                string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                string path = Path.Combine(folderPath, "CloudPlatForm", "txtPid.txt");
                string[] lines = File.ReadAllLines(path);
                int lineIndex = 0;
                foreach (string line in lines)
                {
                    string compact;
                    if (bookPath == "pythonw.exe")
                    {
                        if (lineIndex == 2)
                        {
                            compact = line.Replace(" ", "");
                            this.txt_pid = int.Parse(compact.Substring(compact.LastIndexOf(":") + 1));
                            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                            key.SetValue("exe_txt_pid", this.txt_pid);
                            RegistryKey key2 = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                            key2.SetValue("cloud_txt_pid", 0);
                        }
                        if (lineIndex == 8)
                        {
                            compact = line.Replace(" ", "");
                            this.txt_pid_pythonw = int.Parse(compact.Substring(compact.LastIndexOf(":") + 1));
                            RegistryKey key3 = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                            key3.SetValue("exe_txt_pid_python", this.txt_pid_pythonw);
                            RegistryKey key4 = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                            key4.SetValue("cloud_txt_pid", 0);
                            break;
                        }
                        lineIndex++;
                    }
                    else
                    {
                        if (lineIndex == 2)
                        {
                            compact = line.Replace(" ", "");
                            this.txt_pid = int.Parse(compact.Substring(compact.LastIndexOf(":") + 1));
                            RegistryKey key5 = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                            key5.SetValue("exe_txt_pid", this.txt_pid);
                            RegistryKey key6 = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                            key6.SetValue("cloud_txt_pid", 0);
                            break;
                        }
                        lineIndex++;
                    }
                }
            }
            catch
            {
                Delay(3000);
            }
        }

        /// <summary>
        /// Shows the two-pane split for pythonw and hides it otherwise, then runs tasklist filtered
        /// to this user, running status and the given image name in list format. Its whole output
        /// overwrites txtPid.txt under LocalApplicationData for SplitTxt to parse. Standard output
        /// is read to the end before WaitForExit so the child cannot block on a full pipe. A
        /// failure to write the file is ignored, which leaves the previous contents for SplitTxt.
        /// </summary>
        private void cmd_msg(string bookPath)
        {
            if (bookPath == "pythonw.exe")
            {
                if (!this.sppython.Visible)
                {
                    this.sppython.Visible = true;
                }
            }
            else
            {
                if (this.sppython.Visible)
                {
                    this.sppython.Visible = false;
                }
            }
            string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "CloudPlatForm", "txtPid.txt");
            ProcessStartInfo startInfo = new ProcessStartInfo("tasklist.exe");
            startInfo.Arguments = "/FI \"USERNAME eq " + this.username + "\" /FI \"Status eq Running\" /FI \"IMAGENAME eq " + bookPath + "\" /fo list";
            Process process = new Process();
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            process.StartInfo = startInfo;
            process.Start();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            try
            {
                File.WriteAllText(path, output);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs checkWindow on a thread-pool thread and returns at once; the UI work inside is
        /// marshalled back with Invoke.
        /// </summary>
        public async void RunCheckWindow()
        {
            await Task.Run(() => {
                return this.checkWindow();
            });
        }

        /// <summary>
        /// Repeats ten times, roughly a second or more apart: on the UI thread it waits 1000 ms,
        /// re-runs tasklist and PID parsing, and docks the found non-pythonw window into panel2
        /// through tptr. It then waits another 1000 ms and re-enables the form. The Delay calls run
        /// inside Invoke, so the UI thread is busy but keeps pumping messages. Only after all ten
        /// passes does EXE_YN become false, which is what allows the panel click handlers to
        /// re-dock. IsHandleCreated guards the Invoke once the form has been closed.
        /// </summary>
        public async Task checkWindow()
        {
            for (int i = 0; i < 10; i++)
            {
                if (base.IsHandleCreated)
                {
                    base.Invoke(new Action(delegate {
                        try
                        {
                            Delay(1000);
                            string imageName = this.conExe.Substring(this.conExe.LastIndexOf(@"\") + 1);
                            if (imageName == "arduino.exe")
                            {
                                imageName = "javaw.exe";
                            }
                            string processName = imageName.Substring(0, imageName.LastIndexOf("."));
                            if (processName == "arduino")
                            {
                                processName = "javaw";
                            }
                            // txt_pid is reset before each pass, so the PID always comes from this
                            // pass's tasklist output.
                            this.txt_pid = 0;
                            this.cmd_msg(imageName);
                            Delay(3000);
                            this.SplitTxt(imageName);
                            this.procs = Process.GetProcessesByName(processName);
                            if (!(processName == "pythonw"))
                            {
                                using (Process target = Process.GetProcessById(this.txt_pid))
                                {
                                    foreach (Process candidate in this.procs)
                                    {
                                        if (candidate.Id == target.Id)
                                        {
                                            try
                                            {
                                                this.tptr = candidate.MainWindowHandle;
                                                SetParent(this.tptr, this.panel2.Handle);
                                                this.panel2.SizeChanged += new EventHandler(this.panel2_Resize);
                                                this.panel2_Resize(new object(), new EventArgs());
                                                break;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }));
                }
                await Task.Delay(1000);
                try
                {
                    base.Invoke(new Action(delegate {
                        base.Enabled = true;
                    }));
                }
                catch
                {
                }
            }
            this.EXE_YN = false;
        }

        /// <summary>
        /// Stretches the docked window to fill pnlpython1 from its top-left corner. When
        /// pythonw_ptr1 is zero, tptr, the handle docked by checkWindow, is sized instead.
        /// </summary>
        private void pnlpython1_Resize(object sender, EventArgs e)
        {
            if (int.Parse(this.pythonw_ptr1.ToString()) != 0)
            {
                MoveWindow(this.pythonw_ptr1, 0, 0, this.pnlpython1.Width, this.pnlpython1.Height, true);
            }
            else
            {
                MoveWindow(this.tptr, 0, 0, this.pnlpython1.Width, this.pnlpython1.Height, true);
            }
        }

        private void pnlpython2_Resize(object sender, EventArgs e)
        {
            if (int.Parse(this.pythonw_ptr2.ToString()) != 0)
            {
                MoveWindow(this.pythonw_ptr2, 0, 0, this.pnlpython2.Width, this.pnlpython1.Height, true);
            }
            else
            {
                MoveWindow(this.tptr, 0, 0, this.pnlpython2.Width, this.pnlpython1.Height, true);
            }
        }

        /// <summary>
        /// Stretches the docked window in ptr to panel2's full client size, or tptr when ptr is
        /// zero; MoveWindow coordinates are relative to the new parent after SetParent.
        /// </summary>
        private void panel2_Resize(object sender, EventArgs e)
        {
            if (int.Parse(this.ptr.ToString()) != 0)
            {
                MoveWindow(this.ptr, 0, 0, this.panel2.Width, this.panel2.Height, true);
            }
            else
            {
                MoveWindow(this.tptr, 0, 0, this.panel2.Width, this.panel2.Height, true);
            }
        }

        /// <summary>
        /// Grays or re-enables Close (SC_CLOSE, 0xF060) in a window's system menu: enabled true
        /// passes flag 0 (MF_ENABLED), false passes 1 (MF_GRAYED).
        /// </summary>
        private static void SetCloseButtonEnabled(IntPtr windowHandle, bool enabled)
        {
            IntPtr systemMenu = GetSystemMenu(windowHandle, false);
            EnableMenuItem(systemMenu, SC_CLOSE, enabled ? MF_ENABLED : MF_GRAYED);
        }

        /// <summary>
        /// Waits MS milliseconds by spinning on DateTime.Now while calling Application.DoEvents, so
        /// the UI stays responsive. Because messages are processed during the wait, other handlers
        /// on this form, such as clicks, can run in the middle of the caller's sequence. An
        /// exception from DoEvents ends the wait early.
        /// </summary>
        private static DateTime Delay(int MS)
        {
            DateTime now = DateTime.Now;
            TimeSpan span = new TimeSpan(0, 0, 0, 0, MS);
            DateTime end = now.Add(span);
            while (end >= now)
            {
                try
                {
                    Application.DoEvents();
                    now = DateTime.Now;
                    continue;
                }
                catch
                {
                    break;
                }
            }
            return DateTime.Now;
        }

        private void treeViewFolder_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.SelectTreeView(e.Node);
        }

        /// <summary>
        /// Saves the text boxes into the eval.xml entry whose filename equals EDITTITLENAME, locks
        /// both boxes and reloads the list so the new score shows. When no entry matches, the file
        /// is rewritten unchanged.
        /// </summary>
        private void btnreg_Click(object sender, EventArgs e)
        {
            string path = this.mDir + @"\" + this.DelFolder + @"\" + "eval.xml";
            XDocument document = XDocument.Load(path);
            List<XElement> list = document.Root.XPathSelectElements("//eval//file").ToList();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Element("filename").Value == this.EDITTITLENAME)
                {
                    list[i].Element("record").Value = this.txtrecord.Text;
                    list[i].Element("detail").Value = this.txtdetail.Text;
                }
            }
            document.Save(path);
            this.txtrecord.ReadOnly = true;
            this.txtdetail.ReadOnly = true;
            this.SGetxmlList(this.DelFolder);
        }

        /// <summary>
        /// Lets only digits and Backspace through by key, so typed scores are non-negative whole
        /// numbers, which keeps the numeric sort in ListViewItemComparer applicable.
        /// </summary>
        private void txtrecord_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != Convert.ToChar(Keys.Back)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unlocks a saved score and comment; btnreg_Click locks them again after saving.
        /// </summary>
        private void btnedit_Click(object sender, EventArgs e)
        {
            this.txtrecord.ReadOnly = false;
            this.txtdetail.ReadOnly = false;
            this.txtdetail.AcceptsReturn = true;
        }

        /// <summary>
        /// Switches the tree and list to side-by-side and rebuilds the tree; the clear is needed
        /// because LoadDirectory only adds nodes.
        /// </summary>
        private void btnsplit1_Click(object sender, EventArgs e)
        {
            this.treeViewFolder.Nodes.Clear();
            this.splitContainer3.Orientation = Orientation.Vertical;
            this.LoadDirectory();
        }

        private void btnsplit2_Click(object sender, EventArgs e)
        {
            this.treeViewFolder.Nodes.Clear();
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.LoadDirectory();
        }

        /// <summary>
        /// Which delete runs depends on the selection state. With nothing selected it only warns.
        /// With a folder selected and no file (DelFile is cleared by SelectTreeView), it deletes
        /// the whole folder recursively after confirmation and reloads the tree. With a file
        /// selected (set by a list click), it deletes that one file, then chk_evalxml blanks its
        /// sidecar entry before the list is refreshed.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if ((this.DelFolder == "") && (this.DelFile == ""))
            {
                MessageBox.Show(this, "과제물을 먼저 선택해주세요.", "삭제");
            }
            else if ((this.DelFolder != "") && (this.DelFile == ""))
            {
                if (MessageBox.Show(this, this.DelFolder.Substring(this.DelFolder.LastIndexOf(@"\") + 1) + " 폴더를 삭제하면 학생이 제출한 과제도 모두 삭제됩니다.\n" + "정말 삭제하시겠습니까? ", Program.programName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Directory.Delete(this.mDir + @"\" + this.DelFolder, true);
                    this.treeViewFolder.Nodes.Clear();
                    this.LoadDirectory();
                    this.listViewUpdate();
                    // DelFolder still names the deleted folder, so its eval.xml no longer exists
                    // and the list is left empty.
                    this.SGetxmlList(this.DelFolder);
                }
            }
            else if ((this.DelFolder != "") && (this.DelFile != ""))
            {
                string fileName = this.DelFile.Substring(this.DelFile.LastIndexOf("/") + 1);
                if (MessageBox.Show(this, fileName + " 폴더를 삭제하시겠습니까 ? ", Program.programName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    File.Delete(this.DelFile);
                    this.chk_evalxml(this.DelFolder);
                    this.listViewUpdate();
                    this.SGetxmlList(this.DelFolder);
                    this.lbllocation.Text = "";
                }
            }
        }

        /// <summary>
        /// Once checkWindow has finished (EXE_YN false), clicking the panel polls for the running
        /// program again and re-docks its window. Errors, including a conExe with no dot, are
        /// swallowed.
        /// </summary>
        private void panel2_Click(object sender, EventArgs e)
        {
            if (!this.EXE_YN)
            {
                try
                {
                    string imageName = this.conExe.Substring(this.conExe.LastIndexOf(@"\") + 1);
                    if (imageName == "arduino.exe")
                    {
                        imageName = "javaw.exe";
                    }
                    string processName = imageName.Substring(0, imageName.LastIndexOf("."));
                    if (processName == "arduino")
                    {
                        processName = "javaw";
                    }
                    this.reprocessSearch(imageName, processName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Launch entry point. The placeholder combo item has an empty Value, so a program must be
        /// chosen first. The selection state and text boxes are updated as for a single click, a
        /// progress form is shown while the worker reports progress, and then the program is
        /// launched and docked by sampleProgramExec. When preExe is pythonw.exe, all pythonw
        /// processes are killed first, followed by a 1000 ms pause.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Convert.ToString(this.comboswlist.SelectedValue) == "")
            {
                MessageBox.Show("해당 파일을 열 수 있는 프로그램을 먼저 선택해주세요", Program.programName);
            }
            else if (this.listView1.SelectedItems.Count != 0 && this._worker.IsBusy == false)
            {
                int index = this.listView1.SelectedItems[0].Index;
                // SubItems[1] is the file name column created by SGetxmlList; column 0 is the
                // score.
                this.EDITTITLENAME = this.listView1.Items[index].SubItems[1].Text;
                this.lbllocation.Text = this.DelFolder.Substring(this.DelFolder.LastIndexOf(@"\") + 1) + ">" + this.EDITTITLENAME;
                this.DelFile = this.mDir + @"\" + this.DelFolder + @"\" + this.EDITTITLENAME;
                this.conExe = Convert.ToString(this.comboswlist.SelectedValue);
                this.xml_call(this.DelFolder);
                if (this.preExe == "pythonw.exe")
                {
                    this.KillProcessName(this.preExe);
                    Delay(1000);
                }
                this._progressForm = new frmProgress();
                this._progressForm.Show();
                this._worker.RunWorkerAsync();
                this.sampleProgramExec(this.conExe);
            }
        }

        private void InitializeBackgroundWorker()
        {
            this._worker = new BackgroundWorker();
            this._worker.WorkerReportsProgress = true;
            this._worker.WorkerSupportsCancellation = false;
            this._worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
            this._worker.ProgressChanged += new ProgressChangedEventHandler(this.Worker_ProgressChanged);
            this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Reports i for 1, 11, … 91 and then 100 for i from 101 to 191, with 100 ms pauses: twenty
        /// steps in all, which drive the progress form up to full.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 1; i <= 200; i += 10)
            {
                if (i < 100)
                {
                    this._worker.ReportProgress(i);
                }
                else if (i >= 100)
                {
                    this._worker.ReportProgress(100);
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this._progressForm.UpdateProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// Closes the progress form that listView1_MouseDoubleClick opened for this run.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this._progressForm.Close();
        }

        /// <summary>
        /// Single click records the selection without launching: it sets EDITTITLENAME, DelFile and
        /// conExe and shows the stored score and comment. SelectedValue is read without the
        /// placeholder check, so conExe can become empty here.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.listView1.SelectedItems.Count != 0)
            {
                int index = this.listView1.SelectedItems[0].Index;
                this.EDITTITLENAME = this.listView1.Items[index].SubItems[1].Text;
                this.lbllocation.Text = this.DelFolder.Substring(this.DelFolder.LastIndexOf(@"\") + 1) + ">" + this.EDITTITLENAME;
                this.DelFile = this.mDir + @"\" + this.DelFolder + @"\" + this.EDITTITLENAME;
                this.conExe = Convert.ToString(this.comboswlist.SelectedValue);
                this.xml_call(this.DelFolder);
            }
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.SortListView(e.Column);
        }

        /// <summary>
        /// The first click on a column sorts ascending and the next one descending, because the
        /// stored flag is flipped after each sort. Assigning a new comparer replaces the sort rule
        /// for the whole list.
        /// </summary>
        private void SortListView(int columnIndex)
        {
            bool ascending = this._columnSortOrder[columnIndex];
            this.listView1.ListViewItemSorter = new ListViewItemComparer(columnIndex, ascending);
            this.listView1.Sort();
            this._columnSortOrder[columnIndex] = !ascending;
        }

        /// <summary>
        /// Replaces the designer's font sizes with ones divided by the horizontal DPI, after
        /// turning off WinForms auto-scaling so they are not scaled again. A point size of N/dpi
        /// renders as N/72 pixels at any DPI: 864/96 = 9 pt at 96 DPI and 864/144 = 6 pt at 144 DPI
        /// are both 12 px. Text therefore keeps a fixed pixel height. Data loading follows, and
        /// EXE_YN starts true so panel clicks do nothing before the first launch cycle has
        /// finished.
        /// </summary>
        private void frmEval2_Load(object sender, EventArgs e)
        {
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            float dx;
            float dy;

            using (Graphics graphics = CreateGraphics())
            {
                dx = graphics.DpiX;
                dy = graphics.DpiY;
            }

            AutoScaleMode = AutoScaleMode.None;

            // 864/dx keeps these labels at 12 px; the later sizes give 960 → 13.3 px, 1152 → 16
            // px, 1248 → 17.3 px, 1440 → 20 px and 1536 → 21.3 px.
            Font fnt = new Font("Malgun Gothic", 864 / dx);

            label7.Font = fnt;
            label5.Font = fnt;
            txtdetail.Font = fnt;

            Font fnt1 = new Font("Malgun Gothic", 960 / dx, FontStyle.Bold);
            lbllocation.Font = fnt1;
            label4.Font = fnt1;
            label6.Font = fnt1;

            Font fnt2 = new Font("Malgun Gothic", 1152 / dx, FontStyle.Bold);
            btnedit.Font = fnt2;
            btnreg.Font = fnt2;



            Font fnt3 = new Font("Malgun Gothic", 1152 / dx);
            treeViewFolder.Font = fnt3;


            Font fnt4 = new Font("Malgun Gothic", 1248 / dx, FontStyle.Bold);
            listView1.Font = fnt4;

            Font fnt5 = new Font("Malgun Gothic", 1440 / dx, FontStyle.Bold);
            comboswlist.Font = fnt5;

            Font fnt6 = new Font("Malgun Gothic", 1536 / dx, FontStyle.Bold);
            label3.Font = fnt6;
            label1.Font = fnt6;
            label2.Font = fnt6;
            btnDel.Font = fnt6;
            txtrecord.Font = fnt6;

            this.LoadDirectory();
            this.comboBoxAddItems();
            this.EXE_YN = true;
        }

        /// <summary>
        /// Same re-dock-on-click behaviour as panel2_Click, for the left pane of the two-pane
        /// split.
        /// </summary>
        private void Pnlpython1_Click(object sender, EventArgs e)
        {
            if (!this.EXE_YN)
            {
                try
                {
                    string imageName = this.conExe.Substring(this.conExe.LastIndexOf(@"\") + 1);
                    if (imageName == "arduino.exe")
                    {
                        imageName = "javaw.exe";
                    }
                    string processName = imageName.Substring(0, imageName.LastIndexOf("."));
                    if (processName == "arduino")
                    {
                        processName = "javaw";
                    }
                    this.reprocessSearch(imageName, processName);
                }
                catch
                {
                }
            }
        }

        private void BTN_EXCEL_Click(object sender, EventArgs e)
        {
            if (this.DelFolder == "")
            {
                MessageBox.Show("평가폴더를 선택해주세요.");
            }
            else
            {
                try
                {
                    string sheetName = this.DelFolder.Substring(this.DelFolder.LastIndexOf(@"\") + 1);
                    XLWorkbook workbook = new XLWorkbook();
                    IXLWorksheet worksheet = workbook.Worksheets.Add(sheetName);
                    worksheet.Cell(1, 1).Value = "번호";
                    worksheet.Cell(1, 2).Value = "이름";
                    worksheet.Cell(1, 3).Value = "점수";
                    worksheet.Cell(1, 4).Value = "파일명";
                    int row = 2;
                    foreach (ListViewItem item in this.listView1.Items)
                    {
                        worksheet.Cell(row, 1).Value = item.SubItems[1].Text.Substring(0, item.SubItems[1].Text.IndexOf("-"));
                        // Takes the text before '@' ("07-Student") and keeps what follows its
                        // first '-' ("Student").
                        worksheet.Cell(row, 2).Value = item.SubItems[1].Text.Substring(0, item.SubItems[1].Text.IndexOf("@")).Substring(item.SubItems[1].Text.Substring(0, item.SubItems[1].Text.IndexOf("@")).IndexOf("-") + 1);
                        worksheet.Cell(row, 3).Value = item.SubItems[0].Text;
                        // Takes the text after '@' ("x_hw1.py") and keeps what follows its first
                        // '_' ("hw1.py"); with no '_', IndexOf gives -1 and the whole remainder is
                        // kept.
                        worksheet.Cell(row, 4).Value = item.SubItems[1].Text.Substring(item.SubItems[1].Text.IndexOf("@") + 1).Substring(item.SubItems[1].Text.Substring(item.SubItems[1].Text.IndexOf("@") + 1).IndexOf("_") + 1);
                        row++;
                    }
                    using (MemoryStream stream = new MemoryStream())
                    {
                        workbook.SaveAs(stream);
                        byte[] buffer = stream.ToArray();
                        string fileName = this.mDir + @"\평가폴더\" + sheetName + @".xlsx";
                        if (File.Exists(fileName))
                        {
                            DialogResult result = MessageBox.Show(fileName + " 파일이 이미 존재합니다. 덮어쓰시겠습니까?", "파일 덮어쓰기", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Answering No saves under the folder name plus today's date, for
                            // example ClassA_20240105.xlsx, while Yes overwrites. A dated file
                            // that already exists is overwritten without asking.
                            if (result == DialogResult.No)
                            {
                                string today = DateTime.Today.ToString("yyyyMMdd");
                                string datedName = sheetName + @"_" + today + @".xlsx";
                                fileName = Path.Combine(Path.GetDirectoryName(fileName), datedName);
                            }
                        }
                        System.IO.File.WriteAllBytes(fileName, buffer);
                    }
                    WinFormsApp17.NotificationForm.ShowNotification("출력을 완료하였습니다.", this.Location);
                }
                catch
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a title row over a split with the folder tree, file list and buttons
        /// on the left and the score and comment bar over the docking panel on the right. The
        /// two-pane split used for pythonw starts hidden, the list starts with no header
        /// (listViewUpdate makes it clickable), and both text boxes start read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmEval2));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label3 = new System.Windows.Forms.Label();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel15 = new DoubleBufferTableLayoutPanel();
            panel3 = new DoubleBufferPanel();
            comboswlist = new System.Windows.Forms.ComboBox();
            splitContainer3 = new System.Windows.Forms.SplitContainer();
            tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            treeViewFolder = new System.Windows.Forms.TreeView();
            imageList1 = new System.Windows.Forms.ImageList(this.components);
            label1 = new System.Windows.Forms.Label();
            tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            listView1 = new System.Windows.Forms.ListView();
            label2 = new System.Windows.Forms.Label();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            btnDel = new System.Windows.Forms.Button();
            BTN_EXCEL = new System.Windows.Forms.Button();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            panel2 = new System.Windows.Forms.Panel();
            sppython = new System.Windows.Forms.SplitContainer();
            pnlpython1 = new System.Windows.Forms.Panel();
            pnlpython2 = new System.Windows.Forms.Panel();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            btnreg = new System.Windows.Forms.Button();
            btnedit = new System.Windows.Forms.Button();
            tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            lbllocation = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            label4 = new System.Windows.Forms.Label();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            panel1 = new System.Windows.Forms.Panel();
            tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            label5 = new System.Windows.Forms.Label();
            txtrecord = new System.Windows.Forms.TextBox();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            label6 = new System.Windows.Forms.Label();
            tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            txtdetail = new System.Windows.Forms.TextBox();
            tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panel4 = new System.Windows.Forms.Panel();
            tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            tableLayoutPanel1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel15.SuspendLayout();
            panel3.SuspendLayout();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            tableLayoutPanel16.SuspendLayout();
            tableLayoutPanel17.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            panel2.SuspendLayout();
            sppython.Panel1.SuspendLayout();
            sppython.Panel2.SuspendLayout();
            sppython.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            panel1.SuspendLayout();
            tableLayoutPanel14.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            base.SuspendLayout();
            tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(16, 63, 33);
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel1.Controls.Add(label3, 0, 0);
            tableLayoutPanel1.Controls.Add(splitContainer1, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.818928F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.18107F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1056, 989);
            tableLayoutPanel1.TabIndex = 3;
            label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.CadetBlue;
            label3.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            label3.ForeColor = System.Drawing.Color.White;
            label3.Location = new System.Drawing.Point(0, 0);
            label3.Margin = new System.Windows.Forms.Padding(0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(1056, 77);
            label3.TabIndex = 2;
            label3.Text = "학생 과제물 평가";
            label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            splitContainer1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 80);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(tableLayoutPanel2);
            splitContainer1.Panel2.Controls.Add(tableLayoutPanel6);
            splitContainer1.Size = new System.Drawing.Size(1050, 906);
            splitContainer1.SplitterDistance = 258;
            splitContainer1.TabIndex = 0;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(tableLayoutPanel15, 0, 0);
            tableLayoutPanel2.Controls.Add(splitContainer3, 0, 1);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel5, 0, 2);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.456702F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 94.5433F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tableLayoutPanel2.Size = new System.Drawing.Size(258, 906);
            tableLayoutPanel2.TabIndex = 0;
            tableLayoutPanel15.BackColor = System.Drawing.Color.White;
            tableLayoutPanel15.ColumnCount = 1;
            tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            tableLayoutPanel15.Controls.Add(panel3, 0, 0);
            tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel15.Location = new System.Drawing.Point(0, 3);
            tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0, 3, 0, 1);
            tableLayoutPanel15.Name = "tableLayoutPanel15";
            tableLayoutPanel15.RowCount = 1;
            tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel15.Size = new System.Drawing.Size(258, 42);
            tableLayoutPanel15.TabIndex = 4;
            panel3.Controls.Add(comboswlist);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(3, 3);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(252, 36);
            panel3.TabIndex = 7;
            comboswlist.BackColor = System.Drawing.Color.Lavender;
            comboswlist.Dock = System.Windows.Forms.DockStyle.Fill;
            comboswlist.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            comboswlist.FormattingEnabled = true;
            comboswlist.Location = new System.Drawing.Point(0, 0);
            comboswlist.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            comboswlist.Name = "comboswlist";
            comboswlist.Size = new System.Drawing.Size(252, 38);
            comboswlist.TabIndex = 6;
            splitContainer3.BackColor = System.Drawing.Color.DarkSlateGray;
            splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer3.Location = new System.Drawing.Point(0, 46);
            splitContainer3.Margin = new System.Windows.Forms.Padding(0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainer3.Panel1.BackColor = System.Drawing.Color.CadetBlue;
            splitContainer3.Panel1.Controls.Add(tableLayoutPanel16);
            splitContainer3.Panel2.BackColor = System.Drawing.Color.CadetBlue;
            splitContainer3.Panel2.Controls.Add(tableLayoutPanel17);
            splitContainer3.Size = new System.Drawing.Size(258, 813);
            splitContainer3.SplitterDistance = 322;
            splitContainer3.TabIndex = 5;
            tableLayoutPanel16.BackColor = System.Drawing.Color.White;
            tableLayoutPanel16.ColumnCount = 1;
            tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel16.Controls.Add(treeViewFolder, 0, 2);
            tableLayoutPanel16.Controls.Add(label1, 0, 0);
            tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel16.Name = "tableLayoutPanel16";
            tableLayoutPanel16.RowCount = 3;
            tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.02532F));
            tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2.531646F));
            tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85.44304F));
            tableLayoutPanel16.Size = new System.Drawing.Size(258, 322);
            tableLayoutPanel16.TabIndex = 0;
            treeViewFolder.BackColor = System.Drawing.Color.White;
            treeViewFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            treeViewFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            treeViewFolder.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            treeViewFolder.ImageIndex = 0;
            treeViewFolder.ImageList = imageList1;
            treeViewFolder.Location = new System.Drawing.Point(3, 49);
            treeViewFolder.Name = "treeViewFolder";
            treeViewFolder.SelectedImageIndex = 0;
            treeViewFolder.Size = new System.Drawing.Size(252, 270);
            treeViewFolder.TabIndex = 4;
            treeViewFolder.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(treeViewFolder_NodeMouseClick);
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)manager.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "folder_open.png");
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.CadetBlue;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(258, 38);
            label1.TabIndex = 1;
            label1.Text = "평가폴더";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tableLayoutPanel17.ColumnCount = 1;
            tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel17.Controls.Add(listView1, 0, 1);
            tableLayoutPanel17.Controls.Add(label2, 0, 0);
            tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel17.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel17.Name = "tableLayoutPanel17";
            tableLayoutPanel17.RowCount = 2;
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.385744F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 91.61426F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel17.Size = new System.Drawing.Size(258, 487);
            tableLayoutPanel17.TabIndex = 0;
            listView1.BackColor = System.Drawing.Color.White;
            listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            listView1.Font = new System.Drawing.Font("맑은 고딕", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listView1.Location = new System.Drawing.Point(0, 40);
            listView1.Margin = new System.Windows.Forms.Padding(0);
            listView1.Name = "listView1";
            listView1.Size = new System.Drawing.Size(258, 447);
            listView1.TabIndex = 3;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(listView1_MouseClick);
            listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(listView1_MouseDoubleClick);
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.CadetBlue;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            label2.ForeColor = System.Drawing.Color.White;
            label2.Location = new System.Drawing.Point(0, 0);
            label2.Margin = new System.Windows.Forms.Padding(0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(258, 40);
            label2.TabIndex = 2;
            label2.Text = "평가파일";
            label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel5.Controls.Add(btnDel, 0, 0);
            tableLayoutPanel5.Controls.Add(BTN_EXCEL, 1, 0);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(0, 859);
            tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 1;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel5.Size = new System.Drawing.Size(258, 47);
            tableLayoutPanel5.TabIndex = 6;
            btnDel.BackColor = System.Drawing.Color.FromArgb(81, 129, 131);
            btnDel.Dock = System.Windows.Forms.DockStyle.Fill;
            btnDel.FlatAppearance.BorderSize = 0;
            btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDel.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            btnDel.ForeColor = System.Drawing.Color.White;
            btnDel.Location = new System.Drawing.Point(0, 1);
            btnDel.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
            btnDel.Name = "btnDel";
            btnDel.Size = new System.Drawing.Size(128, 46);
            btnDel.TabIndex = 3;
            btnDel.Text = "삭제하기";
            btnDel.UseVisualStyleBackColor = false;
            btnDel.Click += new System.EventHandler(btnDel_Click);
            BTN_EXCEL.BackColor = System.Drawing.Color.FromArgb(81, 129, 131);
            BTN_EXCEL.Dock = System.Windows.Forms.DockStyle.Fill;
            BTN_EXCEL.FlatAppearance.BorderSize = 0;
            BTN_EXCEL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BTN_EXCEL.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            BTN_EXCEL.ForeColor = System.Drawing.Color.White;
            BTN_EXCEL.Location = new System.Drawing.Point(129, 1);
            BTN_EXCEL.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            BTN_EXCEL.Name = "BTN_EXCEL";
            BTN_EXCEL.Size = new System.Drawing.Size(129, 46);
            BTN_EXCEL.TabIndex = 3;
            BTN_EXCEL.Text = "Excel출력";
            BTN_EXCEL.UseVisualStyleBackColor = false;
            BTN_EXCEL.Click += new System.EventHandler(BTN_EXCEL_Click);
            tableLayoutPanel6.ColumnCount = 1;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel6.Controls.Add(panel2, 0, 1);
            tableLayoutPanel6.Controls.Add(tableLayoutPanel7, 0, 0);
            tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 2;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.280899F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 94.7191F));
            tableLayoutPanel6.Size = new System.Drawing.Size(788, 906);
            tableLayoutPanel6.TabIndex = 0;
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(sppython);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 47);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(788, 859);
            panel2.TabIndex = 0;
            panel2.Click += new System.EventHandler(panel2_Click);
            sppython.BackColor = System.Drawing.Color.DimGray;
            sppython.Dock = System.Windows.Forms.DockStyle.Fill;
            sppython.Location = new System.Drawing.Point(0, 0);
            sppython.Name = "sppython";
            sppython.Panel1.Controls.Add(pnlpython1);
            sppython.Panel2.Controls.Add(pnlpython2);
            sppython.Size = new System.Drawing.Size(788, 859);
            sppython.SplitterDistance = 384;
            sppython.TabIndex = 4;
            sppython.Visible = false;
            pnlpython1.BackColor = System.Drawing.Color.FromArgb(252, 229, 206);
            pnlpython1.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlpython1.Location = new System.Drawing.Point(0, 0);
            pnlpython1.Name = "pnlpython1";
            pnlpython1.Size = new System.Drawing.Size(384, 859);
            pnlpython1.TabIndex = 0;
            pnlpython1.Click += new System.EventHandler(Pnlpython1_Click);
            pnlpython2.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            pnlpython2.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlpython2.Location = new System.Drawing.Point(0, 0);
            pnlpython2.Name = "pnlpython2";
            pnlpython2.Size = new System.Drawing.Size(400, 859);
            pnlpython2.TabIndex = 0;
            tableLayoutPanel7.ColumnCount = 2;
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            tableLayoutPanel7.Controls.Add(tableLayoutPanel8, 1, 0);
            tableLayoutPanel7.Controls.Add(tableLayoutPanel9, 0, 0);
            tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 1;
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel7.Size = new System.Drawing.Size(788, 47);
            tableLayoutPanel7.TabIndex = 1;
            tableLayoutPanel8.ColumnCount = 2;
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel8.Controls.Add(btnreg, 0, 0);
            tableLayoutPanel8.Controls.Add(btnedit, 1, 0);
            tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel8.Location = new System.Drawing.Point(610, 3);
            tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 3, 1, 1);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 1;
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel8.Size = new System.Drawing.Size(177, 43);
            tableLayoutPanel8.TabIndex = 0;
            btnreg.BackColor = System.Drawing.Color.Gray;
            btnreg.Dock = System.Windows.Forms.DockStyle.Fill;
            btnreg.FlatAppearance.BorderSize = 0;
            btnreg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnreg.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            btnreg.ForeColor = System.Drawing.Color.White;
            btnreg.Location = new System.Drawing.Point(1, 0);
            btnreg.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            btnreg.Name = "btnreg";
            btnreg.Size = new System.Drawing.Size(86, 43);
            btnreg.TabIndex = 0;
            btnreg.Text = "등 록";
            btnreg.UseVisualStyleBackColor = false;
            btnreg.Click += new System.EventHandler(btnreg_Click);
            btnedit.BackColor = System.Drawing.Color.Gray;
            btnedit.Dock = System.Windows.Forms.DockStyle.Fill;
            btnedit.FlatAppearance.BorderSize = 0;
            btnedit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnedit.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            btnedit.ForeColor = System.Drawing.Color.White;
            btnedit.Location = new System.Drawing.Point(89, 0);
            btnedit.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            btnedit.Name = "btnedit";
            btnedit.Size = new System.Drawing.Size(88, 43);
            btnedit.TabIndex = 0;
            btnedit.Text = "수 정";
            btnedit.UseVisualStyleBackColor = false;
            btnedit.Click += new System.EventHandler(btnedit_Click);
            tableLayoutPanel9.BackColor = System.Drawing.Color.DimGray;
            tableLayoutPanel9.ColumnCount = 5;
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.58273F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.41727F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel9.Controls.Add(tableLayoutPanel10, 0, 0);
            tableLayoutPanel9.Controls.Add(tableLayoutPanel11, 1, 0);
            tableLayoutPanel9.Controls.Add(tableLayoutPanel3, 2, 0);
            tableLayoutPanel9.Controls.Add(tableLayoutPanel4, 3, 0);
            tableLayoutPanel9.Controls.Add(tableLayoutPanel12, 4, 0);
            tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 1;
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.Size = new System.Drawing.Size(610, 47);
            tableLayoutPanel9.TabIndex = 1;
            tableLayoutPanel10.BackColor = System.Drawing.Color.White;
            tableLayoutPanel10.ColumnCount = 1;
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel10.Controls.Add(tableLayoutPanel13, 0, 0);
            tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel10.Location = new System.Drawing.Point(0, 3);
            tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0, 3, 1, 1);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 1;
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel10.Size = new System.Drawing.Size(130, 43);
            tableLayoutPanel10.TabIndex = 0;
            tableLayoutPanel13.ColumnCount = 2;
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.30472F));
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86.69528F));
            tableLayoutPanel13.Controls.Add(lbllocation, 1, 0);
            tableLayoutPanel13.Controls.Add(label7, 0, 0);
            tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel13.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel13.Name = "tableLayoutPanel13";
            tableLayoutPanel13.RowCount = 1;
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel13.Size = new System.Drawing.Size(124, 37);
            tableLayoutPanel13.TabIndex = 0;
            lbllocation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lbllocation.AutoSize = true;
            lbllocation.BackColor = System.Drawing.Color.White;
            lbllocation.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            lbllocation.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            lbllocation.Location = new System.Drawing.Point(19, 0);
            lbllocation.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            lbllocation.Name = "lbllocation";
            lbllocation.Size = new System.Drawing.Size(102, 36);
            lbllocation.TabIndex = 0;
            lbllocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.Color.White;
            label7.Location = new System.Drawing.Point(3, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(10, 37);
            label7.TabIndex = 0;
            label7.Text = "*";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tableLayoutPanel11.BackColor = System.Drawing.Color.White;
            tableLayoutPanel11.ColumnCount = 1;
            tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel11.Controls.Add(label4, 0, 0);
            tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel11.Location = new System.Drawing.Point(131, 3);
            tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0, 3, 1, 1);
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            tableLayoutPanel11.RowCount = 1;
            tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel11.Size = new System.Drawing.Size(111, 43);
            tableLayoutPanel11.TabIndex = 0;
            label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            label4.Location = new System.Drawing.Point(0, 0);
            label4.Margin = new System.Windows.Forms.Padding(0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(111, 43);
            label4.TabIndex = 0;
            label4.Text = "점 수";
            label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.Controls.Add(panel1, 0, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(243, 3);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 3, 1, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.Size = new System.Drawing.Size(121, 43);
            tableLayoutPanel3.TabIndex = 0;
            panel1.Controls.Add(tableLayoutPanel14);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(115, 37);
            panel1.TabIndex = 0;
            tableLayoutPanel14.BackColor = System.Drawing.Color.White;
            tableLayoutPanel14.ColumnCount = 2;
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 99.99999F));
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel14.Controls.Add(label5, 1, 0);
            tableLayoutPanel14.Controls.Add(txtrecord, 0, 0);
            tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel14.Name = "tableLayoutPanel14";
            tableLayoutPanel14.RowCount = 1;
            tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel14.Size = new System.Drawing.Size(115, 37);
            tableLayoutPanel14.TabIndex = 0;
            label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(93, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(19, 37);
            label5.TabIndex = 1;
            label5.Text = "점";
            label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            txtrecord.Dock = System.Windows.Forms.DockStyle.Fill;
            txtrecord.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            txtrecord.Location = new System.Drawing.Point(3, 3);
            txtrecord.Name = "txtrecord";
            txtrecord.ReadOnly = true;
            txtrecord.Size = new System.Drawing.Size(84, 35);
            txtrecord.TabIndex = 0;
            txtrecord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtrecord_KeyPress);
            tableLayoutPanel4.BackColor = System.Drawing.Color.White;
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel4.Controls.Add(label6, 0, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(365, 3);
            tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 3, 1, 1);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel4.Size = new System.Drawing.Size(121, 43);
            tableLayoutPanel4.TabIndex = 0;
            label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            label6.Location = new System.Drawing.Point(3, 0);
            label6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(115, 42);
            label6.TabIndex = 0;
            label6.Text = "세부설명";
            label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tableLayoutPanel12.BackColor = System.Drawing.Color.White;
            tableLayoutPanel12.ColumnCount = 1;
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel12.Controls.Add(txtdetail, 0, 0);
            tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel12.Location = new System.Drawing.Point(487, 3);
            tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0, 3, 1, 1);
            tableLayoutPanel12.Name = "tableLayoutPanel12";
            tableLayoutPanel12.RowCount = 1;
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel12.Size = new System.Drawing.Size(122, 43);
            tableLayoutPanel12.TabIndex = 0;
            txtdetail.AcceptsReturn = true;
            txtdetail.AcceptsTab = true;
            txtdetail.Dock = System.Windows.Forms.DockStyle.Fill;
            txtdetail.Location = new System.Drawing.Point(3, 3);
            txtdetail.Multiline = true;
            txtdetail.Name = "txtdetail";
            txtdetail.ReadOnly = true;
            txtdetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtdetail.Size = new System.Drawing.Size(116, 37);
            txtdetail.TabIndex = 0;
            tableLayoutPanel20.ColumnCount = 3;
            tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel20.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel20.Name = "tableLayoutPanel20";
            tableLayoutPanel20.RowCount = 3;
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2.013423F));
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72.48322F));
            tableLayoutPanel20.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanel20.TabIndex = 0;
            pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBox1.Location = new System.Drawing.Point(69, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(60, 316);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            panel4.BackColor = System.Drawing.Color.FromArgb(111, 122, 95);
            panel4.Location = new System.Drawing.Point(8, 8);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(1575, 968);
            panel4.TabIndex = 0;
            tableLayoutPanel19.ColumnCount = 3;
            tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel19.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel19.Name = "tableLayoutPanel19";
            tableLayoutPanel19.RowCount = 3;
            tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2.013423F));
            tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72.48322F));
            tableLayoutPanel19.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanel19.TabIndex = 0;
            pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBox3.Location = new System.Drawing.Point(69, 3);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(60, 316);
            pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox3.TabIndex = 0;
            pictureBox3.TabStop = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(1056, 989);
            base.Controls.Add(tableLayoutPanel1);
            base.DoubleBuffered = true;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Name = "frmEval2";
            this.Text = "frmEval2";
            base.Load += new System.EventHandler(frmEval2_Load);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel15.ResumeLayout(false);
            panel3.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.ResumeLayout(false);
            tableLayoutPanel16.ResumeLayout(false);
            tableLayoutPanel16.PerformLayout();
            tableLayoutPanel17.ResumeLayout(false);
            tableLayoutPanel17.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel6.ResumeLayout(false);
            panel2.ResumeLayout(false);
            sppython.Panel1.ResumeLayout(false);
            sppython.Panel2.ResumeLayout(false);
            sppython.ResumeLayout(false);
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel8.ResumeLayout(false);
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel13.ResumeLayout(false);
            tableLayoutPanel13.PerformLayout();
            tableLayoutPanel11.ResumeLayout(false);
            tableLayoutPanel11.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            tableLayoutPanel14.ResumeLayout(false);
            tableLayoutPanel14.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel12.ResumeLayout(false);
            tableLayoutPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Sorts list rows by one column in either direction; SortListView creates a new instance
        /// for each sort.
        /// </summary>
        public class ListViewItemComparer : IComparer
        {
            private readonly int _columnIndex;
            private readonly bool _ascending;

            public ListViewItemComparer(int columnIndex, bool ascending)
            {
                _columnIndex = columnIndex;
                _ascending = ascending;
            }

            public int Compare(object x, object y)
            {
                ListViewItem itemX = (ListViewItem)x;
                ListViewItem itemY = (ListViewItem)y;

                int result;
                // When both scores parse as integers they are compared as numbers, so 9 sorts
                // before 10; as strings "10" would come before "9".
                if (_columnIndex == 0) // 첫 번째 열 (숫자)
                {
                    // 두 값이 모두 숫자로 변환 가능한지 확인
                    if (int.TryParse(itemX.SubItems[_columnIndex].Text, out int valueX) &&
                        int.TryParse(itemY.SubItems[_columnIndex].Text, out int valueY))
                    {
                        result = valueX.CompareTo(valueY);
                    }
                    else
                    {
                        // An empty or non-numeric score falls back to string comparison for that
                        // pair, so ungraded rows mix with graded ones by text order.
                        result = string.Compare(itemX.SubItems[_columnIndex].Text, itemY.SubItems[_columnIndex].Text);
                    }
                }
                else // 두 번째 열 (문자열)
                {
                    result = string.Compare(itemX.SubItems[_columnIndex].Text, itemY.SubItems[_columnIndex].Text);
                }

                // Negating the result reverses the order for a descending sort without a second
                // comparison.
                return _ascending ? result : -result;
            }
        }
    }
}
