/*
 * Turns an exam PDF's lines into per-question blocks and judges how far each block can be trusted.
 * BuildPdfQuestionBlocksV2 orders lines from OCR coordinates when there are any (page, then column
 * band, then top, then left) or from plain text otherwise. It cuts them at the answer section and
 * opens a block the first time each question number appears, prefixing shared passage lines for
 * bracketed ranges. MergeQuestionBlocksV2 replaces entries in an existing block map only where
 * ShouldUseV2QuestionBlock prefers the new block. The threshold and evidence helpers give a
 * per-type confidence floor and check for type cues in the text, and logging and debug export
 * never let their own failures escape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;
using ClosedXML.Excel;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using PdfPage = PdfSharpCore.Pdf.PdfPage;
using PdfSourceDocument = PdfSharpCore.Pdf.PdfDocument;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Base floor, used only for multiple_choice blocks with four or more choices. Every other
        /// case returns at least 0.45, because the fallback takes the larger of this value and
        /// 0.45.
        /// </summary>
        private const double EngineV1DbConfidenceThreshold = 0.35;

        /// <summary>
        /// Keeps the caller's labels when at least two distinct non-blank ones remain, capped at
        /// nine. Otherwise it makes circled numerals instead. For example, null labels with count 0
        /// give ①..⑤, count 12 is clamped to nine labels, and count 1 is raised to two.
        /// </summary>
        private static List<string> NormalizeEngineChoiceLabels(List<string> labels, int count)
        {
            List<string> result = labels == null ? new List<string>() : labels.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
            if (result.Count >= 2) return result.Take(9).ToList();
            string[] circles = new[] { "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨" };
            int wanted = Math.Max(2, Math.Min(9, count <= 0 ? 5 : count));
            return circles.Take(wanted).ToList();
        }

        private static void LogPdfAnswerSheetAnalysis(string stage, string rawText, object payload)
        {
            try
            {
                // Only the stage name and the payload reach the log, under the answer-sheet
                // channel.
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", stage, payload);
            }
            catch
            {
                // 로그 실패가 문제 생성 흐름을 막지 않도록 무시합니다.
            }
        }

        /// <summary>
        /// Whitespace runs collapse to single spaces before measuring, so the limit counts visible
        /// text. The ellipsis is added after maxLength characters, so the result can be three
        /// characters longer. A negative maxLength gives only the ellipsis, even for empty input.
        /// </summary>
        private static string ShortLogText(string text, int maxLength)
        {
            string value = Regex.Replace(text ?? string.Empty, "\\s+", " ").Trim();
            if (value.Length <= maxLength) return value;
            return value.Substring(0, Math.Max(0, maxLength)) + "...";
        }

        /// <summary>
        /// Returns blocks keyed by question number, with at most one block per number from 1 to
        /// expected. A number opens a block only the first time it is seen, so a later repeat is
        /// kept as body text of the current block. Lines before the first recognised number belong
        /// to no block and are dropped.
        /// </summary>
        private static Dictionary<int, PdfQuestionBlockV2> BuildPdfQuestionBlocksV2(string rawText, int expected, AlratraPdfDigitizeResult digitizeResult)
        {
            Dictionary<int, PdfQuestionBlockV2> result = new Dictionary<int, PdfQuestionBlockV2>();
            if (expected <= 0) return result;

            List<V2OrderedLine> ordered = BuildV2OrderedLines(rawText, digitizeResult);
            if (ordered.Count == 0) return result;

            // Cutting at the answer section first keeps answer-key numbers from being read as
            // question starts. The passage scan below sees the same cut list.
            int answerStart = FindPdfAnswerSectionStart(ordered.Select(x => x.Text).ToList());
            if (answerStart >= 0) ordered = ordered.Take(answerStart).ToList();

            Dictionary<int, List<string>> passageContextByNo = ExtractCommonPassageContextV2(ordered.Select(x => x.Text).ToList(), expected);
            PdfQuestionBlockV2 current = null;
            int awaitingNo = 0;
            HashSet<int> startedNos = new HashSet<int>();

            for (int i = 0; i < ordered.Count; i++)
            {
                V2OrderedLine item = ordered[i];
                string clean = CleanPdfAnalyzerLine(item.Text);
                if (string.IsNullOrWhiteSpace(clean)) continue;
                // Any answer or solution line met here ends the whole scan, even when
                // FindPdfAnswerSectionStart found no section start.
                if (IsAnswerOrSolutionSectionLineForBlockBuilder(clean)) break;

                // The following raw line is passed along so a bare number is accepted only when
                // the next line reads like a question body.
                int questionNo = TryParseProblemQuestionNoV2(clean, expected, i + 1 < ordered.Count ? ordered[i + 1].Text : string.Empty);
                if (questionNo > 0 && !startedNos.Contains(questionNo))
                {
                    current = new PdfQuestionBlockV2
                    {
                        No = questionNo,
                        PageNo = item.PageNo,
                        Source = item.Source
                    };
                    if (passageContextByNo.TryGetValue(questionNo, out List<string> passage)) current.Lines.AddRange(passage);
                    // A bare number line such as "7" is not stored as text. awaitingNo then marks
                    // that the next line is that question's opening body line.
                    if (!Regex.IsMatch(clean, "^\\d{1,3}$")) current.Lines.Add(clean);
                    result[questionNo] = current;
                    startedNos.Add(questionNo);
                    awaitingNo = Regex.IsMatch(clean, "^\\d{1,3}$") ? questionNo : 0;
                    continue;
                }

                // The line lands in current either way; this branch also clears awaitingNo so only
                // the first line after the bare number is matched here.
                if (awaitingNo > 0 && current != null && current.No == awaitingNo)
                {
                    current.Lines.Add(clean);
                    awaitingNo = 0;
                    continue;
                }

                if (current != null) current.Lines.Add(clean);
            }

            // Trimming runs only after all lines are collected, because TrimQuestionBlockNoiseV2
            // skips blocks of two lines or fewer.
            foreach (PdfQuestionBlockV2 block in result.Values) TrimQuestionBlockNoiseV2(block);
            LogPdfAnswerSheetAnalysis(
                "v2_question_blocks",
                rawText,
                new
                {
                    expected,
                    orderedLines = ordered.Count,
                    blocks = result.Count,
                    hasOcrCoordinates = digitizeResult?.OcrLines != null && digitizeResult.OcrLines.Count > 0,
                    blockHeads = string.Join(" | ", result.OrderBy(x => x.Key).Take(80).Select(x => $"Q{x.Key}:p{x.Value.PageNo}:src={x.Value.Source}:lines={x.Value.Lines.Count}:text={ShortLogText(x.Value.Text, 50)}"))
                });
            return result;
        }

        private static List<V2OrderedLine> BuildV2OrderedLines(string rawText, AlratraPdfDigitizeResult digitizeResult)
        {
            List<PdfOcrLine> ocrLines = digitizeResult?.OcrLines;
            if (ocrLines != null && ocrLines.Count > 0)
            {
                // Missing or non-positive rendered widths fall back to 1000, the same default used
                // for pages with no rendered entry.
                Dictionary<int, int> pageWidths = (digitizeResult.RenderedPages ?? new List<PdfRenderedPage>())
                    .ToDictionary(x => x.PageNo, x => x.Width <= 0 ? 1000 : x.Width);
                return ocrLines
                    .Where(x => x != null && !string.IsNullOrWhiteSpace(x.Text))
                    .Select(x => new V2OrderedLine
                    {
                        PageNo = x.PageNo,
                        Left = x.Left,
                        Top = x.Top,
                        Width = x.Width,
                        Height = x.Height,
                        Text = CleanPdfAnalyzerLine(x.Text),
                        Source = "ocr_coord"
                    })
                    .Where(x => !string.IsNullOrWhiteSpace(x.Text))
                    .OrderBy(x => x.PageNo)
                    .ThenBy(x => InferV2Column(x, pageWidths.TryGetValue(x.PageNo, out int width) ? width : 1000))
                    .ThenBy(x => x.Top)
                    .ThenBy(x => x.Left)
                    .ToList();
            }

            // Without OCR lines, every line gets page 0 and its index as Top, so the text order is
            // kept and every block's PageNo is 0.
            List<string> lines = NormalizePdfExamLines(rawText);
            return lines
                .Select((x, i) => new V2OrderedLine { PageNo = 0, Top = i, Left = 0f, Text = CleanPdfAnalyzerLine(x), Source = "pdf_text" })
                .Where(x => !string.IsNullOrWhiteSpace(x.Text))
                .ToList();
        }

        /// <summary>
        /// Splits the page into three bands by left edge: below 36% of the width is band 0, above
        /// 64% is band 2, and the rest is band 1. With width 1000, Left 300 gives 0, Left 500 gives
        /// 1 and Left 700 gives 2. Sorting by band before Top reads a multi-column page one column
        /// at a time.
        /// </summary>
        private static int InferV2Column(V2OrderedLine line, float pageWidth)
        {
            if (line == null) return 0;
            if (pageWidth <= 0) pageWidth = 1000f;
            if (line.Left < pageWidth * 0.36f) return 0;
            if (line.Left > pageWidth * 0.64f) return 2;
            return 1;
        }

        /// <summary>
        /// Turns non-breaking spaces into spaces, collapses whitespace runs and maps null to empty.
        /// Helpers here call it again on already cleaned text, and repeat calls give the same
        /// result.
        /// </summary>
        private static string CleanPdfAnalyzerLine(string text)
        {
            string normalized = (text ?? string.Empty).Replace("\u00A0", " ").Trim();
            return Regex.Replace(normalized, "\\s+", " ").Trim();
        }

        /// <summary>
        /// Returns 0 when the line is not a question start. Answer, explanation and answer-key
        /// lines, circled-numeral choices and "3)" or "(3)" sub-items are rejected before any
        /// number is read. A strict start match wins if its number lies in 1..expected. A line
        /// holding only a number counts only when nextLine looks like a body, so with expected 20,
        /// "05" before a sentence gives 5 and "25" gives 0.
        /// </summary>
        private static int TryParseProblemQuestionNoV2(string line, int expected, string nextLine)
        {
            string clean = CleanPdfAnalyzerLine(line);
            if (string.IsNullOrWhiteSpace(clean)) return 0;
            if (IsPdfAnswerKeyPairOnlyLine(clean) || IsPdfAnswerLine(clean) || IsPdfExplanationLine(clean)) return 0;
            if (Regex.IsMatch(clean, "^[①②③④⑤⑥⑦⑧⑨⑩]\\s*")) return 0;
            if (Regex.IsMatch(clean, "^\\d{1,2}\\)\\s*")) return 0;
            if (Regex.IsMatch(clean, "^\\(\\d{1,2}\\)\\s*")) return 0;

            Match strict = MatchStrictPdfQuestionStartFromRawLine(clean);
            if (strict.Success && int.TryParse(strict.Groups["no"].Value, out int no) && no > 0 && no <= expected) return no;

            Match numberOnly = Regex.Match(clean, "^(?<no>0?\\d{1,2}|100)$");
            if (numberOnly.Success && int.TryParse(numberOnly.Groups["no"].Value, out int guessedNo) && guessedNo > 0 && guessedNo <= expected && LooksLikeQuestionBodyLineV2(nextLine)) return guessedNo;

            return 0;
        }

        /// <summary>
        /// Circled-numeral choice lines are rejected first. A line then passes if it has any listed
        /// question keyword or a question mark. It also passes if it has a Korean or Latin letter
        /// followed by at least five more characters.
        /// </summary>
        private static bool LooksLikeQuestionBodyLineV2(string line)
        {
            string clean = CleanPdfAnalyzerLine(line);
            if (string.IsNullOrWhiteSpace(clean)) return false;
            if (Regex.IsMatch(clean, "^[①②③④⑤⑥⑦⑧⑨⑩]")) return false;
            if (Regex.IsMatch(clean, "(무엇|어느|알맞|고르|구하|쓰|표|값|개수|크기|비교|계산|풀이|답|입니까|인가요|하시오|하세요|\\?)")) return true;
            if (Regex.IsMatch(clean, "[가-힣A-Za-z].{5,}")) return true;
            return false;
        }

        private static Dictionary<int, List<string>> ExtractCommonPassageContextV2(List<string> lines, int expected)
        {
            Dictionary<int, List<string>> result = new Dictionary<int, List<string>>();
            if (lines == null || expected <= 0) return result;

            for (int i = 0; i < lines.Count; i++)
            {
                string clean = CleanPdfAnalyzerLine(lines[i]);
                Match m = Regex.Match(clean, "\\[(?<s>\\d{1,3})\\s*[~～-]\\s*(?<e>\\d{1,3})\\]");
                if (!m.Success) continue;
                if (!int.TryParse(m.Groups["s"].Value, out int start) || !int.TryParse(m.Groups["e"].Value, out int end)) continue;
                if (start <= 0 || end < start || start > expected) continue;
                end = Math.Min(end, expected);

                List<string> context = new List<string>();
                for (int k = Math.Max(0, i - 1); k <= i && k < lines.Count; k++) context.Add(CleanPdfAnalyzerLine(lines[k]));
                for (int q = start; q <= end; q++)
                {
                    if (!result.ContainsKey(q)) result[q] = new List<string>();
                    result[q].AddRange(context.Where(x => !string.IsNullOrWhiteSpace(x)));
                }
            }
            return result;
        }

        /// <summary>
        /// Blocks of two lines or fewer stay as they are. Longer blocks lose page-counter lines
        /// such as "3 / 12" and header lines matching the test-title pattern.
        /// </summary>
        private static void TrimQuestionBlockNoiseV2(PdfQuestionBlockV2 block)
        {
            if (block == null || block.Lines == null || block.Lines.Count <= 2) return;
            block.Lines = block.Lines
                .Where(x => !Regex.IsMatch(CleanPdfAnalyzerLine(x), "^\\d+\\s*/\\s*\\d+$"))
                .Where(x => !Regex.IsMatch(CleanPdfAnalyzerLine(x), "^AI\\s*CLASS\\s*테스트", RegexOptions.IgnoreCase))
                .ToList();
        }

        /// <summary>
        /// Walks only numbers 1..expected, so blocks numbered above expected are never merged. A
        /// replacement is a copy of the new block's lines. filled and improved only feed the log:
        /// filled for questions that had no lines before, improved for ones that were replaced.
        /// </summary>
        private static void MergeQuestionBlocksV2(Dictionary<int, List<string>> target, Dictionary<int, PdfQuestionBlockV2> v2Blocks, int expected)
        {
            if (target == null || v2Blocks == null || v2Blocks.Count == 0 || expected <= 0) return;
            List<string> filled = new List<string>();
            List<string> improved = new List<string>();

            for (int i = 1; i <= expected; i++)
            {
                if (!v2Blocks.TryGetValue(i, out PdfQuestionBlockV2 v2) || v2 == null || v2.Lines == null || v2.Lines.Count == 0) continue;
                target.TryGetValue(i, out List<string> old);
                if (ShouldUseV2QuestionBlock(old, v2.Lines))
                {
                    target[i] = v2.Lines.ToList();
                    if (old == null || old.Count == 0) filled.Add("Q" + i);
                    else improved.Add("Q" + i);
                }
            }

            LogPdfAnswerSheetAnalysis("v2_question_blocks_merge", string.Empty, new { expected, v2Blocks = v2Blocks.Count, finalBlocks = target.Count, filled = string.Join(",", filled), improved = string.Join(",", improved) });
        }

        /// <summary>
        /// Rules are tried in order and the first match wins: an empty old block; differing leading
        /// question numbers; fewer than two old choice labels against at least two new; the
        /// broken-choice count crossing 4; an old body under 20 characters with a new one at least
        /// 10 longer; an old body that looks encoded or broken when the new one does not. For
        /// example, an old body of 12 characters switches to a new one of 22 but not of 21.
        /// </summary>
        private static bool ShouldUseV2QuestionBlock(List<string> oldBlock, List<string> v2Block)
        {
            if (v2Block == null || v2Block.Count == 0) return false;
            if (oldBlock == null || oldBlock.Count == 0) return true;
            string oldBody = string.Join(" ", oldBlock);
            string newBody = string.Join(" ", v2Block);

            int oldNo = ExtractLeadingQuestionNoForBlockMerge(oldBlock);
            int newNo = ExtractLeadingQuestionNoForBlockMerge(v2Block);
            if (newNo > 0 && oldNo > 0 && oldNo != newNo) return true;

            List<string> oldChoices = ExtractChoiceLabelsFromRawQuestionBlock(oldBlock);
            List<string> newChoices = ExtractChoiceLabelsFromRawQuestionBlock(v2Block);
            int oldBroken = InferOcrBrokenChoiceLineCount(oldBlock, oldBody);
            int newBroken = InferOcrBrokenChoiceLineCount(v2Block, newBody);
            if (oldChoices.Count < 2 && newChoices.Count >= 2) return true;
            if (oldBroken < 4 && newBroken >= 4) return true;
            if (oldBody.Length < 20 && newBody.Length >= oldBody.Length + 10) return true;
            if (LooksEncodedOrBroken(oldBody) && !LooksEncodedOrBroken(newBody)) return true;
            return false;
        }

        /// <summary>
        /// Checks up to the first three lines. A strict start match, or forms like "12." or "12:"
        /// followed by text, gives the number. A line starting "0 " followed by text stops the
        /// search with 0. A result of 0 turns off the number rule in ShouldUseV2QuestionBlock.
        /// </summary>
        private static int ExtractLeadingQuestionNoForBlockMerge(List<string> block)
        {
            if (block == null || block.Count == 0) return 0;
            foreach (string raw in block.Take(3))
            {
                string clean = CleanPdfAnalyzerLine(raw);
                if (string.IsNullOrWhiteSpace(clean)) continue;
                Match m = MatchStrictPdfQuestionStartFromRawLine(clean);
                if (m.Success && int.TryParse(m.Groups["no"].Value, out int no) && no > 0) return no;
                m = Regex.Match(clean, "^(?<no>\\d{1,3})\\s*[\\.:：]\\s*\\S+", RegexOptions.IgnoreCase);
                if (m.Success && int.TryParse(m.Groups["no"].Value, out no) && no > 0) return no;
                if (Regex.IsMatch(clean, "^0\\s+\\S+")) return 0;
            }
            return 0;
        }

        /// <summary>
        /// Writes into a temp folder named from the sanitized file name and local time to the
        /// second, so two exports of one file within the same second share a folder and overwrite
        /// each other. It copies up to 20 rendered page images, then a JSON file of both block
        /// maps. Any exception is logged instead of thrown.
        /// </summary>
        private static void ExportPdfAnalysisDebugV2(string filePath, string rawText, int expected, AlratraPdfDigitizeResult result, Dictionary<int, List<string>> finalBlocks, Dictionary<int, PdfQuestionBlockV2> v2Blocks)
        {
            try
            {
                string dir = Path.Combine(Path.GetTempPath(), "alratra_pdf_debug", SafeFileName(Path.GetFileNameWithoutExtension(filePath)) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                Directory.CreateDirectory(dir);
                if (result?.RenderedPages != null)
                {
                    foreach (PdfRenderedPage page in result.RenderedPages.Take(20))
                    {
                        // The three-digit page number keeps the image file names in page order
                        // when sorted.
                        if (!string.IsNullOrWhiteSpace(page.ImagePath) && File.Exists(page.ImagePath)) File.Copy(page.ImagePath, Path.Combine(dir, "page_" + page.PageNo.ToString("000") + "_render.png"), true);
                    }
                }
                var payload = new
                {
                    file = Path.GetFileName(filePath),
                    expected,
                    rawTextLength = rawText == null ? 0 : rawText.Length,
                    renderedPages = result?.RenderedPages == null ? 0 : result.RenderedPages.Count,
                    ocrLines = result?.OcrLineCount ?? 0,
                    v2Blocks = v2Blocks?.Count ?? 0,
                    finalBlocks = finalBlocks?.Count ?? 0,
                    v2 = v2Blocks?.OrderBy(x => x.Key).Select(x => new { no = x.Key, page = x.Value.PageNo, source = x.Value.Source, text = x.Value.Text }).ToList(),
                    final = finalBlocks?.OrderBy(x => x.Key).Select(x => new { no = x.Key, text = string.Join(" ", x.Value ?? new List<string>()) }).ToList()
                };
                File.WriteAllText(Path.Combine(dir, "question_blocks.json"), JsonSerializer.Serialize(payload, new JsonSerializerOptions { WriteIndented = true }), Encoding.UTF8);
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "v2_debug_export", new { dir });
            }
            catch (Exception ex)
            {
                LogPdfAnswerSheetAnalysis("v2_debug_export_error", string.Empty, new { ex.Message });
            }
        }

        /// <summary>
        /// Null or blank names become "pdf". Invalid file-name characters become underscores, and
        /// the result is cut to 80 characters.
        /// </summary>
        private static string SafeFileName(string name)
        {
            string safe = string.IsNullOrWhiteSpace(name) ? "pdf" : name;
            foreach (char ch in Path.GetInvalidFileNameChars()) safe = safe.Replace(ch, '_');
            if (safe.Length > 80) safe = safe.Substring(0, 80);
            return safe;
        }

        /// <summary>
        /// A null block counts as zero choice markers, which gives multiple_choice the stricter
        /// 0.45.
        /// </summary>
        private static double GetEngineV1DbConfidenceThreshold(string mappedType, AlratraPdfEngineQuestionBlock block)
        {
            return GetPdfQuestionDbConfidenceThreshold(mappedType, block == null ? 0 : block.ChoiceMarkerCount);
        }

        /// <summary>
        /// Type matching ignores case and surrounding spaces. multiple_choice with 5 choices gives
        /// 0.35 and with 3 gives 0.45. ox, ox_group, multiple_select, essay and solution give 0.50.
        /// Any other type, including empty, gives 0.45.
        /// </summary>
        private static double GetPdfQuestionDbConfidenceThreshold(string mappedType, int choiceCount)
        {
            string t = (mappedType ?? string.Empty).Trim().ToLowerInvariant();
            if (t == "multiple_choice")
            {
                if (choiceCount < 4) return 0.45;
                return EngineV1DbConfidenceThreshold;
            }
            if (t == "ox" || t == "ox_group" || t == "multiple_select" || t == "essay" || t == "solution")
                return 0.50;
            return Math.Max(EngineV1DbConfidenceThreshold, 0.45);
        }

        /// <summary>
        /// Joins feature text, block text, evidence, question text and cues into one string and
        /// tests it against the cue pattern for the mapped type. multiple_choice passes on two
        /// markers or two labels before any text check. multiple_select needs four or more markers
        /// as well as a cue. Unlisted types return true, while a blank type or a null block returns
        /// false.
        /// </summary>
        private static bool HasEngineV1ProfileEvidence(string mappedType, AlratraPdfEngineQuestionBlock block, PdfQuestionFeature feature)
        {
            if (string.IsNullOrWhiteSpace(mappedType) || block == null) return false;
            string t = mappedType.Trim().ToLowerInvariant();
            string all = (block.FeatureText ?? string.Empty) + " " + (block.Text ?? string.Empty) + " " + (block.Evidence ?? string.Empty) + " " + (feature == null ? string.Empty : feature.QuestionText ?? string.Empty) + " " + string.Join(" ", block.FeatureCues ?? new List<string>());
            all = all.Trim();

            if (t == "multiple_choice")
            {
                if (block.ChoiceMarkerCount >= 2) return true;
                if (block.ChoiceLabels != null && block.ChoiceLabels.Count >= 2) return true;
                return Regex.IsMatch(all, "[①②③④⑤⑥⑦⑧⑨]|\\b[1-9][\\)\\.]|보기|선택지");
            }
            if (t == "multiple_select")
            {
                return block.ChoiceMarkerCount >= 4 && Regex.IsMatch(all, "모두|복수|여러|고르|해당|두\\s*개|2\\s*개|옳은\\s*것.*개|옳지\\s*않은\\s*것.*개");
            }
            if (t == "ox" || t == "ox_group")
            {
                return Regex.IsMatch(all, "OX|O/X|○|◯|×|참|거짓|맞으면|틀리면|옳으면|아니면|정답.*오답|O\\s*표|표시");
            }
            if (t == "essay" || t == "solution")
            {
                return Regex.IsMatch(all, "서술|설명|풀이|과정|이유|쓰시오|쓰세요|기술|논하|구하시오|구하세요");
            }
            if (t == "table_fill")
            {
                return Regex.IsMatch(all, "표|빈칸|채우|완성|써넣");
            }
            if (t == "multi_part")
            {
                return Regex.IsMatch(all, "각각|㉠|㉡|ㄱ|ㄴ|빈칸|풀이|답");
            }
            return true;
        }

        /// <summary>
        /// Narrower than HasEngineV1ProfileEvidence: only multiple_select, ox or ox_group, and
        /// essay can return true, and the text comes from the profile's block lines and
        /// recommendation memo. Here multiple_select has no marker-count condition, and solution is
        /// not treated like essay.
        /// </summary>
        private static bool HasSpecificNonChoiceCue(string existingType, PdfAnswerSheetQuestionProfile profile)
        {
            if (profile == null) return false;
            string t = (existingType ?? string.Empty).Trim().ToLowerInvariant();
            string all = string.Join(" ", profile.BlockLines ?? new List<string>()) + " " + (profile.RecommendationMemo ?? string.Empty);
            if (t == "multiple_select") return Regex.IsMatch(all, "모두|복수|여러|고르|해당|두\\s*개|2\\s*개");
            if (t == "ox" || t == "ox_group") return Regex.IsMatch(all, "OX|O/X|○|◯|×|참|거짓|맞으면|틀리면|옳으면|아니면|O\\s*표|표시");
            if (t == "essay") return Regex.IsMatch(all, "서술|설명|풀이|과정|이유|쓰시오|쓰세요|기술|논하");
            return false;
        }
    }
}
