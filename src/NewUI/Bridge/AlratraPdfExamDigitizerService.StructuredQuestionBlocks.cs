/*
 * Converts raw text pulled from an exam paper into quiz items in three stages.
 * NormalizePdfExamLines inserts line breaks before question numbers, choice marks and answer,
 * explanation and score labels. SplitPdfQuestionBlocks groups the lines into one block per
 * question and drops answer-table sections. ParseStructuredPdfQuestionBlock builds a choice, O/X
 * or short-answer item from each block, falling back to a number-to-answer dictionary from the
 * answer-key extractors when a block has no inline answer. All members are static and keep no
 * state, and the same label and mark patterns recur across the predicates, so a pattern change
 * must be made everywhere it appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Returns trimmed, single-spaced, non-empty lines in which every recognised question,
        /// choice and label starts its own line, even when the extracted text ran them together.
        /// </summary>
        private static List<string> NormalizePdfExamLines(string rawText)
        {
            // Both CRLF and lone CR become LF, so the final split needs only one separator.
            string normalized = (rawText ?? string.Empty).Replace("\r\n", "\n").Replace("\r", "\n");

            // 본문에 문제 번호가 문장 중간/이전 보기 줄 뒤에 붙어 있어도 새 문제 시작으로 분리한다.
            normalized = Regex.Replace(normalized, @"(?<!\d)(?=문제\s*\d{1,3}\s*(?:[:：\.)])?)", "\n", RegexOptions.IgnoreCase);
            // Breaks before a number of up to three digits followed by a period or closing
            // parenthesis and then a non-digit. The digit lookbehind keeps longer numbers whole,
            // and "3.14" is not split because a digit follows the period.
            normalized = Regex.Replace(normalized, @"(?<!\d)(?=\d{1,3}\s*(?:번\s*)?(?:[\.\)])\s*[^\d\s])", "\n");
            // Breaks before a number followed by a space and a word, the form used when a question
            // number has no punctuation.
            normalized = Regex.Replace(normalized, @"(?<!\d)(?=\d{1,3}\s+(?:다음|빈칸|계산|그림|보기|옳|알맞|구하|무엇|어느|[가-힣A-Za-z]))", "\n");

            // 보기와 정답/해설이 붙어 있는 경우도 줄 단위로 나눈다.
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=[①②③④⑤⑥⑦⑧⑨⑩])", "\n");
            // Each mark family gets its own break, and the newline lookbehind stops a second break
            // where one is already present.
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=[⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽])", "\n");
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=[㉠㉡㉢㉣㉤])", "\n");
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=[㉦㉧㉨㉩㉪㉫㉬㉭])", "\n");
            // Korean list letters or consonants closed by a parenthesis and followed by text, such
            // as an item marked with a syllable and ")".
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=(?:[가나다라마]|[ㄱ-ㅁ])\s*\)\s*\S+)", "\n");
            // Latin choice letters A to E in either case, followed by a period or parenthesis and
            // then text.
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=[A-Ea-e]\s*[\.)]\s*\S+)", "\n");
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=\(기\s*\S+)", "\n");
            // Answer-table headers must be followed by whitespace, a colon or the end, so they
            // start their own line and IsPdfAnswerKeyHeaderLine can see them.
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=(?:빠른\s*정답|정답표|답안표|답안|정답\s*목록)(?:\s|$|[:：]))", "\n", RegexOptions.IgnoreCase);
            // Inline answer labels need a colon. The letter lookbehind leaves a label alone when
            // it is only the tail of a longer word.
            normalized = Regex.Replace(normalized, @"(?<!\n)(?<![가-힣A-Za-z])(?=(?:정답|답|해답|해당)\s*(?:은|는)?\s*[:：])", "\n", RegexOptions.IgnoreCase);
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=(?:해설|풀이|설명)\s*[:：])", "\n", RegexOptions.IgnoreCase);
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=(?:배점|점수)\s*[:：])", "\n", RegexOptions.IgnoreCase);
            // A bracketed score tag such as "[5점]" also starts its own line, so IsPdfScoreLine can
            // match it from the line start.
            normalized = Regex.Replace(normalized, @"(?<!\n)(?=\[\s*\d{1,3}\s*점\s*\])", "\n");

            // Non-breaking spaces become plain spaces before whitespace runs collapse, and empty
            // lines are dropped, so callers never see blank entries.
            return normalized
                .Split('\n')
                .Select(x => Regex.Replace((x ?? string.Empty).Replace('\u00A0', ' ').Trim(), @"\s+", " ").Trim())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
        }

        /// <summary>
        /// Walks the lines once and keeps a current block. A question start closes the previous
        /// block. An answer-key header closes it too and turns on a skip mode that discards every
        /// line until the next question start. Lines before the first question form their own
        /// block, which ParseStructuredPdfQuestionBlock later rejects.
        /// </summary>
        private static List<List<string>> SplitPdfQuestionBlocks(List<string> lines)
        {
            List<List<string>> blocks = new List<List<string>>();
            List<string> current = new List<string>();
            // True while inside an answer table, so its pair lines do not become question text.
            bool consumingAnswerKey = false;

            foreach (string line in lines)
            {
                if (IsPdfGlobalAnswerKeyLine(line))
                {
                    if (current.Count > 0)
                    {
                        // A copy is stored because current is cleared and reused for the next
                        // block.
                        blocks.Add(new List<string>(current));
                        current.Clear();
                    }
                    consumingAnswerKey = true;
                    continue;
                }

                if (consumingAnswerKey)
                {
                    // Pair lines such as a number followed by a circled mark are not question
                    // starts, so they are skipped here.
                    if (!IsPdfQuestionStart(line))
                    {
                        continue;
                    }
                    consumingAnswerKey = false;
                }

                if (IsPdfQuestionStart(line) && current.Count > 0)
                {
                    blocks.Add(new List<string>(current));
                    current.Clear();
                }
                current.Add(line);
                consumingAnswerKey = false;
            }

            if (current.Count > 0)
            {
                // The last block is stored without copying because current is not used again.
                blocks.Add(current);
            }
            return blocks;
        }

        /// <summary>
        /// Matches a line holding one question number, an optional "번" and separator, and one
        /// answer mark, with optional trailing text, for example "3) ②" or "12번: O".
        /// </summary>
        private static bool IsPdfAnswerKeyPairOnlyLine(string line)
        {
            string value = (line ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(value)) return false;

            return Regex.IsMatch(
                value,
                @"^\d{1,3}\s*(?:번)?\s*[:：\.)\-]?\s*(?:[①②③④⑤⑥⑦⑧⑨⑩]|[㉠㉡㉢㉣㉤]|[㉦㉧㉨㉩㉪㉫㉬㉭]|\(기|[A-Ea-e]|[1-9]|[ㄱ-ㅁ]|[가나다라마]|O|X|○|×|참|거짓|맞다|틀리다)(?:\s+.+)?$",
                RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// The order of checks matters. The parenthesis rejection runs first, so "8) text" is never
        /// a question start, even though a bare number followed by a word would be.
        /// </summary>
        private static bool IsPdfQuestionStart(string line)
        {
            string value = (line ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(value)) return false;

            // 1) 보기 번호와 혼동되는 8)/9)/10) 스타일은 새 문제로 보지 않는다.
            if (Regex.IsMatch(value, @"^\d{1,2}\)\s*\S+")) return false;

            // 2) 명시적 문제 번호는 항상 새 문제 시작
            if (Regex.IsMatch(value, @"^문제\s*\d{1,3}\s*[:：\.)]?\s*\S+", RegexOptions.IgnoreCase)) return true;
            // A number followed by "번", an optional separator and text, for example "7번 ...".
            if (Regex.IsMatch(value, @"^\d{1,3}\s*번\s*[:：\.)]?\s*\S+")) return true;
            // Any "number." line but a decimal such as "3.5" counts as a question start. Because
            // IsPdfChoiceLine checks this first, numbered choices are recognised only in the "1)"
            // form.
            if (Regex.IsMatch(value, @"^\d{1,3}\s*\.(?!\d)\s*\S+")) return true;
            // The cue words of the splitting regex in NormalizePdfExamLines. A line split there
            // before a number and any other word, such as a choice "3 kg", is no question start.
            return Regex.IsMatch(value, @"^\d{1,3}\s+(?:다음|빈칸|계산|그림|보기|옳|알맞|구하|무엇|어느)");
        }

        /// <summary>
        /// A choice line starts with one of the mark forms and is neither a question start nor an
        /// answer, explanation or score line.
        /// </summary>
        private static bool IsPdfChoiceLine(string line)
        {
            string value = (line ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(value)) return false;
            if (IsPdfQuestionStart(value)) return false;
            // Labelled lines are ruled out before the mark test, so an answer line is never taken
            // as a choice.
            if (IsPdfAnswerLine(value) || IsPdfExplanationLine(value) || IsPdfScoreLine(value)) return false;

            return Regex.IsMatch(
                value,
                @"^(?:[①②③④⑤⑥⑦⑧⑨⑩]|[⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽]|[㉠㉡㉢㉣㉤]|[㉦㉧㉨㉩㉪㉫㉬㉭]|\(기|[1-9][\.)]|[A-Ea-e][\.)]|[ㄱ-ㅁ]\)|[가나다라마]\))\s*\S+");
        }

        private static bool IsPdfAnswerLine(string line)
        {
            // Matches only at the line start and needs a colon, with an optional topic particle
            // between the label and the colon.
            return Regex.IsMatch(
                line ?? string.Empty,
                @"^(?:정답|답|해답|해당)\s*(?:은|는)?\s*[:：]",
                RegexOptions.IgnoreCase);
        }

        private static bool IsPdfExplanationLine(string line)
        {
            return Regex.IsMatch(
                line ?? string.Empty,
                @"^(?:해설|풀이|설명)\s*[:：]",
                RegexOptions.IgnoreCase);
        }

        private static bool IsPdfScoreLine(string line)
        {
            // Either form counts: a score label with a colon and a number, or a bracketed "[N점]"
            // tag.
            return Regex.IsMatch(
                line ?? string.Empty,
                @"^(?:배점|점수)\s*[:：]\s*\d{1,3}|^\[\s*\d{1,3}\s*점\s*\]",
                RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Works as a small state machine over the block's lines. currentContext moves from
        /// question to choice and then to answer or explain, and unlabelled lines are appended to
        /// whatever the current context is. Returns null when the block does not start with a
        /// question, has no question text, or has fewer than two choices and no answer.
        /// </summary>
        private static AlratraQuizQuestion? ParseStructuredPdfQuestionBlock(List<string> block, int index, string unit, Dictionary<string, string>? globalAnswerKey)
        {
            List<string> cleaned = (block ?? new List<string>()).Select(x => (x ?? string.Empty).Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            // Rejects preamble blocks that SplitPdfQuestionBlocks produced before the first
            // question.
            if (cleaned.Count == 0 || !IsPdfQuestionStart(cleaned[0])) return null;

            string firstLine = cleaned[0];
            // Captures the printed number and the text after it. The index fallback is used only
            // if this match fails.
            Match first = Regex.Match(firstLine, @"^(?:문제\s*)?(?<no>\d{1,3})\s*(?:번)?\s*[:：\.)]?\s*(?<text>.*)$", RegexOptions.IgnoreCase);
            string sourceNo = first.Success ? first.Groups["no"].Value : index.ToString();
            List<string> questionParts = new List<string>();
            if (first.Success && !string.IsNullOrWhiteSpace(first.Groups["text"].Value))
            {
                questionParts.Add(first.Groups["text"].Value.Trim());
            }

            List<AlratraQuizChoice> choices = new List<AlratraQuizChoice>();
            string answerLine = string.Empty;
            string explanationLine = string.Empty;
            // Used when no score line is found, or when TryExtractPdfScore cannot read one.
            int score = 10;
            string currentContext = "question";
            // Choice ids are assigned by position, so at most ten choices are recorded. A later
            // choice line falls through to the continuation handling below.
            string[] labels = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };
            // Maps every way an answer might name a choice (printed mark, ordinal, letter) to its
            // positional id. Keys are compared without regard to case.
            Dictionary<string, string> markMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            for (int i = 1; i < cleaned.Count; i++)
            {
                string line = cleaned[i];
                // An answer-table header inside a block is ignored and does not change context.
                if (IsPdfGlobalAnswerKeyLine(line))
                {
                    continue;
                }
                // Unlabelled lines that follow are appended to the answer until another label
                // appears.
                if (IsPdfAnswerLine(line))
                {
                    answerLine = line;
                    currentContext = "answer";
                    continue;
                }
                if (IsPdfExplanationLine(line))
                {
                    // The line passes through StripPdfLabel once for each of the three explanation
                    // label words.
                    explanationLine = StripPdfLabel(StripPdfLabel(StripPdfLabel(line, "해설"), "풀이"), "설명");
                    currentContext = "explain";
                    continue;
                }
                if (IsPdfScoreLine(line))
                {
                    // The score stays at its previous value when the line yields no positive
                    // number.
                    score = TryExtractPdfScore(line, score);
                    continue;
                }

                // Once the answer or explanation has started, even choice-looking lines are
                // appended to it, so choices printed after an answer are not recorded.
                if (currentContext == "answer")
                {
                    answerLine = (answerLine + " " + line).Trim();
                    continue;
                }
                if (currentContext == "explain")
                {
                    explanationLine = (explanationLine + " " + line).Trim();
                    continue;
                }

                if (IsPdfChoiceLine(line))
                {
                    Match cm = Regex.Match(
                        line,
                        @"^(?<mark>[①②③④⑤⑥⑦⑧⑨⑩]|[⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽]|[㉠㉡㉢㉣㉤]|[㉦㉧㉨㉩㉪㉫㉬㉭]|\(기|[1-9][\.)]|[A-Ea-e][\.)]|[ㄱ-ㅁ]\)|[가나다라마]\))\s*(?<text>.*)$");
                    // The pattern mirrors IsPdfChoiceLine, so the match succeeds. The count check
                    // is what limits the number of choices.
                    if (cm.Success && choices.Count < labels.Length)
                    {
                        // The id comes from order, not from the printed mark. The third choice
                        // gets "C" whether it was printed as ③ or with a Korean letter.
                        string id = labels[choices.Count];
                        string rawMark = cm.Groups["mark"].Value.Trim();
                        string text = cm.Groups["text"].Value.Trim();
                        choices.Add(new AlratraQuizChoice
                        {
                            Id = id,
                            Text = text
                        });
                        // After these three steps, a third choice printed as ③ resolves from "③",
                        // "3" and "C". The ordinal key lets "3" work for marks that
                        // RegisterPdfChoiceMark does not map to numbers.
                        RegisterPdfChoiceMark(markMap, rawMark, id);
                        markMap[id] = id;
                        markMap[(choices.Count).ToString()] = id;
                        currentContext = "choice";
                        continue;
                    }
                }

                // Text before the first choice belongs to the question stem.
                if (currentContext == "question" && choices.Count == 0)
                {
                    questionParts.Add(line);
                    continue;
                }
                if (currentContext == "choice" && choices.Count > 0)
                {
                    // A plain line after a choice continues that choice's text, which handles
                    // choices that wrap onto the next line.
                    choices[choices.Count - 1].Text = (choices[choices.Count - 1].Text + " " + line).Trim();
                    continue;
                }

                // 남은 텍스트는 현재 문맥(정답/해설)에 이어 붙인다.
                if (currentContext == "answer")
                {
                    answerLine = (answerLine + " " + line).Trim();
                }
                else if (currentContext == "explain")
                {
                    explanationLine = (explanationLine + " " + line).Trim();
                }
            }

            // Cleaned by CleanupPdfQuestionText. A block whose stem cleans to empty is dropped.
            string questionText = CleanupPdfQuestionText(string.Join(" ", questionParts));
            if (string.IsNullOrWhiteSpace(questionText)) return null;

            // An inline answer takes precedence. The global key is looked up by the printed number
            // first, then by the block index.
            string ans = ExtractPdfAnswerValue(answerLine);
            if (string.IsNullOrWhiteSpace(ans) && globalAnswerKey != null)
            {
                if (globalAnswerKey.TryGetValue(sourceNo, out var hit)) ans = hit;
                else if (globalAnswerKey.TryGetValue(index.ToString(), out var indexHit)) ans = indexHit;
            }

            // The answer is resolved through markMap, so answers written as marks, numbers or
            // letters all map to positional ids.
            var correctIds = ResolvePdfCorrectChoiceIds(ans, choices, markMap);
            string correct = string.Join(",", correctIds);
            string correctText = string.Join(", ", choices.Where(x => correctIds.Contains(x.Id)).Select(x => x.Text));

            // Two or more choices always produce a choice item, even when no correct id was
            // resolved.
            if (choices.Count >= 2)
            {
                List<string> normalizedChoiceTexts = choices.Select(x => NormalizePdfCompare(x.Text)).ToList();
                // O/X is chosen only for exactly two choices where one normalizes to a positive
                // token and the other to a negative one.
                bool isOx = choices.Count == 2 && normalizedChoiceTexts.Any(IsPositiveOxToken) && normalizedChoiceTexts.Any(IsNegativeOxToken);
                // AcceptedAnswers is filled only when more than one id is correct. QuestionId uses
                // the block index, and SourceQuestionNo keeps the printed number.
                bool isMultipleSelect = correctIds.Count > 1 || LooksLikeMultipleSelectQuestion(questionText, ans);

                return new AlratraQuizQuestion
                {
                    QuestionId = "Q" + index,
                    Type = isOx ? "ox" : (isMultipleSelect ? "multiple_select" : "multiple_choice"),
                    Text = questionText,
                    Choices = choices,
                    CorrectAnswer = correct,
                    CorrectAnswerText = correctText,
                    AcceptedAnswers = correctIds.Count > 1 ? correctIds : null,
                    Score = score,
                    Unit = unit,
                    DifficultyTag = "normal",
                    SourceQuestionNo = sourceNo,
                    SourceExcerpt = CleanupPdfQuestionText(explanationLine)
                };
            }

            // 선택지가 없고 정답이 O/X 또는 단답인 경우
            if (!string.IsNullOrWhiteSpace(ans) && IsPdfOxAnswer(ans))
            {
                // Without printed choices, an O/X answer gets two synthesized choices, with A for
                // O and B for X.
                List<AlratraQuizChoice> oxChoices = new List<AlratraQuizChoice>
                {
                    new AlratraQuizChoice { Id = "A", Text = "O" },
                    new AlratraQuizChoice { Id = "B", Text = "X" }
                };
                string normalizedOxAnswer = NormalizePdfCompare(ans);
                // Any answer that does not normalize to a positive token is marked as X.
                string oxCorrectId = IsPositiveOxToken(normalizedOxAnswer) ? "A" : "B";
                return new AlratraQuizQuestion
                {
                    QuestionId = "Q" + index,
                    Type = "ox",
                    Text = questionText,
                    Choices = oxChoices,
                    CorrectAnswer = oxCorrectId,
                    CorrectAnswerText = oxChoices.First(x => x.Id == oxCorrectId).Text,
                    Score = score,
                    Unit = unit,
                    DifficultyTag = "normal",
                    SourceQuestionNo = sourceNo,
                    SourceExcerpt = CleanupPdfQuestionText(explanationLine)
                };
            }

            // Any other non-empty answer becomes a short-answer item.
            if (!string.IsNullOrWhiteSpace(ans))
            {
                // Alternatives are split on commas, slashes, semicolons and two Korean "or" words,
                // then de-duplicated without regard to case. For example, "H2O / water" gives two
                // accepted answers, and the first becomes CorrectAnswer.
                var shortAnswers = Regex.Split(ans, @"\s*(?:,|/|또는|혹은|;)\s*").Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                return new AlratraQuizQuestion
                {
                    QuestionId = "Q" + index,
                    Type = "short_answer",
                    Text = questionText,
                    CorrectAnswer = shortAnswers.FirstOrDefault() ?? ans,
                    CorrectAnswerText = shortAnswers.FirstOrDefault() ?? ans,
                    AcceptedAnswers = shortAnswers.Count > 0 ? shortAnswers : new List<string>{ ans },
                    GradingPolicy = new AlratraQuizGradingPolicy { Trim = true, CaseInsensitive = true, IgnoreSpaces = true },
                    Score = score,
                    Unit = unit,
                    DifficultyTag = "normal",
                    SourceQuestionNo = sourceNo,
                    SourceExcerpt = CleanupPdfQuestionText(explanationLine)
                };
            }

            // Reached when there are fewer than two choices and no answer from the block or the
            // global key.
            return null;
        }

        /// <summary>
        /// Makes two passes. The first is line-based and parses from the first header line that
        /// yields pairs. The second flattens the whole text and tries header occurrences from the
        /// last one backwards. The second pass runs only if the first found nothing.
        /// </summary>
        private static Dictionary<string, string> ExtractPdfGlobalAnswerKeyFromRawText(string rawText)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(rawText)) return result;

            // 1차: 줄바꿈이 유지되는 경우
            string normalized = (rawText ?? string.Empty).Replace("\r\n", "\n").Replace("\r", "\n");
            // The same per-line cleanup as NormalizePdfExamLines, but without the inserted breaks.
            List<string> lines = normalized.Split('\n')
                .Select(x => Regex.Replace((x ?? string.Empty).Replace('\u00A0', ' ').Trim(), @"\s+", " ").Trim())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();

            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i];
                if (!IsPdfAnswerKeyHeaderLine(line)) continue;

                // Everything from the header to the end of the text is joined, so pairs spread
                // over several lines are parsed together.
                string tail = string.Join(" ", lines.Skip(i));
                Dictionary<string, string> local = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                ParsePdfAnswerKeyPairs(tail, local);
                if (local.Count > 0)
                {
                    foreach (var kv in local) result[kv.Key] = kv.Value;
                    break;
                }
            }

            // 2차: 줄바꿈이 망가졌어도 페이지 전체 원문에서 '빠른 정답' 마지막 등장부터 파싱한다.
            if (result.Count == 0)
            {
                // Used when line breaks are unreliable: all whitespace collapses into one line.
                string flat = Regex.Replace(normalized, @"\s+", " ").Trim();
                MatchCollection headers = Regex.Matches(flat, @"(?:빠른\s*정답|정답표|답안표|답안|정답\s*목록)\s*[:：]?", RegexOptions.IgnoreCase);
                // Walks backwards so the last header that yields pairs wins over earlier ones.
                for (int h = headers.Count - 1; h >= 0; h--)
                {
                    // Parsing runs from the header to the end of the flattened text.
                    string tail = flat.Substring(headers[h].Index).Trim();
                    Dictionary<string, string> local = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    ParsePdfAnswerKeyPairs(tail, local);
                    if (local.Count > 0)
                    {
                        foreach (var kv in local) result[kv.Key] = kv.Value;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Works on lines that are already split. Collection starts at the first header line and
        /// takes every later line, including further headers, and the result is parsed once at the
        /// end.
        /// </summary>
        private static Dictionary<string, string> ExtractPdfGlobalAnswerKey(List<string> lines)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (lines == null || lines.Count == 0) return result;

            StringBuilder tail = new StringBuilder();
            bool collecting = false;
            foreach (string raw in lines)
            {
                string line = (raw ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(line)) continue;

                if (IsPdfAnswerKeyHeaderLine(line))
                {
                    collecting = true;
                    if (tail.Length > 0) tail.Append(' ');
                    tail.Append(line);
                    continue;
                }

                if (collecting)
                {
                    if (tail.Length > 0) tail.Append(' ');
                    tail.Append(line);
                }
            }

            if (tail.Length > 0)
            {
                ParsePdfAnswerKeyPairs(tail.ToString(), result);
            }
            return result;
        }

        /// <summary>
        /// Strips one leading header or answer label, then matches pairs in sequence. Each pair is
        /// a number, an optional "번" and separator, and an answer that starts with a mark. The
        /// answer ends at a position where whitespace, another number and a mark follow, or at the
        /// end.
        /// </summary>
        private static void ParsePdfAnswerKeyPairs(string line, Dictionary<string, string> result)
        {
            if (string.IsNullOrWhiteSpace(line) || result == null) return;
            string work = Regex.Replace(line, @"^(?:빠른\s*정답|정답표|답안표|답안|정답\s*목록|정답|답)\s*[:：]?\s*", string.Empty, RegexOptions.IgnoreCase).Trim();
            work = Regex.Replace(work, @"\s+", " ").Trim();
            if (string.IsNullOrWhiteSpace(work)) return;

            string markPattern = @"(?:[①②③④⑤⑥⑦⑧⑨⑩]|[㉠㉡㉢㉣㉤]|[㉦㉧㉨㉩㉪㉫㉬㉭]|\(기|[A-Ea-e]|[1-9]|[ㄱ-ㅁ]|[가나다라마]|O|X|○|×|참|거짓|맞다|틀리다)";
            // The same mark alternation is used three times: for the answer's first token, as a
            // stop condition inside the answer, and in the closing lookahead.
            string pattern = @"(?<no>\d{1,3})\s*(?:번)?\s*[:：\.)\-]?\s*(?<ans>" + markPattern + @"(?:\s*(?:(?!\s+\d{1,3}\s*(?:번)?\s*[:：\.)\-]?\s*" + markPattern + @").)+)?)(?=\s+\d{1,3}\s*(?:번)?\s*[:：\.)\-]?\s*" + markPattern + @"|$)";

            foreach (Match m in Regex.Matches(work, pattern, RegexOptions.IgnoreCase))
            {
                string no = m.Groups["no"].Value.Trim();
                string ans = m.Groups["ans"].Value.Trim();
                ans = Regex.Replace(ans, @"\s+", " ").Trim();
                if (!string.IsNullOrWhiteSpace(no) && !string.IsNullOrWhiteSpace(ans))
                {
                    // A later pair with the same number overwrites an earlier one.
                    result[no] = ans;
                }
            }
        }

        /// <summary>
        /// Recognises three forms: a header on its own, a header directly followed by a first
        /// number-mark pair, and an answer label followed by several pairs.
        /// </summary>
        private static bool IsPdfAnswerKeyHeaderLine(string line)
        {
            string value = (line ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(value)) return false;

            // 빠른 정답/정답표/답안표 헤더만 있는 줄, 또는 헤더와 같은 줄에 첫 정답쌍이 있는 줄은 정답키 시작으로 본다.
            if (Regex.IsMatch(value, @"^(?:빠른\s*정답|정답표|답안표|답안|정답\s*목록)\s*[:：]?\s*$", RegexOptions.IgnoreCase)) return true;
            // A header followed by whitespace and a first pair on the same line.
            if (Regex.IsMatch(value, @"^(?:빠른\s*정답|정답표|답안표|답안|정답\s*목록)\s*[:：]?\s+\d{1,3}\s*(?:번)?\s*[:：\.)\-]?\s*(?:[①②③④⑤⑥⑦⑧⑨⑩]|[㉠㉡㉢㉣㉤]|[㉦㉧㉨㉩㉪㉫㉬㉭]|\(기|[A-Ea-e]|[1-9]|[ㄱ-ㅁ]|[가나다라마]|O|X|○|×|참|거짓|맞다|틀리다)", RegexOptions.IgnoreCase)) return true;

            // 일부 PDF/TXT는 '정답: 1 ① 2 ③'처럼 한 줄에 번호별 정답 쌍을 여러 개 붙여 두기도 한다.
            if (Regex.IsMatch(value, @"^(?:정답|답)\s*[:：]\s*(?:\d{1,3}\s*(?:번)?\s*[:：\.)\-]?\s*(?:[①②③④⑤⑥⑦⑧⑨⑩]|[㉠㉡㉢㉣㉤]|[㉦㉧㉨㉩㉪㉫㉬㉭]|\(기|[A-Ea-e]|[1-9]|[ㄱ-ㅁ]|[가나다라마]|O|X|○|×|참|거짓|맞다|틀리다)\s*){2,}", RegexOptions.IgnoreCase)) return true;

            return false;
        }

        /// <summary>
        /// Used by both the splitter and the block parser, so both follow the header rules above.
        /// </summary>
        private static bool IsPdfGlobalAnswerKeyLine(string line)
        {
            return IsPdfAnswerKeyHeaderLine(line);
        }

        /// <summary>
        /// Tries "N점" first and then a score label with a colon. Zero is rejected, so "[3점]" gives
        /// 3, while a score label with 0 keeps the fallback.
        /// </summary>
        private static int TryExtractPdfScore(string line, int fallback)
        {
            Match m = Regex.Match(line ?? string.Empty, @"(\d{1,3})\s*점", RegexOptions.IgnoreCase);
            if (m.Success && int.TryParse(m.Groups[1].Value, out int v) && v > 0)
            {
                return v;
            }
            m = Regex.Match(line ?? string.Empty, @"(?:배점|점수)\s*[:：]\s*(\d{1,3})", RegexOptions.IgnoreCase);
            if (m.Success && int.TryParse(m.Groups[1].Value, out v) && v > 0)
            {
                return v;
            }
            return fallback;
        }

        /// <summary>
        /// Adds lookup keys for one choice. The raw mark is always a key. Circled digits also add
        /// their ordinal, and circled or syllable Korean letters add the plain letter and its
        /// ordinal. The leading simple character is added in upper case.
        /// </summary>
        private static void RegisterPdfChoiceMark(Dictionary<string, string> map, string mark, string id)
        {
            if (map == null || string.IsNullOrWhiteSpace(mark) || string.IsNullOrWhiteSpace(id)) return;
            map[mark] = id;

            string m = mark.Trim();
            // A circled digit's position gives its ordinal, so ③ also registers "3".
            int circled = "①②③④⑤⑥⑦⑧⑨⑩".IndexOf(m.Length > 0 ? m[0] : '\0');
            if (circled >= 0) map[(circled + 1).ToString()] = id;
            if (m.StartsWith("㉠")) { map["ㄱ"] = id; map["1"] = id; }
            if (m.StartsWith("㉡")) { map["ㄴ"] = id; map["2"] = id; }
            if (m.StartsWith("㉢")) { map["ㄷ"] = id; map["3"] = id; }
            if (m.StartsWith("㉣")) { map["ㄹ"] = id; map["4"] = id; }
            if (m.StartsWith("㉤")) { map["ㅁ"] = id; map["5"] = id; }
            if (m.StartsWith("가")) { map["가"] = id; map["1"] = id; }
            if (m.StartsWith("나")) { map["나"] = id; map["2"] = id; }
            if (m.StartsWith("다")) { map["다"] = id; map["3"] = id; }
            if (m.StartsWith("라")) { map["라"] = id; map["4"] = id; }
            if (m.StartsWith("마")) { map["마"] = id; map["5"] = id; }
            // These marks have no ordinal mapping, so they are registered only under the trimmed
            // mark itself.
            if (m.StartsWith("㉦") || m.StartsWith("㉧") || m.StartsWith("㉨") || m.StartsWith("㉩") || m.StartsWith("㉪") || m.StartsWith("㉫") || m.StartsWith("㉬") || m.StartsWith("㉭") || m.StartsWith("(기"))
            {
                map[m] = id;
            }
            Match simple = Regex.Match(m, @"^([1-9A-Ea-eㄱ-ㅁ가나다라마])");
            // For example, "b)" also registers "B", and "2)" also registers "2".
            if (simple.Success) map[simple.Groups[1].Value.ToUpperInvariant()] = id;
        }

        /// <summary>
        /// Removes a leading answer label, then drops any explanation or score label and everything
        /// after it. For example, an answer label with "② 배점: 5" reduces to "②".
        /// </summary>
        private static string ExtractPdfAnswerValue(string answerLine)
        {
            if (string.IsNullOrWhiteSpace(answerLine)) return string.Empty;
            string work = answerLine.Trim();
            work = Regex.Replace(work, @"^(?:정답|답|해답|해당)\s*(?:은|는)?\s*[:：]?\s*", string.Empty, RegexOptions.IgnoreCase).Trim();
            work = Regex.Replace(work, @"\s*(?:해설|풀이|설명)\s*[:：].*$", string.Empty, RegexOptions.IgnoreCase).Trim();
            work = Regex.Replace(work, @"\s*(?:배점|점수)\s*[:：]?\s*\d+.*$", string.Empty, RegexOptions.IgnoreCase).Trim();
            return work;
        }
    }
}
