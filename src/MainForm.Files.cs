using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void BTN_FILE_SEND_Click(object sender, EventArgs e)
        {
        }

        private void Menu_file_sendselfile_Click(object sender, EventArgs e)
        {
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void splitContainerRight_Panel1_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void splitContainerRight_Panel1_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void BTN_FILE_RECEIVE_Click(object sender, EventArgs e)
        {
        }

        private void Menu_file_recvdoc_Click(object sender, EventArgs e)
        {
        }

        private void BTN_FILE_DEL_Click(object sender, EventArgs e)
        {
        }

        private void Menu_file_clearclisnddir_Click(object sender, EventArgs e)
        {
        }

        private void Menu_file_clearclircvdir_Click(object sender, EventArgs e)
        {
        }

        private void Menu_file_clearadmdoc_Click(object sender, EventArgs e)
        {
        }

        private void BtnFolderWrite_Click(object sender, EventArgs e)
        {
        }

        private void BtnFolderRename_Click(object sender, EventArgs e)
        {
        }

        private void BtnFolderDel_Click(object sender, EventArgs e)
        {
        }

        private void StartFtpServers()
        {
        }

        private System.Threading.Tasks.Task StopFtpServers()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

namespace Admin
{
    public class SendFileForm : Form
    {
        public static string MUNAME = "";
        public static string RRPATH = "";
    }
}
