/*
 * The main classroom-server window. The constructor stores the form in O, subscribes to SVR's
 * connect and disconnect events, and on Mono hides the web views and turns off AutoSize. Static
 * helpers keep state under HKCU Software\clfplatform and Software\Classes: the file-type
 * association, the window position saved by SaveWindowScreenToRegistry and restored once by
 * Startfrm, and the reinstall flag read by Chk_reinstall. Power events stop the server and FTP
 * servers on suspend and stop then restart them on resume. Lanroto_exe copies a content file into
 * CONTENTSTORE, runs DecryptFile and LanrotoUnzip.UnZip, prefixes the folder with FSN, and writes
 * a "pass" file built from a hardware serial and the folder name.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.Caching;
using System.Text.Json;
using static prideLin.Share;
using static prideLin.Scr_LoopControl;
using static prideLin.InternetCheck;
using WinFormsApp17;
using prideLin;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.Diagnostics.CodeAnalysis;
using prideLin20220712;
using System.Net.NetworkInformation;
using static prideLin.LanrotoUnzip;



namespace Admin
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Caption shared by MBox and MBoxYN, so every message box from this form carries the
        /// program name from prideLin.Program.
        /// </summary>
        public static readonly string MBOXCAPTION = prideLin.Program.programName;

        public void MBox(string text)
        {
            MessageBox.Show(this, text, MBOXCAPTION);
        }

        /// <summary>
        /// Shows Yes/No owned by this form and returns true only for Yes; any other result gives
        /// false.
        /// </summary>
        public bool MBoxYN(string text)
        {
            return (MessageBox.Show(this, text, MBOXCAPTION, MessageBoxButtons.YesNo) == DialogResult.Yes);
        }

        /// <summary>
        /// Set by the constructor to the newest MainForm, so static code can reach the live form
        /// instance.
        /// </summary>
        public static MainForm O;
        /// <summary>
        /// Created once when the type is initialised and shared by every MainForm instance.
        /// </summary>
        public static ClientList CLL = new ClientList();
        public static ClassroomServer SVR = new ClassroomServer();

        /// <summary>
        /// Each new MainForm adds its own handlers to the static SVR, so a second form would add a
        /// second subscription to both events.
        /// </summary>
        public MainForm()
        {
            O = this;
            InitializeComponent();
            SVR.ClientConnected += SVR_ClientConnected;
            SVR.ClientDisconnected += SVR_ClientDisconnected;
            // Type.GetType("Mono.Runtime") returns non-null only when running under Mono, so the
            // Windows path keeps the designer layout unchanged.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono 에는 WebView2 가 그릴 때 부르는 user32 의 BeginPaint 가 없고 브라우저 엔진도 없다
                PBXTITLEWEB.Visible = false;
                webView21.Visible = false;
                // Mono 의 AutoSize 폼은 도킹 배치를 하지 않아 메뉴가 가려진다
                AutoSize = false;
            }
        }

        /// <summary>
        /// Runs "netsh advfirewall firewall show rule name=..." and returns true when the rule name
        /// appears in its standard output. Double quotes are stripped so the name cannot end the
        /// quoted argument early. A null name leaves safeRuleName null, and output.Contains(null)
        /// throws; that exception, or a failure to start netsh, is caught and gives false.
        /// </summary>
        public static bool IsFirewallRuleExists(string ruleName)
        {
            try
            {
                string safeRuleName = ruleName?.Replace("\"", string.Empty);
                string arguments = "advfirewall firewall show rule name=\"" + safeRuleName + "\"";
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = "netsh",
                    Arguments = arguments,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (Process process = Process.Start(startInfo))
                {
                    // Standard output is read to the end before WaitForExit, so a long listing
                    // cannot fill the pipe and block both processes.
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return output.Contains(safeRuleName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error checking firewall rule: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// programNameSelect 2 chooses the linkable icon and any other value chooses the other
        /// resource; if loading or assigning the icon throws, the form keeps its current icon.
        /// </summary>
        public static void SetIconBasedOnOEM(Form form)
        {
            try
            {
                Icon icon;
                if (prideLin.Program.programNameSelect == 2)
                {
                    icon = prideLin.Properties.Resources.linkable;
                }
                else
                {
                    icon = prideLin.Properties.Resources.클라우드플랫폼아이콘;
                }
                form.Icon = icon;
            }
            catch { }
        }

        /// <summary>
        /// Fills a new 32-byte array from the cryptographic random generator, so each call returns
        /// independent bytes.
        /// </summary>
        public static byte[] GenerateRandomSalt()
        {
            byte[] salt = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            return salt;
        }

        /// <summary>
        /// Always registers, since register is fixed to true; there is no await, so the method runs
        /// synchronously on the caller's thread.
        /// </summary>
        public async void Lanroto_reg()
        {

            bool register = true;
            ProcessFileExtReg(register);
        }
        /// <summary>
        /// With register true it writes, under HKCU Software\Classes, ext → extType, then extType
        /// with description fileTypeDesc and shell\open\command set to "&lt;exe path&gt;" "%1". The
        /// shell then opens such a file with this executable and passes the file path as the first
        /// argument. With false it removes both keys. ext, extType and fileTypeDesc come from the
        /// static imports.
        /// </summary>
        private static void ProcessFileExtReg(bool register)
        {

            using (var classesKey = Registry.CurrentUser.CreateSubKey("Software\\Classes"))
            {
                if (register)
                {
                    using (var extKey = classesKey.CreateSubKey(ext))
                    {
                        extKey.SetValue(null, extType);
                    }

                    // 프로그램 관련 데이터 서브 키 생성
                    // 클라프 콘텐츠 서브키에 프로그램 관련 키구축
                    using (var extTypeKey = classesKey.CreateSubKey(extType))
                    {
                        extTypeKey.SetValue(null, fileTypeDesc);

                        using (var extTypeShellKey = extTypeKey.CreateSubKey("shell"))
                        {
                            using (var extTypeOpenKey = extTypeShellKey.CreateSubKey("open"))
                            {
                                using (var extTypeCommandKey = extTypeOpenKey.CreateSubKey("command"))
                                {
                                    string appStartPath = Application.ExecutablePath;
                                    string cmd = string.Format("\"{0}\" \"%1\"", appStartPath);
                                    extTypeCommandKey.SetValue(null, cmd);
                                    // The HKLM write needs administrator rights; a failure is
                                    // swallowed so the per-user association written above still
                                    // stands.
                                    try
                                    {
                                        // 네트워크 카드가 여러개일 때 wifi 하나만 활성화 되도록 조정
                                        Registry.SetValue(
                                            @"HKEY_LOCAL_MACHINE\SOFTWARE\Policies\Microsoft\Windows\WcmSvc\GroupPolicy",
                                            "fMinimizeConnections",
                                            0,
                                            RegistryValueKind.DWord
                                        );
                                    }
                                    catch { }
                                }

                            }
                        }
                    }
                }
                else
                {
                    // The extension key is deleted alone while the type key is deleted with its
                    // whole tree, including shell\open\command.
                    try
                    {
                        DeleteRegistryKey(classesKey, ext, false);
                        DeleteRegistryKey(classesKey, extType, true);
                    }
                    catch
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Returns at once when the key is absent. DeleteSubKey throws when the key still has
        /// subkeys; that and any other failure is swallowed and the key stays. There is no await,
        /// so the method completes synchronously.
        /// </summary>
        private async static void DeleteRegistryKey(RegistryKey classesKey, string subKeyName, bool deleteAllSubKey)
        {
            if (!CheckRegistryKeyExists(classesKey, subKeyName))
            {
                return;
            }
            if (deleteAllSubKey)
            {

                try { classesKey.DeleteSubKeyTree(subKeyName); }
                catch { }
            }
            else
            {
                try { classesKey.DeleteSubKey(subKeyName); }
                catch { }
            }
        }

        /// <summary>
        /// Opens the key read-only just to test that it exists, and closes it in finally whether or
        /// not opening succeeded.
        /// </summary>
        private static bool CheckRegistryKeyExists(RegistryKey classesKey, string subKeyName)
        {
            RegistryKey subKey = null;

            try
            {
                subKey = classesKey.OpenSubKey(subKeyName);

                return (subKey != null);
            }
            finally
            {
                if (subKey != null)
                {
                    subKey.Close();
                }
            }
        }
        /// <summary>
        /// The screen and location are read on the calling thread before Task.Run, so the worker
        /// thread touches only the registry. The coordinates are stored as strings because Startfrm
        /// reads them back with "as string", which would yield null for DWORD values.
        /// </summary>
        public static async Task SaveWindowScreenToRegistry(Form form)
        {
            var screen = GetCurrentScreen(form);
            Point pos = form.Location;
            await Task.Run(() =>
            {
                using (var key = Registry.CurrentUser.CreateSubKey(@"Software\clfplatform"))
                {
                    key.SetValue("ProgramScreen", screen.DeviceName);
                    key.SetValue("frmLeft", pos.X.ToString()); // Startfrm 이 다음 시작에 되살린다
                    key.SetValue("frmTop", pos.Y.ToString());
                }
            });

        }
        private async void Board_call()
        {



        }


        /// <summary>
        /// Screen.FromControl returns the screen holding the largest part of the form, or the
        /// nearest screen when the form is on none.
        /// </summary>
        public static Screen GetCurrentScreen(Form form)
        {
            return Screen.FromControl(form);
        }

        #region HTTPS 인터넷 연결 체크
        /// <summary>
        /// Sends a HEAD request to mainWeb with a 3-second timeout; only status 200 returns true.
        /// Timeouts, DNS failures, and error statuses that GetResponse raises as WebException all
        /// land in the catch and return false.
        /// </summary>
        public bool CheckForInternetConnection()
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(mainWeb);
                webRequest.Timeout = 3000;
                webRequest.Method = "HEAD";

                using (var response = (HttpWebResponse)webRequest.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch
            {
                return false;
            }
        }





        #endregion

        #region 슬립모드 처리
        /// <summary>
        /// On resume the servers are stopped before they are started again, so a restart always
        /// begins from a stopped state. On suspend the two stop calls are not awaited, so the
        /// handler returns before they finish.
        /// </summary>
        private async void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            PowerModes mode = e.Mode;
            switch (mode)
            {
                case PowerModes.Resume:
                    await Server_stop_Suspend();
                    await StopFtpServers();

                    await Server_run_Resume();
                    StartFtpServers();

                    // Secondary IP recovery runs only when the SSID list is not locked, on a
                    // background STA thread, so it does not block the UI thread or keep the
                    // process alive at exit.
                    bool isLocked = await IsSsidListLocked();
                    if (!isLocked)
                    {
                        Thread restoreThread = new Thread(() =>
                        {
                            NetSecondaryIpManager.RecoverFromAddedByLanrotoAll(Console.WriteLine);
                            NetSecondaryIpManager.EnsureOtherRecordedSubnetsForCurrentSsidAsync(Console.WriteLine);
                        })
                        {
                            IsBackground = true,
                            ApartmentState = ApartmentState.STA
                        };

                        restoreThread.Start();
                    }

                    break;
                case PowerModes.Suspend:
                    Server_stop_Suspend();
                    StopFtpServers();
                    break;
            }
        }
        /// <summary>
        /// Stops everything, then refreshes the client, chat and server views, hides the client
        /// panels, and empties the broadcast list, image-cache attempts and sent token set. BUSY
        /// false marks the server as not accepting users.
        /// </summary>
        public async Task Server_stop_Suspend()
        {
            await StopAll(true);
            SetupForm.ClearScrFile();

            ClientUpdateListView_B(true);
            ChatUserAdd(ClientItems());
            ChatUserUpdateListView();
            ServerUpdateListView(true);

            splitContainerMainLeft.Visible = false;
            LV_CLIENT_B.Visible = false;

            await ClientListViewMain();

            NotificationForm.ShowNotification("사용자 접속 대기를 중지합니다.", Location);
            ClientCount.Visible = false;
            myBroadcastdataList.Clear();
            _imageCacheAttempts.Clear();
            SentIosTokens.Clear();
            //전원 절약 모드로 진입할 때 리소스 해제
            BUSY = false;
            clipboardFirstRun = true;
        }
        /// <summary>
        /// resumeSemaphore lets only one resume run at a time. CBO_BDLIST stays disabled while
        /// SVR.Run is in progress and is re-enabled in finally, even on exception. BUSY becomes
        /// true only when Run reports success.
        /// </summary>
        public async Task Server_run_Resume()
        {
            await resumeSemaphore.WaitAsync(); // 진입 제한
            try
            {

                CBO_BDLIST.Enabled = false;

                // 슬립에서 복귀 시 전체 서비스 리셋
                bool success = await SVR.Run();


                if (success)
                {
                    NotificationForm.ShowNotification("사용자 접속을 대기합니다.", Location);
                    BUSY = true;
                }
                else
                {
                    NotificationForm.ShowNotification("사용자 접속 대기를 시작할 수 없습니다.\n다시 시도해 주세요.", Location);
                }
            }
            catch (Exception ex)
            {
                NotificationForm.ShowNotification("사용자 접속 대기를 시작할 수 없습니다.\n다시 시도해 주세요.", Location);
            }
            finally
            {
                CBO_BDLIST.Enabled = true;
                resumeSemaphore.Release();
            }

        }

        #endregion 
        #region REMOVEZONE (백그라운드워커 관련)
        /// <summary>
        /// Progress reporting is on and cancellation is off; the three handlers forward progress
        /// and completion to _progressForm, which must exist before the worker starts.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            _worker = new System.ComponentModel.BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = false;
            _worker.DoWork += Worker_DoWork;
            _worker.ProgressChanged += Worker_ProgressChanged;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }
        /// <summary>
        /// i takes the values 1, 11, …, 191: the first ten steps report 1 to 91, and the last ten
        /// each report 100. With 100 ms per step the run lasts about two seconds.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 1; i <= 200; i += 10)
            {
                if (i < 100)
                {
                    _worker.ReportProgress(i);
                }
                else if (i >= 100)
                {
                    _worker.ReportProgress(100);
                }

                Thread.Sleep(100);
            }

        }
        /// <summary>
        /// BackgroundWorker raises this on the context that called RunWorkerAsync, so updating
        /// _progressForm here is done on that thread.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _progressForm.UpdateProgress(e.ProgressPercentage);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _progressForm.Close();
        }
        #endregion

        /// <summary>
        /// Returns an empty string, never null, when the key or value is missing or reading throws.
        /// </summary>
        private static string versionGetRegistryValue(string subKey, string valueName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey))
                {
                    if (key != null)
                    {
                        return key.GetValue(valueName)?.ToString() ?? string.Empty;
                    }
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// 제작 콘텐츠 저장소: where Lanroto_exe takes a content file and whose folders Chk_reinstall gives a pass file
        /// (setting ContentStore).
        /// </summary>
        public static string CONTENTSTORE = @"C:\Program Files (x86)\CloudPlatForm\나의 콘텐츠\제작 콘텐츠 저장소";

        /// <summary>
        /// Acts only when HKCU Software\clfplatform\clfpublickey equals "reinstall". It derives a
        /// digit string from a hardware serial, adds specialID, and writes a "pass" file into every
        /// folder under CONTENTSTORE, at any depth, that holds cloudplatform.xml. It then clears
        /// the flag so later starts skip it. lanrotoVersion "1" reads the CPU ProcessorId and an
        /// empty version reads the baseboard SerialNumber.
        /// </summary>
        private static async void Chk_reinstall()
        {


            RegistryKey ctkey = Registry.CurrentUser.CreateSubKey(@"Software").CreateSubKey(@"clfplatform");

            var ctext = System.Convert.ToString(ctkey.GetValue("clfpublickey"));

            if (ctext == "reinstall")
            {
                string serialA = "";
                versionRegistryValue();


                if (!string.IsNullOrEmpty(lanrotoVersion))
                {
                    if (lanrotoVersion == "1")
                    {

                        string selectStatementCPU = "SELECT ProcessorId FROM Win32_Processor";
                        ManagementObjectSearcher manaMgrCPU = new ManagementObjectSearcher(selectStatementCPU);

                        try
                        {
                            foreach (ManagementObject oItem in manaMgrCPU.Get())
                            {
                                if (oItem["ProcessorId"] != null)
                                {
                                    serialA = oItem["ProcessorId"].ToString();
                                }
                            }
                        }
                        catch { } // WMI 가 없으면 (Mono) 아래의 "0"
                        if (serialA == "" || serialA == null) { serialA = "0"; }

                    }

                }
                else
                {

                    string selectStatementMB = "SELECT * FROM Win32_BaseBoard";
                    ManagementObjectSearcher manaMgrMB = new ManagementObjectSearcher(selectStatementMB);

                    try
                    {
                        foreach (ManagementObject Mo in manaMgrMB.Get().Cast<ManagementObject>())
                        {
                            serialA = Mo["SerialNumber"].ToString().Trim();
                        }
                        // An empty or missing baseboard serial, or any WMI error, becomes "0".
                        if (serialA == "" || serialA == null) { serialA = "0"; }
                    }
                    catch { serialA = "0"; }


                }
                // Each of the first eight characters, or all of them when shorter, becomes the
                // last digit of its ASCII code. For example, "BFEBFBFF" gives 66, 70, 69, 66, 70,
                // 66, 70, 70, which becomes "60960600"; the fallback "0" gives "8".
                string serial3 = "";
                if (serialA.Length > 8)
                {
                    string s = serialA.Substring(0, 8);
                    byte[] ASCIIvalues = Encoding.ASCII.GetBytes(s);


                    foreach (Byte b in ASCIIvalues)
                    {
                        serial3 += Right(b.ToString(), 1);
                    }
                }
                else
                {
                    byte[] ASCIIvalues = Encoding.ASCII.GetBytes(serialA);

                    try
                    {
                        foreach (Byte b in ASCIIvalues)
                        {
                            serial3 += Right(b.ToString(), 1);
                        }
                    }
                    catch { serial3 = "0"; }
                }

                string serial = serial3;
                string specialID = "20021202181015";

                // With serial "8", sn = 8 + 20021202181015 = 20021202181023.
                long sn = Int64.Parse(serial) + Int64.Parse(specialID);

                DirectoryInfo di = new DirectoryInfo(CONTENTSTORE);

                if (di.Exists)
                {
                    DirectoryInfo[] di_folders = di.GetDirectories("*", SearchOption.AllDirectories);
                    foreach (DirectoryInfo item in di_folders)
                    {
                        DirectoryInfo path = new DirectoryInfo(item.FullName);
                        if (File.Exists(Path.Combine(path.FullName, "cloudplatform.xml")))
                        {
                            Encoding utf8 = Encoding.UTF8;

                            string directoryName = item.Name;
                            byte[] byteResult = utf8.GetBytes(directoryName);
                            // The folder name's UTF-8 bytes are summed; "ab" gives 97 + 98 = 195,
                            // so encNum = sn * 195.
                            int byteResultSum = 0;

                            foreach (byte b in byteResult)
                            {
                                byteResultSum += b;
                            }
                            long encNum = sn * byteResultSum;

                            // File.Create truncates any existing pass file first; File.OpenWrite
                            // alone would not truncate, so a shorter new number could leave old
                            // trailing bytes.
                            FileStream fs1 = File.Create(Path.Combine(item.FullName, "pass"));
                            fs1.Close();

                            FileStream fs2 = File.OpenWrite(Path.Combine(item.FullName, "pass"));
                            TextWriter tw = new StreamWriter(fs2);
                            // The pass file holds encNum on the first line and "1" on the second.
                            tw.Write(encNum);
                            tw.Write(Environment.NewLine);
                            tw.Write("1");
                            tw.Close();
                            fs2.Close();
                        }
                    }
                }
                // Clearing the flag makes the next start skip the whole rewrite.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software").CreateSubKey(@"clfplatform");
                key.SetValue("clfpublickey", "");
            }
        }
        #region 자동실행
        private async void TimerEventProcessor(Object? myObject, EventArgs myEventArgs)
        {

        }
        #endregion


        /// <summary>
        /// Returns the last Length characters, clamped to the string's length; Right("66", 1) gives
        /// "6" and Right("7", 3) gives "7".
        /// </summary>
        public static string Right(string str, int Length)
        {
            if (str.Length < Length) Length = str.Length;
            return str.Substring(str.Length - Length, Length);
        }
        /// <summary>
        /// Creates LocalApplicationData\CloudPlatForm and LocalApplicationData\Temp only when they
        /// do not exist yet.
        /// </summary>
        private async static void FolderWrite()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // 기존 reinstall 폴더 생성
            string folderPath = Path.Combine(appData, "CloudPlatForm");
            DirectoryInfo di = new DirectoryInfo(folderPath);
            if (!di.Exists)
            {
                di.Create();
            }
            string folderTemp = Path.Combine(appData, "Temp");
            DirectoryInfo diTemp = new DirectoryInfo(folderTemp);
            if (!diTemp.Exists)
            {
                diTemp.Create();
            }

            string rootDir = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

            DirectoryInfo mydir = new DirectoryInfo(folderTemp);

            if (!mydir.Exists)
            {
                mydir.Create();
            }

        }

        #region 폼의 초기위치 윈도우 레지스트리에 기록하기
        /// <summary>
        /// Runs only with more than one screen, and leaves early when both saved values are blank.
        /// Each coordinate falls back to the current one when it cannot be parsed. The position is
        /// clamped onto a screen, and the saved values are then deleted, so one save restores the
        /// window once.
        /// </summary>
        private void Startfrm()
        {
            if (Screen.AllScreens.Length <= 1) return;

            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\clfplatform"))
            {
                string leftVal = key?.GetValue("frmLeft") as string;
                string topVal = key?.GetValue("frmTop") as string;
                if (string.IsNullOrWhiteSpace(leftVal) &&
                    string.IsNullOrWhiteSpace(topVal))
                    return;

                // 레지스트리 값을 원하는 위치(좌표값)로 파싱
                int desiredX = TryParse(leftVal, Location.X);
                int desiredY = TryParse(topVal, Location.Y);
                Point desiredPos = new Point(desiredX, desiredY);

                // 모든 스크린에서 보이도록 위치 확인 및 조정
                Point visiblePos = EnsureVisibleOnAnyScreen(desiredPos, this);

                // 최종 위치 적용
                Location = visiblePos;

                // 레지스트리에서 저장값 삭제
                key?.DeleteValue("frmLeft", false);
                key?.DeleteValue("frmTop", false);
            }

        }

        /// <summary>
        /// Returns fallback for null, blank or non-numeric text; "abc" with fallback 40 gives 40.
        /// </summary>
        private static int TryParse(string? s, int fallback)
            => int.TryParse(s, out var v) ? v : fallback;

        /// <summary>
        /// Uses the first screen whose working area touches the desired bounds, otherwise the
        /// primary screen, then clamps the position into that area. With a working area of 0..1920,
        /// a width of 800 and X 1500, min(1500, 1120) = 1120. A 2000-wide form gives min(X, -80)
        /// and then max(0, -80) = 0, which pins it to the left edge.
        /// </summary>
        private static Point EnsureVisibleOnAnyScreen(Point desired, Form f)
        {
            Rectangle desiredBounds = new Rectangle(desired, f.Size);
            var screen =
                Screen.AllScreens.FirstOrDefault(s => s.WorkingArea.IntersectsWith(desiredBounds))
                ?? Screen.PrimaryScreen; // fallback

            Rectangle wa = screen.WorkingArea;
            int x = Math.Max(wa.Left, Math.Min(desired.X, wa.Right - f.Width));          // 폼 폭까지 고려한 clamp
            int y = Math.Max(wa.Top, Math.Min(desired.Y, wa.Bottom - f.Height));         // 폼 높이까지 고려한 clamp
            return new Point(x, y);
        }

        #endregion


        /// <summary>
        /// Imports one content file into CONTENTSTORE. The outcome depends on its "sfile": exactly
        /// "0" writes a pass file, deletes sfile, and exits the process after 4 s. Any other
        /// content deletes the folder and exits after 2 s. With no sfile, the folder is deleted and
        /// the form closes.
        /// </summary>
        private async void Lanroto_exe(string file_path)
        {

            string bytefind1 = Path.GetFileName(file_path);

            // 파일명에서 "숫자4자리-" 체크
            string pattern = @"^\d{4}-";
            // The match guarantees the first '-' is at index 4, so "1234-lesson.clf" becomes
            // "lesson.clf".
            if (Regex.IsMatch(bytefind1, pattern))
            {
                // Remove the first 5 characters
                bytefind1 = bytefind1.Substring(bytefind1.IndexOf('-') + 1);
            }

            string fileDestPath = Path.Combine(CONTENTSTORE, bytefind1);

            File.Copy(file_path, fileDestPath, true);

            // The name must contain a '.'; the text before the last one ("lesson") names the
            // folder the code then expects in CONTENTSTORE.
            string file_args_name_path1 = bytefind1.Substring(0, bytefind1.LastIndexOf('.'));

            // << 콘텐츠 제작툴에서 추가되는 과정


            //여기서 클프 파일을 처리하는 코드
            DecryptFile(fileDestPath);//암호해제
            LanrotoUnzip zip1 = new LanrotoUnzip();
            LanrotoUnzip.UnZip(fileDestPath);//유니집



            await Task.Delay(1000);

            FolderSn(CONTENTSTORE);
            // The folder is renamed to FSN + "-" + name, and that full name later feeds the
            // pass-file byte sum.
            Directory.Move(Path.Combine(CONTENTSTORE, file_args_name_path1), Path.Combine(CONTENTSTORE, FSN + "-" + file_args_name_path1));

            string strMedia = FSN + "-" + file_args_name_path1;

            if (File.Exists(Path.Combine(CONTENTSTORE, strMedia, "sfile")))
            {
                string sfile = File.ReadAllText(Path.Combine(CONTENTSTORE, strMedia, "sfile"));
                // The comparison is exact, so "0" followed by a newline or space takes the
                // no-permission branch.
                if (sfile == "0")
                {

                    // Any old pass file is removed before a new one is written.
                    if (File.Exists(Path.Combine(CONTENTSTORE, strMedia, "pass")))
                    {
                        File.Delete(Path.Combine(CONTENTSTORE, strMedia, "pass"));
                    }



                    string serialA = "";

                    {
                        // Uses the precomputed serialCPU or serialMB instead of querying WMI here;
                        // the digit derivation below matches Chk_reinstall.
                        versionRegistryValue();
                        if (!string.IsNullOrEmpty(lanrotoVersion))
                        {
                            if (lanrotoVersion == "1")
                            {
                                serialA = serialCPU;
                            }
                        }
                        else
                        {
                            serialA = serialMB;
                        }


                        string serial3 = "";
                        if (serialA.Length > 8)
                        {
                            string s = serialA.Substring(0, 8);
                            byte[] ASCIIvalues = Encoding.ASCII.GetBytes(s);


                            foreach (Byte b in ASCIIvalues)
                            {
                                serial3 += Right(b.ToString(), 1);
                            }
                        }
                        else
                        {
                            byte[] ASCIIvalues = Encoding.ASCII.GetBytes(serialA);

                            try
                            {
                                foreach (Byte b in ASCIIvalues)
                                {
                                    serial3 += Right(b.ToString(), 1);
                                }
                            }
                            catch { serial3 = "0"; }
                        }

                        string serial = serial3;


                        Encoding utf8 = Encoding.UTF8;

                        // The sum covers the full renamed folder name including the FSN prefix, so
                        // the same content under a different prefix gets a different number.
                        string directoryName = strMedia;
                        byte[] byteResult = utf8.GetBytes(directoryName);
                        int byteResultSum = 0;

                        foreach (byte b in byteResult)
                        {
                            byteResultSum += b;
                        }
                        string specialID = "20021202181015";

                        long sn = Int64.Parse(serial) + Int64.Parse(specialID);

                        long encNum = sn * byteResultSum;

                        // As in Chk_reinstall, Create truncates before OpenWrite. This file holds
                        // encNum and then lanrotoVersion on a second line, only when the version
                        // is non-empty.
                        FileStream fs1 = File.Create(Path.Combine(CONTENTSTORE, strMedia, "pass"));
                        fs1.Close();

                        FileStream fs2 = File.OpenWrite(Path.Combine(CONTENTSTORE, strMedia, "pass"));
                        TextWriter tw = new StreamWriter(fs2);
                        tw.WriteLine(encNum);
                        if (!string.IsNullOrEmpty(lanrotoVersion)) { tw.WriteLine(lanrotoVersion); }
                        tw.Close();
                        fs2.Close();
                    }




                    if (File.Exists(Path.Combine(CONTENTSTORE, strMedia, "sfile")))
                    {
                        File.Delete(Path.Combine(CONTENTSTORE, strMedia, "sfile"));
                    }

                    NotificationForm.ShowNotificationFormAtMousePosition("제작 콘텐츠 저장소에 등록을 완료하였습니다.");
                    // The method returns at once and the process ends four seconds later, whatever
                    // else is running.
                    _ = Task.Run(async () => { await Task.Delay(4000); Environment.Exit(0); });



                }
                else
                {
                    DirectoryInfo d = new DirectoryInfo(Path.Combine(CONTENTSTORE, strMedia));

                    // Top-level files are deleted one by one before the recursive delete; a
                    // failure of the recursive delete is swallowed and leaves the folder.
                    FileInfo[] Files = d.GetFiles();
                    foreach (FileInfo file in Files)
                    {
                        file.Delete();
                    }
                    try
                    {
                        d.Delete(true);
                    }
                    catch
                    {

                    }
                    NotificationForm.ShowNotification("해당 콘텐츠의 사용 권한이 없습니다.", Location);
                    _ = Task.Run(async () => { await Task.Delay(2000); Environment.Exit(0); });
                }
            }
            else
            {
                DirectoryInfo d = new DirectoryInfo(Path.Combine(CONTENTSTORE, strMedia));

                FileInfo[] Files = d.GetFiles();
                foreach (FileInfo file in Files)
                {
                    file.Delete();
                }
                try
                {
                    d.Delete(true);
                }
                catch
                {

                }

                NotificationForm.ShowNotification("콘텐츠 파일에 문제가 있어서\n작업을 완료할 수 없습니다.", Location);
                // This path closes the form instead of calling Environment.Exit.
                Close();
            }


        }


        #region 마우스 처리
        /// <summary>
        /// Forwards every wheel event as MouseWheelClient with a null argument, so the wheel delta
        /// is not passed on.
        /// </summary>
        private async void Form_MouseWheel(object sender, MouseEventArgs e)
        {
            await actionProcess(AcionCmds.MouseWheelClient, null);
        }
        #endregion

        /// <summary>
        /// Writes the defaults under HKCU Software\clfplatform\&lt;keyName&gt; as values named "1",
        /// "2", …, overwriting existing ones; ["a", "b"] gives 1 = a and 2 = b.
        /// </summary>
        private void AddDefaultRegistryValues(string keyName, string[] defaultValues)
        {
            string subKeyPath = @"Software\clfplatform\" + keyName;
            using (var parentKey = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform", true))
            {
                using (var key = Registry.CurrentUser.CreateSubKey(subKeyPath, true))
                {
                    for (int i = 0; i < defaultValues.Length; i++)
                    {
                        key.SetValue((i + 1).ToString(), defaultValues[i]);
                    }
                }
            }
        }
    }
}
