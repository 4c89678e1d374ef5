/*
 * Registers a numeric license key for this machine against a license.xml file kept on an FTP
 * server, in the folder Licenses/{first digit}/{first two digits}/{key}. On Load the form reads
 * the processor id into BS_SN, which both the server check and the local key derivation depend on.
 * The confirm button downloads and checks the XML. The result decides the notification text and
 * reinstall_ok, and success enables the register button, so the steps must run in the order Load,
 * confirm, register. Registering validates the input fields, rewrites the server XML with those
 * fields, the hardware ids and, for volume licenses, the public IP. It then stores derived numbers
 * in local files and registry values, which CheckIfValidLicenseExists later reverses when the user
 * cancels.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Text;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using System.Net.Http;
using System.Numerics;
using prideLin;
using WinFormsApp17;

namespace Admin
{
    public partial class LicenceForm : Form
    {
        #region 비밀번호 창 노출 강화
        /// <summary>
        /// Win32 call that asks the system to give this window input focus; used last in
        /// ForcePasswordFormToFront after the WinForms calls.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Win32 call used with SW_SHOWNORMAL so the window is restored and shown even when
        /// WinForms considers it hidden or minimized.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Standard Win32 show command that activates and displays the window at its normal size
        /// and position.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;

        /// <summary>
        /// Raises a form above other windows: it restores a minimized form, shows it, and then
        /// briefly makes it topmost so it jumps over other windows. It activates the form and
        /// requests foreground focus, then clears TopMost so the form does not stay pinned. A null
        /// or disposed form is ignored because every later step needs a live handle.
        /// </summary>
        private static void ForcePasswordFormToFront(Form form)
        {
            if (form == null || form.IsDisposed) return;

            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;

            // Reading form.Handle here creates the window handle if it does not exist yet, so the
            // native call always gets a real window.
            ShowWindow(form.Handle, SW_SHOWNORMAL);
            form.TopMost = true;
            form.BringToFront();
            form.Activate();
            SetForegroundWindow(form.Handle);
            // Resetting TopMost keeps the form a normal window after it has been raised, so it no
            // longer covers other applications.
            form.TopMost = false;
        }
        #endregion
        /// <summary>
        /// Holds the program name for message boxes; MBoxYN reads Program.programName directly
        /// instead of this field.
        /// </summary>
        public String mbox_msg = Program.programName;
        /// <summary>
        /// Key text consumed by License_reg through long.Parse, so it must be all digits and short
        /// enough to fit a long.
        /// </summary>
        public string CLFPASS;
        /// <summary>
        /// "1" only when the last ValidateLicenseFromFTP found this machine's processor id in n_mac
        /// of a version-1 license, and "" otherwise. ValidateLicenseFromFTP resets it on every
        /// call, and BTN_REG_Click reads it to pick the reinstall path.
        /// </summary>
        public string reinstall_ok = "";

        // FTP 서버 정보
        private string ftpServer = LicenseService.FtpServer;
        /// <summary>
        /// FTP credentials copied from LicenseService when the form is built; every download,
        /// upload and directory request in this class uses these three fields.
        /// </summary>
        private string ftpUser = LicenseService.FtpUser;
        private string ftpPassword = LicenseService.FtpPassword;

        /// <summary>
        /// Processor id filled in by GetCpuSerial during Load, or "0" when none could be read. It
        /// is compared with the server's n_mac and is the source of the aa value in the local key
        /// formulas.
        /// </summary>
        public String BS_SN = "";
        /// <summary>
        /// Region code chosen by CB_SITE_SelectedIndexChanged and saved as registry value grade1;
        /// it stays "" while "&lt;선택&gt;" or text that is not in the list is selected.
        /// </summary>
        String txtsite = "";
        /// <summary>
        /// Category code "1" to "6" set by combo2_SelectedIndexChanged and saved as registry value
        /// grade2; it stays "" until a listed category is chosen.
        /// </summary>
        String txtsite2 = "";

        /// <summary>
        /// Win32 window class style CS_NOCLOSE (0x200), which disables the close button and the
        /// Close item of the window menu.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Adds the no-close class style to the parameters used when the window is created. The
        /// user therefore cannot close the form from the title bar, and it closes only through the
        /// code paths that call Close or exit the process.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // base.CreateParams is read first so that the styles WinForms already set are kept
                // and only the extra class bit is ORed in.
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }
        /// <summary>
        /// The designer layout must exist before the icon is assigned, so InitializeComponent runs
        /// first.
        /// </summary>
        public LicenceForm()
        {
            InitializeComponent();
            // The icon helper swallows its own errors, so a missing icon resource never stops the
            // form from being created.
            SetIconBasedOnOEMSafe(this);
        }
        #region OEM별 아이콘 지원

        /// <summary>
        /// Sets the window icon from the project's resources. A null or disposed form is skipped,
        /// and any exception, such as an absent resource, is ignored so that construction
        /// continues.
        /// </summary>
        private static void SetIconBasedOnOEMSafe(Form form)
        {
            try
            {
                if (form == null || form.IsDisposed) return;

                // lorvotec_logo 리소스가 .resx에 등록되어 있어야 합니다.
                form.Icon = prideLin.Properties.Resources.lorvotec_logo;
            }
            catch
            {
            }
        }

        #endregion 

        /// <summary>
        /// Runs once before the form is first shown. It sets the fonts and the title, reads the
        /// processor id into BS_SN and TXT_SERIAL_SN, centers the form over its parent and selects
        /// the placeholder region.
        /// </summary>
        private void LicenceForm_Load(object sender, EventArgs e)
        {
            // dpiScale keeps 96 unless the runtime provides DeviceDpi; the try catches only
            // MissingMethodException, which the helper below raises on runtimes without that
            // member.
            int dpiScale = 96;
            try { dpiScale = ReadDeviceDpi(); } // 현재 화면 DPI
            catch (MissingMethodException) { } // Mono 에는 Control.DeviceDpi 가 없다
            // The font sizes below are computed from baseDpi alone, so they come out the same on
            // every screen: 12 * 72 is the integer 864, and 864 / 96f gives a 9-point main font,
            // while 16 * 96 / 96f gives 16 points.
            float baseDpi = 96f;           // 기준 DPI (일반적으로 100% 스케일)

            // 메인 폼 폰트 설정
            float mainFontSize = 12 * 72 / baseDpi; // DPI에 맞게 크기 보정
            // The form font is set to 9-point Malgun Gothic and the three buttons then share this
            // Font object.
            this.Font = new Font("Malgun Gothic", mainFontSize);

            // 버튼 폰트 설정
            BTN_CANCEL.Font = this.Font;
            BTN_REG.Font = this.Font;
            BTN_REG_CONFIRM.Font = this.Font;

            // 폼 전체 폰트 재설정
            this.Font = this.Font;

            // 컨트롤 폰트 설정
            Font controlFont = new Font("Malgun Gothic", 16 * 96 / baseDpi, FontStyle.Bold);
            // One 16-point bold font is shared by the table, the field labels, the text boxes and
            // CB_SITE; combo2 and label9 keep the fonts set in the designer.
            tableLayoutPanel2.Font = controlFont;
            label1.Font = controlFont;
            label2.Font = controlFont;
            label3.Font = controlFont;
            label4.Font = controlFont;
            label5.Font = controlFont;
            label6.Font = controlFont;
            label7.Font = controlFont;
            label8.Font = controlFont;
            TXT_LICENSE_SN.Font = controlFont;
            TXT_SERIAL_SN.Font = controlFont;
            TXT_ADDRESS.Font = controlFont;
            TXT_COMPANY.Font = controlFont;
            TXT_EN_NAME.Font = controlFont;
            TXT_TEL.Font = controlFont;
            TXT_USE_SITE.Font = controlFont;
            CB_SITE.Font = controlFont;

            // The title bar strip shows the program name followed by the license registration
            // caption in white on a cornflower-blue background.
            CTITLE.Text = Program.programName + " 라이선스 등록";
            CTITLE.BackColor = Color.CornflowerBlue;
            CTITLE.ForeColor = Color.White;

            // Must run before the confirm button is used, because it sets BS_SN, which
            // ValidateLicenseFromFTP compares with n_mac; the returned string is not needed here.
            GetCpuSerial();

            // Centers relative to the owner form; a form shown without an owner is not moved to a
            // parent's center.
            this.CenterToParent();
            // Selecting index 0 shows "<선택>" and raises CB_SITE_SelectedIndexChanged, which has no
            // case for it, so txtsite stays "".
            CB_SITE.SelectedIndex = 0;
        }

        /// <summary>
        /// The DeviceDpi access sits in its own non-inlined method so that a runtime lacking the
        /// member fails only when this method is called. The resulting MissingMethodException is
        /// then thrown inside the try in LicenceForm_Load instead of when Load itself is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ReadDeviceDpi() => DeviceDpi;

        /// <summary>
        /// Wired to the panel's SizeChanged in the designer; the layout work lives in
        /// OnSizeChanged_PNL_BACK.
        /// </summary>
        private void PNL_BACK_SizeChanged(object sender, EventArgs e)
        {
            OnSizeChanged_PNL_BACK();
        }

        /// <summary>
        /// Lays out the panel by hand: the title sits at the top, 2 pixels narrower than the panel,
        /// and the field table goes 5 pixels below it. For a 798 x 622 client area with a 38-pixel
        /// title, the title lands at (3,3) with width 796, and the table lands at y = 3 + 38 + 5 =
        /// 46 with size 796 x 581.
        /// </summary>
        void OnSizeChanged_PNL_BACK()
        {
            Size rcCli = PNL_BACK.ClientSize;

            CTITLE.Location = new Point(3, 3);
            CTITLE.Size = new Size(rcCli.Width - 2, CTITLE.Size.Height);
            // The table position is taken from CTITLE.Bounds.Bottom, so the title has to be placed
            // and sized first.
            TB_LIC.Location = new Point(3, CTITLE.Bounds.Bottom + 5);
            TB_LIC.Size = new Size(rcCli.Width - 2, rcCli.Height - CTITLE.Height - 3);
        }

        /// <summary>
        /// Handler of the confirm button. An empty key gets a prompt and focus. Otherwise the key
        /// is checked on the server, the outcome message is shown, and on success the register
        /// button is enabled. The designer starts that button disabled, so registration is
        /// reachable only after a successful check.
        /// </summary>
        private async void BTN_REG_CONFIRM_Click(object sender, EventArgs e)
        {
            if (TXT_LICENSE_SN.Text == "")
            {
                NotificationForm.ShowNotification("라이선스 번호를 입력해 주세요.", this.Location);
                TXT_LICENSE_SN.Focus();
                return;
            }
            try
            {
                // Shows the processor id read at Load next to the key being checked, so the user
                // sees which id will be compared with n_mac.
                TXT_SERIAL_SN.Text = BS_SN;
                string message;
                // The FTP check runs synchronously on the UI thread, so the form does not respond
                // to input until the download finishes or fails.
                bool result = ValidateLicenseFromFTP(TXT_LICENSE_SN.Text, out message);

                if (result)
                {
                    NotificationForm.ShowNotification(message, this.Location);
                    // Only the reinstall outcome pre-fills the fields from the server copy, which
                    // costs a second download of the same license.xml.
                    if (reinstall_ok == "1")
                    {
                        LoadExistingLicenseInfo(TXT_LICENSE_SN.Text);
                    }
                    BTN_REG.Enabled = true;
                    return;
                }
                else
                {
                    NotificationForm.ShowNotification(message, this.Location);
                    // On a rejected key the text is selected and focused so the user can retype it
                    // at once.
                    TXT_LICENSE_SN.SelectAll();
                    TXT_LICENSE_SN.Focus();
                }
            }
            catch (Exception ex)
            {
                NotificationForm.ShowNotification($"오류 발생: {ex.Message}", this.Location);
                // Awaited delay after the error notification; only the rest of this handler waits,
                // and the UI thread stays free.
                await Task.Delay(3000);
            }
        }

        /// <summary>
        /// Maps the n_ok license type to a validity period in days: "1" gives 365, "2" gives 15,
        /// and any other value, including "0" or a missing node, gives 0, which every caller reads
        /// as "not a timed license".
        /// </summary>
        private static int GetTimedLicenseDays(string licenseType)
        {
            switch (licenseType)
            {
                case "1":
                    return 365;
                case "2":
                    return 15;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Display name of a timed license type for the reinstall message; unmapped types get a
        /// generic timed-license name.
        /// </summary>
        private static string GetTimedLicenseName(string licenseType)
        {
            switch (licenseType)
            {
                case "1":
                    return "1년 라이선스";
                case "2":
                    return "15일 트라이얼";
                default:
                    return "기간제 라이선스";
            }
        }

        /// <summary>
        /// Turns the stored n_db_date into a date-only value. It tries a ko-KR parse, then an
        /// invariant parse, then a yyyy-MM-dd prefix and finally a yyyyMMdd prefix. A value in this
        /// class's own "yyyy-MM-dd tt hh:mm:ss" ko-KR format is handled by the ko-KR parse, or
        /// failing that by the 10-character prefix, so the time of day is always dropped.
        /// </summary>
        private static bool TryParseLicenseRegistrationDate(string value, out DateTime registrationDate)
        {
            // DateTime.MinValue marks "no date", and ValidateLicenseFromFTP compares against it to
            // decide whether the existing expiry is kept.
            registrationDate = DateTime.MinValue;
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            string normalized = value.Trim();
            var krCulture = new System.Globalization.CultureInfo("ko-KR");

            if (DateTime.TryParse(normalized, krCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out registrationDate))
            {
                registrationDate = registrationDate.Date;
                return true;
            }

            if (DateTime.TryParse(normalized, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out registrationDate))
            {
                registrationDate = registrationDate.Date;
                return true;
            }

            // The length checks keep Substring from throwing on short strings, so bad input ends
            // in false and never in an exception.
            if (normalized.Length >= 10 && DateTime.TryParseExact(normalized.Substring(0, 10), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out registrationDate))
            {
                registrationDate = registrationDate.Date;
                return true;
            }

            if (normalized.Length >= 8 && DateTime.TryParseExact(normalized.Substring(0, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out registrationDate))
            {
                registrationDate = registrationDate.Date;
                return true;
            }

            // Reset so that a failed parse always reports MinValue, the same sentinel callers test
            // for.
            registrationDate = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// Checks whether a timed license stored on the server may still be used. It passes (true)
        /// when the type has no period or the version is not "1". Otherwise it requires a parseable
        /// n_db_date and that today is not after registration plus the period. For a 15-day trial
        /// registered on day D, the expiry is D+15: the license still passes on D+15 and fails from
        /// D+16.
        /// </summary>
        private static bool TryValidateExistingTimedLicense(XmlDocument xmlDoc, out string licenseType, out DateTime registrationDate, out DateTime expireDate, out string errorMessage)
        {
            // A missing n_ok counts as type "0", which maps to 0 days and takes the early pass
            // below.
            licenseType = (xmlDoc.SelectSingleNode("/License/n_ok")?.InnerText ?? "0").Trim();
            registrationDate = DateTime.MinValue;
            expireDate = DateTime.MinValue;
            errorMessage = "";

            int validDays = GetTimedLicenseDays(licenseType);
            if (validDays <= 0)
            {
                // Non-timed licenses return here with registrationDate still MinValue, which makes
                // keepExistingTimedOnReinstall false in the caller.
                return true;
            }

            string version = (xmlDoc.SelectSingleNode("/License/n_version")?.InnerText ?? "").Trim();
            // Timed licenses whose n_version is not "1" are not date-checked at all;
            // UpdateLicenseInfoOnFTP writes n_version "1" on every registration, so the check
            // applies from the first registration onward.
            if (version != "1")
            {
                return true;
            }

            string dbDate = (xmlDoc.SelectSingleNode("/License/n_db_date")?.InnerText ?? "").Trim();
            if (!TryParseLicenseRegistrationDate(dbDate, out registrationDate))
            {
                // A timed version-1 license without a readable first registration date is rejected
                // rather than given a fresh period.
                errorMessage = "기간제 라이선스의 최초 등록일 정보가 올바르지 않습니다. 관리자에게 문의해 주세요.";
                return false;
            }

            expireDate = registrationDate.AddDays(validDays);
            // The comparison is strictly greater than, so the expiry day itself is still accepted.
            if (DateTime.Today > expireDate.Date)
            {
                errorMessage = licenseType == "2"
                    ? "이미 사용 기간이 만료된 트라이얼 라이선스입니다. 정식 라이선스를 등록해 주세요."
                    : "이미 사용 기간이 만료된 1년 라이선스입니다. 새 라이선스를 등록해 주세요.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only for a non-empty string of ASCII digits 0 to 9. The FTP path and the long.Parse
        /// calls in the key formulas rely on this, although the length is not limited here.
        /// </summary>
        private static bool IsNumericLicenseKey(string licenseKey)
        {
            return !string.IsNullOrEmpty(licenseKey) && licenseKey.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// Checks a key against the server and reports whether registration may go on. The key
        /// needs at least 3 digits, and key 12345 is looked up at
        /// {ftpServer}/Licenses/1/12/12345/license.xml. An expired or undated timed license fails;
        /// a volume license passes without reinstall. A version-1 license whose n_mac equals BS_SN
        /// passes as a reinstall, and anything else passes as a new install.
        /// </summary>
        private bool ValidateLicenseFromFTP(string licenseKey, out string message)
        {
            // Cleared first so that every failing return leaves reinstall_ok empty and
            // BTN_REG_Click never treats a rejected key as a reinstall.
            reinstall_ok = "";

            try
            {
                // The minimum length also guarantees the two-character Substring below cannot
                // throw.
                if (string.IsNullOrWhiteSpace(licenseKey) || licenseKey.Length < 3 || !IsNumericLicenseKey(licenseKey))
                {
                    message = "라이선스가 잘못되었습니다. 확인 후 다시 입력해 주세요.";
                    return false;
                }

                // The first one and two digits form the two directory levels, so keys are spread
                // over folders by their leading digits.
                string firstChar = licenseKey.Substring(0, 1);
                string firstTwoChars = licenseKey.Substring(0, 2);

                string baseUrl = $"{ftpServer}/Licenses/{firstChar}/{firstTwoChars}/{licenseKey}";
                string ftpFile = $"{baseUrl}/license.xml";

                var request = (FtpWebRequest)WebRequest.Create(ftpFile);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                using (var response = (FtpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    string xmlContent = reader.ReadToEnd();
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlContent);

                    string licenseTypeValue;
                    DateTime existingTimedLicenseRegDate;
                    DateTime existingTimedLicenseExpire;
                    string timedLicenseValidationMessage;
                    // The timed-license check runs before the volume and reinstall branches, so an
                    // expired key is rejected whatever else its XML says.
                    if (!TryValidateExistingTimedLicense(xmlDoc, out licenseTypeValue, out existingTimedLicenseRegDate, out existingTimedLicenseExpire, out timedLicenseValidationMessage))
                    {
                        message = timedLicenseValidationMessage;
                        return false;
                    }

                    string versionValue = (xmlDoc.SelectSingleNode("/License/n_version")?.InnerText ?? "").Trim();
                    // True only for a timed, version-1 license with a parsed registration date; in
                    // that case every success message tells the user that the original expiry date
                    // stays in force.
                    bool keepExistingTimedOnReinstall =
                        GetTimedLicenseDays(licenseTypeValue) > 0 &&
                        versionValue == "1" &&
                        existingTimedLicenseRegDate != DateTime.MinValue;

                    string existingTimedStartMessage = keepExistingTimedOnReinstall
                        ? $"{GetTimedLicenseName(licenseTypeValue)} 재등록 가능합니다.\n기존 만료일({existingTimedLicenseExpire:yyyy-MM-dd})은 유지됩니다."
                        : "";

                    string isVolumeValue = (xmlDoc.SelectSingleNode("/License/n_is_volume")?.InnerText ?? "0").Trim();
                    bool isVolumeLicense = isVolumeValue == "1";

                    // Volume licenses always return success with reinstall_ok empty, so they never
                    // get their fields pre-filled and never have n_r_date written; the message
                    // only tells a first registration (no registeredPublicIp yet) apart from a
                    // later one.
                    if (isVolumeLicense)
                    {
                        string registeredPublicIp = (xmlDoc.SelectSingleNode("/License/registeredPublicIp")?.InnerText ?? "").Trim();
                        if (keepExistingTimedOnReinstall)
                        {
                            message = existingTimedStartMessage;
                        }
                        else if (string.IsNullOrWhiteSpace(registeredPublicIp))
                        {
                            message = "볼륨 라이선스입니다. 최초 등록 진행 가능합니다.";
                        }
                        else
                        {
                            message = "볼륨 라이선스입니다. 등록 진행 가능합니다.";
                        }
                        reinstall_ok = "";
                        return true;
                    }

                    string nMacValue = (xmlDoc.SelectSingleNode("/License/n_mac")?.InnerText ?? "").Trim();
                    // Reinstall is recognized only when n_mac is non-empty, equals this machine's
                    // BS_SN and the license is version 1; a match sets reinstall_ok to "1" for
                    // BTN_REG_Click.
                    if (!string.IsNullOrWhiteSpace(nMacValue) && nMacValue == BS_SN && versionValue == "1")
                    {
                        message = keepExistingTimedOnReinstall ? existingTimedStartMessage : "재설치 가능합니다.";
                        reinstall_ok = "1";
                        return true;
                    }

                    // Every other readable license, including a fresh XML with no n_mac, is
                    // offered as a new installation.
                    message = keepExistingTimedOnReinstall ? existingTimedStartMessage : "신규 설치 가능합니다.";
                    reinstall_ok = "";
                    return true;
                }
            }
            catch (WebException ex)
            {
                // An FTP 550 reply, which here means the license.xml path does not exist, is
                // reported as an invalid key; any other FTP error is reported as a server access
                // problem together with its text.
                if (ex.Message.Contains("550"))
                {
                    message = "라이선스가 잘못되었습니다. 확인 후 다시 입력해 주세요.";
                    return false;
                }
                message = "라이선스 서버에 접근하지 못했습니다. 관리자에게 문의해 주세요.\n오류메시지 : " + ex.Message;
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure ends up here, including malformed XML from LoadXml, and is
                // shown as a connection problem with the exception text.
                message = "인터넷 연결을 확인해 주세요.\n오류메시지 : " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Handler of the register button. The fields are checked in the on-screen order and the
        /// first empty one gets a prompt and focus. The region and category codes are then saved to
        /// the registry, and the server XML is updated with the registration date and the field
        /// values.
        /// </summary>
        private void BTN_REG_Click(object sender, EventArgs e)
        {
            if (TXT_USE_SITE.Text == "")
            {
                NotificationForm.ShowNotification("사용기관을 입력해 주세요.", this.Location);
                TXT_USE_SITE.Focus();
                return;
            }
            else if (TXT_ADDRESS.Text == "")
            {
                NotificationForm.ShowNotification("주소를 입력해 주세요.", this.Location);
                TXT_ADDRESS.Focus();
                return;
            }
            else if (TXT_COMPANY.Text == "")
            {
                NotificationForm.ShowNotification("관리업체를 입력해 주세요.", this.Location);
                TXT_COMPANY.Focus();
                return;
            }
            else if (TXT_EN_NAME.Text == "")
            {
                NotificationForm.ShowNotification("이름을 입력해 주세요.", this.Location);
                TXT_EN_NAME.Focus();
                return;
            }
            else if (TXT_TEL.Text == "")
            {
                NotificationForm.ShowNotification("전화번호를 입력해 주세요.", this.Location);
                TXT_TEL.Focus();
                return;
            }
            else if (CB_SITE.Text == "")
            {
                NotificationForm.ShowNotification("지역을 선택해 주세요.", this.Location);
                CB_SITE.Focus();
                return;
            }
            else if (combo2.Text == "")
            {
                NotificationForm.ShowNotification("분류를 선택해 주세요.", this.Location);
                combo2.Focus();
                return;
            }

            // The region and category codes are written before the server update, so they stay in
            // the registry even if that update fails later; grade1 is "" while the placeholder
            // region is selected.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            rk.SetValue("grade1", txtsite);
            rk.Close();

            rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            rk.SetValue("grade2", txtsite2);
            rk.Close();

            try
            {
                // 등록 일시 생성
                var now = DateTime.Now;
                var krCulture = new System.Globalization.CultureInfo("ko-KR");
                // Registration time in the ko-KR 12-hour form "yyyy-MM-dd tt hh:mm:ss", where tt
                // is 오전 or 오후; SaveLicenseKeyToRegistryAndFile later keeps only the first 8 digits
                // of the date part.
                string regDate = now.ToString("yyyy-MM-dd tt hh:mm:ss", krCulture);
   
                // A reinstall keeps the earlier n_db_date from the server as the reinstall date;
                // GetPreviousRegDate falls back to the current time if the download fails.
                string r_reg_date = reinstall_ok == "1" ? GetPreviousRegDate(TXT_LICENSE_SN.Text) : regDate;

                bool isReinstall = reinstall_ok == "1";
                // The update method is async void and is not awaited. It catches and reports its
                // own errors, so this handler returns while a volume registration may still be
                // waiting for the public IP lookup.
                UpdateLicenseInfoOnFTP(TXT_LICENSE_SN.Text, regDate, r_reg_date, TXT_USE_SITE.Text, TXT_ADDRESS.Text, TXT_COMPANY.Text, TXT_EN_NAME.Text, TXT_TEL.Text, CB_SITE.Text, combo2.Text, isReinstall);
                
            }
            catch (Exception ex)
            {
                NotificationForm.ShowNotification($"오류 발생: {ex.Message}", this.Location);
            }
        }
        /// <summary>
        /// Rewrites the server license.xml and then the local keys. It loads the existing file, or
        /// starts an empty License root when FTP answers 550. Timed licenses keep their original
        /// registration date, and then the form fields and hardware ids are written. After the XML
        /// upload succeeds, an update marker is uploaded and SaveLicenseKeyToRegistryAndFile stores
        /// the local values and closes the form; a failure before that point leaves the form open.
        /// </summary>
        private async void UpdateLicenseInfoOnFTP(string licenseKey, string regDate, string r_reg_date, string useSite, string address, string company, string enName, string tel, string site, string s_site, bool isReinstall)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(licenseKey) || licenseKey.Length < 3 || !IsNumericLicenseKey(licenseKey))
                {
                    NotificationForm.ShowNotification("라이선스 번호가 올바르지 않습니다.", this.Location);
                    return;
                }

                string firstChar = licenseKey.Substring(0, 1);
                string firstTwoChars = licenseKey.Substring(0, 2);

                string baseUrl = $"{ftpServer}/Licenses/{firstChar}/{firstTwoChars}/{licenseKey}";
                string ftpFile = $"{baseUrl}/license.xml";
                // Path of a small marker file uploaded after a successful XML upload; its upload
                // errors are ignored.
                string updateFile = $"{baseUrl}/update";

                // 기존 XML 파일 다운로드 시도
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    var request = (FtpWebRequest)WebRequest.Create(ftpFile);
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    request.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                    using (var response = (FtpWebResponse)request.GetResponse())
                    using (var stream = response.GetResponseStream())
                    using (var reader = new StreamReader(stream))
                    {
                        xmlDoc.Load(reader); // 기존 XML 로드 성공
                    }
                }
                catch (WebException ex)
                {
                    // A 550 reply means the file is missing, so registration starts from an empty
                    // License root; any other FTP error is rethrown to the outer catch and nothing
                    // is uploaded.
                    if (ex.Message.Contains("550")) // 파일이 없으면 새로 생성
                    {
                        xmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><License></License>");
                    }
                    else
                    {
                        throw;
                    }
                }

                // 볼륨 라이선스 여부를 먼저 판단해 이후 공통 로직(mode/IP/기간 처리)에서 재사용합니다.
                string isVolumeValue = (xmlDoc.SelectSingleNode("/License/n_is_volume")?.InnerText ?? "0").Trim();
                // The volume flag is read from the server copy before any node is written, so the
                // same decision drives the mode, IP and hardware steps below.
                bool isVolumeLicense = isVolumeValue == "1";

                // 기존 라이선스 기간 정보(15일 트라이얼/365일)는 유지하고 만료일을 보존합니다.
                string serverLicenseType = (xmlDoc.SelectSingleNode("/License/n_ok")?.InnerText ?? "0").Trim();
                // By default the new registration date becomes n_db_date; the timed branch below
                // replaces it so that re-registering cannot restart the license period.
                string effectiveRegDate = regDate;
                if (GetTimedLicenseDays(serverLicenseType) > 0)
                {
                    string versionValue = (xmlDoc.SelectSingleNode("/License/n_version")?.InnerText ?? "").Trim();
                    if (versionValue == "1")
                    {
                        string timedType;
                        DateTime existingTimedLicenseRegDate;
                        DateTime existingTimedLicenseExpire;
                        string timedLicenseValidationMessage;
                        // The timed license is checked again at registration time, since it may
                        // have expired after the confirm step; an expired license stops here
                        // before anything is uploaded.
                        if (!TryValidateExistingTimedLicense(xmlDoc, out timedType, out existingTimedLicenseRegDate, out existingTimedLicenseExpire, out timedLicenseValidationMessage))
                        {
                            NotificationForm.ShowNotification(timedLicenseValidationMessage, this.Location);
                            return;
                        }

                        // The kept registration date has no time part, so the serialized value
                        // ends in 오전 12:00:00 while the date digits stay the original ones.
                        effectiveRegDate = existingTimedLicenseRegDate.ToString("yyyy-MM-dd tt hh:mm:ss", new System.Globalization.CultureInfo("ko-KR"));
                    }
                }

                // 최소 정보(mode) + 현재 입력값 저장
                if (xmlDoc.SelectSingleNode("/License/mode") == null)
                {
                    UpdateOrCreateNode(xmlDoc, "/mode", isVolumeLicense ? "volume_ip" : "legacy_hw");
                }

                // Every registration marks the license as version 1, which enables the timed-date
                // check and the reinstall matching on later runs.
                UpdateOrCreateNode(xmlDoc, "/n_version", "1");
                UpdateOrCreateNode(xmlDoc, "/n_sname", useSite);
                UpdateOrCreateNode(xmlDoc, "/n_add", address);
                UpdateOrCreateNode(xmlDoc, "/n_company", company);
                UpdateOrCreateNode(xmlDoc, "/n_register", enName);
                UpdateOrCreateNode(xmlDoc, "/n_tel", tel);
                UpdateOrCreateNode(xmlDoc, "/n_db_date", effectiveRegDate);
                if (isReinstall)
                {
                    // n_r_date is written only on the reinstall path; a new installation leaves
                    // any earlier n_r_date untouched.
                    UpdateOrCreateNode(xmlDoc, "/n_r_date", r_reg_date);
                }
                UpdateOrCreateNode(xmlDoc, "/n_site", site);
                UpdateOrCreateNode(xmlDoc, "/n_s_site", s_site);

                // Volume licenses additionally record this network's public IP and an IP-to-key
                // index before the hardware ids are stored.
                if (isVolumeLicense)
                {
                    // IP 조회는 폼 종료로 인해 CancellationToken을 받는 메서드가 취소될 수 있으므로,
                    // 취소되지 않는 CancellationToken.None으로 호출합니다.
                    string publicIp = await GetPublicIpAsync(CancellationToken.None);
                    if (string.IsNullOrWhiteSpace(publicIp))
                    {
                        // 공인 IP를 얻지 못하면 등록을 중단합니다(폼 종료/비동기 취소와 충돌 방지).
                        NotificationForm.ShowNotification(
                            "공인 IP 조회 실패: 학교망에서 IP 조회 사이트 접속이 차단되었거나 지연되고 있습니다.",
                            this.Location);
                        // Returning here skips the XML upload and the local save, so neither the
                        // server nor this machine is changed and the form stays open.
                        return;
                    }

                    // 볼륨 라이선스 IP 정책
                    // 1) 등록된 IP 목록(registeredPublicIps/ip) 유지/추가
                    // 2) 호환성을 위해 기존 단일 IP(registeredPublicIp)는 비어 있을 때만 설정(덮어쓰지 않음)
                    // 3) system_uuid/bios_serial/disk_serial/mac_address 저장

                    string existingRegisteredIp = (xmlDoc.SelectSingleNode("/License/registeredPublicIp")?.InnerText ?? "").Trim();
                    // The single registeredPublicIp is set only when it is empty, so it keeps the
                    // first IP ever registered while the list below collects all of them.
                    if (string.IsNullOrWhiteSpace(existingRegisteredIp))
                    {
                        UpdateOrCreateNode(xmlDoc, "/registeredPublicIp", publicIp);
                    }

                    // Entries are compared after trimming and without regard to case; an IP
                    // already in the list is not added a second time.
                    bool exists = false;
                    var existingIpNodes = xmlDoc.SelectNodes("/License/registeredPublicIps/ip");
                    if (existingIpNodes != null)
                    {
                        foreach (XmlNode ipNode in existingIpNodes)
                        {
                            string v = ipNode?.InnerText ?? "";
                            if (string.Equals(v.Trim(), publicIp, StringComparison.OrdinalIgnoreCase))
                            {
                                exists = true;
                                break;
                            }
                        }
                    }

                    if (!exists)
                    {
                        var listNode = xmlDoc.SelectSingleNode("/License/registeredPublicIps");
                        if (listNode == null)
                        {
                            // The list element is created under the License root on first use,
                            // because SelectNodes above found nothing to append to.
                            listNode = xmlDoc.CreateElement("registeredPublicIps");
                            xmlDoc.DocumentElement.AppendChild(listNode);
                        }

                        XmlNode ipNodeToAdd = xmlDoc.CreateElement("ip");
                        ipNodeToAdd.InnerText = publicIp;
                        listNode.AppendChild(ipNodeToAdd);
                    }

                    // 새 IP 목록 인덱스(라이선스 키 기준) 업로드: licenseKey.txt
                    // license.xml은 덮어쓰지 않음
                    UploadIpIndexLicenseKey(publicIp, licenseKey);

                    UpdateOrCreateNode(xmlDoc, "/system_uuid", GetSystemUUID());
                    UpdateOrCreateNode(xmlDoc, "/bios_serial", GetBiosSerial());
                    UpdateOrCreateNode(xmlDoc, "/disk_serial", GetDiskSerial());
                    UpdateOrCreateNode(xmlDoc, "/mac_address", GetMacAddress());

                    // GetCpuSerial also refreshes BS_SN and the serial text box as a side effect
                    // while supplying the value stored in n_mac.
                    UpdateOrCreateNode(xmlDoc, "/n_mac", GetCpuSerial());
                }
                else
                {
                    UpdateOrCreateNode(xmlDoc, "/system_uuid", GetSystemUUID());
                    UpdateOrCreateNode(xmlDoc, "/bios_serial", GetBiosSerial());
                    UpdateOrCreateNode(xmlDoc, "/disk_serial", GetDiskSerial());
                    UpdateOrCreateNode(xmlDoc, "/mac_address", GetMacAddress());
                    // Only the non-volume path stores the board serial.
                    UpdateOrCreateNode(xmlDoc, "/board_serial", GetBoardSerial()); // 메인보드 식별번호 추가
                    UpdateOrCreateNode(xmlDoc, "/n_mac", GetCpuSerial());
                }





                // 전체 XML 파일을 FTP에 업로드
                var uploadRequest = (FtpWebRequest)WebRequest.Create(ftpFile);
                uploadRequest.Method = WebRequestMethods.Ftp.UploadFile;
                uploadRequest.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                using (var uploadStream = uploadRequest.GetRequestStream())
                using (var writer = new StreamWriter(uploadStream, Encoding.UTF8))
                {
                    // The XML is written into the request stream and the writer is disposed before
                    // GetResponse, so the upload is complete before the server reply is awaited.
                    xmlDoc.Save(writer);
                }

                // The success notice appears only after the server has answered the upload; an FTP
                // error from GetResponse goes to the outer catch instead.
                using (FtpWebResponse uploadResponse = (FtpWebResponse)uploadRequest.GetResponse())
                {
                    NotificationForm.ShowNotification("라이선스 등록 완료", this.Location);
                }

                // 업데이트 파일 업로드
                try
                {
                    // Uploads the fixed text "Updated" to the marker file; any failure is
                    // swallowed and the local save still follows.
                    var updateRequest = (FtpWebRequest)WebRequest.Create(updateFile);
                    updateRequest.Method = WebRequestMethods.Ftp.UploadFile;
                    updateRequest.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                    byte[] data = Encoding.UTF8.GetBytes("Updated");
                    updateRequest.ContentLength = data.Length;

                    using (var updateStream = updateRequest.GetRequestStream())
                    {
                        updateStream.Write(data, 0, data.Length);
                    }

                    // After this marker step, SaveLicenseKeyToRegistryAndFile runs with the
                    // effective registration date and the server's n_obj type; it is reached only
                    // when the XML upload succeeded.
                    using (var updateResponse = (FtpWebResponse)updateRequest.GetResponse()) { }
                }
                catch (Exception)
                {
                }

                // 로컬 레지스트리, 파일에 저장
                SaveLicenseKeyToRegistryAndFile(licenseKey, effectiveRegDate, isReinstall, serverLicenseType);
            }
            catch (Exception ex)
            {
                // Any failure before the local save, such as a download, upload or hardware query
                // exception, only shows a notice; no local keys are written and the form stays
                // open for another try.
                NotificationForm.ShowNotification($"라이선스 정보 업데이트 중 오류 발생: {ex.Message}", this.Location);
            }
        }

        /// <summary>
        /// Uploads a file licenseKey.txt holding the trimmed key under Licenses/IP/{first
        /// octet}/{ip}/. For an address whose first dotted part is 10, the file goes under
        /// Licenses/IP/10/ in a folder named after the full address. An existing file is replaced,
        /// so the most recent key wins, and every error is swallowed.
        /// </summary>
        private void UploadIpIndexLicenseKey(string publicIp, string licenseKey)
        {
            try
            {
                string ipFirstSeg = publicIp.Split('.')[0];

                string basePath = $"{ftpServer}/Licenses/IP/{ipFirstSeg}/{publicIp}";
                string indexFileUrl = $"{basePath}/licenseKey.txt";

                // 디렉터리 먼저 보장(있으면 550이 나는데, 이건 정상으로 간주)
                EnsureFtpDirectory($"{ftpServer}/Licenses/");
                // The directories are created one level at a time from the top, since each FTP
                // make-directory request creates a single folder whose parent must already exist.
                EnsureFtpDirectory($"{ftpServer}/Licenses/IP/");
                EnsureFtpDirectory($"{ftpServer}/Licenses/IP/{ipFirstSeg}/");
                EnsureFtpDirectory($"{ftpServer}/Licenses/IP/{ipFirstSeg}/{publicIp}/");

                var req = (FtpWebRequest)WebRequest.Create(indexFileUrl);
                req.Method = WebRequestMethods.Ftp.UploadFile;
                req.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                // ContentLength is set from the encoded bytes so the FTP upload knows its exact
                // size.
                byte[] data = Encoding.UTF8.GetBytes(licenseKey.Trim());
                req.ContentLength = data.Length;

                using (var s = req.GetRequestStream())
                    s.Write(data, 0, data.Length);

                using (var res = (FtpWebResponse)req.GetResponse()) { }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends one FTP make-directory request. A 550 reply, which usually means the folder
        /// already exists, is ignored; other FTP errors are rethrown to the caller.
        /// </summary>
        private void EnsureFtpDirectory(string dirUrl)
        {
            try
            {
                var req = (FtpWebRequest)WebRequest.Create(dirUrl);
                req.Method = WebRequestMethods.Ftp.MakeDirectory;
                req.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                using (var res = (FtpWebResponse)req.GetResponse()) { }
            }
            catch (WebException ex)
            {
                // 이미 있으면 550인 경우가 많으니 무시
                if (!ex.Message.Contains("550"))
                    throw;
            }
        }

        /// <summary>
        /// Sets the text of a node given as "/name" or "/a/b". An absolute path such as "/n_sname"
        /// matches only a root element of that name, so under a License root the search finds
        /// nothing and the walk below runs. That walk reuses or creates each named child starting
        /// from the root, so "/n_sname" ends up as /License/n_sname, and a second call overwrites
        /// the same element.
        /// </summary>
        private void UpdateOrCreateNode(XmlDocument doc, string xpath, string value)
        {
            var node = doc.SelectSingleNode(xpath);
            if (node == null)
            {
                var parts = xpath.TrimStart('/').Split('/');
                // Both ways of loading the document guarantee a root element, which the walk needs
                // as its starting point.
                XmlNode current = doc.DocumentElement; // 항상 /License 하위에서 생성

                foreach (var part in parts)
                {
                    var child = current.SelectSingleNode(part);
                    if (child == null)
                    {
                        child = doc.CreateElement(part);
                        current.AppendChild(child);
                    }
                    current = child;
                }
                node = current;
            }
            node.InnerText = value;
        }
        /// <summary>
        /// Stores six derived numbers on the local machine. They come from the key, the fixed value
        /// cc, the registration date digits ff, the license type and aa, which is built from BS_SN.
        /// They go into the lanrotoLicense and WinMonth files next to the executable and into the
        /// clfnavikey, clfkey, lanrotoMonth and lanrotoYear registry values.
        /// CheckIfValidLicenseExists reverses these formulas, so they must stay in step with it.
        /// The method closes the form at the end.
        /// </summary>
        private void SaveLicenseKeyToRegistryAndFile(string licenseKey, string regDate, bool isReinstall, string licenseTypeValue)
        {
            // BS_SN의 앞 8자리를 ASCII 값으로 변환한 더미 문자열(aa) 생성
            string aa = "";
            // aa is the last decimal digit of the ASCII code of each of the first 8 characters of
            // BS_SN, or of all of them when there are 8 or fewer. For "AB12" the codes are 65, 66,
            // 49 and 50, which gives "5690"; the "0" fallback id gives its code 48 and so "8".
            if (BS_SN.Length > 8)
            {
                string BS_SN2 = BS_SN.Substring(0, 8);
                byte[] asciiCodes = Encoding.ASCII.GetBytes(BS_SN2);
                foreach (byte code in asciiCodes)
                {
                    aa += Right(code.ToString(), 1);
                }
            }
            else
            {
                byte[] asciiCodes = Encoding.ASCII.GetBytes(BS_SN);
                try
                {
                    foreach (var code in asciiCodes)
                    {
                        aa += Right(code.ToString(), 1);
                    }
                }
                catch
                {
                    aa = "0";
                }
            }

            // 기준 날짜 변환: 예) "20221021"
            string cc = "20221021";

            // --- 첫 번째 저장: 클라이언트 측 라이선스 파일 처리 ---
            // 라이선스 키와 기준 날짜의 합에 39를 곱한 값에서,
            // 참조값 aa를 차감하여 값을 계산함.
            BigInteger firstValue = (BigInteger)((long.Parse(licenseKey) + long.Parse(cc)) * 39 - long.Parse(aa));

            // 파일시스템에 클라이언트 라이선스 파일 생성
            string file = Path.Combine(Application.StartupPath, "lanrotoLicense");
            // An existing file is deleted and recreated before writing, so it only ever holds the
            // newest value.
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }
            var f1 = System.IO.File.Create(file);
            f1.Close();
            if (System.IO.File.Exists(file))
            {
                System.IO.File.WriteAllText(file, firstValue.ToString());
            }

            // --- 두 번째 저장: 레지스트리 항목 clfnavikey 저장 ---
            // 동일한 연산에 기준 date와 aa를 더하는 방식
            BigInteger secondValue = (BigInteger)((long.Parse(licenseKey) + long.Parse(cc)) * 93 + long.Parse(aa));

            // 레지스트리 항목 저장
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            // clfnavikey holds (key + cc) * 93 + aa; with the same example, 20233366 * 93 + 5690 =
            // 1881708728.
            rk.SetValue("clfnavikey", secondValue.ToString());
            rk.Close();

            // --- 세 번째 저장: 레지스트리 항목 clfkey 저장 ---
            BigInteger thirdValue = (BigInteger)(39 * long.Parse(aa) + 5);
            rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            // clfkey holds 39 * aa + 5, so aa 5690 gives 221915; CheckIfValidLicenseExists gets aa
            // back as (221915 - 5) / 39 = 5690.
            rk.SetValue("clfkey", thirdValue.ToString());
            rk.Close();

            // 추가 정보: clfversion은 "1"(구버전 확인 용도)
            rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            // Marks the local keys as version 1.
            rk.SetValue("clfversion", "1");
            rk.Close();

            // 클라이언트 유효기간 저장
            // --- 네 번째 저장: 레지스트리 항목 lanrotoMonth 저장 ---
            // 열쇠 생성일: 등록일의 앞 8글자 (예: "20240217")
            string ff = (regDate).Replace("-", "");
            // Removing the hyphens and keeping 8 characters turns the yyyy-MM-dd prefix of regDate
            // into a yyyyMMdd number, ff, that long.Parse can read.
            ff = Left(ff, 8);
            // 저장할 lanrotoMonth 값: ((열쇠 생성일 * 20221024) + aa)
            BigInteger fourthValue = (BigInteger)(long.Parse(ff) * 20221024 + long.Parse(aa));
            // 1) HKLM Policies에 쓰기 시도 (표준 위치)
            try
            {
                // lanrotoMonth holds ff * 20221024 + aa. It is written under HKLM Policies first,
                // and if that throws, for example without administrator rights, under HKCU Search;
                // the readers below look in the same two places in the same order.
                RegistryKey rk2 = Registry.LocalMachine
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Policies");
                rk2.SetValue("lanrotoMonth", fourthValue.ToString());
                rk2.Close();
            }
            catch
            {
                // 2) HKCU Search에 대체 저장 (관리자 권한 없는 환경 폴백)
                RegistryKey rk2 = Registry.CurrentUser
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Search");
                rk2.SetValue("lanrotoMonth", fourthValue.ToString());
                rk2.Close();
            }
            // --- 다섯 번째 저장: WinMonth 파일 저장 ---
            // 파일에 저장할 값: (열쇠 생성일 * 42012202) - aa
            BigInteger fifthValue = (BigInteger)(long.Parse(ff) * 42012202 - long.Parse(aa));
            // WinMonth holds ff * 42012202 - aa, written as a fresh file next to the executable.
            string file2 = Path.Combine(Application.StartupPath, "WinMonth");
            if (System.IO.File.Exists(file2))
            {
                System.IO.File.Delete(file2);
            }
            var f2 = System.IO.File.Create(file2);
            f2.Close();
            if (System.IO.File.Exists(file2))
            {
                System.IO.File.WriteAllText(file2, fifthValue.ToString());
            }

            // --- 여섯 번째 저장: 라이선스 유형에 따른 레지스트리 항목 lanrotoYear ---
            long langtype;
            // 라이선스 타입에 따라 값 설정: "1"이면 langtype=1, "2"이면 langtype=2, 그 외는 0
            string licenseType = (licenseTypeValue ?? "0").Trim();
            // langtype follows the server's n_ok: 1 for a one-year license, 2 for a trial and 0
            // for anything else; CheckIfValidLicenseExists recovers it as a multiple of ff.
            if (licenseType == "1")
                langtype = 1;
            else if (licenseType == "2")
                langtype = 2;
            else
                langtype = 0;

            // A reinstall also leaves the value "reinstall" in clfpublickey.
            if (isReinstall)
            {
                RegistryKey np = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
                np.SetValue("clfpublickey", "reinstall");
                np.Close();
            }
            // 최종 값 계산: langtype * (ff 값) + firstValue + secondValue + aa
            BigInteger sixthValue = (BigInteger)(langtype * long.Parse(ff)) + firstValue + secondValue + (BigInteger)long.Parse(aa);

            // lanrotoYear = langtype * ff + first + second + aa. Subtracting the file value,
            // clfnavikey and aa leaves langtype * ff, because the -aa in the first value cancels
            // the +aa in the second; this sum is what CheckIfValidLicenseExists tests.
            try
            {
                RegistryKey rk6 = Registry.LocalMachine
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Policies");
                rk6.SetValue("lanrotoYear", sixthValue.ToString());
                rk6.Close();
            }
            catch
            {
                RegistryKey rk2 = Registry.CurrentUser
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Search");
                rk2.SetValue("lanrotoYear", sixthValue.ToString());
                rk2.Close();
            }
            // The form closes only after every local value has been written; an exception before
            // this point leaves it open.
            this.Close();
        }
        // 라이선스 유형을 FTP에서 가져오는 헬퍼 메서드
        private string GetNOKValueFromFTP(string licenseKey)
        {
            // Downloads the license XML and returns its n_ok text as stored, untrimmed. A
            // non-numeric key, a missing node or any error, including a one-digit key failing at
            // Substring, gives "0".
            try
            {
                if (!IsNumericLicenseKey(licenseKey))
                {
                    return "0";
                }
                // 첫 번째 숫자와 두 번째 숫자 추출
                string firstChar = licenseKey.Substring(0, 1);
                string firstTwoChars = licenseKey.Substring(0, 2);

                // FTP 경로 생성
                string baseUrl = $"{ftpServer}/Licenses/{firstChar}/{firstTwoChars}/{licenseKey}";
                string ftpFile = $"{baseUrl}/license.xml";

                // FTP 요청 생성
                var request = (FtpWebRequest)WebRequest.Create(ftpFile);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                using (var response = (FtpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    string xmlContent = reader.ReadToEnd();

                    // XML 데이터 파싱
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlContent);

                    // <n_ok> 태그에서 라이선스 유형 값 가져오기
                    string licenseType = xmlDoc.SelectSingleNode("/License/n_ok")?.InnerText ?? "0";
                    return licenseType;
                }
            }
            catch
            {
                // 오류 발생 시 기본값 반환
                return "0";
            }
        }
        /// <summary>
        /// Returns n_ok of the server license as an integer. It has no catch, so a network error, a
        /// missing node (null passed to int.Parse), non-numeric text or a one-digit key all throw
        /// to the caller.
        /// </summary>
        private int GetLicenseType(string licenseKey)
        {
            // 기존의 FTP 다운로드와 XML 파싱 로직을 그대로 사용
            if (!IsNumericLicenseKey(licenseKey))
            {
                throw new ArgumentException("라이선스 번호가 올바르지 않습니다.", nameof(licenseKey));
            }
            string firstChar = licenseKey.Substring(0, 1);
            string firstTwoChars = licenseKey.Substring(0, 2);
            string baseUrl = $"{ftpServer}/Licenses/{firstChar}/{firstTwoChars}/{licenseKey}";
            string ftpFile = $"{baseUrl}/license.xml";

            var request = (FtpWebRequest)WebRequest.Create(ftpFile);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = new NetworkCredential(ftpUser, ftpPassword);

            using (var response = (FtpWebResponse)request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var reader = new StreamReader(stream))
            {
                string xmlContent = reader.ReadToEnd();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlContent);
                string licenseType = xmlDoc.SelectSingleNode("/License/n_ok")?.InnerText;
                return int.Parse(licenseType);
            }
        }
        /// <summary>
        /// Returns the stored n_db_date text, which is null when the node is absent. Any download
        /// or parse failure instead returns the current time in the same ko-KR "yyyy-MM-dd tt
        /// hh:mm:ss" form used for new registrations.
        /// </summary>
        private string GetPreviousRegDate(string licenseKey)
        {
            try
            {
                if (!IsNumericLicenseKey(licenseKey))
                {
                    throw new ArgumentException("라이선스 번호가 올바르지 않습니다.", nameof(licenseKey));
                }
                // 첫 번째 숫자와 두 번째 숫자 추출
                string firstChar = licenseKey.Substring(0, 1);
                string firstTwoChars = licenseKey.Substring(0, 2);

                // FTP 경로 생성
                string baseUrl = $"{ftpServer}/Licenses/{firstChar}/{firstTwoChars}/{licenseKey}";
                string ftpFile = $"{baseUrl}/license.xml";

                // FTP 요청 생성
                var request = (FtpWebRequest)WebRequest.Create(ftpFile);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                // FTP 응답 읽기
                using (var response = (FtpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    // XML 데이터 읽기
                    string xmlContent = reader.ReadToEnd();

                    // XML 파싱
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlContent);

                    // 기존 라이선스 등록일 가져오기
                    string regDate = xmlDoc.SelectSingleNode("/License/n_db_date")?.InnerText;
                    return regDate;
                }
            }
            catch (Exception)
            {
                return DateTime.Now.ToString("yyyy-MM-dd tt hh:mm:ss", new System.Globalization.CultureInfo("ko-KR"));
            }
        }
        /// <summary>
        /// Fills the input fields from the server copy for a reinstall. A missing node sets the
        /// text to null, which leaves the box empty. Setting CB_SITE or combo2 to text that matches
        /// a list item selects that item, which runs the handlers that set txtsite and txtsite2.
        /// Errors only show a notice.
        /// </summary>
        private void LoadExistingLicenseInfo(string licenseKey)
        {
            try
            {
                if (!IsNumericLicenseKey(licenseKey))
                {
                    throw new ArgumentException("라이선스 번호가 올바르지 않습니다.", nameof(licenseKey));
                }
                // 첫 번째 숫자와 두 번째 숫자 추출
                string firstChar = licenseKey.Substring(0, 1);
                string firstTwoChars = licenseKey.Substring(0, 2);

                // FTP 경로 생성
                string baseUrl = $"{ftpServer}/Licenses/{firstChar}/{firstTwoChars}/{licenseKey}";
                string ftpFile = $"{baseUrl}/license.xml";

                // FTP 요청 생성
                var request = (FtpWebRequest)WebRequest.Create(ftpFile);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new NetworkCredential(ftpUser, ftpPassword);

                // FTP 응답 읽기
                using (var response = (FtpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    // XML 데이터 읽기
                    string xmlContent = reader.ReadToEnd();
                    // XML 파싱
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlContent);

                    // 기존 라이선스 정보 가져오기
                    TXT_USE_SITE.Text = xmlDoc.SelectSingleNode("/License/n_sname")?.InnerText;
                    TXT_ADDRESS.Text = xmlDoc.SelectSingleNode("/License/n_add")?.InnerText;
                    TXT_COMPANY.Text = xmlDoc.SelectSingleNode("/License/n_company")?.InnerText;
                    TXT_EN_NAME.Text = xmlDoc.SelectSingleNode("/License/n_register")?.InnerText;
                    TXT_TEL.Text = xmlDoc.SelectSingleNode("/License/n_tel")?.InnerText;
                    CB_SITE.Text = xmlDoc.SelectSingleNode("/License/n_site")?.InnerText;
                    combo2.Text = xmlDoc.SelectSingleNode("/License/n_s_site")?.InnerText;
                }
            }
            catch (Exception ex)
            {
                NotificationForm.ShowNotification($"기존 라이선스 정보 로드 중 오류 발생: {ex.Message}", this.Location);
            }
        }

        /// <summary>
        /// Empties the text boxes and resets both combo boxes; index 0 of combo2 is its first
        /// category, so its handler sets txtsite2 to "1", while index 0 of CB_SITE is the
        /// placeholder and leaves txtsite as it was.
        /// </summary>
        private void ClearLicenseInfoFields()
        {
            TXT_USE_SITE.Text = "";
            TXT_ADDRESS.Text = "";
            TXT_COMPANY.Text = "";
            TXT_EN_NAME.Text = "";
            TXT_TEL.Text = "";
            CB_SITE.SelectedIndex = 0;
            combo2.SelectedIndex = 0;

        }

        /// <summary>
        /// Returns the hardware address of the first interface that is up, in the order the system
        /// lists them, as hex digits without separators; with no active interface or on error it
        /// returns the fixed colon-separated zero text.
        /// </summary>
        private string GetMacAddress()
        {
            try
            {
                string macAddress = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                    .Select(nic => nic.GetPhysicalAddress().ToString())
                    .FirstOrDefault();

                return macAddress ?? "00:00:00:00:00:00";
            }
            catch
            {
                return "00:00:00:00:00:00";
            }
        }
        /// <summary>
        /// Returns the UUID of the first WMI Win32_ComputerSystemProduct row, or "UNKNOWN" when
        /// there is no row or the query fails.
        /// </summary>
        private string GetSystemUUID()
        {
            try
            {
                string query = "SELECT UUID FROM Win32_ComputerSystemProduct";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    return obj["UUID"].ToString();
                }
                return "UNKNOWN";
            }
            catch
            {
                return "UNKNOWN";
            }
        }
        /// <summary>
        /// Returns the first BIOS serial number from WMI, or "UNKNOWN"; a null SerialNumber makes
        /// ToString throw, which the catch also turns into "UNKNOWN".
        /// </summary>
        private string GetBiosSerial()
        {
            try
            {
                string query = "SELECT SerialNumber FROM Win32_BIOS";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    return obj["SerialNumber"].ToString();
                }
                return "UNKNOWN";
            }
            catch
            {
                return "UNKNOWN";
            }
        }

        /// <summary>
        /// Returns the serial number of the first disk drive WMI lists, or "UNKNOWN" on no rows or
        /// any failure.
        /// </summary>
        private string GetDiskSerial()
        {
            try
            {
                string query = "SELECT SerialNumber FROM Win32_DiskDrive";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    return obj["SerialNumber"].ToString();
                }
                return "UNKNOWN";
            }
            catch
            {
                return "UNKNOWN";
            }
        }
        /// <summary>
        /// Reads the first non-null ProcessorId from WMI and stores it in BS_SN as well as
        /// returning it. With no id or on error it sets BS_SN to "0" and returns "UNKNOWN". The
        /// finally block copies BS_SN into TXT_SERIAL_SN in every case, so the method must run on
        /// the UI thread.
        /// </summary>
        private string GetCpuSerial()
        {
            try
            {
                string query = "SELECT ProcessorId FROM Win32_Processor";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    // Processors with a null id are skipped, so on a multi-processor machine the
                    // first one that reports an id is used.
                    if (obj["ProcessorId"] != null)
                    {
                        string processorId = obj["ProcessorId"].ToString();
                        BS_SN = processorId;
                        return processorId;
                    }
                }
                BS_SN = "0";
                return "UNKNOWN";
            }
            catch
            {
                BS_SN = "0";
                return "UNKNOWN";
            }
            finally
            {
                TXT_SERIAL_SN.Text = BS_SN;
            }
        }

        /// <summary>
        /// Returns the first non-blank, trimmed base board serial number from WMI, or "UNKNOWN";
        /// the searcher is disposed by the using block.
        /// </summary>
        private string GetBoardSerial()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard"))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        string sn = obj["SerialNumber"]?.ToString();
                        if (!string.IsNullOrWhiteSpace(sn))
                            return sn.Trim();
                    }
                    return "UNKNOWN";
                }
            }
            catch
            {
                return "UNKNOWN";
            }
        }

        /// <summary>
        /// Sets BS_SN to the trimmed serial of the last base board WMI returns, since each loop
        /// pass overwrites it, or to "0" when that is empty or the query fails.
        /// </summary>
        private void base_serialnum()
        {
            string query = "SELECT * FROM Win32_BaseBoard";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            try
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    BS_SN = obj["SerialNumber"].ToString().Trim();
                }
                if (BS_SN == "" || BS_SN == null)
                    BS_SN = "0";
            }
            catch
            {
                BS_SN = "0";
            }
        }
        /// <summary>
        /// Returns the last Length characters, or the whole string when it is shorter; Right("65",
        /// 1) is "5", which is how each aa digit is taken.
        /// </summary>
        public static string Right(string str, int Length)
        {
            if (str.Length < Length)
                Length = str.Length;
            return str.Substring(str.Length - Length, Length);
        }

        /// <summary>
        /// Returns the first Length characters, or the whole string when it is shorter; Left is how
        /// the 8 date digits are cut from the registration date.
        /// </summary>
        public static string Left(string str, int Length)
        {
            if (str.Length < Length)
                Length = str.Length;
            return (str.Substring(0, Length));
        }
        private void TXT_ADDRESS_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handler of the cancel button. After a Yes, the form only closes when its owner's type
        /// name contains "Settings", when the registry holds a licenseLastOnlineOk value, or when
        /// the local keys pass CheckIfValidLicenseExists. Otherwise the whole process exits with
        /// code 0.
        /// </summary>
        private void BTN_CANCEL_Click(object sender, EventArgs e)
        {
            // '라이선스 등록 취소' 버튼 동작:
            // - 설정 화면에서 라이선스 등록 화면을 부른 경우: Dialog 취소로 이전 화면으로 복귀
            // - 그 외의 경우: 사용자 확인(MBoxYN) 후 유효한 라이선스가 없으면 프로그램 종료
            if (!MBoxYN("라이선스 등록을 취소하시겠습니까 ?"))
            {
                return;
            }

            // The owner test uses the runtime type name, so any owner class whose name contains
            // "Settings" gets the plain dialog cancel.
            if (this.Owner != null && this.Owner.GetType().Name.Contains("Settings"))
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            // 온라인 확인 기록(licenseLastOnlineOk)이 있으면
            // '취소' 버튼으로 프로그램을 종료시키지 않고 창만 닫습니다.
            try
            {
                // A missing clfplatform key gives a null rk and so an empty lastOk, which moves on
                // to the local key check.
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform"))
                {
                    string lastOk = rk?.GetValue("licenseLastOnlineOk")?.ToString() ?? "";
                    if (!string.IsNullOrWhiteSpace(lastOk))
                    {
                        DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }
                }
            }
            catch
            {
                // 레지스트리 접근 실패 시 아래 기존 로직으로 진행
            }

            if (CheckIfValidLicenseExists())
            {
                // 기존 유효한 라이선스가 있으면 창만 닫기
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                // Environment.Exit ends the whole process at once, not just this form.
                Environment.Exit(0);
            }
        }
        // 로컬 라이선스 검증: lanrotoLicense 파일/레지스트리 키 기반의 expire 검사
        private bool CheckIfValidLicenseExists()
        {
            // Reverses the formulas of SaveLicenseKeyToRegistryAndFile. It recovers aa from
            // clfkey, recovers ff from lanrotoMonth, and subtracts the file value, clfnavikey and
            // aa from lanrotoYear, which leaves langtype * ff. It is true only when that remainder
            // is 0, ff or 2 * ff, that is langtype 0, 1 or 2. Any missing value or parse error
            // gives false.
            try
            {
                using (var rk = Registry.CurrentUser.OpenSubKey(@"Software\clfplatform"))
                {
                    if (rk == null) return false;

                    string keyValue = rk.GetValue("clfnavikey")?.ToString();
                    string lanrotoKey = rk.GetValue("clfkey")?.ToString();

                    if (string.IsNullOrWhiteSpace(keyValue) || string.IsNullOrWhiteSpace(lanrotoKey))
                        return false;

                    string licenseFilePath = Path.Combine(Application.StartupPath, "lanrotoLicense");
                    if (!File.Exists(licenseFilePath))
                        return false;

                    string fileContent = File.ReadAllText(licenseFilePath).Trim();

                    BigInteger curKey = BigInteger.Parse(lanrotoKey);
                    // clfkey was stored as 39 * aa + 5, so this returns aa; in the worked example
                    // (221915 - 5) / 39 = 5690.
                    BigInteger licenseKey = (curKey - 5) / 39;
                    if (licenseKey <= 0)
                        return false;

                    string monthValue = ReadLanrotoMonthValue();
                    if (string.IsNullOrWhiteSpace(monthValue))
                        return false;

                    BigInteger curMonth = BigInteger.Parse(monthValue);
                    // lanrotoMonth was stored as ff * 20221024 + aa, so subtracting aa and
                    // dividing gives back the 8-digit date number ff.
                    BigInteger userDateKey = (curMonth - licenseKey) / 20221024;
                    if (userDateKey <= 0)
                        return false;

                    string yearValue = ReadLanrotoYearValue();
                    if (string.IsNullOrWhiteSpace(yearValue))
                        return false;

                    BigInteger curYear = BigInteger.Parse(yearValue);
                    BigInteger curFileInt = BigInteger.Parse(fileContent);
                    BigInteger curKeyInt = BigInteger.Parse(keyValue);

                    // With lanrotoYear = langtype * ff + file + clfnavikey + aa, the remainder is
                    // langtype * ff. A one-year license (langtype 1) leaves exactly ff, and a
                    // trial leaves 2 * ff.
                    BigInteger validCheck = curYear - curFileInt - curKeyInt - licenseKey;
                    if (validCheck == 0 || validCheck == userDateKey || validCheck == (userDateKey * 2))
                        return true;

                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads lanrotoMonth from HKLM Policies first and from HKCU Search second, the same two
        /// places SaveLicenseKeyToRegistryAndFile writes to; a blank or failing read gives "".
        /// </summary>
        private static string ReadLanrotoMonthValue()
        {
            try
            {
                using (RegistryKey rk2 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies"))
                {
                    string value = rk2?.GetValue("lanrotoMonth")?.ToString();
                    if (!string.IsNullOrWhiteSpace(value))
                        return value;
                }
            }
            catch
            {
            }

            try
            {
                using (RegistryKey rk3 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Search"))
                {
                    return rk3?.GetValue("lanrotoMonth")?.ToString() ?? "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reads lanrotoYear with the same HKLM-then-HKCU order as ReadLanrotoMonthValue, and
        /// returns "" when neither location holds a value.
        /// </summary>
        private static string ReadLanrotoYearValue()
        {
            try
            {
                using (RegistryKey rk3 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies"))
                {
                    string value = rk3?.GetValue("lanrotoYear")?.ToString();
                    if (!string.IsNullOrWhiteSpace(value))
                        return value;
                }
            }
            catch
            {
            }

            try
            {
                using (RegistryKey rk4 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Search"))
                {
                    return rk4?.GetValue("lanrotoYear")?.ToString() ?? "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Shows a Yes/No box owned by this form with the program name as caption; it returns true
        /// only for Yes.
        /// </summary>
        public bool MBoxYN(string text)
        {
            DialogResult result = MessageBox.Show(this, text, Program.programName, MessageBoxButtons.YesNo);
            return result == DialogResult.Yes;
        }
        /// <summary>
        /// Has an empty body, so it changes nothing about closing.
        /// </summary>
        private void LicenceForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

        }
        /// <summary>
        /// Writes the same local files and registry values as SaveLicenseKeyToRegistryAndFile, with
        /// three differences. The key comes from CLFPASS, the date digits come from the current
        /// time, and langtype is always 0, so CheckIfValidLicenseExists finds a remainder of 0. It
        /// writes no clfpublickey value and closes the form at the end.
        /// </summary>
        private void License_reg()
        {
            // 참조값 aa 생성 (BS_SN의 앞 8자리를 ASCII 변환한 더미값)
            string aa = "";
            if (BS_SN.Length > 8)
            {
                string BS_SN2 = BS_SN.Substring(0, 8);
                byte[] asciiCodes = Encoding.ASCII.GetBytes(BS_SN2);
                foreach (byte code in asciiCodes)
                {
                    aa += Right(code.ToString(), 1);
                }
            }
            else
            {
                byte[] asciiCodes = Encoding.ASCII.GetBytes(BS_SN);
                try
                {
                    foreach (var code in asciiCodes)
                    {
                        aa += Right(code.ToString(), 1);
                    }
                }
                catch
                {
                    aa = "0";
                }
            }

            // 기준 날짜 변환 (고정값)
            string cc = "20221021";

            // --- 첫 번째 저장: 클라이언트 측 라이선스 파일 처리 ---
            // 공식: (licenseKey + cc) * 39 - aa
            BigInteger firstValue = (BigInteger)((long.Parse(CLFPASS) + long.Parse(cc)) * 39 - long.Parse(aa));

            // 라이선스 파일을 파일 시스템에 저장
            string file = Path.Combine(Application.StartupPath, "lanrotoLicense");
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }
            var f1 = System.IO.File.Create(file);
            f1.Close();
            if (System.IO.File.Exists(file))
            {
                System.IO.File.WriteAllText(file, firstValue.ToString());
            }

            // --- 두 번째 저장: 레지스트리 항목 clfnavikey 저장 ---
            // 공식: (licenseKey + cc) * 93 + aa
            BigInteger secondValue = (BigInteger)((long.Parse(CLFPASS) + long.Parse(cc)) * 93 + long.Parse(aa));
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            rk.SetValue("clfnavikey", secondValue.ToString());
            rk.Close();

            // --- 세 번째 저장: 레지스트리 항목 clfkey 저장 ---
            // 공식: 39 * aa + 5
            BigInteger thirdValue = (BigInteger)(39 * long.Parse(aa) + 5);
            rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            rk.SetValue("clfkey", thirdValue.ToString());
            rk.Close();

            // (참조 날짜를 업데이트) 예: "20240217"
            DateTime currentDate = DateTime.Now;
            // DateTime.Now.ToString() follows the current culture, so the first 8 characters are
            // yyyyMMdd digits only when the culture's short date is yyyy-MM-dd, as it is for
            // ko-KR; long.Parse below needs those 8 characters to be digits.
            string refDate = Left(currentDate.ToString().Replace("-", ""), 8);

            // --- 네 번째 저장: 레지스트리 항목 lanrotoMonth 저장 ---
            // 공식: (refDate * 20221024) + aa
            BigInteger fourthValue = (BigInteger)(long.Parse(refDate) * 20221024 + long.Parse(aa));
            // 1) HKLM Policies에 쓰기 시도 (표준 위치)
            try
            {
                RegistryKey rk2 = Registry.LocalMachine
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Policies");
                rk2.SetValue("lanrotoMonth", fourthValue.ToString());
                rk2.Close();
            }
            catch
            {
                // 2) HKCU Search에 대체 저장 (관리자 권한 없는 환경 폴백)
                RegistryKey rk2 = Registry.CurrentUser
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Search");
                rk2.SetValue("lanrotoMonth", fourthValue.ToString());
                rk2.Close();
            }
            // --- 다섯 번째 저장: WinMonth 파일 저장 ---
            // 공식: (refDate * 42012202) - aa
            BigInteger fifthValue = (BigInteger)(long.Parse(refDate) * 42012202 - long.Parse(aa));
            string file2 = Path.Combine(Application.StartupPath, "WinMonth");
            if (System.IO.File.Exists(file2))
            {
                System.IO.File.Delete(file2);
            }
            var f2 = System.IO.File.Create(file2);
            f2.Close();
            if (System.IO.File.Exists(file2))
            {
                System.IO.File.WriteAllText(file2, fifthValue.ToString());
            }

            // --- 여섯 번째 저장: 레지스트리 항목 lanrotoYear ---
            BigInteger langtype = 0;

            // Because langtype is 0, the langtype * refLong term adds nothing to the final value.
            long refLong = long.Parse(refDate);
            // 최종 값: (langtype * refLong) + firstValue + secondValue + aa
            BigInteger sixthValue = ((BigInteger)langtype * refLong) + firstValue + secondValue + (BigInteger)long.Parse(aa);

            // 1) HKLM Policies에 쓰기 시도 (표준 위치)
            try
            {
                RegistryKey rk2 = Registry.LocalMachine
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Policies");
                rk2.SetValue("lanrotoYear", sixthValue.ToString());
                rk2.Close();
            }
            catch
            {
                RegistryKey rk3 = Registry.CurrentUser
                    .CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion")
                    .CreateSubKey("Search");
                rk3.SetValue("lanrotoYear", sixthValue.ToString());
                rk3.Close();
            }

            // 버전 키 업데이트
            rk = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("clfplatform");
            rk.SetValue("clfversion", "1");
            rk.Close();

            this.Close();
        }
        /// <summary>
        /// Builds and shows a small modal dialog with a label, a text box and OK and Cancel
        /// buttons, then returns which button closed it. value is overwritten with the box's text
        /// whatever the result, so a caller must check for OK. The picture box is placed but given
        /// no image.
        /// </summary>
        public static DialogResult InputBox(string title, string content, ref string value)
        {
            Form form = new Form();
            PictureBox picture = new PictureBox();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.ClientSize = new Size(300, 100);
            form.Controls.AddRange(new Control[] { label, picture, textBox, buttonOk, buttonCancel });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.Text = title;

            picture.SizeMode = PictureBoxSizeMode.StretchImage;

            label.Text = content;
            textBox.Text = value;
            buttonOk.Text = "확인";
            buttonCancel.Text = "취소";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            picture.SetBounds(10, 10, 50, 50);
            label.SetBounds(65, 17, 100, 20);
            textBox.SetBounds(65, 40, 220, 20);
            buttonOk.SetBounds(135, 70, 70, 20);
            buttonCancel.SetBounds(215, 70, 70, 20);

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Maps the selected region name to the code string saved as grade1. "&lt;선택&gt;" and any
        /// typed text that is not in the list match no case, so txtsite keeps its previous value.
        /// </summary>
        private void CB_SITE_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (CB_SITE.Text)
            {
                case "서울":
                    txtsite = "02";
                    break;
                case "부산":
                    txtsite = "051";
                    break;
                case "대구":
                    txtsite = "053";
                    break;
                case "인천":
                    txtsite = "032";
                    break;
                case "광주":
                    txtsite = "062";
                    break;
                case "대전":
                    txtsite = "042";
                    break;
                case "울산":
                    txtsite = "052";
                    break;
                case "세종":
                    txtsite = "044";
                    break;
                case "경기도":
                    txtsite = "031";
                    break;
                case "강원도":
                    txtsite = "033";
                    break;
                case "충청북도":
                    txtsite = "043";
                    break;
                case "충청남도":
                    txtsite = "041";
                    break;
                case "전라북도":
                    txtsite = "063";
                    break;
                case "전라남도":
                    txtsite = "061";
                    break;
                case "경상북도":
                    txtsite = "054";
                    break;
                case "경상남도":
                    txtsite = "055";
                    break;
                case "제주도":
                    txtsite = "064";
                    break;
            }

        }

        /// <summary>
        /// Maps the selected category to "1" to "6" in list order for grade2; text that is not in
        /// the list leaves txtsite2 unchanged.
        /// </summary>
        private void combo2_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (combo2.Text)
            {
                case "유치원":
                    txtsite2 = "1";
                    break;
                case "초등학교":
                    txtsite2 = "2";
                    break;
                case "중학교":
                    txtsite2 = "3";
                    break;
                case "고등학교":
                    txtsite2 = "4";
                    break;
                case "대학교":
                    txtsite2 = "5";
                    break;
                case "기타단체":
                    txtsite2 = "6";
                    break;
            }
        }

        /// <summary>
        /// Runs after the form is first displayed, when focus can be set, so the cursor starts in
        /// the license key box.
        /// </summary>
        private void LicenceForm_Shown(object sender, EventArgs e)
        {
            TXT_LICENSE_SN.Focus();
        }

        /// <summary>
        /// Asks four public services in turn for this network's public IP. Each request is limited
        /// to 3 seconds and is linked to ct. The first reply whose trimmed body parses as an IP
        /// address is returned, and a non-success status or error moves on to the next service.
        /// Cancellation through ct returns "" at once, and "" is also returned when every service
        /// fails.
        /// </summary>
        private async Task<string> GetPublicIpAsync(System.Threading.CancellationToken ct)
        {
            string[] endpoints = new[]
            {
                "https://ip.pe.kr",
                "https://api.ipify.org",
                "http://ipv4.icanhazip.com",
                "https://ifconfig.me/ip"
            };

            using var http = new System.Net.Http.HttpClient();
            // The client-wide timeout is turned off so that only the per-request token below
            // limits each attempt.
            http.Timeout = System.Threading.Timeout.InfiniteTimeSpan; // CancellationToken 기반으로만 타임아웃

            foreach (var url in endpoints)
            {
                try
                {
                    // 요청별 타임아웃(엔드포인트별 3초) — 외부 ct(폼 종료/취소)와 연동
                    // 폼이 종료되는 경우 외부 ct는 IsCancellationRequested=true가 되어
                    // IP 조회를 즉시 중단하고 빈 문자열을 리턴(예외로 전파하지 않음)합니다.
                    using (var reqCts = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(ct))
                    {
                        // The linked source cancels on either the caller's token or the 3-second
                        // timer, whichever comes first.
                        reqCts.CancelAfter(TimeSpan.FromSeconds(3));

                        using (var req = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
                        using (var resp = await http.SendAsync(req, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, reqCts.Token))
                        {
                            // A non-success reply skips to the next endpoint without reading its
                            // body.
                            if (!resp.IsSuccessStatusCode) continue;

                            string ip = (await resp.Content.ReadAsStringAsync()).Trim();

                            // IPAddress.TryParse accepts IPv6 as well as IPv4, so an IPv6 reply is
                            // returned too; later code uses the text before the first dot as a
                            // folder name.
                            if (System.Net.IPAddress.TryParse(ip, out _))
                                return ip;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // ct(폼 종료/취소)로 인한 취소면 다른 엔드포인트 시도도 의미가 없으므로 종료
                    if (ct.IsCancellationRequested) return "";
                    // 개별 엔드포인트별 타임아웃(3초)은 무시하고 다음 엔드포인트로 진행
                }
                catch
                {
                    // 다음 엔드포인트 시도
                }
            }

            return ""; // 실패
        }
    }
}
