/*
 * Collects a new group-file name from the operator, trims and lower-cases it, and accepts it only
 * if it is non-empty, is none of GroupList's reserved names, and has no file at the path that
 * SetupForm.GroupFilePath builds for it. On success the name goes into the public FNAME field and
 * the dialog closes. The close button leaves FNAME empty. The dialog writes no file itself.
 */
using System;
using System.Windows.Forms;

namespace Admin
{
    public partial class GroupFileRegForm : Form
    {
        public bool OK = false;

        public string FNAME = "";

        public GroupFileRegForm()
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
            DialogResult rc = MessageBox.Show(this, text, MainForm.MBOXCAPTION, MessageBoxButtons.YesNo);
            return (rc == DialogResult.Yes);
        }

        private void BTN_REG_Click(object sender, EventArgs e)
        {
            // This local shadows the field. It is normalised so that " Sales" and "sales" both
            // become "sales" before any check runs.
            String FNAME = CGRPNAME.Text.Trim().ToLower();

            if (FNAME.Length == 0)
            {
                MBox("그룹파일 이름을 입력하십시오 !");
                return;
            }

            if (GroupList.ValidGropuFileName(FNAME) == false)
            {
                MBox("사용할 수 없는 이름입니다 !");
                return;
            }

            // The duplicate test is whether the file exists on disk, so the name is checked only
            // against group files already written.
            if (TGCMD.TGU.IsFile(SetupForm.GroupFilePath(FNAME)) == true)
            {
                MBox("이미 등록된 이름입니다. !");
                return;
            }

            // Reached only after all three checks pass, so this is the only place the field
            // becomes non-empty.
            this.FNAME = FNAME;

            Close();
        }

        private void BTN_CLOSE_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GroupFileRegForm_Load(object sender, EventArgs e)
        {
            this.Text = MainForm.MBOXCAPTION + " - 그룹파일 등록";

            CGRPNAME.Focus();

            CenterToParent();
        }
    }
}
