/*
 * Renders the first pages of a PDF to PNG files, either by running a generated PowerShell script
 * that drives the Windows.Data.Pdf engine or by taking headless-browser screenshots one page at a
 * time. Both paths end in BuildRenderedPages. For each rendered file, BuildRenderedPages measures
 * the image and writes a contrast-boosted copy for text recognition through TryPrepareOcrImage.
 * For the first four pages it also runs pixel probes that log sampled colours, a coarse histogram,
 * premultiplied raw bytes and two derived diagnostic PNGs, using the small shared colour helpers
 * at the end of the class. Every entry point swallows failures, logging where it can, and returns
 * an empty list or the input path instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Writes the render script to a temporary .ps1 file and runs it with a 60-second limit,
        /// then collects the winpdf_page_NNN.png files that its result list names. Returns an empty
        /// list when the input is invalid, when PowerShell isn't found, when the process reports
        /// failure, or on any exception, which is logged as windows_pdf_render_error.
        /// </summary>
        private static List<PdfRenderedPage> TryRenderPdfPagesWithWindowsPdfApi(string pdfPath, string workDir, int dpi, int maxPages)
        {
            var result = new List<PdfRenderedPage>();
            if (string.IsNullOrWhiteSpace(pdfPath) || !File.Exists(pdfPath)) return result;
            if (string.IsNullOrWhiteSpace(workDir)) return result;
            try
            {
                Directory.CreateDirectory(workDir);
                var powerShell = FindPowerShell();
                if (string.IsNullOrWhiteSpace(powerShell)) return result;

                // A GUID in the file name keeps concurrent renders from overwriting each other's
                // script.
                var scriptPath = Path.Combine(Path.GetTempPath(), "alratra_pdf_render_" + Guid.NewGuid().ToString("N") + ".ps1");
                var outputPath = Path.Combine(workDir, "render_result.tsv");

                File.WriteAllText(scriptPath, BuildWindowsPdfRenderPowerShellScript(), Encoding.UTF8);
                // The page count is clamped to at least 1 and the DPI to at least 96, so the
                // script's scale factor Dpi/96 never drops below 1; for example, dpi 180 gives a
                // scale of 1.875.
                var args = "-NoLogo -NoProfile -NonInteractive -WindowStyle Hidden " +
                           "-ExecutionPolicy Bypass -File \"" + scriptPath + "\" " +
                           "-PdfPath \"" + pdfPath + "\" -OutputDir \"" + workDir + "\" -OutputPath \"" + outputPath + "\" " +
                           "-MaxPages " + Math.Max(1, maxPages).ToString() + " -Dpi " + Math.Max(96, dpi).ToString();

                bool ran = RunProcess(powerShell, args, Path.GetTempPath(), 60000);
                try { File.Delete(scriptPath); } catch { }
                if (!ran) return result;

                // The page list comes from the TSV the script writes ("page<TAB>file" for each page
                // it rendered in this run), so earlier runs' pages, _ocr and probe PNGs and the
                // empty placeholder of a failed page are not taken. The three-digit zero padding
                // makes ordinal sorting match page order (winpdf_page_002 sorts before
                // winpdf_page_010), and Take caps the count at maxPages again.
                var files = (File.Exists(outputPath) ? File.ReadAllLines(outputPath) : new string[0])
                    .Select(x => x.Split('\t').Last().Trim())
                    .Where(File.Exists)
                    .OrderBy(x => x, StringComparer.OrdinalIgnoreCase)
                    .Take(maxPages)
                    .ToList();
                return BuildRenderedPages(files);
            }
            catch (Exception ex)
            {
                AlratraSafeLog.TryWrite("alratra.pdf", "windows_pdf_render_error", new { File = Path.GetFileName(pdfPath), Error = ex.Message });
                return result;
            }
        }

        /// <summary>
        /// Screenshots each page by opening the PDF's file URI in the headless browser with a #page
        /// fragment, using one process per page with a 30-second limit each. A page whose
        /// screenshot fails is simply left out, so the list can be shorter than requested, and
        /// BuildRenderedPages renumbers the remaining pages in sequence.
        /// </summary>
        private static List<PdfRenderedPage> TryRenderPdfPagesWithEdge(string pdfPath, string workDir, int dpi, int maxPages)
        {
            var result = new List<PdfRenderedPage>();
            if (string.IsNullOrWhiteSpace(pdfPath) || !File.Exists(pdfPath)) return result;
            if (string.IsNullOrWhiteSpace(workDir)) return result;
            try
            {
                Directory.CreateDirectory(workDir);
                var edge = FindMicrosoftEdge();
                if (string.IsNullOrWhiteSpace(edge)) return result;

                // When the quick scan finds no page markers (it returns 0), the count is unknown,
                // so at most four pages are attempted; otherwise maxPages is capped at the
                // detected count.
                int pageCount = CountPdfPagesQuick(pdfPath);
                int renderPages = pageCount > 0
                    ? Math.Min(Math.Max(1, maxPages), pageCount)
                    : Math.Min(Math.Max(1, maxPages), 4);
                var files = new List<string>();
                // The window size follows an A4 sheet (8.27 x 11.69 inches) at the given DPI. The
                // DPI is floored at 150 and the result at 1200 x 1600, so dpi 180 gives 1489 x
                // 2104.
                int width = Math.Max(1200, (int)Math.Round(8.27d * Math.Max(150, dpi)));
                int height = Math.Max(1600, (int)Math.Round(11.69d * Math.Max(150, dpi)));
                // Converting the absolute path into a file URI escapes spaces and other characters
                // before the path goes onto the browser command line.
                string fileUri = new Uri(Path.GetFullPath(pdfPath)).AbsoluteUri;
                for (int page = 1; page <= renderPages; page++)
                {
                    string output = Path.Combine(workDir, "edge_page_" + page.ToString("000") + ".png");
                    // A stale screenshot from an earlier run is removed first, so the size check
                    // below only accepts a file written by this run; a failed delete is ignored.
                    try { if (File.Exists(output)) File.Delete(output); } catch { }
                    // The fragment asks the viewer for the given 1-based page at 150% zoom.
                    string target = fileUri + "#page=" + page.ToString() + "&zoom=150";
                    string args =
                        "--headless=new --disable-gpu --no-first-run --no-default-browser-check " +
                        "--disable-extensions --disable-popup-blocking --disable-default-apps " +
                        "--disable-background-networking --run-all-compositor-stages-before-draw " +
                        "--virtual-time-budget=2500 --hide-scrollbars " +
                        "--window-size=" + width.ToString() + "," + height.ToString() + " " +
                        "--screenshot=\"" + output + "\" \"" + target + "\"";
                    bool ok = RunProcess(edge, args, Path.GetTempPath(), 30000);
                    // If the run with --headless=new fails, the same command is retried once with
                    // the plain --headless switch.
                    if (!ok)
                    {
                        args =
                            "--headless --disable-gpu --no-first-run --no-default-browser-check " +
                            "--disable-extensions --disable-popup-blocking --disable-default-apps " +
                            "--disable-background-networking --run-all-compositor-stages-before-draw " +
                            "--virtual-time-budget=2500 --hide-scrollbars " +
                            "--window-size=" + width.ToString() + "," + height.ToString() + " " +
                            "--screenshot=\"" + output + "\" \"" + target + "\"";
                        ok = RunProcess(edge, args, Path.GetTempPath(), 30000);
                    }
                    // A page is kept only if its screenshot exists and is larger than 1000 bytes,
                    // which screens out empty or truncated outputs.
                    if (File.Exists(output) && new FileInfo(output).Length > 1000) files.Add(output);
                }
                result = BuildRenderedPages(files);
            }
            catch (Exception ex)
            {
                AlratraSafeLog.TryWrite("alratra.pdf", "edge_pdf_render_error", new { File = Path.GetFileName(pdfPath), Error = ex.Message });
            }
            return result;
        }

        /// <summary>
        /// Returns the first browser executable found among the per-machine, 32-bit and per-user
        /// install folders, then the Windows SystemApps location. If none exists it falls back to
        /// the bare executable name and leaves resolving it to the process launch in RunProcess.
        /// </summary>
        private static string FindMicrosoftEdge()
        {
            var candidates = new List<string>();
            try
            {
                string pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                string pf86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                if (!string.IsNullOrWhiteSpace(pf)) candidates.Add(Path.Combine(pf, "Microsoft", "Edge", "Application", "msedge.exe"));
                if (!string.IsNullOrWhiteSpace(pf86)) candidates.Add(Path.Combine(pf86, "Microsoft", "Edge", "Application", "msedge.exe"));
                if (!string.IsNullOrWhiteSpace(local)) candidates.Add(Path.Combine(local, "Microsoft", "Edge", "Application", "msedge.exe"));
                if (!string.IsNullOrWhiteSpace(windows)) candidates.Add(Path.Combine(windows, "SystemApps", "Microsoft.MicrosoftEdge_8wekyb3d8bbwe", "MicrosoftEdge.exe"));
                candidates.Add("msedge.exe");
            }
            catch { }
            foreach (string candidate in candidates)
            {
                try
                {
                    // The bare name is returned without a file check, so this method yields an
                    // empty string only if building the candidate list failed before that name was
                    // added.
                    if (string.Equals(candidate, "msedge.exe", StringComparison.OrdinalIgnoreCase)) return candidate;
                    if (File.Exists(candidate)) return candidate;
                }
                catch { }
            }
            return string.Empty;
        }

        /// <summary>
        /// Counts page objects by scanning the raw bytes as ASCII for /Type /Page not followed by
        /// s, which excludes /Pages tree nodes; matching ignores case and allows any whitespace
        /// between the two tokens. Page objects inside compressed streams aren't visible to this
        /// scan. Zero, which is also returned on any read error, means no count was found.
        /// </summary>
        private static int CountPdfPagesQuick(string pdfPath)
        {
            try
            {
                var data = File.ReadAllBytes(pdfPath);
                var text = Encoding.ASCII.GetString(data);
                var matches = Regex.Matches(text, @"/Type\s*/Page(?!s)\b", RegexOptions.IgnoreCase);
                if (matches.Count > 0) return matches.Count;
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Produces the script run by TryRenderPdfPagesWithWindowsPdfApi; its parameter names
        /// PdfPath, OutputDir, OutputPath, MaxPages and Dpi must match the arguments built there.
        /// </summary>
        private static string BuildWindowsPdfRenderPowerShellScript()
        {
            // The script loads the WinRT storage and PDF types and finds the single-argument
            // AsTask overloads by reflection, so it can wait on async operations synchronously. It
            // first creates each output file empty, because GetFileFromPathAsync needs an existing
            // file, then renders the page into it with a white background, scaled by Dpi/96. It
            // records a tab-separated page number and path per written file. Any error silently
            // stops the loop, and the TSV is still written with the pages finished so far.
            return @"
param([string]$PdfPath, [string]$OutputDir, [string]$OutputPath, [int]$MaxPages = 4, [int]$Dpi = 180)
$ErrorActionPreference = 'Stop'
Add-Type -AssemblyName System.Runtime.WindowsRuntime
[Windows.Storage.StorageFile, Windows.Storage, ContentType=WindowsRuntime] > $null
[Windows.Storage.FileAccessMode, Windows.Storage, ContentType=WindowsRuntime] > $null
[Windows.Storage.Streams.IRandomAccessStream, Windows.Storage.Streams, ContentType=WindowsRuntime] > $null
[Windows.Data.Pdf.PdfDocument, Windows.Data.Pdf, ContentType=WindowsRuntime] > $null
[Windows.Data.Pdf.PdfPageRenderOptions, Windows.Data.Pdf, ContentType=WindowsRuntime] > $null
$methods = [System.WindowsRuntimeSystemExtensions].GetMethods()
$asTaskGeneric = ($methods | Where-Object { $_.Name -eq 'AsTask' -and $_.IsGenericMethod -and $_.GetParameters().Count -eq 1 })[0]
$asTaskAction = ($methods | Where-Object { $_.Name -eq 'AsTask' -and !$_.IsGenericMethod -and $_.GetParameters().Count -eq 1 })[0]
function Await-Op($op, [Type]$type) {
    $m = $asTaskGeneric.MakeGenericMethod($type)
    $task = $m.Invoke($null, @($op))
    $task.Wait()
    return $task.Result
}
function Await-Action($op) {
    $task = $asTaskAction.Invoke($null, @($op))
    $task.Wait()
}
if (!(Test-Path $OutputDir)) { New-Item -ItemType Directory -Path $OutputDir | Out-Null }
$out = New-Object System.Collections.Generic.List[string]
try {
    $file = Await-Op ([Windows.Storage.StorageFile]::GetFileFromPathAsync($PdfPath)) ([Windows.Storage.StorageFile])
    $doc = Await-Op ([Windows.Data.Pdf.PdfDocument]::LoadFromFileAsync($file)) ([Windows.Data.Pdf.PdfDocument])
    $count = [Math]::Min([Math]::Max(1, $MaxPages), [int]$doc.PageCount)
    for ($i = 0; $i -lt $count; $i++) {
        $page = $doc.GetPage([uint32]$i)
        $outFile = Join-Path $OutputDir ('winpdf_page_{0:000}.png' -f ($i + 1))
        if (Test-Path $outFile) { Remove-Item $outFile -Force }
        [System.IO.File]::WriteAllBytes($outFile, [byte[]]@())
        $storageOut = Await-Op ([Windows.Storage.StorageFile]::GetFileFromPathAsync($outFile)) ([Windows.Storage.StorageFile])
        $stream = Await-Op ($storageOut.OpenAsync([Windows.Storage.FileAccessMode]::ReadWrite)) ([Windows.Storage.Streams.IRandomAccessStream])
        try {
            $opt = New-Object Windows.Data.Pdf.PdfPageRenderOptions
            try { $opt.BackgroundColor = [Windows.UI.Colors]::White } catch { }
            $scale = [Math]::Max(1.0, $Dpi / 96.0)
            $opt.DestinationWidth = [uint32]([Math]::Max(1, [Math]::Round($page.Size.Width * $scale)))
            $opt.DestinationHeight = [uint32]([Math]::Max(1, [Math]::Round($page.Size.Height * $scale)))
            Await-Action ($page.RenderToStreamAsync($stream, $opt))
        } finally {
            try { $stream.Dispose() } catch { }
            try { $page.Dispose() } catch { }
        }
        if (Test-Path $outFile) { $out.Add((($i + 1).ToString() + ""`t"" + $outFile)) }
    }
} catch { }
[IO.File]::WriteAllLines($OutputPath, $out.ToArray(), [Text.Encoding]::UTF8)
";
        }

        /// <summary>
        /// Writes &lt;name&gt;_ocr.png beside the image and returns its path. If the input is
        /// missing, saving fails or anything throws, it returns the input path unchanged instead.
        /// </summary>
        private static string TryPrepareOcrImage(string imagePath)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(imagePath) || !File.Exists(imagePath)) return imagePath;
                string output = Path.Combine(Path.GetDirectoryName(imagePath) ?? Path.GetTempPath(), Path.GetFileNameWithoutExtension(imagePath) + "_ocr.png");
                using (var src = new Bitmap(imagePath))
                {
                    int longSide = Math.Max(src.Width, src.Height);
                    float scale = 1.0f;
                    // The long side is brought into the 1400 to 2200 pixel range. A 3000 x 2000
                    // page scales by 2200/3000 to 2200 x 1467, and a 1000 x 700 page scales by 1.4
                    // to 1400 x 980.
                    if (longSide > 2200) scale = 2200f / longSide;
                    else if (longSide < 1400) scale = 1400f / Math.Max(1, longSide);
                    int w = Math.Max(1, (int)Math.Round(src.Width * scale));
                    int h = Math.Max(1, (int)Math.Round(src.Height * scale));
                    using (var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
                    using (var g = Graphics.FromImage(bmp))
                    {
                        // Clearing to white and then drawing the FlattenBitmapOnWhite copy gives a
                        // fully opaque 24-bit canvas before any pixel is read.
                        g.Clear(Color.White);
                        g.InterpolationMode = scale < 1f ? System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic : System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        using (var flatSrc = FlattenBitmapOnWhite(src))
                        {
                            g.DrawImage(flatSrc, new Rectangle(0, 0, w, h));
                        }
                        // Each pixel is mapped by its truncated Rec. 601 gray level: 232 and above
                        // becomes white, 95 and below becomes black, and levels in between are
                        // stretched around 128 by a factor of 1.35. The output is always
                        // grayscale, and calling GetPixel and SetPixel per pixel makes this loop's
                        // cost proportional to the full output area.
                        for (int y = 0; y < h; y++)
                        {
                            for (int x = 0; x < w; x++)
                            {
                                Color c = bmp.GetPixel(x, y);
                                int gray = (int)(c.R * 0.299 + c.G * 0.587 + c.B * 0.114);
                                if (gray >= 232) bmp.SetPixel(x, y, Color.White);
                                else if (gray <= 95) bmp.SetPixel(x, y, Color.Black);
                                else
                                {
                                    // Gray 100 becomes 90 and gray 200 becomes 225. The band from
                                    // 96 to 231 maps onto 85 to 255, and gray 223 and above would
                                    // exceed 255, so the clamp holds it there.
                                    int v = Math.Max(0, Math.Min(255, (int)Math.Round((gray - 128) * 1.35 + 128)));
                                    bmp.SetPixel(x, y, Color.FromArgb(v, v, v));
                                }
                            }
                        }
                        bmp.Save(output, ImageFormat.Png);
                    }
                }
                return File.Exists(output) ? output : imagePath;
            }
            catch
            {
                return imagePath;
            }
        }

        /// <summary>
        /// Logs one page_pixel_probe record for a rendered image and returns a compact summary for
        /// the page's diagnostics string. It samples 14 fixed points with GetPixel, builds the
        /// coarse colour histogram, and reads the first eight points again from a premultiplied
        /// LockBits copy. It also saves flattened and thresholded PNGs next to the image, with the
        /// stage name in their file names. Returns no_file for a missing path, and
        /// probe_error=&lt;message&gt; after logging when anything throws.
        /// </summary>
        private static string ProbeRenderedPagePixels(string imagePath, int pageNo, string stage)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(imagePath) || !File.Exists(imagePath)) return "no_file";
                var fi = new FileInfo(imagePath);
                using (var bmp = new Bitmap(imagePath))
                {
                    var points = BuildProbePoints(bmp.Width, bmp.Height);
                    var parts = new List<string>();
                    foreach (var point in points)
                    {
                        // Coordinates are clamped into the bitmap, although BuildProbePoints
                        // already keeps them in range for any positive size.
                        int x = Math.Max(0, Math.Min(bmp.Width - 1, point.Item1));
                        int y = Math.Max(0, Math.Min(bmp.Height - 1, point.Item2));
                        var c = bmp.GetPixel(x, y);
                        parts.Add(point.Item3 + "=" + ColorToArgbText(c));
                    }
                    string histText = BuildColorHistogramByGetPixel(bmp, 80, 120);
                    string lockText = BuildLockBitsProbe(bmp, points);
                    string flatPath = SaveProbeFlattenedImage(bmp, imagePath, stage);
                    string thresholdPath = SaveProbeThresholdImage(bmp, imagePath, stage);
                    AlratraSafeLog.TryWrite("alratra.pdf.render_probe", "page_pixel_probe", new
                    {
                        Page = pageNo,
                        Stage = stage,
                        File = Path.GetFileName(imagePath),
                        FileSize = fi.Length,
                        Width = bmp.Width,
                        Height = bmp.Height,
                        PixelFormat = bmp.PixelFormat.ToString(),
                        RawFormat = SafeRawImageFormat(bmp),
                        HorizontalResolution = Math.Round(bmp.HorizontalResolution, 2),
                        VerticalResolution = Math.Round(bmp.VerticalResolution, 2),
                        Samples = string.Join(" | ", parts),
                        Histogram = histText,
                        LockBitsSamples = lockText,
                        FlattenedImage = string.IsNullOrWhiteSpace(flatPath) ? string.Empty : Path.GetFileName(flatPath),
                        ThresholdImage = string.IsNullOrWhiteSpace(thresholdPath) ? string.Empty : Path.GetFileName(thresholdPath)
                    });
                    // The returned summary repeats the pixel format and histogram, and passes the
                    // joined samples through ShortLogText with a limit of 180.
                    return "fmt=" + bmp.PixelFormat.ToString() + ";" + histText + ";samples=" + ShortLogText(string.Join("|", parts), 180);
                }
            }
            catch (Exception ex)
            {
                AlratraSafeLog.TryWrite("alratra.pdf.render_probe", "page_pixel_probe_error", new { Page = pageNo, Stage = stage, File = Path.GetFileName(imagePath ?? string.Empty), Error = ex.Message });
                return "probe_error=" + ex.Message;
            }
        }

        /// <summary>
        /// Returns named sample positions: the four corners, the centre, and a 3 x 3 grid at 10%,
        /// 50% and 90% across and 20%, 50% and 80% down, computed with integer division. For a 1000
        /// x 1400 image, leftTopContent is (100, 280). Sizes below 1 are raised to 1, so no
        /// coordinate is negative, and center and midMid are the same point.
        /// </summary>
        private static List<Tuple<int,int,string>> BuildProbePoints(int width, int height)
        {
            int w = Math.Max(1, width);
            int h = Math.Max(1, height);
            return new List<Tuple<int,int,string>>
            {
                Tuple.Create(0, 0, "lt"),
                Tuple.Create(w - 1, 0, "rt"),
                Tuple.Create(0, h - 1, "lb"),
                Tuple.Create(w - 1, h - 1, "rb"),
                Tuple.Create(w / 2, h / 2, "center"),
                Tuple.Create(w / 10, h / 5, "leftTopContent"),
                Tuple.Create(w / 2, h / 5, "midTopContent"),
                Tuple.Create(w * 9 / 10, h / 5, "rightTopContent"),
                Tuple.Create(w / 10, h / 2, "leftMid"),
                Tuple.Create(w / 2, h / 2, "midMid"),
                Tuple.Create(w * 9 / 10, h / 2, "rightMid"),
                Tuple.Create(w / 10, h * 4 / 5, "leftBottom"),
                Tuple.Create(w / 2, h * 4 / 5, "midBottom"),
                Tuple.Create(w * 9 / 10, h * 4 / 5, "rightBottom")
            };
        }

        /// <summary>
        /// Samples a grid of about cols x rows pixels instead of the whole image. Each step is the
        /// size divided by the requested count (at least 10) and never less than 1, so a 1600 x
        /// 2400 page with 80 x 120 gets steps of 20 and 9600 samples. The eight most frequent
        /// quantized colours are reported with their counts.
        /// </summary>
        private static string BuildColorHistogramByGetPixel(Bitmap bmp, int cols, int rows)
        {
            try
            {
                int stepX = Math.Max(1, bmp.Width / Math.Max(10, cols));
                int stepY = Math.Max(1, bmp.Height / Math.Max(10, rows));
                long total = 0;
                long a0 = 0, aPartial = 0, aFull = 0;
                long dark = 0, blueish = 0, nearWhite = 0, nonWhite = 0;
                var colors = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int y = 0; y < bmp.Height; y += stepY)
                {
                    for (int x = 0; x < bmp.Width; x += stepX)
                    {
                        Color raw = bmp.GetPixel(x, y);
                        total++;
                        // Alpha is bucketed on the raw pixel: below 16 counts as transparent, 16
                        // to 249 as partial, and 250 and up as full.
                        if (raw.A < 16) a0++;
                        else if (raw.A < 250) aPartial++;
                        else aFull++;

                        // The remaining counts use the colour composited on white, so transparent
                        // areas count as white here.
                        Color c = CompositeOnWhite(raw);
                        int gray = Gray(c);
                        // The dark (gray under 150) and nonWhite (gray under 245) counts overlap,
                        // and nearWhite needs every channel at 245 or above, so the percentages
                        // don't sum to 100.
                        if (gray < 150) dark++;
                        if (IsQuestionBluePixel(c)) blueish++;
                        if (IsNearWhite(c)) nearWhite++;
                        if (gray < 245) nonWhite++;
                        string key = QuantizeColor(c);
                        if (!colors.ContainsKey(key)) colors[key] = 0;
                        colors[key]++;
                    }
                }
                var top = string.Join(",", colors.OrderByDescending(x => x.Value).Take(8).Select(x => x.Key + ":" + x.Value.ToString()));
                return "total=" + total + ";a0=" + Percent(a0, total) +
                       ";aPartial=" + Percent(aPartial, total) +
                       ";aFull=" + Percent(aFull, total) +
                       ";dark=" + Percent(dark, total) +
                       ";blue=" + Percent(blueish, total) +
                       ";nearWhite=" + Percent(nearWhite, total) +
                       ";nonWhite=" + Percent(nonWhite, total) +
                       ";top=" + top;
            }
            catch (Exception ex)
            {
                return "hist_error=" + ex.Message;
            }
        }

        /// <summary>
        /// Redraws the source onto a 32bpp premultiplied ARGB copy and reads the first eight probe
        /// points (the corners, the centre and the three top-row content points) straight from the
        /// locked bytes, for comparison with the GetPixel values in the log.
        /// </summary>
        private static string BuildLockBitsProbe(Bitmap src, List<Tuple<int,int,string>> points)
        {
            try
            {
                using (var copy = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppPArgb))
                using (var g = Graphics.FromImage(copy))
                {
                    g.Clear(Color.Transparent);
                    g.DrawImage(src, new Rectangle(0, 0, copy.Width, copy.Height));
                    var rect = new Rectangle(0, 0, copy.Width, copy.Height);
                    BitmapData bd = copy.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
                    try
                    {
                        var parts = new List<string>();
                        int byteCount = Math.Abs(bd.Stride) * copy.Height;
                        byte[] values = new byte[byteCount];
                        // The whole locked buffer, stride times height, is copied into managed
                        // memory once, so each point becomes a plain array lookup.
                        System.Runtime.InteropServices.Marshal.Copy(bd.Scan0, values, 0, byteCount);
                        foreach (var point in points.Take(8))
                        {
                            int x = Math.Max(0, Math.Min(copy.Width - 1, point.Item1));
                            int y = Math.Max(0, Math.Min(copy.Height - 1, point.Item2));
                            // With a non-negative stride, a row starts at y times the stride; each
                            // pixel takes four bytes.
                            int rowOffset = bd.Stride >= 0 ? y * bd.Stride : (copy.Height - 1 - y) * Math.Abs(bd.Stride);
                            int off = rowOffset + x * 4;
                            // Offsets outside the buffer are skipped instead of failing the whole
                            // probe.
                            if (off < 0 || off + 3 >= values.Length) continue;
                            // In memory this format's bytes run blue, green, red, alpha, and they
                            // are printed as #AARRGGBB. The colour channels are premultiplied, so
                            // they are scaled by alpha.
                            byte b = values[off];
                            byte gByte = values[off + 1];
                            byte r = values[off + 2];
                            byte a = values[off + 3];
                            parts.Add(point.Item3 + "=#" + a.ToString("X2") + r.ToString("X2") + gByte.ToString("X2") + b.ToString("X2"));
                        }
                        return string.Join(" | ", parts);
                    }
                    finally
                    {
                        // UnlockBits runs in a finally block, so the bitmap is unlocked even if
                        // reading a point throws.
                        copy.UnlockBits(bd);
                    }
                }
            }
            catch (Exception ex)
            {
                return "lockbits_error=" + ex.Message;
            }
        }

        /// <summary>
        /// Saves the FlattenBitmapOnWhite result as &lt;name&gt;_&lt;stage&gt;_flat_probe.png
        /// beside the image and returns that path, or returns an empty string if anything fails.
        /// </summary>
        private static string SaveProbeFlattenedImage(Bitmap src, string imagePath, string stage)
        {
            try
            {
                string output = Path.Combine(Path.GetDirectoryName(imagePath) ?? Path.GetTempPath(), Path.GetFileNameWithoutExtension(imagePath) + "_" + stage + "_flat_probe.png");
                using (var flat = FlattenBitmapOnWhite(src))
                    flat.Save(output, ImageFormat.Png);
                return output;
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Writes &lt;name&gt;_&lt;stage&gt;_threshold_probe.png from the flattened image,
        /// downscaled so its long side is at most 1100: a 2200-pixel side halves, and smaller
        /// images keep their size. Each pixel becomes pure blue when IsQuestionBluePixel accepts
        /// it, black below gray 170, and white otherwise. Blue is tested first, so dark blue pixels
        /// stay blue. Returns an empty string on any failure.
        /// </summary>
        private static string SaveProbeThresholdImage(Bitmap src, string imagePath, string stage)
        {
            try
            {
                string output = Path.Combine(Path.GetDirectoryName(imagePath) ?? Path.GetTempPath(), Path.GetFileNameWithoutExtension(imagePath) + "_" + stage + "_threshold_probe.png");
                int longSide = Math.Max(src.Width, src.Height);
                float scale = longSide > 1100 ? 1100f / longSide : 1f;
                int w = Math.Max(1, (int)Math.Round(src.Width * scale));
                int h = Math.Max(1, (int)Math.Round(src.Height * scale));
                using (var flat = FlattenBitmapOnWhite(src))
                using (var scaled = new Bitmap(w, h, PixelFormat.Format24bppRgb))
                using (var outBmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
                {
                    using (var g = Graphics.FromImage(scaled))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.DrawImage(flat, new Rectangle(0, 0, w, h));
                    }
                    for (int y = 0; y < h; y++)
                    {
                        for (int x = 0; x < w; x++)
                        {
                            Color c = scaled.GetPixel(x, y);
                            if (IsQuestionBluePixel(c)) outBmp.SetPixel(x, y, Color.Blue);
                            else if (Gray(c) < 170) outBmp.SetPixel(x, y, Color.Black);
                            else outBmp.SetPixel(x, y, Color.White);
                        }
                    }
                    outBmp.Save(output, ImageFormat.Png);
                }
                return output;
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Blends a colour over white by its alpha. Alpha 250 and above counts as opaque, 5 and
        /// below as white, and in between each channel becomes c*a + 255*(1-a); for example, alpha
        /// 128 over black gives 127.
        /// </summary>
        private static Color CompositeOnWhite(Color c)
        {
            if (c.A >= 250) return Color.FromArgb(255, c.R, c.G, c.B);
            if (c.A <= 5) return Color.White;
            double a = c.A / 255.0;
            return Color.FromArgb(255,
                ClampByte((int)Math.Round(c.R * a + 255 * (1 - a))),
                ClampByte((int)Math.Round(c.G * a + 255 * (1 - a))),
                ClampByte((int)Math.Round(c.B * a + 255 * (1 - a))));
        }

        private static int ClampByte(int v) { return v < 0 ? 0 : (v > 255 ? 255 : v); }
        /// <summary>
        /// Uses Rec. 601 luma weights truncated to an integer, the same formula TryPrepareOcrImage
        /// applies inline.
        /// </summary>
        private static int Gray(Color c) { return (int)(c.R * 0.299 + c.G * 0.587 + c.B * 0.114); }
        private static bool IsNearWhite(Color c) { return c.R >= 245 && c.G >= 245 && c.B >= 245; }
        /// <summary>
        /// Gives the percentage of total rounded to three decimals, so 3 of 7 prints 42.857%; a
        /// zero total prints 0 with no percent sign.
        /// </summary>
        private static string Percent(long value, long total) { return total > 0 ? (Math.Round(value * 100.0 / total, 3)).ToString("0.###") + "%" : "0"; }
        private static string ColorToArgbText(Color c) { return "#" + c.A.ToString("X2") + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2"); }
        private static string SafeRawImageFormat(Image img) { try { return img.RawFormat == null ? string.Empty : img.RawFormat.ToString(); } catch { return string.Empty; } }

        /// <summary>
        /// Rounds each channel down to a multiple of 32 (0 to 224), so R 200, G 31, B 255 becomes
        /// 192/0/224, and nearby shades share one histogram key.
        /// </summary>
        private static string QuantizeColor(Color c)
        {
            int r = (c.R / 32) * 32;
            int g = (c.G / 32) * 32;
            int b = (c.B / 32) * 32;
            return r.ToString() + "/" + g.ToString() + "/" + b.ToString();
        }

        /// <summary>
        /// Turns a list of rendered image paths into PdfRenderedPage records numbered from 1 in
        /// list order. For each file it analyses the image, prepares the OCR copy and analyses that
        /// as well, and for the first four pages it adds pixel probes of both images. A file that
        /// throws is skipped without advancing the counter, so later pages shift down to close the
        /// gap.
        /// </summary>
        private static List<PdfRenderedPage> BuildRenderedPages(List<string> files)
        {
            var result = new List<PdfRenderedPage>();
            if (files == null) return result;
            int page = 1;
            foreach (var file in files)
            {
                try
                {
                    var primaryAnalysis = AnalyzeRenderedImage(file);
                    string primaryProbe = page <= 4 ? ProbeRenderedPagePixels(file, page, "primary") : string.Empty;
                    // If preparation fails, TryPrepareOcrImage returns the original path, so
                    // OcrImagePath and the ocr analysis then describe the unmodified render.
                    string ocrImagePath = TryPrepareOcrImage(file);
                    RenderedImageAnalysis ocrAnalysis = null;
                    if (!string.IsNullOrWhiteSpace(ocrImagePath) && File.Exists(ocrImagePath))
                        ocrAnalysis = AnalyzeRenderedImage(ocrImagePath);
                    string ocrProbe = page <= 4 && !string.IsNullOrWhiteSpace(ocrImagePath) && File.Exists(ocrImagePath) ? ProbeRenderedPagePixels(ocrImagePath, page, "ocr") : string.Empty;
                    // Diagnostics are joined in a fixed order, each with its own prefix: primary
                    // analysis, probe, ocr analysis, then ocrProbe.
                    string diagnostics = primaryAnalysis.Diagnostics;
                    if (!string.IsNullOrWhiteSpace(primaryProbe)) diagnostics += ";probe=" + primaryProbe;
                    if (ocrAnalysis != null) diagnostics += ";ocr=" + ocrAnalysis.Diagnostics;
                    if (!string.IsNullOrWhiteSpace(ocrProbe)) diagnostics += ";ocrProbe=" + ocrProbe;

                    // The size and pixel percentages come from the primary render, not from the
                    // OCR copy.
                    result.Add(new PdfRenderedPage
                    {
                        PageNo = page,
                        ImagePath = file,
                        OcrImagePath = ocrImagePath,
                        Width = primaryAnalysis.Width,
                        Height = primaryAnalysis.Height,
                        DarkPixelPercent = primaryAnalysis.DarkPixelPercent,
                        NonWhitePixelPercent = primaryAnalysis.NonWhitePixelPercent,
                        ImageDiagnostics = diagnostics,
                        PixelProbeDiagnostics = primaryProbe
                    });
                    page++;
                }
                catch
                {
                }
            }
            return result;
        }
    }
}
