/*
 * Holds the dialog that adds a server entry or edits one, plus SendFileInfo, which pairs a remote
 * file record with its local base folder, subpath and full path. Register and Save normalize the
 * name and MAC fields before they look up the name in MainForm.CLL. Register adds a new entry,
 * re-finds it to set its cloud IP, then sorts and saves. Save changes the MAC and IP of an
 * existing entry. The caller sets PCNAME, MAC and PCIP before the form loads so the fields start
 * filled.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.Windows.Forms;
using TGCMD;

namespace Admin
{
    /// <summary>
    /// A local path is built from LBDIR and LSUB. SetRPath joins LSUB onto a remote base, so SetL
    /// or SetR must run first to fill LSUB.
    /// </summary>
    public class SendFileInfo
    {
        public CmdFInfo R;
        public string LBDIR;
        public string LFULL;
        public string LSUB;
        public SendFileInfo()
        {
            R = new CmdFInfo();
            Clear();
        }
        public void Clear()
        {
            LBDIR = "";
            LSUB = "";
            LFULL = "";
            R.Clear();
        }
        /// <summary>
        /// R.PATH is only assigned when MergePath returns, so a throwing merge leaves the earlier
        /// R.PATH as it was.
        /// </summary>
        public async Task SetRPath(string remotebasedir)
        {
            try
            {
                R.PATH = await TGU.MergePath(remotebasedir, LSUB);
            }
            catch
            {
            }
        }
        public async Task SetL(CmdFInfo fi, string localbasedir)
        {
            R.SetInfo(fi);
            LFULL = fi.PATH;
            // With no base folder, the full path itself is split into a parent folder and a
            // subpath. With a base folder, the subpath is taken relative to that base.
            if (localbasedir.Length == 0)
            {
                TGU.GetParent(LFULL, out LBDIR, out LSUB);
            }
            else
            {
                LSUB = TGU.SubPath(LFULL, localbasedir);
                LBDIR = localbasedir;
            }
        }
        public async Task SetR(CmdFInfo fi, string localbasedir, string remotebasedir)
        {
            R.SetInfo(fi);
            // The subpath is the file's path relative to remotebasedir, prefixed with
            // SendFileForm.MUNAME and an underscore.
            LSUB = SendFileForm.MUNAME + "_" + TGU.SubPath(fi.PATH, remotebasedir);
            // If RRPATH is empty, LBDIR is localbasedir itself. Otherwise RRPATH is added one
            // level down, for example "C:\recv" plus "x" gives "C:\recv\x".
            if (SendFileForm.RRPATH == "")
            {
                LBDIR = localbasedir;
            }
            else
            {
                LBDIR = localbasedir + "\\" + SendFileForm.RRPATH;
            }
            LFULL = await TGU.MergePath(LBDIR, LSUB);
        }
    }

    public class ServerEditForm : Form
    {
        /// <summary>
        /// The caller sets these three fields before showing the form. The Load handler copies them
        /// into the text boxes.
        /// </summary>
        public string PCNAME = "";
        public ulong MAC = 0;
        public string PCIP = "";

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private TextBox CMAC;
        private TextBox CPCNAME;
        private Label label2;
        private Label label1;
        private Button BTN_REG;
        private Button BTN_SAVE;
        private Button BTN_CLOSE;
        private TextBox CIP;
        private Label label3;

        public ServerEditForm()
        {
            InitializeComponent();
            MainForm.SetIconBasedOnOEM(this);
        }
        public void MBox(string text)
        {
            MessageBox.Show(this, text, MainForm.MBOXCAPTION);
        }
        public bool MBoxYN(string text)
        {
            return (MessageBox.Show(this, text, MainForm.MBOXCAPTION, MessageBoxButtons.YesNo) == DialogResult.Yes);
        }
        private async void BTN_REG_Click(object sender, EventArgs e)
        {
            // The name is trimmed, lowercased and passed through SetValidName, and the MAC is
            // parsed and formatted back. The boxes then show the values that are actually used.
            string name = ClientInfo.SetValidName(CPCNAME.Text.Trim().ToLower());
            CPCNAME.Text = name;
            ulong mac = TGSocket.ToMAC(CMAC.Text.Trim());
            CMAC.Text = TGSocket.ToMAC(mac);
            string ip = CIP.Text.Trim();

            if (name.Length == 0)
            {
                MBox("컴퓨터 이름을 입력하십시오 !");
                CPCNAME.Focus();
                return;
            }
            string s = "";
            if (await MainForm.CLL.FindServer(name) >= 0)
            {
                s = "이미 등록되어 있습니다 !";
            }
            if (s.Length == 0)
            {
                if (!await MainForm.CLL.AddServer(name, mac, ip))
                {
                    s = "등록할 수 없습니다 !";
                }
            }
            if (s.Length == 0)
            {
                // The index is looked up again here and the IP set before SortServer runs, because
                // sorting can move the new entry to another index.
                MainForm.CLL.SVRITEMS[await MainForm.CLL.FindServer(name)].CLOUDSERVERIP = ip;
                MainForm.CLL.SortServer();
                MainForm.CLL.SaveServerList();
                MainForm.O.ServerUpdateListView(true);
                MainForm.O.OnServerListChanged();
                this.Close();
                return;
            }
            MBox(s);
            CPCNAME.Focus();
        }
        private async void BTN_SAVE_Click(object sender, EventArgs e)
        {
            string name = ClientInfo.SetValidName(CPCNAME.Text.Trim().ToLower());
            CPCNAME.Text = name;
            ulong mac = TGSocket.ToMAC(CMAC.Text.Trim());
            CMAC.Text = TGSocket.ToMAC(mac);
            string ip = CIP.Text.Trim();



            if (name.Length == 0)
            {
                MBox("컴퓨터 이름을 입력하십시오 !");
                CPCNAME.Focus();
                return;
            }
            int n;
            // The name is the lookup key, so only MAC and IP change and the list needs no new
            // sort.
            if ((n = await MainForm.CLL.FindServer(name)) >= 0)
            {
                MainForm.CLL.SVRITEMS[n].MAC = mac;
                MainForm.CLL.SVRITEMS[n].CLOUDSERVERIP = ip;
                MainForm.CLL.SaveServerList();
                MainForm.O.ServerUpdateListView(true);
                this.Close();
                return;
            }
            if (n < 0)
            {
                MBox("등록되지 않은 컴퓨터입니다 !");
                CPCNAME.Focus();
            }
        }
        private void BTN_CLOSE_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ServerEditForm_Load(object sender, EventArgs e)
        {
            Text = MainForm.MBOXCAPTION + " - 사용자 컴퓨터 관리";
            CPCNAME.Text = PCNAME;
            CMAC.Text = TGSocket.ToMAC(MAC);
            CIP.Text = PCIP;
            CenterToParent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.CIP = new TextBox();
            this.label3 = new Label();
            this.CMAC = new TextBox();
            this.CPCNAME = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.BTN_REG = new Button();
            this.BTN_SAVE = new Button();
            this.BTN_CLOSE = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CIP);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.CMAC);
            this.groupBox1.Controls.Add(this.CPCNAME);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(19, 22);
            this.groupBox1.Margin = new Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 4, 3, 4);
            this.groupBox1.Size = new Size(371, 145);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "컴퓨터 정보";
            // 
            // CIP
            // 
            this.CIP.Location = new Point(106, 102);
            this.CIP.Margin = new Padding(3, 4, 3, 4);
            this.CIP.Name = "CIP";
            this.CIP.Size = new Size(241, 23);
            this.CIP.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(22, 110);
            this.label3.Name = "label3";
            this.label3.Size = new Size(45, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "서버 IP";
            // 
            // CMAC
            // 
            this.CMAC.Location = new Point(106, 69);
            this.CMAC.Margin = new Padding(3, 4, 3, 4);
            this.CMAC.Name = "CMAC";
            this.CMAC.Size = new Size(241, 23);
            this.CMAC.TabIndex = 3;
            // 
            // CPCNAME
            // 
            this.CPCNAME.Location = new Point(106, 36);
            this.CPCNAME.Margin = new Padding(3, 4, 3, 4);
            this.CPCNAME.Name = "CPCNAME";
            this.CPCNAME.Size = new Size(241, 23);
            this.CPCNAME.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(22, 75);
            this.label2.Name = "label2";
            this.label2.Size = new Size(62, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "서버 MAC";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(22, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "서버 이름";
            // 
            // BTN_REG
            // 
            this.BTN_REG.Location = new Point(54, 189);
            this.BTN_REG.Margin = new Padding(3, 4, 3, 4);
            this.BTN_REG.Name = "BTN_REG";
            this.BTN_REG.Size = new Size(100, 31);
            this.BTN_REG.TabIndex = 1;
            this.BTN_REG.Text = "등  록";
            this.BTN_REG.UseVisualStyleBackColor = true;
            this.BTN_REG.Click += new EventHandler(this.BTN_REG_Click);
            // 
            // BTN_SAVE
            // 
            this.BTN_SAVE.Location = new Point(160, 189);
            this.BTN_SAVE.Margin = new Padding(3, 4, 3, 4);
            this.BTN_SAVE.Name = "BTN_SAVE";
            this.BTN_SAVE.Size = new Size(100, 31);
            this.BTN_SAVE.TabIndex = 2;
            this.BTN_SAVE.Text = "변  경";
            this.BTN_SAVE.UseVisualStyleBackColor = true;
            this.BTN_SAVE.Click += new EventHandler(this.BTN_SAVE_Click);
            // 
            // BTN_CLOSE
            // 
            this.BTN_CLOSE.Location = new Point(266, 189);
            this.BTN_CLOSE.Margin = new Padding(3, 4, 3, 4);
            this.BTN_CLOSE.Name = "BTN_CLOSE";
            this.BTN_CLOSE.Size = new Size(100, 31);
            this.BTN_CLOSE.TabIndex = 3;
            this.BTN_CLOSE.Text = "닫  기";
            this.BTN_CLOSE.UseVisualStyleBackColor = true;
            this.BTN_CLOSE.Click += new EventHandler(this.BTN_CLOSE_Click);
            // 
            // ServerEditForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(406, 235);
            this.Controls.Add(this.BTN_CLOSE);
            this.Controls.Add(this.BTN_SAVE);
            this.Controls.Add(this.BTN_REG);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServerEditForm";
            this.Load += new EventHandler(this.ServerEditForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
