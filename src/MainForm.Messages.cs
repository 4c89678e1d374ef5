using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using WinFormsApp17;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void BTN_MSGLST_DEL_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LV_MSGUSER.SelectedItems.Cast<ListViewItem>().ToList())
                item.Remove();
        }

        private void BTN_MSGLST_UNCHECK_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LV_MSGUSER.SelectedItems)
                item.Checked = false;
        }

        private void Menu_chat_Click(object sender, EventArgs e)
        {
            CK_MSGUSERTMP.Checked = false;
            CK_MSGUSERTMP.Visible = false;
            splitContainerLeft.Visible = true;
            TB_MSGEDIT.Focus();
        }

        /// <summary>
        /// Temporary mode: the message goes to the PCs selected in the client list, named in
        /// ED_MSGUSERTMP, instead of the checked recipients.
        /// </summary>
        private void Menu_chat_ex_Click(object sender, EventArgs e)
        {
            ED_MSGUSERTMP.Text = string.Join(", ", LV_CLIENT_B.SelectedItems.Cast<ListViewItem>().Select(item => item.Text));
            CK_MSGUSERTMP.Visible = true;
            CK_MSGUSERTMP.Checked = true;
            splitContainerLeft.Visible = true;
            TB_MSGEDIT.Focus();
        }

        private void BTN_MSGLST_CHECK_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LV_MSGUSER.SelectedItems)
                item.Checked = true;
        }

        private void BTN_MSGLST_UNCHECKALL_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LV_MSGUSER.Items)
                item.Checked = false;
        }

        private void BTN_MSGLST_CHECKALL_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LV_MSGUSER.Items)
                item.Checked = true;
        }

        private void BTN_MSGLST_CLEAR_Click(object sender, EventArgs e)
        {
            LV_MSGUSER.Items.Clear();
        }

        private void LV_MSGUSER_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            contextMenuStrip1.Items.Clear();
            contextMenuStrip1.Items.Add("선택 항목 체크", null, BTN_MSGLST_CHECK_Click);
            contextMenuStrip1.Items.Add("선택 항목 체크 해제", null, BTN_MSGLST_UNCHECK_Click);
            contextMenuStrip1.Items.Add("전체 체크", null, BTN_MSGLST_CHECKALL_Click);
            contextMenuStrip1.Items.Add("전체 체크 해제", null, BTN_MSGLST_UNCHECKALL_Click);
            contextMenuStrip1.Items.Add(new ToolStripSeparator());
            contextMenuStrip1.Items.Add("선택 항목 삭제", null, BTN_MSGLST_DEL_Click);
            contextMenuStrip1.Items.Add("목록 지우기", null, BTN_MSGLST_CLEAR_Click);
            contextMenuStrip1.Show(LV_MSGUSER, e.Location);
        }

        private void CK_MSGUSERTMP_CheckedChanged(object sender, EventArgs e)
        {
            ED_MSGUSERTMP.Visible = CK_MSGUSERTMP.Checked;
        }

        private void RT_CHATMSG_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                Process.Start(e.LinkText);
            }
            catch (Exception ex)
            {
                NotificationForm.ShowNotification("링크를 열 수 없습니다.\n" + ex.Message, Location);
            }
        }

        private void RT_CHATMSG_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The log is read-only for typing: only copying (Ctrl+C, Ctrl+A, Ctrl+Insert) and the
        /// moving keys get through.
        /// </summary>
        private void RT_CHATMSG_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true && (e.KeyCode == Keys.C || e.KeyCode == Keys.A || e.KeyCode == Keys.Insert))
                return;
            if (e.KeyCode >= Keys.PageUp && e.KeyCode <= Keys.Down)
                return;
            e.SuppressKeyPress = true;
        }

        private void RT_CHATMSG_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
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
            if (e.KeyCode != Keys.Enter)
                return;

            e.SuppressKeyPress = true;
            BTN_MSGSEND_Click(sender, e);
        }

        /// <summary>
        /// Sends the typed text to the checked PCs (or, in temporary mode, to the PCs named in
        /// ED_MSGUSERTMP), as an alert when CK_MSGALARM is checked, and logs it in RT_CHATMSG.
        /// </summary>
        private void BTN_MSGSEND_Click(object sender, EventArgs e)
        {
            string text = TB_MSGEDIT.Text.Trim();
            if (text.Length == 0)
            {
                NotificationForm.ShowNotification("보낼 메시지를 입력하십시오.", Location);
                return;
            }

            List<ClientInfo> targets;
            if (CK_MSGUSERTMP.Checked == true)
            {
                string[] names = ED_MSGUSERTMP.Text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                targets = ClientItems().Where(ci => names.Contains(ci.MACHINE) == true).ToList();
            }
            else
                targets = LV_MSGUSER.CheckedItems.Cast<ListViewItem>().Select(item => (ClientInfo)item.Tag).ToList();
            if (targets.Count == 0)
            {
                NotificationForm.ShowNotification("메시지를 받을 컴퓨터를 선택하십시오.", Location);
                return;
            }

            SVR.Send(targets, CK_MSGALARM.Checked == true ? "MessageAlarm" : "Message", text);
            RT_CHATMSG.AppendText("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + (CK_MSGALARM.Checked == true ? "(알림) " : "")
                + string.Join(", ", targets.Select(ci => ci.MACHINE)) + " ◀ " + text + "\n");
            TB_MSGEDIT.Clear();
        }

        private List<ClientInfo> ClientItems()
        {
            return CLL.ITEMS;
        }

        /// <summary>
        /// Adds a recipient row (Name = MU, Text = MACHINE, Tag = the ClientInfo, unchecked) for
        /// each PC of items that LV_MSGUSER does not hold yet.
        /// </summary>
        private void ChatUserAdd(List<ClientInfo> items)
        {
            if (LV_MSGUSER.Columns.Count == 0)
            {
                LV_MSGUSER.View = View.Details;
                LV_MSGUSER.CheckBoxes = true;
                LV_MSGUSER.Columns.Add("받는 컴퓨터", -2);
            }

            foreach (ClientInfo ci in items)
            {
                if (LV_MSGUSER.Items.ContainsKey(ci.MU) == true)
                    continue;
                ListViewItem item = new ListViewItem(ci.MACHINE);
                item.Name = ci.MU;
                item.Tag = ci;
                LV_MSGUSER.Items.Add(item);
            }
        }

        /// <summary>
        /// Drops the rows of PCs that are no longer connected.
        /// </summary>
        private void ChatUserUpdateListView()
        {
            foreach (ListViewItem item in LV_MSGUSER.Items.Cast<ListViewItem>().ToList())
            {
                if (CLL.Find(item.Name) < 0)
                    item.Remove();
            }
        }
    }
}
