/*
 * Turns the plain text extracted from a PDF exam into an AlratraQuizDefinition, and works out how many
 * questions the answer sheet should have. TryParseStructuredPdfExam drives the parse: it
 * normalizes the lines, merges two answer-key extractions, drops everything before the first
 * question start, splits the rest into blocks, parses each block, then removes preamble noise and
 * renumbers the questions. For each block, the choice labels are gathered from line starts and
 * from inline text into per-style buckets, and the best bucket feeds
 * InferAnswerSheetTypeFromRawBlock. ResolvePdfAnswerSheetQuestionCount separately splits the text
 * at the answer heading, collects question numbers from each side, and chooses a count through a
 * fixed priority chain. Every method is static; the only shared state is the labelsByStyle
 * dictionary passed between the label helpers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// 지문 아래에 여러 문장이 나열되어 있고, 각 문장에 O/X 표시가 필요한 한 문제 블록인지 판별한다.
        /// O/X 안내 문구와 함께 빈 괄호가 2개 이상이거나 번호 붙은 항목이 3개 이상일 때 true를 돌려준다.
        /// </summary>
        private static bool LooksLikeOxGroupQuestion(string text)
        {
            // Null input becomes empty text, so both counts are zero and the method returns false.
            string t = text ?? string.Empty;
            // Counts empty bracket pairs in ASCII or full-width form, such as "( )" or "（）". Each
            // pair is one blank slot for an O/X mark.
            int parenOxCount = Regex.Matches(t, @"[\(（]\s*[\)）]").Count;
            // Counts circled digits and numbered items such as "1.", "(2)" or "3)" that sit at the
            // start of the text or after whitespace. The ^ has no Multiline option, so it matches
            // only the start of the whole text.
            int structuredLineCount = Regex.Matches(t, @"(?:^|\s)(?:[①②③④⑤⑥⑦⑧⑨⑩]|\(?[1-9][0-9]?\)?[\.\)）])").Count;
            bool hasOxPrompt = Regex.IsMatch(t, @"(O|X|○|×)\s*(?:표|로|를)|맞으면|틀리면", RegexOptions.IgnoreCase);
            // The prompt check is required, so numbered lists in ordinary questions, such as a
            // choice prompt asking for the fitting answer, are not flagged. For example, a prompt
            // with two "( )" gives true; a prompt with one blank and only two numbered items gives
            // false.
            return hasOxPrompt && (parenOxCount >= 2 || structuredLineCount >= 3);
        }

        /// <summary>
        /// Classifies a block by ordered tests, and the first match wins. The group test runs
        /// before the plain O/X test, so a group block is never reported as "ox". A null or empty
        /// block falls through to "short_answer".
        /// </summary>
        private static string InferAnswerSheetTypeFromRawBlock(string blockText, List<string> labels)
        {
            string t = blockText ?? string.Empty;
            if (LooksLikeOxGroupQuestion(t))
            {
                return "ox_group";
            }

            // Matches an O/X symbol followed later by marking wording, or right/wrong wording. No
            // blanks are needed here, unlike the group check.
            if (Regex.IsMatch(t, @"(O|X|○|×).*표시|맞으면|틀리면", RegexOptions.IgnoreCase))
            {
                return "ox";
            }

            // Fewer than two labels is not a choice question, so essay wording only decides the
            // type when the block has no real choice set.
            if (labels != null && labels.Count >= 2)
            {
                // Returns multiple_select when select-all or pick-two wording appears before the
                // verb for choosing.
                if (Regex.IsMatch(t, @"(모두|전부|해당하는\s*것을\s*모두|옳은\s*것을\s*모두|맞는\s*것을\s*모두|복수|2개|두\s*개).*고르", RegexOptions.IgnoreCase))
                {
                    return "multiple_select";
                }

                return "multiple_choice";
            }

            if (Regex.IsMatch(t, @"설명하시오|서술하시오|이유를\s*쓰|풀이\s*[:：]|풀이\s*과정", RegexOptions.IgnoreCase))
            {
                return "essay";
            }

            return "short_answer";
        }

        /// <summary>
        /// block[0] is the question header line. It is skipped in the line-start scan because its
        /// question number would look like a "number" style label. Both scans fill the same
        /// dictionary, so a label found twice is stored once.
        /// </summary>
        private static List<string> ExtractChoiceLabelsFromRawQuestionBlock(List<string> block)
        {
            var labelsByStyle = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            if (block == null || block.Count == 0)
            {
                return new List<string>();
            }

            foreach (string raw in block.Skip(1))
            {
                string line = (raw ?? string.Empty).Trim();
                // Answer, explanation, score and answer-key pair lines, and any line that starts a
                // new question, are skipped so their leading digits or letters do not become
                // choice labels.
                if (string.IsNullOrWhiteSpace(line) ||
                    IsPdfAnswerLine(line) ||
                    IsPdfExplanationLine(line) ||
                    IsPdfScoreLine(line) ||
                    IsPdfAnswerKeyPairOnlyLine(line) ||
                    MatchStrictPdfQuestionStartFromRawLine(line).Success)
                {
                    continue;
                }

                AddChoiceLabelFromLineStart(labelsByStyle, line);
            }

            // The inline scan catches choices laid out on one line, such as "① 3 ② 4 ③ 5", which
            // the line-start scan would record only once.
            string inlineBody = BuildChoiceBodyAfterQuestionHeader(block);
            AddChoiceLabelsFromInlineBody(labelsByStyle, inlineBody);
            return SelectBestChoiceLabels(labelsByStyle);
        }

        /// <summary>
        /// Tries the styles in a fixed order; the first match wins, so each line adds at most one
        /// label. Every pattern needs a non-space character after the mark, so a bare marker with
        /// no choice text is ignored.
        /// </summary>
        private static void AddChoiceLabelFromLineStart(Dictionary<string, List<string>> labelsByStyle, string line)
        {
            if (labelsByStyle == null || string.IsNullOrWhiteSpace(line))
            {
                return;
            }

            Match m = Regex.Match(line, @"^(?<mark>[①②③④⑤⑥⑦⑧⑨⑩])\s*\S+");
            if (m.Success)
            {
                AddChoiceLabel(labelsByStyle, "circled", m.Groups["mark"].Value);
                return;
            }

            m = Regex.Match(line, @"^(?<mark>[⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽])\s*\S+");
            if (m.Success)
            {
                AddChoiceLabel(labelsByStyle, "parenCircled", m.Groups["mark"].Value);
                return;
            }

            m = Regex.Match(line, @"^(?<mark>[㉠㉡㉢㉣㉤])\s*\S+");
            if (m.Success)
            {
                AddChoiceLabel(labelsByStyle, "hangulCircle", m.Groups["mark"].Value);
                return;
            }

            // For the consonant, Korean, alpha and number styles, the mark includes its closing
            // bracket and is passed through NormalizePdfChoiceMarkForAnswerSheet before it is
            // stored.
            m = Regex.Match(line, @"^(?<mark>[ㄱ-ㅁ]\s*[\)）])\s*\S+");
            if (m.Success)
            {
                AddChoiceLabel(labelsByStyle, "koreanConsonant", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value));
                return;
            }

            m = Regex.Match(line, @"^(?<mark>[가나다라마]\s*[\)）])\s*\S+");
            if (m.Success)
            {
                AddChoiceLabel(labelsByStyle, "korean", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value));
                return;
            }

            m = Regex.Match(line, @"^(?<mark>[A-E]\s*[\.)）])\s*\S+");
            if (m.Success)
            {
                // Both letter cases are upper-cased, so "a)" and "A)" give the same label text but
                // stay in separate style buckets.
                AddChoiceLabel(labelsByStyle, "alphaUpper", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value.ToUpperInvariant()));
                return;
            }

            m = Regex.Match(line, @"^(?<mark>[a-e]\s*[\.)）])\s*\S+");
            if (m.Success)
            {
                AddChoiceLabel(labelsByStyle, "alphaLower", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value.ToUpperInvariant()));
                return;
            }

            // Only the single digits 1 to 9 count, so a line starting "10." never adds a number
            // label.
            m = Regex.Match(line, @"^(?<mark>[1-9]\s*[\.)）])\s*\S+");
            if (m.Success)
            {
                AddChoiceLabel(labelsByStyle, "number", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value));
            }
        }

        /// <summary>
        /// Builds the text where inline choices may sit: the part of the header after a point tag,
        /// followed by every later line, all joined with spaces. For example, "3. ... [4점] ① 2 ② 3"
        /// yields "① 2 ② 3". Without a point tag, the header text is left out.
        /// </summary>
        private static string BuildChoiceBodyAfterQuestionHeader(List<string> block)
        {
            if (block == null || block.Count == 0)
            {
                return string.Empty;
            }

            var pieces = new List<string>();
            string first = (block[0] ?? string.Empty).Trim();

            // A point tag is one to three digits followed by the score word, inside square
            // brackets.
            Match pointMatch = Regex.Match(first, @"\[\s*\d{1,3}\s*점\s*\]");
            // Text is taken only when something follows the tag, so the Substring call always has
            // a non-empty tail.
            if (pointMatch.Success && pointMatch.Index + pointMatch.Length < first.Length)
            {
                pieces.Add(first.Substring(pointMatch.Index + pointMatch.Length));
            }

            if (block.Count > 1)
            {
                pieces.AddRange(block.Skip(1));
            }

            // This fallback runs only for a one-line block with nothing after a point tag.
            if (pieces.Count == 0)
            {
                // Strips the leading question number so it does not count as a marker. For
                // example, "5. ① 가 ② 나" becomes "① 가 ② 나", which has 2 markers and is kept.
                string noHeader = Regex.Replace(first, @"^(?:문제|문항)?\s*\d{1,3}\s*(?:번|\.)?\s*[:：\.]?\s*", string.Empty).Trim();
                if (CountInlineChoiceMarkers(noHeader) >= 2)
                {
                    pieces.Add(noHeader);
                }
            }

            return string.Join(" ", pieces.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        /// <summary>
        /// Returns the largest count among the styles, not their sum. "① A. ② B." scores 2, not 4.
        /// The bracket patterns here accept only the ASCII ")", unlike the label scans.
        /// </summary>
        private static int CountInlineChoiceMarkers(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }

            string t = text ?? string.Empty;
            int score = 0;
            score = Math.Max(score, Regex.Matches(t, @"[①②③④⑤⑥⑦⑧⑨⑩]").Count);
            score = Math.Max(score, Regex.Matches(t, @"[⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽]").Count);
            score = Math.Max(score, Regex.Matches(t, @"[㉠㉡㉢㉣㉤]").Count);
            score = Math.Max(score, Regex.Matches(t, @"[ㄱ-ㅁ]\s*\)").Count);
            score = Math.Max(score, Regex.Matches(t, @"[가나다라마]\s*\)").Count);
            score = Math.Max(score, Regex.Matches(t, @"[A-Ea-e]\s*[\.)]").Count);
            score = Math.Max(score, Regex.Matches(t, @"[1-9]\s*[\.)]").Count);
            return score;
        }

        private static void AddChoiceLabelsFromInlineBody(Dictionary<string, List<string>> labelsByStyle, string body)
        {
            if (labelsByStyle == null || string.IsNullOrWhiteSpace(body))
            {
                return;
            }

            // Turns non-breaking spaces into spaces and collapses all whitespace runs, so marks
            // split across the joined lines are matched in one string.
            string t = Regex.Replace((body ?? string.Empty).Replace('\u00A0', ' '), @"\s+", " ").Trim();
            if (string.IsNullOrWhiteSpace(t))
            {
                return;
            }

            // These patterns match anywhere in the text, not only at word starts, so several
            // styles can collect labels; SelectBestChoiceLabels keeps just one of them.
            foreach (Match m in Regex.Matches(t, @"[①②③④⑤⑥⑦⑧⑨⑩]"))
            {
                AddChoiceLabel(labelsByStyle, "circled", m.Value);
            }

            foreach (Match m in Regex.Matches(t, @"[⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽]"))
            {
                AddChoiceLabel(labelsByStyle, "parenCircled", m.Value);
            }

            foreach (Match m in Regex.Matches(t, @"[㉠㉡㉢㉣㉤]"))
            {
                AddChoiceLabel(labelsByStyle, "hangulCircle", m.Value);
            }

            foreach (Match m in Regex.Matches(t, @"(?<mark>[ㄱ-ㅁ]\s*[\)）])"))
            {
                AddChoiceLabel(labelsByStyle, "koreanConsonant", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value));
            }

            foreach (Match m in Regex.Matches(t, @"(?<mark>[가나다라마]\s*[\)）])"))
            {
                AddChoiceLabel(labelsByStyle, "korean", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value));
            }

            foreach (Match m in Regex.Matches(t, @"(?<mark>[A-E]\s*[\.)）])"))
            {
                AddChoiceLabel(labelsByStyle, "alphaUpper", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value.ToUpperInvariant()));
            }

            foreach (Match m in Regex.Matches(t, @"(?<mark>[a-e]\s*[\.)）])"))
            {
                AddChoiceLabel(labelsByStyle, "alphaLower", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value.ToUpperInvariant()));
            }

            foreach (Match m in Regex.Matches(t, @"(?<mark>[1-9]\s*[\.)）])"))
            {
                AddChoiceLabel(labelsByStyle, "number", NormalizePdfChoiceMarkForAnswerSheet(m.Groups["mark"].Value));
            }
        }

        /// <summary>
        /// Picks the style with the most distinct labels and ignores styles with fewer than two. On
        /// a tie, the lower FirstChoiceStylePriority wins. For example, circled {①,②,③,④} and
        /// number {1.,2.,3.,4.} tie at 4, and circled is chosen.
        /// </summary>
        private static List<string> SelectBestChoiceLabels(Dictionary<string, List<string>> labelsByStyle)
        {
            if (labelsByStyle == null || labelsByStyle.Count == 0)
            {
                return new List<string>();
            }

            var best = labelsByStyle
                .Where(x => x.Value != null && x.Value.Count >= 2)
                .OrderByDescending(x => x.Value.Count)
                .ThenBy(x => FirstChoiceStylePriority(x.Key))
                .FirstOrDefault();
            // When no style qualifies, FirstOrDefault yields a default pair whose Value is null,
            // so an empty list is returned instead.
            return best.Value ?? new List<string>();
        }

        /// <summary>
        /// Creates the style's bucket on first use. It stores a normalized label only if no
        /// case-insensitive match is already in the list, so labels keep the order they were first
        /// seen.
        /// </summary>
        private static void AddChoiceLabel(Dictionary<string, List<string>> labelsByStyle, string style, string label)
        {
            if (labelsByStyle == null || string.IsNullOrWhiteSpace(style) || string.IsNullOrWhiteSpace(label))
            {
                return;
            }

            if (!labelsByStyle.TryGetValue(style, out List<string> list))
            {
                list = new List<string>();
                labelsByStyle[style] = list;
            }

            label = NormalizePdfChoiceMarkForAnswerSheet(label);
            if (!list.Contains(label, StringComparer.OrdinalIgnoreCase))
            {
                list.Add(label);
            }
        }

        /// <summary>
        /// A lower number wins ties in SelectBestChoiceLabels. The style is lower-cased, so it
        /// matches the names used in AddChoiceLabel; an unknown style ranks last with 99.
        /// </summary>
        private static int FirstChoiceStylePriority(string style)
        {
            switch ((style ?? string.Empty).ToLowerInvariant())
            {
                case "circled": return 1;
                case "parencircled": return 2;
                case "hangulcircle": return 3;
                case "koreanconsonant": return 4;
                case "korean": return 5;
                case "alphaupper": return 6;
                case "alphalower": return 7;
                case "number": return 8;
                default: return 99;
            }
        }

        /// <summary>
        /// Collects detected numbers into info before choosing FinalCount, so the diagnostic fields
        /// are filled even when a user count returns early. Reason records which branch decided the
        /// count.
        /// </summary>
        private static PdfAnswerSheetQuestionCountInfo ResolvePdfAnswerSheetQuestionCount(string rawText, int userExpected, int parsedCount)
        {
            var info = new PdfAnswerSheetQuestionCountInfo();
            var lines = NormalizePdfExamLines(rawText);
            int answerSectionStart = FindPdfAnswerSectionStart(lines);
            // Stored as a 1-based line number, or -1 when there is no answer heading.
            info.AnswerSectionStartLine = answerSectionStart >= 0 ? answerSectionStart + 1 : -1;

            // Without an answer section, every line is a problem line and the answer number list
            // is empty.
            List<string> problemLines = answerSectionStart >= 0 ? lines.Take(answerSectionStart).ToList() : lines;
            List<string> answerLines = answerSectionStart >= 0 ? lines.Skip(answerSectionStart).ToList() : new List<string>();

            info.ProblemQuestionNumbers = DetectStrictProblemQuestionNumbers(problemLines);
            info.AnswerQuestionNumbers = DetectAnswerSheetQuestionNumbers(answerLines);

            info.ProblemQuestionConsecutiveMax = GetConsecutiveQuestionCount(info.ProblemQuestionNumbers);
            info.ProblemQuestionMax = GetReliableQuestionMax(info.ProblemQuestionNumbers, info.ProblemQuestionConsecutiveMax);
            int answerConsecutiveMax = GetConsecutiveQuestionCount(info.AnswerQuestionNumbers);
            int answerReliableMax = GetReliableQuestionMax(info.AnswerQuestionNumbers, answerConsecutiveMax);

            // 사용자 입력문항수는 절대 우선한다.
            if (userExpected > 0)
            {
                info.FinalCount = userExpected;
                info.Reason = "user_expected_question_count";
                return info;
            }

            // When both sources agree the count is confirmed; when they differ, the problem-page
            // value is used.
            if (info.ProblemQuestionMax > 0 && answerReliableMax > 0)
            {
                if (info.ProblemQuestionMax == answerReliableMax)
                {
                    info.FinalCount = info.ProblemQuestionMax;
                    info.Reason = "problem_and_answer_pages_matched";
                    return info;
                }

                // 서로 다르면 문제 번호를 우선한다.
                info.FinalCount = info.ProblemQuestionMax;
                info.Reason = "problem_page_numbers_preferred_answer_page_mismatch";
                return info;
            }

            if (info.ProblemQuestionMax > 0)
            {
                info.FinalCount = info.ProblemQuestionMax;
                info.Reason = "problem_page_numbers";
                return info;
            }

            if (answerReliableMax > 0)
            {
                // 정답 페이지 번호는 연속 3개 이상 또는 5개 이상의 정답 후보가 보일 때만 보조 판정에 쓴다.
                if (answerConsecutiveMax >= 3 || info.AnswerQuestionNumbers.Count >= 5)
                {
                    // For example, answer numbers {1,2,3} form a run of 3, which is enough, so
                    // FinalCount becomes 3.
                    info.FinalCount = answerReliableMax;
                    info.Reason = "answer_page_numbers_fallback";
                    return info;
                }
            }

            if (parsedCount > 0)
            {
                // Capped at 100, the same upper bound the number detectors enforce.
                info.FinalCount = Math.Min(parsedCount, 100);
                info.Reason = "parsed_question_count_fallback";
                return info;
            }

            // Used when no source produced a count at all.
            info.FinalCount = 20;
            info.Reason = "default_20_no_question_numbers_detected";
            return info;
        }

        /// <summary>
        /// Returns the index of the first heading line, or -1. Only lines that are wholly a heading
        /// match, and the scan runs top to bottom, so the first heading anywhere marks where the
        /// problem pages end.
        /// </summary>
        private static int FindPdfAnswerSectionStart(List<string> lines)
        {
            if (lines == null || lines.Count == 0)
            {
                return -1;
            }

            for (int i = 0; i < lines.Count; i++)
            {
                string line = (lines[i] ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }

                if (Regex.IsMatch(line, @"^(?:빠른\s*정답|정답|답안|해답)\s*$", RegexOptions.IgnoreCase))
                {
                    return i;
                }

                // 답안 섹션의 제목 줄만 허용한다.
                if (Regex.IsMatch(line, @"^(?:빠른\s*정답|(?:문항\s*)?(?:번호\s*)?정답)\s*$", RegexOptions.IgnoreCase))
                {
                    return i;
                }

                if (IsPdfAnswerKeyHeaderLine(line))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Tries four prefix patterns in order, from the most explicit to a bare number. The
        /// SortedSet removes duplicates and sorts the numbers. For example, "12. ..." adds 12;
        /// values outside 1 to 100 are dropped.
        /// </summary>
        private static List<int> DetectStrictProblemQuestionNumbers(List<string> lines)
        {
            var nums = new SortedSet<int>();
            if (lines == null)
            {
                return nums.ToList();
            }

            foreach (string raw in lines)
            {
                string line = (raw ?? string.Empty).Trim();
                // Answer-key pair lines are skipped so short key entries inside the problem part
                // add no numbers.
                if (string.IsNullOrWhiteSpace(line) || IsPdfAnswerKeyPairOnlyLine(line))
                {
                    continue;
                }

                Match m = Regex.Match(line, @"^(?:문제|문항)\s*(?<no>\d{1,3})\s*(?:번)?\s*[:：\.]?\s*\S+", RegexOptions.IgnoreCase);
                if (!m.Success)
                {
                    m = Regex.Match(line, @"^(?<no>\d{1,3})\s*번\s*[:：\.]?\s*\S+", RegexOptions.IgnoreCase);
                }
                if (!m.Success)
                {
                    m = Regex.Match(line, @"^(?<no>\d{1,3})\s*\.(?!\d)\s*\S+", RegexOptions.IgnoreCase);
                }
                if (!m.Success)
                {
                    // 숫자만 따로 있는 문항 번호를 허용하되, 제목/페이지 번호 오인식을 줄이기 위해
                    // 한글 문제 시작어가 뒤따르는 형태만 인식한다.
                    m = Regex.Match(line, @"^(?<no>\d{1,3})\s+(?:다음|빈칸|계산|그림|보기|옳|알맞|구하|무엇|어느)", RegexOptions.IgnoreCase);
                }

                if (m.Success && int.TryParse(m.Groups["no"].Value, out int no) && no > 0 && no <= 100)
                {
                    nums.Add(no);
                }
            }

            return nums.ToList();
        }

        /// <summary>
        /// Accepts any line that starts with one to three digits, an optional counter word, an
        /// optional separator and then any text. For example, "7) ④" adds 7 and "15 ②" adds 15.
        /// Lines that are only a heading are skipped.
        /// </summary>
        private static List<int> DetectAnswerSheetQuestionNumbers(List<string> lines)
        {
            var nums = new SortedSet<int>();
            if (lines == null || lines.Count == 0)
            {
                return nums.ToList();
            }

            foreach (string raw in lines)
            {
                string line = (raw ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(line) || Regex.IsMatch(line, @"^(?:정답|답안|해답|문항\s*정답|번호\s*정답)\s*$", RegexOptions.IgnoreCase))
                {
                    continue;
                }

                Match m = Regex.Match(line, @"^(?<no>\d{1,3})\s*(?:번)?\s*[:：\.)\-]?\s*\S+", RegexOptions.IgnoreCase);
                if (m.Success && int.TryParse(m.Groups["no"].Value, out int no) && no > 0 && no <= 100)
                {
                    nums.Add(no);
                }
            }

            return nums.ToList();
        }

        /// <summary>
        /// Counts the unbroken run 1, 2, 3, … and stops at the first gap. {1,2,3,5} gives 3 and
        /// {2,3} gives 0. Out-of-range values are removed first, and the set ignores duplicates.
        /// </summary>
        private static int GetConsecutiveQuestionCount(IEnumerable<int> numbers)
        {
            if (numbers == null)
            {
                return 0;
            }

            var ordered = new SortedSet<int>(numbers.Where(x => x > 0 && x <= 100));
            int expected = 1;
            foreach (int no in ordered)
            {
                if (no == expected)
                {
                    expected++;
                }
                else if (no > expected)
                {
                    break;
                }
            }
            return expected - 1;
        }

        /// <summary>
        /// Trusts the highest number over the consecutive run only when 1 is present and there are
        /// either at least 10 distinct numbers or the numbers cover at least 55% of the range up to
        /// the highest.
        /// </summary>
        private static int GetReliableQuestionMax(IEnumerable<int> numbers, int consecutiveMax)
        {
            if (numbers == null)
            {
                return consecutiveMax;
            }

            var unique = numbers.Where(x => x > 0 && x <= 100).Distinct().OrderBy(x => x).ToList();
            if (unique.Count == 0)
            {
                return consecutiveMax;
            }

            int max = unique.Max();
            if (max <= consecutiveMax)
            {
                return consecutiveMax;
            }

            // For example, {1,2,3,5,6,8} covers 6 of 8 (0.75), so 8 is returned. {1,2,40} covers 3
            // of 40, so the run value 2 is kept.
            double coverage = max <= 0 ? 0 : (double)unique.Count / max;

            // 1번이 있고 번호가 10개 이상이거나 최대 번호 대비 55% 이상 채워져 있으면 최대 번호를 신뢰한다.
            if (unique.Contains(1) && (unique.Count >= 10 || coverage >= 0.55))
            {
                return max;
            }

            return consecutiveMax;
        }

        /// <summary>
        /// Counts page objects in the raw file bytes. The negative lookahead excludes "/Pages" tree
        /// nodes. A count of zero or above 500, a missing file, or any exception gives 0.
        /// </summary>
        private static int CountPdfPages(string filePath)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
                {
                    return 0;
                }

                byte[] bytes = File.ReadAllBytes(filePath);
                string raw = Latin1.GetString(bytes);
                MatchCollection matches = Regex.Matches(raw, @"/Type\s*/Page(?!s)\b");
                if (matches.Count > 0 && matches.Count <= 500)
                {
                    return matches.Count;
                }
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 when no numbered question line is found.
        /// </summary>
        private static int DetectMaxQuestionNo(string rawText)
        {
            List<int> nums = DetectPdfQuestionNumbers(rawText);
            if (nums.Count <= 0)
            {
                return 0;
            }
            return nums.Max();
        }

        /// <summary>
        /// A global key line or key header turns on inAnswerKey for the rest of the text.
        /// Answer-key pair-only lines are skipped whether or not it is on, and other lines after
        /// the heading are still scanned.
        /// </summary>
        private static List<int> DetectPdfQuestionNumbers(string rawText)
        {
            var nums = new SortedSet<int>();
            if (string.IsNullOrWhiteSpace(rawText))
            {
                return nums.ToList();
            }

            bool inAnswerKey = false;
            foreach (string raw in NormalizePdfExamLines(rawText))
            {
                string line = (raw ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }

                if (IsPdfGlobalAnswerKeyLine(line) || IsPdfAnswerKeyHeaderLine(line))
                {
                    inAnswerKey = true;
                    continue;
                }

                if (inAnswerKey && IsPdfAnswerKeyPairOnlyLine(line))
                {
                    continue;
                }

                if (IsPdfAnswerKeyPairOnlyLine(line))
                {
                    continue;
                }

                // Needs the counter word or a period, then whitespace, then text. "3. ..." counts;
                // "3.text" with no space does not.
                Match m = Regex.Match(line, @"^(?:문제\s*)?(?<no>\d{1,3})(?:\s*번|\.)\s+\S+", RegexOptions.IgnoreCase);
                if (m.Success && int.TryParse(m.Groups["no"].Value, out int no) && no > 0 && no <= 100)
                {
                    nums.Add(no);
                }
            }

            return nums.ToList();
        }

        /// <summary>
        /// Takes the first run of digits, so "Q12" gives 12. No digits, or a run too large for int,
        /// gives 0.
        /// </summary>
        private static int ExtractQuestionNo(string questionId)
        {
            if (string.IsNullOrWhiteSpace(questionId))
            {
                return 0;
            }

            Match m = Regex.Match(questionId, @"\d+");
            if (!m.Success || !int.TryParse(m.Value, out int no))
            {
                return 0;
            }

            return no;
        }

        /// <summary>
        /// Returns null when the text is blank, no lines remain, no blocks are found, or no block
        /// parses into a question.
        /// </summary>
        private static AlratraQuizDefinition TryParseStructuredPdfExam(ParseQuizRequest request, string activityId, string rawText)
        {
            if (string.IsNullOrWhiteSpace(rawText))
            {
                return null;
            }

            List<string> lines = NormalizePdfExamLines(rawText);
            if (lines.Count == 0)
            {
                return null;
            }

            LogPdfAnswerSheetAnalysis("normalized_lines", rawText, new { count = lines.Count, lines = string.Join(" || ", lines.Take(80).Select((x, i) => $"{i + 1}:{ShortLogText(x, 80)}")) });

            // The raw-text key is built first. Line-based entries only fill question keys it
            // lacks, so the raw-text answer wins on conflict.
            Dictionary<string, string> fullRawKey = ExtractPdfGlobalAnswerKeyFromRawText(rawText);
            foreach (KeyValuePair<string, string> kv in ExtractPdfGlobalAnswerKey(lines))
            {
                if (!fullRawKey.ContainsKey(kv.Key))
                {
                    fullRawKey[kv.Key] = kv.Value;
                }
            }
            // Drops cover and instruction lines before the first question start so they do not
            // form a block.
            while (lines.Count > 0 && !IsPdfQuestionStart(lines[0]))
            {
                lines.RemoveAt(0);
            }

            List<List<string>> blocks = SplitPdfQuestionBlocks(lines);
            if (blocks.Count == 0)
            {
                return null;
            }

            LogPdfAnswerSheetAnalysis("question_blocks", rawText, new { count = blocks.Count, blocks = string.Join(" || ", blocks.Take(80).Select((b, i) => $"{i + 1}:{ShortLogText(b.FirstOrDefault() ?? string.Empty, 100)}")) });
            // Uses a default title when the request has none. QuizType here is provisional and is
            // replaced at the end.
            var quiz = new AlratraQuizDefinition
            {
                ActivityId = activityId,
                Title = string.IsNullOrWhiteSpace(request.Title) ? "PDF 문제" : request.Title,
                Subject = request.Subject,
                Grade = request.Grade,
                Unit = request.Unit,
                AuthoringMode = "teacher_authored_pdf",
                QuizType = "multiple_choice",
                AllowRetry = true
            };

            // idx advances only for parsed questions, so blocks that return null leave no gaps in
            // the indexes passed on.
            int idx = 1;
            foreach (List<string> block in blocks)
            {
                AlratraQuizQuestion question = ParseStructuredPdfQuestionBlock(block, idx, request.Unit, fullRawKey);
                if (question != null)
                {
                    LogPdfAnswerSheetAnalysis("parsed_question", rawText, new { index = idx, no = question.SourceQuestionNo, type = question.Type, choices = question.Choices == null ? 0 : question.Choices.Count, text = ShortLogText(question.Text, 100) });
                    quiz.Questions.Add(question);
                    idx++;
                }
            }

            // Preamble removal runs only with more than one question, so a lone question is never
            // dropped. The remaining questions are then renumbered Q1..Qn in order.
            if (quiz.Questions.Count > 1)
            {
                quiz.Questions.RemoveAll(IsPdfGarbagePreambleQuestion);
                for (int i = 0; i < quiz.Questions.Count; i++)
                {
                    quiz.Questions[i].QuestionId = "Q" + (i + 1).ToString();
                }
            }

            if (quiz.Questions.Count == 0)
            {
                return null;
            }

            // If every question has the same type, the quiz takes that type; otherwise it is
            // "mixed". For example, two multiple_choice questions and one essay give "mixed".
            quiz.QuizType = quiz.Questions.Select(x => x.Type).Distinct().Count() == 1 ? quiz.Questions[0].Type : "mixed";
            return quiz;
        }

    }
}
