/*
 * Turns answer-key text taken from a PDF into numbered answer entries, one per question.
 * ParseExternalAnswerKeyText first turns control-character digit glyphs back into digits. It then
 * gathers answer text per question number in three passes of falling strictness: line headers with
 * continuation lines, a flattened scan for "N:" markers, and a loose scan for "N번". A later pass
 * only fills numbers the earlier passes left empty. A separate list that starts after a "정답"/"답안"
 * heading competes number by number through ScoreCompactAnswerCandidate, and
 * BuildExternalAnswerKeyEntry then classifies each chosen text by testing the types in a fixed
 * order.
 */
using Admin.AIMATH;
using Admin.Core;
using Admin.Domain;
using Admin.Domain.Util;
using Admin.Models;
using Admin.Services;
using Admin.Services.Common;
using Admin.Services.Format;
using Admin.Services.Monitor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Admin.NewUI.Bridge
{
        public sealed partial class AlratraPdfExamDigitizerService
        {
        /// <summary>
        /// Always returns a result carrying Expected; Entries ends up unique per question number
        /// and sorted ascending, and is empty when the text has no usable lines.
        /// </summary>
        private static PdfExternalAnswerKeyParseResult ParseExternalAnswerKeyText(string rawText, int expected)
        {
            string parseSource = rawText ?? "";
            // Recovery only changes the text when it holds control characters 0x02–0x0B, so an
            // unequal result means glyph digits were found.
            string recoverySource = RecoverExternalAnswerKeyControlGlyphText(parseSource);
            if (!string.Equals(parseSource, recoverySource, StringComparison.Ordinal))
            {
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_glyph_recovery",
                    new
                    {
                        expected,
                        raw = parseSource.Length,
                        recovered = recoverySource.Length,
                        controlCodes = string.Join(",", parseSource.Where(ch => ch < ' ' && ch != '\r' && ch != '\n' && ch != '\t').Select(ch => ((int)ch).ToString("X2")).Distinct().Take(MaxOcrRenderPages)),
                        rawHead = ShortExternalAnswerKeyLog(parseSource, 260),
                        recovered2 = ShortExternalAnswerKeyLog(recoverySource, 260)
                    });
                // The recovered copy goes first so its digit headers are matched before the
                // original lines; the original is still appended so no text is lost.
                rawText = recoverySource + "\n" + parseSource;
            }

            var result = new PdfExternalAnswerKeyParseResult { Expected = expected };
            var lines = SplitExternalAnswerKeyLines(rawText);
            if (lines.Count == 0) return result;

            // Built from the same lines now but merged only after the numbered entries exist, so
            // it can replace them by score.
            var compactNumbered = ParseCompactNumberedAnswerList(lines, expected);
            var numbered = new SortedDictionary<int, List<string>>();
            // Holds the number of the last header so later unnumbered lines attach to it; while it
            // is 0, lines before the first header are dropped.
            int currentNo = 0;
            foreach (var rawLine in lines)
            {
                string line = NormalizeExternalAnswerKeyLine(rawLine);
                if (string.IsNullOrWhiteSpace(line)) continue;

                // Matches a "N번" header with an optional label and a colon, e.g. "3번 답: 12" gives
                // no=3, label="답", ans="12".
                var m = System.Text.RegularExpressions.Regex.Match(
                    line,
                    @"^(?<no>\d{1,3})\s*번(?:\s*(?<label>풀이\s*과정|대응\s*관계\s*식|대응관계\s*식|정답|답))?\s*[:：]\s*(?<ans>.*)$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (!m.Success)
                {
                    m = System.Text.RegularExpressions.Regex.Match(
                        line,
                        @"^(?<no>\d{1,3})\s*번\s+(?<label>풀이\s*과정|대응\s*관계\s*식|대응관계\s*식|정답|답)\s*[:：]\s*(?<ans>.*)$",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                if (!m.Success)
                {
                    // Falls back to a bare number followed by "=" or a colon, without "번", e.g. "7
                    // = 24" gives no=7, ans="24".
                    m = System.Text.RegularExpressions.Regex.Match(
                        line,
                        @"^(?<no>\d{1,3})\s*(?:[=:：])\s*(?<ans>.*)$",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }

                int no;
                // A header of 0 is ignored, so it neither starts a block nor resets currentNo.
                if (m.Success && int.TryParse(m.Groups["no"].Value, out no) && no > 0)
                {
                    currentNo = no;
                    // A number seen again appends to its existing block instead of replacing it,
                    // so split pieces of one answer stay together.
                    if (!numbered.TryGetValue(currentNo, out var block))
                    {
                        block = new List<string>();
                        numbered[currentNo] = block;
                    }
                    string label = (m.Groups["label"].Value ?? "").Trim();
                    string answerRest = (m.Groups["ans"].Value ?? "").Trim();
                    // The label is kept as a "label: " prefix so later classification can still
                    // tell a worked solution from a final answer.
                    block.Add((string.IsNullOrWhiteSpace(label) ? "" : label + ": ") + answerRest);
                }
                else if (currentNo > 0 && System.Text.RegularExpressions.Regex.IsMatch(line, @"^(?:답|정답|풀이\s*과정|대응\s*관계\s*식|대응관계\s*식)\s*[:：]", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    numbered[currentNo].Add(line);
                }
                else if (currentNo > 0)
                {
                    numbered[currentNo].Add(line);
                }
            }

            // The whole text is joined into one line, which separates markers that share a line.
            // The lookbehind stops a match inside a longer number, so "1234:" yields no marker.
            var flat = NormalizeExternalAnswerKeyLine(rawText ?? "");
            var flatMatches = System.Text.RegularExpressions.Regex.Matches(
                flat,
                @"(?<!\d)(?<no>\d{1,3})\s*(?:번(?:\s*(?:풀이\s*과정|대응\s*관계\s*식|대응관계\s*식|정답|답))?)?\s*(?:[=:：])");
            for (int i = 0; i < flatMatches.Count; i++)
            {
                var m = flatMatches[i];
                int no;
                if (!int.TryParse(m.Groups["no"].Value, out no) || no <= 0) continue;
                int start = m.Index + m.Length;
                // Each answer runs from the end of its marker to the start of the next marker, or
                // to the end of the text.
                int end = i + 1 < flatMatches.Count ? flatMatches[i + 1].Index : flat.Length;
                if (end <= start) continue;
                string ans = flat.Substring(start, end - start).Trim();
                if (ans.Length == 0) continue;
                // Fills only numbers the line pass missed, so line-based blocks always win over
                // flat slices.
                if (!numbered.ContainsKey(no)) numbered[no] = new List<string> { ans };
            }

            // The loose scan needs "번" but no colon. It again only fills numbers still missing.
            var looseNumbered = ParseLooseExternalNumberedAnswerBlocks(rawText, expected);
            foreach (var loose in looseNumbered)
                if (!numbered.ContainsKey(loose.Key) && loose.Value != null && loose.Value.Count > 0)
                    numbered[loose.Key] = loose.Value;

            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_numbered_blocks",
                new
                {
                    expected,
                    strict = numbered.Count,
                    loose = looseNumbered.Count,
                    numbers = string.Join(" | ", numbered.Take(MaxOcrRenderPages).Select(kv => $"Q{kv.Key}:{ShortExternalAnswerKeyLog(NormalizeExternalAnswerKeyBlock(string.Join(" ", kv.Value)), 80)}"))
                });

            // A block's pieces are joined with spaces before classification. Blocks that are blank
            // after normalising are skipped.
            foreach (var kv in numbered)
            {
                string raw = NormalizeExternalAnswerKeyBlock(string.Join(" ", kv.Value));
                if (string.IsNullOrWhiteSpace(raw)) continue;
                var entry = BuildExternalAnswerKeyEntry(kv.Key, raw);
                if (entry != null) result.Entries.Add(entry);
            }

            foreach (var kv in compactNumbered)
            {
                var candidate = BuildExternalAnswerKeyEntry(kv.Key, kv.Value);
                if (candidate == null) continue;
                var existing = result.Entries.FirstOrDefault(x => x.No == kv.Key);
                if (existing == null)
                {
                    result.Entries.Add(candidate);
                    continue;
                }
                // The compact candidate replaces an entry only when it scores strictly higher, so
                // on a tie the numbered entry stays.
                int existingScore = ScoreCompactAnswerCandidate(existing.RawAnswer);
                int candidateScore = ScoreCompactAnswerCandidate(kv.Value);
                if (candidateScore > existingScore)
                {
                    result.Entries.Remove(existing);
                    result.Entries.Add(candidate);
                }
            }

            // Removes entries with a number of 0 or less and keeps the last entry for any number
            // listed twice.
            result.Entries = result.Entries
                .Where(x => x != null && x.No > 0)
                .GroupBy(x => x.No)
                .Select(g => g.Last())
                .OrderBy(x => x.No)
                .ToList();

            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_compact_list_merge",
                new
                {
                    expected,
                    compact = compactNumbered.Count,
                    final = result.Entries.Count,
                    compactPreview = string.Join(" | ", compactNumbered.Take(MaxOcrRenderPages).Select(kv => $"Q{kv.Key}:{ShortExternalAnswerKeyLog(kv.Value, 60)}"))
                });

            return result;
        }

        /// <summary>
        /// Reads a list of "N." / "N)" / "N．" lines that begins only after a line that is just
        /// "정答"-style heading "정답" or "답안", or one of these followed by a colon. The heading line
        /// itself is skipped.
        /// </summary>
        private static SortedDictionary<int, string> ParseCompactNumberedAnswerList(List<string> lines, int expected)
        {
            var raw = new Dictionary<int, List<string>>();
            bool started = false;

            foreach (var rawLine in lines ?? new List<string>())
            {
                string line = NormalizeExternalAnswerKeyLine(rawLine);
                if (string.IsNullOrWhiteSpace(line)) continue;

                if (!started)
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(line, @"^(?:정답|답안)(?:\s*$|\s*[:：])", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        started = true;
                    continue;
                }

                var m = System.Text.RegularExpressions.Regex.Match(
                    line,
                    @"^(?<no>\d{1,3})\s*[\.．\)]\s*(?<ans>.*)$");
                int no;
                if (!m.Success || !int.TryParse(m.Groups["no"].Value, out no) || no <= 0) continue;
                // Caps numbers at max(expected+10, expected×2): expected 20 allows up to 40,
                // expected 5 allows up to 15. With expected ≤ 0 there is no cap.
                if (expected > 0 && no > Math.Max(expected + 10, expected * 2)) continue;

                string ans = NormalizeExternalAnswerKeyBlock(m.Groups["ans"].Value);
                if (string.IsNullOrWhiteSpace(ans)) continue;
                if (!raw.TryGetValue(no, out var bucket))
                {
                    bucket = new List<string>();
                    raw[no] = bucket;
                }
                bucket.Add(ans);
            }

            var result = new SortedDictionary<int, string>();
            foreach (var kv in raw)
            {
                // When a number appears more than once, the highest-scoring text wins, and the
                // shorter text breaks a tie.
                string chosen = kv.Value
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .OrderByDescending(ScoreCompactAnswerCandidate)
                    .ThenBy(x => x.Length)
                    .FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(chosen)) result[kv.Key] = chosen;
            }

            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_compact_list",
                new
                {
                    expected,
                    seenAnyNumber = started,
                    candidates = string.Join(",", raw.Keys.OrderBy(x => x)),
                    preview = string.Join(" | ", result.Take(MaxOcrRenderPages).Select(kv => $"Q{kv.Key}:{ShortExternalAnswerKeyLog(kv.Value, 70)}"))
                });

            return result;
        }

        /// <summary>
        /// Higher means more answer-like. Length bands: up to 40 chars +60, 41–80 +30, 81–100
        /// nothing, 101–180 −50, over 180 −120. E.g. "③" scores 100+60+35 = 195, and a 120-char
        /// sentence ending "입니다." scores 100−50−45 = 5. Blank text returns int.MinValue/2, below
        /// any real score, whose floor is −215.
        /// </summary>
        private static int ScoreCompactAnswerCandidate(string text)
        {
            string s = NormalizeExternalAnswerKeyLine(text);
            if (string.IsNullOrWhiteSpace(s)) return int.MinValue / 2;

            int score = 100;
            int len = s.Length;
            if (len <= 40) score += 60;
            else if (len <= 80) score += 30;
            else if (len > 180) score -= 120;
            else if (len > 100) score -= 50;

            // Bonus for text that starts like a short key: a circled mark, a comparison sign, O/X,
            // a digit, or "해설 참조".
            if (System.Text.RegularExpressions.Regex.IsMatch(s, @"^(?:[①②③④⑤⑥⑦⑧⑨⑩⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽㉠㉡㉢㉣㉤]|[<>＝=OX○×]|\d|해설\s*참조)", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                score += 35;
            if (s.IndexOf("O표", StringComparison.OrdinalIgnoreCase) >= 0 || s.Contains("○표") || s.Contains("◯표"))
                score += 25;
            // Heading words suggest the sheet's title was caught rather than an answer.
            if (s.Contains("답지") || s.Contains("단원평가") || s.Contains("정답표"))
                score -= 150;
            // Penalises text ending in a polite sentence ending, which reads as explanation rather
            // than an answer.
            if (System.Text.RegularExpressions.Regex.IsMatch(s, @"(?:입니다|합니다|있습니다|됩니다)[\.!]?$"))
                score -= 45;
            return score;
        }

        /// <summary>
        /// Finds every "N번" marker in the flattened text, with the label and colon optional, and
        /// takes the text up to the next marker as that question's body.
        /// </summary>
        private static SortedDictionary<int, List<string>> ParseLooseExternalNumberedAnswerBlocks(string rawText, int expected)
        {
            var result = new SortedDictionary<int, List<string>>();
            string flat = NormalizeExternalAnswerKeyLooseFlat(rawText);
            if (string.IsNullOrWhiteSpace(flat)) return result;

            var matches = System.Text.RegularExpressions.Regex.Matches(
                flat,
                @"(?<!\d)(?<no>\d{1,3})\s*번\s*(?:(?<label>풀이\s*과정|대응\s*관계\s*식|대응관계\s*식|정답|답)\s*)?(?:[:：]\s*)?",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var seen = new HashSet<string>();
            var usable = new List<System.Text.RegularExpressions.Match>();
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                int no;
                if (!int.TryParse(m.Groups["no"].Value, out no) || no <= 0) continue;
                string key = no + "@" + m.Index;
                if (!seen.Add(key)) continue;
                usable.Add(m);
            }

            for (int i = 0; i < usable.Count; i++)
            {
                var m = usable[i];
                int no;
                if (!int.TryParse(m.Groups["no"].Value, out no)) continue;
                int start = m.Index + m.Length;
                int end = i + 1 < usable.Count ? usable[i + 1].Index : flat.Length;
                if (end <= start) continue;

                string body = NormalizeExternalAnswerKeyBlock(flat.Substring(start, end - start));
                if (string.IsNullOrWhiteSpace(body)) continue;
                body = TrimExternalAnswerKeyNoise(body);
                if (string.IsNullOrWhiteSpace(body)) continue;
                // Bodies are capped at 700 characters so a marker with no successor cannot absorb
                // the rest of the document.
                if (body.Length > 700) body = body.Substring(0, 700).Trim();

                // Skips bodies that start with a page word, so "12번 쪽"-style page references are
                // not taken as answers. A later marker for the same number overwrites an earlier
                // one.
                if (!System.Text.RegularExpressions.Regex.IsMatch(body, @"^(?:쪽|페이지|page)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    result[no] = new List<string> { body };
            }

            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_number_candidates",
                new
                {
                    expected,
                    flatLen = flat.Length,
                    count = usable.Count,
                    candidates = string.Join(" | ", usable.Take(80).Select(m => m.Groups["no"].Value + "@" + m.Index)),
                    head = ShortExternalAnswerKeyLog(flat, 500)
                });

            return result;
        }

        /// <summary>
        /// Maps control characters 0x02–0x0B to the digits '0'–'9' in order (0x02→'0', 0x0B→'9'),
        /// but for tab and LF, which stay line breaks and tabs. Other control characters except CR
        /// become spaces. Text with no character to map comes back unchanged, other control
        /// characters included.
        /// </summary>
        private static string RecoverExternalAnswerKeyControlGlyphText(string rawText)
        {
            if (string.IsNullOrEmpty(rawText)) return rawText ?? "";
            bool hasPuaAnswerGlyph = rawText.Any(ch => ch >= 0x0002 && ch <= 0x000B && ch != '\t' && ch != '\n');
            if (!hasPuaAnswerGlyph) return rawText;
            var sb = new StringBuilder(rawText.Length);
            foreach (char ch in rawText)
            {
                if (ch >= 0x0002 && ch <= 0x000B && ch != '\t' && ch != '\n')
                    sb.Append((char)('0' + (ch - 0x0002)));
                else if (ch < ' ' && ch != '\r' && ch != '\n' && ch != '\t')
                    sb.Append(' ');
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Like NormalizeExternalAnswerKeyLine but newlines become spaces and every colon becomes
        /// ": ", so the loose marker regex sees one uniform line.
        /// </summary>
        private static string NormalizeExternalAnswerKeyLooseFlat(string rawText)
        {
            string s = rawText ?? "";
            s = s.Replace("\u00A0", " ").Replace("：", ":").Replace("，", ",").Replace("、", ",");
            s = s.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
            s = System.Text.RegularExpressions.Regex.Replace(s, @"\s+", " ").Trim();
            s = System.Text.RegularExpressions.Regex.Replace(s, @"\s*[:：]\s*", ": ");
            return s;
        }

        /// <summary>
        /// Removes one trailing heading word ("정답표", "답안", "해설") that the next section's title can
        /// leave at the end of a body.
        /// </summary>
        private static string TrimExternalAnswerKeyNoise(string text)
        {
            string s = NormalizeExternalAnswerKeyLine(text);
            s = System.Text.RegularExpressions.Regex.Replace(s, @"\s+(?:정답표|답안|해설)\s*$", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            return s;
        }

        /// <summary>
        /// Normalises, then cuts to max characters and adds "..."; a max of 0 or less keeps the
        /// whole text.
        /// </summary>
        private static string ShortExternalAnswerKeyLog(string text, int max)
        {
            string s = NormalizeExternalAnswerKeyLine(text);
            if (max <= 0 || s.Length <= max) return s;
            return s.Substring(0, max) + "...";
        }

        /// <summary>
        /// Handles CRLF, CR and LF alike; lines that are blank after normalising are dropped, so an
        /// empty result means no content.
        /// </summary>
        private static List<string> SplitExternalAnswerKeyLines(string rawText)
        {
            return (rawText ?? "")
                .Replace("\r\n", "\n").Replace("\r", "\n")
                .Split('\n')
                .Select(NormalizeExternalAnswerKeyLine)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
        }

        /// <summary>
        /// Maps the no-break space, fullwidth colon, fullwidth comma and ideographic comma to ASCII
        /// forms and collapses whitespace, so the patterns only need to handle ":" and ",".
        /// </summary>
        private static string NormalizeExternalAnswerKeyLine(string text)
        {
            string s = (text ?? "").Replace("\u00A0", " ").Trim();
            s = s.Replace("：", ":").Replace("，", ",").Replace("、", ",");
            s = System.Text.RegularExpressions.Regex.Replace(s, @"\s+", " ").Trim();
            return s;
        }

        private static string NormalizeExternalAnswerKeyBlock(string text)
        {
            string s = NormalizeExternalAnswerKeyLine(text);
            return s;
        }

        /// <summary>
        /// Tests run in a fixed order: several choice numbers, one choice number, a numbered O/X
        /// group, a single O/X, a worked solution, a comma list, a formula, then short answer.
        /// Moving a test changes how ambiguous answers are classified. Memo is the same fixed text
        /// for every entry.
        /// </summary>
        private static PdfExternalAnswerKeyEntry BuildExternalAnswerKeyEntry(int no, string raw)
        {
            var entry = new PdfExternalAnswerKeyEntry
            {
                No = no,
                RawAnswer = raw,
                Correct = ExtractExternalAnswerCorrectText(raw),
                Memo = "정답표 추가: 번호형 답지"
            };

            var multiNumbers = ExtractExternalChoiceNumberList(raw);
            if (multiNumbers.Count >= 2)
            {
                // Always shows at least five choice labels; e.g. numbers [2, 7] give seven labels
                // and a Correct of the two circled marks joined by commas.
                int max = Math.Max(5, multiNumbers.Max());
                entry.DisplayType = "복수객관식";
                entry.Choices = string.Join(" ", BuildDefaultChoiceLabels(max).Take(max));
                entry.Correct = string.Join(",", multiNumbers.Select(ToCircledChoice));
                entry.Grading = "자동";
                return entry;
            }

            int singleNumber = ExtractChoiceNumberFromAnswerKeyValue(raw);
            // Besides the 1–10 range, the raw text must start with a circled digit or a "(3) ("
            // shape, or be nothing but a one- or two-digit number with optional parentheses.
            if (singleNumber >= 1 && singleNumber <= 10 && System.Text.RegularExpressions.Regex.IsMatch(raw, @"^[①②③④⑤⑥⑦⑧⑨⑩]|^[\(（]?[1-5][\)）]?\s*[\(（]|^[\(（]?[1-9][0-9]?[\)）]?\s*$"))
            {
                entry.DisplayType = "객관식";
                entry.Choices = string.Join(" ", BuildDefaultChoiceLabels(Math.Max(5, singleNumber)).Take(Math.Max(5, singleNumber)));
                entry.Correct = ToCircledChoice(singleNumber);
                entry.Grading = "자동";
                return entry;
            }

            // Checked before the single O/X case, so "(1) O (2) X" becomes one partly graded item
            // rather than a plain O/X.
            if (LooksLikeExternalOxGroup(raw))
            {
                int partCount;
                var trueIndexes = ExtractExternalOxPositiveLabels(raw, out partCount);
                entry.DisplayType = "O선택";
                // At least two part labels are made even when the highest part index found is
                // lower.
                entry.Parts = BuildCircledPartLabels(Math.Max(2, partCount));
                entry.Correct = string.Join(", ", trueIndexes);
                entry.Grading = "부분자동";
                return entry;
            }

            // Uses the extracted answer text, not the raw text, so a labelled "답: ○" still counts.
            // "○" and "×" become "O" and "X", and a lowercase "o" becomes "O".
            string ox = NormalizeExternalAnswerKeyLine(entry.Correct).Trim();
            if (System.Text.RegularExpressions.Regex.IsMatch(ox, @"^(?:O|X|○|×)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                entry.DisplayType = "OX";
                entry.Choices = "O X";
                entry.Correct = ox == "○" ? "O" : ox == "×" ? "X" : ox.ToUpperInvariant();
                entry.Grading = "자동";
                return entry;
            }

            if (LooksLikeExternalSolution(raw))
            {
                entry.DisplayType = "풀이형";
                // Parts become "식, 답" when the text mentions "대응" anywhere, otherwise "풀이, 답".
                entry.Parts = raw.Contains("대응") ? "식, 답" : "풀이, 답";
                entry.Correct = BuildExternalSolutionCorrect(raw);
                entry.Grading = "부분자동";
                return entry;
            }

            if (LooksLikeExternalMultipleValues(raw))
            {
                // Correct already holds the extracted answer text here, so only the final answer
                // is split into parts, not any solution text before it.
                var values = ExtractExternalValueList(entry.Correct);
                entry.DisplayType = "표채우기";
                entry.Parts = BuildNumberedParts(values.Count);
                entry.Correct = BuildPartCorrectText(values, true);
                entry.Grading = "부분자동";
                return entry;
            }

            // Any of = × ÷ + - marks a formula answer; Correct keeps the extracted text unchanged.
            if (System.Text.RegularExpressions.Regex.IsMatch(raw, @"[=×÷+\-]"))
            {
                entry.DisplayType = "수식형";
                entry.Grading = "자동";
                return entry;
            }

            entry.DisplayType = "단답형";
            entry.Grading = "자동";
            return entry;
        }

        /// <summary>
        /// Takes the last "답:"/"정답:" segment, ending at the next label or the end of the text. E.g.
        /// "풀이 과정: 3×4=12 답: 12" gives "12". The segment may not contain a colon. Without such a
        /// segment, only a leading label is removed.
        /// </summary>
        private static string ExtractExternalAnswerCorrectText(string raw)
        {
            string s = NormalizeExternalAnswerKeyLine(raw);
            var matches = System.Text.RegularExpressions.Regex.Matches(
                s,
                @"(?:^|\s)(?:답|정답)\s*[:：]\s*(?<ans>[^:]+?)(?=(?:\s+(?:풀이\s*과정|대응\s*관계\s*식|대응관계\s*식|답|정답)\s*[:：])|$)",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (matches.Count > 0)
                return NormalizeExternalAnswerKeyLine(matches[matches.Count - 1].Groups["ans"].Value);

            s = System.Text.RegularExpressions.Regex.Replace(
                s,
                @"^(?:풀이\s*과정|대응\s*관계\s*식|대응관계\s*식|답|정답)\s*[:：]\s*",
                "",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            return s;
        }

        private static bool LooksLikeExternalSolution(string raw)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(
                raw ?? "",
                @"풀이\s*과정|대응\s*관계\s*식|대응관계\s*식",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// E.g. "대응 관계식: y=2×x 답: 10" gives "식=y=2×x, 답=10". An expression with no answer gives
        /// "식=…", an answer alone gives "답=…", and neither gives an empty string.
        /// </summary>
        private static string BuildExternalSolutionCorrect(string raw)
        {
            string s = NormalizeExternalAnswerKeyLine(raw);
            string answer = ExtractExternalAnswerCorrectText(s);
            if (System.Text.RegularExpressions.Regex.IsMatch(s, @"대응\s*관계\s*식|대응관계\s*식", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                var mr = System.Text.RegularExpressions.Regex.Match(
                    s,
                    @"(?:대응\s*관계\s*식|대응관계\s*식)\s*[:：]\s*(?<expr>.*?)(?=\s+(?:답|정답)\s*[:：]|$)",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string expr = mr.Success ? NormalizeExternalAnswerKeyLine(mr.Groups["expr"].Value) : "";
                if (!string.IsNullOrWhiteSpace(expr) && !string.IsNullOrWhiteSpace(answer))
                    return "식=" + expr + ", 답=" + answer;
                if (!string.IsNullOrWhiteSpace(expr))
                    return "식=" + expr;
            }
            if (!string.IsNullOrWhiteSpace(answer))
                return "답=" + answer;
            return "";
        }

        /// <summary>
        /// True for "(n) O/X" pairs, or for an O followed by ", (n) X", with O/X in either ASCII or
        /// symbol form.
        /// </summary>
        private static bool LooksLikeExternalOxGroup(string raw)
        {
            string s = raw ?? "";
            return System.Text.RegularExpressions.Regex.IsMatch(s, @"\(\s*\d+\s*\)\s*[○O×X]", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                || System.Text.RegularExpressions.Regex.IsMatch(s, @"[○O]\s*,\s*\(\s*\d+\s*\)\s*[×X]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// partCount is the highest index seen, not the number of matches: "(1) O (4) X" gives
        /// partCount 4 and a single circled label for part 1. Only O or ○ parts are returned, each
        /// once.
        /// </summary>
        private static List<string> ExtractExternalOxPositiveLabels(string raw, out int partCount)
        {
            var trueIndexes = new List<string>();
            partCount = 0;
            var matches = System.Text.RegularExpressions.Regex.Matches(
                raw ?? "",
                @"\(\s*(?<idx>\d{1,2})\s*\)\s*(?<val>[○O×X])",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                int idx;
                if (!int.TryParse(m.Groups["idx"].Value, out idx) || idx <= 0) continue;
                partCount = Math.Max(partCount, idx);
                string val = m.Groups["val"].Value;
                if (val == "○" || string.Equals(val, "O", StringComparison.OrdinalIgnoreCase))
                    trueIndexes.Add(ToCircledChoice(idx));
            }
            return trueIndexes.Distinct().ToList();
        }

        /// <summary>
        /// Needs at least two comma-separated values in the extracted answer, and rejects answers
        /// containing circled digits or "(n)" markers.
        /// </summary>
        private static bool LooksLikeExternalMultipleValues(string raw)
        {
            string ans = ExtractExternalAnswerCorrectText(raw);
            var values = ExtractExternalValueList(ans);
            if (values.Count < 2) return false;
            if (System.Text.RegularExpressions.Regex.IsMatch(ans, @"[①②③④⑤⑥⑦⑧⑨⑩]")) return false;
            if (System.Text.RegularExpressions.Regex.IsMatch(ans, @"\(\s*\d+\s*\)")) return false;
            return true;
        }

        /// <summary>
        /// Splits on commas only, drops blank pieces and keeps at most 12 values.
        /// </summary>
        private static List<string> ExtractExternalValueList(string text)
        {
            string s = NormalizeExternalAnswerKeyLine(text);
            if (string.IsNullOrWhiteSpace(s)) return new List<string>();
            return s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => NormalizeExternalAnswerKeyLine(x))
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Take(12)
                .ToList();
        }
    }
}
