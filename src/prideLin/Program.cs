/*
 * The program's start: reads the exe's settings, then creates the main window and runs it.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace prideLin
{
    public static class Program
    {
        public static string programName = "수업관리";
        public static string programVersion = "1.0";
        /// <summary>
        /// 2 gives the OEM icon (linkable); any other value the program's own icon.
        /// </summary>
        public static int programNameSelect = 1;
        /// <summary>
        /// Install folder where the offline licence file may also lie.
        /// </summary>
        public static string programPathTeacherFIX = @"C:\Program Files (x86)\CloudPlatForm";

        [STAThread]
        static void Main(string[] args)
        {
            // 프로그램 설정 (Admin.exe.config 의 appSettings)
            LicenseService.FtpServer = ConfigurationManager.AppSettings["LicenseFtpServer"] ?? LicenseService.FtpServer;
            Share.mainWeb = ConfigurationManager.AppSettings["mainWeb"] ?? Share.mainWeb;
            Admin.MainForm.CONTENTSTORE = ConfigurationManager.AppSettings["ContentStore"] ?? Admin.MainForm.CONTENTSTORE;
            // 콘텐츠 파일을 열어 시작한 경우 그 경로
            if (args.Length > 0)
                Share.file_args = args[0];

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Admin.MainForm());
        }
    }
}
