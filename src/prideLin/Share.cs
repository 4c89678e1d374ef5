/*
 * Values the windows share: the content file the program was started with, the content files'
 * file type, and the licence version and machine serials the content pass files are made from.
 */
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace prideLin
{
    public static partial class Share
    {
        public static string file_args = "";
        public static string lanrotoVersion = "";
        public static string serialCPU = "0";
        public static string serialMB = "0";
        public static string ext = ".clf";
        public static string extType = "clf";
        public static string fileTypeDesc = Program.programName + " 콘텐츠";
        public static string mainWeb = "";
        public static string FSN = "";

        /// <summary>
        /// lanrotoVersion from the clfversion LicenceForm writes, and the CPU id and board serial
        /// ("0" where they can't be read).
        /// </summary>
        public static void versionRegistryValue()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform"))
                lanrotoVersion = key?.GetValue("clfversion")?.ToString() ?? "";
            serialCPU = Wmi("Win32_Processor", "ProcessorId");
            serialMB = Wmi("Win32_BaseBoard", "SerialNumber");
        }

        private static string Wmi(string cls, string prop)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT " + prop + " FROM " + cls))
                {
                    foreach (ManagementObject o in searcher.Get())
                    {
                        string v = o[prop]?.ToString().Trim();
                        if (string.IsNullOrEmpty(v) == false)
                            return v;
                    }
                }
            }
            catch { }
            return "0";
        }

        /// <summary>
        /// FSN = the serial after the highest "NNNN-" prefix of the folders in path ("0001" for none).
        /// </summary>
        public static void FolderSn(string path)
        {
            int last = 0;
            foreach (string dir in Directory.GetDirectories(path))
            {
                Match m = Regex.Match(Path.GetFileName(dir), @"^(\d{4})-");
                if (m.Success == true && int.Parse(m.Groups[1].Value) > last)
                    last = int.Parse(m.Groups[1].Value);
            }
            FSN = (last + 1).ToString("D4");
        }
    }
}
