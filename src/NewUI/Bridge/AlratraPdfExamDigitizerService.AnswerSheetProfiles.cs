/*
 * Turns raw exam text into one answer-sheet profile per question. BuildStrictPdfQuestionBlocks
 * cuts the text before any answer-key section and groups lines under numbered question starts.
 * BuildPdfAnswerSheetProfiles then walks numbers 1 to expected, skips title and answer-key blocks,
 * and counts choice lines whose marks OCR lost. It picks a type by rules, which a pattern-store
 * recommendation may replace once it passes the confidence checks. The recommendation path maps a
 * preset's UI model to a question type and rewrites the shared label list in place. Labels come
 * from marks in the text, from the preset, or from default labels sized to the structural choice
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using Newtonsoft.Json;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Keeps only choices whose whole trimmed text is a bare mark, normalised by
        /// NormalizePdfChoiceMarkForAnswerSheet. A bare mark is a circled digit, a parenthesised
        /// digit, a circled jamo, or a single jamo, syllable, letter or digit with an optional dot
        /// or bracket. A choice with content such as "① 사과" is not a label and is skipped. A null
        /// source or null Choices gives an empty list.
        /// </summary>
        private static List<string> ExtractAnswerSheetChoiceLabels(AlratraQuizQuestion source)
        {
            var labels = new List<string>();
            if (source?.Choices == null) return labels;

            foreach (var c in source.Choices)
            {
                // A null choice or null text counts as empty and is skipped.
                var t = (c?.Text ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(t)) continue;

                if (Regex.IsMatch(t, @"^(?:[①②③④⑤⑥⑦⑧⑨⑩]|[⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽]|[㉠㉡㉢㉣㉤]|[ㄱ-ㅁ가나다라마A-Ea-e1-9]\s*[\.\)）]?|[ㄱ-ㅁ]|[가나다라마]|[A-Ea-e]|[1-9])$"))
                    labels.Add(NormalizePdfChoiceMarkForAnswerSheet(t));
            }

            // After normalisation, duplicates are dropped ignoring case and the first occurrence
            // wins. At most ten labels survive, which matches the ten ids
            // BuildChoiceListFromLabels can assign.
            return labels.Distinct(StringComparer.OrdinalIgnoreCase).Take(10).ToList();
        }

        /// <summary>
        /// Pairs the i-th label with the i-th id letter, so labels ①, ②, ③ become A/①, B/②, C/③.
        /// Labels past the tenth get no entry.
        /// </summary>
        private static List<AlratraQuizChoice> BuildChoiceListFromLabels(List<string> labels)
        {
            var ids = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };
            var list = new List<AlratraQuizChoice>();
            for (int i = 0; i < labels.Count && i < ids.Length; i++)
            {
                list.Add(new AlratraQuizChoice
                {
                    Id = ids[i],
                    Text = labels[i]
                });
            }
            return list;
        }

        /// <summary>
        /// Makes count choices labelled ① onward with ids A onward. Count is capped at six, and a
        /// zero or negative count yields an empty list.
        /// </summary>
        private static List<AlratraQuizChoice> BuildDefaultChoiceList(int count)
        {
            var ids = new[] { "A", "B", "C", "D", "E", "F" };
            var labels = new[] { "①", "②", "③", "④", "⑤", "⑥" };
            var list = new List<AlratraQuizChoice>();
            for (int i = 0; i < count && i < ids.Length; i++)
            {
                list.Add(new AlratraQuizChoice { Id = ids[i], Text = labels[i] });
            }
            return list;
        }

        /// <summary>
        /// PDF 저장/재계산용 강제 번호 분리.
        /// "1 " 또는 "1." 형태의 독립 번호를 기준으로 문항 블록을 만든다.
        /// </summary>
        private static Dictionary<int, List<string>> BuildStrictPdfQuestionBlocks(string rawText)
        {
            // Each key holds the same list object that later lines are appended to, so a block
            // keeps growing until the next accepted question start.
            var map = new Dictionary<int, List<string>>();
            if (string.IsNullOrWhiteSpace(rawText)) return map;

            // Unifies line endings, turns non-breaking spaces into spaces, collapses whitespace
            // runs and drops blank lines, so the start patterns always see single-spaced, trimmed
            // lines.
            var lines = (rawText ?? string.Empty)
                .Replace("\r\n", "\n")
                .Replace("\r", "\n")
                .Split('\n')
                .Select(x => Regex.Replace((x ?? string.Empty).Replace("\u00A0", " ").Trim(), @"\s+", " ").Trim())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();

            // 빠른 정답표/해설 시작점 뒤는 문항으로 추출하지 않는다.
            int answerSectionStart = FindPdfAnswerSectionStart(lines);
            // The cut happens before scanning, so quick-answer lines such as "1. ④" cannot open
            // question blocks.
            if (answerSectionStart >= 0)
                lines = lines.Take(answerSectionStart).ToList();

            List<string> current = null;
            int currentNo = 0;

            foreach (var line in lines)
            {
                var m = MatchStrictPdfQuestionStartFromRawLine(line);
                // A start line opens a block only when its number lies in 1..100. A line such as
                // "150. 다음" falls through and is appended to the current block as body text.
                if (m.Success && int.TryParse(m.Groups["no"].Value, out int no) && no > 0 && no <= 100)
                {
                    currentNo = no;
                    current = new List<string> { line };
                    // If the same number starts twice, the later block replaces the earlier one in
                    // the map, and the earlier lines are lost from the result.
                    map[currentNo] = current;
                    continue;
                }

                // Lines before the first accepted start have no block and are discarded.
                if (current != null)
                    current.Add(line);
            }

            // 줄 단위로 실패하면 원문 전체를 다시 보수적으로 나눈다.
            if (map.Count == 0)
            {
                // The fallback repeats the same answer-key cut and scan over the lines
                // NormalizePdfExamLines produces. currentNo is reassigned before every use, so the
                // value carried over does no harm.
                var fullLines = NormalizePdfExamLines(rawText);
                answerSectionStart = FindPdfAnswerSectionStart(fullLines);
                if (answerSectionStart >= 0)
                    fullLines = fullLines.Take(answerSectionStart).ToList();

                current = null;
                foreach (var line in fullLines)
                {
                    var m = MatchStrictPdfQuestionStartFromRawLine(line);
                    if (m.Success && int.TryParse(m.Groups["no"].Value, out int no) && no > 0 && no <= 100)
                    {
                        currentNo = no;
                        current = new List<string> { line };
                        map[currentNo] = current;
                        continue;
                    }

                    if (current != null)
                        current.Add(line);
                }
            }

            return map;
        }

        /// <summary>
        /// Tries the patterns in a fixed order and returns the first success; its "no" group holds
        /// the number. The order is "문제 3" or "문항 3", then "3번", then "3." (not "3.5"), and last
        /// "3 다음…", where the dot is missing but a question cue word follows. Every pattern demands
        /// content after the number, so a bare "3" or "3." line never starts a question.
        /// </summary>
        private static Match MatchStrictPdfQuestionStartFromRawLine(string line)
        {
            var s = (line ?? string.Empty).Trim();
            // The pattern can never match, so this returns a failed Match rather than null, and
            // callers only test Success.
            if (string.IsNullOrWhiteSpace(s)) return Regex.Match(string.Empty, "a^");

            // 보기 안의 "1) 초등..." 같은 항목은 문항 시작이 아니다.
            if (Regex.IsMatch(s, @"^\d{1,3}\)\s*\S+")) return Regex.Match(string.Empty, "a^");

            // 명시형
            var m = Regex.Match(s, @"^(?:문제|문항)\s*(?<no>\d{1,3})\s*(?:번)?\s*[:：\.]?\s*\S+", RegexOptions.IgnoreCase);
            if (m.Success) return m;

            // Example: "12번: 다음 식을" matches here with no = 12.
            m = Regex.Match(s, @"^(?<no>\d{1,3})\s*번\s*[:：\.]?\s*\S+", RegexOptions.IgnoreCase);
            if (m.Success) return m;

            // Example: "7. 다음 중" gives no = 7. The "1)" rejection above has already run, so a line
            // like "7) 사과" never reaches this point, and a decimal such as "3.5 cm" is no start.
            m = Regex.Match(s, @"^(?<no>\d{1,3})\s*\.(?!\d)\s*\S+", RegexOptions.IgnoreCase);
            if (m.Success) return m;

            // OCR에서 번호 뒤 점이 사라지는 경우 보완.
            return Regex.Match(s, @"^(?<no>\d{1,3})\s+(?:다음|빈칸|계산|그림|보기|옳|알맞|구하|무엇|어느)", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Visits only numbers 1 through expected, so blocks numbered above expected are ignored
        /// and missing numbers get no profile. Null or empty blocks, or an expected of zero or
        /// less, return an empty dictionary.
        /// </summary>
        private static Dictionary<int, PdfAnswerSheetQuestionProfile> BuildPdfAnswerSheetProfiles(Dictionary<int, List<string>> blocks, int expected)
        {
            var result = new Dictionary<int, PdfAnswerSheetQuestionProfile>();
            if (blocks == null || blocks.Count == 0 || expected <= 0) return result;

            PdfAnswerSamplePatternStore patternStore = null;
            // If the store constructor throws, patternStore stays null. RecommendPdfAnswerTypeByDb
            // then returns null, so every question falls back to rule inference.
            try { patternStore = new PdfAnswerSamplePatternStore(); } catch { }

            // Holds one entry per visited question for the final log, and only the first 100 are
            // logged.
            var debug = new List<string>();

            for (int no = 1; no <= expected; no++)
            {
                if (!blocks.TryGetValue(no, out var block) || block == null || block.Count == 0) continue;

                var labels = ExtractChoiceLabelsFromRawQuestionBlock(block);
                // Labels come from the raw lines, while this single-space joined text feeds every
                // keyword and pattern check below.
                var text = string.Join(" ", block);

                // A skipped block gets no profile at all, not an empty one.
                if (IsPageTitleOrNumberListOnlyBlock(text))
                {
                    debug.Add($"Q{no}:skip=page_title_or_number_list");
                    continue;
                }

                // InferOcrBrokenChoiceLineCount returns only 0, 4 or 5. Whenever the count is at
                // least 4, the expression structuralChoiceCount >= 5 ? 5 : 4 equals the count
                // itself.
                int structuralChoiceCount = InferOcrBrokenChoiceLineCount(block, text);
                // Labels are rebuilt to the structural count when too few marks were read or when
                // the read marks disagree. For example, marks ①② with five short choice lines
                // become five default labels.
                if (labels.Count < 2 && structuralChoiceCount >= 4)
                    labels = BuildDefaultChoiceLabels(structuralChoiceCount >= 5 ? 5 : 4);
                else if (labels.Count >= 2 && structuralChoiceCount >= 4 && labels.Count != structuralChoiceCount)
                    labels = BuildDefaultChoiceLabels(structuralChoiceCount >= 5 ? 5 : 4);

                string questionType = InferAnswerSheetTypeFromRawBlock(text, labels);
                // Records where the decision came from; later steps extend it with suffixes.
                string source = labels.Count >= 2 ? "direct_choice_labels" : "rule_basic";
                string memo = string.Empty;

                // 문항 DB 기반 추천:
                // 문항 블록이 DB 판단에 쓸 만할 때만 추천을 받고, 신뢰도가 기준 이상이면 유형을 바꾼다.
                bool dbAllowed = IsUsableQuestionBlockForDb(text, labels, structuralChoiceCount);
                // Only blocks accepted by IsUsableQuestionBlockForDb get a recommendation. A null
                // result and a result without a hit both take the else branch.
                var rec = dbAllowed ? RecommendPdfAnswerTypeByDb(patternStore, no, text, labels, structuralChoiceCount) : null;
                if (rec != null && rec.HasRecommendation)
                {
                    string mapped = MapPdfPresetToQuestionType(rec, text, labels);
                    // The threshold depends on the mapped type and on the larger of the label
                    // count and the structural count.
                    double threshold = GetPdfQuestionDbConfidenceThreshold(mapped, Math.Max(labels.Count, structuralChoiceCount));
                    // A DB type wins only if it maps to a known type and meets the threshold. In
                    // addition, the rule result must be weak (short_answer or fewer than two
                    // labels), or confidence must be at least 0.55, or the DB type must be a
                    // choice type or ox_group. Example: a rule multiple_choice with four labels
                    // against DB short_answer at 0.50 with threshold 0.40 is rejected; the same at
                    // 0.60 is accepted.
                    bool acceptDb = !string.IsNullOrWhiteSpace(mapped) && rec.Confidence >= threshold &&
                                    (questionType == "short_answer" || labels.Count < 2 || rec.Confidence >= 0.55 ||
                                     mapped == "multiple_choice" || mapped == "multiple_select" || mapped == "ox_group");

                    if (acceptDb)
                    {
                        questionType = mapped;
                        // ApplyPresetLabels clears and refills labels in place, so the same list
                        // object continues into the steps below.
                        ApplyPresetLabels(rec, text, labels);

                        if (questionType == "multiple_choice" || questionType == "multiple_select")
                        {
                            int presetCount = rec.Preset?.ChoiceLabels?.Count ?? 0;
                            // For choice types, a structural count overrides the labels.
                            // Otherwise, with fewer than two labels, the preset label count is
                            // used with a floor of four and a cap of five. Preset count 3 gives 4,
                            // 7 gives 5, and no preset labels gives 5.
                            if (structuralChoiceCount >= 4) labels = BuildDefaultChoiceLabels(structuralChoiceCount >= 5 ? 5 : 4);
                            else if (labels.Count < 2)
                            {
                                int wanted = presetCount >= 2 ? presetCount : 5;
                                labels = BuildDefaultChoiceLabels(wanted >= 5 ? 5 : Math.Max(4, wanted));
                            }
                        }

                        source = "question_db_match";
                        // Confidence is shown as a rounded percentage, so 0.734 appears as 73%.
                        memo = $"문항DB {rec.PresetName}({Math.Round(rec.Confidence * 100)}%) - {rec.Reason}";
                    }

                    debug.Add($"Q{no}:hit={rec.HasRecommendation}:conf={Math.Round(rec.Confidence * 100)}:threshold={Math.Round(threshold * 100)}:preset={rec.PresetId}:mapped={mapped}:structChoice={structuralChoiceCount}:labels={labels.Count}:final={questionType}:src={source}:reason={ShortLogText(rec.Reason, 80)}");
                }
                else
                {
                    // Records whether the block was even eligible, which separates "not asked"
                    // from "asked but no hit".
                    debug.Add($"Q{no}:hit=0:dbAllowed={dbAllowed}:structChoice={structuralChoiceCount}:labels={labels.Count}:final={questionType}:src={source}");
                }

                // 정답표 구조 보정:
                // OCR이 선택지 라벨을 깨뜨려도, 짧은 보기 줄이 여러 개 이어지는 블록은
                // short_answer 로 새지 않게 객관식으로 맞춘다.
                if ((questionType == "short_answer" || labels.Count < 2) && structuralChoiceCount >= 4)
                {
                    // This runs after the DB step, so even an accepted DB short_answer becomes
                    // multiple_choice when four or more structural choice lines exist.
                    questionType = "multiple_choice";
                    labels = BuildDefaultChoiceLabels(structuralChoiceCount >= 5 ? 5 : 4);
                    // A rule-only source becomes question_db_structural_choice, and any other
                    // source gets a structural suffix appended. A memo from an accepted
                    // recommendation is kept.
                    source = string.IsNullOrWhiteSpace(source) || source == "rule_basic" ? "question_db_structural_choice" : source + "+structural_choice";
                    if (string.IsNullOrWhiteSpace(memo))
                        memo = $"문항DB 구조단서: OCR 선택지 라벨 깨짐, 짧은 보기 {structuralChoiceCount}개 연속";
                }

                // 객관식 라벨 수가 구조 개수와 다르면 구조 개수에 맞춰 채운다.
                if ((questionType == "multiple_choice" || questionType == "multiple_select") && structuralChoiceCount >= 4 && labels.Count != structuralChoiceCount)
                {
                    // Whenever choice labels still differ from a structural count of four or five,
                    // they are resized, and the source gains a label-count suffix.
                    labels = BuildDefaultChoiceLabels(structuralChoiceCount >= 5 ? 5 : 4);
                    source = string.IsNullOrWhiteSpace(source) ? "structural_choice_label_fix" : source + "+label_count_fix";
                }

                // BlockLines refers to the block list from the input map itself, not a copy, so
                // edits to either are shared.
                result[no] = new PdfAnswerSheetQuestionProfile
                {
                    No = no,
                    QuestionType = questionType,
                    ChoiceLabels = labels,
                    BlockLines = block,
                    DetectionSource = source,
                    RecommendationMemo = memo
                };
            }

            // dbHits counts every source containing question_db, which includes the
            // structural-choice fallback and not only accepted recommendations.
            LogPdfAnswerSheetAnalysis("question_db_profile_match", string.Empty, new
            {
                expected,
                blocks = blocks.Count,
                dbHits = result.Values.Count(x => (x.DetectionSource ?? string.Empty).Contains("question_db")),
                debug = string.Join(" | ", debug.Take(100))
            });

            return result;
        }

        /// <summary>
        /// Rejections come first and each returns false: answer or solution pages, text ending in
        /// three or more one- or two-digit numbers, exam title words without a question cue, and
        /// text that LooksEncodedOrBroken flags. After that, two labels or a structural count of
        /// four is enough; otherwise a cue word or a question mark is required.
        /// </summary>
        private static bool IsUsableQuestionBlockForDb(string blockText, List<string> labels, int structuralChoiceCount)
        {
            var text = Regex.Replace(blockText ?? string.Empty, @"\s+", " ").Trim();
            if (string.IsNullOrWhiteSpace(text)) return false;

            // 앞쪽 답안 예시/해설 페이지가 문항으로 섞이면 OX/숫자 패턴이 과도하게 잡힌다.
            if (IsAnswerOrSolutionPageBlock(text)) return false;

            // 페이지 상단 타이틀 + 출제번호 모음은 DB 패턴 판단 대상이 아니다.
            // 예: "... 출제 : 1 2 3 4 5" 가 Q1의 정답 예시로 잡히는 문제 차단.
            if (Regex.IsMatch(text, @"(?:출제\s*:\s*)?(?:(?<!\d)0?\d{1,2}(?!\d)\s*){3,}$")) return false;
            // Example: "1학기 중간고사 수학" has a title word and no cue word, so it is rejected, while a
            // block ending "알맞은 것은?" passes this check.
            if (Regex.IsMatch(text, @"(?:중간고사|기말고사|단원평가|빠른\s*정답|해설\s*출제)") && !Regex.IsMatch(text, @"(무엇|어느|알맞|고르|구하|쓰|표|값|개수|크기|비교|계산|풀이|입니까|인가요|하시오|하세요|\?)"))
                return false;

            // 인코딩이 깨진 원문은 문항DB 추천 금지
            if (LooksEncodedOrBroken(text)) return false;

            bool hasChoiceSignal = labels != null && labels.Count >= 2;
            bool hasStructuralChoice = structuralChoiceCount >= 4;
            bool hasQuestionSignal = Regex.IsMatch(text, @"(무엇|어느|알맞|고르|구하|쓰|표|값|개수|크기|비교|계산|풀이|입니까|인가요|하시오|하세요|\?)");

            if (hasChoiceSignal || hasStructuralChoice) return true;
            return hasQuestionSignal;
        }

        /// <summary>
        /// Empty text and answer pages count as skippable. Everything through the first "출제:" or
        /// "문제:" is removed. If what remains is only digits and spaces holding at least two
        /// numbers, the block is a number list: "기말고사 출제: 1 2 3" leaves "1 2 3". Without such a
        /// marker the whole text is tested, so a block of just "4 5" is skipped too.
        /// </summary>
        private static bool IsPageTitleOrNumberListOnlyBlock(string text)
        {
            var q = Regex.Replace(text ?? string.Empty, @"\s+", " ").Trim();
            if (string.IsNullOrWhiteSpace(q)) return true;
            if (IsAnswerOrSolutionPageBlock(q)) return true;

            // 출제: 1 2 3 4 5, 문제 : 1 2 3 형태
            var stripped = Regex.Replace(q, @"^.*?(?:출제\s*[:：]|문제\s*[:：])", string.Empty, RegexOptions.IgnoreCase).Trim();
            // An empty nonDigit means stripped holds nothing but digits and whitespace.
            var nonDigit = Regex.Replace(stripped, @"[0-9\s]+", string.Empty);
            if (stripped.Length > 0 && nonDigit.Length == 0 && Regex.Matches(stripped, @"\d{1,2}").Count >= 2)
                return true;

            // 페이지 타이틀 + 출제번호만 있고 문장성이 없는 경우
            if (Regex.IsMatch(q, @"(?:중간고사|기말고사|단원평가).*(?:출제\s*[:：])?(?:\s*0?\d{1,2}){2,}\s*$") &&
                !Regex.IsMatch(q, @"(무엇|어느|알맞|고르|구하|쓰|표|값|개수|크기|비교|계산|입니까|인가요|하시오|하세요|\?)"))
                return true;

            return false;
        }

        /// <summary>
        /// Returns true on any of four signs, checked in order. They are answer-key or solution
        /// keywords, a "1." mark followed later by a "2." mark, three or more numbered single
        /// marks, or two or more "N. 정답" entries. Example: "1. ④ 2. ⑤ 3. ①" meets the pair test at
        /// once. Empty text returns false here.
        /// </summary>
        private static bool IsAnswerOrSolutionPageBlock(string text)
        {
            var t = Regex.Replace(text ?? string.Empty, @"\s+", " ").Trim();
            if (string.IsNullOrWhiteSpace(t)) return false;

            // 빠른 정답표/답안 표/해설 출제/답안 3세트 이상은 문제 블록이 아니다.
            if (Regex.IsMatch(t, @"(?:빠른\s*정답|정답\s*표|답안\s*표|해설\s*출제|\-\s*해설)", RegexOptions.IgnoreCase))
                return true;

            // 1. ④ 2. ⑤ 3. ① 4. ... 유형은 실제 객관식 문항의 1. 2. 선택지 패턴과 충돌하지 않도록
            // 반드시 "① 내용"이 아니라 단독 정답 기호 뒤에서 끝나는 형태일 때만 답안으로 본다.
            if (Regex.IsMatch(t, @"(?:^|\s)0?1\s*[\.:：\)]\s*(?:정답\s*)?[①②③④⑤1-5](?:\s|$).*(?:^|\s)0?2\s*[\.:：\)]\s*(?:정답\s*)?[①②③④⑤1-5]", RegexOptions.IgnoreCase))
                return true;

            // 정답기호가 붙은 1.~N. 번호 3개 이상 → 답안 예시/정답표
            int standaloneAnswerCount = Regex.Matches(t, @"(?:^|\s)0?\d{1,2}\s*[\.:：\)]\s*(?:정답\s*)?[①②③④⑤1-5](?=\s|$)", RegexOptions.IgnoreCase).Count;
            // A mark counts only when whitespace or the end follows it. So "1. ④ 2. ② 3. ①" gives
            // 3, while "1.④사과" gives none.
            if (standaloneAnswerCount >= 3) return true;

            // 단원 시험의 "N. 정답 ④" 형태도 답안 예시
            int explicitAnswerCount = Regex.Matches(t, @"(?:^|\s)0?\d{1,2}\s*[\.:：\)]\s*정답\s*(?:[①②③④⑤1-5]|풀이\s*참조)", RegexOptions.IgnoreCase).Count;
            // Two explicit answers are enough, each being a mark or the see-solution phrase after
            // 정답.
            if (explicitAnswerCount >= 2) return true;

            return false;
        }

        /// <summary>
        /// Builds a feature from the block text and a cue list. The cues are image cues inferred
        /// from the text and labels, the non-blank labels themselves, and four fixed choice cues
        /// when the structural count is at least four. Cues are deduplicated ignoring case. Any
        /// exception, including one from Recommend, yields null, which the caller handles like no
        /// hit.
        /// </summary>
        private static PdfAnswerRecommendation RecommendPdfAnswerTypeByDb(PdfAnswerSamplePatternStore recommender, int no, string blockText, List<string> labels, int structuralChoiceCount)
        {
            if (recommender == null) return null;
            try
            {
                var cue = new List<string>();
                var joinedLabels = labels == null ? string.Empty : string.Join(" ", labels);

                // 이미지 관련 단서를 추천 힌트로 함께 넘긴다.
                cue.AddRange(PdfAnswerSamplePatternStore.InferImageCues(blockText ?? string.Empty, joinedLabels, string.Empty) ?? new List<string>());
                if (labels != null) cue.AddRange(labels.Where(x => !string.IsNullOrWhiteSpace(x)));

                // OCR 라벨이 깨져도 구조 선택지가 명확하면 객관식 계열이 잡히도록 구조 단서를 함께 준다.
                if (structuralChoiceCount >= 4)
                {
                    // These cues carry the structural evidence to the store even when labels is
                    // empty because OCR lost every mark.
                    cue.Add("선택지");
                    cue.Add("객관식");
                    cue.Add($"보기{structuralChoiceCount}개");
                    cue.Add("OCR선택지라벨깨짐");
                }

                var feature = new PdfQuestionFeature
                {
                    QuestionNo = no.ToString(),
                    QuestionText = blockText ?? string.Empty,
                    ImageCues = cue.Distinct(StringComparer.OrdinalIgnoreCase).ToList()
                };

                return recommender.Recommend(feature);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Preset id and UI model are compared after case normalisation. The O-mark test runs
        /// first, then the symbol test on the preset id or answer type, then exact UI model names.
        /// For example, "numeric_text" maps to number_answer. An unknown UI model returns an empty
        /// string, which the caller treats as rejection.
        /// </summary>
        private static string MapPdfPresetToQuestionType(PdfAnswerRecommendation rec, string blockText, List<string> labels)
        {
            var presetId = (rec?.PresetId ?? string.Empty).Trim().ToUpperInvariant();
            var ui = (rec?.UiModel ?? string.Empty).Trim().ToLowerInvariant();
            var ans = (rec?.AnswerType ?? string.Empty).Trim();

            if (presetId.Contains("O_MARK") || ui.StartsWith("o_mark")) return "ox_group";
            if (presetId.Contains("SYMBOL") || ans.Contains("기호")) return "symbol_write";

            if (ui == "single_choice") return "multiple_choice";
            if (ui == "multi_choice") return "multiple_select";
            if (ui == "ox") return "ox";
            if (ui == "ratio_input" || ui == "multi_part") return "multi_part";
            if (ui == "table_fill") return "table_fill";
            if (ui == "blank_answer") return "blank_answer";
            if (ui == "formula_answer") return "formula_answer";
            if (ui == "line_matching") return "line_matching";
            if (ui == "ordering") return "ordering";
            if (ui == "manual_grade") return "manual_grade";
            if (ui == "file_upload") return "file_upload";
            if (ui == "numeric_text") return "number_answer";
            if (ui == "drawing_or_teacher_check") return "drawing";
            if (ui == "long_text") return "essay";
            if (ui == "work_and_answer") return "solution";
            if (ui == "short_text") return "short_answer";

            return string.Empty;
        }

        /// <summary>
        /// Cuts the text at the earliest analysis marker, matched ignoring case, so appended
        /// analysis notes add no marks. Example: "① 사과 ② 배 choice_labels=①②" becomes "① 사과 ② 배".
        /// Blank input returns an empty string.
        /// </summary>
        private static string StripAnswerAnalysisMetadata(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;

            int cut = text.Length;
            string[] markers = new[]
            {
                "선택지 라벨",
                "marker_text=",
                "items=",
                "layoutChoice=",
                "imageChoice=",
                "choice_labels=",
                "객관식 5지선다 후보",
                "번호형 선택지",
                "보기 텍스트 반복 구조"
            };

            foreach (var marker in markers)
            {
                int idx = text.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
                // Only the smallest index matters, whatever the order of the markers in the array.
                if (idx >= 0 && idx < cut) cut = idx;
            }

            return text.Substring(0, cut).Trim();
        }

        /// <summary>
        /// Returns distinct circled digits in order of first appearance. With fewer than two, it
        /// switches to circled jamo, so the result may still hold zero or one entry.
        /// </summary>
        private static List<string> ExtractActualInlineChoiceLabels(string text)
        {
            var cleanText = StripAnswerAnalysisMetadata(text);
            var labels = Regex.Matches(cleanText, @"[①②③④⑤⑥⑦⑧⑨⑩]")
                .Cast<Match>()
                .Select(m => m.Value)
                .Distinct()
                .ToList();

            if (labels.Count < 2)
            {
                labels = Regex.Matches(cleanText, @"[㉠㉡㉢㉣㉤㉥㉦㉧㉨㉩]")
                    .Cast<Match>()
                    .Select(m => m.Value)
                    .Distinct()
                    .ToList();
            }

            return labels;
        }

        /// <summary>
        /// Prefers the parenthesised-digit characters ⑴ to ⑹. With fewer than two found, any single
        /// one is discarded, and plain "(n)" text for n from 1 to 6 is mapped to those characters.
        /// Example: "(1) … (3) … (1)" gives ⑴ and ⑶.
        /// </summary>
        private static List<string> ExtractOmarkInlineLabels(string text)
        {
            var cleanText = StripAnswerAnalysisMetadata(text);
            var labels = Regex.Matches(cleanText, @"[⑴⑵⑶⑷⑸⑹]")
                .Cast<Match>()
                .Select(m => m.Value)
                .Distinct()
                .ToList();

            // 원본 OX 템플릿은 (1)~(4) 같은 괄호숫자 표기를 실제 문항에서 사용한다.
            // OCR에 숫자로 보이는 경우에도 실제 문항 방식(⑴⑵)으로 라벨을 맞춘다.
            if (labels.Count < 2)
            {
                labels.Clear();
                foreach (Match m in Regex.Matches(cleanText, @"\(([1-6])\)"))
                {
                    if (int.TryParse(m.Groups[1].Value, out int n) && n >= 1 && n <= 6)
                    {
                        // The regex limits n to 1..6, so n - 1 always falls within the
                        // six-character string.
                        var label = "⑴⑵⑶⑷⑸⑹"[n - 1].ToString();
                        if (!labels.Contains(label)) labels.Add(label);
                    }
                }
            }

            return labels;
        }

        /// <summary>
        /// Changes the caller's list in place; a null list or a null preset leaves it untouched.
        /// Choice UI models take two or more inline circled marks from the text. O-mark presets
        /// always replace the list. Otherwise, a list of two or more is kept, and a shorter choice
        /// list gets preset labels appended after whatever it already holds.
        /// </summary>
        private static void ApplyPresetLabels(PdfAnswerRecommendation rec, string blockText, List<string> labels)
        {
            if (labels == null || rec?.Preset == null) return;

            var presetLabels = rec.Preset.ChoiceLabels ?? new List<string>();
            var ui = (rec.UiModel ?? string.Empty).Trim().ToLowerInvariant();
            var presetId = (rec.PresetId ?? string.Empty).Trim().ToUpperInvariant();
            var realInlineLabels = ExtractActualInlineChoiceLabels(blockText);

            // 선다형은 실제 번호 표식이 있으면 문항 원본의 번호 표식을 우선한다.
            if (ui == "single_choice" || ui == "multi_choice")
            {
                if (realInlineLabels.Count >= 2)
                {
                    // Inline marks replace the list entirely, capped at ten.
                    labels.Clear();
                    labels.AddRange(realInlineLabels.Take(10));
                    return;
                }
            }

            // O형은 원본 OX 실제 표식(⑴~⑹)을 최우선한다.
            if (ui.StartsWith("o_mark") || presetId.Contains("O_MARK"))
            {
                var omarkLabels = ExtractOmarkInlineLabels(blockText);
                // The list is cleared before the sources are tried, so O-mark presets overwrite
                // any labels read earlier, including structural defaults.
                labels.Clear();

                if (omarkLabels.Count >= 2)
                {
                    labels.AddRange(omarkLabels.Take(10));
                    return;
                }

                if (presetLabels.Count >= 2)
                {
                    labels.AddRange(presetLabels.Take(10));
                    return;
                }

                // This last step means an O-mark question never leaves with fewer than two labels.
                labels.AddRange(new[] { "⑴", "⑵" });
                return;
            }

            // For other presets, and for choice presets without inline marks, two or more existing
            // labels stay as they are.
            if (labels.Count >= 2) return;

            if (ui == "single_choice" || ui == "multi_choice")
            {
                if (presetLabels.Count >= 2)
                    labels.AddRange(presetLabels.Take(10));
            }
        }

        /// <summary>
        /// Estimates how many choices a block has when their marks were lost, returning 0, 4 or 5.
        /// The first line, which holds the question start, is skipped. Later start lines, answer,
        /// explanation and answer-key lines, and question-wording lines are filtered out before
        /// counting. The longest run of consecutive choice-like lines decides, and mark-only or
        /// O-like noise lines extend a run that has started but never begin one.
        /// </summary>
        private static int InferOcrBrokenChoiceLineCount(List<string> block, string blockText)
        {
            try
            {
                if (block == null || block.Count == 0) return 0;

                var text = blockText ?? string.Join(" ", block);
                var lines = block
                    .Skip(1)
                    .Select(x => Regex.Replace((x ?? string.Empty).Trim(), @"\s+", " "))
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Where(x => !MatchStrictPdfQuestionStartFromRawLine(x).Success)
                    .Where(x => !IsPdfAnswerLine(x) && !IsPdfExplanationLine(x) && !IsPdfAnswerKeyPairOnlyLine(x))
                    .Where(x => !LooksLikeQuestionContinuationLineForChoiceInference(x))
                    .ToList();

                int consecutiveShortChoices = 0;
                int bestChoiceRun = 0;

                foreach (var line in lines)
                {
                    if (LooksLikeOcrChoiceCandidateLine(line))
                    {
                        consecutiveShortChoices++;
                        if (consecutiveShortChoices > bestChoiceRun) bestChoiceRun = consecutiveShortChoices;
                        continue;
                    }

                    // 선택지 사이에 기호만 있는 OCR 잡음 줄이 들어가도 선택지 run을 유지한다.
                    if (consecutiveShortChoices > 0 &&
                        Regex.IsMatch(line, @"^[0Oo○㉠㉡㉢㉣㉤㉥㉦㉧㉨㉩①②③④⑤⑥⑦⑧⑨⑩]+$"))
                    {
                        consecutiveShortChoices++;
                        if (consecutiveShortChoices > bestChoiceRun) bestChoiceRun = consecutiveShortChoices;
                        continue;
                    }

                    // Any other line ends the current run, while bestChoiceRun keeps the longest
                    // seen.
                    consecutiveShortChoices = 0;
                }

                // Example: five short lines "약 10%" through "약 50%" give a run of 5, which
                // NormalizeOcrChoiceCount then checks.
                if (bestChoiceRun >= 4)
                    return NormalizeOcrChoiceCount(bestChoiceRun, text);

                // 보기 줄이 3개뿐이어도 선택형 질문문이면 객관식으로 복구한다.
                if (bestChoiceRun >= 3 && LooksLikeChoiceQuestionText(text))
                    return 4;

                // Without a usable run, circled digit and jamo marks anywhere in the text are
                // counted. The same rule applies: four or more, or three with choice wording.
                int markerCount = Regex.Matches(text, @"[①②③④⑤⑥⑦⑧⑨⑩㉠㉡㉢㉣㉤㉦㉧㉨㉩㉪㉫㉬㉭]").Count;
                if (markerCount >= 4)
                    return NormalizeOcrChoiceCount(markerCount, text);
                if (markerCount >= 3 && LooksLikeChoiceQuestionText(text))
                    return 4;

                // 표식이 복구되지 않은 경우: 짧은 어구/수량 보기가 한 줄에 이어진 패턴.
                int loosePhraseChoiceCount = Regex.Matches(
                    text,
                    @"(?:^|\s)(?:약\s*\d+\s*(?:[%％/0Oo]|일|개|명|m|cm|km)?|[\(（]?기\s+약\s*\d+\s*[%％/0Oo]?|[㉠-㉭]\s*\S{1,12}|0\s+\S{1,12}|[1-5]\)\s*\S{1,12}|\d+\s*(?:일|개|명|m|cm|km))(?=\s|$)"
                ).Count;

                // The last resort counts short inline phrases such as "약 30%", "3개" or "1) 물"
                // separated by spaces. Three of them with choice wording still give 4.
                if (loosePhraseChoiceCount >= 4)
                    return NormalizeOcrChoiceCount(loosePhraseChoiceCount, text);
                if (loosePhraseChoiceCount >= 3 && LooksLikeChoiceQuestionText(text))
                    return 4;

                return 0;
            }
            catch
            {
                // Any exception from the helpers counts as no structural evidence.
                return 0;
            }
        }

        /// <summary>
        /// Caps the count at five. It lowers it to four when five or more were seen, the text has
        /// no fifth mark, and it reads as a choice question. A fifth mark is ⑤, ⑸, ㉤, or "5)" or
        /// "5." followed by text. Example: count 7 with ⑤ present gives 5; count 6 without a fifth
        /// mark and ending "고르시오" gives 4.
        /// </summary>
        private static int NormalizeOcrChoiceCount(int count, string blockText)
        {
            if (count <= 0) return 0;

            var text = blockText ?? string.Empty;
            bool hasFifth = Regex.IsMatch(text, @"[⑤⑸㉤]|(?:^|\s)5\s*[\)）\.]\s*\S+");

            if (count >= 5 && !hasFifth && LooksLikeChoiceQuestionText(text))
                return 4;

            // A count of four passes unchanged, and anything above five becomes five.
            return Math.Min(5, count);
        }

        /// <summary>
        /// Flags lines carrying question wording: cue words, polite question endings or a question
        /// mark. These lines are removed before run counting and are never treated as choice lines.
        /// </summary>
        private static bool LooksLikeQuestionContinuationLineForChoiceInference(string line)
        {
            var s = (line ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(s)) return false;

            // "무엇?", "알맞은 것을", "표시한 것은" 등 문제 지문이 선택지 run에 섞이지 않도록 분리
            if (Regex.IsMatch(s, @"(무엇|어느|알맞|고르|구하|쓰|표|값|개수|크기|비교|계산|풀이|입니까|인가요|하시오|하세요|합니까|습니까|\?)"))
                return true;

            if (Regex.IsMatch(s, @"^(?:무엇|어느|알맞|기제는|가지는|것은|아닌|아닌 것은)"))
                return true;

            return false;
        }

        /// <summary>
        /// Narrower than the cue-word test, since it needs a full question ending or a selection
        /// instruction. Its result lets three lines or marks stand for four choices, and it lowers
        /// a count of five or more to four.
        /// </summary>
        private static bool LooksLikeChoiceQuestionText(string text)
        {
            var s = text ?? string.Empty;
            if (string.IsNullOrWhiteSpace(s)) return false;

            return Regex.IsMatch(
                s,
                @"(무엇입니까|무엇이라고\s*합니까|어느\s*정도입니까|약\s*며칠입니까|아닌\s*것은\s*무엇입니까|가장\s*큰|가장\s*많은|고르시오|고르세요|찾으시오|입니까\?|합니까\?|습니까\?)",
                RegexOptions.IgnoreCase
            );
        }

        /// <summary>
        /// A candidate is at most 35 characters and carries no question wording. It either starts
        /// with a surviving mark followed by content, or is a short phrase of a choice-like shape.
        /// Such shapes are an approximate quantity, a number with a unit, one word of up to eight
        /// letters, two words, or a line starting with 0 and a space. Examples: "③ 이산화탄소" passes
        /// the first test, and "약 30%" and "공기" pass the second.
        /// </summary>
        private static bool LooksLikeOcrChoiceCandidateLine(string line)
        {
            var s = (line ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(s)) return false;
            if (s.Length > 35) return false;
            if (LooksLikeQuestionContinuationLineForChoiceInference(s)) return false;

            // 선택기호가 살아 있으면 크게 인정
            if (Regex.IsMatch(s, @"^(?:[①②③④⑤⑥⑦⑧⑨⑩㉠-㉭]|[\(（]?[1-9][\)）\.]|[ㄱ-ㅁ가나다라마A-Ea-e][\)）\.])\s*\S+"))
                return true;

            // "(가) 공기", "다 이산화탄소" 처럼 선택기호가 깨진 짧은 어구형
            if (Regex.IsMatch(s, @"^(?:[\(（]?[가-힣A-Za-z0-9㉠-㉭①-⑩]{1,4}[\)）\.]?\s+)?[가-힣A-Za-z0-9%％./\-\s]{1,20}$") &&
                Regex.IsMatch(s, @"약\s*\d|\d+\s*(?:[%％/0Oo]|일|개|명|m|cm|km)|^[가-힣A-Za-z]{1,8}$|^[가-힣A-Za-z]+\s+[가-힣A-Za-z]+$|^0\s+\S+"))
                return true;

            return false;
        }
    }
}
