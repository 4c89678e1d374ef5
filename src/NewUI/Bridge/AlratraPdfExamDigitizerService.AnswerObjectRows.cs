/*
 * Rebuilds numbered answer-key lines from positioned PDF text parts and picks one row per question
 * number. SplitPdfAnswerObjectRowSegments cuts a horizontal group of parts into segments at wide
 * gaps. BuildPdfAnswerObjectLineText joins parts into text, and TryParsePdfAnswerObjectNumberedRow
 * reads the leading number and the answer. RebuildPdfAnswerObjectRowWithinColumn re-joins a row
 * from only the parts left of a column boundary. SelectPdfAnswerRowsBySequence drops heading-like
 * candidates and rows that break vertical order. All methods are static and share no state, and
 * every text is passed through NormalizeExternalAnswerKeyObjectText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Admin.NewUI.Bridge
{
    public sealed partial class AlratraPdfExamDigitizerService
    {
        /// <summary>
        /// Returns a new row only if the re-joined text parses to the same number as source.No;
        /// otherwise the source comes back unchanged. PageNo, X, Y and Height are copied from the
        /// source rather than recomputed from the kept parts.
        /// </summary>
        private static PdfAnswerObjectRow RebuildPdfAnswerObjectRowWithinColumn(PdfAnswerObjectRow source, double rightBoundary, int expected)
        {
            if (source == null)
            {
                // A null source yields an empty row rather than null, so callers can read fields
                // without a null check.
                return new PdfAnswerObjectRow();
            }
            // An infinite boundary means there is no column limit, so filtering would change
            // nothing.
            if (source.Parts == null || source.Parts.Count == 0 || double.IsInfinity(rightBoundary))
            {
                return source;
            }
            // 답지 PDF 한 줄 객체 복원 보정 - 다른 컬럼 영역 글자 조각이 합쳐지는 문제 방지.
            List<PdfAnswerObjectPart> parts = source.Parts
                .Where(p => p != null && p.Item != null && p.Item.X < rightBoundary)
                .OrderBy(p => p.Item.X)
                .ToList();
            // Parts are kept by their start X only, so a part that starts inside the column but
            // runs past the boundary stays. If no part starts left of the boundary, the source is
            // returned instead of an empty row.
            if (parts.Count == 0)
            {
                return source;
            }
            string rebuiltText = BuildPdfAnswerObjectLineText(
                parts.Select(v => (item: v.Item, text: v.Text)).ToList());
            int rebuiltNo;
            string rebuiltAnswer;
            // Source No 12 whose trimmed text starts "2." parses as 2, so the trim is discarded.
            // Numbers above expected also fail here.
            if (!TryParsePdfAnswerObjectNumberedRow(rebuiltText, expected, out rebuiltNo, out rebuiltAnswer) ||
                rebuiltNo != source.No)
            {
                return source;
            }
            return new PdfAnswerObjectRow
            {
                PageNo = source.PageNo,
                X = source.X,
                Y = source.Y,
                Height = source.Height,
                Text = rebuiltText,
                No = rebuiltNo,
                Answer = rebuiltAnswer,
                Parts = parts,
            };
        }

        /// <summary>
        /// candidateRows maps a question number to its candidates in preference order, with index 0
        /// as the first choice. dropped gets one log line for each removal or replacement.
        /// </summary>
        private static List<PdfAnswerObjectRow> SelectPdfAnswerRowsBySequence(
            Dictionary<int, List<PdfAnswerObjectRow>> candidateRows,
            int expected,
            out List<string> dropped)
        {
            dropped = new List<string>();
            if (candidateRows == null || candidateRows.Count == 0)
            {
                return new List<PdfAnswerObjectRow>();
            }
            // 문항 순번 답지가 박스 문제로 새지 않도록 양옆 Q 맥락으로 후보를 검증.
            // 1) 헤더/문구성 raw 후보 제거
            Dictionary<int, PdfAnswerObjectRow> best = candidateRows
                .Where(kv => kv.Value != null && kv.Value.Count > 0)
                .ToDictionary(kv => kv.Key, kv => kv.Value[0]);
            // Keys are copied with ToList because rows are removed from best inside the loop.
            foreach (int no in best.Keys.OrderBy(x => x).ToList())
            {
                PdfAnswerObjectRow row = best[no];
                double score = ScorePdfAnswerObjectCandidate(row);
                // Only the -10000 heading score reaches this cut. Ordinary scores cannot fall
                // below 20 - 45 - 40 - 30 = -95.
                if (score <= -5000)
                {
                    dropped.Add(string.Format("Q{0}:drop_header P{1}@{2:0}:{3}", no, row.PageNo, row.Y, ShortExternalAnswerKeyLog(row.Text, MaxOcrRenderPages)));
                    best.Remove(no);
                }
            }
            // Removing a row changes which row counts as previous for later numbers, so up to
            // three passes run. The loop stops early once a pass changes nothing.
            for (int pass = 0; pass < 3; pass++)
            {
                bool changed = false;
                foreach (int no in best.Keys.OrderBy(x => x).ToList())
                {
                    if (!best.TryGetValue(no, out PdfAnswerObjectRow row) || row == null)
                    {
                        continue;
                    }
                    // 2) 이웃 Q 행 사이 y 순서 위반 제거
                    int prevNo = best.Keys.Where(x => x < no).DefaultIfEmpty(0).Max();
                    int nextNo = best.Keys.Where(x => x > no).DefaultIfEmpty(0).Min();
                    PdfAnswerObjectRow prev = prevNo > 0 && best.TryGetValue(prevNo, out PdfAnswerObjectRow p) ? p : null;
                    PdfAnswerObjectRow next = nextNo > 0 && best.TryGetValue(nextNo, out PdfAnswerObjectRow n) ? n : null;
                    // Order is checked only against the previous kept row, so the lowest kept
                    // number is never dropped in this loop.
                    bool orderOk = prev == null || IsPdfAnswerRowInSequenceOrder(prev, row);
                    if (!orderOk)
                    {
                        PdfAnswerObjectRow better = null;
                        if (candidateRows.TryGetValue(no, out List<PdfAnswerObjectRow> alts))
                        {
                            // Index 0 is skipped because it is the first choice placed in best.
                            // The first later candidate that sits after prev and is not
                            // heading-scored replaces it.
                            better = alts
                                .Skip(1)
                                .FirstOrDefault(c =>
                                {
                                    bool orderOkAlt = prev == null || IsPdfAnswerRowInSequenceOrder(prev, c);
                                    double s = ScorePdfAnswerObjectCandidate(c);
                                    return orderOkAlt && s > -5000;
                                });
                        }
                        if (better != null)
                        {
                            dropped.Add(string.Format("Q{0}:replace P{1}@{2:0}->{3:0}", no, row.PageNo, row.Y, better.Y));
                            best[no] = better;
                        }
                        else
                        {
                            dropped.Add(string.Format("Q{0}:drop P{1}@{2:0}:{3}", no, row.PageNo, row.Y, ShortExternalAnswerKeyLog(row.Text, MaxOcrRenderPages)));
                            best.Remove(no);
                        }
                        // Both replacing and dropping mark the pass as changed, so another pass
                        // rechecks the neighbours.
                        changed = true;
                    }
                }
                if (!changed)
                {
                    break;
                }
            }
            return best.Values.OrderBy(x => x.No).ToList();
        }

        /// <summary>
        /// A higher score means a more answer-like row. A 10-character answer with no penalties
        /// scores 40 + 18 = 58, plus 35 if IsPlausibleOcrAnswerListValue accepts it. An empty
        /// answer scores 20 + 18 = 38, because length 0 is at most 24.
        /// </summary>
        private static double ScorePdfAnswerObjectCandidate(PdfAnswerObjectRow row)
        {
            if (row == null)
            {
                return double.MinValue;
            }
            string ans = TrimExternalAnswerKeyNoise(NormalizeExternalAnswerKeyObjectText(row.Answer));
            string text = NormalizeExternalAnswerKeyObjectText(row.Text);
            // Heading phrases are searched in the whole row text, not just the answer.
            if (text.Contains("단원평가 답지") || text.Contains("단원평가답지") || text.Contains("정답표") || text.Contains("기본 실력"))
            {
                return -10000;
            }
            double score = string.IsNullOrWhiteSpace(ans) ? 20 : 40;
            if (!string.IsNullOrWhiteSpace(ans) && IsPlausibleOcrAnswerListValue(ans))
            {
                score += 35;
            }
            // Answers of length 25 to 55 get neither the bonus nor the penalty.
            if (ans.Length <= 24)
            {
                score += 18;
            }
            else if (ans.Length > 55)
            {
                score -= 45;
            }
            // An answer containing these sentence endings reads as explanatory prose and loses 40.
            if (Regex.IsMatch(ans, @"(?:입니다|합니다|있습니다|됩니다)"))
            {
                score -= 40;
            }
            // A longer answer with another "N." or "N)" marker likely merges several numbered
            // items.
            if (Regex.IsMatch(ans, @"\d{1,3}\s*[\.．\)]") && ans.Length > 18)
            {
                score -= 30;
            }
            return score;
        }

        /// <summary>
        /// Parts are sorted by X. A new segment starts when the gap from the previous part's right
        /// edge exceeds max(42, 4.5 × the larger font size, with that size floored at 6). Font 10
        /// gives a threshold of 45, so a 50-unit gap splits and a 40-unit gap does not. With font
        /// 8, 36 is below 42, so 42 applies. An empty or null group gives an empty list.
        /// </summary>
        private static List<List<PdfAnswerObjectPart>> SplitPdfAnswerObjectRowSegments(List<PdfAnswerObjectPart> group)
        {
            List<List<PdfAnswerObjectPart>> result = new List<List<PdfAnswerObjectPart>>();
            if (group == null || group.Count == 0)
            {
                return result;
            }
            List<PdfAnswerObjectPart> ordered = group.OrderBy(x => x.Item.X).ToList();
            List<PdfAnswerObjectPart> current = new List<PdfAnswerObjectPart>();
            AlratraPdfDisplayItem prev = null;
            foreach (PdfAnswerObjectPart part in ordered)
            {
                if (prev != null)
                {
                    // A negative width counts as zero, so the right edge never falls left of X.
                    double prevRight = prev.X + Math.Max(0, prev.Width);
                    double gap = part.Item.X - prevRight;
                    double th = Math.Max(6, Math.Max(prev.FontSize, part.Item.FontSize));
                    // 유사로 답지(2열)처럼 한 줄 안에 큰 공백이 있으면 서로 다른 답란 객체로 분리.
                    bool hardSplit = gap > Math.Max(42, th * 4.5);
                    if (hardSplit && current.Count > 0)
                    {
                        result.Add(current);
                        current = new List<PdfAnswerObjectPart>();
                    }
                }
                current.Add(part);
                prev = part.Item;
            }
            if (current.Count > 0)
            {
                result.Add(current);
            }
            return result;
        }

        /// <summary>
        /// Pieces are appended in the order given, so callers must pass them left to right. A space
        /// goes in when the gap exceeds max(1.4, 0.24 × the larger font size, with that size
        /// floored at 5). Font 10 gives 2.4, so a 3-unit gap adds a space and a 2-unit gap joins
        /// the pieces directly.
        /// </summary>
        private static string BuildPdfAnswerObjectLineText(List<(AlratraPdfDisplayItem item, string text)> ordered)
        {
            if (ordered == null || ordered.Count == 0)
            {
                return string.Empty;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            AlratraPdfDisplayItem prev = null;
            foreach ((AlratraPdfDisplayItem item, string text) in ordered)
            {
                string piece = text ?? string.Empty;
                // Blank pieces are skipped without updating prev, so the next gap is measured from
                // the last visible piece.
                if (string.IsNullOrWhiteSpace(piece))
                {
                    continue;
                }
                if (prev != null)
                {
                    double prevRight = prev.X + Math.Max(0, prev.Width);
                    double gap = item.X - prevRight;
                    double threshold = Math.Max(5, Math.Max(prev.FontSize, item.FontSize));
                    if (gap > Math.Max(1.4, threshold * 0.24))
                    {
                        sb.Append(' ');
                    }
                }
                sb.Append(piece);
                prev = item;
            }
            return NormalizeExternalAnswerKeyObjectText(sb.ToString());
        }

        /// <summary>
        /// Accepts one to three digits, an optional 번 with spaces, then '.', '．' or ')'. For
        /// example, "12번) 4" gives no 12 and answer "4". Zero is rejected, and so is any number
        /// above expected when expected is positive.
        /// </summary>
        private static bool TryParsePdfAnswerObjectNumberedRow(string text, int expected, out int no, out string answer)
        {
            no = 0;
            answer = string.Empty;
            string joined = NormalizeExternalAnswerKeyObjectText(text);
            if (string.IsNullOrWhiteSpace(joined))
            {
                return false;
            }
            Match m = Regex.Match(joined, @"^(?<no>\d{1,3})\s*(?:번)?\s*[\.．\)]\s*(?<ans>.*)$");
            if (!m.Success)
            {
                return false;
            }
            if (!int.TryParse(m.Groups["no"].Value, out no) || no <= 0)
            {
                return false;
            }
            if (expected > 0 && no > expected)
            {
                return false;
            }
            answer = NormalizeExternalAnswerKeyObjectText(m.Groups["ans"].Value);
            return true;
        }

        /// <summary>
        /// Maps the no-break space and full-width punctuation to ASCII and strips control
        /// characters other than tab, LF and CR. It then collapses whitespace runs to one space and
        /// trims. Null becomes an empty string.
        /// </summary>
        private static string NormalizeExternalAnswerKeyObjectText(string text)
        {
            string n = (text ?? string.Empty).Replace("\u00A0", " ").Replace("：", ":").Replace("，", ",").Replace("、", ",").Replace("－", "-").Replace("＝", "=");
            n = Regex.Replace(n, @"[\x00-\x08\x0B\x0C\x0E-\x1F]", string.Empty);
            n = Regex.Replace(n, @"\s+", " ").Trim();
            return n;
        }
    }
}
