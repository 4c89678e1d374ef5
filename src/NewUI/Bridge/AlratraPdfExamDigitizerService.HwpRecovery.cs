/*
 * Recovers question types and choice counts for answer sheets whose text came from converted
 * word-processor files, when the earlier pass left most questions unclassified. The text is
 * cleaned into lines and joined into one flat string. Two sources of clues are then read from it:
 * entries in the final answer table, found by row regex, token scan and block regex, and
 * instruction wording in the question text before that table. Answer-table entries are applied
 * first and instruction cues second, each only where the existing profile is missing or
 * short_answer. Every stage is logged, and a separate helper formats the completion message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Edits the profiles dictionary in place, keyed by question number from 1 to expected;
        /// nothing is returned, and digitizeResult is read only for logging.
        /// </summary>
        private static void ApplyHwpTokenAndAnswerTableRecovery(
            string rawText,
            int expected,
            Dictionary<int, PdfAnswerSheetQuestionProfile> profiles,
            AlratraPdfDigitizeResult digitizeResult)
        {
            // If any step throws, the error is logged and the profiles keep whatever was already
            // assigned before the failure.
            try
            {
                if (expected <= 0 || profiles == null) return;

                // Counts profiles that have a real type other than short_answer, since those count
                // as already recognised.
                int analyzed = profiles.Values.Count(x => x != null && !string.IsNullOrWhiteSpace(x.QuestionType) && x.QuestionType != "short_answer");
                int totalProfiles = profiles.Count;

                // 정상적으로 다수 유형이 복원된 답안지라면 건드리지 않습니다.
                // HWP 답안지는 마지막의 정답표가 OCR에서 PDF.js 텍스트보다 잘 읽히는 경우가 많아,
                // 정답표를 검증해서 보정하고, 정답표 단서가 약하면 지시어 단서로 보조 보정합니다.
                bool weakRecognition = expected >= 10 && (totalProfiles == 0 || analyzed < Math.Max(2, expected / 4));
                // Recognition is weak only when expected is at least 10 and few types were found;
                // for expected = 20 the threshold is Math.Max(2, 5) = 5, so 4 analysed profiles
                // trigger recovery and 5 skip it. Sheets with fewer than 10 questions always skip.
                if (!weakRecognition)
                {
                    LogPdfAnswerSheetAnalysis("hwp_token_recovery_skip", rawText, new
                    {
                        expected,
                        totalProfiles,
                        analyzed,
                        reason = "profiles_already_sufficient"
                    });
                    return;
                }

                // Cleaned lines are joined with single spaces, so the extractors below see one
                // flat string and can match answer rows that the text split across lines.
                var cleanLines = BuildHwpCleanLines(rawText);
                string flat = string.Join(" ", cleanLines);
                var answerEntries = ExtractHwpEvaluationAnswerEntries(flat, expected);
                var instructionCues = ExtractHwpInstructionCues(flat, expected);

                LogPdfAnswerSheetAnalysis("hwp_token_recovery_input", rawText, new
                {
                    expected,
                    cleanLineCount = cleanLines.Count,
                    flatLength = flat.Length,
                    ocrUsed = digitizeResult != null && digitizeResult.OcrUsed,
                    ocrLineCount = digitizeResult == null ? 0 : digitizeResult.OcrLineCount,
                    renderedPageCount = digitizeResult?.RenderedPages == null ? 0 : digitizeResult.RenderedPages.Count,
                    answerEntryCount = answerEntries.Count,
                    instructionCueCount = instructionCues.Count,
                    flatPreview = ShortLogText(flat, 500)
                });

                // Both lists are capped at 80 items so the log line stays bounded.
                LogPdfAnswerSheetAnalysis("hwp_token_recovery_cues", rawText, new
                {
                    expected,
                    cues = string.Join(" | ", instructionCues.Take(80).Select((x, i) =>
                        $"#{i + 1}@{x.Index}:{x.QuestionType}:{x.ChoiceCount}:{ShortLogText(x.Memo, 30)}:{ShortLogText(x.Text, 60)}")),
                    answerEntries = string.Join(" | ", answerEntries.OrderBy(x => x.Key).Take(80).Select(x =>
                        $"Q{x.Key}:{x.Value.QuestionType}:{x.Value.ChoiceCount}:{ShortLogText(x.Value.Answer, 40)}"))
                });

                // Collects one summary string per overwritten question and is used only for the
                // final log.
                var usedNumbers = new List<string>();

                // 1) 정답표 보정: 예전 정답 보정 코드는 Q1:multiple_choice/5 처럼
                // value가 (int, string) 튜플인 dictionary를 썼기 때문에 근처 "3"을 찾아
                // 평가내용 본문의 3번 문항 내용을 보고 3번 정답의 유형을 바꿀 수 있었습니다.
                // 여기서는 실제 정답은 entry.Answer, 근거는 entry.Memo로만 사용합니다.
                bool answerTableReliable = IsHwpAnswerEntrySetReliable(answerEntries, expected);
                // Answer-table entries are applied only when IsHwpAnswerEntrySetReliable accepts
                // the set, so a few stray number matches cannot retype questions.
                if (answerTableReliable)
                {
                    foreach (var kv in answerEntries.OrderBy(x => x.Key))
                    {
                        int no = kv.Key;
                        // Entries outside 1..expected are ignored even though the extractor
                        // already filters them.
                        if (no <= 0 || no > expected) continue;
                        HwpAnswerEntry entry = kv.Value;
                        if (string.IsNullOrWhiteSpace(entry.QuestionType)) continue;
                        if (!CanHwpRecoveryOverwrite(profiles, no, entry.QuestionType)) continue;

                        // Answer-table profiles get empty BlockLines, because the table row holds
                        // only the answer and not the question text.
                        profiles[no] = BuildHwpRecoveryProfile(no, entry.QuestionType, entry.ChoiceCount, new List<string>(), "hwp_answer_table_recovery", entry.Memo);
                        usedNumbers.Add($"Q{no}:{entry.QuestionType}:{entry.ChoiceCount}:answer={ShortLogText(entry.Answer, 20)}");
                    }
                }
                else
                {
                    // Keeps the rejected keys in the log so a maintainer can see why the table was
                    // not trusted.
                    LogPdfAnswerSheetAnalysis("hwp_answer_table_recovery_skip", rawText, new
                    {
                        expected,
                        answerEntryCount = answerEntries.Count,
                        keys = string.Join(",", answerEntries.Keys.OrderBy(x => x).Take(80)),
                        reason = "weak_or_noncontiguous_answer_entries"
                    });
                }

                // 2) 지시어 보정: 정답표가 없거나 약하면 앞쪽 평가내용에서 나온 유형 정보를 사용합니다.
                // 여러 문항에서 중복 검출된 hwp_row_choice_repair/hwp_spacing_repair만으로는 10번 이후를 채우지 못하는 경우가 많아 보강합니다.
                if (instructionCues.Count >= Math.Max(5, expected / 2))
                {
                    // Cues are matched to questions by position, so the first cue is taken as
                    // question 1; this assumes one cue per question in reading order. For expected
                    // = 20, at least 10 cues are required before this runs.
                    int cueCount = Math.Min(expected, instructionCues.Count);
                    for (int no = 1; no <= cueCount; no++)
                    {
                        var cue = instructionCues[no - 1];
                        if (string.IsNullOrWhiteSpace(cue.QuestionType)) continue;
                        // A question the answer table set to short_answer can still be retyped
                        // here, because CanHwpRecoveryOverwrite allows overwriting short_answer
                        // profiles.
                        if (!CanHwpRecoveryOverwrite(profiles, no, cue.QuestionType)) continue;
                        // Unlike answer-table profiles, cue-based profiles keep the text window
                        // around the instruction as their only block line.
                        profiles[no] = BuildHwpRecoveryProfile(no, cue.QuestionType, cue.ChoiceCount, new List<string> { cue.Text }, "hwp_instruction_token_recovery", cue.Memo);
                        usedNumbers.Add($"Q{no}:{cue.QuestionType}:{cue.ChoiceCount}:cue={ShortLogText(cue.Memo, 24)}");
                    }
                }

                // analyzedAfter is the total profile count, including short_answer profiles;
                // notShortAfter counts only those with another type.
                LogPdfAnswerSheetAnalysis("hwp_token_recovery_apply", rawText, new
                {
                    expected,
                    appliedCount = usedNumbers.Count,
                    applied = string.Join(" | ", usedNumbers.Take(120)),
                    analyzedAfter = profiles.Count,
                    notShortAfter = profiles.Values.Count(x => x != null && x.QuestionType != "short_answer")
                });
            }
            catch (Exception ex)
            {
                LogPdfAnswerSheetAnalysis("hwp_token_recovery_error", rawText, new { expected, error = ex.GetType().Name, message = ex.Message });
            }
        }

        /// <summary>
        /// Decides whether the extracted answer-table keys look like a real table rather than
        /// scattered digits. Only distinct keys within 1..expected count.
        /// </summary>
        private static bool IsHwpAnswerEntrySetReliable(Dictionary<int, HwpAnswerEntry> entries, int expected)
        {
            if (entries == null || entries.Count == 0 || expected <= 0) return false;
            var keys = entries.Keys.Where(x => x > 0 && x <= expected).Distinct().OrderBy(x => x).ToList();
            if (keys.Count == 0) return false;
            // The minimum key count is Math.Max(3, expected / 4) for 10 or more questions, and 2
            // otherwise; for expected = 20 that is 5.
            int minimum = expected >= 10 ? Math.Max(3, expected / 4) : 2;
            if (keys.Count < minimum) return false;

            int contiguous = 0;
            // Measures the unbroken run starting at 1; keys {1, 2, 3, 7} give contiguous = 3.
            for (int n = 1; n <= expected; n++)
            {
                if (!keys.Contains(n)) break;
                contiguous = n;
            }
            // A run of 1, 2, 3 is accepted on its own, or a shorter run covering every question
            // when expected is under 3.
            if (contiguous >= Math.Min(3, expected)) return true;
            // Without such a run, covering half the questions is enough; for expected = 20 that
            // means 10 keys.
            if (keys.Count >= Math.Max(5, expected / 2)) return true;

            int nearCount = 0;
            // Otherwise the set needs at least two adjacent pairs; keys {4, 5, 6, 9, 15} with
            // expected = 20 have the pairs 4-5 and 5-6 and 5 keys, so they pass.
            for (int i = 1; i < keys.Count; i++)
                if (keys[i] == keys[i - 1] + 1) nearCount++;
            return nearCount >= 2 && keys.Count >= minimum;
        }

        /// <summary>
        /// Recovery may write only where the profile is missing or null, or where its type is blank
        /// or short_answer; every other existing type is kept, whatever its source or the candidate
        /// type.
        /// </summary>
        private static bool CanHwpRecoveryOverwrite(Dictionary<int, PdfAnswerSheetQuestionProfile> profiles, int no, string candidateType)
        {
            if (profiles == null) return true;
            if (!profiles.TryGetValue(no, out PdfAnswerSheetQuestionProfile current) || current == null) return true;
            string currentType = current.QuestionType ?? string.Empty;
            string source = current.DetectionSource ?? string.Empty;
            if (string.IsNullOrWhiteSpace(currentType) || currentType == "short_answer") return true;

            // 시각 파서나 이미 완성도가 높은 답안지의 결과를 덮지 않도록 보수적으로 처리합니다.
            if (source.StartsWith("visual", StringComparison.OrdinalIgnoreCase)) return false;
            if (source.Contains("engine_v1")) return false;
            if (currentType == candidateType) return false;

            return false;
        }

        /// <summary>
        /// Builds a fresh profile and replaces any earlier one entirely. Choice labels are made
        /// only for multiple_choice and multiple_select: a choiceCount of 0 or 1 gives 5 labels,
        /// and 8 is capped to 6.
        /// </summary>
        private static PdfAnswerSheetQuestionProfile BuildHwpRecoveryProfile(int no, string type, int choiceCount, List<string> lines, string source, string memo)
        {
            var labels = new List<string>();
            if (type == "multiple_choice" || type == "multiple_select")
            {
                labels = BuildDefaultChoiceLabels(choiceCount >= 2 ? Math.Min(6, choiceCount) : 5);
            }
            return new PdfAnswerSheetQuestionProfile
            {
                No = no,
                QuestionType = string.IsNullOrWhiteSpace(type) ? "short_answer" : type,
                ChoiceLabels = labels,
                BlockLines = lines ?? new List<string>(),
                DetectionSource = source,
                RecommendationMemo = memo ?? string.Empty
            };
        }

        /// <summary>
        /// Splits on both CR and LF, so CRLF text first yields empty lines, which are dropped.
        /// </summary>
        private static List<string> BuildHwpCleanLines(string rawText)
        {
            var result = new List<string>();
            if (string.IsNullOrWhiteSpace(rawText)) return result;
            foreach (string raw in rawText.Replace("\r", "\n").Split('\n'))
            {
                string line = raw ?? string.Empty;
                // Control characters and private-use code points are replaced with spaces rather
                // than removed, so the words on either side stay separate.
                line = Regex.Replace(line, @"[\u0000-\u001F\u007F]", " ");
                line = Regex.Replace(line, @"[\uE000-\uF8FF]", " ");
                // Box, circle and cross marks are padded with spaces so that later token splits
                // see them as separate tokens; ◯ is normalised to ○.
                line = line.Replace("□", " □ ").Replace("○", " ○ ").Replace("◯", " ○ ").Replace("×", " × ");
                line = Regex.Replace(line, @"\s+", " ").Trim();
                // Lines holding only one punctuation character are dropped as noise.
                if (!string.IsNullOrWhiteSpace(line) && !(line.Length == 1 && Regex.IsMatch(line, @"^[,.;:：\-_=+*/\\|]$")))
                    result.Add(line);
            }
            return result;
        }

        /// <summary>
        /// Returns at most one entry per question number. Three passes run in order, and the first
        /// pass that finds a number wins; later passes only fill gaps.
        /// </summary>
        private static Dictionary<int, HwpAnswerEntry> ExtractHwpEvaluationAnswerEntries(string flatText, int expected)
        {
            var result = new Dictionary<int, HwpAnswerEntry>();
            if (string.IsNullOrWhiteSpace(flatText) || expected <= 0) return result;
            string text = Regex.Replace(flatText, @"\s+", " ").Trim();

            // 문제 본문의 번호 단서/숫자를 정답처럼 읽지 않도록
            // 평가내용 정답 표(HWP 컨버팅 텍스트의 문항번호·정답 행)를
            // 별도로 잘라내고, 각 행에서 "문항번호 → 본문 → 정답"의 형태만 정답으로 사용합니다.
            // 예: "1 180° 회전이동한 도형을 그리는 내용을 알고 있나요? ◆ -60, 30 5"
            //     "9 주어진 모양은 몇 가지인가요? (○)() ()(○) () 4 5"
            int tableStart = FindHwpAnswerTableStart(text);
            // When no table marker is found, the whole text is scanned.
            if (tableStart >= 0) text = text.Substring(tableStart);

            // 1) 정답 행: 배점/○/상/중/하 앞의 정답 패턴.
            string rowPattern = @"(?<no>\b\d{1,2}\b)\s+(?<body>.{0,120}?)(?<ans>풀이\s*참조|[①②③④⑤⑥⑦⑧⑨⑩]|(?:\(\s*\)\s*){1,4}\(\s*○\s*\)|(?:\(\s*○\s*\)\s*){1,4}|[㉠-㉭](?:\s*[,，]\s*[㉠-㉭])+|[가-힣A-Za-z0-9/]+\s*,\s*[가-힣A-Za-z0-9/]+)\s+(?:\d+(?:\.\d+)?|○|상|중|하)";
            // Each row match is a number of one or two digits, up to 120 characters of body, an
            // answer form and then a score or a ○/상/중/하 mark. In the comment's first example, "60,
            // 30" is captured as the comma answer before the trailing 5.
            foreach (Match m in Regex.Matches(text, rowPattern, RegexOptions.IgnoreCase))
            {
                if (!int.TryParse(m.Groups["no"].Value, out int no)) continue;
                if (no <= 0 || no > expected) continue;
                if (result.ContainsKey(no)) continue;
                string ans = (m.Groups["ans"].Value ?? string.Empty).Trim();
                string body = (m.Groups["body"].Value ?? string.Empty).Trim();
                var entry = BuildHwpAnswerEntry(no, ans, body);
                // BuildHwpAnswerEntry always sets a type, so every matched row is stored,
                // short_answer included.
                if (!string.IsNullOrWhiteSpace(entry.QuestionType)) result[no] = entry;
            }

            // 2) OCR/토큰 확장형 정답표: 마지막 숫자(4,1,4 등)가 배점 숫자와 합쳐져 누락되는 경우가 있어
            // 토큰 스캔으로 보완합니다.
            foreach (var kv in ExtractHwpEvaluationAnswerEntriesByTokenScan(text, expected))
            {
                // Token-scan results fill only the numbers the row regex missed.
                if (!result.ContainsKey(kv.Key)) result[kv.Key] = kv.Value;
            }

            // 3) "10. ①", "1) 3" 같은 정답 블록 형태 보강.
            string blockPattern = @"(?<no>\b\d{1,2}\b)\s*[\.:：\)]\s*(?<ans>풀이\s*참조|[①②③④⑤⑥⑦⑧⑨⑩]|[1-5]|[㉠-㉭](?:\s*[,，]\s*[㉠-㉭])*)";
            // Matches compact forms such as "10. ①" or "1) 3", where a bare digit 1-5 later counts
            // as a multiple-choice answer.
            foreach (Match m in Regex.Matches(text, blockPattern, RegexOptions.IgnoreCase))
            {
                if (!int.TryParse(m.Groups["no"].Value, out int no)) continue;
                if (no <= 0 || no > expected || result.ContainsKey(no)) continue;
                string ans = (m.Groups["ans"].Value ?? string.Empty).Trim();
                var entry = BuildHwpAnswerEntry(no, ans, string.Empty);
                if (!string.IsNullOrWhiteSpace(entry.QuestionType)) result[no] = entry;
            }
            return result;
        }

        /// <summary>
        /// Walks the whitespace tokens of the answer table and treats any token that reduces to a
        /// one- or two-digit number within range as a question number. The answer is then looked
        /// for in the tokens that follow it.
        /// </summary>
        private static Dictionary<int, HwpAnswerEntry> ExtractHwpEvaluationAnswerEntriesByTokenScan(string text, int expected)
        {
            var result = new Dictionary<int, HwpAnswerEntry>();
            if (string.IsNullOrWhiteSpace(text) || expected <= 0) return result;

            int tableStart = FindHwpAnswerTableStart(text);
            if (tableStart >= 0) text = text.Substring(tableStart);

            var tokens = Regex.Split(text, @"\s+").Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            if (tokens.Count == 0) return result;

            for (int i = 0; i < tokens.Count; i++)
            {
                // Non-digits are stripped first, so tokens such as "3." or "(12)" become 3 and 12,
                // while longer numbers are skipped.
                string token = Regex.Replace(tokens[i] ?? string.Empty, @"[^0-9]", string.Empty);
                if (string.IsNullOrWhiteSpace(token) || token.Length > 2) continue;
                if (!int.TryParse(token, out int no) || no <= 0 || no > expected || result.ContainsKey(no)) continue;

                // 같은 행의 다음 토큰에서 정답 후보를 찾습니다. 단, 같은 행에 배점/교과서/행동평가 숫자가 있어야 합니다.
                var rowTokens = tokens.Skip(i + 1).Take(MaxOcrRenderPages).ToList();
                if (rowTokens.Count == 0) continue;
                string row = string.Join(" ", rowTokens);
                // Requires a score-like digit or a table header word in the window before any
                // answer is accepted.
                bool hasRowMarker = Regex.IsMatch(row, @"\b(?:5(?:\.0)?|10(?:\.0)?|[1-9](?:\.0)?)\b\s*(?:점|○|상|중|하)?") ||
                                    Regex.IsMatch(row, @"배점|채점|교과서|쪽수|난이도|행동평가");
                if (!hasRowMarker) continue;

                string answer = string.Empty;
                // Answer forms are tried in a fixed order: solution reference, parenthesised ○
                // group, ㉠-style symbol list, circled digit, and last a comma-separated number
                // list. The first that matches anywhere in the window is used.
                var answerMatch = Regex.Match(row, @"풀이\s*참조", RegexOptions.IgnoreCase);
                if (answerMatch.Success) answer = answerMatch.Value;
                if (string.IsNullOrWhiteSpace(answer))
                {
                    answerMatch = Regex.Match(row, @"(?:\(\s*\)\s*){0,4}\(\s*(?:○|O|◯)\s*\)(?:\s*\(\s*\)\s*){0,4}", RegexOptions.IgnoreCase);
                    if (answerMatch.Success) answer = answerMatch.Value;
                }
                if (string.IsNullOrWhiteSpace(answer))
                {
                    answerMatch = Regex.Match(row, @"[㉠-㉭](?:\s*[,，]\s*[㉠-㉭])+");
                    if (answerMatch.Success) answer = answerMatch.Value;
                }
                if (string.IsNullOrWhiteSpace(answer))
                {
                    answerMatch = Regex.Match(row, @"[①②③④⑤⑥⑦⑧⑨⑩]");
                    if (answerMatch.Success) answer = answerMatch.Value;
                }
                if (string.IsNullOrWhiteSpace(answer))
                {
                    // 숫자-쉼표 연속 정답을 마지막으로 탐지합니다.
                    answerMatch = Regex.Match(row, @"(?:\d+\s*[,，]\s*){1,}\d+");
                    if (answerMatch.Success) answer = answerMatch.Value;
                }
                if (string.IsNullOrWhiteSpace(answer)) continue;

                // The stored body is the row window passed through ShortLogText with a limit of
                // 120.
                string body = ShortLogText(row, 120);
                var entry = BuildHwpAnswerEntry(no, answer, body);
                if (!string.IsNullOrWhiteSpace(entry.QuestionType)) result[no] = entry;
            }
            return result;
        }

        /// <summary>
        /// Returns the earliest position of any table marker, or -1. Because "평가내용" is itself a
        /// marker, the shorter marker sets the start even where the longer phrase is present.
        /// </summary>
        private static int FindHwpAnswerTableStart(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return -1;
            string[] markers = { "문항번호", "문 항 번 호", "평가내용 정답", "평가내용", "빠른 정답", "정답표", "답안표" };
            int best = -1;
            foreach (string marker in markers)
            {
                int index = text.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
                if (index >= 0 && (best < 0 || index < best)) best = index;
            }
            return best;
        }

        /// <summary>
        /// The order of checks decides the type. Solution wording in the answer or body comes
        /// first; then a circled digit or a bare 1-5 gives multiple_choice; then ○ or O with
        /// parentheses gives ox_group; then a ㉠ list gives symbol_write; anything else falls to
        /// short_answer.
        /// </summary>
        private static HwpAnswerEntry BuildHwpAnswerEntry(int no, string answer, string body)
        {
            string a = (answer ?? string.Empty).Trim();
            string b = body ?? string.Empty;
            var entry = new HwpAnswerEntry { No = no, Answer = a };
            if (Regex.IsMatch(a, @"풀이\s*참조", RegexOptions.IgnoreCase) || Regex.IsMatch(b, @"풀이\s*과정|답만\s*맞으면", RegexOptions.IgnoreCase))
            {
                entry.QuestionType = "solution";
                entry.Memo = "정답표 단서: 풀이 참조/풀이 과정";
            }
            else if (Regex.IsMatch(a, @"[①②③④⑤⑥⑦⑧⑨⑩]") || Regex.IsMatch(a, @"^[1-5]$"))
            {
                entry.QuestionType = "multiple_choice";
                // Circled ⑥-⑩ means six choices; every other multiple-choice answer assumes five.
                entry.ChoiceCount = Regex.IsMatch(a, @"[⑥⑦⑧⑨⑩]|^[6-9]$") ? 6 : 5;
                entry.Memo = "정답표 단서: 선택지 정답";
            }
            else if (Regex.IsMatch(a, @"○|O", RegexOptions.IgnoreCase) && Regex.IsMatch(a, @"[\(（].*?[\)）]"))
            {
                entry.QuestionType = "ox_group";
                entry.Memo = "정답표 단서: ○표 선택";
            }
            else if (Regex.IsMatch(a, @"[㉠-㉭](?:\s*[,，]\s*[㉠-㉭])+"))
            {
                entry.QuestionType = "symbol_write";
                entry.Memo = "정답표 단서: 기호 나열";
            }
            else
            {
                entry.QuestionType = "short_answer";
                entry.Memo = "정답표 단서: 서답형/단답형";
            }
            return entry;
        }

        /// <summary>
        /// Collects typed cues from instruction phrases and sorts them by position. Cues that sit
        /// close together are merged, keeping the strongest type.
        /// </summary>
        private static List<HwpRecoveryCue> ExtractHwpInstructionCues(string flatText, int expected)
        {
            var result = new List<HwpRecoveryCue>();
            if (string.IsNullOrWhiteSpace(flatText)) return result;
            string text = Regex.Replace(flatText, @"\s+", " ").Trim();
            // 정답표 이전의 본문만 사용해, 정답표의 설명문이
            // 실제 문항 본문의 지시어 단서를 덮지 않도록 합니다.
            int tableStart = FindHwpAnswerTableStart(text);
            // The cut is made only when the marker is after position 0; a marker at the very start
            // leaves the whole text in place instead of an empty body.
            if (tableStart > 0) text = text.Substring(0, tableStart);

            // Each call adds every match of its pattern with the same type, so one phrase may
            // yield several cues of different types; the compaction below resolves overlaps.
            AddHwpCueMatches(result, text, @"(?:O|○|◯)?\s*표\s*하(?:세요|시오)|찾아\s*(?:O|○|◯)?\s*표", "ox_group", 0, "지시어: ○표 선택");
            AddHwpCueMatches(result, text, @"풀이\s*과정.{0,80}?답.{0,40}?구하(?:세요|시오)|풀이\s*과정", "solution", 0, "지시어: 풀이 과정+답");
            AddHwpCueMatches(result, text, @"기호.{0,40}?쓰(?:세요|시오)", "symbol_write", 0, "지시어: 기호쓰기");
            AddHwpCueMatches(result, text, @"약분하려고.{0,180}?안에.{0,80}?알맞은.{0,80}?써넣|약분하려고.{0,240}?써넣으(?:세요|시오)", "table_fill", 0, "지시어: 여러 빈칸 채우기");
            // Only the multiple-choice cues carry a choice count; the other types use 0, and
            // BuildHwpRecoveryProfile treats that as 5 labels for choice types.
            AddHwpCueMatches(result, text, @"[①②③④⑤].{0,120}?[②③④⑤]|어느\s*것인가요|어느\s*것인가요\?|바르게\s*비교한\s*것|모두\s*몇\s*개인가요|몇\s*개인가요", "multiple_choice", 5, "지시어/선택지: 객관식 후보");
            AddHwpObjectiveChoiceCueMatches(result, text);
            AddHwpCueMatches(result, text, @"□.{0,40}?안에.{0,40}?알맞은|안에\s*알맞은.{0,40}?써넣|써넣으(?:세요|시오)", "short_answer", 0, "지시어: 빈칸/써넣기");
            AddHwpCueMatches(result, text, @"통분해\s*보(?:세요|시오)|나타내어\s*보(?:세요|시오)|만들어\s*보(?:세요|시오)|구해\s*보(?:세요|시오)|얼마일까요|얼마인가요", "short_answer", 0, "지시어: 서답형 후보");

            // 인덱스 순으로 정리하되, 같은 위치 근처의 겹치는 단서는 우선순위가 높은 것만 남깁니다.
            result = result.Where(x => x.Index >= 0).OrderBy(x => x.Index).ThenByDescending(x => HwpCuePriority(x.QuestionType)).ToList();
            var compact = new List<HwpRecoveryCue>();
            foreach (var cue in result)
            {
                // Distance is measured from the last kept cue. When a stronger cue replaces it,
                // the anchor moves: a multiple_choice cue at 100 and a solution cue at 110 leave
                // only the solution cue, and the next cue is measured from 110.
                if (compact.Count > 0 && Math.Abs(cue.Index - compact[compact.Count - 1].Index) < 25)
                {
                    var last = compact[compact.Count - 1];
                    // On equal priority the earlier cue stays.
                    if (HwpCuePriority(cue.QuestionType) > HwpCuePriority(last.QuestionType)) compact[compact.Count - 1] = cue;
                    continue;
                }
                compact.Add(cue);
            }
            // Keeps at most expected + 5 cues, which leaves slack for extra matches before the
            // positional mapping; with expected <= 0 there is no cap.
            if (expected > 0 && compact.Count > expected + 5) compact = compact.Take(expected + 5).ToList();
            return compact;
        }

        /// <summary>
        /// Unlisted types, short_answer included, get the lowest priority of 1.
        /// </summary>
        private static int HwpCuePriority(string type)
        {
            switch ((type ?? string.Empty).Trim())
            {
                case "solution": return 5;
                case "symbol_write": return 5;
                case "ox_group": return 4;
                case "table_fill": return 4;
                case "multiple_choice": return 3;
                default: return 1;
            }
        }


        /// <summary>
        /// Adds multiple-choice cues for numeric-answer questions only when broken choice markers
        /// appear near the phrase.
        /// </summary>
        private static void AddHwpObjectiveChoiceCueMatches(List<HwpRecoveryCue> result, string text)
        {
            if (result == null || string.IsNullOrWhiteSpace(text)) return;
            string question = @"(?:수는\s*)?얼마(?:일까요|인가요)|어떤\s*분수는\s*얼마|들어갈\s*수\s*있는\s*자연수는";
            foreach (Match m in Regex.Matches(text, question, RegexOptions.IgnoreCase))
            {
                if (!m.Success) continue;
                // The window starts 80 characters before the match and is m.Length + 300 long from
                // that start. A 10-character match at 500 gives 420..730, which is 220 characters
                // past the match, clipped at the end of the text.
                int start = Math.Max(0, m.Index - 80);
                int len = Math.Min(text.Length - start, m.Length + 300);
                string window = text.Substring(start, len);
                if (!HasHwpBrokenChoiceMarkerNear(window)) continue;
                result.Add(new HwpRecoveryCue
                {
                    Index = m.Index,
                    QuestionType = "multiple_choice",
                    ChoiceCount = 5,
                    Memo = "지시어/깨진 선택지: 객관식 후보",
                    Text = window
                });
            }
        }

        /// <summary>
        /// The window counts as holding choice markers if any test passes: two circled digits in
        /// sequence, any ㉠-range symbol, a parenthesised or bracketed digit 1-5, the stray
        /// sequences in the fourth pattern, or three standalone digits 1-5 together with a question
        /// word.
        /// </summary>
        private static bool HasHwpBrokenChoiceMarkerNear(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return false;
            string flat = Regex.Replace(text, @"\s+", " ");
            if (Regex.IsMatch(flat, @"[①②③④⑤].{0,160}[②③④⑤]")) return true;
            if (Regex.IsMatch(flat, @"[㉠-㉭]")) return true;
            if (Regex.IsMatch(flat, @"(?:\(\s*[1-5]\s*\)|[1-5]\)|\[[^\]]*[1-5][^\]]*\])")) return true;
            if (Regex.IsMatch(flat, @"\bZ\b|\^\s*B|\[\s*1\s*\]")) return true;
            // The lookarounds keep digits inside longer numbers from counting; "12" adds nothing,
            // while "1 3 5" adds three.
            int numberMarkers = Regex.Matches(flat, @"(?<!\d)[1-5](?!\d)").Count;
            if (numberMarkers >= 3 && Regex.IsMatch(flat, @"얼마|어느|자연수|분수")) return true;
            return false;
        }

        /// <summary>
        /// Each cue keeps a text window from 80 characters before the match to m.Length + 260
        /// characters from that start, clipped to the text.
        /// </summary>
        private static void AddHwpCueMatches(List<HwpRecoveryCue> result, string text, string pattern, string type, int choiceCount, string memo)
        {
            if (result == null || string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(pattern)) return;
            foreach (Match m in Regex.Matches(text, pattern, RegexOptions.IgnoreCase))
            {
                if (!m.Success) continue;
                int start = Math.Max(0, m.Index - 80);
                int len = Math.Min(text.Length - start, m.Length + 260);
                result.Add(new HwpRecoveryCue
                {
                    Index = m.Index,
                    QuestionType = type,
                    ChoiceCount = choiceCount,
                    Memo = memo,
                    Text = text.Substring(start, len)
                });
            }
        }

        /// <summary>
        /// OCR use takes precedence over encoded text when the source label is chosen; a null quiz
        /// or question list reports 0 questions.
        /// </summary>
        private static string BuildPdfAnswerSheetMessage(AlratraQuizDefinition quiz, AlratraPdfDigitizeResult result)
        {
            int count = quiz?.Questions?.Count ?? 0;
            string source = result.OcrUsed ? "OCR 보정" : (result.TextLooksEncoded ? "기본 답안지" : "텍스트 분석");
            return $"PDF 답안지 생성 완료 / {source} / {count}문항";
        }
    }
}
