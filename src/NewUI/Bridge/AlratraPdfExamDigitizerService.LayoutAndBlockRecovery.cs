/*
 * Turns the extracted text and rendered page images of an exam PDF into per-question profiles,
 * kept in a shared dictionary keyed by question number. A visual pass finds question markers on
 * each page image, counts the choice markers in each question's region and promotes qualifying
 * questions to multiple choice. A text pass finds where question numbers appear before the first
 * answer or explanation heading, parses the first answer-key section into numbered entries, grades
 * how well question blocks were built, and may rebuild objective questions up to an inferred end
 * number. Each stage logs its inputs and decisions through LogPdfAnswerSheetAnalysis, and both
 * entry points catch exceptions and log them instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using HtmlAgilityPack;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Admin.NewUI.Bridge;

// ═══════════════════════════════════════════════════════════════
// AlraTra 업로드 전용: PDF 문제지/답안지 디지타이징 + 정답표 파싱 + 디버그 로그
// ═══════════════════════════════════════════════════════════════
public sealed partial class AlratraPdfExamDigitizerService
{
    #region v2.0.17 AlraTra 시각 문항그룹 단서 보강

    /// <summary>
    /// Mutates profiles in place from page images: every marker at most expected whose region shows
    /// at least 4 choice markers, and whose normalized count is still at least 4, becomes
    /// multiple_choice. Text-specific types are kept, unless the profile came from question_db and
    /// HasSpecificNonChoiceCue reports no cue for it. Any exception is logged, and profiles may be
    /// left partly updated.
    /// </summary>
    private static void ApplyVisualQuestionLayoutProfiles(
        int expected,
        Dictionary<int, PdfAnswerSheetQuestionProfile> profiles,
        AlratraPdfDigitizeResult digitizeResult)
    {
        try
        {
            // Without rendered pages there are no images to inspect, so the dictionary is returned
            // untouched.
            if (expected <= 0 || profiles == null || digitizeResult == null || digitizeResult.RenderedPages == null || digitizeResult.RenderedPages.Count == 0)
            {
                return;
            }

            var markers = DetectVisualQuestionMarkers(digitizeResult.RenderedPages, expected);
            var debugMerged = new List<string>();
            var debugMarkers = new List<string>();

            // Markers are handled one page at a time, so only one page bitmap and its scaled copy
            // are alive at once; the using declarations dispose both before the next page.
            foreach (var pageGroup in markers.GroupBy(x => x.PageNo).OrderBy(x => x.Key))
            {
                var page = digitizeResult.RenderedPages.FirstOrDefault(x => x.PageNo == pageGroup.Key);
                // A page whose image is missing on disk is skipped silently, and its markers add
                // nothing to the debug lists.
                if (page == null || string.IsNullOrWhiteSpace(page.ImagePath) || !File.Exists(page.ImagePath))
                {
                    continue;
                }

                using var original = new Bitmap(page.ImagePath);
                using var scaled = CreateScaledBitmapForVisualAnalysis(original, out float scale);
                // Orders markers by column first, then by height: with PageWidth 1000, a marker at
                // Left 600 falls after every marker with Left below 500. BuildVisualQuestionRegion
                // receives this ordered list alongside the marker.
                var ordered = pageGroup
                    .OrderBy(x => x.Box.Left < x.PageWidth / 2f ? 0 : 1)
                    .ThenBy(x => x.Box.Top)
                    .ToList();

                debugMarkers.Add($"P{pageGroup.Key}:q=" + string.Join(",", ordered.Select(x => x.No + "@" + Math.Round(x.Box.Left) + "," + Math.Round(x.Box.Top))));

                foreach (var marker in ordered)
                {
                    // Markers numbered outside 1..expected are ignored, so stray numbers never
                    // create profiles.
                    if (marker.No <= 0 || marker.No > expected)
                    {
                        continue;
                    }

                    var region = BuildVisualQuestionRegion(marker, ordered, scaled.Width, scaled.Height);
                    var choiceCount = DetectVisualChoiceMarkerCount(scaled, region);
                    // The raw count is checked against 4 before normalizing and again after, so a
                    // question needs at least 4 markers both as detected and as normalized.
                    if (choiceCount < 4)
                    {
                        continue;
                    }

                    var normalizedCount = NormalizeVisualChoiceCount(choiceCount);
                    if (normalizedCount < 4)
                    {
                        continue;
                    }

                    profiles.TryGetValue(marker.No, out var existing);
                    var oldType = existing?.QuestionType ?? string.Empty;
                    var oldSource = existing?.DetectionSource ?? string.Empty;

                    // A question_db source is found by case-insensitive substring, so a combined
                    // tag such as "question_db+visual_layout_choice_markers" still counts as
                    // coming from the question DB.
                    bool existingFromQuestionDb = oldSource.IndexOf("question_db", StringComparison.OrdinalIgnoreCase) >= 0;
                    bool protectTextSpecificType =
                        oldType == "ox" ||
                        oldType == "ox_group" ||
                        oldType == "multiple_select" ||
                        oldType == "essay";

                    // An ox, ox_group, multiple_select or essay profile is kept if it came from
                    // anywhere but question_db, or if HasSpecificNonChoiceCue reports a cue for
                    // it.
                    if (protectTextSpecificType && (!existingFromQuestionDb || HasSpecificNonChoiceCue(oldType, existing)))
                    {
                        continue;
                    }

                    // An existing profile is the same object held in the dictionary, so the edits
                    // below change it in place; a new profile starts with only No set.
                    var profile = existing ?? new PdfAnswerSheetQuestionProfile { No = marker.No };
                    var hasCanonical = !string.IsNullOrWhiteSpace(profile.CanonicalText);
                    // DirectChoiceLabels with two or more entries keep the current ChoiceLabels;
                    // otherwise labels are rebuilt from the normalized count.
                    var hasDirect = profile.DirectChoiceLabels != null && profile.DirectChoiceLabels.Count >= 2;
                    var hasMatching = profile.MatchingLeftTexts != null && profile.MatchingRightTexts != null && profile.MatchingLeftTexts.Count >= 2 && profile.MatchingRightTexts.Count >= 2;

                    profile.QuestionType = "multiple_choice";
                    if (!hasDirect)
                    {
                        profile.ChoiceLabels = BuildDefaultChoiceLabels(normalizedCount);
                    }

                    // Appends the visual tag to any earlier source rather than replacing it.
                    // Running the pass twice therefore adds the tag twice.
                    profile.DetectionSource = string.IsNullOrWhiteSpace(profile.DetectionSource)
                        ? "visual_layout_choice_markers"
                        : profile.DetectionSource + "+visual_layout_choice_markers";

                    profiles[marker.No] = profile;
                    // Logging failures for one question are swallowed, so a bad log write cannot
                    // stop the remaining markers from merging.
                    try
                    {
                        LogPdfAnswerSheetAnalysis(
                            "visual_profile_merge",
                            profile.CanonicalText ?? string.Empty,
                            new
                            {
                                No = marker.No,
                                ChoiceCount = choiceCount,
                                Normalized = normalizedCount,
                                HasCanonical = hasCanonical,
                                HasDirect = hasDirect,
                                HasMatching = hasMatching,
                                Page = profile.Page,
                                Column = profile.Column,
                                DetectionSource = profile.DetectionSource
                            });
                    }
                    catch { }

                    debugMerged.Add($"Q{marker.No}:choices={choiceCount}->{normalizedCount}:merge:canonical={hasCanonical}:direct={hasDirect}:matching={hasMatching}:box={RectToShortText(region)}");
                }
            }

            // The summary caps marker pages at 20 and merged entries at 80 to bound log size,
            // while MergedCount still reports the full total.
            LogPdfAnswerSheetAnalysis(
                "visual_question_layout_profiles",
                string.Empty,
                new
                {
                    Expected = expected,
                    RenderedPages = digitizeResult.RenderedPages.Count,
                    DetectedMarkers = markers.Count,
                    PageMarkers = string.Join(" | ", debugMarkers.Take(20)),
                    Merged = string.Join(" | ", debugMerged.Take(80)),
                    MergedCount = debugMerged.Count
                });
        }
        catch (Exception ex)
        {
            LogPdfAnswerSheetAnalysis("visual_question_layout_profiles_error", string.Empty, new { ex.Message });
        }
    }

    /// <summary>
    /// Formats a rectangle as rounded left, top, width and height joined by commas, e.g. (10.4,
    /// 20.6, 300, 45.5) gives "10,21,300,46" (Math.Round rounds halves to even).
    /// </summary>
    private static string RectToShortText(RectangleF r)
    {
        return Math.Round(r.Left) + "," + Math.Round(r.Top) + "," + Math.Round(r.Width) + "," + Math.Round(r.Height);
    }

    #endregion

    #region 수정 4차 universal 문항블록/정답표/시각단서 추가 저장재료

    /// <summary>
    /// Decides whether the objective questions need rebuilding and, if so, replaces profiles
    /// 1..objectiveEnd with fresh multiple_choice profiles. Visual, ox, ox_group, multiple_select,
    /// essay and solution profiles are kept. The method returns early, logging a reason, when the
    /// text holds no question numbers, no answer-key entries or no objective end, when block
    /// building failed and not enough visual choice profiles exist, or when quality is Good and
    /// enough objective profiles already exist.
    /// </summary>
    private static void ApplyUniversalQuestionBlockRecovery(
        string rawText,
        int expected,
        Dictionary<int, PdfAnswerSheetQuestionProfile> profiles,
        Dictionary<int, List<string>> rawQuestionBlocks,
        AlratraPdfDigitizeResult digitizeResult)
    {
        try
        {
            if (expected <= 0 || profiles == null)
            {
                return;
            }

            var problemNumbers = CollectProblemQuestionNumbersForBlockBuilder(rawText, expected);
            var answerKeyEntries = ExtractUniversalAnswerKeyEntries(rawText, expected);
            LogPdfAnswerSheetAnalysis("evaluation_answer_table_scan", rawText, new { Expected = expected, Detected = answerKeyEntries?.Count ?? 0, Entries = answerKeyEntries == null ? "" : string.Join(" | ", answerKeyEntries.OrderBy(x => x.Key).Take(120).Select(x => $"{x.Key}:{ShortLogText(x.Value.Answer, 30)}")) });
            var answerKeyNos = answerKeyEntries.Keys.OrderBy(x => x).ToList();
            int objectiveEnd = InferObjectiveEndFromAnswerEntries(answerKeyEntries, expected);
            int inferredChoiceCount = InferChoiceCountFromUniversalAnswerEntries(answerKeyEntries, expected);
            int rawBlockCount = rawQuestionBlocks == null ? 0 : rawQuestionBlocks.Count;
            // Counts multiple_choice and multiple_select profiles as objective; this count feeds
            // both the quality grade and the recovery threshold below.
            int objectiveCount = profiles.Values.Count(x => (x.QuestionType ?? string.Empty) == "multiple_choice" || (x.QuestionType ?? string.Empty) == "multiple_select");
            // Only sources beginning with "visual" count here, which covers profiles the visual
            // pass created with no earlier source but not those whose source got the visual tag
            // appended.
            int visualChoiceCount = profiles.Values.Count(x => x != null && ((x.QuestionType ?? string.Empty) == "multiple_choice" || (x.QuestionType ?? string.Empty) == "multiple_select") && (x.DetectionSource ?? string.Empty).StartsWith("visual", StringComparison.OrdinalIgnoreCase));
            // Visual help requires at least a third of expected, with a floor of 3: expected 20
            // needs 6 visual profiles, expected 6 needs 3.
            bool visualAssisted = visualChoiceCount >= Math.Max(3, expected / 3);
            string blockQuality = EvaluateQuestionBlockBuildQuality(expected, rawBlockCount, problemNumbers.Count, answerKeyNos.Count, objectiveCount);

            LogPdfAnswerSheetAnalysis("question_block_build_start", rawText, new
            {
                Expected = expected,
                RawQuestionBlocks = rawBlockCount,
                Profiles = profiles.Count,
                ProblemNumbers = problemNumbers.Count,
                ProblemNoList = string.Join(",", problemNumbers.Take(120)),
                AnswerKeyCount = answerKeyNos.Count,
                AnswerKeyNoList = string.Join(",", answerKeyNos.Take(120)),
                RenderedPages = digitizeResult?.RenderedPages?.Count ?? 0,
                OcrUsed = digitizeResult?.OcrUsed ?? false,
                OcrLineCount = digitizeResult?.OcrLineCount ?? 0
            });
            LogPdfAnswerSheetAnalysis("question_block_quality", rawText, new
            {
                Expected = expected,
                RawBlocks = rawBlockCount,
                ProblemNos = problemNumbers.Count,
                AnswerKeys = answerKeyEntries.Count,
                ObjectiveProfiles = objectiveCount,
                VisualChoiceProfiles = visualChoiceCount,
                VisualAssisted = visualAssisted,
                Quality = blockQuality,
                Reason = BuildQuestionBlockQualityReason(expected, rawBlockCount, problemNumbers.Count, answerKeyEntries.Count, objectiveCount)
            });

            if (problemNumbers.Count == 0 || answerKeyEntries.Count == 0 || objectiveEnd <= 0)
            {
                LogPdfAnswerSheetAnalysis("question_db_block_recovery", rawText, new
                {
                    Applied = false,
                    Reason = "insufficient_problem_numbers_or_answer_key",
                    Expected = expected,
                    ProblemNumbers = problemNumbers.Count,
                    AnswerKeys = answerKeyNos.Count,
                    ObjectiveEnd = objectiveEnd,
                    VisualChoiceProfiles = visualChoiceCount,
                    VisualAssisted = visualAssisted
                });
                return;
            }

            // A FailedNeedsRecovery grade is only acted on when visual markers back it up;
            // otherwise nothing changes.
            if (blockQuality == "FailedNeedsRecovery" && !visualAssisted)
            {
                LogPdfAnswerSheetAnalysis("question_db_block_recovery", rawText, new
                {
                    Applied = false,
                    Reason = "block_failed_without_visual_markers",
                    Expected = expected,
                    RawQuestionBlocks = rawBlockCount,
                    ProblemNumbers = problemNumbers.Count,
                    AnswerKeys = answerKeyNos.Count,
                    ObjectiveEnd = objectiveEnd,
                    VisualChoiceProfiles = visualChoiceCount
                });
                return;
            }

            // Recovery runs for any grade other than Good, or when objective profiles fall below
            // 60% of objectiveEnd: with objectiveEnd 20, fewer than 12 objective profiles trigger
            // it.
            bool blockRecoveryNeeded = blockQuality != "Good" || objectiveCount < Math.Max(1d, objectiveEnd * 0.6);
            if (!blockRecoveryNeeded)
            {
                LogPdfAnswerSheetAnalysis("question_db_block_recovery", rawText, new { Applied = false, Reason = "block_quality_good", Expected = expected, ObjectiveEnd = objectiveEnd, InferredChoiceCount = inferredChoiceCount });
                return;
            }

            var applied = new List<string>();
            var skipped = new List<string>();
            var problemNumberSet = new HashSet<int>(problemNumbers);

            for (int no = 1; no <= expected; no++)
            {
                // Only numbers that were found as printed question numbers and lie at or below
                // objectiveEnd are rebuilt. Everything else is logged as not_objective.
                bool hasProblemNo = problemNumberSet.Count == 0 || problemNumberSet.Contains(no);
                bool objectiveByAnswerKey = no <= objectiveEnd;
                if (!hasProblemNo || !objectiveByAnswerKey)
                {
                    skipped.Add($"Q{no}:not_objective");
                    continue;
                }

                profiles.TryGetValue(no, out var oldProfile);
                var oldType = oldProfile?.QuestionType ?? string.Empty;
                var oldSource = oldProfile?.DetectionSource ?? string.Empty;
                bool hasVisualChoiceCue = oldSource.StartsWith("visual", StringComparison.OrdinalIgnoreCase);
                bool nonChoiceByVisualOrText = oldType == "ox" || oldType == "ox_group" || oldType == "multiple_select" || oldType == "essay" || oldType == "solution";

                // Any profile with a visual source or a non-choice type is kept as it is, so
                // recovery never overrides a visual decision or a text-specific type.
                if (hasVisualChoiceCue || nonChoiceByVisualOrText)
                {
                    skipped.Add($"Q{no}:keep_{oldType}:{oldSource}");
                    continue;
                }

                // Choice count is 4 when the inferred count is 4 or less and 5 otherwise, so an
                // inferred 3 still yields 4 labels and an inferred 7 yields 5.
                var choiceLabels = BuildDefaultChoiceLabels(inferredChoiceCount <= 4 ? 4 : 5);
                var blockLines = oldProfile?.BlockLines ?? new List<string>();
                // An old profile's block lines are preferred, and the raw block for the same
                // number is used only when those are absent or empty.
                if ((blockLines == null || blockLines.Count == 0) && rawQuestionBlocks != null && rawQuestionBlocks.TryGetValue(no, out var rawBlock))
                {
                    blockLines = rawBlock;
                }

                answerKeyEntries.TryGetValue(no, out var keyEntry);
                var keyText = keyEntry == null ? string.Empty : ShortLogText(keyEntry.Answer, 30);
                // The old profile is replaced by a new object, so fields other than BlockLines,
                // such as CanonicalText or DirectChoiceLabels, are not carried over.
                profiles[no] = new PdfAnswerSheetQuestionProfile
                {
                    No = no,
                    QuestionType = "multiple_choice",
                    ChoiceLabels = choiceLabels,
                    BlockLines = blockLines ?? new List<string>(),
                    DetectionSource = visualAssisted ? "visual_assisted_block_recovery" : "question_block_recovery",
                    RecommendationMemo = string.IsNullOrWhiteSpace(keyText)
                        ? "문항블록 복구: 시각 선택지 단서와 문항번호 구조로 객관식 후보 유지"
                        : "문항블록 복구: 시각/정답표 보조단서=" + keyText
                };
                applied.Add($"Q{no}:choice{choiceLabels.Count}:ans={keyText}");
            }

            LogPdfAnswerSheetAnalysis("question_db_block_recovery", rawText, new
            {
                Applied = applied.Count > 0,
                Expected = expected,
                ObjectiveEnd = objectiveEnd,
                InferredChoiceCount = inferredChoiceCount,
                RawQuestionBlocks = rawBlockCount,
                ProblemNoList = string.Join(",", problemNumbers.Take(120)),
                AnswerKeyList = string.Join(" | ", answerKeyEntries.OrderBy(x => x.Key).Take(120).Select(x => $"{x.Key}:{ShortLogText(x.Value.Answer, 20)}")),
                AppliedCount = applied.Count,
                AppliedList = string.Join(",", applied.Take(120)),
                Skipped = string.Join(" | ", skipped.Take(80))
            });
        }
        catch (Exception ex)
        {
            LogPdfAnswerSheetAnalysis("question_db_block_recovery_error", rawText, new { ex.Message });
        }
    }

    /// <summary>
    /// Grades block building against expected. For expected 20: Good needs 15 raw blocks and 15
    /// question numbers. Partial needs 9 raw blocks, 13 numbers or 9 choice profiles. With none of
    /// those, FailedNeedsRecovery needs 10 answer entries, and anything else falls back to Partial.
    /// A non-positive expected gives Unknown.
    /// </summary>
    private static string EvaluateQuestionBlockBuildQuality(int expected, int rawBlockCount, int problemNumberCount, int answerEntryCount, int profileChoiceCount)
    {
        if (expected <= 0)
        {
            return "Unknown";
        }
        if (rawBlockCount >= Math.Max(1, expected * 0.75) && problemNumberCount >= Math.Max(1, expected * 0.75))
        {
            return "Good";
        }
        if (rawBlockCount >= Math.Max(1, expected * 0.45) || problemNumberCount >= Math.Max(1, expected * 0.65) || profileChoiceCount >= Math.Max(1, expected * 0.45))
        {
            return "Partial";
        }
        if (answerEntryCount >= Math.Max(1, expected * 0.50))
        {
            return "FailedNeedsRecovery";
        }
        return "Partial";
    }

    /// <summary>
    /// Packs the same counts used for grading into one log string, so a logged grade can be checked
    /// by hand.
    /// </summary>
    private static string BuildQuestionBlockQualityReason(int expected, int rawBlockCount, int problemNumberCount, int answerEntryCount, int profileChoiceCount)
    {
        return $"expected={expected},rawBlocks={rawBlockCount},problemNos={problemNumberCount},answerNos={answerEntryCount},choiceProfiles={profileChoiceCount}";
    }

    /// <summary>
    /// Scans lines in order and collects question numbers until the first answer or explanation
    /// heading; after that line no further numbers are collected, even if problems resume. The
    /// SortedSet drops duplicates and returns the numbers ascending.
    /// </summary>
    private static List<int> CollectProblemQuestionNumbersForBlockBuilder(string rawText, int expected)
    {
        var result = new SortedSet<int>();
        if (string.IsNullOrWhiteSpace(rawText) || expected <= 0)
        {
            return result.ToList();
        }

        // Normalizes all line endings to \n, turns non-breaking spaces into spaces and collapses
        // whitespace, so the regexes below see single-spaced, trimmed lines.
        var rawLines = (rawText ?? string.Empty)
            .Replace("\r\n", "\n")
            .Replace("\r", "\n")
            .Split('\n')
            .Select(x => Regex.Replace((x ?? string.Empty).Replace("\u00A0", " ").Trim(), "\\s+", " ").Trim())
            .Where(x => !string.IsNullOrWhiteSpace(x))
            .ToList();

        bool inProblemSection = true;
        foreach (var raw in rawLines)
        {
            var line = (raw ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(line))
            {
                continue;
            }

            if (IsAnswerOrSolutionSectionLineForBlockBuilder(line))
            {
                inProblemSection = false;
                continue;
            }

            if (!inProblemSection || IsLikelyPageFooterNumber(line))
            {
                continue;
            }

            int qno = TryParseProblemQuestionNoForBlockBuilder(line, expected);
            if (qno > 0)
            {
                result.Add(qno);
            }
        }

        return result.ToList();
    }

    /// <summary>
    /// A quick-answer phrase anywhere on the line ends the problem section, but the other
    /// answer-table headings only count when they stand alone on the line, optionally followed by a
    /// colon. A line like a heading followed by "1. ②" thus does not end this scan, although
    /// IsAnswerKeyStartLineForUniversalBuilder accepts it as a key start.
    /// </summary>
    private static bool IsAnswerOrSolutionSectionLineForBlockBuilder(string line)
    {
        var t = (line ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(t))
        {
            return false;
        }

        if (Regex.IsMatch(t, "(?:^|\\s|-)빠른\\s*정답(?:\\s|$|:)", RegexOptions.IgnoreCase))
        {
            return true;
        }
        if (Regex.IsMatch(t, "^(?:빠른\\s*정답|정답표|답안표|답안|정답\\s*목록)\\s*[:：]?\\s*$", RegexOptions.IgnoreCase))
        {
            return true;
        }
        if (Regex.IsMatch(t, "(?:^|\\s|-)해설(?:\\s|$|:)", RegexOptions.IgnoreCase))
        {
            return true;
        }
        if (Regex.IsMatch(t, "해설\\s*출제", RegexOptions.IgnoreCase))
        {
            return true;
        }
        return false;
    }

    private static bool IsLikelyPageFooterNumber(string line)
    {
        var t = (line ?? string.Empty).Trim();
        return false;
    }

    /// <summary>
    /// Tries patterns from most to least specific, and returns 0 for no number or an out-of-range
    /// one. Examples: "문제 3:" gives 3, "12번" gives 12, "7. 다음" gives 7, and a lone "14" gives 14,
    /// but only when expected is at least 14.
    /// </summary>
    private static int TryParseProblemQuestionNoForBlockBuilder(string line, int expected)
    {
        var t = (line ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(t))
        {
            return 0;
        }
        // Lines that the answer-key, answer or explanation detectors accept are not treated as
        // question starts, even though they begin with a number.
        if (IsPdfAnswerKeyPairOnlyLine(t) || IsPdfAnswerLine(t) || IsPdfExplanationLine(t))
        {
            return 0;
        }

        Match m = Regex.Match(t, "^(?:문제|문항)\\s*(?<no>\\d{1,3})\\s*(?:번)?\\s*[:：\\.]?\\s*(?:\\S+)?", RegexOptions.IgnoreCase);
        if (!m.Success) m = Regex.Match(t, "^(?<no>\\d{1,3})\\s*번\\s*[:：\\.]?\\s*(?:\\S+)?", RegexOptions.IgnoreCase);
        if (!m.Success) m = Regex.Match(t, "^(?<no>\\d{1,3})\\s*\\.(?!\\d)\\s*(?:\\S+)?", RegexOptions.IgnoreCase);
        if (!m.Success) m = Regex.Match(t, "^(?<no>\\d{1,3})\\s+\\.\\s*(?:\\S+)?", RegexOptions.IgnoreCase);
        // A number followed by a space needs a question cue word next, so lines like "3 4 5"
        // from tables or a choice such as "3 kg" do not count as question numbers.
        if (!m.Success) m = Regex.Match(t, "^(?<no>\\d{1,3})\\s+(?:다음|빈칸|계산|그림|보기|옳|알맞|구하|무엇|어느)", RegexOptions.IgnoreCase);
        if (!m.Success && Regex.IsMatch(t, "^\\d{1,3}$"))
        {
            m = Regex.Match(t, "^(?<no>\\d{1,3})$");
        }
        if (!m.Success)
        {
            return 0;
        }

        if (!int.TryParse(m.Groups["no"].Value, out int no))
        {
            return 0;
        }
        if (no <= 0 || no > Math.Max(100, expected))
        {
            return 0;
        }

        // For positive expected, any number above it is rejected, so the result always lies in
        // 1..expected.
        if (expected > 0 && no > expected)
        {
            return 0;
        }
        return no;
    }

    /// <summary>
    /// Gathers lines from the first answer-key heading (inclusive) up to the next explanation
    /// heading. It parses "number. answer" lines, then fills gaps from ParsePdfAnswerKeyPairs over
    /// the joined section. Without a key heading the result is empty, never null. Numbers outside
    /// 1..expected are dropped.
    /// </summary>
    private static Dictionary<int, UniversalAnswerKeyEntry> ExtractUniversalAnswerKeyEntries(string rawText, int expected)
    {
        var result = new Dictionary<int, UniversalAnswerKeyEntry>();
        if (string.IsNullOrWhiteSpace(rawText) || expected <= 0)
        {
            return result;
        }

        var lines = (rawText ?? string.Empty)
            .Replace("\r\n", "\n")
            .Replace("\r", "\n")
            .Split('\n')
            .Select(x => Regex.Replace((x ?? string.Empty).Replace("\u00A0", " ").Trim(), "\\s+", " ").Trim())
            .Where(x => !string.IsNullOrWhiteSpace(x))
            .ToList();

        bool inKey = false;
        var keyLines = new List<string>();
        foreach (var raw in lines)
        {
            var line = raw;
            if (!inKey)
            {
                // Only the first key section is read; lines before its heading are ignored, and
                // the loop breaks at the first explanation heading after it.
                if (IsAnswerKeyStartLineForUniversalBuilder(line))
                {
                    inKey = true;
                    keyLines.Add(line);
                }
                continue;
            }

            if (IsSolutionSectionStartLineForUniversalBuilder(line))
            {
                break;
            }
            keyLines.Add(line);
        }

        if (keyLines.Count == 0)
        {
            return result;
        }

        // 정답표 줄을 "번호. 답" 형식으로 직접 파싱한다.
        foreach (var raw in keyLines)
        {
            // Example: "5. ③" gives no 5 with answer "③". A later line with the same number
            // overwrites the earlier entry in this pass. A line of several pairs, such as
            // "1. ③ 2. ④", is left to the pair parser below.
            var linePairs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            ParsePdfAnswerKeyPairs(raw, linePairs);
            if (linePairs.Count >= 2) continue;
            var m = Regex.Match(raw, "^(?<no>\\d{1,3})\\s*(?:번)?\\s*[:：\\.)\\-]?\\s*(?<ans>.*)$", RegexOptions.IgnoreCase);
            if (m.Success && int.TryParse(m.Groups["no"].Value, out int no) && no > 0 && no <= expected)
            {
                var value = NormalizeUniversalAnswerValue(m.Groups["ans"].Value);
                result[no] = new UniversalAnswerKeyEntry
                {
                    No = no,
                    Answer = value,
                    IsObjectiveHint = IsObjectiveAnswerHint(value)
                };
            }
        }

        // 짧은 pair 계열도 보조적으로 파싱한다. 기존 원본 로직은 유지하고 결과를 합칠 뿐이다.
        var parsed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // The pair parser sees the whole section as one space-joined string, so pairs split across
        // lines can still be read. Its values only fill numbers that are missing or whose entry
        // reports no answer, and never overwrite a direct entry that has one.
        var joined = string.Join(" ", keyLines);
        ParsePdfAnswerKeyPairs(joined, parsed);
        foreach (var kv in parsed)
        {
            if (int.TryParse(kv.Key, out int no) && no > 0 && no <= expected)
            {
                var value = NormalizeUniversalAnswerValue(kv.Value);
                if (!result.ContainsKey(no) || !result[no].HasAnswer)
                {
                    result[no] = new UniversalAnswerKeyEntry
                    {
                        No = no,
                        Answer = value,
                        IsObjectiveHint = IsObjectiveAnswerHint(value)
                    };
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Unlike the problem-section check, the heading regex here is not anchored at the end, so a
    /// heading followed by answers on the same line still opens the key section.
    /// </summary>
    private static bool IsAnswerKeyStartLineForUniversalBuilder(string line)
    {
        var t = (line ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(t))
        {
            return false;
        }
        if (Regex.IsMatch(t, "(?:^|\\s|-)빠른\\s*정답(?:\\s|$|:)", RegexOptions.IgnoreCase))
        {
            return true;
        }
        if (Regex.IsMatch(t, "^(?:빠른\\s*정답|정답표|답안표|답안|정답\\s*목록)\\s*[:：]?", RegexOptions.IgnoreCase))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Matches the same explanation patterns that end the problem section in
    /// IsAnswerOrSolutionSectionLineForBlockBuilder.
    /// </summary>
    private static bool IsSolutionSectionStartLineForUniversalBuilder(string line)
    {
        var t = (line ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(t))
        {
            return false;
        }
        if (Regex.IsMatch(t, "(?:^|\\s|-)해설(?:\\s|$|:)", RegexOptions.IgnoreCase))
        {
            return true;
        }
        if (Regex.IsMatch(t, "해설\\s*출제", RegexOptions.IgnoreCase))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Collapses whitespace, and turns a value that is only a number with a period or parenthesis
    /// into an empty string: "3." and "12 )" become "", while "③" is kept.
    /// </summary>
    private static string NormalizeUniversalAnswerValue(string value)
    {
        var text = Regex.Replace((value ?? string.Empty).Trim(), "\\s+", " ").Trim();
        if (Regex.IsMatch(text, @"^\d{1,3}\s*[\.)]\s*$")) return string.Empty;
        return text;
    }

    /// <summary>
    /// Reference, descriptive and short-answer wording is checked first and wins. After that, a
    /// value counts as an objective answer if it starts with a circled number, with a digit 1 to 5
    /// followed by a space, period, parenthesis or the end, with a letter A to E or a Korean
    /// ordinal marker in the same way, or with a circled Korean marker. Examples: "③" and "2)"
    /// are true, "12" and "나무" are false.
    /// </summary>
    private static bool IsObjectiveAnswerHint(string answer)
    {
        var t = (answer ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(t))
        {
            return false;
        }
        if (Regex.IsMatch(t, "풀이\\s*참조|해설\\s*참조|서술|주관|단답", RegexOptions.IgnoreCase))
        {
            return false;
        }
        if (Regex.IsMatch(t, "^[①②③④⑤⑥⑦⑧⑨⑩]"))
        {
            return true;
        }
        if (Regex.IsMatch(t, "^[1-5](?:\\s|$|[\\.\\)])"))
        {
            return true;
        }
        if (Regex.IsMatch(t, "^[A-Ea-e](?:\\s|$|[\\.\\)])"))
        {
            return true;
        }
        if (Regex.IsMatch(t, "^(?:[㉠㉡㉢㉣㉤]|[ㄱ-ㅁ가나다라마](?:\\s|$|[\\.\\)]))"))
        {
            return true;
        }
        return false;
    }

    #endregion
}
