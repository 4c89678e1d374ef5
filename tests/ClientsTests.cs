using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using TGCMD;
using Xunit;

namespace Admin.Tests
{
    public class ClientsTests : TestEnv
    {
        /// <summary>
        /// Runs body on a new MainForm after its start-up step for the PC lists.
        /// </summary>
        private static void WithForm(Action<MainForm> body)
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    Ui.Call(f, "ClientListStart");
                    try { body(f); }
                    finally
                    {
                        MainForm.SVR.Stop().Wait();
                        Ui.Field<ContextMenuStrip>(f, "contextMenuStrip1").Close();
                        f.Close();
                    }
                }
            });
        }

        /// <summary>
        /// Answers a dialog of type T: types the texts into its boxes (name, text, ...) and clicks
        /// its button; any other dialog (a message) is answered Yes. The messages the click opens
        /// are answered by an inner Dialogs (a timer does not tick inside its own tick) and kept in
        /// SEEN.
        /// </summary>
        private static Dialogs Answer<T>(string button, params string[] boxes) where T : Form
        {
            Dialogs outer = null;
            outer = new Dialogs(d =>
            {
                if (d is T)
                {
                    for (int i = 0; i < boxes.Length; i += 2)
                        d.Controls.Find(boxes[i], true)[0].Text = boxes[i + 1];
                    using (Dialogs inner = new Dialogs())
                    {
                        ((Button)d.Controls.Find(button, true)[0]).PerformClick();
                        outer.SEEN.AddRange(inner.SEEN);
                    }
                    return DialogResult.Cancel;
                }
                return DialogResult.Yes;
            });
            return outer;
        }

        private static void Call(MainForm f, string handler)
        {
            Ui.Call(f, handler, null, EventArgs.Empty);
        }

        private static string[] Names(ListView lv)
        {
            return lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static void Select(ListView lv, params string[] names)
        {
            foreach (ListViewItem item in lv.Items)
                item.Selected = names.Contains(item.Text);
        }

        private static void ClickNode(MainForm f, string text)
        {
            TreeView tv = Ui.Field<TreeView>(f, "TV_GROUP");
            TreeNode node = tv.Nodes[0].Text == text ? tv.Nodes[0] : tv.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == text);
            Point p = new Point(node.Bounds.X + 2, node.Bounds.Y + node.Bounds.Height / 2);
            Ui.Call(f, "TV_GROUP_MouseClick", tv, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        /// <summary>
        /// Clicks a shown menu's item with the mouse, as a user does (the item-click path that closes the menu),
        /// once the menu stands on the display and the pointer is over the item.
        /// </summary>
        private static void Click(ContextMenuStrip menu, string item)
        {
            Rectangle r = menu.Items.Cast<ToolStripItem>().First(i => i.Text == item).Bounds;
            Point p = menu.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            Ui.Pump(300);
            LicenceTests.Sh("xdotool", $"mousemove --sync {p.X} {p.Y}");
            Ui.Pump(300);
            LicenceTests.Sh("xdotool", "click 1");
            Ui.Pump(300);
        }

        [Fact]
        public void RegisterTwoComputersEditOneDeleteOneAndTheListFileAfterARestart()
        {
            WithForm(f =>
            {
                ListView lv = Ui.Field<ListView>(f, "LV_SVR");
                using (Answer<ServerEditForm>("BTN_REG", "CPCNAME", " Room 2", "CMAC", "00:1a:2b:3c:4d:02", "CIP", "127.0.0.1"))
                    Call(f, "Menu_server_add_Click");
                using (Answer<ServerEditForm>("BTN_REG", "CPCNAME", "room1", "CMAC", "001A2B3C4D01", "CIP", "127.0.0.2"))
                    Call(f, "Menu_server_add_Click");
                Assert.Equal(new[] { "room1", "room2" }, Names(lv));
                Assert.Equal("00-1A-2B-3C-4D-02", lv.Items[1].SubItems[1].Text);

                string shown = null;
                Select(lv, "room2");
                using (new Dialogs(d =>
                {
                    if (d is ServerEditForm)
                    {
                        shown = d.Controls.Find("CPCNAME", true)[0].Text + " " + d.Controls.Find("CMAC", true)[0].Text + " " + d.Controls.Find("CIP", true)[0].Text;
                        d.Controls.Find("CIP", true)[0].Text = "127.0.0.9";
                        ((Button)d.Controls.Find("BTN_SAVE", true)[0]).PerformClick();
                    }
                    return DialogResult.Yes;
                }))
                    Call(f, "LV_SVR_DoubleClick");
                Assert.Equal("room2 00-1A-2B-3C-4D-02 127.0.0.1", shown);
                Assert.Equal("127.0.0.9", lv.Items[1].SubItems[2].Text);

                Select(lv, "room1");
                using (new Dialogs(d => DialogResult.Yes))
                    Call(f, "Menu_server_del_Click");
                Assert.Equal(new[] { "room2" }, Names(lv));
            });

            MainForm.CLL = new ClientList();
            WithForm(f =>
            {
                ListView lv = Ui.Field<ListView>(f, "LV_SVR");
                Assert.Equal(new[] { "room2" }, Names(lv));
                Assert.Equal("127.0.0.9", lv.Items[0].SubItems[2].Text);
            });
        }

        [Fact]
        public void AGroupFileWithTwoGroupsAndAMovedPcFilterTheClientListFromTheTree()
        {
            WithForm(f =>
            {
                ListView pcs = Ui.Field<ListView>(f, "LV_CLIENT_B");
                ComboBox files = Ui.Field<ComboBox>(f, "CB_GROUP");
                MainForm.SVR.Run().Wait();
                Assert.Equal(new[] { "pc01", "pc02", "pc03" }, Names(pcs));
                Assert.Equal(3, MainForm.CLL.ITEMS.Count);
                Assert.Equal("3", Ui.Field<Label>(f, "ClientCount").Text);

                using (Answer<GroupFileRegForm>("BTN_REG", "CGRPNAME", " Class1 "))
                    Call(f, "BTN_GROUPFILE_ADD_Click");
                Assert.Equal(new[] { "컴퓨터", "class1" }, files.Items.Cast<string>());
                files.SelectedItem = "class1";
                Call(f, "CB_GROUP_SelectionChangeCommitted");
                using (Answer<GroupRegForm>("BTN_REG", "CGROUPNAME", "B"))
                    Call(f, "Menu_group_add_Click");
                using (Answer<GroupRegForm>("BTN_REG", "CGROUPNAME", "a"))
                    Call(f, "Menu_group_add_Click");
                TreeView tv = Ui.Field<TreeView>(f, "TV_GROUP");
                Assert.Equal(new[] { "a", "b", "기타" }, tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                // the PC's right-click menu: 그룹 변경, then the group
                Select(pcs, "pc02");
                System.Drawing.Rectangle r = pcs.Items["pc02"].Bounds;
                Ui.Call(f, "LV_CLIENT_B_MouseUp", pcs, new MouseEventArgs(MouseButtons.Right, 1, r.X + 1, r.Y + 1, 0));
                ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(f, "contextMenuStrip1");
                Click(menu, "그룹 변경(&U)");
                Assert.True(Ui.Until(() => menu.Visible == true && menu.Items.Count == 3, 5000));
                Ui.Pump(300);
                Assert.True(menu.Visible);
                Assert.Equal(new[] { "a", "b", "기타" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Click(menu, "b");
                Assert.True(Ui.Until(() => menu.Visible == false, 5000));

                ClickNode(f, "b");
                Assert.Equal(new[] { "pc02" }, Names(pcs));
                ClickNode(f, "기타");
                Assert.Equal(new[] { "pc01", "pc03" }, Names(pcs));
                ClickNode(f, "전체");
                Assert.Equal(3, pcs.Items.Count);

                GroupList saved = new GroupList();
                Assert.True(saved.LoadGroupFile("class1"));
                Assert.Equal(new[] { "pc02" }, saved.FindInfo("b").ITEMS);
            });
        }

        [Fact]
        public void DeletingAGroupFileRemovesItAndTheBuiltInOneCanNotBeDeleted()
        {
            GroupList.CreateGroupFile("class1");
            WithForm(f =>
            {
                ComboBox files = Ui.Field<ComboBox>(f, "CB_GROUP");
                using (Dialogs d = new Dialogs(x => DialogResult.Yes))
                {
                    Call(f, "BTN_GROUPFILE_DEL_Click");
                    Assert.Equal(new[] { "삭제할 수 없는 그룹파일입니다 !" }, d.SEEN);
                }

                files.SelectedItem = "class1";
                Call(f, "CB_GROUP_SelectionChangeCommitted");
                using (new Dialogs(x => DialogResult.Yes))
                    Call(f, "Menu_groupfile_del_Click");
                Assert.False(File.Exists(SetupForm.GroupFilePath("class1")));
                Assert.Equal(new[] { "컴퓨터" }, files.Items.Cast<string>());
                Assert.Equal("컴퓨터", MainForm.CLL.GROUP.FILENAME);
            });
        }

        [Fact]
        public void TheDialogsRefuseAnEmptyNameAReservedNameAndADuplicate()
        {
            WithForm(f =>
            {
                using (Dialogs d = Answer<ServerEditForm>("BTN_REG", "CPCNAME", " :* "))
                {
                    Call(f, "Menu_server_add_Click");
                    Assert.Contains("컴퓨터 이름을 입력하십시오 !", d.SEEN);
                }
                Assert.Empty(MainForm.CLL.SVRITEMS);

                using (Dialogs d = Answer<GroupFileRegForm>("BTN_REG", "CGRPNAME", "기타"))
                {
                    Call(f, "BTN_GROUPFILE_ADD_Click");
                    Assert.Contains("사용할 수 없는 이름입니다 !", d.SEEN);
                }
                Assert.Single(Ui.Field<ComboBox>(f, "CB_GROUP").Items);

                GroupList.CreateGroupFile("class1");
                using (Dialogs d = Answer<GroupFileRegForm>("BTN_REG", "CGRPNAME", "CLASS1"))
                {
                    Call(f, "Menu_groupfile_add_Click");
                    Assert.Contains("이미 등록된 이름입니다. !", d.SEEN);
                }
            });
        }

        [Fact]
        public void PowerOnSendsAMagicPacketToEachSelectedComputerAtTheConfiguredAddress()
        {
            WithForm(f =>
            {
                using (Answer<SetupForm>("BTN_SAVE", "CWOLADDR", "127.0.0.1", "CFTPPORT", "2121"))
                    Call(f, "Menu_config_Click");
                Assert.Equal("127.0.0.1", SetupForm.WOLADDR);

                MainForm.CLL.AddServer("room1", TGSocket.ToMAC("00-1A-2B-3C-4D-5E"), "").Wait();
                MainForm.CLL.AddServer("room2", TGSocket.ToMAC("00-1A-2B-3C-4D-5F"), "").Wait();
                MainForm.CLL.AddServer("room3", TGSocket.ToMAC("00-1A-2B-3C-4D-60"), "").Wait();
                f.ServerUpdateListView(true);
                Select(Ui.Field<ListView>(f, "LV_SVR"), "room1", "room3");

                using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9)))
                {
                    udp.Client.ReceiveTimeout = 5000;
                    Call(f, "BTN_ON_Click");
                    IPEndPoint from = null;
                    byte[] first = udp.Receive(ref from);
                    byte[] second = udp.Receive(ref from);
                    Assert.Equal(Magic(0x5E), first);
                    Assert.Equal(Magic(0x60), second);
                }
            });
        }

        private static byte[] Magic(byte last)
        {
            byte[] mac = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, last };
            return Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(mac, 16).SelectMany(m => m)).ToArray();
        }

        [Fact]
        public void NamesAndMacsAreNormalisedAndReservedOrDuplicateNamesRefused()
        {
            Assert.Equal("pc-01.a", ClientInfo.SetValidName(" pc-0\t1 \\/:*?\"<>|.a"));

            Assert.Equal(0x001A2B3C4D5EUL, TGSocket.ToMAC("00-1A-2B-3C-4D-5E"));
            Assert.Equal("00-1A-2B-3C-4D-5E", TGSocket.ToMAC(TGSocket.ToMAC("00:1a:2b:3c:4d:5e")));
            Assert.Equal("FF-FF-FF-FF-FF-FF", TGSocket.ToMAC(TGSocket.ToMAC("FFFFFFFFFFFF")));
            Assert.Equal(0UL, TGSocket.ToMAC("00-1A-2B-3C-4D"));
            Assert.Equal(0UL, TGSocket.ToMAC("00-1A-2B-3C-4D-5G"));

            foreach (string name in new[] { "", "컴퓨터", "전체", "기타", "서버" })
            {
                Assert.False(GroupList.ValidGropuFileName(name), name);
                Assert.False(GroupList.ValidGroupName(name), name);
            }

            ClientList cl = new ClientList();
            Assert.True(cl.AddServer("room1", 1, "").Result);
            Assert.False(cl.AddServer("room1", 2, "").Result);
            Assert.False(cl.AddServer("", 3, "").Result);
            Assert.Equal(1UL, cl.SVRITEMS.Single().MAC);
        }
    }
}
