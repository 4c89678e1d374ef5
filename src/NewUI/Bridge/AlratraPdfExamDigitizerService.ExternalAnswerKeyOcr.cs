/*
 * Picks the OCR column on a page that most likely holds the numbered answer key and turns it into
 * one entry per question number. ParseExternalAnswerKeyOcrLayout splits every OCR line into
 * (number, block) pairs with ExtractNumberedAnswersFromOcrLine. It then groups those rows into
 * columns by left edge, scores each column, keeps the best one and filters its blocks with
 * IsPlausibleOcrAnswerListValue. IsReliableExternalAnswerKeyParse is a separate, later gate on
 * that result and uses ContainsInvalidExternalAnswerKeyText. All methods are static and share no
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        #region ALRATRA 신정 십진 답지박스 파서

        private static PdfExternalAnswerKeyParseResult ParseExternalAnswerKeyOcrLayout(AlratraPdfDigitizeResult ocrResult, int expected)
        {
            var parsed = new PdfExternalAnswerKeyParseResult { Expected = expected };
            var lines = (ocrResult?.OcrLines ?? new List<PdfOcrLine>())
                .Where(x => x != null && !string.IsNullOrWhiteSpace(x.Text))
                .ToList();
            // Empty or absent OCR input returns a result with no entries, never null.
            if (lines.Count == 0) return parsed;

            var rowCandidates = new List<(PdfOcrLine line, List<(int no, string block)> refs)>();
            foreach (var line in lines)
            {
                var refs = ExtractNumberedAnswersFromOcrLine(line.Text, expected);
                if (refs.Count <= 0) continue;
                rowCandidates.Add((line, refs));
            }
            if (rowCandidates.Count == 0) return parsed;

            var bestScore = double.MinValue;
            List<(PdfOcrLine line, List<(int no, string block)> refs)> bestBoxLines = null;
            int bestPage = 0;
            double bestLeft = 0;
            double bestPageWidth = 0;

            foreach (var pageGroup in rowCandidates.GroupBy(x => x.line.PageNo))
            {
                var renderedPage = ocrResult?.RenderedPages?.FirstOrDefault(p => p.PageNo == pageGroup.Key);
                // Without a rendered width, the page width falls back to the rightmost line edge
                // on that page, at least 1.
                var pageWidth = renderedPage?.Width > 0 ? renderedPage.Width : Math.Max(1, lines.Where(x => x.PageNo == pageGroup.Key).Select(x => (double)x.Left + x.Width).DefaultIfEmpty(1000).Max());
                // Column tolerance is 13% of page width, clamped to 45..220. For example, width
                // 1000 gives 130, width 300 gives 45 and width 2000 gives 220.
                var tolerance = Math.Max(45, Math.Min(220, pageWidth * 0.13));

                var columns = new List<List<(PdfOcrLine line, List<(int no, string block)> refs)>>();
                // Rows are visited left to right, and each joins the first column whose current
                // average Left is within tolerance; otherwise it starts a new column.
                foreach (var candidate in pageGroup.OrderBy(x => x.line.Left))
                {
                    var column = columns.FirstOrDefault(c => Math.Abs(c.Average(x => x.line.Left) - candidate.line.Left) <= tolerance);
                    if (column == null)
                    {
                        column = new List<(PdfOcrLine line, List<(int no, string block)> refs)>();
                        columns.Add(column);
                    }
                    column.Add(candidate);
                }

                // The anchor is the topmost line on the page whose whole normalized text is just
                // 정답 or 답안, if any.
                var answerAnchor = lines
                    .Where(x => x.PageNo == pageGroup.Key)
                    .Where(x => Regex.IsMatch(NormalizeExternalAnswerKeyLine(x.Text), @"^(?:정답|답안)\s*$", RegexOptions.IgnoreCase))
                    .OrderBy(x => x.Top)
                    .FirstOrDefault();

                foreach (var column in columns)
                {
                    var nos = column.SelectMany(x => x.refs).Select(x => x.no).Where(n => n > 0).Distinct().OrderBy(n => n).ToList();
                    if (nos.Count == 0) continue;

                    // Counts front numbers up to 5 (fewer if expected is smaller). With expected 0
                    // this counts only number 1.
                    var early = nos.Count(n => n <= Math.Min(5, Math.Max(1, expected)));
                    var sequential = 0;
                    var wantNo = 1;
                    // Counts the unbroken run from 1, for example {1,2,3,5,6} gives 3, stopping at
                    // 5.
                    foreach (var n in nos)
                    {
                        if (n == wantNo)
                        {
                            sequential++;
                            wantNo++;
                        }
                        else if (n > wantNo)
                        {
                            break;
                        }
                    }
                    var averageTextLen = column.Average(x => NormalizeExternalAnswerKeyLine(x.line.Text).Length);
                    var avgLeft = column.Average(x => x.line.Left);
                    // Example: 10 numbers, 5 early, run of 10 and average length 40 give
                    // 1000+225+300 = 1525. Rows averaging 120 characters would lose 60.
                    var score = nos.Count * 100 + early * 45 + sequential * 30 - Math.Max(0, averageTextLen - 80) * 1.5;

                    if (answerAnchor != null)
                    {
                        // A column within 18% of page width of the anchor gains 180, and one with
                        // any row no higher than 10 above the anchor gains 60.
                        var xDiff = Math.Abs(avgLeft - answerAnchor.Left);
                        if (xDiff <= pageWidth * 0.18) score += 180;
                        if (column.Any(x => x.line.Top >= answerAnchor.Top - 10)) score += 60;
                    }
                    if (nos.Contains(1)) score += 220;
                    // With expected 20, at least 10 numbers within range adds 180.
                    if (expected > 0 && nos.Count(n => n <= expected) >= Math.Max(3, (int)Math.Ceiling(expected * 0.50))) score += 180;

                    // The comparison is strict, so on a tie the earlier page or column stays
                    // selected.
                    if (score > bestScore)
                    {
                        bestScore = score;
                        bestBoxLines = column;
                        bestPage = pageGroup.Key;
                        bestLeft = avgLeft;
                        bestPageWidth = pageWidth;
                    }
                }
            }

            // No scoring column leaves the result empty.
            if (bestBoxLines == null || bestBoxLines.Count == 0) return parsed;

            // The sorted map yields numbers in ascending order. Each list holds candidates in
            // reading order, top then left.
            var numberMap = new SortedDictionary<int, List<string>>();
            foreach (var row in bestBoxLines.OrderBy(x => x.line.Top).ThenBy(x => x.line.Left))
            {
                foreach (var item in row.refs)
                {
                    if (item.no <= 0) continue;
                    // Numbers beyond expected are skipped only when expected is positive.
                    if (expected > 0 && item.no > expected) continue;
                    var block = NormalizeExternalAnswerKeyBlock(item.block);
                    block = TrimExternalAnswerKeyNoise(block);
                    if (!IsPlausibleOcrAnswerListValue(block)) continue;
                    if (!numberMap.TryGetValue(item.no, out var list))
                    {
                        list = new List<string>();
                        numberMap[item.no] = list;
                    }
                    list.Add(block);
                }
            }

            foreach (var pair in numberMap)
            {
                // The highest ScoreCompactAnswerCandidate wins, then the shorter text. Stable
                // ordering keeps the earliest read candidate on a full tie.
                var best = pair.Value
                    .Where(IsPlausibleOcrAnswerListValue)
                    .OrderByDescending(ScoreCompactAnswerCandidate)
                    .ThenBy(x => x.Length)
                    .FirstOrDefault();
                if (string.IsNullOrWhiteSpace(best)) continue;
                var entry = BuildExternalAnswerKeyEntry(pair.Key, best);
                if (entry != null) parsed.Entries.Add(entry);
            }

            // Sorts by each entry's own No, whatever BuildExternalAnswerKeyEntry produced.
            parsed.Entries = parsed.Entries.OrderBy(x => x.No).ToList();
            // Logs the chosen page, column position, up to 50 row texts and an entry preview
            // through AlratraSafeLog.TryWrite.
            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_layout_region_detail", new
            {
                expected,
                selectedPage = bestPage,
                selectedLeft = Math.Round(bestLeft, 1),
                selectedPageWidth = Math.Round(bestPageWidth, 1),
                candidateRows = bestBoxLines.Count,
                entries = parsed.Entries.Count,
                rowTexts = string.Join(" || ", bestBoxLines.OrderBy(x => x.line.Top).Take(50).Select(x => $"x={x.line.Left:0},y={x.line.Top:0}:{ShortExternalAnswerKeyLog(x.line.Text, 100)}")),
                entryPreview = string.Join(" | ", parsed.Entries.Take(MaxOcrRenderPages).Select(e => $"Q{e.No}:{ShortExternalAnswerKeyLog(e.Correct, 70)}"))
            });
            return parsed;
        }

        private static List<(int no, string block)> ExtractNumberedAnswersFromOcrLine(string source, int expected)
        {
            var result = new List<(int no, string block)>();
            var text = NormalizeExternalAnswerKeyLine(source);
            if (string.IsNullOrWhiteSpace(text)) return result;
            // A marker is 1 to 3 digits not preceded by another digit, followed by '.', full-width
            // '．' or ')'. For example, "1. 3 2) 5" gives markers 1 and 2.
            var markers = Regex.Matches(text, @"(?<!\d)(?<no>\d{1,3})\s*[\.．\)]\s*");
            var valid = new List<Match>();
            foreach (Match m in markers)
            {
                if (!int.TryParse(m.Groups["no"].Value, out var n) || n <= 0) continue;
                // Out-of-range markers are discarded here, so their text stays inside the previous
                // block. With expected 20, "3. 150. x" yields (3, "150. x").
                if (expected > 0 && n > expected) continue;
                valid.Add(m);
            }
            for (int i = 0; i < valid.Count; i++)
            {
                var m = valid[i];
                if (!int.TryParse(m.Groups["no"].Value, out var no)) continue;
                var start = m.Index + m.Length;
                // A block runs from the end of its marker to the next valid marker, or to the end
                // of the line. "1. 3 2) 5" therefore becomes (1,"3") and (2,"5").
                var end = i + 1 < valid.Count ? valid[i + 1].Index : text.Length;
                if (end < start) continue;
                var block = text.Substring(start, end - start).Trim();
                // Markers with nothing after them, as in "3. 4. 5", produce no pair for 3.
                if (!string.IsNullOrWhiteSpace(block)) result.Add((no, block));
            }
            return result;
        }

        private static bool IsPlausibleOcrAnswerListValue(string text)
        {
            var t = NormalizeExternalAnswerKeyLine(text);
            if (string.IsNullOrWhiteSpace(t)) return false;
            if (t.Length > 150) return false;
            // Rejects blocks containing any of three fixed heading phrases.
            if (t.Contains("단원평가 답지") || t.Contains("정답표") || t.Contains("기본 실력")) return false;
            // Text ending in a sentence-ending phrase is treated as prose only when it is over 55
            // characters.
            if (Regex.IsMatch(t, @"(?:입니다|합니다|있습니다|됩니다)\.?\s*$") && t.Length > 55) return false;
            // Two or more number markers mean several questions were left merged in one block.
            if (Regex.Matches(t, @"\d{1,3}\s*[\.．\)]").Count >= 2) return false;
            return true;
        }

        private static bool IsReliableExternalAnswerKeyParse(PdfExternalAnswerKeyParseResult parsed, int expected, out string reason)
        {
            // Reason always names the first failed check, or "ok" on success.
            reason = string.Empty;
            if (parsed == null) { reason = "null_result"; return false; }
            var entries = parsed.Entries ?? new List<PdfExternalAnswerKeyEntry>();
            if (entries.Count == 0) { reason = "entry_count_0"; return false; }
            var nos = entries.Select(e => e.No).Where(n => n > 0).Distinct().OrderBy(n => n).ToList();
            if (expected >= 10)
            {
                // Needs 70% of expected, rounded up, but at least 6. For example, expected 20
                // needs 14 and expected 10 needs 7.
                var minEntries = Math.Max(6, Math.Min(expected, (int)Math.Ceiling(expected * 0.70)));
                if (nos.Count < minEntries) { reason = $"too_few_entries_{nos.Count}_min_{minEntries}"; return false; }
                // At least one of 1, 2 or 3 must exist, and at least 3 of the numbers 1..5 (fewer
                // if expected is smaller).
                if (!nos.Any(n => n == 1 || n == 2 || n == 3)) { reason = "missing_front_numbers"; return false; }
                var early = nos.Count(n => n <= Math.Min(5, expected));
                if (early < Math.Min(3, expected)) { reason = $"weak_front_coverage_{early}"; return false; }
            }
            else if (nos.Count < Math.Min(3, Math.Max(1, expected))) { reason = $"too_few_entries_{nos.Count}"; return false; }

            var invalidText = entries.FirstOrDefault(e => ContainsInvalidExternalAnswerKeyText(e.RawAnswer) || ContainsInvalidExternalAnswerKeyText(e.Correct));
            if (invalidText != null) { reason = $"invalid_text_q{invalidText.No}"; return false; }
            var narrative = entries.FirstOrDefault(e =>
            {
                // Checks Correct, falling back to RawAnswer only when Correct is null.
                var t = NormalizeExternalAnswerKeyLine(e.Correct ?? e.RawAnswer ?? string.Empty);
                if (t.Length > 150) return true;
                // Longer than 70 characters plus a sentence ending or a connective word counts as
                // narrative.
                if (t.Length > 70 && Regex.IsMatch(t, @"(?:입니다|합니다|있습니다|됩니다|그러므로|따라서)")) return true;
                return false;
            });
            if (narrative != null) { reason = $"suspicious_narrative_q{narrative.No}"; return false; }
            // After removing spaces, a Correct value made only of 12 or more digits is rejected.
            var longDigit = entries.FirstOrDefault(e => Regex.IsMatch((e.Correct ?? string.Empty).Replace(" ", string.Empty), @"^\d{12,}$"));
            if (longDigit != null) { reason = $"suspicious_long_numeric_q{longDigit.No}"; return false; }
            reason = "ok";
            return true;
        }

        private static bool ContainsInvalidExternalAnswerKeyText(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            // Any control character below 32 other than CR, LF or tab marks the text invalid.
            var control = text.Count(ch => ch < 32 && ch != '\r' && ch != '\n' && ch != '\t');
            if (control > 0) return true;
            var t = NormalizeExternalAnswerKeyLine(text);
            // Also flags 8 or more digits, then 번, then 4 or more digits.
            if (Regex.IsMatch(t, @"\d{8,}번\d{4,}")) return true;
            return false;
        }
        #endregion
    }
}
