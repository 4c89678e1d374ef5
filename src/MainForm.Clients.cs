using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void Menu_server_add_Click(object sender, EventArgs e)
        {
        }

        private void Menu_server_edit_Click(object sender, EventArgs e)
        {
        }

        private void LV_SVR_DoubleClick(object sender, EventArgs e)
        {
        }

        private void Menu_server_del_Click(object sender, EventArgs e)
        {
        }

        private void LV_SVR_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void BTN_BD_ADD_Click(object sender, EventArgs e)
        {
        }

        private void label13_Click(object sender, EventArgs e)
        {
        }

        private void BTN_GROUPFILE_ADD_Click(object sender, EventArgs e)
        {
        }

        private void Menu_groupfile_add_Click(object sender, EventArgs e)
        {
        }

        private void BTN_GROUPFILE_DEL_Click(object sender, EventArgs e)
        {
        }

        private void Menu_groupfile_del_Click(object sender, EventArgs e)
        {
        }

        private void CB_GROUP_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void Menu_group_add_Click(object sender, EventArgs e)
        {
        }

        private void Menu_group_del_Click(object sender, EventArgs e)
        {
        }

        private void TV_GROUP_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void TV_GROUP_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void Menu_client_group_Click(object sender, EventArgs e)
        {
        }

        private void Menu_client_add_Click(object sender, EventArgs e)
        {
        }

        private void Menu_client_del_Click(object sender, EventArgs e)
        {
        }

        private void BTN_ON_Click(object sender, EventArgs e)
        {
        }

        private void Menu_power_on_Click(object sender, EventArgs e)
        {
        }

        private void Menu_config_Click(object sender, EventArgs e)
        {
        }

        private void SVR_ClientConnected(ClientInfo ci)
        {
            CLL.ITEMS.Add(ci);
            ClientUpdateListView_B(true);
            ChatUserAdd(ClientItems());
            ChatUserUpdateListView();
        }

        private void SVR_ClientDisconnected(ClientInfo ci)
        {
            int n = CLL.Find(ci.MU);
            if (n >= 0)
                CLL.ITEMS.RemoveAt(n);
            ClientUpdateListView_B(true);
            ChatUserAdd(ClientItems());
            ChatUserUpdateListView();
        }

        /// <summary>
        /// One item per visible connected PC: Name = MU, Text = MACHINE, Tag = the ClientInfo.
        /// </summary>
        private void ClientUpdateListView_B(bool all)
        {
            LV_CLIENT_B.BeginUpdate();
            LV_CLIENT_B.Items.Clear();
            foreach (ClientInfo ci in CLL.ITEMS)
            {
                if (ci.VISIBLE == false)
                    continue;
                ListViewItem item = new ListViewItem(ci.MACHINE);
                item.Name = ci.MU;
                item.Tag = ci;
                LV_CLIENT_B.Items.Add(item);
            }
            LV_CLIENT_B.EndUpdate();
        }

        private System.Threading.Tasks.Task ClientListViewMain()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void ServerUpdateListView(bool all)
        {
        }

        public void OnServerListChanged()
        {
        }
    }
}
