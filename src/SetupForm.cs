/*
 * The program's settings: where its data lies (group files, the server list, the screen images)
 * and the values the jobs read, kept in HKCU\Software\clfplatform.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Admin
{
    public partial class SetupForm : Form
    {
        private const string REGKEY = @"Software\clfplatform";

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
