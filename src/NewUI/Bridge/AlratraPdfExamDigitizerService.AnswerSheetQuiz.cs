/*
 * Turns a PDF exam into an answer-sheet quiz. ParsePdfExamAsync digitizes the file, switches to
 * the scanned-PDF path when the text is empty or looks encoded, and passes the final text to
 * BuildPdfAnswerSheetQuiz. That method parses questions structurally, works out and guards the
 * question count with page counts and engine block numbers, then builds per-number profiles
 * through a fixed chain of passes over one shared dictionary. ApplyEngineV1Profiles copies engine
 * block layout onto profiles, but it sets type and choice labels only when a sample-pattern
 * recommendation passes a per-type threshold and an evidence check. The small helpers format
 * numbered or circled part labels, and each stage logs its state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using SkiaSharp;
using Svg.Skia;
using Admin.NewUI.Services;
using ClosedXML.Excel;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using SIPSorcery.Net;
using SIPSorceryMedia.Abstractions;
using SIPSorceryMedia.Encoders;

namespace Admin.NewUI.Bridge;

public sealed partial class AlratraPdfExamDigitizerService
{
    private static List<int> ExtractExternalChoiceNumberList(string text)
    {
        // Normalizes the line first, so blank or whitespace-only input returns an empty list
        // before any regex runs.
        var v = NormalizeExternalAnswerKeyLine(text);
        if (string.IsNullOrWhiteSpace(v)) return new List<int>();

        // "참 거짓" 같은 OX 정답을 번호 ④,② 로 오인하지 않는다.
        // 외부 DB 선택지번호는 source/hwp_parser 계약상 숫자 1/2/3/4/5, 원문자 ①②③④⑤, 하위호환 (4) 표기만 허용한다.
        var numericChoice = new Regex(
            @"^(?:[①②③④⑤⑥⑦⑧⑨⑩]|[\(（]?(?:10|[1-9])[\)）]?)(?:\s*[,/\s]\s*(?:[①②③④⑤⑥⑦⑧⑨⑩]|[\(（]?(?:10|[1-9])[\)）]?))+$",
            RegexOptions.CultureInvariant);
        // The trailing group uses "+", so the whole value needs at least two choice tokens joined
        // by a comma, slash or whitespace. For example "①, ④" and "(2) (5)" pass, while a lone "3"
        // returns an empty list.
        if (!numericChoice.IsMatch(v)) return new List<int>();

        var list = new List<int>();
        // The lookarounds keep a digit from being read out of a longer number, and the "10"
        // alternative is tried before single digits so that "10" stays one token.
        var tokenRegex = new Regex(@"[①②③④⑤⑥⑦⑧⑨⑩]|(?<!\d)(10|[1-9])(?!\d)", RegexOptions.CultureInvariant);
        foreach (Match m in tokenRegex.Matches(v))
        {
            // Converts each token through the shared answer-key helper, so circled and plain forms
            // give the same number.
            var n = ExtractChoiceNumberFromAnswerKeyValue(m.Value);
            // Drops out-of-range results and repeats while keeping first-seen order. For example
            // "②, ④, ②" gives [2, 4].
            if (n >= 1 && n <= 10 && !list.Contains(n)) list.Add(n);
        }
        return list;
    }

    private static string BuildNumberedParts(int count)
    {
        // Clamps to 1..12, so 0 gives "1" and 15 gives "1, 2, …, 12".
        count = Math.Max(1, Math.Min(12, count));
        return string.Join(", ", Enumerable.Range(1, count).Select(i => i.ToString()));
    }

    private static string BuildCircledPartLabels(int count)
    {
        // The upper bound of 10 matches the circled table in ToCircledChoice, so every label
        // produced here is a circled character.
        count = Math.Max(1, Math.Min(10, count));
        return string.Join(", ", Enumerable.Range(1, count).Select(ToCircledChoice));
    }

    private static string BuildPartCorrectText(List<string> values, bool numbered)
    {
        if (values == null || values.Count == 0) return string.Empty;
        // Labels each value by its position, not by any number inside it. For ["a","b"], numbered
        // gives "1=a, 2=b" and circled gives "①=a, ②=b". Past ten values, circled labels fall back
        // to plain digits.
        return string.Join(", ", values.Select((v, i) => (numbered ? (i + 1).ToString() : ToCircledChoice(i + 1)) + "=" + v));
    }

    private static string ToCircledChoice(int n)
    {
        var circled = new[] { "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨", "⑩" };
        // Values outside 1..10 come back as plain digits. For example 11 gives "11" and 0 gives
        // "0".
        return n >= 1 && n <= circled.Length ? circled[n - 1] : n.ToString();
    }

    /// <summary>
    /// All work runs synchronously and is wrapped in completed tasks. The cancellation token is
    /// checked only once, before digitizing starts.
    /// </summary>
    public Task<QuizDefinitionResponse> ParsePdfExamAsync(ParseQuizRequest request, string activityId, CancellationToken ct)
    {
        if (request == null) throw new ArgumentNullException(nameof(request));
        var filePath = request.SourceFilePath ?? string.Empty;
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            // A missing or blank path is reported through Ok=false rather than an exception. Only
            // a null request throws.
            return Task.FromResult(new QuizDefinitionResponse { Ok = false, Message = "PDF 파일을 찾을 수 없습니다." });
        }

        ct.ThrowIfCancellationRequested();
        var result = Digitize(filePath);
        AlratraSafeLog.TryWrite("alratra.pdf", "digitize_result", new
        {
            filePath = Path.GetFileName(filePath),
            textLength = result.ExtractedText?.Length ?? 0,
            images = result.Images?.Count ?? 0,
            streamCount = result.StreamCount,
            textStreamCount = result.TextStreamCount,
            toUnicodeMapCount = result.ToUnicodeMapCount,
            textLooksEncoded = result.TextLooksEncoded,
            ocrUsed = result.OcrUsed,
            ocrLineCount = result.OcrLineCount,
            renderedPages = result.PageImages?.Count ?? 0
        });
        // Both branches below may replace result.ExtractedText, so rawText is read again after
        // each of them.
        var rawText = (result.ExtractedText ?? string.Empty).Trim();
        // Text that is empty or flagged as encoded goes through the scanned-PDF path. Readable
        // text still gets visual analysis context, which later layout passes read from result.
        if (string.IsNullOrWhiteSpace(rawText) || result.TextLooksEncoded)
        {
            TryDigitizeScannedPdf(filePath, result);
            rawText = (result.ExtractedText ?? string.Empty).Trim();
        }
        else
        {
            TryEnsurePdfVisualAnalysisContext(filePath, result, rawText);
            rawText = (result.ExtractedText ?? string.Empty).Trim();
        }

        var quiz = BuildPdfAnswerSheetQuiz(request, activityId, filePath, rawText, result);
        return Task.FromResult(new QuizDefinitionResponse
        {
            Ok = true,
            Message = BuildPdfAnswerSheetMessage(quiz, result),
            Quiz = quiz
        });
    }

    private static AlratraQuizDefinition BuildPdfAnswerSheetQuiz(ParseQuizRequest request, string activityId, string filePath, string rawText, AlratraPdfDigitizeResult result)
    {
        AlratraQuizDefinition? structured = null;
        // Structured parsing is skipped for empty or broken text. In that case detectCount is 0,
        // the map stays empty, and every question is built from profiles alone.
        if (!string.IsNullOrWhiteSpace(rawText) && !LooksEncodedOrBroken(rawText))
        {
            // The copy forces the PDF answer-sheet input type, turns strict validation off, and
            // carries the extracted text, so the caller's request is never changed.
            var clone = new ParseQuizRequest
            {
                Mode = request.Mode,
                Title = request.Title,
                Subject = request.Subject,
                Grade = request.Grade,
                Unit = request.Unit,
                RawText = rawText,
                InputType = "document_pdf_answer_sheet",
                SourceFilePath = request.SourceFilePath,
                SourceFileMimeType = request.SourceFileMimeType,
                PreserveSourceQuestions = request.PreserveSourceQuestions,
                StrictValidation = false,
                ExpectedQuestionCount = request.ExpectedQuestionCount
            };
            structured = TryParseStructuredPdfExam(clone, activityId, rawText);
            if (structured == null || structured.Questions == null || structured.Questions.Count == 0)
            {
                // The raw-text parser runs only when the structured parser gives null or no
                // questions.
                structured = AlratraAiQuizService.ParseTeacherRawTextDirect(clone, activityId);
            }
        }

        var detectCount = structured?.Questions?.Count ?? 0;
        // The resolver combines text numbering, the caller's expected count and the structured
        // count. It also returns the explicit problem numbers that are used to filter parsed
        // questions below.
        var countInfo = ResolvePdfAnswerSheetQuestionCount(rawText, request.ExpectedQuestionCount, detectCount);
        var explicitProblemNumbers = countInfo.ProblemQuestionNumbers;
        var explicitProblemMax = countInfo.ProblemQuestionMax;
        var count = countInfo.FinalCount;
        // A count of zero or less falls back to 20, and anything above 100 is capped at 100.
        if (count <= 0) count = 20;
        if (count > 100) count = 100;

        var pdfPageCount = CountPdfPages(filePath);
        var pdfPageCountQuick = CountPdfPagesQuick(filePath);
        var renderedPageCountForGuard = result?.RenderedPages?.Count ?? 0;
        // Takes the largest of the three page estimates, so one failing page counter cannot shrink
        // the guard.
        var engineBasedPageEstimate = Math.Max(pdfPageCount, Math.Max(pdfPageCountQuick, renderedPageCountForGuard));
        // Applies only without a caller-given count. It assumes about five questions per page, so
        // a count of 2 on a 4-page file becomes max(2, 20) = 20.
        if (request.ExpectedQuestionCount <= 0 && count < 5 && engineBasedPageEstimate >= 3)
        {
            count = Math.Min(100, Math.Max(count, engineBasedPageEstimate * 5));
            // Writes the adjusted count back into countInfo so the logs and later reasons show it.
            countInfo.FinalCount = count;
            countInfo.Reason = string.Format(CultureInfo.InvariantCulture, "low_detected_count_effective_pdf_page_estimate_{0}p", engineBasedPageEstimate);
        }

        LogPdfAnswerSheetAnalysis("hwp_pdf_count_guard", rawText, new
        {
            fileName = Path.GetFileName(filePath),
            finalCount = countInfo.FinalCount,
            pdfPageCount,
            pdfPageCountQuick,
            renderedPageCountForGuard = result?.RenderedPages?.Count ?? 0,
            effectiveOriginalPageEstimate = engineBasedPageEstimate,
            countReason = countInfo.Reason,
            problemNumbers = string.Join(",", countInfo.ProblemQuestionNumbers),
            answerNumbers = string.Join(",", countInfo.AnswerQuestionNumbers),
            structuredCount = detectCount,
            expectedQuestionCount = request.ExpectedQuestionCount
        });
        LogPdfAnswerSheetAnalysis("question_count_detect", rawText, new
        {
            fileName = Path.GetFileName(filePath),
            finalCount = count,
            reason = countInfo.Reason,
            problemNumbers = string.Join(",", countInfo.ProblemQuestionNumbers),
            answerNumbers = string.Join(",", countInfo.AnswerQuestionNumbers),
            answerSectionStartLine = countInfo.AnswerSectionStartLine,
            structuredCount = detectCount,
            expectedQuestionCount = request.ExpectedQuestionCount,
            pdfPageCount,
            pdfPageCountQuick,
            renderedPages = result?.RenderedPages?.Count ?? 0,
            originalPageEstimate = engineBasedPageEstimate,
            problemConsecutiveMax = countInfo.ProblemQuestionConsecutiveMax,
            ocrUsed = result.OcrUsed,
            textLooksEncoded = result.TextLooksEncoded
        });

        var quiz = new AlratraQuizDefinition
        {
            ActivityId = activityId,
            Title = string.IsNullOrWhiteSpace(request.Title) ? Path.GetFileNameWithoutExtension(filePath) : request.Title,
            Subject = request.Subject,
            Grade = request.Grade,
            Unit = request.Unit,
            AuthoringMode = "teacher_authored_pdf_answer_sheet",
            QuizType = "pdf_answer_sheet_mode",
            AllowRetry = true,
            SourceDocumentName = Path.GetFileName(filePath),
            SourcePdfFilePath = filePath,
            SourcePdfFileName = "problem.pdf",
            SourceImages = new List<AlratraQuizImageAsset>()
        };

        var questions = structured?.Questions ?? new List<AlratraQuizQuestion>();
        var map = new Dictionary<int, AlratraQuizQuestion>();
        var unmatchedParsedQuestionNumbers = new List<string>();
        // The question number comes from SourceQuestionNo, then QuestionId, then position. Numbers
        // above the explicit problem maximum are logged as unmatched and dropped, and for a
        // repeated number the first question is kept.
        for (var i = 0; i < questions.Count; i++)
        {
            var q = questions[i];
            var num = ExtractQuestionNo(q.SourceQuestionNo);
            if (num <= 0) num = ExtractQuestionNo(q.QuestionId);
            if (num <= 0) num = i + 1;
            if (explicitProblemMax > 0 && num > explicitProblemMax)
            {
                unmatchedParsedQuestionNumbers.Add("Q" + num + ":" + ShortLogText(q.Text, MaxOcrRenderPages));
                continue;
            }
            if (!map.ContainsKey(num)) map[num] = q;
        }

        LogPdfAnswerSheetAnalysis("answer_sheet_parsed_map", rawText, new
        {
            fileName = Path.GetFileName(filePath),
            finalCount = count,
            structuredCount = detectCount,
            mappedQuestionNumbers = string.Join(",", map.Keys.OrderBy(x => x)),
            unmatchedParsedQuestionNumbers = string.Join(" | ", unmatchedParsedQuestionNumbers.Take(20))
        });

        // 1순위: 자체PDF 엔진의 문항영역 최우선. Adobe 스타일 channel/fill/XObject/page object 수집 -> 문항블록화.
        var engineV1 = AlratraPdfEngineV1.Analyze(filePath, count);
        // The highest positive block number found by the engine, or 0 when it found no blocks.
        var engineMaxNo = engineV1.QuestionBlocks == null || engineV1.QuestionBlocks.Count == 0
            ? 0
            : engineV1.QuestionBlocks.Where(x => x.No > 0).Select(x => x.No).DefaultIfEmpty(0).Max();
        // Recovery happens only when the count is still under 5 and the engine numbered at least 5
        // blocks. For example, count 3 with blocks up to 18 becomes 18, and explicitProblemMax
        // rises to at least 18.
        if (count < 5 && engineMaxNo >= 5)
        {
            var previousCount = count;
            count = Math.Min(100, engineMaxNo);
            countInfo.FinalCount = count;
            countInfo.Reason = string.Format(CultureInfo.InvariantCulture, "engine_v1_recovered_question_count_{0}_to_{1}", previousCount, count);
            explicitProblemMax = Math.Max(explicitProblemMax, count);
            LogPdfAnswerSheetAnalysis("question_count_engine_v1_recovered", rawText, new
            {
                fileName = Path.GetFileName(filePath),
                previousCount,
                recoveredCount = count,
                blockCount = engineV1.QuestionBlocks.Count,
                maxBlockNo = engineMaxNo,
                blockNos = string.Join(",", engineV1.QuestionBlocks.Select(x => x.No).OrderBy(x => x))
            });
        }

        LogPdfAnswerSheetAnalysis("engine_v1_summary", rawText, new
        {
            fileName = Path.GetFileName(filePath),
            finalCount = count,
            ok = engineV1.Ok,
            failureReason = engineV1.FailureReason,
            debugDir = engineV1.DebugDir,
            objectCount = engineV1.ObjectCount,
            pageCount = engineV1.PageCount,
            decodedStreamCount = engineV1.DecodedStreamCount,
            unsupportedStreamCount = engineV1.UnsupportedStreamCount,
            textItemCount = engineV1.TextItemCount,
            imageItemCount = engineV1.ImageItemCount,
            lineItemCount = engineV1.LineItemCount,
            questionBlockCount = engineV1.QuestionBlocks?.Count ?? 0,
            questionBlocks = engineV1.QuestionBlocks == null ? "" : string.Join(" | ", engineV1.QuestionBlocks.Take(80).Select(x => $"Q{x.No}:p{x.PageNo}:choice={x.ChoiceMarkerCount}:conf={x.Confidence:0.00}:ev={ShortLogText(x.Evidence, 50)}"))
        });

        // 2순위 fallback: 기존 strict block parser. 자체 엔진 결과와 합쳐 누락을 줄인다.
        // 엔진V1 결과를 strict block 파서에 넘기지 않는다.
        // 엔진V1 Q블록은 이미 자체 PDF 파서가 객체/페이지/Y/선택지 후보를 묶은 결과이므로,
        // strict 파서가 다시 soft하게 잘못 잡은 Q블록과 섞이면 11번 누락, 23번/1번 오인 등이 생긴다.
        var strictBlockMap = BuildStrictPdfQuestionBlocks(rawText);
        LogPdfAnswerSheetAnalysis("strict_question_blocks", rawText, new
        {
            count,
            keys = strictBlockMap == null ? 0 : strictBlockMap.Count,
            blocks = strictBlockMap == null ? "" : string.Join(" | ", strictBlockMap.OrderBy(x => x.Key).Take(80).Select(x => $"Q{x.Key}:lines={x.Value.Count}:text={ShortLogText(string.Join(" ", x.Value), 50)}"))
        });
        // The V2 blocks are merged into strictBlockMap, and every later pass reads that merged
        // dictionary.
        var v2 = BuildPdfQuestionBlocksV2(rawText, count, result);
        MergeQuestionBlocksV2(strictBlockMap, v2, count);
        LogPdfAnswerSheetAnalysis("after_v2_question_blocks", rawText, new
        {
            count,
            mergedKeys = strictBlockMap == null ? 0 : strictBlockMap.Count,
            v2Keys = v2 == null ? 0 : v2.Count,
            blocks = strictBlockMap == null ? "" : string.Join(" | ", strictBlockMap.OrderBy(x => x.Key).Take(80).Select(x => $"Q{x.Key}:lines={x.Value.Count}:text={ShortLogText(string.Join(" ", x.Value), 50)}"))
        });
        ExportPdfAnalysisDebugV2(filePath, rawText, count, result, strictBlockMap, v2);
        // Base profiles come from the merged blocks. The following passes then run in a fixed
        // order on the same dictionary, and each one sees what the earlier passes left. Label
        // consistency runs last.
        var profileMap = BuildPdfAnswerSheetProfiles(strictBlockMap, count);
        ApplyEngineV1Profiles(count, profileMap, engineV1);
        ApplyVisualQuestionLayoutProfiles(count, profileMap, result);
        ApplyUniversalQuestionBlockRecovery(rawText, count, profileMap, strictBlockMap, result);
        ApplyAnswerKeyChoiceProfileFallback(rawText, count, profileMap, strictBlockMap, result);
        ApplyHwpTokenAndAnswerTableRecovery(rawText, count, profileMap, result);
        ApplyChoiceLabelConsistencyProfiles(count, profileMap);
        LogPdfAnswerSheetAnalysis("answer_sheet_profiles", rawText, new
        {
            fileName = Path.GetFileName(filePath),
            count,
            profileKeys = profileMap.Count,
            profiles = string.Join(" | ", profileMap.OrderBy(x => x.Key).Select(x => $"Q{x.Key}:{x.Value.QuestionType}:{string.Join("/", x.Value.ChoiceLabels)}:src={x.Value.DetectionSource}:memo={ShortLogText(x.Value.RecommendationMemo, 60)}"))
        });

        // Always emits exactly count questions. A mapped parsed question is converted with its
        // profile, and an unmapped number gets a default question, whose profile may be null.
        for (var qNo = 1; qNo <= count; qNo++)
        {
            PdfAnswerSheetQuestionProfile? profile;
            profileMap.TryGetValue(qNo, out profile);

            if (map.TryGetValue(qNo, out var parsed))
            {
                quiz.Questions.Add(ToAnswerSheetQuestion(parsed, qNo, request.Unit, profile));
            }
            else
            {
                quiz.Questions.Add(BuildDefaultAnswerSheetQuestion(qNo, request.Unit, profile));
            }
        }

        return quiz;
    }

    private static void ApplyEngineV1Profiles(int expected, Dictionary<int, PdfAnswerSheetQuestionProfile> profiles, AlratraPdfEngineV1Result engineResult)
    {
        try
        {
            // With no profiles or no engine blocks, the method only logs and leaves existing
            // profiles untouched.
            if (profiles == null || engineResult == null || engineResult.QuestionBlocks == null || engineResult.QuestionBlocks.Count == 0)
            {
                LogPdfAnswerSheetAnalysis("engine_v1_profiles", string.Empty, new { applied = 0, reason = "no_engine_blocks" });
                return;
            }

            PdfAnswerSamplePatternStore? store = null;
            // A store that fails to build is ignored. With no store there is no recommendation, so
            // every block is rejected for types but still copies its layout.
            try { store = new PdfAnswerSamplePatternStore(); } catch { }
            var applied = 0;
            var rejected = new List<string>();
            var accepted = new List<string>();

            foreach (var block in engineResult.QuestionBlocks.OrderBy(x => x.No))
            {
                // Blocks numbered zero or less, or above the expected count, are skipped entirely
                // and create no profile.
                if (block.No <= 0 || block.No > expected)
                {
                    rejected.Add($"Q{block.No}:out_of_range");
                    continue;
                }

                var feature = BuildEngineV1QuestionFeature(block);
                var rec = store == null ? null : store.Recommend(feature);
                // A question type is mapped only from a real recommendation. Otherwise it stays
                // empty, which also blocks confirmation.
                var mappedFallback = rec != null && rec.HasRecommendation
                    ? MapPdfPresetToQuestionType(rec, block.FeatureText ?? block.Text ?? string.Empty, block.ChoiceLabels ?? new List<string>())
                    : string.Empty;
                // 문항DB 정답 사례/방식추천은 자체PDF 분석 결과를 보강/검증하는 최우선 데이터다.
                // 단, 선택지 후보가 부족할 때 DB가 OX/객관식을 과확정하지 않도록 문제유형별 기준을 둔다.
                var threshold = GetEngineV1DbConfidenceThreshold(mappedFallback, block);
                var evidenceOk = HasEngineV1ProfileEvidence(mappedFallback, block, feature);
                // Confirmation needs all four: a recommendation, confidence at or above the
                // per-type threshold, a non-empty mapped type, and passing evidence.
                var dbConfirmed = rec != null && rec.HasRecommendation && rec.Confidence >= threshold && !string.IsNullOrWhiteSpace(mappedFallback) && evidenceOk;
                accepted.Add($"Q{block.No}:dbHit={rec?.HasRecommendation ?? false}:conf={Math.Round((rec?.Confidence ?? 0) * 100)}:threshold={Math.Round(threshold * 100)}:evidenceOk={evidenceOk}:preset={rec?.PresetId}:mapped={mappedFallback}:choice={block.ChoiceMarkerCount}:engineConf={block.Confidence:0.00}:cues={ShortLogText(string.Join(",", block.FeatureCues ?? new List<string>()), 120)}:text={ShortLogText(feature.QuestionText ?? string.Empty, 120)}:reason={ShortLogText(rec?.Reason ?? string.Empty, 120)}");

                // A missing profile is created before the confirmation check, so a rejected
                // in-range block still leaves a profile holding layout data.
                if (!profiles.TryGetValue(block.No, out var p) || p == null)
                {
                    p = new PdfAnswerSheetQuestionProfile { No = block.No };
                    profiles[block.No] = p;
                }
                // Block text is preferred over feature text as the canonical text. An empty value
                // keeps the earlier canonical text.
                var cleanBlockText = !string.IsNullOrWhiteSpace(block.Text) ? block.Text : (block.FeatureText ?? string.Empty);
                if (!string.IsNullOrWhiteSpace(cleanBlockText))
                    p.CanonicalText = cleanBlockText;
                p.Page = block.PageNo;
                p.YRatio = block.Y;
                p.BlockX = block.X;
                p.BlockWidth = block.Width;
                // X is a page ratio like Y: a block starting in the right half is recorded as
                // column index 1, and anything else as column 0.
                p.Column = block.X >= 0.5 ? 1 : 0;
                p.DirectChoiceLabels = (block.DirectChoiceLabels ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().Take(10).ToList();
                p.ChoiceLabelSource = block.ChoiceLabelSource ?? string.Empty;
                p.MatchingLeftTexts = (block.MatchingLeftTexts ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Take(20).ToList();
                p.MatchingRightTexts = (block.MatchingRightTexts ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Take(20).ToList();
                p.MatchingEvidence = block.MatchingEvidence ?? string.Empty;
                try { LogPdfAnswerSheetAnalysis("answer_sheet_column_guard", cleanBlockText, new { no = block.No, page = block.PageNo, x = Math.Round(block.X, 2), y = Math.Round(block.Y, 2), width = Math.Round(block.Width, 2), height = Math.Round(block.Height, 2), len = cleanBlockText.Length, text = ShortLogText(cleanBlockText, 220) }); } catch { }

                // A rejected block keeps the layout, direct labels and matching data set above.
                // Its question type and ChoiceLabels are left as earlier passes set them.
                if (!dbConfirmed)
                {
                    rejected.Add($"Q{block.No}:db_not_confirmed conf={rec?.Confidence ?? 0:0.00} threshold={threshold:0.00} evidenceOk={evidenceOk} preset={rec?.PresetId ?? ""} choice={block.ChoiceMarkerCount}");
                    continue;
                }
                var labels = (block.DirectChoiceLabels ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().Take(10).ToList();
                // Two or more direct labels are used as they are. Otherwise labels are normalized
                // from the engine's candidates and marker count, and then adjusted from the
                // recommended preset.
                var normalized = labels.Count >= 2 ? labels.ToList() : NormalizeEngineChoiceLabels(block.ChoiceLabels, block.ChoiceMarkerCount);
                if (labels.Count < 2)
                    ApplyPresetLabels(rec, block.Text ?? block.FeatureText ?? string.Empty, normalized);
                // 객관식·다중선택인데 보기가 2개 미만이면 기본 보기(최대 5개)로 보정한다.
                if (mappedFallback == "multiple_choice" || mappedFallback == "multiple_select")
                {
                    if (normalized.Count < 2)
                    {
                        // Base count is the marker count if at least 2, else the preset's label
                        // count if at least 2, else 5. It is then held to 2..5, so 1 marker with a
                        // 4-label preset gives 4 labels, and 7 markers give 5.
                        var presetCount = rec?.Preset?.ChoiceLabels?.Count ?? 0;
                        var baseCount = block.ChoiceMarkerCount >= 2 ? block.ChoiceMarkerCount : (presetCount >= 2 ? presetCount : 5);
                        normalized = BuildDefaultChoiceLabels(baseCount >= 5 ? 5 : Math.Max(2, baseCount));
                    }
                }

                p.QuestionType = mappedFallback;
                p.ChoiceLabels = normalized;
                p.DirectChoiceLabels = labels;
                p.ChoiceLabelSource = labels.Count >= 2 ? "visual_direct" : (block.ChoiceLabelSource ?? "db_or_fallback");
                p.MatchingLeftTexts = (block.MatchingLeftTexts ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Take(20).ToList();
                p.MatchingRightTexts = (block.MatchingRightTexts ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).Take(20).ToList();
                p.MatchingEvidence = block.MatchingEvidence ?? string.Empty;
                p.DetectionSource = "engine_v1_question_db";
                // The null-forgiving operator rests on dbConfirmed, which requires rec to be
                // non-null.
                p.RecommendationMemo = $"자체 PDF 엔진 문항블록 → 문항DB 검증: p{block.PageNo}, preset={rec!.PresetId}, conf={Math.Round(rec.Confidence * 100)}%, 선택지후보 {block.ChoiceMarkerCount}개, engineConf={block.Confidence:0.00}, reason={rec.Reason}, evidence={block.Evidence}";
                p.Page = block.PageNo;
                p.YRatio = block.Y;
                // Appends to any lines earlier passes stored instead of replacing them, preferring
                // feature text over block text.
                if (p.BlockLines == null) p.BlockLines = new List<string>();
                if (!string.IsNullOrWhiteSpace(block.FeatureText)) p.BlockLines.Add(block.FeatureText);
                else if (!string.IsNullOrWhiteSpace(block.Text)) p.BlockLines.Add(block.Text);
                applied++;
            }

            // Two summaries are logged. The first carries per-block acceptance details and the
            // second the applied count for the profile mode.
            LogPdfAnswerSheetAnalysis("engine_v1_question_db_validate", string.Empty, new
            {
                applied,
                rejected = string.Join(" | ", rejected.Take(80)),
                accepted = string.Join(" | ", accepted.Take(120)),
                debugDir = engineResult.DebugDir,
                totalBlocks = engineResult.QuestionBlocks.Count
            });

            LogPdfAnswerSheetAnalysis("engine_v1_profiles", string.Empty, new
            {
                applied,
                mode = "question_db_required",
                rejected = string.Join(" | ", rejected.Take(80)),
                debugDir = engineResult.DebugDir,
                totalBlocks = engineResult.QuestionBlocks.Count
            });
        }
        catch (Exception ex)
        {
            // Any exception is logged and swallowed, and profiles already updated in the loop stay
            // as they are.
            LogPdfAnswerSheetAnalysis("engine_v1_profiles_error", string.Empty, new
            {
                message = ex.Message
            });
        }
    }

    private static PdfQuestionFeature BuildEngineV1QuestionFeature(AlratraPdfEngineQuestionBlock block)
    {
        // Cues are stripped of blanks and deduplicated. Text parts are joined in the order feature
        // text, block text, evidence, skipping blank ones.
        var imageCues = block.FeatureCues == null ? new List<string>() : block.FeatureCues.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();
        var textParts = new List<string>();
        if (!string.IsNullOrWhiteSpace(block.FeatureText)) textParts.Add(block.FeatureText);
        if (!string.IsNullOrWhiteSpace(block.Text)) textParts.Add(block.Text);
        if (!string.IsNullOrWhiteSpace(block.Evidence)) textParts.Add(block.Evidence);
        return new PdfQuestionFeature
        {
            QuestionNo = block.No.ToString(),
            QuestionText = string.Join(" ", textParts),
            ImageCues = imageCues,
            Page = block.PageNo,
            YRatio = block.Y
        };
    }
}
