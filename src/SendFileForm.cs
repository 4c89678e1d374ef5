/*
 * The file transfer screen. It lists what a distribution (FILES set) or a collection (FILES null)
 * will do for the target PCs, and does it on 보내기 / 받  기:
 * - distributing copies each file into the shared folder's "보낼파일" and sends the PCs one
 *   FILE_SEND command whose argument is the files' paths on the file exchange server, joined by "|";
 * - collecting sends each PC a FILE_RECV command "<its files>|<where they go>": the files of its
 *   "보낼파일" go to "받은파일\<RRPATH>", each named "<MUNAME>_<name>" ("*" stands for the name).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TGCMD;

namespace Admin
{
    public partial class SendFileForm : Form
    {
        /// <summary>
        /// The PC whose files are being handled, and the sub-folder of "받은파일" that collected
        /// files go to (SendFileInfo.SetR reads both).
        /// </summary>
        public static string MUNAME = "";
        public static string RRPATH = "";

        public List<string> FILES;
        public List<ClientInfo> TARGETS;
        private readonly List<SendFileInfo> INFOS = new List<SendFileInfo>();

        public SendFileForm()
        {
            InitializeComponent();
            MainForm.SetIconBasedOnOEM(this);
        }

        public void MBox(string text)
        {
            MessageBox.Show(this, text, MainForm.MBOXCAPTION);
        }

        private async void SendFileForm_Load(object sender, EventArgs e)
        {
            LB_TARGET.Text = "대상 컴퓨터 " + TARGETS.Count + "대: " + string.Join(", ", TARGETS.Select(c => c.MACHINE));
            if (FILES != null)
            {
                Text = MainForm.MBOXCAPTION + " - 파일 배포";
                LB_RRPATH.Visible = false;
                TB_RRPATH.Visible = false;
                foreach (string file in FILES)
                {
                    SendFileInfo sfi = new SendFileInfo();
                    await sfi.SetL(new CmdFInfo { PATH = file }, "");
                    await sfi.SetRPath(MainForm.SENDDIR);
                    INFOS.Add(sfi);
                    LV_FILE.Items.Add(new ListViewItem(new[] { sfi.LSUB, sfi.R.PATH }));
                }
            }
            else
            {
                Text = MainForm.MBOXCAPTION + " - 파일 수집";
                COL_NAME.Text = "컴퓨터";
                COL_PATH.Text = "받을 위치";
                BTN_OK.Text = "받  기";
                foreach (ClientInfo ci in TARGETS)
                    LV_FILE.Items.Add(new ListViewItem(new[] { ci.MACHINE, "" }));
                TB_RRPATH.Text = RRPATH;
                TB_RRPATH_TextChanged(sender, e);
            }
            CenterToParent();
        }

        private async void BTN_OK_Click(object sender, EventArgs e)
        {
            if (FILES != null)
            {
                string dir = MainForm.SharedPath(MainForm.SENDDIR);
                foreach (SendFileInfo sfi in INFOS)
                {
                    string to = Path.Combine(dir, sfi.LSUB);
                    try
                    {
                        // A file chosen from "보낼파일" itself is there already.
                        if (string.Equals(Path.GetFullPath(sfi.LFULL), Path.GetFullPath(to), StringComparison.OrdinalIgnoreCase) == false)
                            File.Copy(sfi.LFULL, to, true);
                    }
                    catch
                    {
                        MBox(sfi.LSUB + " 파일을 \"보낼파일\" 폴더에 복사할 수 없습니다 !");
                        return;
                    }
                }
                MainForm.SVR.Send(TARGETS, "FILE_SEND", string.Join("|", INFOS.Select(i => i.R.PATH)));
            }
            else
            {
                foreach (ClientInfo ci in TARGETS)
                {
                    SendFileInfo sfi = await RecvInfo(ci);
                    try
                    {
                        Directory.CreateDirectory(MainForm.SharedPath(sfi.LBDIR));
                    }
                    catch
                    {
                        MBox("\"" + sfi.LBDIR + "\" 폴더를 만들 수 없습니다 !");
                        return;
                    }
                    MainForm.SVR.Send(new[] { ci }, "FILE_RECV", sfi.R.PATH + "|" + sfi.LFULL);
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Where the files of ci's "보낼파일" go, under the folder typed in TB_RRPATH.
        /// </summary>
        private async Task<SendFileInfo> RecvInfo(ClientInfo ci)
        {
            MUNAME = ci.MU;
            RRPATH = TB_RRPATH.Text.Trim();
            SendFileInfo sfi = new SendFileInfo();
            await sfi.SetR(new CmdFInfo { PATH = MainForm.SENDDIR + "\\*" }, MainForm.RECVDIR, MainForm.SENDDIR);
            return sfi;
        }

        private async void TB_RRPATH_TextChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < TARGETS.Count; i++)
                LV_FILE.Items[i].SubItems[1].Text = (await RecvInfo(TARGETS[i])).LFULL;
        }
    }
}
