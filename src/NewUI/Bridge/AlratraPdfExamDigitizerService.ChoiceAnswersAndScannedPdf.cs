/*
 * Turns PDF exam text into quiz data and prepares page images for scanned papers. Written answers
 * are split into tokens, and each token is matched to a choice id by its mark, then by normalized
 * text. Questions that look like leftover header or garbled text are flagged. When automatic
 * splitting fails, a single review question is built that carries the raw text. For scanned files,
 * pages are rendered and checked for blank captures, with a fallback to embedded images, then
 * passed to Windows OCR. The results are written into the shared AlratraPdfDigitizeResult, which later
 * steps read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Admin.NewUI.ContentAuthoring.Pdf;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Returns choice ids in the order their tokens appear, with no duplicates. Returns an
        /// empty list when the answer or the choices are missing.
        /// </summary>
        private static List<string> ResolvePdfCorrectChoiceIds(string rawAnswer, List<AlratraQuizChoice> choices, Dictionary<string, string> markMap)
        {
            var ids = new List<string>();
            if (string.IsNullOrWhiteSpace(rawAnswer) || choices == null || choices.Count == 0) return ids;

            // Each token is resolved on its own. An id is added only once, compared without regard
            // to case, so "2, ②" yields a single id.
            foreach (string token in SplitPdfAnswerTokens(rawAnswer))
            {
                string id = ResolvePdfCorrectChoiceId(token, choices, markMap);
                if (!string.IsNullOrWhiteSpace(id) && !ids.Contains(id, StringComparer.OrdinalIgnoreCase)) ids.Add(id);
            }
            // Falls back to matching the whole answer as one token when no token resolved, for
            // example when a long choice text was cut apart at a separator.
            if (ids.Count == 0)
            {
                string id = ResolvePdfCorrectChoiceId(rawAnswer, choices, markMap);
                if (!string.IsNullOrWhiteSpace(id)) ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Splits a written answer into tokens. A run of bare marks is split into single marks, and
        /// anything else is split on separators.
        /// </summary>
        private static List<string> SplitPdfAnswerTokens(string rawAnswer)
        {
            string text = (rawAnswer ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(text)) return new List<string>();

            // Removes one leading answer label, with an optional particle and colon, so "정답: ①③"
            // becomes "①③".
            text = Regex.Replace(text, @"^(?:정답|답|해답|해당)\s*(?:은|는)?\s*[:：]?\s*", string.Empty, RegexOptions.IgnoreCase).Trim();
            text = text.Replace("，", ",").Replace("ㆍ", ",").Replace("·", ",");

            // Collects every mark-like character in the answer: circled digits, circled letters,
            // Latin A–E, digits 1–9, the consonants ㄱ–ㅁ and the syllables 가, 나, 다, 라 and 마.
            var markTokens = Regex.Matches(text, @"[①②③④⑤⑥⑦⑧⑨⑩]|[㉠㉡㉢㉣㉤]|[A-Ea-e]|[1-9]|[ㄱ-ㅁ]|[가나다라마]")
                .Cast<Match>()
                .Select(m => m.Value.Trim())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
            // Takes out the marks, then the connectors and the counter word. If nothing is left,
            // the answer was only marks. For "2, 4번" nothing remains, so the result is ["2","4"].
            string compact = Regex.Replace(text, @"[①②③④⑤⑥⑦⑧⑨⑩㉠㉡㉢㉣㉤A-Ea-e1-9ㄱ-ㅁ가나다라마]", string.Empty);
            compact = Regex.Replace(compact, @"(?:번|[\s,;/]|또는|혹은|및|와|과|그리고|정답|답|해답|해당)", string.Empty, RegexOptions.IgnoreCase).Trim();
            // The leftover check matters for text answers. In "cell wall, nucleus" the letters c,
            // e and a count as marks, but other letters remain, so the code goes on to the
            // separator split and returns ["cell wall","nucleus"].
            if (markTokens.Count >= 2 && string.IsNullOrWhiteSpace(compact)) return markTokens;

            return Regex.Split(text, @"\s*(?:,|/|;|또는|혹은|및|그리고|\+|&|(?:와|과)(?=\s))\s*")
                .Select(x => x.Trim())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
        }

        /// <summary>
        /// Flags a question as junk only when it has no correct answer. It is junk if it is empty,
        /// or if it lacks question wording and either has short choices with '#', U+FFFD or low
        /// character variety, or has only one or two choices.
        /// </summary>
        private static bool IsPdfGarbagePreambleQuestion(AlratraQuizQuestion q)
        {
            if (q == null) return false;
            string correct = (q.CorrectAnswer ?? string.Empty).Trim();
            // A question that already has an answer is always kept, whatever its text looks like.
            if (!string.IsNullOrWhiteSpace(correct)) return false;
            string text = (q.Text ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(text)) return true;
            var choices = q.Choices ?? new List<AlratraQuizChoice>();
            // Low variety means at least 6 characters, after removing whitespace, punctuation and
            // symbols, built from 4 or fewer distinct characters. For example, six copies of one
            // letter gives distinct 1.
            string compactText = Regex.Replace(text, @"[\s\p{P}\p{S}]+", string.Empty);
            bool looksLikeRealQuestion = Regex.IsMatch(text, @"[?？]|무엇|어느|다음|고르|알맞|아닌|맞는|설명|구하|빈칸|계산|옳", RegexOptions.IgnoreCase);
            bool hasCorruptChar = text.IndexOf('#') >= 0 || text.IndexOf('\uFFFD') >= 0;
            int distinct = compactText.Distinct().Count();
            bool weirdCharSet = compactText.Length >= 6 && distinct <= 4;
            // A count of two or fewer includes zero, so a question with no choices counts as
            // having short choices.
            bool shortChoices = choices.Count <= 2 || (choices.Count > 0 && choices.All(x => Regex.Replace(x.Text ?? string.Empty, @"\s+", string.Empty).Length <= 2));
            if (!looksLikeRealQuestion && shortChoices && (hasCorruptChar || weirdCharSet)) return true;
            // This rule needs at least one choice, so a question with no choices is dropped only
            // by the empty-text rule or the corruption rule.
            if (!looksLikeRealQuestion && choices.Count > 0 && choices.Count < 3) return true;
            return false;
        }

        /// <summary>
        /// Returns true when the question wording asks for several choices, or when the raw answer
        /// contains any separator or connector.
        /// </summary>
        private static bool LooksLikeMultipleSelectQuestion(string questionText, string rawAnswer)
        {
            string q = questionText ?? string.Empty;
            string a = rawAnswer ?? string.Empty;
            if (Regex.IsMatch(q, @"모두\s*고르|모두\s*선택|해당하는\s*것을\s*모두|복수|두\s*개|여러", RegexOptions.IgnoreCase)) return true;
            // The connectors are matched anywhere in the answer, not as whole words, but 와 and 과
            // only before a space, so a word such as 사과 is no list.
            if (Regex.IsMatch(a, @"[,;/]|및|그리고|(?:와|과)(?=\s)|또는|혹은|\+|&", RegexOptions.IgnoreCase)) return true;
            return false;
        }
        /// <summary>
        /// A choice mark at the start of an answer or choice text. A–E, 1–9, ㄱ–ㅁ and 가, 나, 다, 라,
        /// 마 are marks only when no other letter, digit or syllable but 번 follows.
        /// </summary>
        private const string PdfLeadingChoiceMark = @"[①②③④⑤⑥⑦⑧⑨⑩]|[㉠㉡㉢㉣㉤]|[㉦㉧㉨㉩㉪㉫㉬㉭]|\(기|(?:[1-9]|[A-Ea-e]|[ㄱ-ㅁ]|[가나다라마])(?=번|[^0-9A-Za-z가-힣]|$)";

        /// <summary>
        /// Resolves a single token in four steps: a leading mark looked up in markMap, an exact
        /// normalized text match, a retry after stripping the mark, then a substring match. Within
        /// each step the first choice in list order wins, and an empty string means no match.
        /// </summary>
        private static string ResolvePdfCorrectChoiceId(string rawAnswer, List<AlratraQuizChoice> choices, Dictionary<string, string> markMap)
        {
            if (string.IsNullOrWhiteSpace(rawAnswer) || choices == null || choices.Count == 0) return string.Empty;
            string raw = rawAnswer.Trim();
            // A leading mark may be followed by "번", "." or ")". markMap is read only on this
            // path, so it must not be null whenever the answer starts with a mark.
            var mark = Regex.Match(raw, "^(?<m>" + PdfLeadingChoiceMark + @")(?:번|[\.)])?");
            if (mark.Success)
            {
                string n = mark.Groups["m"].Value.Trim();
                if (markMap.TryGetValue(n, out string id)) return id;
                // A circled digit with no entry in markMap is retried as its plain number. For
                // example, "③" has index 2, so num is 3 and markMap["3"] is looked up.
                if (n.Length == 1 && "①②③④⑤⑥⑦⑧⑨⑩".Contains(n))
                {
                    int num = "①②③④⑤⑥⑦⑧⑨⑩".IndexOf(n) + 1;
                    if (num > 0 && markMap.TryGetValue(num.ToString(), out id)) return id;
                }
            }
            string comparable = NormalizePdfCompare(raw);
            var exact = choices.FirstOrDefault(x => NormalizePdfCompare(x.Text) == comparable);
            if (exact != null) return exact.Id;
            // Strips the leading mark and any spaces after it before normalizing, so a second
            // mark-like character can also be removed on the next pass.
            string noLeadingMark = Regex.Replace(raw, "^(?:" + PdfLeadingChoiceMark + @")(?:번|[\.)])?\s*", string.Empty).Trim();
            comparable = NormalizePdfCompare(noLeadingMark);
            exact = choices.FirstOrDefault(x => NormalizePdfCompare(x.Text) == comparable);
            if (exact != null) return exact.Id;
            // A substring match needs a non-empty text, because every string contains the empty
            // string and any choice would otherwise match.
            var contains = choices.FirstOrDefault(x => comparable.Length > 0 && NormalizePdfCompare(x.Text).Contains(comparable));
            return contains == null ? string.Empty : contains.Id;
        }

        /// <summary>
        /// Both answers and choice texts go through this function, so the strings being compared
        /// are always shaped the same way.
        /// </summary>
        private static string NormalizePdfCompare(string value)
        {
            // Drops one leading mark (PdfLeadingChoiceMark), so "Apple", "12" and "거짓" stay whole.
            value = Regex.Replace(value ?? string.Empty, "^(?:" + PdfLeadingChoiceMark + @")(?:번|[\.)])?\s*", string.Empty);
            value = Regex.Replace(value, @"\s+", string.Empty);
            // Maps circle and cross symbols to O and X. After lowercasing, "○" compares as "o" and
            // "✕" compares as "x".
            value = value.Replace("○", "O").Replace("◯", "O").Replace("×", "X").Replace("✕", "X").Replace("✖", "X");
            return value.Trim().ToLowerInvariant();
        }

        /// <summary>
        /// Accepts O or one of the listed true/correct words, after normalization.
        /// </summary>
        private static bool IsPositiveOxToken(string value)
        {
            string v = NormalizePdfCompare(value);
            return v == "o" || v == "맞다" || v == "참" || v == "옳다";
        }

        private static bool IsNegativeOxToken(string value)
        {
            string v = NormalizePdfCompare(value);
            return v == "x" || v == "틀리다" || v == "거짓" || v == "아니다";
        }

        /// <summary>
        /// True when the value reads as either an O answer or an X answer.
        /// </summary>
        private static bool IsPdfOxAnswer(string value)
        {
            string v = NormalizePdfCompare(value);
            return IsPositiveOxToken(v) || IsNegativeOxToken(v);
        }

        /// <summary>
        /// The label is escaped, so it matches literally. The label and an optional ASCII or
        /// full-width colon are removed only at the start of the line.
        /// </summary>
        private static string StripPdfLabel(string line, string label)
        {
            return Regex.Replace(line ?? string.Empty, "^" + Regex.Escape(label) + @"\s*[:：]?\s*", string.Empty, RegexOptions.IgnoreCase).Trim();
        }

        /// <summary>
        /// Collapses whitespace runs into single spaces, then removes one leading question number
        /// of up to three digits. For example, "문제 3번. 다음" becomes "다음", and "12) What" becomes
        /// "What".
        /// </summary>
        private static string CleanupPdfQuestionText(string text)
        {
            string value = Regex.Replace(text ?? string.Empty, @"\s+", " ").Trim();
            value = Regex.Replace(value, @"^(?:문제\s*)?\d{1,3}\s*(?:번)?\s*[:：\.)]?\s*", string.Empty, RegexOptions.IgnoreCase).Trim();
            return value;
        }

        /// <summary>
        /// Builds a one-question quiz that holds the raw text for a teacher to tidy by hand. The
        /// question has score 0 and type "reading". The notice text differs depending on whether
        /// OCR was needed.
        /// </summary>
        private static AlratraQuizDefinition BuildPdfReviewQuiz(ParseQuizRequest request, string activityId, string rawText, List<AlratraQuizImageAsset> images, bool ocrRequired)
        {
            string title = string.IsNullOrWhiteSpace(request.Title) ? "PDF 원문 검토" : request.Title;
            // Caps the shown body at 3000 characters.
            string bodyText = LimitForReview(rawText, 3000);
            // Keeps at most 8 source images and 3 stem images. Null images and images without a
            // data URL are skipped.
            var quiz = new AlratraQuizDefinition
            {
                ActivityId = activityId,
                Title = title,
                Subject = request.Subject,
                Grade = request.Grade,
                Unit = request.Unit,
                AuthoringMode = "teacher_authored_pdf_review",
                QuizType = "reading",
                AllowRetry = true,
                SourceDocumentName = string.IsNullOrWhiteSpace(request.SourceFilePath) ? string.Empty : Path.GetFileName(request.SourceFilePath),
                SourceImages = (images ?? new List<AlratraQuizImageAsset>()).Where(x => x != null && !string.IsNullOrWhiteSpace(x.DataUrl)).Take(8).ToList()
            };
            quiz.Questions.Add(new AlratraQuizQuestion
            {
                QuestionId = "Q1",
                Type = "reading",
                Text = (ocrRequired ? "PDF 원문을 일반 텍스트로 복원하지 못했습니다. 이 PDF는 OCR/페이지 이미지 렌더링 단계가 필요합니다.\n\n" : "PDF에서 글자는 읽었지만 문항 번호/보기/정답 구조를 자동 분리하지 못했습니다. 아래 원문을 확인한 뒤 필요한 부분을 직접 정리해주세요.\n\n") + bodyText,
                Score = 0,
                Unit = request.Unit,
                DifficultyTag = "review",
                StemImages = (images ?? new List<AlratraQuizImageAsset>()).Where(x => x != null && !string.IsNullOrWhiteSpace(x.DataUrl)).Take(3).ToList()
            });
            return quiz;
        }

        /// <summary>
        /// Trims the text first. For example, 3500 characters become the first 3000 plus an
        /// omission marker, and 2000 characters are returned whole.
        /// </summary>
        private static string LimitForReview(string text, int maxLength)
        {
            string value = (text ?? string.Empty).Trim();
            if (value.Length <= maxLength) return value;
            return value.Substring(0, maxLength) + "\n... 이하 생략 ...";
        }
        /// <summary>
        /// Renders every page for image-based analysis and never returns null. A missing file gives
        /// an empty list.
        /// </summary>
        internal List<PdfRenderedPage> RenderPdfPagesForVision(string filePath, int dpi)
        {
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath)) return new List<PdfRenderedPage>();
            string workDir = Path.Combine(Path.GetTempPath(), "alratra_pdf_vision_" + Guid.NewGuid().ToString("N"));
            // A failure to create the folder is ignored here, and rendering then runs on the path
            // as it is.
            try { Directory.CreateDirectory(workDir); } catch { }
            int pageCount = CountPdfPages(filePath);
            // When the page count is unknown (0 or less), up to 500 pages are requested. The DPI
            // is raised to at least 120.
            int maxPages = pageCount > 0 ? pageCount : 500;
            var pages = TryRenderPdfPages(filePath, workDir, Math.Max(120, dpi), Math.Max(1, maxPages));
            AlratraSafeLog.TryWrite("alratra.pdf.auto_analyzer", "render_for_vision", new {
                file = Path.GetFileName(filePath),
                pageCount = pageCount,
                renderedPages = pages == null ? 0 : pages.Count,
                dpi = Math.Max(120, dpi)
            });
            return pages ?? new List<PdfRenderedPage>();
        }
        /// <summary>
        /// Makes sure page images exist for visual analysis without losing text that was already
        /// extracted. It does nothing when pages were already rendered.
        /// </summary>
        private static void TryEnsurePdfVisualAnalysisContext(string filePath, AlratraPdfDigitizeResult result, string preservedText)
        {
            if (result == null || string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath)) return;
            if (result.RenderedPages != null && result.RenderedPages.Count > 0) return;

            string beforeText = result.ExtractedText;
            bool beforeEncoded = result.TextLooksEncoded;
            bool beforeOcr = result.OcrUsed;
            try
            {
                TryDigitizeScannedPdf(filePath, result);
            }
            finally
            {
                // The restore runs in finally. When preservedText is given, the OCR text and flags
                // written by TryDigitizeScannedPdf are replaced with the text and encoding flag
                // from before. When preservedText is empty, the OCR results stay.
                if (!string.IsNullOrWhiteSpace(preservedText))
                {
                    result.ExtractedText = preservedText;
                    result.TextLooksEncoded = beforeEncoded;
                    // OcrUsed is kept if it was already set. It also becomes true when OCR
                    // produced lines and there was no earlier text.
                    result.OcrUsed = beforeOcr || (result.OcrLineCount > 0 && string.IsNullOrWhiteSpace(beforeText));
                }
            }
            AlratraSafeLog.TryWrite("alratra.pdf", "v2_visual_context_ready", new { file = Path.GetFileName(filePath), renderedPages = result.RenderedPages == null ? 0 : result.RenderedPages.Count, ocrLines = result.OcrLineCount, preservedText = !string.IsNullOrWhiteSpace(preservedText) });
        }

        /// <summary>
        /// Renders pages at 300 DPI, picks either those pages or the embedded images, stores up to
        /// 8 page images, then runs OCR. If OCR gives lines, the extracted text is replaced with
        /// the OCR text.
        /// </summary>
        private static void TryDigitizeScannedPdf(string filePath, AlratraPdfDigitizeResult result)
        {
            if (result == null || string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath)) return;
            try
            {
                string workDir = Path.Combine(Path.GetTempPath(), "alratra_pdf_ocr_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(workDir);
                int pageCount = CountPdfPages(filePath);
                // The page count is capped by MaxOcrRenderPages. An unknown count uses the cap
                // itself.
                int maxPages = pageCount > 0 ? Math.Min(MaxOcrRenderPages, Math.Max(1, pageCount)) : MaxOcrRenderPages;
                List<PdfRenderedPage> pages = TryRenderPdfPages(filePath, workDir, 300, maxPages);
                AlratraSafeLog.TryWrite("alratra.pdf.ocr", "render_primary_diagnostics", new { build = "alratra_pdf_analyzer_v2_phase4_render_fix_20260601", file = Path.GetFileName(filePath), pageCount = pageCount, maxPages = maxPages, renderedPages = pages.Count, diagnostics = BuildRenderedPageDiagnosticsSummary(pages, 12) });
                // Embedded images are tried only when rendering gave nothing or every sampled page
                // looks blank. They replace the rendered pages only if the fallback rules accept
                // them.
                if (pages.Count == 0 || LooksLikeBlankOrViewerCapture(pages))
                {
                    if (result.Images != null && result.Images.Count > 0)
                    {
                        List<PdfRenderedPage> embeddedPages = TryBuildRenderedPagesFromImageAssets(result.Images, workDir, Math.Max(1, Math.Min(maxPages, result.Images.Count)));
                        bool useEmbedded = ShouldUseEmbeddedImageFallback(pages, embeddedPages, pageCount);
                        AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_embedded_image_fallback", new { file = Path.GetFileName(filePath), primaryPages = pages.Count, embeddedPages = embeddedPages.Count, useEmbedded = useEmbedded, primary = BuildRenderedPageDiagnosticsSummary(pages, 8), embedded = BuildRenderedPageDiagnosticsSummary(embeddedPages, 8) });
                        if (useEmbedded) pages = embeddedPages;
                    }
                }
                result.RenderedPages = pages;
                // Page assets are named PAGE1, PAGE2 and so on by position. Assets whose data URL
                // is empty or longer than MaxDataUrlLength are dropped before taking 8.
                result.PageImages = pages
                    .Select((p, i) => TryBuildImageAssetFromFile(p.ImagePath, "PAGE" + (i + 1), BuildPageImageTitle(p), "page " + p.PageNo))
                    .Where(x => x != null && !string.IsNullOrWhiteSpace(x.DataUrl) && x.DataUrl.Length <= MaxDataUrlLength)
                    .Take(8)
                    .ToList();
                // RenderedPages and PageImages are already stored at this point, so callers can
                // still show images when rendering or OCR comes up empty.
                if (pages.Count == 0)
                {
                    AlratraSafeLog.TryWrite("alratra.pdf", "scan_render_skip", new { file = Path.GetFileName(filePath), reason = "no_renderer_or_render_failed" });
                    return;
                }

                List<PdfOcrLine> lines = TryRunWindowsOcr(pages, result);
                result.OcrLines = lines;
                result.OcrLineCount = lines.Count;
                // With no OCR lines, the method returns and ExtractedText and its flags stay as
                // they were.
                if (lines.Count == 0)
                {
                    AlratraSafeLog.TryWrite("alratra.pdf", "scan_ocr_skip", new { file = Path.GetFileName(filePath), renderedPages = pages.Count, reason = "no_ocr_text" });
                    return;
                }

                string ocrText = BuildTextFromOcrLines(lines);
                if (string.IsNullOrWhiteSpace(ocrText)) return;
                result.ExtractedText = NormalizeExtractedText(ocrText);
                result.TextLooksEncoded = false;
                result.OcrUsed = true;
                // Sets the stream count to at least 1, so the text counts as present from one
                // stream.
                result.TextStreamCount = Math.Max(result.TextStreamCount, 1);
                AlratraSafeLog.TryWrite("alratra.pdf", "scan_ocr_success", new { file = Path.GetFileName(filePath), renderedPages = pages.Count, ocrLines = lines.Count, extractedLength = result.ExtractedText.Length });
            }
            catch (Exception ex)
            {
                // Every exception is logged and not rethrown, so the result may keep fields that
                // were set before the failure.
                AlratraSafeLog.TryWrite("alratra.pdf", "scan_ocr_error", new { file = Path.GetFileName(filePath), error = ex.Message });
            }
        }

        /// <summary>
        /// Builds a multi-line message for the teacher. With a null result, only the headline line
        /// is returned.
        /// </summary>
        private static string BuildOcrFailureGuide(AlratraPdfDigitizeResult result)
        {
            var sb = new StringBuilder();
            sb.AppendLine("PDF 페이지 이미지 렌더링/OCR을 시도했지만 OCR 텍스트를 얻지 못했습니다.");
            if (result != null)
            {
                int rendered = result.RenderedPages == null ? 0 : result.RenderedPages.Count;
                int images = result.PageImages == null ? 0 : result.PageImages.Count;
                sb.AppendLine("렌더링 페이지: " + rendered);
                sb.AppendLine("검토용 이미지: " + images);
                if (result.RenderedPages != null && result.RenderedPages.Count > 0)
                {
                    sb.AppendLine("렌더 이미지 분석:");
                    foreach (PdfRenderedPage page in result.RenderedPages.Take(6))
                    {
                        // Shows up to 6 pages. Each page uses its diagnostics when they exist, and
                        // otherwise its width×height.
                        sb.AppendLine("- page " + page.PageNo + ": " + (string.IsNullOrWhiteSpace(page.ImageDiagnostics) ? (page.Width + "x" + page.Height) : page.ImageDiagnostics));
                    }
                }
                if (!string.IsNullOrWhiteSpace(result.OcrLanguageInfo))
                {
                    sb.AppendLine("OCR 상태: " + result.OcrLanguageInfo);
                }
                // The advice depends on whether any page image was produced.
                if (rendered > 0)
                {
                    sb.AppendLine("PDF 페이지 이미지는 생성되었습니다. 위 검토용 이미지가 실제 시험지처럼 보이는지 먼저 확인해주세요.");
                    sb.AppendLine("이미지가 흰 화면/브라우저 화면/일부만 보이면 렌더링 캡처 보정이 필요합니다.");
                    sb.AppendLine("이미지는 정상인데 OCR 줄이 0이면 Windows OCR이 해당 이미지의 글자를 인식하지 못한 상태입니다.");
                }
                else
                {
                    sb.AppendLine("PDF 페이지 이미지 생성에 실패했습니다. Windows PDF 렌더링 또는 Edge 렌더링 환경을 확인해야 합니다.");
                }
            }
            return sb.ToString().Trim();
        }


        /// <summary>
        /// Produces a pipe-separated log line of at least one page, for example
        /// "P1:2480x3508:dark=3.12:nonWhite=4.5:ocrImg=Y:diag=…". Any exception gives an empty
        /// string.
        /// </summary>
        private static string BuildRenderedPageDiagnosticsSummary(List<PdfRenderedPage> pages, int maxItems)
        {
            try
            {
                if (pages == null || pages.Count == 0) return string.Empty;
                return string.Join(" | ", pages.Take(Math.Max(1, maxItems)).Select(p => p == null ? "null" : "P" + p.PageNo + ":" + p.Width + "x" + p.Height + ":dark=" + Math.Round(p.DarkPixelPercent, 2) + ":nonWhite=" + Math.Round(p.NonWhitePixelPercent, 2) + ":ocrImg=" + (string.IsNullOrWhiteSpace(p.OcrImagePath) ? "N" : "Y") + ":diag=" + ShortLogText(p.ImageDiagnostics, 120)));
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Decides whether embedded images should replace the rendered pages.
        /// </summary>
        private static bool ShouldUseEmbeddedImageFallback(List<PdfRenderedPage> primary, List<PdfRenderedPage> embedded, int sourcePageCount)
        {
            if (embedded == null || embedded.Count == 0) return false;
            // When nothing was rendered, the embedded set only has to pass the usability check.
            if (primary == null || primary.Count == 0) return EmbeddedRenderSetLooksUsable(embedded, sourcePageCount);
            // A rendered set that does not look blank is always kept.
            if (!LooksLikeBlankOrViewerCapture(primary)) return false;
            if (!EmbeddedRenderSetLooksUsable(embedded, sourcePageCount)) return false;
            // For example, with a 4-page source, 4 blank rendered pages and 2 embedded images,
            // requested is 4 and the limit is min(3,4) = 3. Since 2 < 3, the rendered pages are
            // kept. With 3 embedded images, the embedded set is used.
            int requested = sourcePageCount > 0 ? Math.Min(sourcePageCount, 6) : Math.Min(primary.Count, 6);
            if (primary.Count >= requested && embedded.Count < Math.Min(3, requested)) return false;
            return true;
        }

        /// <summary>
        /// An image counts as usable if it is at least 900×900 and has dark pixels above 0.05.
        /// </summary>
        private static bool EmbeddedRenderSetLooksUsable(List<PdfRenderedPage> pages, int sourcePageCount)
        {
            if (pages == null || pages.Count == 0) return false;
            var usable = pages.Where(p => p != null && p.Width >= 900 && p.Height >= 900 && p.DarkPixelPercent > 0.05).ToList();
            if (usable.Count == 0) return false;
            // A source of 6 or more pages needs at least 3 usable images.
            if (sourcePageCount > 0 && sourcePageCount >= 6 && usable.Count < 3) return false;
            return true;
        }

        /// <summary>
        /// Looks at the first three pages only. Returns true only when every sampled page is bad,
        /// and returns true for an empty list.
        /// </summary>
        private static bool LooksLikeBlankOrViewerCapture(List<PdfRenderedPage> pages)
        {
            if (pages == null || pages.Count == 0) return true;
            var sample = pages.Take(3).ToList();
            if (sample.Count == 0) return true;
            int bad = 0;
            foreach (var p in sample)
            {
                if (p == null) { bad++; continue; }
                if (p.Width <= 0 || p.Height <= 0) { bad++; continue; }
                // Almost no dark pixels together with 95 or more non-white marks a page as bad.
                // Such a page is filled with a uniform tint rather than text.
                if (p.DarkPixelPercent <= 0.05 && p.NonWhitePixelPercent >= 95.0) { bad++; continue; }
                // A page is also bad when its dark value is 0.01 or less and its diagnostics
                // report "contentBox=none".
                if (p.DarkPixelPercent <= 0.01 && !string.IsNullOrWhiteSpace(p.ImageDiagnostics) && p.ImageDiagnostics.IndexOf("contentBox=none", StringComparison.OrdinalIgnoreCase) >= 0) bad++;
            }
            return bad >= sample.Count;
        }

        /// <summary>
        /// Writes embedded images as embedded_page_001.png and so on, then builds page entries from
        /// those files.
        /// </summary>
        private static List<PdfRenderedPage> TryBuildRenderedPagesFromImageAssets(List<AlratraQuizImageAsset> images, string workDir, int maxPages)
        {
            var files = new List<string>();
            if (images == null || images.Count == 0) return new List<PdfRenderedPage>();
            try { Directory.CreateDirectory(workDir); } catch { }
            int index = 1;
            foreach (var img in images)
            {
                if (img == null || string.IsNullOrWhiteSpace(img.DataUrl)) continue;
                // A width or height of 0 means unknown and is accepted. A known side under 500
                // pixels skips the image.
                if (img.Width > 0 && img.Width < 500) continue;
                if (img.Height > 0 && img.Height < 500) continue;
                // The index grows only after a successful write, so maxPages limits written files,
                // not images examined.
                if (index > Math.Max(1, maxPages)) break;
                string outFile = Path.Combine(workDir, "embedded_page_" + index.ToString("000") + ".png");
                if (TryWriteImageAssetAsPng(img, outFile))
                {
                    files.Add(outFile);
                    index++;
                }
            }
            return BuildRenderedPages(files);
        }

        /// <summary>
        /// Decodes the data after the first comma as base64. It does not check the media type. Any
        /// decode, image or save error gives false.
        /// </summary>
        private static bool TryWriteImageAssetAsPng(AlratraQuizImageAsset asset, string outFile)
        {
            try
            {
                string dataUrl = asset == null ? string.Empty : (asset.DataUrl ?? string.Empty);
                int comma = dataUrl.IndexOf(',');
                if (comma < 0) return false;
                string base64 = dataUrl.Substring(comma + 1).Trim();
                if (string.IsNullOrWhiteSpace(base64)) return false;
                byte[] bytes = Convert.FromBase64String(base64);
                using (var ms = new MemoryStream(bytes))
                using (var src = new Bitmap(ms))
                using (var bmp = new Bitmap(src.Width, src.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                using (var g = Graphics.FromImage(bmp))
                {
                    // Draws onto a white 24-bit canvas, so transparent areas become white before
                    // saving as PNG.
                    g.Clear(Color.White);
                    g.DrawImage(src, new Rectangle(0, 0, src.Width, src.Height));
                    bmp.Save(outFile, ImageFormat.Png);
                }
                return File.Exists(outFile);
            }
            catch
            {
                return false;
            }
        }
    }
}
