using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using TGCMD;
using WinFormsApp17;

namespace Admin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// At start: the saved server list, and the group file in use with its tree.
        /// </summary>
        private void ClientListStart()
        {
            CLL.LoadServerList();
            ServerUpdateListView(true);
            GroupFileComboUpdate();
            GroupFileLoad(GroupList.GROUPFILEPC);
        }

        private void Menu_server_add_Click(object sender, EventArgs e)
        {
            using (ServerEditForm f = new ServerEditForm())
                f.ShowDialog(this);
        }

        private void Menu_server_edit_Click(object sender, EventArgs e)
        {
            if (LV_SVR.SelectedItems.Count == 0)
                return;

            ClientInfo ci = (ClientInfo)LV_SVR.SelectedItems[0].Tag;
            using (ServerEditForm f = new ServerEditForm())
            {
                f.PCNAME = ci.MACHINE;
                f.MAC = ci.MAC;
                f.PCIP = ci.CLOUDSERVERIP;
                f.ShowDialog(this);
            }
        }

        private void LV_SVR_DoubleClick(object sender, EventArgs e)
        {
            Menu_server_edit_Click(sender, e);
        }

        private void Menu_server_del_Click(object sender, EventArgs e)
        {
            if (LV_SVR.SelectedItems.Count == 0)
                return;
            if (MBoxYN("선택한 컴퓨터를 삭제하시겠습니까 ?") == false)
                return;

            ServerRemove(LV_SVR.SelectedItems.Cast<ListViewItem>().Select(i => ((ClientInfo)i.Tag).MACHINE).ToList());
        }

        private void ServerRemove(List<string> names)
        {
            foreach (string name in names)
                CLL.SVRITEMS.RemoveAll(ci => ci.MACHINE.Equals(name) == true);

            CLL.SaveServerList();
            ServerUpdateListView(true);
            OnServerListChanged();
        }

        private void LV_SVR_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            contextMenuStrip1.Items.Clear();
            contextMenuStrip1.Items.Add(menu_server_add.Text, null, Menu_server_add_Click);
            contextMenuStrip1.Items.Add(menu_server_edit.Text, null, Menu_server_edit_Click);
            contextMenuStrip1.Items.Add(menu_server_del.Text, null, Menu_server_del_Click);
            contextMenuStrip1.Show(LV_SVR, e.Location);
        }

        private void BTN_BD_ADD_Click(object sender, EventArgs e)
        {
            ServerUpdateListView(true);
            LV_SVR_Panel.Visible = true;
            LV_SVR_Panel.BringToFront();
        }

        private void label13_Click(object sender, EventArgs e)
        {
            LV_SVR_Panel.Visible = false;
        }

        private void BTN_GROUPFILE_ADD_Click(object sender, EventArgs e)
        {
            string name;
            using (GroupFileRegForm f = new GroupFileRegForm())
            {
                f.ShowDialog(this);
                name = f.FNAME;
            }
            if (name.Length == 0)
                return;

            if (GroupList.CreateGroupFile(name) == false)
            {
                MBox("그룹파일을 만들 수 없습니다 !");
                return;
            }
            GroupFileComboUpdate();
        }

        private void Menu_groupfile_add_Click(object sender, EventArgs e)
        {
            BTN_GROUPFILE_ADD_Click(sender, e);
        }

        private void BTN_GROUPFILE_DEL_Click(object sender, EventArgs e)
        {
            string name = CLL.GROUP.FILENAME;
            if (GroupList.IsPC(name) == true)
            {
                MBox("삭제할 수 없는 그룹파일입니다 !");
                return;
            }
            if (MBoxYN("그룹파일 [" + name + "] 을(를) 삭제하시겠습니까 ?") == false)
                return;

            try
            {
                File.Delete(SetupForm.GroupFilePath(name));
            }
            catch
            {
                MBox("그룹파일을 삭제할 수 없습니다 !");
                return;
            }
            GroupFileLoad(GroupList.GROUPFILEPC);
            GroupFileComboUpdate();
        }

        private void Menu_groupfile_del_Click(object sender, EventArgs e)
        {
            BTN_GROUPFILE_DEL_Click(sender, e);
        }

        private void CB_GROUP_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (CB_GROUP.SelectedItem != null)
                GroupFileLoad((string)CB_GROUP.SelectedItem);
        }

        /// <summary>
        /// CB_GROUP: the built-in "컴퓨터" and the group files of the data folder, the one in use
        /// selected.
        /// </summary>
        private void GroupFileComboUpdate()
        {
            CB_GROUP.Items.Clear();
            CB_GROUP.Items.Add(GroupList.GROUPFILEPC);
            string dir = Path.GetDirectoryName(SetupForm.GroupFilePath(GroupList.GROUPFILEPC));
            if (Directory.Exists(dir) == true)
            {
                foreach (string f in Directory.GetFiles(dir, "*.grp").OrderBy(f => f))
                    CB_GROUP.Items.Add(Path.GetFileNameWithoutExtension(f));
            }
            CB_GROUP.SelectedIndex = Math.Max(0, CB_GROUP.Items.IndexOf(CLL.GROUP.FILENAME));
        }

        private void GroupFileLoad(string name)
        {
            CLL.GROUP.LoadGroupFile(name);
            CLL.GROUP.SetTreeView(TV_GROUP);
            ClientGroupUpdate();
        }

        /// <summary>
        /// Each connected PC's GROUP from the group file in use, VISIBLE from the group selected in
        /// the tree, and the client list redrawn.
        /// </summary>
        private void ClientGroupUpdate()
        {
            CLL.GROUP.SetClientGroup(CLL.ITEMS, CLL.SVRITEMS);
            CLL.GROUP.SetClientVisible(CLL.ITEMS, TV_GROUP.SelectedNode == null ? GroupList.GROUPALL : TV_GROUP.SelectedNode.Text);
            ClientUpdateListView_B(true);
            ClientListViewMain();
        }

        private void Menu_group_add_Click(object sender, EventArgs e)
        {
            if (CLL.GROUP.IsPC() == true)
            {
                MBox("그룹파일을 먼저 선택하십시오 !");
                return;
            }

            string name;
            using (GroupRegForm f = new GroupRegForm())
            {
                f.GROUPFNAME = CLL.GROUP.FILENAME;
                f.ShowDialog(this);
                name = f.GROUPNAME;
            }
            if (name.Length == 0)
                return;

            CLL.GROUP.Add(name, "");
            CLL.GROUP.Sort();
            CLL.GROUP.SaveGroupFile();
            CLL.GROUP.SetTreeView(TV_GROUP);
            ClientGroupUpdate();
        }

        private void Menu_group_del_Click(object sender, EventArgs e)
        {
            TreeNode node = TV_GROUP.SelectedNode;
            if (node == null || CLL.GROUP.Find(node.Text) < 0)
                return;
            if (MBoxYN("그룹 [" + node.Text + "] 을(를) 삭제하시겠습니까 ?") == false)
                return;

            CLL.GROUP.ITEMS.RemoveAt(CLL.GROUP.Find(node.Text));
            CLL.GROUP.SaveGroupFile();
            CLL.GROUP.SetTreeView(TV_GROUP);
            ClientGroupUpdate();
        }

        private void TV_GROUP_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            contextMenuStrip1.Items.Clear();
            contextMenuStrip1.Items.Add(menu_group_add.Text, null, Menu_group_add_Click);
            contextMenuStrip1.Items.Add(menu_group_del.Text, null, Menu_group_del_Click);
            contextMenuStrip1.Show(TV_GROUP, e.Location);
        }

        private void TV_GROUP_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = TV_GROUP.GetNodeAt(e.X, e.Y);
            if (node == null)
                return;

            TV_GROUP.SelectedNode = node;
            ClientGroupUpdate();
        }

        /// <summary>
        /// The PCs selected in LV_CLIENT_B.
        /// </summary>
        private List<ClientInfo> ClientSelectedItems()
        {
            return LV_CLIENT_B.SelectedItems.Cast<ListViewItem>().Select(i => (ClientInfo)i.Tag).ToList();
        }

        /// <summary>
        /// Offers the groups of the group file in use ("기타" takes the PCs out of every group) and
        /// moves the selected PCs into the one chosen.
        /// </summary>
        private void Menu_client_group_Click(object sender, EventArgs e)
        {
            List<ClientInfo> list = ClientSelectedItems();
            if (list.Count == 0)
                return;
            if (CLL.GROUP.IsPC() == true)
            {
                MBox("그룹파일을 먼저 선택하십시오 !");
                return;
            }

            contextMenuStrip1.Items.Clear();
            foreach (GroupInfo gi in CLL.GROUP.ITEMS)
            {
                string name = gi.NAME;
                contextMenuStrip1.Items.Add(name, null, (s, a) => ClientGroupMove(list, name));
            }
            contextMenuStrip1.Items.Add(GroupList.GROUPETC, null, (s, a) => ClientGroupMove(list, ""));
            BeginInvoke((MethodInvoker)(() => contextMenuStrip1.Show(Cursor.Position)));
        }

        private void ClientGroupMove(List<ClientInfo> list, string group)
        {
            foreach (ClientInfo ci in list)
                CLL.GROUP.Add(group, ci.MU);

            CLL.GROUP.SaveGroupFile();
            ClientGroupUpdate();
        }

        /// <summary>
        /// Registers the selected PCs in the server list.
        /// </summary>
        private async void Menu_client_add_Click(object sender, EventArgs e)
        {
            List<ClientInfo> list = ClientSelectedItems();
            if (list.Count == 0)
                return;

            foreach (ClientInfo ci in list)
                await CLL.AddServer(ci.MACHINE, ci.MAC, ci.CLOUDSERVERIP);

            CLL.SortServer();
            CLL.SaveServerList();
            ServerUpdateListView(true);
            OnServerListChanged();
        }

        /// <summary>
        /// Takes the selected PCs out of the server list.
        /// </summary>
        private void Menu_client_del_Click(object sender, EventArgs e)
        {
            List<ClientInfo> list = ClientSelectedItems();
            if (list.Count == 0)
                return;
            if (MBoxYN("선택한 사용자를 등록된 컴퓨터에서 삭제하시겠습니까 ?") == false)
                return;

            ServerRemove(list.Select(ci => ci.MACHINE).ToList());
        }

        private void BTN_ON_Click(object sender, EventArgs e)
        {
            PowerOn();
        }

        private void Menu_power_on_Click(object sender, EventArgs e)
        {
            PowerOn();
        }

        /// <summary>
        /// Wake-on-LAN for each computer selected in the server list: 6 x 0xFF, then its MAC 16
        /// times, by UDP to port 9 of the address in the settings.
        /// </summary>
        private void PowerOn()
        {
            List<ClientInfo> list = LV_SVR.SelectedItems.Cast<ListViewItem>().Select(i => (ClientInfo)i.Tag).ToList();
            if (list.Count == 0)
            {
                MBox("전원을 켤 컴퓨터를 서버 목록에서 선택하십시오 !");
                return;
            }

            try
            {
                using (UdpClient udp = new UdpClient())
                {
                    udp.EnableBroadcast = true;
                    foreach (ClientInfo ci in list)
                    {
                        byte[] packet = new byte[6 + 16 * 6];
                        for (int i = 0; i < packet.Length; i++)
                            packet[i] = i < 6 ? (byte)0xFF : (byte)(ci.MAC >> (8 * (5 - i % 6)));
                        udp.Send(packet, packet.Length, SetupForm.WOLADDR, 9);
                    }
                }
            }
            catch (Exception ex)
            {
                MBox("전원 켜기 신호를 보낼 수 없습니다 !\n" + ex.Message);
                return;
            }
            NotificationForm.ShowNotification(list.Count + "대의 컴퓨터에 전원 켜기 신호를 보냈습니다.", Location);
        }

        private void Menu_config_Click(object sender, EventArgs e)
        {
            using (SetupForm f = new SetupForm())
                f.ShowDialog(this);
        }

        private void SVR_ClientConnected(ClientInfo ci)
        {
            CLL.ITEMS.Add(ci);
            ClientGroupUpdate();
            ChatUserAdd(ClientItems());
            ChatUserUpdateListView();
        }

        private void SVR_ClientDisconnected(ClientInfo ci)
        {
            int n = CLL.Find(ci.MU);
            if (n >= 0)
                CLL.ITEMS.RemoveAt(n);
            ClientUpdateListView_B(true);
            ClientListViewMain();
            ChatUserAdd(ClientItems());
            ChatUserUpdateListView();
        }

        /// <summary>
        /// One item per visible connected PC: Name = MU, Text = MACHINE, Tag = the ClientInfo. The
        /// PCs that were selected stay selected.
        /// </summary>
        private void ClientUpdateListView_B(bool all)
        {
            List<string> selected = LV_CLIENT_B.SelectedItems.Cast<ListViewItem>().Select(i => i.Name).ToList();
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
                item.Selected = selected.Contains(ci.MU);
            }
            LV_CLIENT_B.EndUpdate();
        }

        /// <summary>
        /// The main client view: the PCs' list is shown once PCs are connected (unless the details
        /// view is up), and the ClientCount label of the status strip shows how many.
        /// </summary>
        private Task ClientListViewMain()
        {
            ClientCount.Text = CLL.ITEMS.Count.ToString();
            ClientCount.Visible = CLL.ITEMS.Count > 0;
            if (CLL.ITEMS.Count > 0 && splitContainerMainLeft.Visible == false)
                LV_CLIENT_B.Visible = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// LV_SVR: one row per registered computer (name, MAC, IP), Name = MACHINE, Tag = the
        /// ClientInfo.
        /// </summary>
        public void ServerUpdateListView(bool all)
        {
            if (LV_SVR.Columns.Count == 0)
            {
                LV_SVR.Columns.Add("이름", 60);
                LV_SVR.Columns.Add("MAC", 110);
                LV_SVR.Columns.Add("IP", 75);
            }
            LV_SVR.BeginUpdate();
            LV_SVR.Items.Clear();
            foreach (ClientInfo ci in CLL.SVRITEMS)
            {
                ListViewItem item = new ListViewItem(new[] { ci.MACHINE, TGSocket.ToMAC(ci.MAC), ci.CLOUDSERVERIP });
                item.Name = ci.MACHINE;
                item.Tag = ci;
                LV_SVR.Items.Add(item);
            }
            LV_SVR.EndUpdate();
        }

        /// <summary>
        /// The registered computers' names changed: with the built-in "컴퓨터" group file a PC's
        /// group follows them.
        /// </summary>
        public void OnServerListChanged()
        {
            ClientGroupUpdate();
        }
    }
}
