/*
 * Decides at startup whether the program may keep running under its license, and ends the process
 * when it may not. CheckAndEnforceAsync checks the registry-derived key against an FTP expired
 * list. It then derives a license key from registry values, a local license file or a per-IP
 * index, and validates it through a signed registry mode cache or the key's downloaded
 * license.xml. That validation uses public-IP matching (volume) or a hardware fingerprint score
 * (legacy), plus an expiry check. BS_SN and LimsistrTmp are shared static state that must be
 * refreshed before key derivation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Numerics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace prideLin
{
    public static class LicenseService
    {
        /// <summary>
        /// Base URI for every FTP request; paths under /Licenses are appended to it.
        /// </summary>
        public static string FtpServer { get; set; } = "ftp://licenses.example:999";
        /// <summary>
        /// Credentials sent with each FTP download and upload.
        /// </summary>
        public static string FtpUser { get; set; } = "<FTP_USER>";
        public static string FtpPassword { get; set; } = "<FTP_PASSWORD>";

        /// <summary>
        /// Subtracted during key derivation and mixed into every registry signature, so changing it
        /// changes derived keys and invalidates signed caches already stored.
        /// </summary>
        public static string BaseKey { get; set; } = "20221021";

        /// <summary>
        /// Minimum fingerprint score in the legacy check. With the weights in Score, a UUID match
        /// alone (60) passes, and BIOS, board, disk, MAC and CPU together (70) pass. Board, disk,
        /// MAC and CPU without BIOS or UUID (50) do not.
        /// </summary>
        public static int PassScore { get; set; } = 60;
        /// <summary>
        /// Days after the last recorded online success during which IsOfflineGraceValid still
        /// accepts the license.
        /// </summary>
        public static int OfflineGraceDays { get; set; } = 7;

        /// <summary>
        /// How long a successful volume IP match is cached in the signed registry value.
        /// </summary>
        public static int VolumeIpCacheDays { get; set; } = 7;

        /// <summary>
        /// When non-blank, used (trimmed) instead of querying the public IP service.
        /// </summary>
        public static string PublicIpOverride { get; set; } = "";

        /// <summary>
        /// Hardware serial chosen by UseRegistryValueAsync (CPU id or board serial); "0" when the
        /// lookup is blank or fails. TmpConvertAsync reads it.
        /// </summary>
        public static string BS_SN { get; private set; } = "0";

        /// <summary>
        /// Filled from license.xml by ReadXmlBasics; defaults apply when a node is missing. n_ok
        /// "1" or "2" selects the 365-day or 15-day period in CheckExpiryByNok.
        /// </summary>
        public static string n_version { get; private set; } = "1";
        public static string n_ok { get; private set; } = "1";
        public static string n_mac { get; private set; } = "0";
        /// <summary>
        /// Numeric offset computed from BS_SN and used when deriving the key from the registry or
        /// the license file; UseRegistryValueAsync must recompute it before that derivation.
        /// </summary>
        public static long LimsistrTmp { get; private set; } = 0;

        /// <summary>
        /// Key under HKEY_CURRENT_USER holding the stored product values, the last-online timestamp
        /// and the signed caches.
        /// </summary>
        private const string REG_ROOT = @"Software\clfplatform";
        private const string REG_LAST_OK = "licenseLastOnlineOk";
        private const string REG_VOL_UNTIL = "volumeValidUntil";

        /// <summary>
        /// Each signed value is stored next to a separate value holding its hex SHA-256 signature.
        /// </summary>
        private const string REG_VOL_SIG = "volumeValidSig";
        private const string REG_MODE = "licenseModeCache";
        private const string REG_MODE_SIG = "licenseModeCacheSig";
        /// <summary>
        /// Appended last to every signature input in ComputeSig; changing it invalidates all stored
        /// signatures.
        /// </summary>
        private const string SIG_PEPPER = "clfplatform::volume_cache_sig::2026-02-17";

        /// <summary>
        /// True only while the license dialog opened from the expired flow is showing.
        /// </summary>
        public static bool LicenseFormCancelledFlag { get; set; } = false;

        /// <summary>
        /// Hooks set by Init. When null, messages and the expired prompt fall back to MessageBox
        /// and the license dialog is skipped.
        /// </summary>
        public static Action<string, Point> Notify;
        public static Func<IWin32Window, DialogResult> ShowExpiredYesNo;
        public static Func<IWin32Window, DialogResult> ShowLicenseDialog;

        /// <summary>
        /// Runs the expired check first, then validation with one retry after the license dialog; a
        /// failed step calls HardExit, which ends the process. ConfigureAwait(true) keeps
        /// continuations on the UI thread, which the ownerForm and dialog calls require.
        /// </summary>
        public static async Task CheckAndEnforceAsync(Form ownerForm, Point notifyLocation, CancellationToken ct = default)
        {
            if (await IsExpiredByRecoveringFromRegistryAsync(ct).ConfigureAwait(true))
            {
                var ok = await HandleExpiredFlowAsync(ownerForm, notifyLocation, ct).ConfigureAwait(true);
                if (!ok) HardExit();
            }

            var validated = await ValidateExistingLicenseFlowAsync(ownerForm, notifyLocation, ct).ConfigureAwait(true);
            if (!validated)
            {
                // The dialog gets one chance to store a new license; validation then reruns and a
                // second failure ends the process.
                ShowLicenseDialog?.Invoke(ownerForm);
                validated = await ValidateExistingLicenseFlowAsync(ownerForm, notifyLocation, ct).ConfigureAwait(true);
                if (!validated)
                {
                    HardExit();
                }
            }
        }

        /// <summary>
        /// Returns true only when the key derived from clfnavikey and clfkey appears in the
        /// server's expired.txt. A missing registry key, missing values, parse errors or any other
        /// failure return false, so an unreachable server never marks the license expired.
        /// </summary>
        private static async Task<bool> IsExpiredByRecoveringFromRegistryAsync(CancellationToken ct)
        {
            try
            {
                using (var reg = Registry.CurrentUser.OpenSubKey(REG_ROOT))
                {
                    // No key means nothing was registered, which counts as not expired.
                    if (reg == null) return false;

                    var nProductKey = reg.GetValue("clfnavikey")?.ToString();
                    var clfkey = reg.GetValue("clfkey")?.ToString();
                    if (string.IsNullOrWhiteSpace(nProductKey) || string.IsNullOrWhiteSpace(clfkey))
                        return false;

                    // Key = (clfnavikey − (clfkey − 5)/39)/93 − BaseKey, with BigInteger division
                    // truncating toward zero. The result is compared as decimal text against the
                    // list lines.
                    BigInteger n1 = BigInteger.Parse(nProductKey);
                    BigInteger tmp = (BigInteger.Parse(clfkey) - 5) / 39;

                    BigInteger licenseKey = (n1 - tmp) / 93 - BigInteger.Parse(BaseKey);

                    HashSet<string> expiredKeys = new HashSet<string>();
                    // A download failure leaves the set empty, so the check returns false instead
                    // of throwing.
                    try
                    {
                        var req = (FtpWebRequest)WebRequest.Create($"{FtpServer}/Licenses/expired.txt");
                        req.Method = WebRequestMethods.Ftp.DownloadFile;
                        req.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                        using (var resp = (FtpWebResponse)await req.GetResponseAsync().ConfigureAwait(true))
                        using (var stream = resp.GetResponseStream())
                        using (var sr = new StreamReader(stream))
                        {
                            while (!sr.EndOfStream)
                            {
                                // A cancellation thrown here is swallowed by the inner catch,
                                // leaving the lines read so far in the set.
                                ct.ThrowIfCancellationRequested();
                                var line = sr.ReadLine()?.Trim();
                                // Lines are trimmed and blank lines dropped; the set removes
                                // duplicates.
                                if (!string.IsNullOrEmpty(line)) expiredKeys.Add(line);
                            }
                        }
                    }
                    catch { }

                    return expiredKeys.Contains(licenseKey.ToString());
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Asks whether to register a new license and, on Yes, shows the license dialog and reruns
        /// the expired check. Returns true only when the key is no longer listed; No, an exception,
        /// or a still-expired key return false, which makes the caller exit. The form stays
        /// disabled during the prompt and is re-enabled by finally on every path.
        /// </summary>
        private static async Task<bool> HandleExpiredFlowAsync(Form ownerForm, Point notifyLocation, CancellationToken ct)
        {
            try
            {
                ownerForm.Enabled = false;

                DialogResult dr;
                if (ShowExpiredYesNo != null)
                    dr = ShowExpiredYesNo(ownerForm);
                else
                    dr = MessageBox.Show(ownerForm, "플랫폼 사용 기간이 만료되었습니다.\n라이선스를 새로 등록하시겠습니까?",
                                         "라이선스 만료", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dr == DialogResult.Yes)
                {
                    // Raised only for the duration of the dialog call and cleared right after it
                    // returns.
                    LicenseFormCancelledFlag = true;

                    ShowLicenseDialog?.Invoke(ownerForm);

                    LicenseFormCancelledFlag = false;

                    // Re-reads the registry from scratch, so any values the dialog stored are
                    // used.
                    var stillExpired = await IsExpiredByRecoveringFromRegistryAsync(ct).ConfigureAwait(true);
                    if (stillExpired)
                    {
                        NotifySafe("유효하지 않은 라이선스입니다. 프로그램을 종료합니다.", ownerForm, notifyLocation);
                        ownerForm.Enabled = true;
                        return false;
                    }

                    ownerForm.Enabled = true;
                    NotifySafe("라이선스를 등록하였습니다.", ownerForm, notifyLocation);
                    return true;
                }

                NotifySafe("프로그램을 종료합니다.", ownerForm, notifyLocation);
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                try { ownerForm.Enabled = true; } catch { }
            }
        }

        /// <summary>
        /// Returns true when the license is accepted. The key comes from clfnavikey in the
        /// registry, else the local lanrotoLicense file, else the public IP's index entry on the
        /// server. A signed cached mode lets volume or legacy licenses pass without a download;
        /// otherwise the server license.xml decides, its mode is cached, and volume or legacy
        /// validation runs. On any exception, the volume cache or offline grace period can still
        /// accept.
        /// </summary>
        private static async Task<bool> ValidateExistingLicenseFlowAsync(Form ownerForm, Point notifyLocation, CancellationToken ct)
        {
            string licenseKey = "";

            try
            {
                // Recomputes BS_SN and LimsistrTmp, which the key derivation below depends on.
                await UseRegistryValueAsync(ct).ConfigureAwait(true);

                // The license file is looked up next to the executable first, then in the
                // program's fixed folder.
                var pathfile = Path.Combine(Application.StartupPath, "lanrotoLicense");
                if (!File.Exists(pathfile))
                    pathfile = Path.Combine(Program.programPathTeacherFIX, "lanrotoLicense");

                var clfkey = GetRegString("clfnavikey");
                var licenseText = File.Exists(pathfile) ? SafeReadAllText(pathfile) : "";

                bool hasOffline = !string.IsNullOrWhiteSpace(licenseText);
                bool hasLanroto = !string.IsNullOrWhiteSpace(clfkey);

                // With neither local source, the public IP's index entry on the server supplies
                // the key; an empty result means no license at all.
                if (!hasOffline && !hasLanroto)
                {
                    string currentIp = "";

                    try
                    {
                        var ipStr = string.IsNullOrWhiteSpace(PublicIpOverride)
                            ? await GetPublicIpAsync(ct).ConfigureAwait(true)
                            : PublicIpOverride.Trim();
                        currentIp = ipStr.Trim();
                    }
                    catch { }

                    if (!string.IsNullOrEmpty(currentIp))
                    {
                        try
                        {
                            string lic = DownloadIpIndexLicenseKey(currentIp);
                            if (!string.IsNullOrWhiteSpace(lic))
                                licenseKey = lic;
                        }
                        catch { }
                    }

                    if (string.IsNullOrWhiteSpace(licenseKey))
                    {
                        NotifySafe("라이선스가 없습니다. 라이선스를 등록해 주세요.", ownerForm, notifyLocation);
                        return false;
                    }
                }
                else
                {
                    BigInteger licenseKeyBigInt;

                    // Registry route: (clfnavikey − LimsistrTmp)/93 − BaseKey. File route: (file
                    // number + LimsistrTmp)/39 − BaseKey. A non-numeric value throws and lands in
                    // the catch below.
                    if (hasLanroto)
                        licenseKeyBigInt = ((BigInteger.Parse(clfkey) - LimsistrTmp) / 93) - BigInteger.Parse(BaseKey);
                    else
                        licenseKeyBigInt = ((BigInteger.Parse(licenseText) + LimsistrTmp) / 39) - BigInteger.Parse(BaseKey);

                    licenseKey = licenseKeyBigInt.ToString();
                }

                var cachedMode = "";
                // The cached mode only counts if its signature matches this licenseKey, so a cache
                // written under another key is ignored.
                var hasMode = TryReadSignedReg(REG_MODE, REG_MODE_SIG, "TYPE", licenseKey, out cachedMode);
                if (hasMode && string.Equals(cachedMode, "volume", StringComparison.OrdinalIgnoreCase))
                {
                    // An expired or missing volume cache falls through to the server download
                    // instead of failing.
                    if (IsVolumeCacheValid(licenseKey))
                        return true;
                }
                else if (hasMode && string.Equals(cachedMode, "legacy", StringComparison.OrdinalIgnoreCase))
                {
                    // Type 1 allows 365 days with warnings in the last 5, type 2 allows 15 with
                    // warnings in the last 3, and type 0 has no limit here. Example: registered
                    // 363 days ago, type 1 gives remain 2, shows a warning and accepts; at 366
                    // days it rejects.
                    if (TryValidateOfflineLocalOnly(out int offlineType, out DateTime regDateOfflineChk))
                    {
                        // Days are counted between calendar dates, so the time of day does not
                        // matter.
                        int days = (DateTime.Today - regDateOfflineChk.Date).Days;

                        if (offlineType == 1)
                        {
                            const int basePeriod = 365;
                            const int warnDays = 5;
                            int remain = basePeriod - days;

                            if (remain >= 0 && remain <= warnDays)
                                NotifySafe($"플랫폼 사용 기한이 {remain}일 남았습니다.", ownerForm, notifyLocation);

                            if (days >= 366)
                            {
                                NotifySafe("플랫폼 사용 기간이 만료되었습니다.", ownerForm, notifyLocation);
                                return false;
                            }
                        }
                        else if (offlineType == 2)
                        {
                            const int basePeriod = 15;
                            const int warnDays = 3;
                            int remain = basePeriod - days;

                            if (remain >= 0 && remain <= warnDays)
                                NotifySafe($"트라이얼 사용 기한이 {remain}일 남았습니다.", ownerForm, notifyLocation);

                            if (days >= 16)
                            {
                                NotifySafe("트라이얼 사용 기간이 만료되었습니다.\n정식 라이선스를 등록해 주세요.", ownerForm, notifyLocation);
                                return false;
                            }
                        }

                        return true;
                    }
                    else
                    {
                        // When the dated local check fails, a weaker check that only confirms the
                        // values exist and parse can still accept.
                        if (TryValidateLegacyOfflineMinimal())
                            return true;
                    }
                }

                // This literal key is accepted here, before any download or hardware check.
                if (licenseKey.Equals("95439644"))
                {
                    return true;
                }

                var xml = DownloadLicenseXmlFromFTP(licenseKey);

                // A null document means the download failed or the key is shorter than three
                // characters. Cached or grace-period acceptance is tried before rejecting.
                if (xml == null)
                {
                    if (IsVolumeCacheValid(licenseKey))
                        return true;

                    if (IsOfflineGraceValid(OfflineGraceDays))
                        return true;

                    NotifySafe("라이선스에 문제가 있습니다.\n다시 등록해 주세요.", ownerForm, notifyLocation);
                    return false;
                }

                // Loads n_version, n_ok and n_mac into static state from the fresh XML.
                ReadXmlBasics(xml);

                var isVolume = (xml.SelectSingleNode("/License/n_is_volume")?.InnerText ?? "0").Trim() == "1";
                // Records the mode, signed with this key, so later runs can take the cached path
                // above.
                WriteSignedReg(REG_MODE, REG_MODE_SIG, "TYPE", licenseKey, isVolume ? "volume" : "legacy");

                if (isVolume)
                {
                    return await ValidateVolumeIpModeAsync(ownerForm, notifyLocation, licenseKey, xml, ct).ConfigureAwait(true);
                }
                else
                {
                    return await ValidateLegacyHwModeAsync(ownerForm, notifyLocation, licenseKey, xml, ct).ConfigureAwait(true);
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown to the user. The volume cache is tried only when
                // a key was already derived, then the offline grace period.
                NotifySafe("라이선스 검증 중 오류: " + ex.Message, ownerForm, notifyLocation);

                if (!string.IsNullOrWhiteSpace(licenseKey))
                {
                    if (IsVolumeCacheValid(licenseKey))
                        return true;
                }

                if (IsOfflineGraceValid(OfflineGraceDays))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Accepts when the license file and both registry values exist, all parse as integers, and
        /// (clfkey − 5)/39 is positive. No date or hardware is checked.
        /// </summary>
        private static bool TryValidateLegacyOfflineMinimal()
        {
            try
            {
                var pathfile = Path.Combine(Application.StartupPath, "lanrotoLicense");
                if (!File.Exists(pathfile))
                    pathfile = Path.Combine(Program.programPathTeacherFIX, "lanrotoLicense");

                if (!File.Exists(pathfile))
                    return false;

                var licenseText = SafeReadAllText(pathfile);
                if (string.IsNullOrWhiteSpace(licenseText))
                    return false;

                var nProductKey = GetRegString("clfnavikey");
                var clfkey = GetRegString("clfkey");
                if (string.IsNullOrWhiteSpace(nProductKey) || string.IsNullOrWhiteSpace(clfkey))
                    return false;

                var purchase = (BigInteger.Parse(clfkey) - 5) / 39;
                if (purchase <= 0)
                    return false;

                // Parsed only so non-numeric text throws, which the catch turns into false.
                BigInteger.Parse(licenseText);
                BigInteger.Parse(nProductKey);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Validates locally without network access. It derives a purchase value from clfkey, a
        /// registration date from the lanrotoMonth value, and a license type from the sum stored in
        /// lanrotoYear. Any missing value, parse error or invalid date returns false; licenseType
        /// and regDate are only meaningful when it returns true.
        /// </summary>
        private static bool TryValidateOfflineLocalOnly(out int licenseType, out DateTime regDate)
        {
            licenseType = 0;
            regDate = DateTime.MinValue;

            try
            {
                var pathfile = Path.Combine(Application.StartupPath, "lanrotoLicense");
                if (!File.Exists(pathfile))
                    pathfile = Path.Combine(Program.programPathTeacherFIX, "lanrotoLicense");

                if (!File.Exists(pathfile))
                    return false;

                var licenseText = SafeReadAllText(pathfile);
                if (string.IsNullOrWhiteSpace(licenseText))
                    return false;

                var nProductKey = GetRegString("clfnavikey");
                var clfkey = GetRegString("clfkey");
                if (string.IsNullOrWhiteSpace(nProductKey) || string.IsNullOrWhiteSpace(clfkey))
                    return false;

                var purchase = (BigInteger.Parse(clfkey) - 5) / 39;
                if (purchase <= 0)
                    return false;

                var dateValue = ReadLanrotoMonthValue();
                if (string.IsNullOrWhiteSpace(dateValue))
                    return false;

                // dateInt = (month value − purchase)/20221024. Its first eight digits must form a
                // valid yyyyMMdd date, or ParseExact throws and the method returns false.
                var dateInt = (BigInteger.Parse(dateValue) - purchase) / 20221024;
                if (dateInt <= 0)
                    return false;

                var dateStr = dateInt.ToString();
                if (dateStr.Length < 8)
                    return false;

                dateStr = dateStr.Substring(0, 8);
                regDate = DateTime.ParseExact(dateStr, "yyyyMMdd", CultureInfo.InvariantCulture);

                var sumValue = ReadLanrotoYearValue();
                if (string.IsNullOrWhiteSpace(sumValue))
                    return false;

                var sumInt = BigInteger.Parse(sumValue);
                var licenseInt = BigInteger.Parse(licenseText);
                var productInt = BigInteger.Parse(nProductKey);

                // The type comes from how the remainder relates to dateInt: equal gives 1, twice
                // gives 2, zero gives 0, and anything else fails. dateInt is positive here, so the
                // three cases cannot overlap.
                BigInteger remaining = sumInt - licenseInt - productInt - purchase;

                if (remaining == dateInt)
                {
                    licenseType = 1;
                }
                else if (remaining == (dateInt * 2))
                {
                    licenseType = 2;
                }
                else if (remaining == 0)
                {
                    licenseType = 0;
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads lanrotoMonth from the machine Policies key first, falling back to the current
        /// user's Search key. Returns "" when neither holds a non-blank value or access fails.
        /// </summary>
        private static string ReadLanrotoMonthValue()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies"))
                {
                    var v = key?.GetValue("lanrotoMonth")?.ToString();
                    if (!string.IsNullOrWhiteSpace(v))
                        return v;
                }
            }
            catch { }

            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Search"))
                {
                    return key?.GetValue("lanrotoMonth")?.ToString() ?? "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same lookup order as ReadLanrotoMonthValue, for the lanrotoYear value.
        /// </summary>
        private static string ReadLanrotoYearValue()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies"))
                {
                    var v = key?.GetValue("lanrotoYear")?.ToString();
                    if (!string.IsNullOrWhiteSpace(v))
                        return v;
                }
            }
            catch { }

            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Search"))
                {
                    return key?.GetValue("lanrotoYear")?.ToString() ?? "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Binds volume licenses to public IPs. Failing to get the IP counts as offline, where the
        /// signed volume cache or grace period decides. Online, the IP must appear in the XML
        /// whitelist or have a server index entry; either match refreshes the cache for
        /// VolumeIpCacheDays and records an online success.
        /// </summary>
        private static async Task<bool> ValidateVolumeIpModeAsync(Form ownerForm, Point notifyLocation, string licenseKey, XmlDocument xml, CancellationToken ct)
        {
            string currentIp = "";
            bool isOffline = false;

            try
            {
                if (!string.IsNullOrWhiteSpace(PublicIpOverride))
                {
                    currentIp = PublicIpOverride.Trim();
                }
                else
                {
                    // GetPublicIpAsync throws on timeout, non-success status or cancellation, and
                    // each case lands in the catch and counts as offline.
                    currentIp = (await GetPublicIpAsync(ct).ConfigureAwait(true)).Trim();
                }
            }
            catch
            {
                isOffline = true;
            }

            if (isOffline)
            {
                if (IsVolumeCacheValid(licenseKey)) return true;

                if (IsOfflineGraceValid(OfflineGraceDays))
                    return true;

                NotifySafe("인터넷 연결이 오프라인 상태이며, 볼륨 라이선스 캐시 기간이 만료되었습니다.", ownerForm, notifyLocation);
                return false;
            }

            var wl = GetWhitelistedIpsFromXml(xml);
            // The whitelist set compares case-insensitively and needs an exact match of the
            // trimmed address.
            if (wl.Contains(currentIp))
            {
                SetVolumeValidUntil(licenseKey, DateTime.Now.AddDays(VolumeIpCacheDays));
                MarkOnlineOkNow();
                // The whitelist path finishes with the n_ok expiry check.
                return CheckExpiryByNok(xml, ownerForm, notifyLocation);
            }

            bool indexMatched = false;
            try
            {
                // A non-blank index file for this IP counts as a match.
                var idxKey = DownloadIpIndexLicenseKey(currentIp);
                if (!string.IsNullOrWhiteSpace(idxKey))
                    indexMatched = true;
            }
            catch { }

            if (indexMatched)
            {
                SetVolumeValidUntil(licenseKey, DateTime.Now.AddDays(VolumeIpCacheDays));
                MarkOnlineOkNow();

                return true;
            }


            // The rejection message lists the current IP and the registered ones, or a placeholder
            // when none are registered.
            string wlStr = wl.Count == 0 ? "(없음)" : string.Join(", ", wl);
            NotifySafe($"라이선스 사용 위치가 일치하지 않습니다.\n현재 IP: {currentIp}\n등록 IP(XML): {wlStr}\n(인덱스도 불일치)", ownerForm, notifyLocation);
            return false;
        }

        /// <summary>
        /// Binds legacy licenses to hardware. Server records holding only a CPU value are matched
        /// on that value alone and then backfilled with the local fingerprint. Otherwise the
        /// weighted Score must reach PassScore, with the offline grace period as the fallback for a
        /// low score. A pass records an online success and ends with the expiry check.
        /// </summary>
        private static async Task<bool> ValidateLegacyHwModeAsync(Form ownerForm, Point notifyLocation, string licenseKey, XmlDocument xml, CancellationToken ct)
        {
            var server = GetServerFingerprintFromXml(xml);
            var local = GetLocalFingerprint();

            // True when the server record has no UUID, BIOS, board, disk or MAC value but does
            // have the CPU value read from the n_mac node.
            bool serverMissing =
                string.IsNullOrEmpty(server.Uuid) &&
                string.IsNullOrEmpty(server.Bios) &&
                string.IsNullOrEmpty(server.Board) &&
                string.IsNullOrEmpty(server.Disk) &&
                string.IsNullOrEmpty(server.Mac) &&
                !string.IsNullOrEmpty(server.Cpu);

            if (serverMissing)
            {
                var localCpuOnly = Normalize(Win32("Win32_Processor", "ProcessorId"));
                if (!string.IsNullOrEmpty(localCpuOnly) &&
                    string.Equals(localCpuOnly, server.Cpu, StringComparison.OrdinalIgnoreCase))
                {
                    // Fills only the empty server fields with local values and uploads the XML if
                    // anything changed.
                    TryMigrateServerFingerprint(licenseKey, xml, local);
                    MarkOnlineOkNow();
                    return CheckExpiryByNok(xml, ownerForm, notifyLocation);
                }

                NotifySafe("다른 장비로 판단되어 라이선스를 다시 등록해야 합니다.\n(구버전 CPU 기반 라이선스)", ownerForm, notifyLocation);
                return false;
            }

            var score = Score(local, server);
            if (score < PassScore)
            {
                if (IsOfflineGraceValid(OfflineGraceDays))
                    return true;

                NotifySafe($"다른 장비로 판단되어 라이선스를 다시 등록해야 합니다.\n(일치 점수: {score}/{PassScore})", ownerForm, notifyLocation);
                return false;
            }

            MarkOnlineOkNow();
            return CheckExpiryByNok(xml, ownerForm, notifyLocation);
        }

        /// <summary>
        /// Applies the 365-day (n_ok "1") or 15-day (n_ok "2") period counted from n_db_date. Other
        /// n_ok values, and any exception such as an unparsable date, return true. A missing or
        /// short date yields "0" from NormalizeDate8 and is rejected with a message.
        /// </summary>
        private static bool CheckExpiryByNok(XmlDocument xml, Form ownerForm, Point notifyLocation)
        {
            try
            {
                ReadXmlBasics(xml);

                if (n_ok != "1" && n_ok != "2") return true;

                var dbDate = NormalizeDate8(xml.SelectSingleNode("/License/n_db_date")?.InnerText);
                if (dbDate == "0")
                {
                    NotifySafe("등록 날짜 오류! 라이선스를 다시 등록해 주세요.", ownerForm, notifyLocation);
                    return false;
                }

                var reg = ParseDate8(dbDate);
                int days = (DateTime.Today - reg.Date).Days;

                // Example: n_db_date 361 days before today gives remain 4, which shows a warning
                // and still returns true; 366 days or more returns false.
                if (n_ok == "1")
                {
                    const int basePeriod = 365;
                    const int warnDays = 5;
                    int remain = basePeriod - days;

                    if (remain >= 0 && remain <= warnDays)
                        NotifySafe($"플랫폼 사용 기한이 {remain}일 남았습니다.", ownerForm, notifyLocation);

                    if (days >= 366)
                    {
                        NotifySafe("플랫폼 사용 기간이 만료되었습니다.", ownerForm, notifyLocation);
                        return false;
                    }
                    return true;
                }

                // Trial: days 12 to 15 warn with 3 down to 0 days left, and day 16 onward fails.
                if (n_ok == "2")
                {
                    const int basePeriod = 15;
                    const int warnDays = 3;
                    int remain = basePeriod - days;

                    if (remain >= 0 && remain <= warnDays)
                        NotifySafe($"트라이얼 사용 기한이 {remain}일 남았습니다.", ownerForm, notifyLocation);

                    if (days >= 16)
                    {
                        NotifySafe("트라이얼 사용 기간이 만료되었습니다.\n정식 라이선스를 등록해 주세요.", ownerForm, notifyLocation);
                        return false;
                    }
                    return true;
                }
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Fetches Licenses/{first char}/{first two chars}/{key}/license.xml; for example, key
        /// "12345" maps to Licenses/1/12/12345/license.xml. Returns null for keys under three
        /// characters and for any download or XML parse failure. The request is synchronous and
        /// blocks the calling thread.
        /// </summary>
        private static XmlDocument DownloadLicenseXmlFromFTP(string licenseKey)
        {
            try
            {
                if (licenseKey.Length < 3) return null;

                string histS = licenseKey.Substring(0, 1);
                string histD = licenseKey.Substring(0, 2);
                string path = $"{FtpServer}/Licenses/{histS}/{histD}/{licenseKey}/license.xml";

                var req = (FtpWebRequest)WebRequest.Create(path);
                req.Method = WebRequestMethods.Ftp.DownloadFile;
                req.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                using (var resp = (FtpWebResponse)req.GetResponse())
                using (var stream = resp.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    var xml = new XmlDocument();
                    xml.Load(reader);
                    return xml;
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// Writes the XML back to the same path scheme as DownloadLicenseXmlFromFTP. Returns true
        /// once the server responds and false on any error.
        /// </summary>
        private static bool UploadLicenseXmlToFTP(string licenseKey, XmlDocument xml)
        {
            try
            {
                if (licenseKey.Length < 3) return false;

                string histS = licenseKey.Substring(0, 1);
                string histD = licenseKey.Substring(0, 2);
                string path = $"{FtpServer}/Licenses/{histS}/{histD}/{licenseKey}/license.xml";

                var req = (FtpWebRequest)WebRequest.Create(path);
                req.Method = WebRequestMethods.Ftp.UploadFile;
                req.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                using (var mem = new MemoryStream())
                {
                    xml.Save(mem);
                    byte[] data = mem.ToArray();
                    // ContentLength is set from the serialized bytes before the request stream is
                    // opened.
                    req.ContentLength = data.Length;

                    using (var reqStream = req.GetRequestStream())
                        reqStream.Write(data, 0, data.Length);

                    using (var resp = (FtpWebResponse)req.GetResponse())
                        return true;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Sets the text of the node at a simple slash path, creating missing elements along the
        /// way. Example: "/License/system_uuid" splits into License and system_uuid; License is
        /// skipped as the root, and system_uuid is created under it if absent. A document without a
        /// root is first replaced by an empty License element. Errors are swallowed.
        /// </summary>
        private static void SetOrCreateNode(XmlDocument doc, string xpath, string value)
        {
            try
            {
                var node = doc.SelectSingleNode(xpath);
                if (node == null)
                {
                    string[] parts = xpath.TrimStart('/').Split('/');
                    XmlNode cur = doc.DocumentElement;
                    if (cur == null)
                    {
                        doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><License></License>");
                        cur = doc.DocumentElement;
                    }

                    int start = (parts.Length > 0 && parts[0] == "License") ? 1 : 0;
                    for (int i = start; i < parts.Length; i++)
                    {
                        var child = cur.SelectSingleNode(parts[i]);
                        if (child == null)
                        {
                            child = doc.CreateElement(parts[i]);
                            cur.AppendChild(child);
                        }
                        cur = child;
                    }
                    node = cur;
                }
                node.InnerText = value ?? "";
            }
            catch { }
        }

        /// <summary>
        /// Missing nodes reset the fields to their defaults instead of keeping earlier values.
        /// </summary>
        private static void ReadXmlBasics(XmlDocument xml)
        {
            n_version = xml.SelectSingleNode("/License/n_version")?.InnerText ?? "1";
            n_ok = xml.SelectSingleNode("/License/n_ok")?.InnerText ?? "1";
            n_mac = xml.SelectSingleNode("/License/n_mac")?.InnerText ?? "0";
        }

        /// <summary>
        /// Six hardware identifiers; after Normalize, an empty string means unknown.
        /// </summary>
        private sealed class Fingerprint
        {
            public string Uuid = "";
            public string Bios = "";
            public string Board = "";
            public string Disk = "";
            public string Mac = "";
            public string Cpu = "";
        }

        /// <summary>
        /// Takes the first non-blank WMI values for UUID, BIOS serial, board serial, disk serial
        /// and CPU id, plus the first active network adapter's address. Each is passed through
        /// Normalize.
        /// </summary>
        private static Fingerprint GetLocalFingerprint()
        {
            return new Fingerprint
            {
                Uuid = Normalize(Win32("Win32_ComputerSystemProduct", "UUID")),
                Bios = Normalize(Win32("Win32_BIOS", "SerialNumber")),
                Board = Normalize(Win32("Win32_BaseBoard", "SerialNumber")),
                Disk = Normalize(FirstDiskSerial()),
                Mac = Normalize(FirstMac()),
                Cpu = Normalize(Win32("Win32_Processor", "ProcessorId"))
            };
        }

        /// <summary>
        /// The CPU slot is read from the n_mac node.
        /// </summary>
        private static Fingerprint GetServerFingerprintFromXml(XmlDocument xml)
        {
            return new Fingerprint
            {
                Uuid = Normalize(xml.SelectSingleNode("/License/system_uuid")?.InnerText),
                Bios = Normalize(xml.SelectSingleNode("/License/bios_serial")?.InnerText),
                Board = Normalize(xml.SelectSingleNode("/License/board_serial")?.InnerText),
                Disk = Normalize(xml.SelectSingleNode("/License/disk_serial")?.InnerText),
                Mac = Normalize(xml.SelectSingleNode("/License/mac_address")?.InnerText),
                Cpu = Normalize(xml.SelectSingleNode("/License/n_mac")?.InnerText)
            };
        }

        /// <summary>
        /// Weights are UUID 60, BIOS 20, board 20, disk 15, MAC 10 and CPU 5, totalling 130. A
        /// component counts only when the local value is non-empty and equal, case-sensitively, to
        /// the server's. Example: BIOS, board and disk matching gives 55, below the default
        /// PassScore of 60.
        /// </summary>
        private static int Score(Fingerprint local, Fingerprint server)
        {
            int s = 0;
            if (!string.IsNullOrEmpty(local.Uuid) && local.Uuid == server.Uuid) s += 60;
            if (!string.IsNullOrEmpty(local.Bios) && local.Bios == server.Bios) s += 20;
            if (!string.IsNullOrEmpty(local.Board) && local.Board == server.Board) s += 20;
            if (!string.IsNullOrEmpty(local.Disk) && local.Disk == server.Disk) s += 15;
            if (!string.IsNullOrEmpty(local.Mac) && local.Mac == server.Mac) s += 10;
            if (!string.IsNullOrEmpty(local.Cpu) && local.Cpu == server.Cpu) s += 5;
            return s;
        }

        /// <summary>
        /// Backfills only the fields that are blank on the server; the CPU field is never touched.
        /// Uploads once when at least one field changed, and ignores upload failures.
        /// </summary>
        private static void TryMigrateServerFingerprint(string licenseKey, XmlDocument xml, Fingerprint localFp)
        {
            try
            {
                bool changed = false;

                var serverUuid = xml.SelectSingleNode("/License/system_uuid")?.InnerText;
                if (string.IsNullOrWhiteSpace(serverUuid) && !string.IsNullOrWhiteSpace(localFp.Uuid)) { SetOrCreateNode(xml, "/License/system_uuid", localFp.Uuid); changed = true; }

                var serverBios = xml.SelectSingleNode("/License/bios_serial")?.InnerText;
                if (string.IsNullOrWhiteSpace(serverBios) && !string.IsNullOrWhiteSpace(localFp.Bios)) { SetOrCreateNode(xml, "/License/bios_serial", localFp.Bios); changed = true; }

                var serverBoard = xml.SelectSingleNode("/License/board_serial")?.InnerText;
                if (string.IsNullOrWhiteSpace(serverBoard) && !string.IsNullOrWhiteSpace(localFp.Board)) { SetOrCreateNode(xml, "/License/board_serial", localFp.Board); changed = true; }

                var serverDisk = xml.SelectSingleNode("/License/disk_serial")?.InnerText;
                if (string.IsNullOrWhiteSpace(serverDisk) && !string.IsNullOrWhiteSpace(localFp.Disk)) { SetOrCreateNode(xml, "/License/disk_serial", localFp.Disk); changed = true; }

                var serverMac = xml.SelectSingleNode("/License/mac_address")?.InnerText;
                if (string.IsNullOrWhiteSpace(serverMac) && !string.IsNullOrWhiteSpace(localFp.Mac)) { SetOrCreateNode(xml, "/License/mac_address", localFp.Mac); changed = true; }

                if (changed)
                    UploadLicenseXmlToFTP(licenseKey, xml);
            }
            catch { }
        }

        /// <summary>
        /// Replaces placeholder firmware values with "". Matching is substring-based and
        /// case-insensitive, so "Default string" or "To be filled by O.E.M." are dropped, as are
        /// "0" and the all-zero 8- and 16-digit strings. Other values are returned trimmed.
        /// </summary>
        private static string Normalize(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return "";
            s = s.Trim();

            var badWords = new[] { "unknown", "none", "default", "o.e.m", "to be filled", "filled by o.e.m", "not specified", "not applicable", "system serial number", "null" };
            var lower = s.ToLowerInvariant();

            if (badWords.Any(bad => lower.Contains(bad))) return "";
            if (s == "0" || s == "00000000" || s == "0000000000000000") return "";
            if (s.Contains("To be filled", StringComparison.OrdinalIgnoreCase)) return "";
            if (s.Contains("O.E.M", StringComparison.OrdinalIgnoreCase)) return "";

            return s;
        }

        /// <summary>
        /// Accepts when the last recorded online success is at most the given number of days old,
        /// counting fractional days. Example: with 7, a timestamp 6.9 days old passes and one 7.1
        /// days old fails. A missing or malformed timestamp returns false. CreateSubKey creates the
        /// key if absent.
        /// </summary>
        private static bool IsOfflineGraceValid(int days)
        {
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(REG_ROOT))
                {
                    var s = key?.GetValue(REG_LAST_OK)?.ToString();
                    if (string.IsNullOrWhiteSpace(s)) return false;

                    if (!DateTime.TryParseExact(s, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime last)) return false;
                    return (DateTime.Now - last).TotalDays <= days;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Stores local time in the yyyyMMddHHmmss form that IsOfflineGraceValid parses.
        /// </summary>
        private static void MarkOnlineOkNow()
        {
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(REG_ROOT))
                {
                    key?.SetValue(REG_LAST_OK, DateTime.Now.ToString("yyyyMMddHHmmss"));
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the signed expiry for this key. A missing value, a signature mismatch or a bad
        /// format returns false; otherwise the cache is valid until that local time passes.
        /// </summary>
        private static bool IsVolumeCacheValid(string licenseKey)
        {
            try
            {
                if (!TryReadSignedReg(REG_VOL_UNTIL, REG_VOL_SIG, "VOL", licenseKey, out string s)) return false;

                if (!DateTime.TryParseExact(s, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime until))
                    return false;

                return DateTime.Now <= until;
            }
            catch { return false; }
        }

        /// <summary>
        /// Stored as yyyyMMddHHmmss with invariant culture and signed with purpose "VOL" and the
        /// key.
        /// </summary>
        private static void SetVolumeValidUntil(string licenseKey, DateTime until)
        {
            try
            {
                string payload = until.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                WriteSignedReg(REG_VOL_UNTIL, REG_VOL_SIG, "VOL", licenseKey, payload);
            }
            catch { }
        }

        /// <summary>
        /// Writes the payload and its signature under REG_ROOT, ignoring failures. If only the
        /// payload gets written, the old signature no longer matches and TryReadSignedReg rejects
        /// the pair.
        /// </summary>
        private static void WriteSignedReg(string valueName, string sigName, string purpose, string licenseKey, string payload)
        {
            try
            {
                string sig = ComputeSig(purpose, licenseKey, payload);

                using (var key = Registry.CurrentUser.CreateSubKey(REG_ROOT))
                {
                    key?.SetValue(valueName, payload ?? "");
                    key?.SetValue(sigName, sig ?? "");
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the payload only when both values are non-blank and the stored signature equals
        /// one recomputed from purpose, this licenseKey and the payload. A hand-edited value, or
        /// one written under another key, is rejected.
        /// </summary>
        private static bool TryReadSignedReg(string valueName, string sigName, string purpose, string licenseKey, out string payload)
        {
            payload = "";
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(REG_ROOT))
                {
                    if (key == null) return false;

                    string p = key.GetValue(valueName)?.ToString() ?? "";
                    string sig = key.GetValue(sigName)?.ToString() ?? "";

                    if (string.IsNullOrWhiteSpace(p) || string.IsNullOrWhiteSpace(sig)) return false;

                    string expected = ComputeSig(purpose, licenseKey, p);
                    if (!FixedTimeEqualsHex(sig, expected)) return false;

                    payload = p;
                    return true;
                }
            }
            catch { return false; }
        }

        private static string ComputeSig(string purpose, string licenseKey, string payload)
        {
            // Fields are joined with '|' in a fixed order; reordering or changing any part changes
            // every signature.
            string raw = $"{purpose}|{payload}|{licenseKey}|{BaseKey}|{SIG_PEPPER}";
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                var bytes = Encoding.UTF8.GetBytes(raw);
                var hash = sha.ComputeHash(bytes);
                return BytesToHex(hash);
            }
        }

        /// <summary>
        /// Compares trimmed strings of equal length by OR-ing the XOR of every character pair, so
        /// the loop visits all characters instead of stopping at the first difference. The
        /// comparison is case-sensitive, and ComputeSig always emits lowercase hex.
        /// </summary>
        private static bool FixedTimeEqualsHex(string a, string b)
        {
            try
            {
                if (a == null || b == null) return false;

                a = a.Trim();
                b = b.Trim();

                if (a.Length != b.Length) return false;

                int diff = 0;
                for (int i = 0; i < a.Length; i++)
                    diff |= (a[i] ^ b[i]);

                return diff == 0;
            }
            catch { return false; }
        }

        /// <summary>
        /// Two lowercase hex digits per byte, so a SHA-256 hash gives 64 characters.
        /// </summary>
        private static string BytesToHex(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (var x in bytes) sb.Append(x.ToString("x2"));
            return sb.ToString();
        }

        /// <summary>
        /// Asks the public ipify service for this machine's address as plain text. The 6-second
        /// timeout, cancellation and non-success statuses all surface as exceptions for the caller.
        /// </summary>
        public static async Task<string> GetPublicIpAsync(CancellationToken ct)
        {
            using (var http = new HttpClient())
            {
                http.Timeout = TimeSpan.FromSeconds(6);
                using (var req = new HttpRequestMessage(HttpMethod.Get, "https://api.ipify.org"))
                using (var resp = await http.SendAsync(req, ct).ConfigureAwait(true))
                {
                    resp.EnsureSuccessStatusCode();
                    return (await resp.Content.ReadAsStringAsync().ConfigureAwait(true)).Trim();
                }
            }
        }

        /// <summary>
        /// clfversion "1" selects the CPU id as the hardware serial, and any other value selects
        /// the board serial. TmpConvertAsync must follow, because it reads BS_SN.
        /// </summary>
        private static async Task UseRegistryValueAsync(CancellationToken ct)
        {
            var clfversion = GetRegString("clfversion");
            if (!string.IsNullOrEmpty(clfversion) && clfversion == "1")
            {
                await CpuSerialAsync(ct).ConfigureAwait(true);
                await TmpConvertAsync(ct).ConfigureAwait(true);
                return;
            }

            await BaseBoardSerialAsync(ct).ConfigureAwait(true);
            await TmpConvertAsync(ct).ConfigureAwait(true);
        }

        /// <summary>
        /// Runs the WMI query on a thread-pool task, and any failure inside sets BS_SN to "0". With
        /// an already-cancelled token, Task.Run does not start the work and awaiting it throws.
        /// </summary>
        private static Task BaseBoardSerialAsync(CancellationToken ct)
        {
            return Task.Run(() =>
            {
                try
                {
                    ct.ThrowIfCancellationRequested();
                    var bsSn = Win32("Win32_BaseBoard", "SerialNumber");
                    BS_SN = string.IsNullOrWhiteSpace(bsSn) ? "0" : bsSn.Trim();
                }
                catch { BS_SN = "0"; }
            }, ct);
        }

        /// <summary>
        /// Same as BaseBoardSerialAsync, using the CPU id.
        /// </summary>
        private static Task CpuSerialAsync(CancellationToken ct)
        {
            return Task.Run(() =>
            {
                try
                {
                    ct.ThrowIfCancellationRequested();
                    var cpuSn = Win32("Win32_Processor", "ProcessorId");
                    BS_SN = string.IsNullOrWhiteSpace(cpuSn) ? "0" : cpuSn.Trim();
                }
                catch { BS_SN = "0"; }
            }, ct);
        }

        /// <summary>
        /// Takes the last decimal digit of each ASCII code in the first eight characters of BS_SN
        /// and parses the digits as a number. Example: "ABC" has codes 65, 66 and 67, giving "567"
        /// and 567, while the default "0" (code 48) gives 8. At most eight digits always fit in a
        /// long.
        /// </summary>
        private static Task TmpConvertAsync(CancellationToken ct)
        {
            return Task.Run(() =>
            {
                try
                {
                    ct.ThrowIfCancellationRequested();

                    var tmp = "";
                    var work = BS_SN ?? "0";
                    if (work.Length > 8) work = work.Substring(0, 8);

                    var bytes = Encoding.ASCII.GetBytes(work);
                    foreach (var x in bytes)
                        tmp += Right(x.ToString(), 1);

                    if (!string.IsNullOrEmpty(tmp)) LimsistrTmp = long.Parse(tmp);
                    else LimsistrTmp = 0;
                }
                catch { LimsistrTmp = 0; }
            }, ct);
        }

        /// <summary>
        /// Returns "" when the key or value is missing or access fails.
        /// </summary>
        private static string GetRegString(string name)
        {
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(REG_ROOT))
                    return key?.GetValue(name)?.ToString() ?? "";
            }
            catch { return ""; }
        }

        /// <summary>
        /// Trims the text; an unreadable file yields "".
        /// </summary>
        private static string SafeReadAllText(string path)
        {
            try { return File.ReadAllText(path).Trim(); }
            catch { return ""; }
        }

        /// <summary>
        /// Builds a WQL query from the class and property names and returns the first instance's
        /// non-blank value, trimmed. Returns "" when there is none or on error.
        /// </summary>
        private static string Win32(string cls, string prop)
        {
            try
            {
                using (var s = new ManagementObjectSearcher("SELECT " + prop + " FROM " + cls))
                {
                    foreach (ManagementObject o in s.Get())
                    {
                        var v = o[prop]?.ToString();
                        if (!string.IsNullOrWhiteSpace(v)) return v.Trim();
                    }
                }
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Drives are taken in WMI enumeration order, and the first one with a non-blank serial
        /// wins.
        /// </summary>
        private static string FirstDiskSerial()
        {
            try
            {
                using (var s = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_DiskDrive"))
                {
                    foreach (ManagementObject o in s.Get())
                    {
                        var v = o["SerialNumber"]?.ToString();
                        if (!string.IsNullOrWhiteSpace(v)) return v.Trim();
                    }
                }
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Takes the first interface that is up, in enumeration order; the address text is hex
        /// digits without separators.
        /// </summary>
        private static string FirstMac()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                    .Select(nic => nic.GetPhysicalAddress().ToString())
                    .FirstOrDefault() ?? "";
            }
            catch { return ""; }
        }

        /// <summary>
        /// Removes dashes and keeps the first eight characters, so a year-month-day value written
        /// with dashes becomes eight digits. Blank or shorter input gives "0".
        /// </summary>
        private static string NormalizeDate8(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return "0";
            s = s.Trim().Replace("-", "");
            if (s.Length < 8) return "0";
            return s.Substring(0, 8);
        }

        /// <summary>
        /// Throws FormatException on text that is not a valid yyyyMMdd date; the catch in
        /// CheckExpiryByNok handles it.
        /// </summary>
        private static DateTime ParseDate8(string yyyymmdd)
        {
            return DateTime.ParseExact(yyyymmdd, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Clamps the length to the string's length; null or empty input gives "".
        /// </summary>
        public static string Left(string str, int length)
        {
            if (string.IsNullOrEmpty(str)) return "";
            if (str.Length < length) length = str.Length;
            return str.Substring(0, length);
        }

        /// <summary>
        /// TmpConvertAsync uses this to take the last digit; the length is clamped as in Left.
        /// </summary>
        public static string Right(string str, int length)
        {
            if (string.IsNullOrEmpty(str)) return "";
            if (str.Length < length) length = str.Length;
            return str.Substring(str.Length - length, length);
        }

        /// <summary>
        /// Prefers the Notify hook, which receives the location. The MessageBox fallback ignores
        /// loc and uses the owner's title. Exceptions from either are swallowed.
        /// </summary>
        private static void NotifySafe(string msg, Form owner, Point loc)
        {
            try
            {
                if (Notify != null) Notify(msg, loc);
                else MessageBox.Show(owner, msg, owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch { }
        }

        /// <summary>
        /// Application.Exit only closes the message loops; Environment.Exit is what ends the
        /// process.
        /// </summary>
        private static void HardExit()
        {
            try { Application.Exit(); } catch { }
            try { Environment.Exit(0); } catch { }
        }

        /// <summary>
        /// Replaces all three hooks; passing null for one restores its default behaviour.
        /// </summary>
        public static void Init(Action<string, Point> notify = null,
                                Func<IWin32Window, DialogResult> showExpiredYesNo = null,
                                Func<IWin32Window, DialogResult> showLicenseDialog = null)
        {
            Notify = notify;
            ShowExpiredYesNo = showExpiredYesNo;
            ShowLicenseDialog = showLicenseDialog;
        }


        /// <summary>
        /// Collects the ip nodes under registeredPublicIps plus the single registeredPublicIp node,
        /// trimmed and deduplicated case-insensitively. Each part is read separately, so a failure
        /// in one still returns the other.
        /// </summary>
        private static HashSet<string> GetWhitelistedIpsFromXml(XmlDocument xml)
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                var nodes = xml.SelectNodes("/License/registeredPublicIps/ip");
                if (nodes != null)
                {
                    foreach (XmlNode n in nodes)
                    {
                        var v = (n?.InnerText ?? "").Trim();
                        if (!string.IsNullOrWhiteSpace(v)) set.Add(v);
                    }
                }
            }
            catch
            {
            }

            try
            {
                var single = (xml.SelectSingleNode("/License/registeredPublicIp")?.InnerText ?? "").Trim();
                if (!string.IsNullOrWhiteSpace(single)) set.Add(single);
            }
            catch
            {
            }

            return set;
        }

        /// <summary>
        /// Appends an ip element under registeredPublicIps, creating the list and, if needed, the
        /// License root. Returns false for blank or already listed addresses. The document is
        /// changed in memory only.
        /// </summary>
        private static bool AddWhitelistedIpToXmlIfMissing(XmlDocument xml, string ip)
        {
            if (string.IsNullOrWhiteSpace(ip)) return false;

            var existing = GetWhitelistedIpsFromXml(xml);
            if (existing.Contains(ip)) return false;

            try
            {
                var license = xml.SelectSingleNode("/License");
                if (license == null)
                {
                    xml.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><License></License>");
                    license = xml.SelectSingleNode("/License");
                }

                var parent = xml.SelectSingleNode("/License/registeredPublicIps");
                if (parent == null)
                {
                    parent = xml.CreateElement("registeredPublicIps");
                    license.AppendChild(parent);
                }

                var ipNode = xml.CreateElement("ip");
                ipNode.InnerText = ip.Trim();
                parent.AppendChild(ipNode);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets registeredPublicIp only when it is blank, so an existing address is kept.
        /// </summary>
        private static void EnsureSingleRegisteredIp(XmlDocument xml, string ip)
        {
            try
            {
                var existing = (xml.SelectSingleNode("/License/registeredPublicIp")?.InnerText ?? "").Trim();
                if (string.IsNullOrWhiteSpace(existing))
                    SetOrCreateNode(xml, "/License/registeredPublicIp", ip);
            }
            catch
            {
            }
        }

        private static string DownloadIpIndexLicenseKey(string ip)
        {
            try
            {
                var first = ip.Split('.')[0];
                var url = $"{FtpServer}/Licenses/IP/{first}/{ip}/licenseKey.txt";

                var req = (FtpWebRequest)WebRequest.Create(url);
                req.Method = WebRequestMethods.Ftp.DownloadFile;
                req.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                using (var resp = (FtpWebResponse)req.GetResponse())
                using (var stream = resp.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    return (reader.ReadToEnd() ?? "").Trim();
                }
            }
            catch
            {
                return "";
            }
        }

    }
}
