using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void BTN_MSGLST_DEL_Click(object sender, EventArgs e)
        {
        }

        private void BTN_MSGLST_UNCHECK_Click(object sender, EventArgs e)
        {
        }

        private void Menu_chat_Click(object sender, EventArgs e)
        {
        }

        private void Menu_chat_ex_Click(object sender, EventArgs e)
        {
        }

        private void BTN_MSGLST_CHECK_Click(object sender, EventArgs e)
        {
        }

        private void BTN_MSGLST_UNCHECKALL_Click(object sender, EventArgs e)
        {
        }

        private void BTN_MSGLST_CHECKALL_Click(object sender, EventArgs e)
        {
        }

        private void BTN_MSGLST_CLEAR_Click(object sender, EventArgs e)
        {
        }

        private void LV_MSGUSER_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void CK_MSGUSERTMP_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void RT_CHATMSG_LinkClicked(object sender, LinkClickedEventArgs e)
        {
        }

        private void RT_CHATMSG_DoubleClick(object sender, EventArgs e)
        {
        }

        private void RT_CHATMSG_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void RT_CHATMSG_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void RT_CHATMSG_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void RT_CHATMSG_MouseEnter(object sender, EventArgs e)
        {
        }

        private void RT_CHATMSG_MouseLeave(object sender, EventArgs e)
        {
        }

        private void RT_CHATMSG_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void RT_CHATMSG_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void TB_MSGEDIT_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void BTN_MSGSEND_Click(object sender, EventArgs e)
        {
        }

        private System.Collections.Generic.List<ClientInfo> ClientItems()
        {
            return CLL.ITEMS;
        }

        private void ChatUserAdd(System.Collections.Generic.List<ClientInfo> items)
        {
        }

        private void ChatUserUpdateListView()
        {
        }
    }
}
