using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void splitContainerMain_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        private void button7_MouseLeave(object sender, EventArgs e)
        {
        }

        private void button7_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_MENU_SETUP_Click(object sender, EventArgs e)
        {
        }

        private void PIC_MENU_SETUP_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_MENU_SETUP_MouseHover(object sender, EventArgs e)
        {
        }

        private void PIC_MENU_SETUP_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_WWW_Click(object sender, EventArgs e)
        {
        }

        private void PIC_WWW_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_WWW_MouseHover(object sender, EventArgs e)
        {
        }

        private void PIC_WWW_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_WWW_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void PIC_MENU5_Click(object sender, EventArgs e)
        {
        }

        private void PIC_MENU5_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_MENU5_MouseHover(object sender, EventArgs e)
        {
        }

        private void PIC_MENU5_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_MY_MENU3_Click(object sender, EventArgs e)
        {
        }

        private void PIC_MY_MENU3_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_MY_MENU3_MouseHover(object sender, EventArgs e)
        {
        }

        private void PIC_MY_MENU3_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_MENU1_Click(object sender, EventArgs e)
        {
        }

        private void PIC_MENU1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_MENU1_MouseHover(object sender, EventArgs e)
        {
        }

        private void PIC_MENU1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_MENU2_Click(object sender, EventArgs e)
        {
        }

        private void PIC_MENU2_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_MENU2_MouseHover(object sender, EventArgs e)
        {
        }

        private void PIC_MENU2_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_MY_MENU5_Click_2(object sender, EventArgs e)
        {
        }

        private void PIC_MY_MENU5_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_MY_MENU5_MouseHover(object sender, EventArgs e)
        {
        }

        private void PIC_MY_MENU5_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void PIC_HOME_MENU_Click(object sender, EventArgs e)
        {
        }

        private void PIC_HOME_MENU_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PIC_HOME_MENU_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void SplitContainer3_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        private void splitContainerRight_Panel1_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void SplitContainerRight_Panel1_Resize(object sender, EventArgs e)
        {
        }

        private void splitContainerRight_Panel2_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void TBL_STATE_VIEW_Paint(object sender, PaintEventArgs e)
        {
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox1_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox1_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox2_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox2_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox2_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox3_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox3_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox3_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox4_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox4_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox4_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox5_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox5_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox5_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox6_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox6_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox6_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox11_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox11_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox11_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox12_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox14_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox14_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox14_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox13_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox13_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox13_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox9_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox9_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox9_MouseHover(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox10_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox10_MouseLeave(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox10_MouseHover(object sender, EventArgs e)
        {
        }

        private void splitContainerLeft_Panel1_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void splitContainerLeft_Panel2_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void Menu_snail_test_Click(object sender, EventArgs e)
        {
        }

        private void Menu_client_b_detail_Click(object sender, EventArgs e)
        {
        }

        private void Menu_coding_Click(object sender, EventArgs e)
        {
        }

        private void 빠른실행ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void Menu_client_b_icon_Click(object sender, EventArgs e)
        {
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void BTN_RES_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_OFF_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_ON_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_FILE_DEL_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_FILE_RECEIVE_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_FILE_SEND_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_SCR_UNLOCK_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_SCR_LOCK_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_INET_UNLOCK_MouseHover(object sender, EventArgs e)
        {
        }

        private void BTN_INET_LOCK_MouseHover(object sender, EventArgs e)
        {
        }

        private void TabPage1_SizeChanged(object sender, EventArgs e)
        {
        }

        private void TabPage2_SizeChanged(object sender, EventArgs e)
        {
        }

        private void Menu_MenuActivate(object sender, EventArgs e)
        {
        }

        private BackgroundWorker _worker;
        private prideLin.frmProgress _progressForm;
    }
}
