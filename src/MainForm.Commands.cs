/*
 * Class control: the manager's start and stop, and the commands to the class's PCs. Every command
 * goes through actionProcess to the classroom server (MainForm.SVR), which sends it to the PCs
 * selected in LV_CLIENT_B, else to every connected PC the window shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Admin.NewUI;
using WinFormsApp17;

namespace Admin
{
    public partial class MainForm : Form
    {
        public enum AcionCmds
        {
            MouseWheelClient,
            PowerOff,
            Restart,
            Logoff,
            ScreenLock,
            ScreenUnlock,
            InternetLock,
            InternetUnlock,
            DiskProtect,
            DiskUnprotect,
            WinBlockList,
            AndroidBlockList,
            OpenUrl,
            TeacherScreenStart,
            TeacherScreenStop,
            RemoteControl,
        }

        private const string WINBLOCKLIST = "WinBlockList";
        private const string ANDBLOCKLIST = "AndroidBlockList";

        // BUSY: the manager waits for the PCs. The rest are cleared when the computer sleeps.
        private bool BUSY = false;
        private bool clipboardFirstRun = true;
        private readonly System.Threading.SemaphoreSlim resumeSemaphore = new System.Threading.SemaphoreSlim(1, 1);
        private readonly List<object> myBroadcastdataList = new List<object>();
        private readonly Dictionary<string, int> _imageCacheAttempts = new Dictionary<string, int>();
        private readonly HashSet<string> SentIosTokens = new HashSet<string>();

        /// <summary>
        /// The classroom (registered computer) the manager runs for.
        /// </summary>
        private string BDNAME = "";

        /// <summary>
        /// The screen sent as the teacher's screen; null while none is sent.
        /// </summary>
        private ScreenSelectionResult TSCR = null;

        /// <summary>
        /// The PCs a command goes to: those selected in LV_CLIENT_B, else every visible connected PC.
        /// </summary>
        private List<ClientInfo> ActionTargets()
        {
            List<ClientInfo> list = ClientSelectedItems();
            return list.Count > 0 ? list : CLL.ITEMS.Where(ci => ci.VISIBLE == true).ToList();
        }

        private Task actionProcess(AcionCmds cmd, object arg)
        {
            SVR.Send(ActionTargets(), cmd.ToString(), arg?.ToString() ?? "");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stops the teacher screen and the classroom server: the PCs disconnect. wait: returns once
        /// the server has stopped.
        /// </summary>
        private async Task StopAll(bool wait)
        {
            TSCR = null;
            TMR_BLINK.Stop();
            PIC_TSCR_STATE.BackColor = Color.Transparent;
            Task stop = SVR.Stop();
            BUSY = false;
            if (wait == true)
                await stop;
        }

        /// <summary>
        /// This program keeps no Wi-Fi (SSID) list, so none is locked.
        /// </summary>
        private Task<bool> IsSsidListLocked()
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// The secondary IP addresses added to the network adapters for the classroom's subnets. This
        /// program adds none: after a resume there is nothing to remove or restore.
        /// </summary>
        private static class NetSecondaryIpManager
        {
            public static void RecoverFromAddedByLanrotoAll(Action<string> log)
            {
            }

            public static void EnsureOtherRecordedSubnetsForCurrentSsidAsync(Action<string> log)
            {
            }
        }

        #region 매니저
        private async void Menu_server_run_Click(object sender, EventArgs e)
        {
            await Server_run_Resume();
            StartFtpServers();
            TMR_STATE.Start();
        }

        private async void Menu_server_stop_Click(object sender, EventArgs e)
        {
            await Server_stop_Suspend();
            await StopFtpServers();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            Menu_server_stop_Click(sender, e);
        }

        /// <summary>
        /// Another classroom: the manager stops, then runs for it.
        /// </summary>
        private async void CBO_BDLIST_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CBO_BDLIST.SelectedIndex < 0 || CBO_BDLIST.Text == BDNAME)
                return;

            BDNAME = CBO_BDLIST.Text;
            await StopAll(true);
            await Server_run_Resume();
        }

        /// <summary>
        /// The classroom list: the registered computers.
        /// </summary>
        private void CBO_BDLIST_Click(object sender, EventArgs e)
        {
            string[] names = CLL.SVRITEMS.Select(ci => ci.MACHINE).ToArray();
            if (names.SequenceEqual(CBO_BDLIST.Items.Cast<object>().Select(o => o.ToString())) == true)
                return;

            CBO_BDLIST.Items.Clear();
            CBO_BDLIST.Items.AddRange(names);
            CBO_BDLIST.SelectedIndex = Array.IndexOf(names, BDNAME);
        }

        private void Menu_appexit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SystemEvents.PowerModeChanged -= OnPowerModeChanged;
            // 창이 닫히기 전에 위치를 읽어 둔다
            Task saved = SaveWindowScreenToRegistry(this);
            await StopAll(true);
            await StopFtpServers();
            await saved;
        }

        private void TMR_STATE_Tick(object sender, EventArgs e)
        {
            ClientCount.Text = CLL.ITEMS.Count.ToString();
            LBL_STATE_CON.Text = "현재연결된 " + CLL.ITEMS.Count + "대";
        }
        #endregion

        #region 전원, 화면, 수업모드
        private async void BTN_OFF_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.PowerOff, null);
        }

        private void Menu_power_off_Click(object sender, EventArgs e)
        {
            BTN_OFF_Click(sender, e);
        }

        private async void BTN_RES_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.Restart, null);
        }

        private async void Menu_client_logoff_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.Logoff, null);
        }

        private async void BTN_SCR_UNLOCK_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.ScreenUnlock, null);
        }

        private void Menu_scr_enable_Click(object sender, EventArgs e)
        {
            BTN_SCR_UNLOCK_Click(sender, e);
        }

        private async void Menu_scr_disable_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.ScreenLock, null);
        }

        private async void BTN_INET_LOCK_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.InternetLock, null);
        }

        private async void BTN_INET_UNLOCK_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.InternetUnlock, null);
        }

        /// <summary>
        /// The right button opens the block lists' menu (the hidden menu 인터넷차단's two items).
        /// </summary>
        private void PIC_MENU_INTERNET_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            contextMenuStrip1.Items.Clear();
            contextMenuStrip1.Items.Add(menu_wininetlist_enable.Text, null, menu_wininetlist_enable_Click);
            contextMenuStrip1.Items.Add(menu_andinetlist_enable.Text, null, menu_andinetlist_enable_Click);
            contextMenuStrip1.Show((Control)sender, e.Location);
        }

        private async void Menu_disk_enable_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.DiskProtect, null);
        }

        private async void Menu_disk_disable_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.DiskUnprotect, null);
        }

        private async void menu_wininetlist_enable_Click(object sender, EventArgs e)
        {
            await EditBlockList(WINBLOCKLIST, menu_wininetlist_enable.Text, AcionCmds.WinBlockList);
        }

        private async void menu_andinetlist_enable_Click(object sender, EventArgs e)
        {
            await EditBlockList(ANDBLOCKLIST, menu_andinetlist_enable.Text, AcionCmds.AndroidBlockList);
        }

        /// <summary>
        /// Edits the block list kept in HKCU\Software\clfplatform\keyName (values "1".."n"), saves
        /// it and sends it.
        /// </summary>
        private async Task EditBlockList(string keyName, string title, AcionCmds cmd)
        {
            List<string> list = new List<string>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform\" + keyName))
            {
                for (int i = 1; key?.GetValue(i.ToString()) != null; i++)
                    list.Add(key.GetValue(i.ToString()).ToString());
            }

            using (BlockListForm f = new BlockListForm(title, list))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
                list = f.LIST;
            }

            Registry.CurrentUser.DeleteSubKeyTree(@"Software\clfplatform\" + keyName, false);
            AddDefaultRegistryValues(keyName, list.ToArray());
            await actionProcess(cmd, string.Join(",", list));
        }
        #endregion

        #region 인터넷주소열기
        private async void BTN_URL_SEND_Click(object sender, EventArgs e)
        {
            string url = TXT_INET_URL.Text.Trim();
            if (url.Length == 0)
            {
                MBox("인터넷 주소(URL)를 입력하십시오 !");
                return;
            }

            string browser = CBO_URL_SEL.Text.Length > 0 ? CBO_URL_SEL.Text : CBO_URL_SEL.Items[0].ToString();
            await actionProcess(AcionCmds.OpenUrl, browser + " " + url);
        }

        private void TXT_INET_URL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            e.SuppressKeyPress = true;
            BTN_URL_SEND_Click(sender, e);
        }

        private void label9_Click_1(object sender, EventArgs e)
        {
            TBL_IT_Panel.Visible = false;
        }
        #endregion

        #region 교사화면전송
        private async void BTN_TSCR_SEND_Click(object sender, EventArgs e)
        {
            ScreenSelectionResult screen = await ScreenSelectionService.SelectTeacherMirrorScreenAsync(this);
            if (screen == null)
                return;

            TSCR = screen;
            await actionProcess(AcionCmds.TeacherScreenStart, screen.DeviceName);
            TMR_BLINK.Start();
        }

        /// <summary>
        /// The teacher's screen stops on every connected PC, whichever are selected.
        /// </summary>
        private void BTN_TSCR_STOP_Click(object sender, EventArgs e)
        {
            SVR.Send(CLL.ITEMS, AcionCmds.TeacherScreenStop.ToString());
            TSCR = null;
            TMR_BLINK.Stop();
            PIC_TSCR_STATE.BackColor = Color.Transparent;
        }

        private void PIC_TSCR_STATE_Click(object sender, EventArgs e)
        {
            NotificationForm.ShowNotificationFormAtMousePosition(TSCR != null ? "교사화면 전송 중: " + TSCR.DisplayLabel : "교사화면을 전송하고 있지 않습니다.");
        }

        /// <summary>
        /// While the teacher's screen is sent, its state blinks.
        /// </summary>
        private void TMR_BLINK_Tick(object sender, EventArgs e)
        {
            PIC_TSCR_STATE.BackColor = PIC_TSCR_STATE.BackColor == Color.Red ? Color.Transparent : Color.Red;
        }
        #endregion

        #region 원격제어, 사용자 목록
        private async void Menu_rc_control_Click(object sender, EventArgs e)
        {
            await actionProcess(AcionCmds.RemoteControl, null);
        }

        private void LV_CLIENT_B_DoubleClick(object sender, EventArgs e)
        {
            if (LV_CLIENT_B.SelectedItems.Count > 0)
                Menu_rc_control_Click(sender, e);
        }

        /// <summary>
        /// The right button on a PC opens the menu of the commands to the selected PCs.
        /// </summary>
        private void LV_CLIENT_B_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || LV_CLIENT_B.GetItemAt(e.X, e.Y) == null)
                return;

            contextMenuStrip1.Items.Clear();
            contextMenuStrip1.Items.Add(menu_rc_control.Text, null, Menu_rc_control_Click);
            contextMenuStrip1.Items.Add(menu_scr_disable.Text, null, Menu_scr_disable_Click);
            contextMenuStrip1.Items.Add(menu_scr_enable.Text, null, Menu_scr_enable_Click);
            contextMenuStrip1.Items.Add("인터넷 차단", null, BTN_INET_LOCK_Click);
            contextMenuStrip1.Items.Add("인터넷 허용", null, BTN_INET_UNLOCK_Click);
            contextMenuStrip1.Items.Add(menu_client_logoff.Text, null, Menu_client_logoff_Click);
            contextMenuStrip1.Items.Add(menu_client_group.Text, null, Menu_client_group_Click);
            contextMenuStrip1.Items.Add(menu_client_add.Text, null, Menu_client_add_Click);
            contextMenuStrip1.Items.Add(menu_client_del.Text, null, Menu_client_del_Click);
            contextMenuStrip1.Items.Add(menu_chat_ex.Text, null, Menu_chat_ex_Click);
            contextMenuStrip1.Items.Add(menu_inet_enable.Text, null, Menu_disk_enable_Click);
            contextMenuStrip1.Items.Add(menu_inet_disable.Text, null, Menu_disk_disable_Click);
            contextMenuStrip1.Items.Add(menu_file_clearclisnddir.Text, null, Menu_file_clearclisnddir_Click);
            contextMenuStrip1.Items.Add("다시 시작", null, BTN_RES_Click);
            contextMenuStrip1.Items.Add(menu_power_off.Text, null, Menu_power_off_Click);
            contextMenuStrip1.Show(LV_CLIENT_B, e.Location);
        }

        private void LV_CLIENT_B_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A press beside the PCs clears the selection (the commands then go to every PC shown); the
        /// right button on an unselected PC selects only it.
        /// </summary>
        private void LV_CLIENT_B_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem item = LV_CLIENT_B.GetItemAt(e.X, e.Y);
            if (item == null)
            {
                LV_CLIENT_B.SelectedItems.Clear();
            }
            else if (e.Button == MouseButtons.Right && item.Selected == false)
            {
                LV_CLIENT_B.SelectedItems.Clear();
                item.Selected = true;
            }
        }
        #endregion

        #region 단말기 제어 (Quick 메뉴의 버튼과 같은 명령)
        private void doubleBufferPictureBox1_Click(object sender, EventArgs e)
        {
            Menu_scr_disable_Click(sender, e);
        }

        private void doubleBufferPictureBox2_Click(object sender, EventArgs e)
        {
            BTN_SCR_UNLOCK_Click(sender, e);
        }

        private void doubleBufferPictureBox3_Click(object sender, EventArgs e)
        {
            BTN_INET_LOCK_Click(sender, e);
        }

        private void doubleBufferPictureBox4_Click(object sender, EventArgs e)
        {
            BTN_INET_UNLOCK_Click(sender, e);
        }

        private void doubleBufferPictureBox5_Click(object sender, EventArgs e)
        {
            BTN_FILE_SEND_Click(sender, e);
        }

        private void doubleBufferPictureBox6_Click(object sender, EventArgs e)
        {
            BTN_FILE_RECEIVE_Click(sender, e);
        }

        private void doubleBufferPictureBox11_Click(object sender, EventArgs e)
        {
            BTN_ON_Click(sender, e);
        }

        private void doubleBufferPictureBox13_Click(object sender, EventArgs e)
        {
            BTN_OFF_Click(sender, e);
        }

        private void doubleBufferPictureBox14_Click(object sender, EventArgs e)
        {
            BTN_RES_Click(sender, e);
        }

        private void doubleBufferPictureBox9_Click(object sender, EventArgs e)
        {
            BTN_TSCR_SEND_Click(sender, e);
        }

        private void doubleBufferPictureBox10_Click(object sender, EventArgs e)
        {
            BTN_TSCR_STOP_Click(sender, e);
        }
        #endregion
    }
}
