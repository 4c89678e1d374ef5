/*
 * Turns an external answer key file into numbered correct-answer entries and decides whether the
 * result can be trusted. ParseExternalAnswerKeyAsync picks a reading path by extension. Plain text
 * is decoded by ReadExternalAnswerKeyPlainText and first tried line by line with
 * ParseExplicitPlainTextAnswerKey, images are flattened and OCRed by
 * DigitizeExternalAnswerKeyImage, and PDFs use their text layer or a scanned-page OCR pass. Every
 * candidate parse goes through IsReliableExternalAnswerKeyParse. For PDFs that fail it, a PDF
 * object parse and then an OCR layout or flat OCR parse are tried in that order, and each one
 * replaces the current result only when it passes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Admin.NewUI.Infrastructure;

namespace Admin.NewUI.Bridge
{
    /// <summary>
    /// ALRATRA 시험 출제 PPT 내보내기와 AI 퀴즈 생성을 분리하기 위해 PDF 후보지를 텍스트/이미지/표/수식 블록으로 정제하는 서비스.
    /// </summary>
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Image assets built from the answer key image are capped at this many, and any whose data
        /// URL is longer than MaxDataUrlLength characters is dropped before the cap is applied.
        /// MaxOcrRenderPages also limits how many entries appear in each log preview below.
        /// </summary>
        private const int MaxSourceImages = 8;
        private const int MaxDataUrlLength = 1800000;
        private const int MaxOcrRenderPages = 40;
        // PDF 답안 후보지 테스트 전용: 텍스트 레이어가 있어도 페이지별 visual 배치 라인을 OCR로 보강한다.
        private const bool ForceOcrForPdfAnswerSheetTest = false;
        // 로컬 이미지 루틴 V1 DB 평가 기준.
        private const double EngineV1DbConfidenceThreshold = 0.35;
        private const double EngineV1DbRiskyTypeConfidenceThreshold = 0.50;

        /// <summary>
        /// The whole body runs synchronously and returns an already completed task, so the file
        /// reading and OCR run on the caller's thread. Every path returns a result object rather
        /// than throwing, except for cancellation and failures in steps outside the try blocks.
        /// </summary>
        public Task<PdfExternalAnswerKeyParseResult> ParseExternalAnswerKeyAsync(string filePath, int expected, CancellationToken ct)
        {
            // A blank or missing path returns Ok = false at once. FileName stays empty when the
            // path is blank, so that Path.GetFileName is never called on it.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return Task.FromResult(new PdfExternalAnswerKeyParseResult
                {
                    Ok = false,
                    Message = "정답표 파일을 찾을 수 없습니다.",
                    FileName = string.IsNullOrWhiteSpace(filePath) ? string.Empty : Path.GetFileName(filePath),
                    Expected = expected
                });
            }

            // This is the only place the token is checked. Once reading starts, the OCR and
            // parsing below cannot be cancelled through it.
            ct.ThrowIfCancellationRequested();
            string ext = Path.GetExtension(filePath) ?? string.Empty;
            bool isPlainText = ext.Equals(".txt", StringComparison.OrdinalIgnoreCase) || ext.Equals(".csv", StringComparison.OrdinalIgnoreCase);
            bool isPdf = ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase);
            // The checks are done in order (text, PDF, image), so a file matches at most one of
            // the reading paths below.
            bool isImage = IsExternalAnswerKeyImageFile(filePath);
            if (!isPlainText && !isPdf && !isImage)
            {
                return Task.FromResult(new PdfExternalAnswerKeyParseResult
                {
                    Ok = false,
                    Message = "지원하지 않는 정답표 형식입니다. PDF, TXT, CSV, PNG, JPG, BMP, TIF 파일을 선택해 주세요.",
                    FileName = Path.GetFileName(filePath),
                    Expected = expected
                });
            }

            // After the branch below, raw stays null for plain text, so later code only touches
            // raw on the image and PDF paths.
            string rawText;
            AlratraPdfDigitizeResult raw = null;
            if (isPlainText)
            {
                rawText = ReadExternalAnswerKeyPlainText(filePath).Trim();
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_text_file_loaded", new
                {
                    file = Path.GetFileName(filePath),
                    expected,
                    ext,
                    textLength = rawText.Length,
                    lineCount = SplitExternalAnswerKeyLines(rawText).Count,
                    preview = ShortExternalAnswerKeyLog(rawText, 500)
                });
            }
            else if (isImage)
            {
                raw = DigitizeExternalAnswerKeyImage(filePath);
                rawText = (raw.ExtractedText ?? string.Empty).Trim();
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_image_file_loaded", new
                {
                    file = Path.GetFileName(filePath),
                    expected,
                    ext,
                    textLength = rawText.Length,
                    lineCount = SplitExternalAnswerKeyLines(rawText).Count,
                    ocrUsed = raw.OcrUsed,
                    ocrLines = raw.OcrLineCount,
                    renderedPages = raw.RenderedPages == null ? 0 : raw.RenderedPages.Count,
                    preview = ShortExternalAnswerKeyLog(rawText, 500)
                });
            }
            else
            {
                // When the PDF text layer is empty or looks encoded, the scanned-PDF OCR pass
                // fills raw in place. That is why rawText is read again from raw.ExtractedText
                // afterwards.
                raw = Digitize(filePath);
                rawText = (raw.ExtractedText ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(rawText) || raw.TextLooksEncoded)
                {
                    TryDigitizeScannedPdf(filePath, raw);
                    rawText = (raw.ExtractedText ?? string.Empty).Trim();
                }
                else
                {
                    // This step adds visual layout context on top of a readable text layer. Any
                    // exception is swallowed so that it can never stop the parse, and rawText is
                    // read again in case the call changed ExtractedText.
                    try { TryEnsurePdfVisualAnalysisContext(filePath, raw, rawText); } catch { }
                    rawText = (raw.ExtractedText ?? string.Empty).Trim();
                }
            }

            PdfExternalAnswerKeyParseResult parsed;
            if (isPlainText)
            {
                // A file in the "number separator answer" line format is parsed strictly first.
                // The general text parser is used only when that finds no line at all.
                PdfExternalAnswerKeyParseResult plain = ParseExplicitPlainTextAnswerKey(rawText, expected);
                parsed = plain.Entries.Count > 0 ? plain : ParseExternalAnswerKeyText(rawText, expected);
            }
            else
            {
                parsed = ParseExternalAnswerKeyText(rawText, expected);
            }
            // These fields are overwritten whatever the parser set, so every path reports the same
            // file name, expected count and text metrics.
            parsed.FileName = Path.GetFileName(filePath);
            parsed.Expected = expected;
            parsed.TextLength = rawText == null ? 0 : rawText.Length;
            parsed.LineCount = SplitExternalAnswerKeyLines(rawText).Count;

            string guardMessage;
            // guardMessage records why the guard accepted or rejected the parse. Later steps
            // replace it with a selection tag when a fallback wins.
            bool parsedReliable = IsReliableExternalAnswerKeyParse(parsed, expected, out guardMessage);
            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_quality_guard", new
            {
                file = Path.GetFileName(filePath),
                expected,
                source = "raw_text",
                textLength = parsed.TextLength,
                lineCount = parsed.LineCount,
                entries = parsed.Entries.Count,
                reliable = parsedReliable,
                guard = guardMessage,
                preview = string.Join(" | ", parsed.Entries.Take(MaxOcrRenderPages).Select(e => $"Q{e.No}:{e.DisplayType}:{ShortExternalAnswerKeyLog(e.Correct, 60)}"))
            });

            // 원본 PDF 텍스트가 품질 가드를 통과하지 못할 때만 쓰는 추가 보완 경로라
            // 이미지/텍스트 정답표를 넣은 정상 흐름에는 영향을 주지 않는다.
            if (!parsedReliable && isPdf)
            {
                // This block only runs while parsedReliable is false. Inside it, the
                // !parsedReliable part of the selection condition is therefore always true, and
                // objectReliable alone decides whether the object parse replaces the text parse.
                try
                {
                    PdfExternalAnswerKeyParseResult objectParsed = ParseExternalAnswerKeyPdfObjects(filePath, expected);
                    objectParsed.FileName = Path.GetFileName(filePath);
                    objectParsed.Expected = expected;
                    string objectMessage;
                    bool objectReliable = IsReliableExternalAnswerKeyParse(objectParsed, expected, out objectMessage);
                    AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_pdf_object_region", new
                    {
                        file = Path.GetFileName(filePath),
                        expected,
                        entries = objectParsed.Entries.Count,
                        reliable = objectReliable,
                        guard = objectMessage,
                        preview = string.Join(" | ", objectParsed.Entries.Take(MaxOcrRenderPages).Select(e => $"Q{e.No}:{e.DisplayType}:{ShortExternalAnswerKeyLog(e.Correct, 60)}"))
                    });
                    if (objectReliable && (!parsedReliable || objectParsed.Entries.Count > parsed.Entries.Count))
                    {
                        parsed = objectParsed;
                        parsedReliable = true;
                        guardMessage = "pdf_object_region_selected";
                    }
                }
                catch (Exception objEx)
                {
                    AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_pdf_object_region_error", new
                    {
                        file = Path.GetFileName(filePath),
                        expected,
                        error = objEx.Message
                    });
                }
            }

            // This OCR fallback is reached only when neither the text-layer parse nor the object
            // parse passed the guard.
            if (!parsedReliable && isPdf)
            {
                try
                {
                    // A fresh digitize result is built here instead of reusing raw. The
                    // scanned-PDF pass then adds OCR lines with positions to it, even when the PDF
                    // has a usable text layer.
                    AlratraPdfDigitizeResult ocr = Digitize(filePath);
                    TryDigitizeScannedPdf(filePath, ocr);
                    string ocrText = (ocr.ExtractedText ?? string.Empty).Trim();
                    // The layout parse works from the positioned OCR lines, so LineCount here
                    // counts OCR lines rather than text lines split from ocrText.
                    PdfExternalAnswerKeyParseResult ocrParsed = ParseExternalAnswerKeyOcrLayout(ocr, expected);
                    ocrParsed.FileName = Path.GetFileName(filePath);
                    ocrParsed.Expected = expected;
                    ocrParsed.TextLength = ocrText.Length;
                    ocrParsed.LineCount = ocr.OcrLines == null ? 0 : ocr.OcrLines.Count;
                    string ocrGuardMessage;
                    bool layoutReliable = IsReliableExternalAnswerKeyParse(ocrParsed, expected, out ocrGuardMessage);
                    AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_layout_region", new
                    {
                        file = Path.GetFileName(filePath),
                        expected,
                        entries = ocrParsed.Entries.Count,
                        reliable = layoutReliable,
                        guard = ocrGuardMessage,
                        preview = string.Join(" | ", ocrParsed.Entries.Take(MaxOcrRenderPages).Select(e => $"Q{e.No}:{e.DisplayType}:{ShortExternalAnswerKeyLog(e.Correct, 60)}"))
                    });
                    bool ocrReliable;
                    if (layoutReliable)
                    {
                        ocrReliable = true;
                        ocrGuardMessage = "layout_region_selected";
                    }
                    else
                    {
                        // When the layout parse fails the guard, the same OCR text is parsed as
                        // flat text, and its metrics are recomputed from that text.
                        ocrParsed = ParseExternalAnswerKeyText(ocrText, expected);
                        ocrParsed.FileName = Path.GetFileName(filePath);
                        ocrParsed.Expected = expected;
                        ocrParsed.TextLength = ocrText.Length;
                        ocrParsed.LineCount = SplitExternalAnswerKeyLines(ocrText).Count;
                        ocrReliable = IsReliableExternalAnswerKeyParse(ocrParsed, expected, out ocrGuardMessage);
                    }
                    AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_ocr_fallback", new
                    {
                        file = Path.GetFileName(filePath),
                        expected,
                        ocrUsed = ocr.OcrUsed,
                        ocrLines = ocr.OcrLineCount,
                        renderedPages = ocr.RenderedPages == null ? 0 : ocr.RenderedPages.Count,
                        textLength = ocrText.Length,
                        lineCount = ocrParsed.LineCount,
                        entries = ocrParsed.Entries.Count,
                        reliable = ocrReliable,
                        guard = ocrGuardMessage,
                        mode = layoutReliable ? "layout_region" : "flat_ocr_fallback",
                        textPreview = ShortExternalAnswerKeyLog(ocrText, 500),
                        preview = string.Join(" | ", ocrParsed.Entries.Take(MaxOcrRenderPages).Select(e => $"Q{e.No}:{e.DisplayType}:{ShortExternalAnswerKeyLog(e.Correct, 60)}"))
                    });
                    // As with the object parse, ocrReliable alone decides here. The guard tag
                    // shows which OCR mode was chosen.
                    if (ocrReliable && (!parsedReliable || ocrParsed.Entries.Count > parsed.Entries.Count))
                    {
                        parsed = ocrParsed;
                        parsedReliable = true;
                        guardMessage = layoutReliable ? "ocr_layout_region_selected" : "ocr_fallback_selected";
                    }
                }
                catch (Exception ocrEx)
                {
                    AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_ocr_fallback_error", new
                    {
                        file = Path.GetFileName(filePath),
                        expected,
                        error = ocrEx.Message
                    });
                }
            }

            string finalMessage;
            // The final parse is checked again because it may still be the unreliable text-layer
            // result. Clearing its entries means callers never receive a partial key that failed
            // the guard.
            bool finalReliable = IsReliableExternalAnswerKeyParse(parsed, expected, out finalMessage);
            if (!finalReliable)
            {
                parsed.Entries.Clear();
            }

            parsed.FileName = Path.GetFileName(filePath);
            parsed.Expected = expected;
            // Ok requires both a passing guard and at least one entry. For example, a reliable
            // parse with 20 entries gives Ok = true and the message "20 items found", while a
            // failed guard gives zero entries and Ok = false.
            parsed.Ok = finalReliable && parsed.Entries.Count > 0;
            parsed.Message = parsed.Ok
                ? $"정답표 {parsed.Entries.Count}개 문항을 찾았습니다."
                : "정답표에서 문항별 정답을 찾지 못했습니다.";
            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_parse", new
            {
                file = Path.GetFileName(filePath),
                expected,
                textLength = parsed.TextLength,
                lineCount = parsed.LineCount,
                entries = parsed.Entries.Count,
                reliable = finalReliable,
                guard = finalMessage,
                preview = string.Join(" | ", parsed.Entries.Take(MaxOcrRenderPages).Select(e => $"Q{e.No}:{e.DisplayType}:{e.Correct}"))
            });
            return Task.FromResult(parsed);
        }

        /// <summary>
        /// Accepts only lines made of a number, then an optional 번 suffix, then one of = : ： comma
        /// or tab, then the answer. For example, "3번: ②" gives question 3 with answer "②", and
        /// "12,A" gives question 12 with answer "A".
        /// </summary>
        private static PdfExternalAnswerKeyParseResult ParseExplicitPlainTextAnswerKey(string rawText, int expected)
        {
            var result = new PdfExternalAnswerKeyParseResult { Expected = expected };
            // The SortedDictionary keeps entries in question-number order, and a later line with
            // the same number replaces an earlier one.
            var map = new SortedDictionary<int, PdfExternalAnswerKeyEntry>();
            // Both CRLF and lone CR are turned into LF, so files saved with any of the three line
            // endings split the same way.
            var lines = (rawText ?? string.Empty).Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
            foreach (var raw in lines)
            {
                var line = NormalizeExternalAnswerKeyLine(raw);
                if (string.IsNullOrWhiteSpace(line)) continue;
                var explicitNo = Regex.Match(line, @"^(?<no>\d{1,6})\s*(?:번)?\s*(?:[=:：]|[,\t])\s*(?<answer>.+?)\s*$",
                    RegexOptions.IgnoreCase);
                if (!explicitNo.Success) continue;
                // Numbers of up to six digits always fit in an int. Zero is skipped because
                // question numbers start at 1.
                if (!int.TryParse(explicitNo.Groups["no"].Value, out int no) || no <= 0) continue;
                string ans = (explicitNo.Groups["answer"].Value ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(ans)) continue;
                // A null entry from BuildExternalAnswerKeyEntry means the answer text was not
                // accepted, so that line is skipped.
                var e = BuildExternalAnswerKeyEntry(no, ans);
                if (e != null) map[no] = e;
            }
            result.Entries = map.Values.ToList();
            // The caller only looks at Entries.Count to choose this result. It then overwrites Ok
            // and Message after the quality guard.
            result.Ok = result.Entries.Count > 0;
            result.Message = result.Ok ? $"줄 단위 정답표 {result.Entries.Count}개 문항을 찾았습니다." : "줄 단위 정답표에서 문항별 정답을 찾지 못했습니다.";
            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_plain_explicit", new
            {
                expected,
                entries = result.Entries.Count,
                minNo = result.Entries.Count == 0 ? 0 : result.Entries.Min(x => x.No),
                maxNo = result.Entries.Count == 0 ? 0 : result.Entries.Max(x => x.No),
                preview = string.Join(" | ", result.Entries.Take(80).Select(e => $"Q{e.No}:{e.DisplayType}:{ShortExternalAnswerKeyLog(e.Correct, 60)}"))
            });
            return result;
        }

        private static bool IsExternalAnswerKeyImageFile(string filePath)
        {
            string ext = Path.GetExtension(filePath) ?? string.Empty;
            return ExternalAnswerKeyImageExtensions.Contains(ext);
        }

        /// <summary>
        /// Always returns a result object, never null. On a missing file, a load failure or an
        /// exception, ExtractedText is left unset and the caller treats it as empty text.
        /// </summary>
        private static AlratraPdfDigitizeResult DigitizeExternalAnswerKeyImage(string filePath)
        {
            var result = new AlratraPdfDigitizeResult();
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath)) return result;
            // A new GUID-named folder is created for each call, so two imports running at the
            // same time never write to the same PNG. It is removed when the call ends: the page
            // images are kept as data URLs and the OCR text in the result.
            string tempDir = Path.Combine(Path.GetTempPath(), "alratra_answer_key_image_" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(tempDir);
                string target = Path.Combine(tempDir, "answer_key_image_001.png");
                // The source image is flattened onto white and saved as PNG, so OCR and rendering
                // always receive a single known format whatever the input extension was.
                using (var src = new System.Drawing.Bitmap(filePath))
                using (var flat = FlattenBitmapOnWhite(src))
                {
                    flat.Save(target, System.Drawing.Imaging.ImageFormat.Png);
                }
                var pages = BuildRenderedPages(new List<string> { target });
                result.RenderedPages = pages;
                // Page images are built one per rendered page. Any image that failed to build, has
                // an empty data URL or has one longer than MaxDataUrlLength is dropped, and at
                // most MaxSourceImages are kept.
                result.PageImages = pages.Select((p, i) => TryBuildImageAssetFromFile(p.ImagePath, "ANSWERKEY" + (i + 1), "정답표 이미지 " + (i + 1), "answer key image"))
                    .Where(x => x != null && !string.IsNullOrWhiteSpace(x.DataUrl) && x.DataUrl.Length <= MaxDataUrlLength)
                    .Take(MaxSourceImages)
                    .ToList();
                // No rendered page means the PNG could not be loaded back. The result is returned
                // with no OCR text, and the caller's parse then finds no entries.
                if (pages.Count == 0)
                {
                    AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_image_render_skip", new
                    {
                        file = Path.GetFileName(filePath),
                        reason = "image_load_failed"
                    });
                    return result;
                }
                // The result object is passed to the OCR call, and the status logged below is read
                // from the same object afterwards.
                var lines = TryRunWindowsOcr(pages, result);
                result.OcrLines = lines;
                result.OcrLineCount = lines.Count;
                // Extracted text is set only when OCR returned lines. OcrUsed is true only if the
                // normalized text is not blank, and TextStreamCount follows it (1 or 0).
                if (lines.Count > 0)
                {
                    string ocrText = BuildTextFromOcrLines(lines);
                    result.ExtractedText = NormalizeExtractedText(ocrText);
                    result.TextLooksEncoded = false;
                    result.OcrUsed = !string.IsNullOrWhiteSpace(result.ExtractedText);
                    result.TextStreamCount = result.OcrUsed ? 1 : 0;
                }
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_image_ocr", new
                {
                    file = Path.GetFileName(filePath),
                    pages = pages.Count,
                    ocrLines = result.OcrLineCount,
                    textLength = result.ExtractedText == null ? 0 : result.ExtractedText.Length,
                    status = result.OcrStatus
                });
            }
            catch (Exception ex)
            {
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_image_ocr_error", new
                {
                    file = Path.GetFileName(filePath),
                    error = ex.Message
                });
            }
            finally
            {
                try { if (Directory.Exists(tempDir)) Directory.Delete(tempDir, true); } catch { }
            }
            return result;
        }

        /// <summary>
        /// Returns an empty string for a missing or unreadable file, or a zero-length one, so the
        /// caller's Trim never sees null.
        /// </summary>
        private static string ReadExternalAnswerKeyPlainText(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath)) return string.Empty;
            byte[] bytes;
            try { bytes = File.ReadAllBytes(filePath); }
            catch { return string.Empty; }
            if (bytes == null || bytes.Length == 0) return string.Empty;
            // The decoders are tried in order and the first one that produces non-blank text wins.
            // The strict UTF-8 decoder throws on invalid byte sequences, and the catch moves on to
            // the legacy Korean code page, then the system default and lenient UTF-8. A leading
            // byte-order mark and zero-width spaces are removed from the winning text.
            var encodings = new List<Encoding>
            {
                new UTF8Encoding(false, true)
            };
            // This code page is added only when the runtime can supply it. If it cannot,
            // GetEncoding throws and the list goes on without it.
            try { encodings.Add(Encoding.GetEncoding(949)); } catch { }
            encodings.Add(Encoding.Default);
            encodings.Add(Encoding.UTF8);
            foreach (var encoding in encodings)
            {
                try
                {
                    string text = encoding.GetString(bytes);
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        return text.TrimStart('\uFEFF').Replace("\u200B", string.Empty);
                    }
                }
                catch { }
            }
            // This is reached only when every decoder failed or gave blank text. ReadAllText with
            // its own encoding detection is the last attempt, and an empty string comes back if it
            // throws.
            try { return File.ReadAllText(filePath); } catch { return string.Empty; }
        }
    }
}
