using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using prideLin;
using Xunit;

namespace Admin.Tests
{
    public class StartupTests : TestEnv
    {
        public override void Dispose()
        {
            Share.file_args = "";
            MainForm.CONTENTSTORE = @"C:\Program Files (x86)\CloudPlatForm\나의 콘텐츠\제작 콘텐츠 저장소";
            base.Dispose();
        }

        [Fact]
        public void StartMainPreparesFoldersFileTypeAndReinstall()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\clfplatform"))
            {
                key.SetValue("clfpublickey", "reinstall");
                key.SetValue("clfversion", "1");
            }
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                    Ui.Call(f, "StartMain");
            });

            Assert.True(Directory.Exists(Path.Combine(DATA, "CloudPlatForm")));
            using (RegistryKey classes = Registry.CurrentUser.OpenSubKey(@"Software\Classes"))
            {
                Assert.Equal("clf", classes.OpenSubKey(".clf").GetValue(null));
                Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", classes.OpenSubKey(@"clf\shell\open\command").GetValue(null));
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform"))
                Assert.Equal("", key.GetValue("clfpublickey"));
        }

        [Fact]
        public void StartWithAContentFileTakesItIntoTheStoreAndEnds()
        {
            string store = Path.Combine(DATA, "store");
            Directory.CreateDirectory(Path.Combine(store, "0010-과학"));
            Directory.CreateDirectory(Path.Combine(store, "0003-국어"));
            Directory.CreateDirectory(Path.Combine(store, "음악"));
            string content = Path.Combine(DATA, "0007-수학.clf");
            MakeContent(content);
            // A copy left in the store by an earlier import is replaced.
            File.WriteAllText(Path.Combine(store, "수학.clf"), "earlier copy");
            ProcessStartInfo psi = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Admin.Tests.exe")}\" \"{content}\" \"{store}\"") { UseShellExecute = false, RedirectStandardError = true };
            using (Process start = Process.Start(psi))
            {
                bool ended = start.WaitForExit(60000);
                if (ended == false)
                    start.Kill();
                Assert.True(ended);
                Assert.True(start.ExitCode == 0, start.StandardError.ReadToEnd());
            }

            // The "0007-" of the file's name is dropped, the folder takes the serial after the store's highest.
            string folder = Path.Combine(store, "0011-수학");
            Assert.True(File.Exists(Path.Combine(folder, "cloudplatform.xml")));
            Assert.False(File.Exists(Path.Combine(folder, "sfile")));
            // No mainboard id here: the serial is "0", whose ASCII 48 gives the digit 8.
            long sum = 0;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes("0011-수학"))
                sum += b;
            Assert.Equal((8 + 20021202181015L) * sum + Environment.NewLine, File.ReadAllText(Path.Combine(folder, "pass")));
        }

        /// <summary>
        /// The test exe's own start (see StartWithAContentFileTakesItIntoTheStoreAndEnds): the program's start
        /// behind the licence check, with a content file and a content store, in a process of its own, since
        /// that job ends the process.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Share.file_args = args[0];
            MainForm.CONTENTSTORE = args[1];
            MainForm f = new MainForm();
            Ui.Open(f);
            Ui.Call(f, "StartMain");
            Application.Run(f);
        }

        [Fact]
        public void ReinstallWritesEachContentFolderItsPassNumberForTheSerial()
        {
            MainForm.CONTENTSTORE = Path.Combine(DATA, "store");
            string folder = Path.Combine(MainForm.CONTENTSTORE, "0001-수학");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "cloudplatform.xml"), "<x/>");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\clfplatform"))
            {
                key.SetValue("clfpublickey", "reinstall");
                key.SetValue("clfversion", "1");
            }
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                    Ui.Call(f, "Chk_reinstall");
            });

            // No CPU id here (no WMI): the serial is "0", whose ASCII 48 gives the digit 8.
            long sum = 0;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes("0001-수학"))
                sum += b;
            Assert.Equal((8 + 20021202181015L) * sum + Environment.NewLine + "1", File.ReadAllText(Path.Combine(folder, "pass")));
        }

        [Fact]
        public void WindowPositionIsSavedOnCloseAndKeptOnAScreenAtStart()
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    f.Bounds = new Rectangle(123, 45, 400, 300);
                    Task saved = MainForm.SaveWindowScreenToRegistry(f);
                    Assert.True(Ui.Until(() => saved.IsCompleted));
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform"))
                    {
                        Assert.Equal("123", key.GetValue("frmLeft"));
                        Assert.Equal("45", key.GetValue("frmTop"));
                        Assert.Equal(Screen.PrimaryScreen.DeviceName, key.GetValue("ProgramScreen"));
                    }

                    Rectangle wa = Screen.PrimaryScreen.WorkingArea;
                    Point p = (Point)Ui.Call(f, "EnsureVisibleOnAnyScreen", new Point(wa.Right + 500, wa.Top - 300), f);
                    Assert.Equal(new Point(wa.Right - f.Width, wa.Top), p);
                }
            });
        }

        /// <summary>
        /// A content file as the authoring tool leaves it (the stand-in's decryption keeps it a zip).
        /// </summary>
        private static void MakeContent(string path)
        {
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("sfile").Open()))
                    w.Write("0");
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("cloudplatform.xml").Open()))
                    w.Write("<content />");
            }
        }
    }
}
