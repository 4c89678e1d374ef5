/*
 * Measures how much dark and non-white content a rendered page image holds, runs Windows OCR over
 * page images through a generated PowerShell script, and turns the recognized lines into text and
 * into per-question cropped PNG images. TryRunWindowsOcr writes the script, a page list and an
 * output path into the temp folder, runs the script through RunProcess, then parses the
 * tab-separated output back into PdfOcrLine records sorted by page, top and left.
 * AttachQuestionCropImages then depends on those line coordinates: it finds question-number lines,
 * decides a vertical band for each question and hands it to CropImageToAsset. All methods catch
 * their own failures and return an empty or null result instead of throwing.
 */
using System;
using Font = System.Drawing.Font;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Samples a grid of about 160 by 220 pixels rather than every pixel, and reports dark and
        /// non-white percentages plus the bounding box of the dark samples. Any failure, such as an
        /// unreadable file, leaves Width and Height at their defaults and sets Diagnostics to a
        /// fixed failure marker.
        /// </summary>
        private static RenderedImageAnalysis AnalyzeRenderedImage(string imagePath)
        {
            RenderedImageAnalysis result = new RenderedImageAnalysis();
            try
            {
                using (Bitmap bitmap = new Bitmap(imagePath))
                {
                    result.Width = bitmap.Width;
                    result.Height = bitmap.Height;
                    // Sampling step per axis; for a 1600x2200 image both steps are 10, giving 160
                    // x 220 = 35200 samples, and Math.Max keeps the step at 1 for images narrower
                    // than 160 or shorter than 220 pixels.
                    int stepX = Math.Max(1, bitmap.Width / 160);
                    int stepY = Math.Max(1, bitmap.Height / 220);
                    long sampled = 0;
                    long dark = 0;
                    long nonWhite = 0;
                    long transparent = 0;
                    // The box starts inverted (min at the full size, max at 0) so the first dark
                    // sample sets all four edges; if no sample is dark it stays inverted and is
                    // reported as none.
                    int minContentX = bitmap.Width;
                    int minContentY = bitmap.Height;
                    int maxContentX = 0;
                    int maxContentY = 0;
                    for (int y = 0; y < bitmap.Height; y += stepY)
                    {
                        for (int x = 0; x < bitmap.Width; x += stepX)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            sampled++;
                            // Nearly transparent samples still count in sampled, so a mostly
                            // transparent page lowers both percentages instead of being excluded
                            // from them.
                            if (c.A < 16)
                            {
                                transparent++;
                                continue;
                            }
                            int r = c.R;
                            int g = c.G;
                            int b = c.B;
                            // Partially transparent pixels are blended over white before measuring
                            // brightness; for A=128 and R=0, a is about 0.502 and r becomes
                            // round(255 x 0.498) = 127.
                            if (c.A < 255)
                            {
                                double a = c.A / 255.0;
                                r = (int)Math.Round(r * a + 255 * (1 - a));
                                g = (int)Math.Round(g * a + 255 * (1 - a));
                                b = (int)Math.Round(b * a + 255 * (1 - a));
                            }
                            // Standard luma weights; below 150 counts as dark (and extends the
                            // content box), below 245 counts as non-white, so every dark sample is
                            // also non-white.
                            int luma = (int)(r * 0.299 + g * 0.587 + b * 0.114);
                            if (luma < 150)
                            {
                                dark++;
                                // Box edges are sampled grid positions, so the true content can
                                // extend up to one step beyond them.
                                if (x < minContentX) minContentX = x;
                                if (y < minContentY) minContentY = y;
                                if (x > maxContentX) maxContentX = x;
                                if (y > maxContentY) maxContentY = y;
                            }
                            if (luma < 245)
                                nonWhite++;
                        }
                    }
                    // Percentages are rounded to two decimals; the sampled == 0 guard covers an
                    // image with zero width or height.
                    result.DarkPixelPercent = sampled == 0 ? 0 : Math.Round(dark * 100.0 / sampled, 2);
                    result.NonWhitePixelPercent = sampled == 0 ? 0 : Math.Round(nonWhite * 100.0 / sampled, 2);
                    double transparentPercent = sampled == 0 ? 0 : Math.Round(transparent * 100.0 / sampled, 2);
                    // Example output text:
                    // 1600x2200;dark=3.5%;nonWhite=8.12%;transparent=0%;contentBox=40,60-1550,2100.
                    string contentText = dark > 0 ? ";contentBox=" + minContentX.ToString() + "," + minContentY.ToString() + "-" + maxContentX.ToString() + "," + maxContentY.ToString() : ";contentBox=none";
                    result.Diagnostics = bitmap.Width.ToString() + "x" + bitmap.Height.ToString() + ";dark=" + result.DarkPixelPercent.ToString("0.##") + "%;nonWhite=" + result.NonWhitePixelPercent.ToString("0.##") + "%;transparent=" + transparentPercent.ToString("0.##") + "%" + contentText;
                }
            }
            catch
            {
                result.Diagnostics = "image_analysis_failed";
            }
            return result;
        }

        /// <summary>
        /// A null page gets the bare prefix; otherwise the stored diagnostics string is preferred
        /// and the page size is used only when no diagnostics were recorded.
        /// </summary>
        private static string BuildPageImageTitle(PdfRenderedPage p)
        {
            if (p == null) return "PDF 페이지";
            string diag = string.IsNullOrWhiteSpace(p.ImageDiagnostics) ? (p.Width.ToString() + "x" + p.Height.ToString()) : p.ImageDiagnostics;
            return "PDF 페이지 " + p.PageNo.ToString() + " / " + diag;
        }

        /// <summary>
        /// Returns true only when the process starts, exits within timeoutMs and reports exit code
        /// 0. A timeout kills the process and returns false; any exception, such as a missing
        /// executable, also returns false.
        /// </summary>
        private static bool RunProcess(string exe, string args, string workDir, int timeoutMs)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = exe;
                psi.Arguments = args;
                psi.WorkingDirectory = workDir;
                psi.CreateNoWindow = true;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.ErrorDialog = false;
                psi.UseShellExecute = false;
                psi.RedirectStandardError = true;
                psi.RedirectStandardOutput = true;
                using (Process process = Process.Start(psi))
                {
                    if (process == null) return false;
                    if (!process.WaitForExit(timeoutMs))
                    {
                        try { process.Kill(); } catch { }
                        return false;
                    }
                    return process.ExitCode == 0;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns an empty list when there are no pages, no PowerShell path, the script fails or
        /// times out after 45 seconds, or no output file appears. Status lines from the script are
        /// stored on digitizeResult only when at least one was produced.
        /// </summary>
        private static List<PdfOcrLine> TryRunWindowsOcr(List<PdfRenderedPage> pages, AlratraPdfDigitizeResult digitizeResult)
        {
            List<PdfOcrLine> lines = new List<PdfOcrLine>();
            if (pages == null || pages.Count == 0) return lines;
            try
            {
                string powerShell = FindPowerShell();
                if (string.IsNullOrWhiteSpace(powerShell)) return lines;
                // Each run gets unique GUID-based names for the script, list and output files, so
                // concurrent runs do not overwrite each other.
                string scriptPath = Path.Combine(Path.GetTempPath(), "alratra_pdf_ocr_" + Guid.NewGuid().ToString("N") + ".ps1");
                File.WriteAllText(scriptPath, BuildWindowsOcrPowerShellScript(), Encoding.UTF8);
                string listPath = Path.Combine(Path.GetDirectoryName(scriptPath) ?? Path.GetTempPath(), "alratra_pdf_ocr_list_" + Guid.NewGuid().ToString("N") + ".txt");
                List<string> entries = new List<string>();
                // For each page the preprocessed image is listed before the original; the script
                // stops at the first entry that yields text for a page number, so the original is
                // recognized only when the preprocessed image produced nothing or was absent.
                foreach (PdfRenderedPage p in pages)
                {
                    if (!string.IsNullOrWhiteSpace(p.OcrImagePath) && File.Exists(p.OcrImagePath))
                        entries.Add(p.PageNo.ToString() + "|" + p.OcrImagePath + "|prep");
                    if (!string.IsNullOrWhiteSpace(p.ImagePath) && File.Exists(p.ImagePath))
                        entries.Add(p.PageNo.ToString() + "|" + p.ImagePath + "|orig");
                }
                File.WriteAllLines(listPath, entries.ToArray(), Encoding.UTF8);
                string outputPath = Path.Combine(Path.GetDirectoryName(scriptPath) ?? Path.GetTempPath(), "alratra_pdf_ocr_out_" + Guid.NewGuid().ToString("N") + ".tsv");
                // ExecutionPolicy Bypass lets the generated script run under a restrictive policy,
                // and the quoted paths are passed to the script's ListPath and OutputPath
                // parameters.
                string argPart = "-NoLogo -NoProfile -NonInteractive -WindowStyle Hidden -ExecutionPolicy Bypass -File \"" + scriptPath + "\" -ListPath \"" + listPath + "\" -OutputPath \"" + outputPath + "\"";
                bool ok = RunProcess(powerShell, argPart, Path.GetTempPath(), 45000);
                string[] output = ok && File.Exists(outputPath) ? File.ReadAllLines(outputPath, Encoding.UTF8) : null;
                // The script, the page list and the recognized text are removed once read.
                foreach (string temp in new[] { scriptPath, listPath, outputPath })
                    try { File.Delete(temp); } catch { }
                if (output == null) return lines;

                List<string> statusLines = new List<string>();
                foreach (string raw in output)
                {
                    if (string.IsNullOrWhiteSpace(raw)) continue;
                    // Lines starting with # are status records written by the script's Add-Status,
                    // not recognized text.
                    if (raw.StartsWith("#", StringComparison.Ordinal))
                    {
                        statusLines.Add(CleanOcrStatusLine(raw));
                        continue;
                    }
                    // Data rows hold six tab-separated fields: page number, left, top, width,
                    // height and base64 UTF-8 text; rows with fewer fields or a non-numeric page
                    // are skipped, and unparsable coordinates fall back to 0. The script writes the
                    // coordinates with a dot, so they are read in the invariant culture.
                    string[] parts = raw.Split('\t');
                    int pageNo;
                    if (parts.Length >= 6 && int.TryParse(parts[0], out pageNo))
                    {
                        float left; float top; float width; float height;
                        if (!float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out left)) left = 0;
                        if (!float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out top)) top = 0;
                        if (!float.TryParse(parts[3], NumberStyles.Float, CultureInfo.InvariantCulture, out width)) width = 0;
                        if (!float.TryParse(parts[4], NumberStyles.Float, CultureInfo.InvariantCulture, out height)) height = 0;
                        // The script base64-encodes the text so tabs or other characters inside it
                        // cannot break the tab-separated row; a failed decode gives an empty
                        // string and the row is dropped.
                        string text = DecodeBase64Utf8(parts[5]);
                        if (!string.IsNullOrWhiteSpace(text))
                            lines.Add(new PdfOcrLine { PageNo = pageNo, Left = left, Top = top, Width = width, Height = height, Text = text.Trim() });
                    }
                }

                if (digitizeResult != null && statusLines.Count > 0)
                {
                    digitizeResult.OcrStatus = CompactOcrStatus(statusLines, 60);
                    // The same compacted status string is stored both as the OCR status and as the
                    // language information.
                    digitizeResult.OcrLanguageInfo = digitizeResult.OcrStatus;
                    AlratraSafeLog.TryWrite("alratra.pdf", "windows_ocr_status", new { status = digitizeResult.OcrStatus, lines = lines.Count });
                }
            }
            catch { }
            // Coordinates are in pixels of whichever image variant the script recognized; the
            // final sort by page, top, then left gives reading order for the callers.
            return lines.OrderBy(x => x.PageNo).ThenBy(x => x.Top).ThenBy(x => x.Left).ToList();
        }

        /// <summary>
        /// Strips the #STATUS marker or any leading # characters, so a script record such as
        /// #STATUS followed by a tab and image=1:prep:... becomes image=1:prep:...; null becomes an
        /// empty string.
        /// </summary>
        private static string CleanOcrStatusLine(string raw)
        {
            string s = (raw ?? string.Empty).Trim();
            if (s.StartsWith("#STATUS", StringComparison.OrdinalIgnoreCase))
                s = s.Substring("#STATUS".Length).Trim();
            else if (s.StartsWith("#", StringComparison.Ordinal))
                s = s.TrimStart('#').Trim();
            return s;
        }

        /// <summary>
        /// Joins cleaned status lines with " | ", keeping at most max(10, maxItems) entries. With
        /// maxItems 60 and 75 lines, the first 60 are shown followed by a note counting the 15
        /// omitted.
        /// </summary>
        private static string CompactOcrStatus(List<string> statusLines, int maxItems)
        {
            if (statusLines == null || statusLines.Count == 0) return string.Empty;
            List<string> cleaned = statusLines.Select(CleanOcrStatusLine).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            if (cleaned.Count == 0) return string.Empty;
            int limit = Math.Max(10, maxItems);
            List<string> shown = cleaned.Take(limit).ToList();
            if (cleaned.Count > limit) shown.Add("... status " + (cleaned.Count - limit).ToString() + "줄 생략");
            return string.Join(" | ", shown);
        }

        /// <summary>
        /// Prefers Windows PowerShell under the system folder, then under the Windows folder's
        /// System32, and finally the bare executable name, which Process.Start resolves through the
        /// PATH.
        /// </summary>
        private static string FindPowerShell()
        {
            string system = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string[] candidates = new string[] {
                Path.Combine(system, "WindowsPowerShell", "v1.0", "powershell.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "System32", "WindowsPowerShell", "v1.0", "powershell.exe"),
                "powershell.exe"
            };
            foreach (string c in candidates)
            {
                try
                {
                    if (c.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) && File.Exists(c)) return c;
                    if (string.Equals(c, "powershell.exe", StringComparison.OrdinalIgnoreCase)) return c;
                }
                catch { }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the PowerShell script line by line. It reads the page list, tries OCR languages
        /// and bitmap formats until a page yields text, and writes data rows and status rows to the
        /// output file in the format TryRunWindowsOcr parses.
        /// </summary>
        private static string BuildWindowsOcrPowerShellScript()
        {
            List<string> lines = new List<string>();
            lines.Add("param([string]$ListPath, [string]$OutputPath)");
            lines.Add("$ErrorActionPreference = 'Stop'");
            lines.Add("Add-Type -AssemblyName System.Runtime.WindowsRuntime");
            // These type-accelerator expressions load the Windows Runtime types into the
            // PowerShell session so they can be used by name below; the output is discarded.
            lines.Add("[Windows.Storage.StorageFile, Windows.Storage, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Storage.Streams.IRandomAccessStream, Windows.Storage.Streams, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Storage.Streams.IRandomAccessStreamWithContentType, Windows.Storage.Streams, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Graphics.Imaging.BitmapDecoder, Windows.Graphics.Imaging, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Graphics.Imaging.SoftwareBitmap, Windows.Graphics.Imaging, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Graphics.Imaging.BitmapPixelFormat, Windows.Graphics.Imaging, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Graphics.Imaging.BitmapAlphaMode, Windows.Graphics.Imaging, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Media.Ocr.OcrEngine, Windows.Foundation, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Media.Ocr.OcrResult, Windows.Foundation, ContentType=WindowsRuntime] > $null");
            lines.Add("[Windows.Globalization.Language, Windows.Globalization, ContentType=WindowsRuntime] > $null");
            // Picks the one-parameter generic AsTask overload, which turns a Windows Runtime async
            // operation into a .NET Task; Await-Op below then blocks on that task and returns its
            // result.
            lines.Add("$asTaskGeneric = ([System.WindowsRuntimeSystemExtensions].GetMethods() | Where-Object { $_.Name -eq 'AsTask' -and $_.IsGenericMethod -and $_.GetParameters().Count -eq 1 })[0]");
            lines.Add("function Await-Op($op, [Type]$type) {");
            lines.Add("    $m = $asTaskGeneric.MakeGenericMethod($type)");
            lines.Add("    $task = $m.Invoke($null, @($op))");
            lines.Add("    $task.Wait()");
            lines.Add("    return $task.Result");
            lines.Add("}");
            lines.Add("function Enc([string]$s) { return [Convert]::ToBase64String([Text.Encoding]::UTF8.GetBytes($s)) }");
            lines.Add("function Add-Status([string]$s) { $script:out.Add(('#STATUS' + [char]9 + $s)) }");
            // The candidate language order is ko-KR, ko, en-US, then every installed recognizer
            // language. Duplicates are removed while keeping the first occurrence, so an installed
            // ko-KR recognizer is not tried twice.
            lines.Add("function Get-LanguageTags() {");
            lines.Add("    $tags = New-Object 'System.Collections.Generic.List[string]'");
            lines.Add("    $tags.Add('ko-KR')");
            lines.Add("    $tags.Add('ko')");
            lines.Add("    $tags.Add('en-US')");
            lines.Add("    try { foreach ($l in [Windows.Media.Ocr.OcrEngine]::AvailableRecognizerLanguages) { if ($null -ne $l -and ![string]::IsNullOrWhiteSpace($l.LanguageTag)) { $tags.Add($l.LanguageTag) } } } catch { }");
            lines.Add("    $seen = @{}; $result = New-Object 'System.Collections.Generic.List[string]'");
            lines.Add("    foreach ($tag in $tags) { if (![string]::IsNullOrWhiteSpace($tag) -and !$seen.ContainsKey($tag)) { $seen[$tag] = $true; $result.Add($tag) } }");
            lines.Add("    return $result");
            lines.Add("}");
            // TryCreateFromLanguage yields null for a language without an installed recognizer;
            // that null, or any exception, makes the caller skip the tag.
            lines.Add("function Make-Engine([string]$tag) {");
            lines.Add("    try {");
            lines.Add("        $lang = New-Object Windows.Globalization.Language($tag)");
            lines.Add("        return [Windows.Media.Ocr.OcrEngine]::TryCreateFromLanguage($lang)");
            lines.Add("    } catch { return $null }");
            lines.Add("}");
            // Writes one data row per non-empty OCR line and returns the number of rows written. A
            // line's box is the union of its word rectangles.
            lines.Add("function Add-OcrLines($pageNo, $ocr) {");
            lines.Add("    $count = 0");
            lines.Add("    foreach ($line in $ocr.Lines) {");
            lines.Add("        $txt = ($line.Text -replace '\\s+', ' ').Trim()");
            lines.Add("        if ([string]::IsNullOrWhiteSpace($txt)) { continue }");
            lines.Add("        $left = 999999.0; $top = 999999.0; $right = 0.0; $bottom = 0.0");
            lines.Add("        foreach ($w in $line.Words) {");
            lines.Add("            $r = $w.BoundingRect");
            lines.Add("            if ($r.X -lt $left) { $left = $r.X }");
            lines.Add("            if ($r.Y -lt $top) { $top = $r.Y }");
            lines.Add("            if (($r.X + $r.Width) -gt $right) { $right = $r.X + $r.Width }");
            lines.Add("            if (($r.Y + $r.Height) -gt $bottom) { $bottom = $r.Y + $r.Height }");
            lines.Add("        }");
            // The sentinel 999999.0 remaining means the line had no words, so the box is written
            // as all zeros instead of a negative width.
            lines.Add("        if ($left -eq 999999.0) { $left = 0; $top = 0; $right = 0; $bottom = 0 }");
            lines.Add("        $script:out.Add(($pageNo.ToString() + \"`t\" + [Math]::Round($left,2) + \"`t\" + [Math]::Round($top,2) + \"`t\" + [Math]::Round(($right-$left),2) + \"`t\" + [Math]::Round(($bottom-$top),2) + \"`t\" + (Enc $txt)))");
            lines.Add("        $count++");
            lines.Add("    }");
            // When the result has no usable lines but whole-page text exists, the text is written
            // as a single row with a zero box and counted as one line.
            lines.Add("    if ($count -eq 0) {");
            lines.Add("        try {");
            lines.Add("            $whole = ($ocr.Text -replace '\\s+', ' ').Trim()");
            lines.Add("            if (![string]::IsNullOrWhiteSpace($whole)) {");
            lines.Add("                $script:out.Add(($pageNo.ToString() + \"`t0`t0`t0`t0`t\" + (Enc $whole)))");
            lines.Add("                $count = 1");
            lines.Add("            }");
            lines.Add("        } catch { }");
            lines.Add("    }");
            lines.Add("    return $count");
            lines.Add("}");
            // Decodes the image once, then tries up to four bitmap forms in order: the decoded
            // bitmap, Bgra8 with alpha ignored, Bgra8 premultiplied, and Gray8. It returns true at
            // the first form that yields at least one row, and a conversion that throws simply
            // leaves that form out.
            lines.Add("function Recognize-Image($engine, [int]$pageNo, [string]$path, [string]$variant, [string]$tag) {");
            lines.Add("    $file = Await-Op ([Windows.Storage.StorageFile]::GetFileFromPathAsync($path)) ([Windows.Storage.StorageFile])");
            lines.Add("    $stream = Await-Op ($file.OpenReadAsync()) ([Windows.Storage.Streams.IRandomAccessStreamWithContentType])");
            lines.Add("    try {");
            lines.Add("        $decoder = Await-Op ([Windows.Graphics.Imaging.BitmapDecoder]::CreateAsync($stream)) ([Windows.Graphics.Imaging.BitmapDecoder])");
            lines.Add("        $src = Await-Op ($decoder.GetSoftwareBitmapAsync()) ([Windows.Graphics.Imaging.SoftwareBitmap])");
            lines.Add("        try { Add-Status ('image=' + $pageNo + ':' + $variant + ':' + $src.PixelWidth + 'x' + $src.PixelHeight + ';fmt=' + $src.BitmapPixelFormat + ';alpha=' + $src.BitmapAlphaMode) } catch { }");
            lines.Add("        $bitmaps = New-Object 'System.Collections.Generic.List[object]'");
            lines.Add("        $bitmaps.Add($src)");
            lines.Add("        try { $bitmaps.Add([Windows.Graphics.Imaging.SoftwareBitmap]::Convert($src, [Windows.Graphics.Imaging.BitmapPixelFormat]::Bgra8, [Windows.Graphics.Imaging.BitmapAlphaMode]::Ignore)) } catch { }");
            lines.Add("        try { $bitmaps.Add([Windows.Graphics.Imaging.SoftwareBitmap]::Convert($src, [Windows.Graphics.Imaging.BitmapPixelFormat]::Bgra8, [Windows.Graphics.Imaging.BitmapAlphaMode]::Premultiplied)) } catch { }");
            lines.Add("        try { $bitmaps.Add([Windows.Graphics.Imaging.SoftwareBitmap]::Convert($src, [Windows.Graphics.Imaging.BitmapPixelFormat]::Gray8)) } catch { }");
            lines.Add("        $idx = 0");
            lines.Add("        foreach ($bm in $bitmaps) {");
            lines.Add("            try {");
            lines.Add("                $ocr = Await-Op ($engine.RecognizeAsync($bm)) ([Windows.Media.Ocr.OcrResult])");
            lines.Add("                $lineCount = 0; try { $lineCount = $ocr.Lines.Count } catch { }");
            lines.Add("                $textLen = 0; try { if ($null -ne $ocr.Text) { $textLen = $ocr.Text.Length } } catch { }");
            lines.Add("                Add-Status ('ocr=' + $pageNo + ':' + $variant + ':tag=' + $tag + ':bmp=' + $idx + ':lines=' + $lineCount + ':textLen=' + $textLen)");
            lines.Add("                $added = Add-OcrLines $pageNo $ocr");
            lines.Add("                if ($added -gt 0) { return $true }");
            lines.Add("            } catch { Add-Status ('ocr_error=' + $pageNo + ':' + $variant + ':tag=' + $tag + ':bmp=' + $idx + ':' + $_.Exception.Message) }");
            lines.Add("            $idx++");
            lines.Add("        }");
            // The stream is disposed on every path, including the early return after a successful
            // form.
            lines.Add("    } finally { try { $stream.Dispose() } catch { } }");
            lines.Add("    return $false");
            lines.Add("}");
            // $out collects every output row; Add-Status and Add-OcrLines append to it through the
            // script scope, and it is written to disk only once, at the very end.
            lines.Add("$out = New-Object 'System.Collections.Generic.List[string]'");
            lines.Add("$tags = Get-LanguageTags");
            lines.Add("try {");
            lines.Add("    $langs = @()");
            lines.Add("    foreach ($l in [Windows.Media.Ocr.OcrEngine]::AvailableRecognizerLanguages) { if ($null -ne $l) { $langs += $l.LanguageTag } }");
            lines.Add("    Add-Status ('available=' + ($langs -join ','))");
            lines.Add("} catch { Add-Status ('available_error=' + $_.Exception.Message) }");
            lines.Add("try { Add-Status ('maxDim=' + [Windows.Media.Ocr.OcrEngine]::MaxImageDimension) } catch { }");
            lines.Add("$entries = Get-Content -Path $ListPath -Encoding UTF8");
            lines.Add("$done = @{}");
            lines.Add("foreach ($entry in $entries) {");
            lines.Add("    if ([string]::IsNullOrWhiteSpace($entry)) { continue }");
            lines.Add("    $parts = $entry.Split('|')");
            lines.Add("    if ($parts.Length -lt 2) { continue }");
            // A page number that does not parse as an integer throws; under ErrorActionPreference
            // Stop this ends the script before the output file is written.
            lines.Add("    $pageNo = [int]$parts[0]");
            // $done records pages that already produced text, so a later original-image entry for
            // the same page is skipped.
            lines.Add("    if ($done.ContainsKey($pageNo)) { continue }");
            lines.Add("    $path = $parts[1]");
            lines.Add("    $variant = if ($parts.Length -ge 3) { $parts[2] } else { 'img' }");
            lines.Add("    if (!(Test-Path $path)) { Add-Status ('missing=' + $pageNo + ':' + $variant); continue }");
            // Languages are tried in Get-LanguageTags order for each entry. For example, if page
            // 3's preprocessed image yields nothing under ko-KR in all four bitmap forms, ko,
            // en-US and the installed languages are tried next; only after all of them fail does
            // page 3's original-image entry run.
            lines.Add("    foreach ($tag in $tags) {");
            lines.Add("        $engine = Make-Engine $tag");
            lines.Add("        if ($null -eq $engine) { continue }");
            lines.Add("        try { Add-Status ('engine_try=' + $tag + ';actual=' + $engine.RecognizerLanguage.LanguageTag) } catch { }");
            lines.Add("        try { if (Recognize-Image $engine $pageNo $path $variant $tag) { $done[$pageNo] = $true; break } } catch { Add-Status ('page_error=' + $pageNo + ':' + $variant + ':' + $_.Exception.Message) }");
            lines.Add("    }");
            lines.Add("}");
            lines.Add("try { Add-Status ('donePages=' + $done.Count) } catch { }");
            lines.Add("[IO.File]::WriteAllLines($OutputPath, $out.ToArray(), [Text.Encoding]::UTF8)");
            return string.Join(Environment.NewLine, lines.ToArray());
        }

        /// <summary>
        /// Invalid or null base64 input gives an empty string instead of an exception.
        /// </summary>
        private static string DecodeBase64Utf8(string value)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(value ?? string.Empty)); }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Produces plain text in reading order (page, then top, then left), one OCR line per
        /// newline, skipping blank lines.
        /// </summary>
        private static string BuildTextFromOcrLines(List<PdfOcrLine> lines)
        {
            if (lines == null || lines.Count == 0) return string.Empty;
            return string.Join("\n", lines.OrderBy(x => x.PageNo).ThenBy(x => x.Top).ThenBy(x => x.Left).Select(x => x.Text).Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        /// <summary>
        /// Concatenates the first list before the second, drops null assets and assets without a
        /// data URL, then keeps the first max items; duplicates are not removed.
        /// </summary>
        private static List<AlratraQuizImageAsset> MergeImageAssets(List<AlratraQuizImageAsset> first, List<AlratraQuizImageAsset> second, int max)
        {
            List<AlratraQuizImageAsset> list = new List<AlratraQuizImageAsset>();
            if (first != null) list.AddRange(first.Where(x => x != null && !string.IsNullOrWhiteSpace(x.DataUrl)));
            if (second != null) list.AddRange(second.Where(x => x != null && !string.IsNullOrWhiteSpace(x.DataUrl)));
            return list.Take(max).ToList();
        }

        /// <summary>
        /// Re-encodes any readable image file as PNG and wraps it in a data URL. A missing file or
        /// an image that cannot be loaded gives null; no size limit is applied here.
        /// </summary>
        private static AlratraQuizImageAsset TryBuildImageAssetFromFile(string imagePath, string id, string title, string sourcePage)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(imagePath) || !File.Exists(imagePath)) return null;
                using (Image img = Image.FromFile(imagePath))
                using (MemoryStream ms = new MemoryStream())
                {
                    img.Save(ms, ImageFormat.Png);
                    return new AlratraQuizImageAsset { Id = id, Title = title, DataUrl = "data:image/png;base64," + Convert.ToBase64String(ms.ToArray()), Width = img.Width, Height = img.Height, SourcePage = sourcePage };
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// For each question, finds the OCR line where it starts, chooses a vertical band from that
        /// line down to the next question or the last text on the page, and inserts the cropped
        /// image first in the question's stem images. Nothing happens without questions, pages,
        /// lines or at least one detected start.
        /// </summary>
        private static void AttachQuestionCropImages(AlratraQuizDefinition quiz, List<PdfRenderedPage> pages, List<PdfOcrLine> lines)
        {
            if (quiz == null || quiz.Questions == null || quiz.Questions.Count == 0 || pages == null || lines == null) return;
            List<OcrQuestionStart> starts = FindOcrQuestionStarts(lines);
            if (starts.Count == 0) return;
            for (int i = 0; i < quiz.Questions.Count; i++)
            {
                AlratraQuizQuestion q = quiz.Questions[i];
                // Questions are matched by their source number when present, otherwise by 1-based
                // position; the first start with that number wins.
                string key = !string.IsNullOrWhiteSpace(q.SourceQuestionNo) ? q.SourceQuestionNo : (i + 1).ToString();
                int idx = starts.FindIndex(x => string.Equals(x.No, key, StringComparison.OrdinalIgnoreCase));
                // When no start has the matching number, the start at the same position in the
                // list is used, so question 5 falls back to the fifth detected start.
                if (idx < 0 && i < starts.Count) idx = i;
                if (idx < 0 || idx >= starts.Count) continue;
                OcrQuestionStart start = starts[idx];
                OcrQuestionStart next = idx + 1 < starts.Count ? starts[idx + 1] : null;
                PdfRenderedPage page = pages.FirstOrDefault(x => x.PageNo == start.Line.PageNo);
                if (page == null || !File.Exists(page.ImagePath)) continue;
                List<PdfOcrLine> pageLines = lines.Where(x => x.PageNo == start.Line.PageNo).ToList();
                // Example: a start line at Top 400 with the next start on the same page at Top 700
                // gives top 376 and bottom max(456, 680) = 680.
                int top = Math.Max(0, (int)start.Line.Top - 24);
                int bottom = page.Height - 1;
                // Keeps at least 80 pixels of height even when the next start is very close.
                if (next != null && next.Line.PageNo == start.Line.PageNo) bottom = Math.Max(top + 80, (int)next.Line.Top - 20);
                else
                {
                    // For the last question on a page, the band runs to the lowest OCR line at or
                    // below the start plus 36 pixels, capped at the page height; a start at 1200
                    // with a lowest line at Top 2000 and Height 40 gives bottom 2076.
                    List<PdfOcrLine> below = pageLines.Where(x => x.Top >= start.Line.Top).ToList();
                    if (below.Count > 0) bottom = Math.Min(page.Height - 1, (int)below.Max(x => x.Top + x.Height) + 36);
                }
                // Crops from the original rendered image, not the preprocessed one. Ids and titles
                // use the 1-based question position, not the source question number.
                AlratraQuizImageAsset img = CropImageToAsset(page.ImagePath, "QIMG" + (i + 1).ToString(), "문항 " + (i + 1).ToString() + " 원문 이미지", top, bottom, "page " + page.PageNo.ToString());
                if (img != null && !string.IsNullOrWhiteSpace(img.DataUrl))
                {
                    if (q.StemImages == null) q.StemImages = new List<AlratraQuizImageAsset>();
                    // Inserting at index 0 puts the crop ahead of any stem images the question
                    // already has.
                    q.StemImages.Insert(0, img);
                }
            }
        }

        /// <summary>
        /// Scans lines in reading order and records every line that begins like a numbered
        /// question; the same number can appear more than once.
        /// </summary>
        private static List<OcrQuestionStart> FindOcrQuestionStarts(List<PdfOcrLine> lines)
        {
            List<OcrQuestionStart> result = new List<OcrQuestionStart>();
            foreach (PdfOcrLine line in lines.OrderBy(x => x.PageNo).ThenBy(x => x.Top).ThenBy(x => x.Left))
            {
                string t = (line.Text ?? string.Empty).Trim();
                // Accepts an optional question prefix, one to three digits, an optional number
                // suffix and optional punctuation, and then requires a Hangul or Latin letter. So
                // "3. 다음" gives no 3, while a line starting with four digits fails because a digit
                // follows every possible three-digit match.
                Match m = Regex.Match(t, @"^(?:문제\s*)?(?<no>\d{1,3})\s*(?:번)?\s*[:：\.)]?\s*(?:다음|빈칸|계산|그림|보기|옳|알맞|구하|무엇|어느|[가-힣A-Za-z])", RegexOptions.IgnoreCase);
                if (m.Success) result.Add(new OcrQuestionStart { No = m.Groups["no"].Value, Line = line });
            }
            return result;
        }

        /// <summary>
        /// Crops a full-width horizontal band between top and bottom, minus side margins, into a
        /// PNG data-URL asset. It returns null when loading or cropping fails or when the data URL
        /// is longer than MaxDataUrlLength characters.
        /// </summary>
        private static AlratraQuizImageAsset CropImageToAsset(string imagePath, string id, string title, int top, int bottom, string sourcePage)
        {
            try
            {
                using (Bitmap bmp = new Bitmap(imagePath))
                {
                    // Clamping keeps top inside the image and bottom between top + 1 and the image
                    // height, so out-of-range bands still give a crop at least one pixel tall.
                    top = Math.Max(0, Math.Min(bmp.Height - 1, top));
                    bottom = Math.Max(top + 1, Math.Min(bmp.Height, bottom));
                    // The side margin is max(12, width / 80); for a 1600-pixel-wide page that is
                    // 20 pixels on each side, leaving a 1560-pixel-wide crop.
                    int pad = Math.Max(12, bmp.Width / 80);
                    Rectangle rect = new Rectangle(pad, top, Math.Max(1, bmp.Width - pad * 2), Math.Max(1, bottom - top));
                    // Cloning to 24-bit RGB drops any alpha channel from the crop.
                    using (Bitmap crop = bmp.Clone(rect, PixelFormat.Format24bppRgb))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        crop.Save(ms, ImageFormat.Png);
                        byte[] bytes = ms.ToArray();
                        // The limit is checked against the data URL, as the other image assets are.
                        string dataUrl = "data:image/png;base64," + Convert.ToBase64String(bytes);
                        if (dataUrl.Length > MaxDataUrlLength) return null;
                        return new AlratraQuizImageAsset { Id = id, Title = title, DataUrl = dataUrl, Width = crop.Width, Height = crop.Height, SourcePage = sourcePage };
                    }
                }
            }
            catch { return null; }
        }
    }
}
