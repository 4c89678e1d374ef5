/*
 * Reads an answer-key PDF through the PDF engine and turns its display items into numbered answer
 * entries. Text items on each page are grouped into rows by Y position, and each row is split into
 * segments that must parse as a question number plus an answer. The numbered rows are then
 * clustered to choose one column, and the rows to its left are reduced to one row per question
 * across pages. Questions still missing a text answer are filled from embedded matching images
 * where the engine can read connection lines. Each exit point writes a diagnostic log entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Always returns a result carrying the file name and expected count; Entries stays empty
        /// when the engine fails, no numbered row is found or no cluster is chosen.
        /// </summary>
        private static PdfExternalAnswerKeyParseResult ParseExternalAnswerKeyPdfObjects(string filePath, int expected)
        {
            var parsed = new PdfExternalAnswerKeyParseResult
            {
                Expected = expected,
                FileName = Path.GetFileName(filePath)
            };
            // On engine failure, a null engine reports "engine_null" in the log.
            var engine = AlratraPdfEngineV1.Analyze(filePath, expected);
            if (engine == null || !engine.Ok || engine.Pages == null || engine.Pages.Count == 0)
            {
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_pdf_object_detail", new
                {
                    file = Path.GetFileName(filePath),
                    expected,
                    ok = false,
                    error = engine?.FailureReason ?? "engine_null"
                });
                return parsed;
            }

            var rows = new List<PdfAnswerObjectRow>();
            foreach (var page in engine.Pages)
            {
                // Vector items and items whose text is blank before or after normalization are
                // dropped, so every part has usable text and an item.
                var parts = (page.Items ?? new List<AlratraPdfDisplayItem>())
                    .Where(item => item != null && !item.IsVector && !string.IsNullOrWhiteSpace(item.Text))
                    .Select(item => new PdfAnswerObjectPart { Item = item, NormalizedText = NormalizeExternalAnswerKeyObjectText(item.Text) })
                    .Where(part => !string.IsNullOrWhiteSpace(part.NormalizedText))
                    .ToList();
                if (parts.Count == 0) continue;

                // Only positive heights count, and heights[Count / 2] takes the upper middle value
                // for even counts; 9.0 is used when no height is positive.
                var heights = parts.Select(part => part.Item.Height).Where(height => height > 0).OrderBy(height => height).ToList();
                var medianHeight = heights.Count == 0 ? 9.0 : heights[heights.Count / 2];
                // Tolerance is a third of the median height, kept between 1.8 and 5.0; a median of
                // 9 gives 3.06, while a median of 20 gives 6.8, which is capped to 5.0.
                var rowYTolerance = Math.Max(1.8, Math.Min(5.0, medianHeight * 0.34));
                var groups = new List<List<PdfAnswerObjectPart>>();
                // Parts are visited by descending Y, then X. Each part joins the existing group
                // whose current average Y is closest and within tolerance, so a group's average
                // moves as parts are added.
                foreach (var part in parts.OrderByDescending(item => item.Item.Y).ThenBy(item => item.Item.X))
                {
                    List<PdfAnswerObjectPart> target = null;
                    var best = double.MaxValue;
                    foreach (var group in groups)
                    {
                        var avg = group.Average(item => item.Item.Y);
                        var diff = Math.Abs(avg - part.Item.Y);
                        if (diff <= rowYTolerance && diff < best)
                        {
                            target = group;
                            best = diff;
                        }
                    }
                    if (target == null)
                    {
                        target = new List<PdfAnswerObjectPart>();
                        groups.Add(target);
                    }
                    target.Add(part);
                }

                foreach (var group in groups)
                {
                    // A Y group can hold several segments, and each segment is a candidate line.
                    // Only lines that parse as a numbered row within the expected count are kept,
                    // with the number and answer stored on the row.
                    foreach (var segment in SplitPdfAnswerObjectRowSegments(group))
                    {
                        var lineText = BuildPdfAnswerObjectLineText(segment.Select(part => (part.Item, part.NormalizedText)).ToList());
                        if (string.IsNullOrWhiteSpace(lineText)) continue;
                        var row = new PdfAnswerObjectRow
                        {
                            PageNo = page.PageNo,
                            X = segment.Min(part => part.Item.X),
                            Y = segment.Average(part => part.Item.Y),
                            Height = segment.Max(part => part.Item.Height),
                            Text = lineText,
                            Parts = segment.ToList()
                        };
                        if (TryParsePdfAnswerObjectNumberedRow(lineText, expected, out var no, out var answer))
                        {
                            row.No = no;
                            row.Answer = answer;
                            rows.Add(row);
                        }
                    }
                }
            }
            // Without numbered rows there is nothing to cluster, so the page and text-item counts
            // are logged with the reason and the empty result is returned.
            if (rows.Count == 0)
            {
                AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_pdf_object_detail", new
                {
                    file = Path.GetFileName(filePath),
                    expected,
                    ok = false,
                    reason = "no_numbered_rows",
                    pageCount = engine.PageCount,
                    textItems = engine.TextItemCount
                });
                return parsed;
            }

            var clusters = new List<PdfAnswerObjectCluster>();
            // Rows are visited in question order. A row joins the cluster nearest by center X
            // when that center lies within the segment gap of SplitPdfAnswerObjectRowSegments
            // (max(42, 4.5 × the row height)), whatever its page, so each cluster is one column
            // and holds that column's rows on every page.
            foreach (var row in rows.OrderBy(item => item.No).ThenBy(item => item.Y))
            {
                var cluster = clusters
                    .Where(item => Math.Abs(item.CenterX - row.X) <= Math.Max(42, row.Height * 4.5))
                    .OrderBy(item => Math.Abs(item.CenterX - row.X))
                    .FirstOrDefault();
                if (cluster == null)
                {
                    cluster = new PdfAnswerObjectCluster { CenterX = row.X };
                    clusters.Add(cluster);
                }
                cluster.Rows.Add(row);
                // CenterX is recomputed after every add, so it is always the mean X of all rows in
                // the cluster.
                cluster.CenterX = cluster.Rows.Average(item => item.X);
            }

            // The answer column is the cluster holding the most distinct question numbers.
            var selected = clusters
                .OrderByDescending(cluster => cluster.Rows.Select(row => row.No).Distinct().Count())
                .FirstOrDefault();
            if (selected == null)
            {
                return parsed;
            }
            var nextCluster = clusters
                .Where(cluster => cluster != selected && cluster.CenterX > selected.CenterX)
                .OrderBy(cluster => cluster.CenterX)
                .FirstOrDefault();
            // The column boundary sits 52% of the way toward the next cluster to the right; with
            // centers 100 and 300 it is 100 + 200 × 0.52 = 204. With no cluster to the right,
            // every X passes.
            var answerColumnRight = nextCluster != null
                ? selected.CenterX + (nextCluster.CenterX - selected.CenterX) * 0.52
                : double.PositiveInfinity;
            // Rows outside 1..expected or at or beyond the boundary are discarded. The best rows
            // are then picked per page, and the sequence step combines pages into the final row
            // list, returning span heights for the log.
            var rowsByPage = selected.Rows
                .Where(row => row.No >= 1 && row.No <= expected && row.X < answerColumnRight)
                .GroupBy(row => row.PageNo)
                .ToDictionary(group => group.Key, group => SelectBestPdfAnswerObjectRows(group.ToList(), out _));
            var selectedByPageSpan = SelectPdfAnswerRowsBySequence(rowsByPage, expected, out var spanHeights);
            foreach (var selectedRow in selectedByPageSpan)
            {
                // The answer is normalized again and trimmed of noise, then rows that end up blank
                // or fail the plausibility check produce no entry.
                var ocrSourceText = NormalizeExternalAnswerKeyObjectText(selectedRow.Answer);
                ocrSourceText = TrimExternalAnswerKeyNoise(ocrSourceText);
                if (string.IsNullOrWhiteSpace(ocrSourceText)) continue;
                if (!IsPlausibleOcrAnswerListValue(ocrSourceText)) continue;
                var entry = BuildExternalAnswerKeyEntry(selectedRow.No, ocrSourceText);
                entry.Memo = "정답표 추가: PDF 표시객체 좌표 정답목록";
                parsed.Entries.Add(entry);
            }
            // Built after the text pass, so the image pass only tries question numbers that got no
            // text entry.
            var existingNos = parsed.Entries.Select(item => item.No).ToHashSet();
            foreach (var selectedRow in selectedByPageSpan.Where(row => !existingNos.Contains(row.No)))
            {
                var pageForSelected = engine.Pages.FirstOrDefault(page => page.PageNo == selectedRow.PageNo);
                if (pageForSelected == null) continue;
                // Candidates must overlap the range from the column center to the boundary, be at
                // least 20 wide and 30 high, and not sit above the row's top edge. They are tried
                // nearest in Y first, then larger area first.
                var imageCandidates = (pageForSelected.Items ?? new List<AlratraPdfDisplayItem>())
                    .Where(item => item != null)
                    .Where(item => item.Type == "image")
                    .Where(item => item.X < answerColumnRight)
                    .Where(item => item.X + item.Width > selected.CenterX)
                    .Where(item => item.Width >= 20.0 && item.Height >= 30.0)
                    .Where(item => item.Y <= selectedRow.Y + selectedRow.Height)
                    .OrderBy(item => Math.Abs(item.Y - selectedRow.Y))
                    .ThenByDescending(item => item.Width * item.Height)
                    .ToList();
                foreach (var imageItem in imageCandidates)
                {
                    // An image is used only when analysis succeeds and yields at least two
                    // numbers; otherwise the next candidate is tried.
                    if (!AlratraPdfEngineV1.TryAnalyzeEmbeddedMatchingImage(filePath, imageItem.XObjectObjectNumber, 0, out var embeddedAnswerNumbers, out var embeddedStatus)
                        || embeddedAnswerNumbers == null || embeddedAnswerNumbers.Count < 2)
                    {
                        continue;
                    }
                    // Left labels are letters taken by position starting from A, each paired with
                    // the number read at that position.
                    var pairs = embeddedAnswerNumbers.Select((rightNo, index) => new PdfExternalMatchingPair
                    {
                        LeftLabel = ((char)('A' + index)).ToString(),
                        RightNo = rightNo
                    }).ToList();
                    parsed.Entries.Add(new PdfExternalAnswerKeyEntry
                    {
                        No = selectedRow.No,
                        RawAnswer = string.Join(";", pairs.Select(pair => pair.Display)),
                        DisplayType = "선긋기",
                        Correct = $"{pairs.Count}개 연결",
                        Grading = "부분자동",
                        Memo = $"정답표 추가: PDF 원본 이미지 XObject 연결선 분석 | {embeddedStatus}",
                        MatchingPairs = pairs
                    });
                    // Recording the number keeps the set consistent, and the break stops at the
                    // first usable image for this question.
                    existingNos.Add(selectedRow.No);
                    AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_matching_xobject", new
                    {
                        file = Path.GetFileName(filePath),
                        no = selectedRow.No,
                        page = selectedRow.PageNo,
                        xObjectObjectNumber = imageItem.XObjectObjectNumber,
                        rect = $"{imageItem.X:0.0},{imageItem.Y:0.0},{imageItem.Width:0.0}x{imageItem.Height:0.0}",
                        pairs = string.Join(",", pairs.Select(pair => pair.Display)),
                        status = embeddedStatus
                    });
                    break;
                }
            }
            // Image entries were appended after all text entries, so sorting restores question
            // order.
            parsed.Entries = parsed.Entries.OrderBy(item => item.No).ToList();
            // LineCount and TextLength describe the selected rows, including rows that produced no
            // entry.
            parsed.LineCount = selectedByPageSpan.Count;
            parsed.TextLength = selectedByPageSpan.Sum(row => (row.Text ?? "").Length);
            // Success in the log means at least one entry. The sample and entry lists are capped
            // at MaxOcrRenderPages items.
            AlratraSafeLog.TryWrite("alratra.pdf.answer_sheet", "external_answer_key_pdf_object_detail", new
            {
                file = Path.GetFileName(filePath),
                expected,
                ok = parsed.Entries.Count > 0,
                pageCount = engine.PageCount,
                textItems = engine.TextItemCount,
                rowsAdded = rows.Count,
                clusters = clusters.Count,
                selectedCenterX = Math.Round(selected.CenterX, 2),
                answerColumnCenterX = nextCluster == null ? null : (double?)Math.Round(nextCluster.CenterX, 2),
                answerColumnRight = double.IsInfinity(answerColumnRight) ? null : (double?)Math.Round(answerColumnRight, 2),
                selectedRows = selectedByPageSpan.Count,
                selectedPages = string.Join(",", selectedByPageSpan.Select(row => row.PageNo)),
                spanHeights = string.Join(" | ", spanHeights),
                sample = string.Join(" | ", selectedByPageSpan.Take(MaxOcrRenderPages).Select(row => row.Text)),
                entries = string.Join(" | ", parsed.Entries.Take(MaxOcrRenderPages).Select(entry => $"{entry.No}:{entry.RawAnswer}"))
            });
            return parsed;
        }
    }
}
