/*
 * The program's settings: where its data lies (group files, the server list, the screen images)
 * and the values the jobs read, kept in HKCU\Software\clfplatform. The form ("환경 설정") shows
 * and saves those values.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Admin
{
    public partial class SetupForm : Form
    {
        private const string REGKEY = @"Software\clfplatform";

        public SetupForm()
        {
            InitializeComponent();
            MainForm.SetIconBasedOnOEM(this);
        }

        public void MBox(string text)
        {
            MessageBox.Show(this, text, MainForm.MBOXCAPTION);
        }

        private void SetupForm_Load(object sender, EventArgs e)
        {
            Text = MainForm.MBOXCAPTION + " - 환경 설정";
            CWOLADDR.Text = WOLADDR;
            CFTPPORT.Text = FTPPORT.ToString();
            CenterToParent();
        }

        private void BTN_SAVE_Click(object sender, EventArgs e)
        {
            string addr = CWOLADDR.Text.Trim();
            if (IPAddress.TryParse(addr, out IPAddress ip) == false)
            {
                MBox("전원 켜기 주소가 올바르지 않습니다 !");
                CWOLADDR.Focus();
                return;
            }
            if (int.TryParse(CFTPPORT.Text.Trim(), out int port) == false || port <= 0 || port > 65535)
            {
                MBox("파일 서버 포트가 올바르지 않습니다 !");
                CFTPPORT.Focus();
                return;
            }

            WOLADDR = addr;
            FTPPORT = port;
            Close();
        }

        private void BTN_CLOSE_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The address the Wake-on-LAN packets go to.
        /// </summary>
        public static string WOLADDR
        {
            get { return GetSetting("wolAddress", "255.255.255.255"); }
            set { SetSetting("wolAddress", value); }
        }

        /// <summary>
        /// The port of the program's file exchange server.
        /// </summary>
        public static int FTPPORT
        {
            get { return int.TryParse(GetSetting("ftpPort", "2121"), out int port) ? port : 2121; }
            set { SetSetting("ftpPort", value.ToString()); }
        }

        private static string GetSetting(string name, string fallback)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGKEY))
            {
                string value = key?.GetValue(name) as string;
                return string.IsNullOrWhiteSpace(value) ? fallback : value;
            }
        }

        private static void SetSetting(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGKEY))
                key.SetValue(name, value);
        }

        public static string DataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CloudPlatForm");
        }

        public static string GroupFilePath(string name)
        {
            return Path.Combine(DataPath(), "group", name + ".grp");
        }

        public static string ServerListPath()
        {
            return Path.Combine(DataPath(), "serverlist.dat");
        }

        public static string ScrPath()
        {
            return Path.Combine(DataPath(), "scr");
        }

        /// <summary>
        /// Deletes the PCs' screen images kept from the last class.
        /// </summary>
        public static void ClearScrFile()
        {
            if (Directory.Exists(ScrPath()) == false)
                return;

            foreach (string f in Directory.GetFiles(ScrPath()))
            {
                try { File.Delete(f); } catch { }
            }
        }
    }
}
