using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void Menu_server_run_Click(object sender, EventArgs e)
        {
        }

        private void Menu_server_stop_Click(object sender, EventArgs e)
        {
        }

        private void button5_Click(object sender, EventArgs e)
        {
        }

        private void CBO_BDLIST_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CBO_BDLIST_Click(object sender, EventArgs e)
        {
        }

        private void Menu_appexit_Click(object sender, EventArgs e)
        {
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void BTN_OFF_Click(object sender, EventArgs e)
        {
        }

        private void Menu_power_off_Click(object sender, EventArgs e)
        {
        }

        private void BTN_RES_Click(object sender, EventArgs e)
        {
        }

        private void Menu_client_logoff_Click(object sender, EventArgs e)
        {
        }

        private void BTN_SCR_UNLOCK_Click(object sender, EventArgs e)
        {
        }

        private void Menu_scr_enable_Click(object sender, EventArgs e)
        {
        }

        private void Menu_scr_disable_Click(object sender, EventArgs e)
        {
        }

        private void BTN_INET_LOCK_Click(object sender, EventArgs e)
        {
        }

        private void BTN_INET_UNLOCK_Click(object sender, EventArgs e)
        {
        }

        private void PIC_MENU_INTERNET_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void Menu_disk_enable_Click(object sender, EventArgs e)
        {
        }

        private void Menu_disk_disable_Click(object sender, EventArgs e)
        {
        }

        private void menu_wininetlist_enable_Click(object sender, EventArgs e)
        {
        }

        private void menu_andinetlist_enable_Click(object sender, EventArgs e)
        {
        }

        private void BTN_URL_SEND_Click(object sender, EventArgs e)
        {
        }

        private void TXT_INET_URL_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void label9_Click_1(object sender, EventArgs e)
        {
        }

        private void BTN_TSCR_SEND_Click(object sender, EventArgs e)
        {
        }

        private void BTN_TSCR_STOP_Click(object sender, EventArgs e)
        {
        }

        private void PIC_TSCR_STATE_Click(object sender, EventArgs e)
        {
        }

        private void Menu_rc_control_Click(object sender, EventArgs e)
        {
        }

        private void LV_CLIENT_B_DoubleClick(object sender, EventArgs e)
        {
        }

        private void LV_CLIENT_B_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void LV_CLIENT_B_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void LV_CLIENT_B_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void TMR_STATE_Tick(object sender, EventArgs e)
        {
        }

        private void TMR_BLINK_Tick(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox1_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox2_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox3_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox4_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox5_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox6_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox9_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox10_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox11_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox13_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox14_Click(object sender, EventArgs e)
        {
        }

        public enum AcionCmds
        {
            MouseWheelClient,
        }

        private bool BUSY = false;
        private bool clipboardFirstRun = true;
        private readonly System.Threading.SemaphoreSlim resumeSemaphore = new System.Threading.SemaphoreSlim(1, 1);
        private readonly System.Collections.Generic.List<object> myBroadcastdataList = new System.Collections.Generic.List<object>();
        private readonly System.Collections.Generic.Dictionary<string, int> _imageCacheAttempts = new System.Collections.Generic.Dictionary<string, int>();
        private readonly System.Collections.Generic.HashSet<string> SentIosTokens = new System.Collections.Generic.HashSet<string>();

        private System.Threading.Tasks.Task actionProcess(AcionCmds cmd, object arg)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private System.Threading.Tasks.Task StopAll(bool wait)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private System.Threading.Tasks.Task<bool> IsSsidListLocked()
        {
            return System.Threading.Tasks.Task.FromResult(true);
        }

        private static class NetSecondaryIpManager
        {
            public static void RecoverFromAddedByLanrotoAll(Action<string> log) { }
            public static void EnsureOtherRecordedSubnetsForCurrentSsidAsync(Action<string> log) { }
        }
    }
}
