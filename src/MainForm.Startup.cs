using System;
using System.ComponentModel;
using System.Windows.Forms;
using prideLin;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void MainForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The window's start-up, run by MainForm_Load once the licence check has passed.
        /// </summary>
        private async System.Threading.Tasks.Task StartMain()
        {
            FolderWrite();
            Startfrm();
            Chk_reinstall();
            Lanroto_reg();
            ClientListStart();
            SharedFolderTreeView("");
            Microsoft.Win32.SystemEvents.PowerModeChanged += OnPowerModeChanged;
            if (string.IsNullOrEmpty(Share.file_args) == false)
                Lanroto_exe(Share.file_args);
        }
    }
}
