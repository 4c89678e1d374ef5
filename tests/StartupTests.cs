using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Threading;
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
        public void StartMainPreparesFoldersFileTypeReinstallAndOpensTheContentFile()
        {
            string content = Path.Combine(DATA, "수학.clf");
            MakeContent(content);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\clfplatform"))
            {
                key.SetValue("clfpublickey", "reinstall");
                key.SetValue("clfversion", "1");
            }
            Share.file_args = content;
            Keep keep = new Keep();
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    SynchronizationContext ui = SynchronizationContext.Current;
                    SynchronizationContext.SetSynchronizationContext(keep);
                    try { Ui.Call(f, "StartMain"); }
                    finally { SynchronizationContext.SetSynchronizationContext(ui); }
                }
            });

            Assert.True(Directory.Exists(Path.Combine(DATA, "CloudPlatForm")));
            using (RegistryKey classes = Registry.CurrentUser.OpenSubKey(@"Software\Classes"))
            {
                Assert.Equal("clf", classes.OpenSubKey(".clf").GetValue(null));
                Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", classes.OpenSubKey(@"clf\shell\open\command").GetValue(null));
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform"))
                Assert.Equal("", key.GetValue("clfpublickey"));
            // Lanroto_exe took the content file to the content store, which Mono can't map here
            Assert.IsAssignableFrom<IOException>(keep.RAISED);
            Assert.Contains("제작 콘텐츠 저장소", keep.RAISED.Message);
            Assert.Contains("수학.clf", keep.RAISED.Message);
        }

        [Fact]
        public void ContentFileUnzipsIntoItsFolderAndTakesTheNextSerial()
        {
            string store = Path.Combine(DATA, "store");
            Directory.CreateDirectory(Path.Combine(store, "0003-국어"));
            Directory.CreateDirectory(Path.Combine(store, "0010-과학"));
            Directory.CreateDirectory(Path.Combine(store, "음악"));
            string content = Path.Combine(store, "수학.clf");
            MakeContent(content);

            Share.DecryptFile(content);
            LanrotoUnzip.UnZip(content);
            Share.FolderSn(store);

            Assert.Equal("0", File.ReadAllText(Path.Combine(store, "수학", "sfile")));
            Assert.True(File.Exists(Path.Combine(store, "수학", "cloudplatform.xml")));
            Assert.Equal("0011", Share.FSN);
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
        /// Keeps what an async void method throws (Mono's WinForms context drops it).
        /// </summary>
        private sealed class Keep : SynchronizationContext
        {
            public Exception RAISED;

            public override void Post(SendOrPostCallback d, object state)
            {
                try { d(state); }
                catch (Exception ex) { RAISED = ex; }
            }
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
