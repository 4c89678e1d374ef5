/*
 * Renders a PDF into one PNG per page by trying several renderers in a fixed order and returning
 * the first result that has enough pages and is not flagged as blank or as a viewer capture. If
 * every renderer falls short, it returns a complete but suspicious set for debugging, or otherwise
 * an empty list. The PDFtoImage path reaches the library only through reflection: it finds the
 * Conversion type and builds call arguments from parameter types and names. It renders all pages
 * first, then fills any gaps one page at a time. Every file is named pdfium_page_NNN.png, and its
 * trailing number ties it to its page, so the all-pages pass, the gap-filling pass and the final
 * sort all agree on that naming. Streams opened as call arguments are collected so they can be
 * disposed after each invocation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Admin.NewUI.Bridge;

public sealed partial class AlratraPdfExamDigitizerService
{
    #region PDF rendering helpers

    /// <summary>
    /// Returns either a list whose count reaches renderLimit or an empty list; a short, partial
    /// list is never returned. Each fallback renderer still receives the raw maxPages, and only its
    /// output is judged against renderLimit.
    /// </summary>
    private static List<PdfRenderedPage> TryRenderPdfPages(string pdfPath, string workDir, int dpi, int maxPages)
    {
        // Use the actual PDF page count before rendering. This prevents extending
        // the rendered package with a fake/blank final page when converter option
        // names differ between PDFtoImage package versions.
        int actualPdfPageCount = CountPdfPagesQuick(pdfPath);
        if (actualPdfPageCount <= 0)
            actualPdfPageCount = CountPdfPages(pdfPath);

        // For example, maxPages 50 with a 12-page PDF gives a limit of 12, and maxPages 0 gives 1.
        // With an unknown count (0 or less), the limit falls back to Math.Max(1, maxPages).
        int renderLimit = actualPdfPageCount > 0
            ? Math.Min(Math.Max(1, maxPages), actualPdfPageCount)
            : Math.Max(1, maxPages);

        var safePdf = new List<PdfRenderedPage>();
        AlratraSafeLog.TryWrite("alratra.pdf", "pdfium_pdftoimage_disabled_native_safety", new { Pdf = Path.GetFileName(pdfPath), Reason = "native_pdfium_finalizer_crash_guard" });

        if (safePdf.Count >= renderLimit && !LooksLikeBlankOrViewerCapture(safePdf))
        {
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_success", new { Renderer = "pdfium_pdftoimage", Produced = safePdf.Count, Expected = renderLimit });
            return safePdf;
        }

        if (safePdf.Count > 0)
        {
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_pdfium_suspicious_retry_windows", new
            {
                Pdf = Path.GetFileName(pdfPath),
                Produced = safePdf.Count,
                Expected = renderLimit,
                Diagnostics = BuildRenderedPageDiagnosticsSummary(safePdf, 4)
            });
        }

        // Do NOT treat LooksLikeBlankOrViewerCapture() as a hard failure.
        var winrt = TryRenderPdfPagesWithWindowsPdfApi(pdfPath, workDir, dpi, maxPages);
        // A render is accepted only when it has at least renderLimit pages and
        // LooksLikeBlankOrViewerCapture does not flag it. For example, 3 non-blank images for a
        // 3-page PDF are returned at once.
        if (winrt.Count >= renderLimit && !LooksLikeBlankOrViewerCapture(winrt))
        {
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_success", new { Renderer = "windows_pdf_api", Produced = winrt.Count, Expected = renderLimit });
            return winrt;
        }

        // Suspicious or incomplete output is only logged, with counts and a diagnostics summary,
        // before the next renderer is tried; nothing is thrown.
        if (winrt.Count > 0)
        {
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_suspicious_retry_edge", new
            {
                Pdf = Path.GetFileName(pdfPath),
                Produced = winrt.Count,
                Expected = renderLimit,
                Diagnostics = BuildRenderedPageDiagnosticsSummary(winrt, 4)
            });
        }

        // The third renderer gets the same path, work directory, DPI and maxPages, and is accepted
        // under the same two conditions.
        var edge = TryRenderPdfPagesWithEdge(pdfPath, workDir, dpi, maxPages);
        if (edge.Count >= renderLimit && !LooksLikeBlankOrViewerCapture(edge))
        {
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_success", new { Renderer = "msedge_headless", Produced = edge.Count, Expected = renderLimit });
            return edge;
        }

        if (edge.Count > 0)
        {
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_edge_suspicious", new
            {
                Pdf = Path.GetFileName(pdfPath),
                Produced = edge.Count,
                Expected = renderLimit,
                Diagnostics = BuildRenderedPageDiagnosticsSummary(edge, 4)
            });
        }

        // Last-resort: return whichever rendered pages are complete enough for debugging,
        // even if the page looks like a scanner image/viewer capture. Blank/failed PDFs
        // output zero pages instead of a fake "rendered page" that hides the real error.
        if (winrt.Count >= renderLimit)
        {
            // A Windows render with the full page count is preferred over the third renderer's
            // render even when both were flagged. It is returned so the images can be inspected.
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_unusable_returning_for_debug", new
            {
                Renderer = "windows_pdf_api",
                Produced = winrt.Count,
                Reason = "all_renderers_suspicious",
                AlmostBlankDetected = false,
                Diagnostics = BuildRenderedPageDiagnosticsSummary(winrt, 4)
            });
            return winrt;
        }

        // The third renderer's output is returned only when the Windows output did not reach the
        // full page count.
        if (edge.Count >= renderLimit)
        {
            AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_unusable_returning_for_debug", new
            {
                Renderer = "msedge_headless",
                Produced = edge.Count,
                Reason = "all_renderers_suspicious",
                AlmostBlankDetected = false,
                Diagnostics = BuildRenderedPageDiagnosticsSummary(edge, 4)
            });
            return edge;
        }

        // Records each renderer's page count so the log shows how far each one got before the
        // empty result is returned.
        AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_skip", new
        {
            Pdf = Path.GetFileName(pdfPath),
            Expected = renderLimit,
            PdfiumPages = safePdf.Count,
            WindowsPdfPages = winrt.Count,
            EdgePages = edge.Count,
            Reason = "all_renderers_failed_or_incomplete"
        });

        // An empty list signals failure to the caller instead of passing on a partial page set.
        return new List<PdfRenderedPage>();
    }

    /// <summary>
    /// Renders through PDFtoImage. It first tries the all-pages API, then re-renders any page
    /// numbers that are still missing, one page at a time. It returns whatever valid PNGs were
    /// produced, possibly fewer than expected, and returns an empty list on bad input or on an
    /// error before the pages are built.
    /// </summary>
    private static List<PdfRenderedPage> TryRenderPdfPagesWithPdfToImage(string pdfPath, string workDir, int dpi, int maxPages)
    {
        var result = new List<PdfRenderedPage>();
        if (string.IsNullOrWhiteSpace(pdfPath) || !File.Exists(pdfPath)) return result;
        if (string.IsNullOrWhiteSpace(workDir)) return result;

        try
        {
            // The work directory must exist before any PNG is written into it.
            Directory.CreateDirectory(workDir);

            var conversionType = FindPdfToImageConversionType();
            if (conversionType == null)
            {
                // When the Conversion type cannot be found, this path ends with an empty list and
                // a log entry.
                AlratraSafeLog.TryWrite("alratra.pdf", "pdfium_pdftoimage_unavailable", new
                {
                    Pdf = Path.GetFileName(pdfPath),
                    Reason = "PDFtoImage assembly not loaded. Add NuGet package PDFtoImage."
                });
                return result;
            }

            int actualPdfPageCount = CountPdfPagesQuick(pdfPath);
            if (actualPdfPageCount <= 0)
                actualPdfPageCount = CountPdfPages(pdfPath);

            // Unlike the caller, this method caps an unknown page count at 500. For example,
            // maxPages 1000 with an unreadable count renders at most 500 pages.
            int renderLimit = actualPdfPageCount > 0
                ? Math.Min(Math.Max(1, maxPages), actualPdfPageCount)
                : Math.Min(Math.Max(1, maxPages), 500);

            var files = new List<string>();
            // This may return null; the argument builders then pass null wherever a RenderOptions
            // parameter appears.
            var renderOptions = TryCreatePdfToImageRenderOptions(dpi);

            // First try the library's all-page APIs, then fall back to single-page rendering below.
            if (!TryRenderAllPagesWithPdfToImage(conversionType, pdfPath, workDir, renderLimit, Math.Max(96, dpi), renderOptions, out files))
                files = new List<string>();

            // The all-pages pass may yield fewer files than expected, or none, so the missing
            // pages are filled individually.
            if (files.Count < renderLimit)
            {
                // Page numbers come from the file names. For example, pdfium_page_001.png and
                // pdfium_page_003.png give {1, 3}, so with a limit of 3 only page 2 is rendered
                // here.
                var knownPages = new HashSet<int>(files.Select(TryExtractTrailingPageNumber).Where(n => n > 0));

                for (int pageIndex = 0; pageIndex < renderLimit; pageIndex++)
                {
                    // If All Pages already gave us a file for this logical page, trust it and move on.
                    if (knownPages.Contains(pageIndex + 1))
                        continue;

                    // This uses the same naming as the all-pages pass, so a page whose earlier
                    // output was rejected as too small is written again at the same path.
                    string outFile = Path.Combine(workDir, $"pdfium_page_{(pageIndex + 1):000}.png");

                    // A stale file is removed first, so the size check below cannot pass on a
                    // leftover image from an earlier run.
                    try { if (File.Exists(outFile)) File.Delete(outFile); } catch { }

                    // A page counts as rendered only if the call reports success and the file
                    // exists and is larger than 1000 bytes; smaller output is treated as failed.
                    if (TryRenderSinglePageWithPdfToImage(conversionType, pdfPath, outFile, pageIndex, Math.Max(96, dpi), renderOptions)
                        && File.Exists(outFile)
                        && new FileInfo(outFile).Length > 1000)
                    {
                        files.Add(outFile);
                    }
                    else
                    {
                        AlratraSafeLog.TryWrite("alratra.pdf", "pdfium_pdftoimage_page_failed", new
                        {
                            Pdf = Path.GetFileName(pdfPath),
                            Page = pageIndex + 1
                        });
                    }
                }
            }

            // Prefer exact page-number suffixes, then stable deterministic fallback ordering.
            files = files
                .Select(f => new { File = f, Page = TryExtractTrailingPageNumber(f) })
                .Where(x => !string.IsNullOrWhiteSpace(x.File) && File.Exists(x.File))
                .OrderBy(x => x.Page <= 0 ? int.MaxValue : x.Page)
                .ThenBy(x => x.File, StringComparer.OrdinalIgnoreCase)
                .Select(x => x.File)
                .Take(renderLimit)
                .ToList();

            // Before this point the list is ordered by trailing page number, with unnumbered names
            // last (int.MaxValue), then by name. Missing files are dropped and the list is trimmed
            // to renderLimit, so the pages are in document order.
            result = BuildRenderedPages(files);
            AlratraSafeLog.TryWrite("alratra.pdf", "pdfium_pdftoimage_render_result", new
            {
                Pdf = Path.GetFileName(pdfPath),
                Expected = renderLimit,
                Produced = result.Count,
                Dpi = Math.Max(96, dpi),
                Tracks = BuildRenderedPageDiagnosticsSummary(result, 6)
            });
        }
        catch (Exception ex)
        {
            // Any exception ends the attempt. Pages built before the throw are kept in result, and
            // when the throw comes before BuildRenderedPages the result is empty.
            AlratraSafeLog.TryWrite("alratra.pdf", "pdfium_pdftoimage_render_error", new { Pdf = Path.GetFileName(pdfPath), Error = ex.Message });
        }

        return result;
    }

    /// <summary>
    /// Finds the PDFtoImage Conversion type without a compile-time reference, and returns null when
    /// it cannot be resolved.
    /// </summary>
    private static Type? FindPdfToImageConversionType()
    {
        var candidateNames = new[]
        {
            "PDFtoImage.Conversion, PDFtoImage",
            "PDFtoImage.Conversion"
        };

        foreach (var name in candidateNames)
        {
            try
            {
                // The assembly-qualified name can load the assembly by name. The bare name
                // resolves only against the calling assembly and the core library.
                var t = Type.GetType(name, throwOnError: false);
                if (t != null) return t;
            }
            catch
            {
            }
        }

        try
        {
            // As a last resort, every assembly already loaded in the AppDomain is searched. This
            // finds the type only if its assembly has already been loaded.
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    var t = asm.GetType("PDFtoImage.Conversion", throwOnError: false);
                    if (t != null) return t;
                }
                catch
                {
                }
            }
        }
        catch
        {
        }

        return null;
    }

    /// <summary>
    /// Builds a RenderOptions instance by reflection, or returns null when the type is missing or
    /// construction fails.
    /// </summary>
    private static object? TryCreatePdfToImageRenderOptions(int dpi)
    {
        try
        {
            var optionsType = Type.GetType("PDFtoImage.RenderOptions, PDFtoImage", throwOnError: false);
            if (optionsType == null)
            {
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    try
                    {
                        optionsType = asm.GetType("PDFtoImage.RenderOptions", throwOnError: false);
                        if (optionsType != null) break;
                    }
                    catch { }
                }
            }
            if (optionsType == null) return null;

            // PDFtoImage versions vary in RenderOptions constructor shape.
            // Prefer the DPI-first constructor if present; otherwise use the widest one.
            var ctor = optionsType.GetConstructors()
                .FirstOrDefault(c => c.GetParameters().Length >= 1
                    && string.Equals(c.GetParameters()[0].Name, "Dpi", StringComparison.OrdinalIgnoreCase));
            // When no constructor starts with a parameter named Dpi, the constructor with the most
            // parameters is used, so that every argument is filled explicitly.
            if (ctor == null)
                ctor = optionsType.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();

            // A type with no public constructors goes through Activator, and any exception from
            // that is caught below and yields null.
            if (ctor == null)
                return Activator.CreateInstance(optionsType);

            var prms = ctor.GetParameters();
            var args = new object?[prms.Length];
            for (int i = 0; i < prms.Length; i++)
            {
                var p = prms[i];
                var pt = p.ParameterType;
                var pn = p.Name ?? string.Empty;

                // Filling rules: an int first parameter gets the DPI (at least 96); other bools
                // get false and other ints get 0; nullables get null; other structs get their
                // default value; references get null. For example, dpi 72 becomes 96.
                if (i == 0 && pt == typeof(int))
                    args[i] = Math.Max(96, dpi);
                else if (pt == typeof(bool))
                    args[i] = false;
                else if (pt == typeof(int))
                    args[i] = 0;
                else if (Nullable.GetUnderlyingType(pt) != null)
                    args[i] = null;
                else if (pt.IsValueType)
                    args[i] = Activator.CreateInstance(pt);
                else
                    args[i] = null;

                // A parameter named Dpi gets the DPI wherever it sits, overriding the 0 that the
                // int rule gave it.
                if (string.Equals(pn, "Dpi", StringComparison.OrdinalIgnoreCase) && pt == typeof(int))
                    args[i] = Math.Max(96, dpi);
            }

            // Any failure in construction falls to the catch and returns null, which leaves the
            // renderers on the library's own defaults.
            return ctor.Invoke(args);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Tries each ToImages or ToImagesAsync overload until one produces at least one PNG of more
    /// than 1000 bytes. It returns true with those file paths, and otherwise returns false with an
    /// empty list.
    /// </summary>
    private static bool TryRenderAllPagesWithPdfToImage(Type conversionType, string pdfPath, string workDir, int expectedCount, int dpi, object? renderOptions, out List<string> files)
    {
        files = new List<string>();
        if (conversionType == null) return false;
        if (string.IsNullOrWhiteSpace(pdfPath) || !File.Exists(pdfPath)) return false;
        if (string.IsNullOrWhiteSpace(workDir)) return false;
        // The count is forced to at least 1, so the page ranges built for the arguments and the
        // loop break below always allow at least one page.
        expectedCount = Math.Max(1, expectedCount);

        // Try the static ToImages/ToImagesAsync overloads. Arguments are selected by type
        // and parameter-name hints; the result is expected to be a sequence of bitmaps.
        var candidates = conversionType
            .GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Where(m => string.Equals(m.Name, "ToImages", StringComparison.OrdinalIgnoreCase)
                     || string.Equals(m.Name, "ToImagesAsync", StringComparison.OrdinalIgnoreCase))
            .OrderBy(m => string.Equals(m.Name, "ToImages", StringComparison.OrdinalIgnoreCase) ? 0 : 1)
            .ThenBy(m => m.GetParameters().Length)
            .ToList();

        // The synchronous ToImages overloads come first, then shorter parameter lists. Each
        // overload gets its own file list, so a failed attempt does not mix its files into a later
        // one.
        foreach (var method in candidates)
        {
            var rendered = new List<string>();
            try
            {
                // A null argument array means this overload cannot be called, so the next one is
                // tried.
                var args = TryBuildPdfToImageAllPagesArguments(method.GetParameters(), pdfPath, expectedCount, dpi, renderOptions, out var disposableArgs);
                if (args == null) continue;

                object? invoke = null;
                try
                {
                    invoke = method.Invoke(null, args);
                    // An async overload's Task is waited on and unwrapped into its result. A
                    // result that is still not enumerable is skipped.
                    invoke = TryUnwrapTaskResult(invoke);

                    if (invoke is not System.Collections.IEnumerable en)
                        continue;

                    // The counter advances only for non-null images, so file numbers follow the
                    // images actually returned. A rejected small file leaves a gap that the
                    // caller's per-page pass fills.
                    int i = 0;
                    foreach (var image in en)
                    {
                        if (image == null) continue;
                        i++;
                        string outFile = Path.Combine(workDir, $"pdfium_page_{i:000}.png");
                        try { if (File.Exists(outFile)) File.Delete(outFile); } catch { }

                        try
                        {
                            // Each bitmap is saved with the same 1000-byte threshold that the rest
                            // of this code uses.
                            if (TrySaveSkBitmapAsPng(image, outFile)
                                && File.Exists(outFile)
                                && new FileInfo(outFile).Length > 1000)
                            {
                                rendered.Add(outFile);
                            }
                        }
                        finally
                        {
                            // Each bitmap is disposed right after it is saved, even when saving
                            // fails, so only one bitmap's memory is held at a time.
                            try { (image as IDisposable)?.Dispose(); } catch { }
                        }

                        // Stops after expectedCount images, even if the overload would return more
                        // pages.
                        if (i >= expectedCount) break;
                    }
                }
                finally
                {
                    TryDisposeInvocationArgs(disposableArgs);
                }

                // Any non-empty result is accepted, even one below expectedCount, because the
                // caller fills the missing pages individually.
                if (rendered.Count > 0)
                {
                    files = rendered;
                    AlratraSafeLog.TryWrite("alratra.pdf", "pdfium_pdftoimage_all_pages_result", new
                    {
                        Pdf = Path.GetFileName(pdfPath),
                        Method = method.Name,
                        Expected = expectedCount,
                        Produced = files.Count
                    });
                    return true;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Deletes the PNGs this attempt already wrote, so a failed overload leaves no
                    // partial files behind in the work directory.
                    foreach (var leaked in rendered)
                    {
                        try { if (File.Exists(leaked)) File.Delete(leaked); } catch { }
                    }
                }
                catch { }
                AlratraSafeLog.TryWrite("alratra.pdf", "pdfium_pdftoimage_all_pages_failed", new { Pdf = Path.GetFileName(pdfPath), Method = method.Name, Error = ex.Message });
            }
        }

        return false;
    }

    /// <summary>
    /// Maps each parameter to a value using its type and lower-cased name hints. Streams it opens
    /// are reported through disposableArgs, and the caller must dispose them after the call.
    /// </summary>
    private static object?[]? TryBuildPdfToImageAllPagesArguments(System.Reflection.ParameterInfo[] parameters, string pdfPath, int expectedCount, int dpi, object? renderOptions, out object[] disposableArgs)
    {
        disposableArgs = Array.Empty<object>();
        if (parameters == null) return null;
        var args = new object?[parameters.Length];
        var disposables = new List<object>();

        for (int i = 0; i < parameters.Length; i++)
        {
            var p = parameters[i];
            var pt = p.ParameterType;
            var name = (p.Name ?? string.Empty).ToLowerInvariant();

            if (pt == typeof(string))
            {
                // Names containing pdf, input, path or file get the PDF path, and password-like
                // names get null. Any other string gets the PDF path only if no string has been
                // assigned yet; Convert.ToString of a missing value yields an empty string.
                if (name.Contains("pdf") || name.Contains("input") || name.Contains("path") || name.Contains("file"))
                    args[i] = pdfPath;
                else if (name.Contains("password") || name.Contains("pass"))
                    args[i] = null;
                else
                    args[i] = string.IsNullOrWhiteSpace(Convert.ToString(args.FirstOrDefault(x => x is string))) ? pdfPath : null;
            }
            else if (typeof(Stream).IsAssignableFrom(pt))
            {
                // Each stream parameter opens its own read handle on the PDF.
                var fs = File.OpenRead(pdfPath);
                args[i] = fs;
                disposables.Add(fs);
            }
            else if (pt == typeof(int))
            {
                // Int rules: dpi gets the DPI, quality gets 95, page, start or from gets 0, and
                // count, limit or take gets expectedCount. An int with none of these hints gets
                // the DPI.
                if (name.Contains("dpi")) args[i] = dpi;
                else if (name.Contains("quality")) args[i] = 95;
                else if (name.Contains("page") || name.Contains("start") || name.Contains("from")) args[i] = 0;
                else if (name.Contains("count") || name.Contains("limit") || name.Contains("take")) args[i] = expectedCount;
                else args[i] = dpi;
            }
            else if (pt == typeof(int?))
            {
                if (name.Contains("dpi")) args[i] = dpi;
                else if (name.Contains("quality")) args[i] = 95;
                else args[i] = null;
            }
            else if (pt == typeof(bool))
            {
                args[i] = false;
            }
            else if (pt == typeof(bool?))
            {
                args[i] = null;
            }
            else if (pt.FullName == "PDFtoImage.RenderOptions")
            {
                args[i] = renderOptions;
            }
            else if (pt.IsGenericType && pt.GetGenericTypeDefinition() == typeof(IEnumerable<>) && pt.GetGenericArguments()[0] == typeof(int))
            {
                // Zero-based page indexes.
                args[i] = Enumerable.Range(0, expectedCount).ToArray();
            }
            else if (typeof(System.Collections.IEnumerable).IsAssignableFrom(pt) && pt != typeof(string))
            {
                // Other non-string collections also get the zero-based page indexes. For example,
                // an expectedCount of 3 gives [0, 1, 2].
                args[i] = Enumerable.Range(0, expectedCount).ToArray();
            }
            else if (pt.IsEnum)
            {
                // An enum gets its zero value.
                args[i] = Activator.CreateInstance(pt);
            }
            else if (Nullable.GetUnderlyingType(pt) != null)
            {
                args[i] = null;
            }
            else if (p.HasDefaultValue)
            {
                // A declared default value is used only for types that none of the rules above
                // handle.
                args[i] = p.DefaultValue;
            }
            else if (pt.IsValueType)
            {
                args[i] = Activator.CreateInstance(pt);
            }
            else
            {
                args[i] = null;
            }
        }

        // Only the streams are handed back for disposal. The other arguments are plain values or
        // the shared RenderOptions instance.
        disposableArgs = disposables.ToArray();
        return args;
    }

    /// <summary>
    /// Turns a Task or Task&lt;T&gt; result from an async overload into its value by blocking. A
    /// non-task value passes through unchanged.
    /// </summary>
    private static object? TryUnwrapTaskResult(object? value)
    {
        if (value == null) return null;
        if (value is not System.Threading.Tasks.Task task) return value;

        // This service is already synchronous around PDF rendering.
        task.GetAwaiter().GetResult();
        // A Task with no public Result property yields null, which the caller then skips as
        // non-enumerable.
        var resultProp = value.GetType().GetProperty("Result");
        if (resultProp == null) return null;
        try { return resultProp.GetValue(value); }
        catch { return null; }
    }

    /// <summary>
    /// Reads the digits at the end of the file name without its extension. For example,
    /// pdfium_page_007.png gives 7, and a name with no trailing digits gives 0.
    /// </summary>
    private static int TryExtractTrailingPageNumber(string? path)
    {
        if (string.IsNullOrWhiteSpace(path)) return 0;
        try
        {
            var stem = Path.GetFileNameWithoutExtension(path) ?? string.Empty;
            var m = System.Text.RegularExpressions.Regex.Match(stem, @"(\d+)$");
            if (m.Success && int.TryParse(m.Groups[1].Value, out var page)) return page;
        }
        catch { }
        return 0;
    }

    /// <summary>
    /// Renders one zero-based page to outFile. It tries SavePng overloads first and then saves the
    /// first bitmap from ToImages overloads. It returns true only when the file ends up larger than
    /// 1000 bytes.
    /// </summary>
    private static bool TryRenderSinglePageWithPdfToImage(Type conversionType, string pdfPath, string outFile, int zeroBasedPageIndex, int dpi, object? renderOptions)
    {
        if (conversionType == null) return false;

        // Primary path for repeated page output: call Conversion.SavePng(pdf, page, output...) when
        // the installed PDFtoImage version supports that overload.
        var saveMethods = conversionType
            .GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Where(m => string.Equals(m.Name, "SavePng", StringComparison.OrdinalIgnoreCase))
            .OrderByDescending(m => m.GetParameters().Length)
            .ToList();

        foreach (var method in saveMethods)
        {
            try
            {
                // Beyond the first page, an overload with no page selector would render page 0
                // again, so it is skipped.
                if (zeroBasedPageIndex > 0 && !PdfToImageMethodHasPageSelector(method.GetParameters())) continue;
                var args = TryBuildPdfToImageArguments(method.GetParameters(), pdfPath, outFile, zeroBasedPageIndex, dpi, renderOptions, out var disposableArgs);
                if (args == null) continue;
                try
                {
                    method.Invoke(null, args);
                }
                finally
                {
                    TryDisposeInvocationArgs(disposableArgs);
                }
                // The file's size on disk decides success. An overload that returns without
                // writing a big enough file lets the next overload try.
                if (File.Exists(outFile) && new FileInfo(outFile).Length > 1000)
                    return true;
            }
            catch
            {
                // A throwing overload may leave a partial file, which is deleted before the next
                // overload writes to the same path.
                try { if (File.Exists(outFile)) File.Delete(outFile); } catch { }
            }
        }

        // Fallback: use Conversion.ToImages(...) and save the first returned SkBitmap to outFile.
        var imageMethods = conversionType
            .GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Where(m => string.Equals(m.Name, "ToImages", StringComparison.OrdinalIgnoreCase))
            .OrderByDescending(m => m.GetParameters().Length)
            .ToList();

        // These ToImages results are used directly and not unwrapped, so only synchronous
        // overloads can succeed on this path.
        foreach (var method in imageMethods)
        {
            try
            {
                if (zeroBasedPageIndex > 0 && !PdfToImageMethodHasPageSelector(method.GetParameters())) continue;
                var args = TryBuildPdfToImageArguments(method.GetParameters(), pdfPath, outFile, zeroBasedPageIndex, dpi, renderOptions, out var disposableArgs);
                if (args == null) continue;
                object? imagesObj = null;
                try
                {
                    imagesObj = method.Invoke(null, args);
                    // Only the first image is saved, which is the selected page when the method has
                    // a page selector. It is saved before the arguments are disposed, since a
                    // stream overload reads the PDF stream while its images are enumerated.
                    if (TrySaveFirstSkBitmapAsPng(imagesObj, outFile))
                        return true;
                }
                finally
                {
                    TryDisposeInvocationArgs(disposableArgs);
                }
            }
            catch
            {
                try { if (File.Exists(outFile)) File.Delete(outFile); } catch { }
            }
        }

        return false;
    }

    /// <summary>
    /// True when a parameter name contains "page" or the parameter is an IEnumerable&lt;int&gt;.
    /// Either kind is taken as a way to choose which page gets rendered.
    /// </summary>
    private static bool PdfToImageMethodHasPageSelector(System.Reflection.ParameterInfo[] parameters)
    {
        if (parameters == null) return false;
        foreach (var p in parameters)
        {
            var pt = p.ParameterType;
            var name = (p.Name ?? string.Empty).ToLowerInvariant();
            if (name.Contains("page")) return true;
            if (pt.IsGenericType && pt.GetGenericTypeDefinition() == typeof(IEnumerable<>) && pt.GetGenericArguments()[0] == typeof(int)) return true;
            if (typeof(System.Collections.IEnumerable).IsAssignableFrom(pt) && pt != typeof(string) && name.Contains("page")) return true;
        }
        return false;
    }

    /// <summary>
    /// This is the single-page counterpart of the all-pages builder. Page hints and unhinted ints
    /// get the zero-based page index instead of 0 or the DPI, and string parameters can also
    /// receive the output path.
    /// </summary>
    private static object?[]? TryBuildPdfToImageArguments(System.Reflection.ParameterInfo[] parameters, string pdfPath, string outFile, int zeroBasedPageIndex, int dpi, object? renderOptions, out object[] disposableArgs)
    {
        disposableArgs = Array.Empty<object>();
        if (parameters == null) return null;
        var args = new object?[parameters.Length];
        var disposables = new List<object>();
        // Counts only strings without name hints. The first such string gets the PDF path and
        // later ones get the output file; for example, (string a, string b) becomes (pdfPath,
        // outFile).
        int stringIndex = 0;

        for (int i = 0; i < parameters.Length; i++)
        {
            var p = parameters[i];
            var pt = p.ParameterType;
            var name = (p.Name ?? string.Empty).ToLowerInvariant();

            if (pt == typeof(string))
            {
                if (name.Contains("pdf") || name.Contains("input")) args[i] = pdfPath;
                else if (name.Contains("output") || name.Contains("out") || name.Contains("image") || name.Contains("png")) args[i] = outFile;
                else args[i] = stringIndex++ == 0 ? pdfPath : outFile;
            }
            else if (typeof(Stream).IsAssignableFrom(pt))
            {
                var fs = File.OpenRead(pdfPath);
                args[i] = fs;
                disposables.Add(fs);
            }
            else if (pt == typeof(int))
            {
                // An int with no recognised hint also gets the page index, so an unnamed page
                // argument still selects the requested page.
                if (name.Contains("page")) args[i] = zeroBasedPageIndex; // PDFtoImage is zero-based.
                else if (name.Contains("dpi")) args[i] = dpi;
                else if (name.Contains("quality")) args[i] = 95;
                else args[i] = zeroBasedPageIndex;
            }
            else if (pt == typeof(int?))
            {
                if (name.Contains("page")) args[i] = zeroBasedPageIndex;
                else if (name.Contains("dpi")) args[i] = dpi;
                else if (name.Contains("quality")) args[i] = 95;
                else args[i] = null;
            }
            else if (pt == typeof(bool))
            {
                args[i] = false;
            }
            else if (pt == typeof(bool?))
            {
                args[i] = null;
            }
            else if (pt.FullName == "PDFtoImage.RenderOptions")
            {
                args[i] = renderOptions;
            }
            else if (pt.IsGenericType && pt.GetGenericTypeDefinition() == typeof(IEnumerable<>) && pt.GetGenericArguments()[0] == typeof(int))
            {
                // Page collections contain just the requested index. For example, page 5 (index 4)
                // is passed as [4].
                args[i] = new int[] { zeroBasedPageIndex };
            }
            else if (typeof(System.Collections.IEnumerable).IsAssignableFrom(pt) && pt != typeof(string))
            {
                args[i] = new int[] { zeroBasedPageIndex };
            }
            else if (pt.IsEnum)
            {
                args[i] = Activator.CreateInstance(pt);
            }
            else if (Nullable.GetUnderlyingType(pt) != null)
            {
                args[i] = null;
            }
            else if (p.HasDefaultValue)
            {
                args[i] = p.DefaultValue;
            }
            else if (pt.IsValueType)
            {
                args[i] = Activator.CreateInstance(pt);
            }
            else
            {
                args[i] = null;
            }
        }

        disposableArgs = disposables.ToArray();
        return args;
    }

    /// <summary>
    /// Disposes each object on its own and ignores failures, so one stream that fails to close does
    /// not stop the others from being released.
    /// </summary>
    private static void TryDisposeInvocationArgs(object[]? disposableArgs)
    {
        if (disposableArgs == null) return;
        foreach (var arg in disposableArgs)
        {
            try { (arg as IDisposable)?.Dispose(); } catch { }
        }
    }

    /// <summary>
    /// Saves the first non-null item of a bitmap sequence and disposes it, then returns without
    /// reading further items. Null input, an empty sequence or a non-enumerable value gives false.
    /// </summary>
    private static bool TrySaveFirstSkBitmapAsPng(object? images, string outFile)
    {
        if (images == null || string.IsNullOrWhiteSpace(outFile)) return false;
        try
        {
            if (images is not System.Collections.IEnumerable en) return false;
            foreach (var image in en)
            {
                if (image == null) continue;
                try
                {
                    return TrySaveSkBitmapAsPng(image, outFile);
                }
                finally
                {
                    try { (image as IDisposable)?.Dispose(); } catch { }
                }
            }
        }
        catch { }
        return false;
    }

    /// <summary>
    /// Encodes a SkiaSharp bitmap to PNG by reflection. It returns true only when the saved file is
    /// larger than 1000 bytes, and any exception, including a null bitmap, gives false.
    /// </summary>
    private static bool TrySaveSkBitmapAsPng(object? bitmap, string outFile)
    {
        try
        {
            // The image-format enum is found the same way as the Conversion type: by
            // assembly-qualified name first, then by scanning the loaded assemblies.
            var fmtType = Type.GetType("SkiaSharp.SKEncodedImageFormat, SkiaSharp", throwOnError: false);
            if (fmtType == null)
            {
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    try { fmtType = asm.GetType("SkiaSharp.SKEncodedImageFormat", throwOnError: false); if (fmtType != null) break; }
                    catch { }
                }
            }
            if (fmtType == null) return false;
            var pngFmt = Enum.Parse(fmtType, "Png");
            // This looks for an Encode(format, quality) method with exactly two parameters whose
            // first is the format enum; 95 is then passed as the quality.
            var encode = bitmap!.GetType().GetMethods().FirstOrDefault(m => string.Equals(m.Name, "Encode", StringComparison.OrdinalIgnoreCase)
                && m.GetParameters().Length == 2
                && m.GetParameters()[0].ParameterType == fmtType);
            if (encode == null) return false;
            // The encoded data is disposed when the block ends. A result that is not IDisposable
            // becomes null and counts as failure.
            using (var encoded = encode.Invoke(bitmap, new object[] { pngFmt, 95 }) as IDisposable)
            {
                if (encoded == null) return false;

                // SkiaSharp's SKData commonly exposes SaveTo(Stream). Avoid relying on an extension method signature.
                var saveTo = encoded.GetType().GetMethods().FirstOrDefault(m => string.Equals(m.Name, "SaveTo", StringComparison.OrdinalIgnoreCase)
                    && m.GetParameters().Length == 1
                    && typeof(Stream).IsAssignableFrom(m.GetParameters()[0].ParameterType));
                if (saveTo == null) return false;

                // File.Create overwrites any existing file, and the stream is closed before the
                // size check below reads the file.
                using (var fs = File.Create(outFile))
                {
                    saveTo.Invoke(encoded, new object[] { fs });
                }
            }
            // The same 1000-byte threshold as the callers, so a file that is too small is reported
            // as a failure even though it was written.
            return File.Exists(outFile) && new FileInfo(outFile).Length > 1000;
        }
        catch
        {
            return false;
        }
    }
    #endregion

}
