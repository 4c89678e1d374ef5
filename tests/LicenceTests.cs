using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using prideLin;
using WinFormsApp17;
using Xunit;

namespace Admin.Tests
{
    /// <summary>
    /// The licence server stand-in (stubs/licence_ftp.py) on a free port of 127.0.0.1, for one test.
    /// </summary>
    public sealed class LicenceServer : IDisposable
    {
        public readonly string URL;
        private readonly Process proc;
        private readonly List<string> log = new List<string>();

        public LicenceServer()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (File.Exists(Path.Combine(dir, "stubs", "licence_ftp.py")) == false)
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            proc = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "licence_ftp.py")}\" {port}")
            { UseShellExecute = false, RedirectStandardOutput = true });
            proc.OutputDataReceived += (s, e) => { lock (log) log.Add(e.Data); };
            proc.BeginOutputReadLine();
            URL = "ftp://127.0.0.1:" + port;
            Assert.True(Poll(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }, 10000));
        }

        /// <summary>
        /// Checks cond every 200 ms until it holds (true) or the time runs out (false).
        /// </summary>
        public static bool Poll(Func<bool> cond, int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); cond() == false; Thread.Sleep(200))
                if (DateTime.Now > end)
                    return false;
            return true;
        }

        public string Log { get { lock (log) return string.Join("\n", log); } }

        public void Dispose()
        {
            try { proc.Kill(); } catch { }
            proc.Dispose();
        }
    }

    public class LicenceTests : TestEnv
    {
        private readonly string FTPDEFAULT = LicenseService.FtpServer;
        private readonly List<string> NOTICES = new List<string>();

        public override void Dispose()
        {
            LicenseService.FtpServer = FTPDEFAULT;
            LicenseService.Init();
            base.Dispose();
        }

        [Fact]
        public void StartWithoutLicenceShowsNoticeAndLicenceFormAndCancelEndsTheProgram()
        {
            using (LicenceServer ftp = new LicenceServer())
            {
                // the built program, its settings pointing the licence server at the stand-in
                string exe = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
                string run = Path.Combine(DATA, "run");
                Sh("cp", $"-as \"{exe}/.\" \"{run}\"");
                File.Delete(Path.Combine(run, "Admin.exe"));
                File.Copy(Path.Combine(exe, "Admin.exe"), Path.Combine(run, "Admin.exe"));
                File.Delete(Path.Combine(run, "Admin.exe.config"));
                File.WriteAllText(Path.Combine(run, "Admin.exe.config"), Regex.Replace(File.ReadAllText(Path.Combine(exe, "Admin.exe.config")),
                    "key=\"LicenseFtpServer\" value=\"[^\"]*\"", $"key=\"LicenseFtpServer\" value=\"{ftp.URL}\""));

                ProcessStartInfo psi = new ProcessStartInfo("mono", "Admin.exe") { WorkingDirectory = run, UseShellExecute = false };
                psi.EnvironmentVariables["HOME"] = Path.Combine(DATA, "home");
                psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(DATA, "registry");
                using (Process app = Process.Start(psi))
                {
                    try
                    {
                        Assert.True(LicenceServer.Poll(() => Windows().Contains("\"라이선스가 없습니다. 라이선스를 등록해 주세요.\""), 60000));
                        Assert.True(LicenceServer.Poll(() => Window("취소하기") != null, 20000));
                        Assert.True(LicenceServer.Poll(() => Windows().Contains("라이선스가 없습니다") == false, 10000));

                        Sh("xdotool", $"mousemove --window {Window("라이선스 등록")} 200 100");
                        Sh("xdotool", "type --delay 30 12345");
                        Sh("xdotool", $"mousemove --window {Window("등록확인")} 5 5 click 1");
                        Assert.True(LicenceServer.Poll(() => Windows().Contains("\"라이선스 서버에 접근하지 못했습니다."), 20000));
                        Assert.Contains("USER", ftp.Log);

                        Sh("xdotool", $"mousemove --window {Window("취소하기")} 5 5 click 1");
                        Assert.True(LicenceServer.Poll(() => Window("Yes") != null, 10000));
                        Assert.False(app.HasExited);
                        Sh("xdotool", $"mousemove --window {Window("Yes")} 5 5 click 1");
                        Assert.True(app.WaitForExit(20000));
                        Assert.Equal(0, app.ExitCode);
                    }
                    finally
                    {
                        if (app.HasExited == false)
                            app.Kill();
                    }
                }
            }
        }

        [Fact]
        public void ConfirmChecksTheKeyThenAsksTheLicenceServer()
        {
            using (LicenceServer ftp = new LicenceServer())
            {
                LicenseService.FtpServer = ftp.URL;
                Ui.Run(() =>
                {
                    using (LicenceForm f = new LicenceForm())
                    {
                        f.Show();
                        Assert.Equal("라이선스 번호를 입력해 주세요.", Confirm(f, ""));
                        Assert.Equal("라이선스가 잘못되었습니다. 확인 후 다시 입력해 주세요.", Confirm(f, "12a45"));
                        string refused = Confirm(f, "12345");
                        Assert.StartsWith("라이선스 서버에 접근하지 못했습니다.", refused);
                        Assert.Contains("(530)", refused);
                        Assert.False(Ui.Field<Button>(f, "BTN_REG").Enabled);
                    }
                });
                Assert.Contains("USER", ftp.Log);
            }
        }

        [Fact]
        public void RegionAndCategoryCombosSetTheirCodes()
        {
            Ui.Run(() =>
            {
                using (LicenceForm f = new LicenceForm())
                {
                    f.Show();
                    Ui.Field<ComboBox>(f, "CB_SITE").SelectedItem = "부산";
                    Ui.Field<ComboBox>(f, "combo2").SelectedItem = "중학교";
                    Assert.Equal("051", Ui.Field<string>(f, "txtsite"));
                    Assert.Equal("3", Ui.Field<string>(f, "txtsite2"));
                }
            });
        }

        [Fact]
        public void SiteRegMenuOpensLicenceForm()
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                using (Dialogs d = new Dialogs(dlg => DialogResult.Cancel))
                {
                    Ui.Call(f, "Menu_site_reg_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "라이선스 등록" }, d.SEEN);
                }
            });
        }

        [Fact]
        public void UnreachableServerIsForgivenOnlyWithinTheGraceDays()
        {
            using (LicenceServer ftp = new LicenceServer())
            {
                LicenseService.FtpServer = ftp.URL;
                SetReg("clfnavikey", "1");
                SetReg("licenseLastOnlineOk", DateTime.Now.AddDays(-6).ToString("yyyyMMddHHmmss"));
                Assert.True(Validate());
                SetReg("licenseLastOnlineOk", DateTime.Now.AddDays(-8).ToString("yyyyMMddHHmmss"));
                Assert.False(Validate());
                Assert.Equal("라이선스에 문제가 있습니다.\n다시 등록해 주세요.", NOTICES.Last());
                Assert.Contains("USER", ftp.Log);
            }
        }

        [Fact]
        public void TimedLicenceEndsByItsKindAndRegistrationDate()
        {
            LicenseService.Init(notify: (m, p) => NOTICES.Add(m));
            Assert.True(Expiry("2", -13));
            Assert.Equal("트라이얼 사용 기한이 2일 남았습니다.", NOTICES.Last());
            Assert.False(Expiry("2", -16));
            Assert.Equal("트라이얼 사용 기간이 만료되었습니다.\n정식 라이선스를 등록해 주세요.", NOTICES.Last());
            Assert.False(Expiry("1", -366));
            Assert.Equal("플랫폼 사용 기간이 만료되었습니다.", NOTICES.Last());
        }

        [Fact]
        public void RegistryCacheSignedForAnotherLicenceIsRefused()
        {
            using (LicenceServer ftp = new LicenceServer())
            {
                LicenseService.FtpServer = ftp.URL;
                SetReg("clfnavikey", "1");
                Service("WriteSignedReg", "licenseModeCache", "licenseModeCacheSig", "TYPE", "12345678", "volume");
                Service("WriteSignedReg", "volumeValidUntil", "volumeValidSig", "VOL", "12345678", DateTime.Now.AddDays(30).ToString("yyyyMMddHHmmss"));
                Assert.False(Validate());
                Assert.Equal("라이선스에 문제가 있습니다.\n다시 등록해 주세요.", NOTICES.Last());
            }
        }

        private bool Validate()
        {
            LicenseService.Init(notify: (m, p) => NOTICES.Add(m));
            return ((Task<bool>)Service("ValidateExistingLicenseFlowAsync", null, Point.Empty, CancellationToken.None)).GetAwaiter().GetResult();
        }

        private static bool Expiry(string nok, int days)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml($"<License><n_ok>{nok}</n_ok><n_db_date>{DateTime.Today.AddDays(days):yyyy-MM-dd}</n_db_date></License>");
            return (bool)Service("CheckExpiryByNok", xml, null, Point.Empty);
        }

        private static object Service(string method, params object[] args)
        {
            try
            {
                return typeof(LicenseService).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static void SetReg(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\clfplatform"))
                key.SetValue(name, value);
        }

        /// <summary>
        /// Types the key, presses 등록확인 and gives the notice it shows.
        /// </summary>
        private static string Confirm(LicenceForm f, string key)
        {
            foreach (NotificationForm n in Application.OpenForms.OfType<NotificationForm>().ToList())
                n.Dispose();
            Ui.Field<TextBox>(f, "TXT_LICENSE_SN").Text = key;
            Ui.Call(f, "BTN_REG_CONFIRM_Click", null, EventArgs.Empty);
            return Ui.Field<Label>(Application.OpenForms.OfType<NotificationForm>().Single(), "LBL_MSG").Text;
        }

        internal static string Sh(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = System.Text.Encoding.UTF8 }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// The X windows on the display, one a line with its name (a control's text).
        /// </summary>
        private static string Windows()
        {
            return Sh("xwininfo", "-root -tree");
        }

        private static string Window(string name)
        {
            Match m = Regex.Match(Windows(), "(0x[0-9a-f]+) \"" + Regex.Escape(name) + "\":");
            return m.Success == true ? m.Groups[1].Value : null;
        }
    }
}
