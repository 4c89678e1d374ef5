/*
 * Finds dark blobs in page bitmaps and refines per-question answer-sheet profiles from answer-key
 * text. Answer text is parsed into a map from question number to choice number. A fallback can
 * then rewrite a leading run of questions as five-choice multiple-choice, but only when
 * question-block evidence passes several thresholds. A separate pass trims label lists that run
 * past the labels most questions share. The profile methods change the caller's dictionary in
 * place, report through LogPdfAnswerSheetAnalysis, and catch their own exceptions.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ClosedXML.Excel;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using SkiaSharp;
using Svg.Skia;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Breadth-first flood fill with 8-connectivity over pixels that pass IsDarkPixel, clamped
        /// to the bitmap. Returns one bounding box per component of at least four pixels. If
        /// anything throws, the boxes collected so far are returned.
        /// </summary>
        private static List<RectangleF> DetectDarkComponentsInRegion(Bitmap bmp, Rectangle region)
        {
            var result = new List<RectangleF>();
            try
            {
                int left = Math.Max(0, region.Left);
                int top = Math.Max(0, region.Top);
                // Rectangle.Right and Bottom are exclusive, so one is subtracted to get the last
                // pixel actually inside the region.
                int right = Math.Min(bmp.Width - 1, region.Right - 1);
                int bottom = Math.Min(bmp.Height - 1, region.Bottom - 1);
                int width = Math.Max(1, right - left + 1);
                int height = Math.Max(1, bottom - top + 1);
                // Indexed in region-local coordinates, (y - top) * width + (x - left). In a region
                // 10 wide, pixel (left + 3, top + 2) maps to 23.
                var visited = new bool[width * height];

                // The x and y queues are always enqueued and dequeued together, so the same
                // position in each holds one pixel.
                var q = new Queue<int>();
                var qy = new Queue<int>();
                for (int yy = 0; yy < height; yy++)
                {
                    for (int xx = 0; xx < width; xx++)
                    {
                        int idx = yy * width + xx;
                        if (visited[idx]) continue;
                        // Every pixel is marked before the darkness test, so light pixels are also
                        // read only once by the outer scan.
                        visited[idx] = true;
                        int px = left + xx;
                        int py = top + yy;
                        if (!IsDarkPixel(bmp.GetPixel(px, py))) continue;

                        int minX = px, maxX = px, minY = py, maxY = py;
                        int count = 0;
                        q.Enqueue(px); qy.Enqueue(py);
                        while (q.Count > 0)
                        {
                            int cx = q.Dequeue();
                            int cy = qy.Dequeue();
                            count++;
                            if (cx < minX) minX = cx;
                            if (cx > maxX) maxX = cx;
                            if (cy < minY) minY = cy;
                            if (cy > maxY) maxY = cy;
                            for (int ny = cy - 1; ny <= cy + 1; ny++)
                            {
                                for (int nx = cx - 1; nx <= cx + 1; nx++)
                                {
                                    if (nx == cx && ny == cy) continue;
                                    if (nx < left || ny < top || nx > right || ny > bottom) continue;
                                    int nidx = (ny - top) * width + (nx - left);
                                    if (visited[nidx]) continue;
                                    // Neighbours are marked when first seen, not when dequeued.
                                    // This keeps a pixel from entering the queue more than once
                                    // when several dark neighbours reach it.
                                    visited[nidx] = true;
                                    if (IsDarkPixel(bmp.GetPixel(nx, ny)))
                                    {
                                        q.Enqueue(nx); qy.Enqueue(ny);
                                    }
                                }
                            }
                        }
                        // Anything under four pixels is dropped as a speck; a solid 2x2 dot just
                        // qualifies.
                        if (count >= 4)
                        {
                            // Bounds are inclusive, so minX 10 and maxX 14 give a width of 5.
                            result.Add(new RectangleF(minX, minY, maxX - minX + 1, maxY - minY + 1));
                        }
                    }
                }
            }
            catch { }
            return result;
        }


        /// <summary>
        /// Merges two answer-key extractions with the quick answer table. It then either leaves the
        /// profiles alone or rewrites the leading run of answered questions as multiple_choice.
        /// Every exit after the merge is logged, except the untrusted-blocks return.
        /// </summary>
        private static void ApplyAnswerKeyChoiceProfileFallback(
            string rawText,
            int expected,
            Dictionary<int, PdfAnswerSheetQuestionProfile> profiles,
            Dictionary<int, List<string>> rawQuestionBlocks,
            AlratraPdfDigitizeResult digitizeResult)
        {
            try
            {
                if (expected <= 0 || profiles == null) return;

                // Entries from the raw-text extractor win; the normalized-line extractor only
                // fills keys that are still missing.
                var key = ExtractPdfGlobalAnswerKeyFromRawText(rawText);
                foreach (var kv in ExtractPdfGlobalAnswerKey(NormalizePdfExamLines(rawText)))
                {
                    if (!key.ContainsKey(kv.Key))
                        key[kv.Key] = kv.Value;
                }

                // Quick-table values take priority; key entries are added only for numbers the
                // table lacks and only with choice numbers 1 to 5.
                var quickObjective = ExtractQuickAnswerObjectiveMap(rawText, expected);
                foreach (var kv in key)
                {
                    // Non-digits are stripped from the key, so "Q12" becomes 12. A key with no
                    // digits fails to parse and is skipped.
                    if (!int.TryParse(Regex.Replace(kv.Key ?? string.Empty, @"\D", string.Empty), out int no)) continue;
                    if (no <= 0 || no > expected) continue;
                    int cn = ExtractChoiceNumberFromAnswerKeyValue(kv.Value);
                    if (cn >= 1 && cn <= 5 && !quickObjective.ContainsKey(no))
                        quickObjective[no] = cn;
                }

                // Length of the unbroken run starting at 1. With answers for 1, 2, 3 and 5 this is
                // 3, and question 5 is never used below.
                int consecutive = 0;
                for (int i = 1; i <= expected; i++)
                {
                    if (!quickObjective.ContainsKey(i)) break;
                    consecutive = i;
                }
                if (consecutive < 3) return;

                int existingChoiceProfiles = profiles.Values.Count(p => p != null && (p.QuestionType == "multiple_choice" || p.QuestionType == "multiple_select") && p.ChoiceLabels != null && p.ChoiceLabels.Count >= 2);
                int rawBlockCount = rawQuestionBlocks == null ? 0 : rawQuestionBlocks.Count;
                int visualChoiceProfiles = profiles.Values.Count(p => p != null && (p.QuestionType == "multiple_choice" || p.QuestionType == "multiple_select") && (p.DetectionSource ?? string.Empty).StartsWith("visual", StringComparison.OrdinalIgnoreCase));
                int blockChoiceProfiles = profiles.Values.Count(p => p != null && (p.QuestionType == "multiple_choice" || p.QuestionType == "multiple_select") && (p.DetectionSource ?? string.Empty).StartsWith("question_block_recovery", StringComparison.OrdinalIgnoreCase));
                // For expected = 20 this needs max(3, 6) = 6 visual or block-recovery profiles.
                // The raw block threshold on the next test is max(3, ceil(15)) = 15.
                bool hasStrongVisualChoiceProfiles = visualChoiceProfiles >= Math.Max(3, expected / 3);
                bool hasStrongBlockChoiceProfiles = blockChoiceProfiles >= Math.Max(3, expected / 3);
                if (!hasStrongVisualChoiceProfiles && rawBlockCount < Math.Max(3, (int)Math.Ceiling(expected * 0.75)))
                {
                    LogPdfAnswerSheetAnalysis("answer_key_choice_profile_fallback", rawText, new { expected, globalAnswerCount = key.Count, quickObjectiveCount = quickObjective.Count, consecutive, existingChoiceProfiles, visualChoiceProfiles, rawBlockCount, skipped = true, skipReason = "no_visual_or_strong_question_blocks" });
                    return;
                }
                if (hasStrongBlockChoiceProfiles)
                {
                    LogPdfAnswerSheetAnalysis("answer_key_choice_profile_fallback", rawText, new { expected, globalAnswerCount = key.Count, quickObjectiveCount = quickObjective.Count, consecutive, existingChoiceProfiles, visualChoiceProfiles, blockChoiceProfiles, skipped = true, skipReason = "question_block_recovery_strong" });
                    return;
                }
                // When OCR was used, or no result was given, many raw blocks plus enough existing
                // choice profiles are read as plain question text. With consecutive = 10 that
                // takes at least 5 existing choice profiles.
                bool rawBlocksLookLikeQuestionText = (digitizeResult == null || digitizeResult.OcrUsed) && rawBlockCount >= Math.Max(3, expected / 3) && existingChoiceProfiles >= Math.Max(2, consecutive / 2);
                // Strong visual profiles also make this false. The rewrite therefore only runs
                // with weak visual evidence, enough raw blocks to pass the earlier test, and
                // blocks not judged to be question text.
                bool rawBlocksAreTrustworthy = !hasStrongVisualChoiceProfiles && !rawBlocksLookLikeQuestionText;
                if (!rawBlocksAreTrustworthy) return;

                // Every value in the map is between 1 and 5, so this is at most 5 and labelCount
                // is always 5, giving ① to ⑤.
                int declaredChoiceCount = quickObjective.Where(x => x.Key >= 1 && x.Key <= consecutive).Select(x => x.Value).DefaultIfEmpty(0).Max();
                int labelCount = declaredChoiceCount <= 5 ? 5 : Math.Min(10, declaredChoiceCount);
                var labels = BuildDefaultChoiceLabels(labelCount);

                var applied = new List<int>();
                var removed = new List<int>();
                if (rawBlocksAreTrustworthy)
                {
                    // Keys are copied first because entries are removed while looping.
                    foreach (var no in profiles.Keys.ToList())
                    {
                        profiles.TryGetValue(no, out var old);
                        string oldType = old == null ? string.Empty : (old.QuestionType ?? string.Empty);
                        int oldChoiceCount = old?.ChoiceLabels?.Count ?? 0;
                        // A profile is removed when it is a multiple_choice with more than five
                        // labels, or when it lies outside the answered run and there is at most
                        // one raw block.
                        bool notDeclaredByKey = no < 1 || no > consecutive || !quickObjective.ContainsKey(no);
                        bool overExpandedChoice = oldType == "multiple_choice" && oldChoiceCount > 5;
                        if ((notDeclaredByKey || overExpandedChoice) && (rawBlockCount <= 1 || overExpandedChoice))
                        {
                            profiles.Remove(no);
                            removed.Add(no);
                        }
                    }
                }

                for (int no = 1; no <= consecutive; no++)
                {
                    if (!quickObjective.ContainsKey(no)) continue;
                    profiles.TryGetValue(no, out var cur);
                    string currentType = cur == null ? string.Empty : (cur.QuestionType ?? string.Empty);
                    string currentSource = cur == null ? string.Empty : (cur.DetectionSource ?? string.Empty);
                    // Visually detected profiles and O/X, multiple-select and essay types keep
                    // their current form. Anything else in the run is replaced, keeping its block
                    // lines.
                    if (currentSource.StartsWith("visual", StringComparison.OrdinalIgnoreCase)) continue;
                    if (currentType == "ox" || currentType == "ox_group" || currentType == "multiple_select" || currentType == "essay") continue;

                    profiles[no] = new PdfAnswerSheetQuestionProfile
                    {
                        No = no,
                        QuestionType = "multiple_choice",
                        ChoiceLabels = new List<string>(labels),
                        BlockLines = cur?.BlockLines ?? new List<string>(),
                        DetectionSource = "answer_key_fallback_after_strong_blocks",
                        RecommendationMemo = "정답표 보조: 문항블록/시각 근거가 충분한 경우에만 객관식 보강"
                    };
                    applied.Add(no);
                }

                LogPdfAnswerSheetAnalysis("answer_key_choice_profile_fallback", rawText, new { expected, globalAnswerCount = key.Count, quickObjectiveCount = quickObjective.Count, consecutive, labelCount, existingChoiceProfiles, visualChoiceProfiles, hasStrongVisualChoiceProfiles, rawBlockCount, ocrUsed = digitizeResult != null && digitizeResult.OcrUsed, applied = string.Join(",", applied), removed = string.Join(",", removed) });
            }
            catch (Exception ex)
            {
                LogPdfAnswerSheetAnalysis("answer_key_choice_profile_fallback_error", rawText, new { message = ex.Message });
            }
        }

        /// <summary>
        /// Cuts the text down to the answer-table section, from the first table header to the first
        /// following line that opens an explanation heading. Without a header the whole text is
        /// searched. It then reads "number, dot or bracket, answer" pairs. The first answer seen
        /// for a number wins, and answers outside 1 to 5 are dropped. For example, "3) ④" gives 3 →
        /// 4 and "12.B" gives 12 → 2.
        /// </summary>
        private static SortedDictionary<int, int> ExtractQuickAnswerObjectiveMap(string rawText, int expected)
        {
            var map = new SortedDictionary<int, int>();
            string text = rawText ?? string.Empty;
            if (string.IsNullOrWhiteSpace(text) || expected <= 0) return map;
            try
            {
                string section = text;
                Match header = Regex.Match(text, @"빠른\s*정답|정답\s*표|답안\s*표", RegexOptions.IgnoreCase);
                if (header.Success)
                {
                    section = text.Substring(header.Index);
                    Match stop = Regex.Match(section, @"\n\s*(?:해설|풀이|정답\s*및\s*해설|출제\s*:)", RegexOptions.IgnoreCase);
                    if (stop.Success && stop.Index > 0) section = section.Substring(0, stop.Index);
                }

                // The lookbehind stops "23." from matching as question 3. Question numbers run 1
                // to 99 with an optional leading zero. The answer must be followed by whitespace,
                // the end of the text, or a character that is not a digit, Latin letter or Hangul,
                // so "3. 4점" is not read as answer 4.
                foreach (Match m in Regex.Matches(section, @"(?<!\d)(0?[1-9]|[1-9]\d)\s*[\.\)]\s*([①②③④⑤⑥⑦⑧⑨⑩]|10|[1-9]|[A-Ja-j])(?=\s|$|[^0-9A-Za-z가-힣])"))
                {
                    if (!int.TryParse(m.Groups[1].Value, out int no)) continue;
                    if (no <= 0 || no > expected) continue;
                    int cn = ExtractChoiceNumberFromAnswerKeyValue(m.Groups[2].Value);
                    if (cn < 1 || cn > 5) continue;
                    if (!map.ContainsKey(no)) map[no] = cn;
                }

                // Fallback for tables whose items run together. With whitespace collapsed, each
                // answer must be followed directly, with or without a space, by the next "number."
                // token or by the end of the section.
                if (map.Count < 3)
                {
                    string flat = Regex.Replace(section, @"\s+", " ");
                    foreach (Match m in Regex.Matches(flat, @"(?<!\d)(0?[1-9]|[1-9]\d)\s*[\.\)]\s*([①②③④⑤⑥⑦⑧⑨⑩]|10|[1-9]|[A-Ja-j])(?=\s*(?:0?[1-9]|[1-9]\d)\s*[\.\)]|\s*$)"))
                    {
                        if (!int.TryParse(m.Groups[1].Value, out int no)) continue;
                        if (no <= 0 || no > expected) continue;
                        int cn = ExtractChoiceNumberFromAnswerKeyValue(m.Groups[2].Value);
                        if (cn < 1 || cn > 5) continue;
                        if (!map.ContainsKey(no)) map[no] = cn;
                    }
                }
            }
            catch { }
            return map;
        }

        /// <summary>
        /// Returns 0 for empty values and for values containing any listed keyword. Otherwise the
        /// first circled digit found anywhere gives its position, so ⑦ gives 7. Failing that, the
        /// first standalone 1 to 10 is used, then a standalone letter with A or a giving 1. "12"
        /// yields 0 because neither digit stands alone.
        /// </summary>
        private static int ExtractChoiceNumberFromAnswerKeyValue(string value)
        {
            string raw = (value ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(raw)) return 0;
            if (Regex.IsMatch(raw, @"풀이|참조|서술|주관|단답|없음", RegexOptions.IgnoreCase)) return 0;
            string circled = "①②③④⑤⑥⑦⑧⑨⑩";
            foreach (char ch in raw)
            {
                int idx = circled.IndexOf(ch);
                if (idx >= 0) return idx + 1;
            }
            Match m = Regex.Match(raw, @"(?<!\d)(10|[1-9])(?!\d)");
            if (m.Success && int.TryParse(m.Groups[1].Value, out int n)) return n;
            m = Regex.Match(raw, @"\b([A-Ja-j])\b");
            if (m.Success) return char.ToUpperInvariant(m.Groups[1].Value[0]) - 'A' + 1;
            return 0;
        }

        /// <summary>
        /// Needs at least three choice profiles, each with two or more non-blank labels. These are
        /// grouped by their joined label sequence, ignoring case. The dominant group is the
        /// largest, with ties going to fewer labels, and it must hold at least max(2, half) of the
        /// choice profiles. Only profiles whose labels start with the dominant list and run longer
        /// are trimmed. With eight ① to ⑤ profiles and two ① to ⑦ profiles, 8 ≥ 5, so the two are
        /// cut back to ① to ⑤.
        /// </summary>
        private static void ApplyChoiceLabelConsistencyProfiles(int expected, Dictionary<int, PdfAnswerSheetQuestionProfile> profiles)
        {
            try
            {
                if (expected <= 0 || profiles == null || profiles.Count < 3) return;

                var choiceProfs = profiles
                    .Where(kv => kv.Value != null && (
                        string.Equals(kv.Value.QuestionType, "multiple_choice", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(kv.Value.QuestionType, "multiple_select", StringComparison.OrdinalIgnoreCase)
                    ) && kv.Value.ChoiceLabels != null && kv.Value.ChoiceLabels.Count >= 2)
                    .Select(kv => new { No = kv.Key, Profile = kv.Value, Labels = kv.Value.ChoiceLabels.Select(x => (x ?? string.Empty).Trim()).Where(x => x.Length > 0).ToList() })
                    .Where(x => x.Labels.Count >= 2)
                    .ToList();
                if (choiceProfs.Count < 3) return;

                var dominant = choiceProfs
                    .GroupBy(x => string.Join("|", x.Labels), StringComparer.OrdinalIgnoreCase)
                    .Select(g => new { Key = g.Key, Count = g.Count(), Labels = g.First().Labels })
                    .OrderByDescending(x => x.Count)
                    .ThenBy(x => x.Labels.Count)
                    .FirstOrDefault();
                if (dominant == null || dominant.Labels.Count < 2) return;
                if (dominant.Count < Math.Max(2, choiceProfs.Count / 2)) return;

                var fixedList = new List<string>();
                foreach (var item in choiceProfs)
                {
                    // Shorter lists are skipped by the superset check as well, so labels are only
                    // ever shortened here.
                    if (item.Labels.Count == dominant.Labels.Count) continue;
                    if (!LooksLikeChoiceLabelSuperset(item.Labels, dominant.Labels)) continue;
                    item.Profile.ChoiceLabels = dominant.Labels.ToList();
                    // Trimming ' ' and '/' removes the leading " / " left when the memo started
                    // empty.
                    item.Profile.RecommendationMemo = ((item.Profile.RecommendationMemo ?? string.Empty).Trim() + " / 보기수 일관성 보정: " + string.Join(" ", item.Labels) + " → " + string.Join(" ", dominant.Labels)).Trim(' ', '/');
                    // The consistency tag is added at most once, so repeated passes do not stack
                    // it.
                    if (string.IsNullOrWhiteSpace(item.Profile.DetectionSource))
                        item.Profile.DetectionSource = "choice_label_consistency";
                    else if (item.Profile.DetectionSource.IndexOf("choice_label_consistency", StringComparison.OrdinalIgnoreCase) < 0)
                        item.Profile.DetectionSource += "+choice_label_consistency";
                    fixedList.Add($"Q{item.No}:{item.Labels.Count}->{dominant.Labels.Count}");
                }
                if (fixedList.Count > 0)
                    LogPdfAnswerSheetAnalysis("choice_label_consistency", string.Empty, new { expected, dominantLabels = string.Join(" ", dominant.Labels), dominantCount = dominant.Count, @fixed = string.Join(",", fixedList) });
            }
            catch (Exception ex)
            {
                LogPdfAnswerSheetAnalysis("choice_label_consistency_error", string.Empty, new { message = ex.Message });
            }
        }

        /// <summary>
        /// True only when the dominant labels form a strict leading prefix of the longer list,
        /// ignoring case. ①②③④ against ①②③ passes; ①③④ against ①② fails at the second item.
        /// </summary>
        private static bool LooksLikeChoiceLabelSuperset(List<string> labels, List<string> dominantLabels)
        {
            if (labels == null || dominantLabels == null) return false;
            if (labels.Count <= dominantLabels.Count) return false;
            if (dominantLabels.Count < 2) return false;
            for (int i = 0; i < dominantLabels.Count; i++)
            {
                if (i >= labels.Count) return false;
                if (!string.Equals(labels[i], dominantLabels[i], StringComparison.OrdinalIgnoreCase)) return false;
            }
            return true;
        }

        /// <summary>
        /// The count is clamped to 2 to 10 circled digits, so 0 gives ①② and 15 gives ① to ⑩.
        /// </summary>
        private static List<string> BuildDefaultChoiceLabels(int count)
        {
            string[] full = { "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨", "⑩" };
            return full.Take(Math.Max(2, Math.Min(full.Length, count))).ToList();
        }
    }
}
