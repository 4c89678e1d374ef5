/*
 * Builds blank answer-sheet questions for grading, either from a parsed source question or from an
 * analysis profile alone. Both builders pick the question text, refine the type with
 * RefineAnswerSheetTypeBySemanticCues, then add choices, O/X parts or matching items for that
 * type. Next they clear every correct answer so the sheet starts with no key.
 * ApplyDefaultAnswerStructureByType runs last so it only fills parts that earlier steps left
 * empty, and the result is then logged. Type refinement must follow text selection because its
 * cues are read from the chosen text, and every logging call is guarded so a logging failure
 * cannot stop a question from being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
    
    /// <summary>
    /// Copies a parsed question into a new answer-sheet question with id "Q"+no. Source metadata
    /// wins wherever it is set, and the profile or fixed defaults fill the gaps. Answer parts and
    /// table cells are cloned with their correct answers blanked, so no key from the source reaches
    /// the sheet.
    /// </summary>
    private static AlratraQuizQuestion ToAnswerSheetQuestion(AlratraQuizQuestion source, int no, string unit, PdfAnswerSheetQuestionProfile profile = null)
    {
        // The profile's type overrides the source type; the source type is only normalised when
        // the profile has none.
        string rawType = !string.IsNullOrWhiteSpace(profile?.QuestionType) ? profile.QuestionType : NormalizeAnswerSheetType(source.Type, source);

        // 정답지 생성 시 분석프로필의 canonicalText를 우선한다.
        // - 기존 source.Text는 분석프로필이 문항으로 보이지 않을 때만 예비 경로로 사용한다.
        string canonicalDraft = SelectAnswerSheetCanonicalText(source, profile);
        // The source is passed along so that a real table on it can be detected; refinement may
        // replace rawType entirely.
        string canonicalType = RefineAnswerSheetTypeBySemanticCues(rawType, canonicalDraft, source, profile, no);

        // The fallbacks mark a value as unknown or default: Page 0, YRatio -1, Score 10 when the
        // source has 0 or less, DifficultyTag "normal". SourceExcerpt is deliberately the same
        // text as Text.
        var q = new AlratraQuizQuestion
        {
            QuestionId = "Q" + no,
            Type = canonicalType,
            Text = canonicalDraft,
            SourceQuestionNo = !string.IsNullOrWhiteSpace(source.SourceQuestionNo) ? source.SourceQuestionNo : no.ToString(),
            SourceExcerpt = canonicalDraft,
            Page = source.Page > 0 ? source.Page : (profile?.Page ?? 0),
            YRatio = source.YRatio >= 0 ? source.YRatio : (profile?.YRatio ?? -1),
            Score = source.Score > 0 ? source.Score : 10,
            Unit = string.IsNullOrWhiteSpace(source.Unit) ? unit : source.Unit,
            DifficultyTag = string.IsNullOrWhiteSpace(source.DifficultyTag) ? "normal" : source.DifficultyTag,
            Choices = new List<AlratraQuizChoice>(),
            AcceptedAnswers = new List<string>(),
            GradingPolicy = new AlratraQuizGradingPolicy(),
            AnswerParts = (source.AnswerParts ?? new List<AlratraQuizAnswerPart>()).Select(CloneAnswerPart).ToList(),
            MatchingLeftItems = (source.MatchingLeftItems ?? new List<AlratraQuizMatchingItem>()).Select(x => new AlratraQuizMatchingItem { Id = x.Id, Text = x.Text }).ToList(),
            MatchingRightItems = (source.MatchingRightItems ?? new List<AlratraQuizMatchingItem>()).Select(x => new AlratraQuizMatchingItem { Id = x.Id, Text = x.Text }).ToList(),
            MatchingAllowOneToMany = source.MatchingAllowOneToMany,
            MatchingAllowManyToOne = source.MatchingAllowManyToOne,
            MatchingAllowPartialScore = source.MatchingAllowPartialScore,
            TableRows = source.TableRows,
            TableColumns = source.TableColumns,
            TableHeaderRow = source.TableHeaderRow,
            TableHeaderColumn = source.TableHeaderColumn,
            TableCells = (source.TableCells ?? new List<AlratraQuizTableCell>()).Select(CloneTableCell).ToList(),
            ManualGrade = source.ManualGrade
        };

        // Profile matching texts are used only when the source gave none and the profile has at
        // least two. They get sequential ids, so three left texts become L1, L2, L3.
        if ((q.MatchingLeftItems?.Count ?? 0) == 0 && (profile?.MatchingLeftTexts?.Count ?? 0) >= 2)
        {
            q.MatchingLeftItems = profile.MatchingLeftTexts.Select((x, i) => new AlratraQuizMatchingItem { Id = "L" + (i + 1), Text = x }).ToList();
        }
        if ((q.MatchingRightItems?.Count ?? 0) == 0 && (profile?.MatchingRightTexts?.Count ?? 0) >= 2)
        {
            q.MatchingRightItems = profile.MatchingRightTexts.Select((x, i) => new AlratraQuizMatchingItem { Id = "R" + (i + 1), Text = x }).ToList();
        }

        // O/X 다문항 묶음은 ox_group 유지.
        if (canonicalType == "ox_group")
        {
            // Any cloned answer parts are discarded here and rebuilt from the question text, with
            // partial credit per statement.
            q.GradingMode = "partial";
            q.AnswerParts = BuildDefaultOxGroupParts(q.Text);
        }
        else if (canonicalType == "ox")
        {
            q.Choices.Add(new AlratraQuizChoice { Id = "O", Text = "O" });
            q.Choices.Add(new AlratraQuizChoice { Id = "X", Text = "X" });
        }
        else if (canonicalType == "multiple_choice" || canonicalType == "multiple_select")
        {
            // Label priority is the profile's direct labels, then its general choice labels, then
            // labels extracted from the source; each profile list must have at least two entries
            // to win.
            List<string> labels = profile != null && profile.DirectChoiceLabels.Count >= 2
                ? profile.DirectChoiceLabels
                : (profile != null && profile.ChoiceLabels.Count >= 2 ? profile.ChoiceLabels : ExtractAnswerSheetChoiceLabels(source));
            if (labels.Count >= 2)
                q.Choices = BuildChoiceListFromLabels(labels);
            else
            {
                // Without labels, the choice count comes from the source's choices: none gives 5
                // and more than 6 is cut to 6. For example, 8 source choices give 6 defaults. If
                // the resulting list still has fewer than two entries, it is rebuilt with 5.
                int limit = source.Choices != null ? source.Choices.Count : 0;
                if (limit <= 0) limit = 5;
                if (limit > 6) limit = 6;
                q.Choices = BuildDefaultChoiceList(limit);
                if (q.Choices.Count < 2) q.Choices = BuildDefaultChoiceList(5);
            }
        }

        // Recovery from text is tried when either side of the matching is empty; if it fails, the
        // items stay as they were.
        if (canonicalType == "line_matching" && ((q.MatchingLeftItems?.Count ?? 0) == 0 || (q.MatchingRightItems?.Count ?? 0) == 0))
        {
            TryRecoverLineMatchingItems(q, canonicalDraft);
        }

        // Cleared after all type handling so the finished sheet never carries a key.
        q.CorrectAnswer = string.Empty;
        q.CorrectAnswerText = string.Empty;

        // Must come after the type-specific setup, because it only adds parts when AnswerParts is
        // still empty.
        ApplyDefaultAnswerStructureByType(q);
        LogAnswerSheetQuestionOutput(q, profile);
        return q;
    }
    
    /// <summary>
    /// Builds a question when there is no parsed source, using only the profile: the type defaults
    /// to short_answer, and the text is the profile's canonical text or, failing that, its block
    /// lines joined with spaces. With a null profile the result is an empty short_answer question.
    /// </summary>
    private static AlratraQuizQuestion BuildDefaultAnswerSheetQuestion(int no, string unit, PdfAnswerSheetQuestionProfile profile = null)
    {
        string type = !string.IsNullOrWhiteSpace(profile?.QuestionType) ? profile.QuestionType : "short_answer";

        // 기본 경로도 분석프로필의 canonicalText를 우선 사용한다.
        string baseText = !string.IsNullOrWhiteSpace(profile?.CanonicalText)
            ? profile.CanonicalText
            : string.Join(" ", profile?.BlockLines ?? new List<string>());
        // source is null here, so the table cue can never fire and table_fill is never chosen on
        // this path.
        type = RefineAnswerSheetTypeBySemanticCues(type, baseText, null, profile, no);
        var q = new AlratraQuizQuestion
        {
            QuestionId = "Q" + no,
            Type = type,
            Text = baseText,
            SourceQuestionNo = no.ToString(),
            SourceExcerpt = baseText,
            Page = profile?.Page ?? 0,
            YRatio = profile?.YRatio ?? -1,
            Score = 10,
            Unit = unit,
            DifficultyTag = "normal",
            Choices = new List<AlratraQuizChoice>(),
            AcceptedAnswers = new List<string>(),
            GradingPolicy = new AlratraQuizGradingPolicy()
        };

        // Unlike ToAnswerSheetQuestion, there are no default choices: a choice-type question gets
        // choices only when the profile has at least two labels, otherwise its list stays empty.
        if (type == "ox_group")
        {
            q.GradingMode = "partial";
            q.AnswerParts = BuildDefaultOxGroupParts(q.Text);
        }
        else if ((type == "multiple_choice" || type == "multiple_select") && profile != null && (profile.DirectChoiceLabels.Count >= 2 || profile.ChoiceLabels.Count >= 2))
        {
            q.Choices = BuildChoiceListFromLabels(profile.DirectChoiceLabels.Count >= 2 ? profile.DirectChoiceLabels : profile.ChoiceLabels);
        }
        else if (type == "ox")
        {
            q.Choices.Add(new AlratraQuizChoice { Id = "O", Text = "O" });
            q.Choices.Add(new AlratraQuizChoice { Id = "X", Text = "X" });
        }

        // Matching items are set only when both profile sides have the same count of at least two.
        // There is no recovery from text on this path.
        if (type == "line_matching" && profile != null && profile.MatchingLeftTexts.Count >= 2 && profile.MatchingLeftTexts.Count == profile.MatchingRightTexts.Count)
        {
            q.MatchingLeftItems = profile.MatchingLeftTexts.Select((x, i) => new AlratraQuizMatchingItem { Id = "L" + (i + 1), Text = x }).ToList();
            q.MatchingRightItems = profile.MatchingRightTexts.Select((x, i) => new AlratraQuizMatchingItem { Id = "R" + (i + 1), Text = x }).ToList();
            q.MatchingAllowPartialScore = true;
        }
        ApplyDefaultAnswerStructureByType(q);
        LogAnswerSheetQuestionOutput(q, profile);
        return q;
    }
    
    /// <summary>
    /// Picks the text shared by the analysis panel, preview and answer sheet. The profile's
    /// canonical text wins if it looks like a question; otherwise the source text is used, then the
    /// profile block lines. The choice and the lengths involved are logged.
    /// </summary>
    private static string SelectAnswerSheetCanonicalText(AlratraQuizQuestion source, PdfAnswerSheetQuestionProfile profile)
    {
        // 새 스키마 엔진이 만든 canonicalText는 최신 정제 경로의 산출물이다.
        // 분석패널/미리보기/정답지생성을 서로 다른 텍스트로 만들지 않기 위해 프로필을 우선한다.
        string profileText = (profile?.CanonicalText ?? string.Empty).Trim();
        string sourceText = (source?.Text ?? string.Empty).Trim();
        string profileBlock = string.Join(" ", profile?.BlockLines ?? new List<string>()).Trim();

        // The expected question number comes from SourceQuestionNo, or else from the first run of
        // 1 to 3 digits in QuestionId, so "Q12" gives 12. It stays 0 when neither yields a number.
        int expectedNo = 0;
        int.TryParse(source?.SourceQuestionNo ?? string.Empty, out expectedNo);
        if (expectedNo <= 0 && source != null)
        {
            string qid = source.QuestionId ?? string.Empty;
            var m = Regex.Match(qid, "(\\d{1,3})");
            if (m.Success) int.TryParse(m.Groups[1].Value, out expectedNo);
        }

        // Geometry means a known page (above 0) and a known column (0 or more).
        bool profileHasGeometry = (profile?.Page ?? 0) > 0 && (profile?.Column ?? -1) >= 0;
        bool profileHasAnchor = HasCanonicalQuestionAnchor(profileText, expectedNo);
        // Text of 18 characters or more is accepted on length alone. Shorter text needs at least 6
        // characters plus geometry plus a leading number anchor, so a 9-character "7) 12÷4=?"
        // placed on page 2, column 0 for question 7 is accepted.
        bool profileLooksLikeQuestion = !string.IsNullOrWhiteSpace(profileText) && (profileText.Length >= 18 || (profileHasGeometry && profileHasAnchor && profileText.Length >= 6));
        if (profileLooksLikeQuestion)
        {
            try { LogPdfAnswerSheetAnalysis("answer_sheet_semantic_source", profileText, new { source = expectedNo <= 0 ? source?.SourceQuestionNo : expectedNo.ToString(), selected = "engine_column_block", profileLength = profileText.Length, sourceLength = sourceText.Length, blockLength = profileBlock.Length, page = profile?.Page ?? 0, column = profile?.Column ?? -1, hasAnchor = profileHasAnchor, @short = (profileText.Length < 18) }); } catch { }
            return profileText;
        }

        // May return an empty string when the source text and the block lines are both empty.
        string fallback = !string.IsNullOrWhiteSpace(sourceText) ? sourceText : profileBlock;
        try { LogPdfAnswerSheetAnalysis("answer_sheet_semantic_source", fallback, new { source = expectedNo <= 0 ? source?.SourceQuestionNo : expectedNo.ToString(), selected = !string.IsNullOrWhiteSpace(sourceText) ? "source_text_fallback" : "profile_block_fallback", profileLength = profileText.Length, sourceLength = sourceText.Length, blockLength = profileBlock.Length, page = profile?.Page ?? 0, column = profile?.Column ?? -1, hasAnchor = profileHasAnchor }); } catch { }
        return fallback;
    }
    
    /// <summary>
    /// True when the collapsed text starts with the question number, optionally after one leading
    /// zero, followed by an optional period, bracket or colon, or by the Korean counter suffix. For
    /// no=7, "07." and "7)" both match, and "12" does not for no=1. A number of zero or less, or
    /// blank text, always gives false.
    /// </summary>
    private static bool HasCanonicalQuestionAnchor(string text, int questionNo)
    {
        if (questionNo <= 0 || string.IsNullOrWhiteSpace(text)) return false;
        string clean = Regex.Replace(text, "\\s+", " ").Trim();
        return Regex.IsMatch(clean, "^\\s*0?" + questionNo + "(?!\\d)\\s*[\\.\\)\\]:：]?\\s*") ||
               Regex.IsMatch(clean, "^\\s*" + questionNo + "번\\s*");
    }
    
    /// <summary>
    /// Rebuilds line-matching pairs from arithmetic expressions in the text and leaves q untouched
    /// when the pattern does not fit.
    /// </summary>
    private static void TryRecoverLineMatchingItems(AlratraQuizQuestion q, string fallbackText)
    {
        if (q == null) return;
        string text = string.IsNullOrWhiteSpace(fallbackText) ? (q.Text ?? string.Empty) : fallbackText;
        // Private-use digit glyphs are turned into ASCII digits first; otherwise the digit runs
        // below would not match.
        text = NormalizeKnownPdfMathGlyphs(text);

        // PDF 폰트 PUA 기호가 파싱 중 누락되어도 나눗셈/곱셈식 선긋기는
        // 정답지에서 비우지 않고 원문 쌍을 재추출한다.
        var rawItems = Regex.Matches(text ?? string.Empty, @"(?<!\d)(\d{1,4})\s*([÷×+\-])\s*(\d{1,4})(?!\d)")
            .Cast<Match>()
            .Where(m => m.Success)
            .Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value)
            .ToList();
        // At least six expressions and an even count are required, so every left item has a right
        // partner.
        if (rawItems.Count < 6 || (rawItems.Count % 2) != 0) return;

        var left = new List<AlratraQuizMatchingItem>();
        var right = new List<AlratraQuizMatchingItem>();
        // Expressions are paired in reading order: even positions go to the left and odd positions
        // to the right. Six expressions e1..e6 give L1=e1/R1=e2, L2=e3/R2=e4, L3=e5/R3=e6.
        for (int i = 0; i + 1 < rawItems.Count; i += 2)
        {
            left.Add(new AlratraQuizMatchingItem { Id = "L" + (left.Count + 1), Text = rawItems[i] });
            right.Add(new AlratraQuizMatchingItem { Id = "R" + (right.Count + 1), Text = rawItems[i + 1] });
        }
        if (left.Count < 3 || right.Count != left.Count) return;

        q.MatchingLeftItems = left;
        q.MatchingRightItems = right;
        q.MatchingAllowPartialScore = true;
        try { LogPdfAnswerSheetAnalysis("matching_items_recovered", text, new { q.SourceQuestionNo, left = string.Join(" / ", left.Select(x => x.Text)), right = string.Join(" / ", right.Select(x => x.Text)), pairs = left.Count }); } catch { }
    }
    
    /// <summary>
    /// Replaces each private-use character listed in the table with the ASCII digit it maps to, one
    /// character for one, so length and positions are kept. Other characters pass through, and null
    /// or empty input returns an empty string.
    /// </summary>
    private static string NormalizeKnownPdfMathGlyphs(string text)
    {
        if (string.IsNullOrEmpty(text)) return string.Empty;
        var map = new Dictionary<char, char>
        {
            ['\uE03D'] = '0', ['\uE034'] = '1', ['\uE035'] = '2', ['\uE036'] = '3', ['\uE037'] = '4',
            ['\uE038'] = '5', ['\uE039'] = '6', ['\uE03A'] = '7', ['\uE03B'] = '8', ['\uE03C'] = '9'
        };
        var chars = text.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
            if (map.TryGetValue(chars[i], out char replacement)) chars[i] = replacement;
        return new string(chars);
    }
    
    /// <summary>
    /// Copies the layout of an answer part but never its correct answer; a null entry becomes an
    /// empty part instead of failing the Select.
    /// </summary>
    private static AlratraQuizAnswerPart CloneAnswerPart(AlratraQuizAnswerPart p)
    {
        if (p == null) return new AlratraQuizAnswerPart();
        return new AlratraQuizAnswerPart
        {
            Label = p.Label,
            InputType = p.InputType,
            Placeholder = p.Placeholder,
            CorrectAnswer = string.Empty,
            AutoGrade = p.AutoGrade
        };
    }
    
    /// <summary>
    /// Copies cell position, span, display and input settings, and always blanks the correct
    /// answer; a null cell becomes an empty cell.
    /// </summary>
    private static AlratraQuizTableCell CloneTableCell(AlratraQuizTableCell x)
    {
        if (x == null) return new AlratraQuizTableCell();
        return new AlratraQuizTableCell
        {
            CellId = x.CellId,
            Row = x.Row,
            Col = x.Col,
            RowSpan = x.RowSpan,
            ColSpan = x.ColSpan,
            DisplayText = x.DisplayText,
            IsEditable = x.IsEditable,
            InputType = x.InputType,
            SelectOptions = x.SelectOptions,
            AllowDecimal = x.AllowDecimal,
            NumericTolerance = x.NumericTolerance,
            LongTextRows = x.LongTextRows,
            CorrectAnswer = string.Empty,
            Score = x.Score
        };
    }
    
    /// <summary>
    /// Adds the default answer parts for a type only when the question has none, comparing the
    /// trimmed, lower-cased type. multi_part gets formula and answer text fields, both auto-graded.
    /// solution gets a long-text working field that is graded by hand and an auto-graded final
    /// answer.
    /// </summary>
    private static void ApplyDefaultAnswerStructureByType(AlratraQuizQuestion q)
    {
        if (q == null) return;
        string typ = (q.Type ?? string.Empty).Trim().ToLowerInvariant();
        if (typ == "multi_part" && (q.AnswerParts == null || q.AnswerParts.Count == 0))
        {
            q.AnswerParts = new List<AlratraQuizAnswerPart>
            {
                new AlratraQuizAnswerPart { Label = "식", InputType = "text", Placeholder = "식을 입력하세요", AutoGrade = true },
                new AlratraQuizAnswerPart { Label = "답", InputType = "text", Placeholder = "답을 입력하세요", AutoGrade = true }
            };
        }
        else if (typ == "solution" && (q.AnswerParts == null || q.AnswerParts.Count == 0))
        {
            q.AnswerParts = new List<AlratraQuizAnswerPart>
            {
                new AlratraQuizAnswerPart { Label = "풀이", InputType = "long_text", Placeholder = "풀이를 입력하세요", AutoGrade = false },
                new AlratraQuizAnswerPart { Label = "답", InputType = "text", Placeholder = "최종 답", AutoGrade = true }
            };
        }
        else if (typ == "blank_answer" && (q.AnswerParts == null || q.AnswerParts.Count == 0))
        {
            // The blank count is clamped to 1..10, and labels are numbered only when there is more
            // than one blank, so an estimate of 3 gives three numbered blank fields.
            int blanks = EstimateAnswerSheetBlankCount(q.Text);
            q.AnswerParts = Enumerable.Range(1, Math.Max(1, Math.Min(10, blanks))).Select(i => new AlratraQuizAnswerPart
            {
                Label = blanks > 1 ? "빈칸" + i : "빈칸",
                InputType = "text",
                Placeholder = "답",
                AutoGrade = true
            }).ToList();
        }
        // This only ever sets ManualGrade to true; a flag copied from the source is never cleared.
        if (typ == "essay" || typ == "drawing" || typ == "manual_grade" || typ == "file_upload") q.ManualGrade = true;
    }
    
    /// <summary>
    /// Writes one log record with the final question next to the profile evidence, truncating long
    /// texts. Any exception is swallowed so logging cannot break building.
    /// </summary>
    private static void LogAnswerSheetQuestionOutput(AlratraQuizQuestion q, PdfAnswerSheetQuestionProfile profile)
    {
        try
        {
            string text = q?.Text ?? string.Empty;
            string src = q?.SourceQuestionNo;
            string typ = q?.Type;
            int p = q?.Page ?? 0;
            double y = q?.YRatio ?? -1;
            string choices = q?.Choices != null ? string.Join("/", q.Choices.Select(x => x.Text)) : "";
            string parts = q?.AnswerParts != null ? string.Join("/", q.AnswerParts.Select(x => x.Label + ":" + x.InputType)) : "";
            LogPdfAnswerSheetAnalysis("answer_sheet_question_output", text, new {
                No = src,
                Type = typ,
                Page = p,
                YRatio = y,
                Text = ShortLogText(q?.Text, 500),
                Excerpt = ShortLogText(q?.SourceExcerpt, 500),
                Choices = choices,
                AnswerParts = parts,
                Source = profile?.DetectionSource,
                Column = profile?.Column ?? -1,
                CanonicalText = ShortLogText(profile?.CanonicalText, 300),
                RecommendationMemo = ShortLogText(profile?.RecommendationMemo, 240),
                ChoiceLabelSource = profile?.ChoiceLabelSource ?? string.Empty,
                DirectChoiceLabels = string.Join("/", profile?.DirectChoiceLabels ?? new List<string>()),
                MatchingLeft = string.Join("/", q?.MatchingLeftItems?.Select(x => x.Text) ?? Enumerable.Empty<string>()),
                MatchingRight = string.Join("/", q?.MatchingRightItems?.Select(x => x.Text) ?? Enumerable.Empty<string>()),
                MatchingEvidence = profile?.MatchingEvidence ?? string.Empty
            });
        }
        catch { }
    }
    
    /// <summary>
    /// Builds one O/X part per statement in a grouped true/false question. The count is the larger
    /// of the distinct parenthesised-number markers and the empty bracket pairs.
    /// </summary>
    private static List<AlratraQuizAnswerPart> BuildDefaultOxGroupParts(string text)
    {
        string source = StripAnswerAnalysisMetadata(text ?? string.Empty);
        // 다항 T/F는 원문 괄호숫자(⑴⑵⑶...) 또는 빈 괄호 개수만큼 답란으로 만든다.
        int markerCount = Regex.Matches(source, "[⑴⑵⑶⑷⑸⑹]")
            .Cast<System.Text.RegularExpressions.Match>()
            .Select(x => x.Value)
            .Distinct(StringComparer.Ordinal)
            .Count();
        int paren = Regex.Matches(source, @"[\(（]\s*[\)）]").Count;
        // Clamped to 2..6. The upper bound also keeps the index inside the six-character label
        // string. For example, markers ⑴⑵⑶ plus two empty brackets give 3 parts.
        int n = Math.Max(markerCount, paren);
        if (n < 2) n = 2;
        if (n > 6) n = 6;
        return Enumerable.Range(1, n).Select(i => new AlratraQuizAnswerPart
        {
            Label = "⑴⑵⑶⑷⑸⑹"[i - 1].ToString(),
            InputType = "ox",
            Placeholder = "O표 선택",
            AutoGrade = true
        }).ToList();
    }
    
    /// <summary>
    /// Estimates how many blank fields a question needs from whitespace-free text. Two fixed
    /// wording patterns decide first; otherwise the count of box characters is used.
    /// </summary>
    private static int EstimateAnswerSheetBlankCount(string text)
    {
        string source = StripAnswerAnalysisMetadata(text ?? string.Empty);
        string compact = Regex.Replace(source, "\\s+", string.Empty);
        // One fixed wording with at least three counter characters always yields exactly 3 blanks.
        if ((compact.Contains("나눗셈식을나타낸문장") || compact.Contains("사과")) && (compact.Contains("알맞은수를써넣") || compact.Contains("안에알맞은수")) && (Regex.Matches(compact, "개").Count >= 3)) return 3;
        int divisionMarks = Regex.Matches(compact, "÷").Count;
        // With blank-fill wording, each division sign counts as one blank, but only when there are
        // 2 to 6 of them.
        if ((compact.Contains("빈칸에알맞은수를구") || compact.Contains("빈칸에알맞은수")) && divisionMarks >= 2 && divisionMarks <= 6) return divisionMarks;
        int n = source.Count(ch => ch == '□' || ch == '▢' || ch == '▭');
        // Text with no box characters still gets one blank; the result is capped at 10.
        if (n <= 0) return 1;
        return Math.Min(10, n);
    }
    
    /// <summary>
    /// Overrides the initial type using instruction cues read from whitespace-free, lower-cased
    /// text. All flags are computed first, and the first rule that holds in a fixed priority wins;
    /// if none holds, the initial type is kept. Text with both line-connecting and blank-fill
    /// wording becomes line_matching because that rule is checked earlier.
    /// </summary>
    private static string RefineAnswerSheetTypeBySemanticCues(string initialType, string text, AlratraQuizQuestion source, PdfAnswerSheetQuestionProfile profile, int no)
    {
        string raw = StripAnswerAnalysisMetadata(text ?? string.Empty);
        string compact = Regex.Replace(raw, "\\s+", string.Empty).ToLowerInvariant();
        string lower = (initialType ?? "short_answer").Trim().ToLowerInvariant();
        string selected = lower;
        string reason = "initial";

        // A table counts only when the source has at least 2 rows, at least 2 columns and some
        // cells, so profile-only questions never qualify.
        bool hasActualTable = source != null && source.TableRows >= 2 && source.TableColumns >= 2 && (source.TableCells?.Count ?? 0) > 0;
        bool solution = compact.Contains("풀이") && compact.Contains("답") && (compact.Contains("풀이영역") || compact.Contains("최종답란") || Regex.IsMatch(compact, "풀이.*답"));
        bool formulaWork = Regex.IsMatch(compact, "식을(?:쓰고|세우고).*답|식과답");
        bool lineExpression = compact.Contains("선으로이어") || compact.Contains("선으로연결");
        bool blankFill = compact.Contains("빈칸에알맞") || compact.Contains("안에알맞은수를써넣") || compact.Contains("알맞은수를써넣");
        bool symbolWrite = compact.Contains("비교") && (compact.Contains("중하나를골라쓰") || compact.Contains(">,=,<") || compact.Contains(">=<"));
        bool multiSelect = compact.Contains("모두고르") || compact.Contains("모두선택") || compact.Contains("해당하는것을모두");

        // '다음 중' 문장이 붙어 있어도 실제 고르는 대상은 하나인 문제가 많다.
        // 예: 아래 결과 길이가 서로 다른 것을 모두 고르시오. = 복수선택 / 다음 중 가장 큰 수는? = 단일선택.
        // '다음 중 몇 번을 덜어내면/뛰어넘어/[] 안 수로 나누면'처럼
        // 숫자 추론 문제에서 '다음 중'만으로 객관식을 선언하던 오판을 수정한다.
        // 실제 보기가 있는 객관식은 기호/번호가 함께 추출되므로, 지시어만으로 변환하지 않는다.
        bool singleChoice = !multiSelect && Regex.IsMatch(compact, "다음중.*고르|어느것|무엇인가요|가장큰것은무엇");
        bool variableNumeric = Regex.IsMatch(compact, "[㉠㉡㉢㉣].*(합|값)을구하|들어갈수의합을구하|들어갈수의값을구하");
        bool name = compact.Contains("친구를찾") || compact.Contains("말하는친구") || compact.Contains("이름을쓰");
        bool numeric = variableNumeric || Regex.IsMatch(compact, "합을구하|값을구하|몇번을덜어|몇개인지|몇개씩|몇시간|몇명|몇대") || Regex.IsMatch(compact, "답(?:번|개|시간|명|대)");
        int emptyParens = Regex.Matches(raw, "[\\(（]\\s*[\\)）]").Count;
        // Grouped O/X needs the "choose the correct reading or notation" wording plus two or more
        // empty brackets, an initial ox_group type, or fewer than two profile choice labels.
        bool ox = (compact.Contains("바르게읽은것을고르") || compact.Contains("바르게나타낸것을고르")) && (emptyParens >= 2 || lower == "ox_group" || (profile?.ChoiceLabels?.Count ?? 0) < 2);

        // An initial ox_group is always kept, whatever the other cues say.
        if (lower == "ox_group" || ox) { selected = "ox_group"; reason = lower == "ox_group" ? "ox_group 보호" : "바르게 읽은/나타낸 2항 O표 구조"; }
        else if (lineExpression) { selected = "line_matching"; reason = "선 연결 지시어"; }
        else if (solution) { selected = "solution"; reason = "풀이 + 최종 답"; }
        else if (formulaWork) { selected = "multi_part"; reason = "식을 쓰고 답"; }
        else if (hasActualTable) { selected = "table_fill"; reason = "실제 표 구조"; }
        else if (blankFill) { selected = "blank_answer"; reason = "빈칸 직접 입력"; }
        else if (symbolWrite) { selected = "symbol_write"; reason = "비교 기호 직접 입력"; }
        else if (variableNumeric) { selected = "number_answer"; reason = "㉠㉡ 변수의 합/값 계산"; }
        else if (multiSelect) { selected = "multiple_select"; reason = "모두 고르기"; }
        // 반드시 멀티선택보다 뒤에 둔다. '가장 큰 것은 무엇인지' 같은 단일 선택형은
        // 내부에 '어느 것' 문구가 섞여도 근거 텍스트가 '모두 고르'가 아니면 객관식으로 확정한다.
        else if (lower == "multiple_select" && singleChoice) { selected = "multiple_choice"; reason = "단일 고르기 지시어 - 복수선택 오판 방지"; }
        else if (name) { selected = "short_answer"; reason = "이름/친구 직접 입력"; }
        else if (numeric) { selected = "number_answer"; reason = "수량/합/값 직접 입력"; }

        // All flags are logged so a chosen type can be traced to the cue that decided it.
        try { LogPdfAnswerSheetAnalysis("answer_type_semantic_refine", raw, new { No = no, Initial = lower, Selected = selected, Reason = reason, Flags = $"ox={ox};line={lineExpression};solution={solution};formula={formulaWork};table={hasActualTable};blank={blankFill};symbol={symbolWrite};multi={multiSelect};singleChoice={singleChoice};variableNumeric={variableNumeric};name={name};numeric={numeric};emptyParens={emptyParens}" }); } catch { }
        return selected;
    }
    
    /// <summary>
    /// Maps a raw source type to an answer-sheet type. Five known types pass through unchanged; any
    /// other type is inferred from the text in a fixed order: grouped O/X, two or more source
    /// choices, select-several wording, O/X wording, explanation wording, and finally short_answer.
    /// source must not be null.
    /// </summary>
    private static string NormalizeAnswerSheetType(string type, AlratraQuizQuestion source)
    {
        string t = (type ?? string.Empty).Trim().ToLowerInvariant();
        if (t == "multiple_choice" || t == "multiple_select" || t == "ox" || t == "ox_group" || t == "essay")
            return t;
        string text = source.Text ?? string.Empty;
        if (LooksLikeOxGroupQuestion(text)) return "ox_group";
        if (source.Choices != null && source.Choices.Count >= 2) return "multiple_choice";
        if (Regex.IsMatch(text, "(모두|2개|두 개|복수).*고르")) return "multiple_select";
        if (Regex.IsMatch(text, "(O|X|○|×).*표시|맞으면|틀리면", RegexOptions.IgnoreCase)) return "ox";
        if (Regex.IsMatch(text, "설명하시오|서술하시오|이유를|풀이")) return "essay";
        return "short_answer";
    }
    
    /// <summary>
    /// Normalises a choice mark: non-breaking spaces become spaces, runs of whitespace collapse,
    /// and a single label character followed by a period or parenthesis loses the space between
    /// them, so "A )" becomes "A)". Null or blank input returns an empty string.
    /// </summary>
    private static string NormalizePdfChoiceMarkForAnswerSheet(string mark)
    {
        string m = (mark ?? string.Empty).Replace('\u00a0', ' ').Trim();
        if (string.IsNullOrWhiteSpace(m)) return m;
        m = Regex.Replace(m, "\\s+", " ").Trim();
        m = Regex.Replace(m, "^([가나다라마ㄱ-ㅁA-Ea-e1-9])\\s*([\\.\\)）])$", "$1$2");
        return m;
    }
    }
}
