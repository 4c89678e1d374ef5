using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void MainForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The window's start-up, run by MainForm_Load once the licence check has passed.
        /// </summary>
        private async System.Threading.Tasks.Task StartMain()
        {
            ClientListStart();
            Microsoft.Win32.SystemEvents.PowerModeChanged += OnPowerModeChanged;
        }
    }
}
namespace prideLin
{
    public static class Share
    {
        public static string file_args = "";
        public static string lanrotoVersion = "";
        public static string serialCPU = "0";
        public static string serialMB = "0";
        public static string ext = ".clf";
        public static string extType = "clf";
        public static string fileTypeDesc = "";
        public static string mainWeb = "";
        public static string FSN = "";
        public static void versionRegistryValue() { }
        public static void DecryptFile(string path) { }
        public static void FolderSn(string path) { }
    }
    public static class Scr_LoopControl { }
    public static class InternetCheck { }
    public class LanrotoUnzip { public static void UnZip(string path) { } }
}
