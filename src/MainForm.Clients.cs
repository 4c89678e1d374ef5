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

        private void ClientUpdateListView_B(bool all)
        {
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
