/*
 * Asks for a new group name within the group file named in GROUPFNAME, which the caller sets
 * before showing the dialog; Load copies it into a label. The entry is trimmed, lower-cased and
 * written back to the box. It is accepted only if it is non-empty, is not reserved, and is not
 * already a group in MainForm.CLL.GROUP. On success GROUPNAME holds it and the dialog closes. The
 * close button leaves GROUPNAME empty.
 */
using System;
using System.Windows.Forms;

namespace Admin
{
    public partial class GroupRegForm : Form
    {
        public String GROUPNAME = "";
        public String GROUPFNAME = "";

        public GroupRegForm()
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

        private void GroupRegForm_Load(object sender, EventArgs e)
        {
            this.Text = MainForm.MBOXCAPTION + " - 그룹 등록";

            CGROUPNAME.Focus();

            // Read once at load, so GROUPFNAME set after the dialog is shown never reaches the
            // label.
            CGRPFILE.Text = GROUPFNAME;

            CenterToParent();
        }

        private void BTN_REG_Click(object sender, EventArgs e)
        {
            // The local shadows the field, which stays empty until every check passes.
            String GROUPNAME = CGROUPNAME.Text.Trim().ToLower();
            CGROUPNAME.Text = GROUPNAME;

            if (GROUPNAME.Length == 0)
            {
                MBox("그룹 이름을 입력하십시오 !");
                CGROUPNAME.Text = "";
                CGROUPNAME.Focus();
                return;
            }

            if (GroupList.ValidGroupName(GROUPNAME) == false)
            {
                MBox("사용할 수 없는 이름입니다 !");
                CGROUPNAME.Text = "";
                CGROUPNAME.Focus();
                return;
            }

            // Duplicates are checked against the in-memory list rather than the file, so groups
            // added but not yet saved also count. The text is kept here so the operator can edit
            // it.
            if (MainForm.CLL.GROUP.Find(GROUPNAME) >= 0)
            {
                MBox("이미 등록되어 있습니다 !");
                CGROUPNAME.Focus();
                return;
            }

            this.GROUPNAME = GROUPNAME;

            Close();
        }

        private void BTN_CLOSE_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
