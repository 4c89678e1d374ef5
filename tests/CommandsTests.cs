using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Admin.Tests
{
    public class CommandsTests : TestEnv
    {
        /// <summary>
        /// The window with the manager started through its menu and, with select, pc01 and pc02
        /// selected.
        /// </summary>
        private MainForm Started(bool select = true)
        {
            MainForm f = new MainForm();
            Ui.Open(f);
            Ui.Call(f, "Menu_server_run_Click", null, EventArgs.Empty);
            ListView lv = Ui.Field<ListView>(f, "LV_CLIENT_B");
            Assert.True(Ui.Until(() => lv.Items.Count == 3));
            if (select == true)
            {
                lv.Items[0].Selected = true;
                lv.Items[1].Selected = true;
            }
            Take();
            return f;
        }

        /// <summary>
        /// The commands the stand-in sent since the last call.
        /// </summary>
        private string[] Take()
        {
            Ui.Pump(50);
            string[] lines = File.Exists(LOG) ? File.ReadAllLines(LOG) : new string[0];
            File.Delete(LOG);
            return lines;
        }

        /// <summary>
        /// Calls the handler, or clicks the button of that name as the designer wired it.
        /// </summary>
        private static void Call(MainForm f, string handler)
        {
            MethodInfo mi = typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            if (mi == null)
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ui.Field<Button>(f, handler), new object[] { EventArgs.Empty });
                return;
            }
            object args = mi.GetParameters()[1].ParameterType == typeof(MouseEventArgs) ? new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120) : EventArgs.Empty;
            Ui.Call(f, handler, null, args);
        }

        [Theory]
        [InlineData("BTN_OFF_Click", "PowerOff", "")]
        [InlineData("Menu_power_off_Click", "PowerOff", "")]
        [InlineData("BTN_RES_Click", "Restart", "")]
        [InlineData("Menu_client_logoff_Click", "Logoff", "")]
        [InlineData("BTN_SCR_UNLOCK_Click", "ScreenUnlock", "")]
        [InlineData("Menu_scr_enable_Click", "ScreenUnlock", "")]
        [InlineData("Menu_scr_disable_Click", "ScreenLock", "")]
        [InlineData("BTN_SCR_LOCK", "ScreenLock", "")]
        [InlineData("BTN_INET_LOCK_Click", "InternetLock", "")]
        [InlineData("BTN_INET_UNLOCK_Click", "InternetUnlock", "")]
        [InlineData("Menu_disk_enable_Click", "DiskProtect", "")]
        [InlineData("Menu_disk_disable_Click", "DiskUnprotect", "")]
        [InlineData("Menu_rc_control_Click", "RemoteControl", "")]
        [InlineData("LV_CLIENT_B_DoubleClick", "RemoteControl", "")]
        [InlineData("Form_MouseWheel", "MouseWheelClient", "")]
        [InlineData("BTN_TSCR_SEND_Click", "TeacherScreenStart", "SCREEN")]
        [InlineData("doubleBufferPictureBox1_Click", "ScreenLock", "")]
        [InlineData("doubleBufferPictureBox2_Click", "ScreenUnlock", "")]
        [InlineData("doubleBufferPictureBox3_Click", "InternetLock", "")]
        [InlineData("doubleBufferPictureBox4_Click", "InternetUnlock", "")]
        [InlineData("doubleBufferPictureBox13_Click", "PowerOff", "")]
        [InlineData("doubleBufferPictureBox14_Click", "Restart", "")]
        [InlineData("doubleBufferPictureBox9_Click", "TeacherScreenStart", "SCREEN")]
        public void EachCommandReachesTheTwoSelectedPcs(string handler, string cmd, string arg)
        {
            if (arg == "SCREEN")
                arg = Screen.AllScreens[0].DeviceName;
            Ui.Run(() =>
            {
                using (MainForm f = Started())
                {
                    Call(f, handler);
                    Assert.Equal(new[] { "pc01\t" + cmd + "\t" + arg, "pc02\t" + cmd + "\t" + arg }, Take());
                    f.Close();
                }
            });
        }

        [Fact]
        public void WithNoneSelectedCommandsGoToThePcsShown()
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started(false))
                {
                    MainForm.CLL.ITEMS[2].VISIBLE = false;
                    Ui.Call(f, "ClientUpdateListView_B", true);
                    Call(f, "BTN_OFF_Click");
                    Assert.Equal(new[] { "pc01\tPowerOff\t", "pc02\tPowerOff\t" }, Take());

                    // a press beside the PCs clears the selection
                    ListView lv = Ui.Field<ListView>(f, "LV_CLIENT_B");
                    lv.Items[0].Selected = true;
                    Assert.Null(lv.GetItemAt(lv.ClientSize.Width - 1, lv.ClientSize.Height - 1));
                    Ui.Call(f, "LV_CLIENT_B_MouseDown", lv, new MouseEventArgs(MouseButtons.Left, 1, lv.ClientSize.Width - 1, lv.ClientSize.Height - 1, 0));
                    Call(f, "BTN_RES_Click");
                    Assert.Equal(new[] { "pc01\tRestart\t", "pc02\tRestart\t" }, Take());
                    f.Close();
                }
            });
        }

        [Fact]
        public void RightButtonOnAPcSelectsItAndItsMenuCommandsIt()
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started())
                {
                    ListView lv = Ui.Field<ListView>(f, "LV_CLIENT_B");
                    System.Drawing.Rectangle r = lv.Items[2].Bounds;
                    MouseEventArgs e = new MouseEventArgs(MouseButtons.Right, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                    Ui.Call(f, "LV_CLIENT_B_MouseDown", lv, e);
                    Ui.Call(f, "LV_CLIENT_B_MouseUp", lv, e);
                    ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(f, "contextMenuStrip1");
                    Assert.True(menu.Visible);
                    menu.Items.Cast<ToolStripItem>().First(i => i.Text == "전원 끄기(&F)").PerformClick();
                    Assert.Equal(new[] { "pc03\tPowerOff\t" }, Take());
                    menu.Close();

                    // the hidden menus' commands to the selected PCs
                    Ui.Call(f, "LV_CLIENT_B_MouseUp", lv, e);
                    string[] texts = menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    foreach (string name in new[] { "menu_client_group", "menu_client_add", "menu_client_del", "menu_chat_ex", "menu_inet_enable", "menu_inet_disable", "menu_file_clearclisnddir" })
                        Assert.Contains(Ui.Field<ToolStripMenuItem>(f, name).Text, texts);
                    menu.Items.Cast<ToolStripItem>().First(i => i.Text == "디스크 보호(&E)").PerformClick();
                    Assert.Equal(new[] { "pc03\tDiskProtect\t" }, Take());
                    Ui.Call(f, "LV_CLIENT_B_MouseUp", lv, e);
                    menu.Items.Cast<ToolStripItem>().First(i => i.Text == "사용자 등록(&R)").PerformClick();
                    Assert.True(Ui.Until(() => MainForm.CLL.SVRITEMS.Any(ci => ci.MACHINE == "pc03")));
                    Ui.Call(f, "LV_CLIENT_B_MouseUp", lv, e);
                    menu.Items.Cast<ToolStripItem>().First(i => i.Text == "임시 전송(&T)").PerformClick();
                    Assert.Equal("pc03", Ui.Field<Control>(f, "ED_MSGUSERTMP").Text);
                    menu.Close();
                    f.Close();
                }
            });
        }

        [Fact]
        public void ManagerStopsAndStartsAgain()
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started())
                {
                    ListView lv = Ui.Field<ListView>(f, "LV_CLIENT_B");
                    Ui.Call(f, "TMR_STATE_Tick", null, EventArgs.Empty);
                    Assert.Equal("현재연결된 3대", Ui.Field<Label>(f, "LBL_STATE_CON").Text);

                    Ui.Call(f, "Menu_server_stop_Click", null, EventArgs.Empty);
                    Assert.False(MainForm.SVR.RUNNING);
                    Assert.Empty(lv.Items);
                    Call(f, "BTN_OFF_Click");
                    Assert.Empty(Take());

                    Ui.Call(f, "Menu_server_run_Click", null, EventArgs.Empty);
                    Assert.True(Ui.Until(() => lv.Items.Count == 3));
                    Assert.True(Ui.Field<Timer>(f, "TMR_STATE").Enabled);
                    Ui.Call(f, "button5_Click", null, EventArgs.Empty);
                    Assert.False(MainForm.SVR.RUNNING);
                    f.Close();
                }
            });
        }

        [Fact]
        public void AnotherClassroomStopsThenRunsTheManager()
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started())
                {
                    MainForm.CLL.AddServer("1반", 1, "").Wait();
                    MainForm.CLL.AddServer("2반", 2, "").Wait();
                    int gone = 0;
                    MainForm.SVR.ClientDisconnected += ci => gone++;
                    ComboBox cbo = Ui.Field<ComboBox>(f, "CBO_BDLIST");
                    Ui.Call(f, "CBO_BDLIST_Click", cbo, EventArgs.Empty);
                    Assert.Equal(new[] { "1반", "2반" }, cbo.Items.Cast<string>());

                    cbo.SelectedIndex = 1;
                    ListView lv = Ui.Field<ListView>(f, "LV_CLIENT_B");
                    Assert.True(Ui.Until(() => lv.Items.Count == 3));
                    Assert.Equal(3, gone);
                    Assert.True(MainForm.SVR.RUNNING);

                    // the list read again keeps the classroom and does not restart
                    Ui.Call(f, "CBO_BDLIST_Click", cbo, EventArgs.Empty);
                    Assert.Equal("2반", cbo.Text);
                    Assert.Equal(3, gone);
                    f.Close();
                }
            });
        }

        [Fact]
        public void UrlOpensInTheChosenBrowserAndAnEmptyOneIsRefused()
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started())
                using (Dialogs d = new Dialogs())
                {
                    Ui.Field<ComboBox>(f, "CBO_URL_SEL").SelectedIndex = 1;
                    TextBox url = Ui.Field<TextBox>(f, "TXT_INET_URL");
                    url.Text = " https://example.org/class ";
                    Ui.Call(f, "TXT_INET_URL_KeyDown", url, new KeyEventArgs(Keys.Enter));
                    Assert.Equal(new[] { "pc01\tOpenUrl\t크롬 https://example.org/class", "pc02\tOpenUrl\t크롬 https://example.org/class" }, Take());

                    url.Text = " ";
                    Ui.Call(f, "BTN_URL_SEND_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "인터넷 주소(URL)를 입력하십시오 !" }, d.SEEN);
                    Assert.Empty(Take());
                    f.Close();
                }
            });
        }

        [Theory]
        [InlineData("menu_wininetlist_enable", "WinBlockList")]
        [InlineData("menu_andinetlist_enable", "AndroidBlockList")]
        public void BlockListIsEditedKeptAndSent(string menuItem, string keyName)
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started())
                {
                    ToolStripMenuItem item = Ui.Field<ToolStripMenuItem>(f, menuItem);
                    Ui.Call(f, "PIC_MENU_INTERNET_MouseUp", Ui.Field<Control>(f, "PIC_MY_MENU5"), new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                    ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(f, "contextMenuStrip1");
                    Assert.True(menu.Visible);
                    Assert.Equal(new[] { "윈도우용 차단리스트", "안드로이드용 차단리스트" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                    string[] shown = null;
                    string typed = "a.example\r\n\r\nb.example";
                    using (new Dialogs(dlg =>
                    {
                        TextBox list = Ui.Field<TextBox>(dlg, "TXT_LIST");
                        shown = list.Lines;
                        list.Text = typed;
                        Ui.Field<Button>(dlg, "BTN_SEND").PerformClick();
                        return DialogResult.OK;
                    }))
                    {
                        menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item.Text).PerformClick();
                        Assert.Equal(new[] { "pc01\t" + keyName + "\ta.example,b.example", "pc02\t" + keyName + "\ta.example,b.example" }, Take());

                        typed = "c.example";
                        Ui.Call(f, menuItem + "_Click", item, EventArgs.Empty);
                        Assert.Equal(new[] { "a.example", "b.example" }, shown);
                        Assert.Equal(new[] { "pc01\t" + keyName + "\tc.example", "pc02\t" + keyName + "\tc.example" }, Take());
                    }
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform\" + keyName))
                        Assert.Equal(new[] { "1" }, key.GetValueNames());
                    f.Close();
                }
            });
        }

        [Fact]
        public void TeacherScreenBlinksWhileSentAndStopsOnEveryPc()
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started(false))
                {
                    Timer blink = Ui.Field<Timer>(f, "TMR_BLINK");
                    Control state = Ui.Field<Control>(f, "PIC_TSCR_STATE");
                    Ui.Call(f, "BTN_TSCR_SEND_Click", null, EventArgs.Empty);
                    Assert.True(Ui.Until(() => blink.Enabled));
                    Ui.Call(f, "TMR_BLINK_Tick", null, EventArgs.Empty);
                    Assert.Equal(System.Drawing.Color.Red, state.BackColor);
                    Assert.Equal(3, Take().Length);

                    // ■ with two PCs selected stops it on all three that got it
                    ListView lv = Ui.Field<ListView>(f, "LV_CLIENT_B");
                    lv.Items[0].Selected = true;
                    lv.Items[1].Selected = true;
                    Ui.Call(f, "BTN_TSCR_STOP_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "pc01\tTeacherScreenStop\t", "pc02\tTeacherScreenStop\t", "pc03\tTeacherScreenStop\t" }, Take());
                    Assert.False(blink.Enabled);
                    Assert.NotEqual(System.Drawing.Color.Red, state.BackColor);

                    Ui.Call(f, "BTN_TSCR_SEND_Click", null, EventArgs.Empty);
                    Assert.True(Ui.Until(() => blink.Enabled));
                    Ui.Call(f, "Menu_server_stop_Click", null, EventArgs.Empty);
                    Assert.False(blink.Enabled);
                    Assert.NotEqual(System.Drawing.Color.Red, state.BackColor);
                    f.Close();
                }
            });
        }

        [Fact]
        public void SleepStopsTheManagerAndWakingRunsIt()
        {
            Ui.Run(() =>
            {
                using (MainForm f = Started())
                {
                    Ui.Call(f, "OnPowerModeChanged", null, new PowerModeChangedEventArgs(PowerModes.Suspend));
                    Assert.True(Ui.Until(() => MainForm.SVR.RUNNING == false));
                    Ui.Call(f, "OnPowerModeChanged", null, new PowerModeChangedEventArgs(PowerModes.Resume));
                    Assert.True(Ui.Until(() => MainForm.CLL.ITEMS.Count == 3 && Ui.Field<bool>(f, "BUSY") == true));
                    Call(f, "Menu_scr_disable_Click");
                    Assert.Equal(3, Take().Length);
                    f.Close();
                }
            });
        }

        [Fact]
        public void ExitClosesTheWindowStoppingTheManagerAndKeepingItsScreen()
        {
            Ui.Run(() =>
            {
                MainForm f = Started();
                Ui.Call(f, "Menu_appexit_Click", null, EventArgs.Empty);
                Assert.True(f.IsDisposed);
                Assert.False(MainForm.SVR.RUNNING);
                Assert.True(Ui.Until(() => Registry.CurrentUser.OpenSubKey(@"Software\clfplatform")?.GetValue("ProgramScreen") != null));
            });
        }
    }
}
