/*
 * Converts raw PDF content from exam papers into text and images that quiz-building code can use.
 * Extracted text goes through NormalizeExtractedText, which puts each question number, circled
 * choice and answer or score label on its own line so later parsing can work line by line. Image
 * streams go through TryBuildImageAsset: JPEG and JPEG 2000 bytes are embedded as they are, and
 * other streams are decoded and rebuilt as PNG. The stream decoders and the predictor undo share
 * ExtractInt to read numbers from the stream dictionary. The nested classes carry positions,
 * question blocks, answer keys and font maps between these steps and the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;

namespace Admin.NewUI.Bridge;

public sealed partial class AlratraPdfExamDigitizerService
{
    /// <summary>
    /// ISO-8859-1 maps every byte to exactly one char and back, so the ASCII decoders below can
    /// treat stream bytes as text without losing or merging bytes.
    /// </summary>
    private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
    /// <summary>
    /// Compared case-insensitively, so ".PNG" and ".png" both match.
    /// </summary>
    private static readonly HashSet<string> ExternalAnswerKeyImageExtensions = new(StringComparer.OrdinalIgnoreCase)
    {
        ".png",
        ".jpg",
        ".jpeg",
        ".bmp",
        ".tif",
        ".tiff"
    };

    /// <summary>
    /// Blank or null input returns an empty string. Each regex inserts a newline in front of a cue
    /// unless one is already there. The result has no empty lines and no leading or trailing spaces
    /// on any line.
    /// </summary>
    private static string NormalizeExtractedText(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return string.Empty;
        }

        // All line endings become a single '\n' first, because the lookbehinds below only check
        // for '\n'.
        var normalized = text.Replace("\r\n", "\n").Replace("\r", "\n");
        // Breaks before a one- or two-digit number followed by '.' or ')' and whitespace. The
        // digit lookbehind stops "12. " being split between 1 and 2. For example, "끝 12. 다음"
        // becomes "끝 \n12. 다음".
        normalized = Regex.Replace(normalized, @"(?<![\d\n])(?=\d{1,2}[\.)]\s+)", "\n");
        // Breaks before the literal 문제 when it is followed by optional spaces and digits.
        normalized = Regex.Replace(normalized, @"(?<!\n)(?=문제\s*\d+)", "\n");
        // Breaks before a one- or two-digit number followed by a space and one of the listed
        // words. The final [가-힣] alternative matches any Hangul syllable, so any number followed
        // by a space and Korean text starts a new line; the digit lookbehind keeps "120 원" whole.
        normalized = Regex.Replace(normalized, @"(?<![\d\n])(?=\d{1,2}\s+(?:다음|빈칸|계산|그림|보기|옳|알맞|구하|무엇|어느|[가-힣]))", "\n");
        // Each circled choice mark ① to ⑤ starts its own line, so choices written on one line are
        // split apart.
        normalized = Regex.Replace(normalized, @"(?<!\n)(?=[①②③④⑤])", "\n");
        // The answer and score labels match either an ASCII colon or a full-width colon.
        normalized = Regex.Replace(normalized, @"(?<!\n)(?=정답\s*[:：])", "\n");
        normalized = Regex.Replace(normalized, @"(?<!\n)(?=배점\s*[:：])", "\n");
        // Runs of spaces and tabs collapse to one space. Newlines are left alone.
        normalized = Regex.Replace(normalized, @"[ \t]+", " ");
        normalized = Regex.Replace(normalized, @"\n{3,}", "\n\n");

        // Trimming each line and then dropping the blank ones removes the spaces left before the
        // inserted breaks and any empty lines.
        return string.Join(
            "\n",
            normalized
                .Split('\n')
                .Select(x => (x ?? string.Empty).Trim())
                .Where(x => !string.IsNullOrWhiteSpace(x)));
    }
    /// <summary>
    /// Pairs a display item with its text, one piece of an answer row.
    /// </summary>
    private sealed class PdfAnswerObjectPart
    {
        public AlratraPdfDisplayItem Item { get; set; } = new();
        public string Text { get; set; } = string.Empty;
    }

    /// <summary>
    /// One row of answer text, with its page and coordinates, the question number and answer read
    /// from it, and the parts it was built from.
    /// </summary>
    private sealed class PdfAnswerObjectRow
    {
        public int PageNo { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Height { get; set; }
        public int No { get; set; }
        public string Text { get; set; } = string.Empty;
        public string Answer { get; set; } = string.Empty;
        public List<PdfAnswerObjectPart> Parts { get; set; } = new();
    }

    /// <summary>
    /// Groups rows that share a horizontal centre, CenterX.
    /// </summary>
    private sealed class PdfAnswerObjectCluster
    {
        public double CenterX { get; set; }
        public List<PdfAnswerObjectRow> Rows { get; set; } = new();
    }

    /// <summary>
    /// A missing row on either side counts as starting below. A later page is always below, and an
    /// earlier page never is. On the same page, the row is below only if its Y is more than 1.0
    /// smaller than the previous row's Y. With a previous Y of 500, a row at 499.5 returns false
    /// and a row at 498.9 returns true.
    /// </summary>
    private static bool StartsBelow(PdfAnswerObjectRow? previousRow, PdfAnswerObjectRow? row)
    {
        if (previousRow == null || row == null)
        {
            return true;
        }

        if (row.PageNo > previousRow.PageNo)
        {
            return true;
        }

        if (row.PageNo < previousRow.PageNo)
        {
            return false;
        }

        return row.Y < (previousRow.Y - 1.0d);
    }

    /// <summary>
    /// A question as a number, its page and its collected lines.
    /// </summary>
    private sealed class PdfQuestionBlockV2
    {

        public int No { get; set; }

        public int PageNo { get; set; }

        /// <summary>
        /// Joins the lines with single spaces. Null Lines gives an empty string.
        /// </summary>
        public string Text => string.Join(" ", Lines ?? new List<string>()).Trim();

        public string Source { get; set; } = string.Empty;

        public List<string> Lines { get; set; } = new();

    }



    /// <summary>
    /// A text line with its page and its box as left, top, width and height, plus the source it
    /// came from.
    /// </summary>
    private sealed class V2OrderedLine

    {

        public int PageNo { get; set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public string Text { get; set; } = string.Empty;

        public string Source { get; set; } = string.Empty;

    }



    /// <summary>
    /// A question number found on a page, with the page size in pixels and the marker's box.
    /// </summary>
    private sealed class VisualQuestionMarker

    {

        public int PageNo { get; set; }

        public int No { get; set; }

        public int PageWidth { get; set; }

        public int PageHeight { get; set; }

        public System.Drawing.RectangleF Box { get; set; }

        public string Source { get; set; } = string.Empty;

    }


    private sealed class UniversalAnswerKeyEntry
    {
        public int No { get; set; }
        public string Answer { get; set; } = string.Empty;
        /// <summary>
        /// True only when Answer holds some non-whitespace text.
        /// </summary>
        public bool HasAnswer => !string.IsNullOrWhiteSpace(Answer);
        public bool IsObjectiveHint { get; set; }
    }

    private sealed class HwpRecoveryCue
    {
        public int Index { get; set; }
        public string QuestionType { get; set; } = string.Empty;
        public string Memo { get; set; } = string.Empty;
        public int ChoiceCount { get; set; }
        public string Text { get; set; } = string.Empty;
    }

    private sealed class HwpAnswerEntry
    {
        public int No { get; set; }
        public string Answer { get; set; } = string.Empty;
        public string QuestionType { get; set; } = string.Empty;
        public string Memo { get; set; } = string.Empty;
        public int ChoiceCount { get; set; }
    }

    private sealed class RenderedImageAnalysis
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public double DarkPixelPercent { get; set; }
        public double NonWhitePixelPercent { get; set; }
        public string Diagnostics { get; set; } = string.Empty;
    }

    private sealed class OcrQuestionStart
    {
        public string No { get; set; } = string.Empty;
        public PdfOcrLine Line { get; set; } = new();
    }

    private sealed class PdfStreamItem
    {
        public int ObjectNo { get; set; }
        public string DictPart { get; set; } = string.Empty;
        public byte[] RawBytes { get; set; } = Array.Empty<byte>();
        public List<string> Filters { get; set; } = new();
    }

    /// <summary>
    /// Maps code strings to Unicode text for one font resource. The keys are compared
    /// case-insensitively. MinKeyBytes and MaxKeyBytes bound the code length and default to 1 and
    /// 2.
    /// </summary>
    private sealed class ToUnicodeMap
    {
        public string FontResourceName { get; set; } = string.Empty;
        public Dictionary<string, string> Map { get; } = new(StringComparer.OrdinalIgnoreCase);
        public int MinKeyBytes { get; set; } = 1;
        public int MaxKeyBytes { get; set; } = 2;
    }

    /// <summary>
    /// Returns null on any exception or when an image can't be built. Id is "IMG" plus imageIndex,
    /// and Title is a fixed prefix plus the same index.
    /// </summary>
    private static AlratraQuizImageAsset? TryBuildImageAsset(string dictPart, byte[] rawBytes, List<string> filters, int imageIndex)
    {
        try
        {
            var width = ExtractInt(dictPart, @"/Width\s+(\d+)");
            var height = ExtractInt(dictPart, @"/Height\s+(\d+)");
            // BitsPerComponent defaults to 8 when absent. Width and Height default to 0, which
            // makes the PNG path below reject the image.
            var bits = ExtractInt(dictPart, @"/BitsPerComponent\s+(\d+)", 8);
            var title = "원본그림 " + imageIndex;

            // A DCTDecode stream already holds a complete JPEG file, so its raw bytes become the
            // data URL without decoding.
            if (filters.Any(x => string.Equals(x, "DCTDecode", StringComparison.OrdinalIgnoreCase)))
            {
                return new AlratraQuizImageAsset
                {
                    Id = "IMG" + imageIndex,
                    Title = title,
                    DataUrl = "data:image/jpeg;base64," + Convert.ToBase64String(rawBytes),
                    Width = width,
                    Height = height
                };
            }

            // JPXDecode data is likewise a JPEG 2000 codestream, passed through as image/jp2.
            if (filters.Any(x => string.Equals(x, "JPXDecode", StringComparison.OrdinalIgnoreCase)))
            {
                return new AlratraQuizImageAsset
                {
                    Id = "IMG" + imageIndex,
                    Title = title,
                    DataUrl = "data:image/jp2;base64," + Convert.ToBase64String(rawBytes),
                    Width = width,
                    Height = height
                };
            }

            // Other filters are undone by TryDecodeStreamData. Only 8-bit samples with a positive
            // size continue past the check below.
            var decoded = TryDecodeStreamData(rawBytes, filters, dictPart, true) ?? Array.Empty<byte>();
            if (decoded.Length == 0 || width <= 0 || height <= 0 || bits != 8)
            {
                return null;
            }

            var colorSpace = ExtractColorSpace(dictPart);

            var png = TryBuildPng(decoded, width, height, colorSpace);
            if (png == null || png.Length == 0)
            {
                return null;
            }

            return new AlratraQuizImageAsset
            {
                Id = "IMG" + imageIndex,
                Title = title,
                DataUrl = "data:image/png;base64," + Convert.ToBase64String(png),
                Width = width,
                Height = height
            };
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Reads only a name that directly follows /ColorSpace. Any other form, or no entry at all,
    /// returns /DeviceRGB.
    /// </summary>
    private static string ExtractColorSpace(string dictPart)
    {
        var match = Regex.Match(dictPart ?? string.Empty, @"/ColorSpace\s+(/\w+)", RegexOptions.IgnoreCase);
        return match.Success ? match.Groups[1].Value.Trim() : "/DeviceRGB";
    }

    /// <summary>
    /// Uses the first match's first capture group. It returns the fallback when nothing matches or
    /// the digits don't fit in an int.
    /// </summary>
    private static int ExtractInt(string text, string pattern, int fallback = 0)
    {
        var match = Regex.Match(text ?? string.Empty, pattern, RegexOptions.IgnoreCase);
        return match.Success && int.TryParse(match.Groups[1].Value, out var value) ? value : fallback;
    }

    /// <summary>
    /// /DeviceGray is read as 1 byte per pixel and every other colour space as 3 bytes, R then G
    /// then B; /DeviceCMYK, with 4 samples a pixel, is not read and gives null. A 2x2 gray image
    /// needs at least 4 bytes, and a 2x2 RGB image needs 12. Extra bytes are ignored.
    /// </summary>
    private static byte[]? TryBuildPng(byte[] decoded, int width, int height, string colorSpace)
    {
        var isGray = string.Equals(colorSpace, "/DeviceGray", StringComparison.OrdinalIgnoreCase);
        if (string.Equals(colorSpace, "/DeviceCMYK", StringComparison.OrdinalIgnoreCase)) return null;
        var channels = isGray ? 1 : 3;
        if (decoded.Length < width * height * channels)
        {
            return null;
        }

        // The bitmap is always 24-bit RGB, so gray samples are written with the same value in all
        // three channels.
        using (var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
        {
            var p = 0;
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    if (isGray)
                    {
                        var g = decoded[p++];
                        bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(g, g, g));
                    }
                    else
                    {
                        var r = decoded[p++];
                        var g = decoded[p++];
                        var b = decoded[p++];
                        bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(r, g, b));
                    }
                }
            }

            using (var ms = new MemoryStream())
            {
                // Encodes the bitmap as PNG in memory and returns those bytes.
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// Undoes the PNG row predictors (Predictor 10 or above) after Flate decoding. Each row is one
    /// filter-type byte followed by Columns times Colors sample bytes. Only 8-bit samples are
    /// handled, and anything else returns the input unchanged.
    /// </summary>
    private static byte[] ApplyPredictorIfNeeded(byte[] data, string dictPart)
    {
        var predictor = ExtractInt(dictPart, @"/Predictor\s+(\d+)", 1);
        if (predictor < 10)
        {
            return data;
        }

        var columns = ExtractInt(dictPart, @"/Columns\s+(\d+)");
        var colors = ExtractInt(dictPart, @"/Colors\s+(\d+)", 1);
        var bits = ExtractInt(dictPart, @"/BitsPerComponent\s+(\d+)", 8);
        if (columns <= 0 || bits != 8)
        {
            return data;
        }

        // With 8-bit samples one pixel is Colors bytes, so a row is Columns * Colors bytes. For
        // example, Columns 4 and Colors 3 give 12 data bytes, or 13 bytes per row with the filter
        // byte.
        var bpp = columns * Math.Max(1, colors);
        var rowLength = bpp;
        // Sized for every complete filtered row the input could hold, with one spare row.
        var rows = new byte[(data.Length / (rowLength + 1) + 1) * rowLength];
        var destOffset = 0;
        var sourceOffset = 0;
        // The previous decoded row starts as all zeros, which is what Up, Average and Paeth use
        // for the first row.
        var prev = new byte[rowLength];

        while (sourceOffset < data.Length)
        {
            var filter = data[sourceOffset++];
            // A trailing partial row is dropped and decoding stops.
            if (sourceOffset + rowLength > data.Length)
            {
                break;
            }

            var row = new byte[rowLength];
            Array.Copy(data, sourceOffset, row, 0, rowLength);
            sourceOffset += rowLength;

            switch (filter)
            {
                // Type 0 is None. The row is copied unchanged.
                case 0:
                    break;
                // Type 1 is Sub. It adds the byte one pixel to the left, which is Colors bytes
                // back, or 0 for the first pixel.
                case 1:
                    for (var i = 0; i < rowLength; i++)
                    {
                        var left = i >= colors ? row[i - colors] : (byte)0;
                        row[i] = (byte)((row[i] + left) & 0xFF);
                    }
                    break;
                // Type 2 is Up. It adds the same byte from the previous decoded row.
                case 2:
                    for (var i = 0; i < rowLength; i++)
                    {
                        row[i] = (byte)((row[i] + prev[i]) & 0xFF);
                    }
                    break;
                // Type 3 is Average. It adds the floor of the mean of the left and up bytes, and
                // the sum is taken in int so it can't wrap before dividing.
                case 3:
                    for (var i = 0; i < rowLength; i++)
                    {
                        var left = i >= colors ? row[i - colors] : (byte)0;
                        var up = prev[i];
                        row[i] = (byte)((row[i] + ((left + up) / 2)) & 0xFF);
                    }
                    break;
                // Type 4 adds the Paeth prediction built from the left, up and upper-left bytes.
                case 4:
                    for (var i = 0; i < rowLength; i++)
                    {
                        var left = i >= colors ? row[i - colors] : (byte)0;
                        var up = prev[i];
                        var upLeft = i >= colors ? prev[i - colors] : (byte)0;
                        row[i] = (byte)((row[i] + Paeth(left, up, upLeft)) & 0xFF);
                    }
                    break;
                // An unknown filter type abandons the whole decode and returns the original bytes.
                default:
                    return data;
            }

            Array.Copy(row, 0, rows, destOffset, rowLength);
            destOffset += rowLength;
            // The decoded row becomes the "up" row for the next iteration.
            Array.Copy(row, prev, rowLength);
        }

        if (destOffset <= 0)
        {
            return data;
        }

        var output = new byte[destOffset];
        Array.Copy(rows, output, destOffset);
        return output;
    }

    /// <summary>
    /// PNG Paeth predictor. It picks whichever of left, up or upper-left is closest to left + up -
    /// upLeft, preferring left, then up, on ties. For left 10, up 20 and upLeft 15, p is 15, so
    /// pa=5, pb=5 and pc=0, and upLeft is returned.
    /// </summary>
    private static byte Paeth(byte left, byte up, byte upLeft)
    {
        var p = left + up - upLeft;
        var pa = Math.Abs(p - left);
        var pb = Math.Abs(p - up);
        var pc = Math.Abs(p - upLeft);
        if (pa <= pb && pa <= pc)
        {
            return left;
        }
        return pb <= pc ? up : upLeft;
    }

    /// <summary>
    /// Null or empty input returns an empty array, and so does data that fails to decompress.
    /// </summary>
    private static byte[] Inflate(byte[] data)
    {
        if (data == null || data.Length == 0) return Array.Empty<byte>();
        try
        {
            using (var input = new MemoryStream(data))
            using (var deflate = new DeflateStream(input, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                deflate.CopyTo(output);
                return output.ToArray();
            }
        }
        catch
        {
            try
            {
                // DeflateStream reads raw deflate only, so this retry skips the 2-byte zlib header
                // and leaves out the 4-byte Adler-32 trailer. Input shorter than 2 bytes throws
                // here and ends in the empty result.
                using (var input = new MemoryStream(data, 2, Math.Max(0, data.Length - 6)))
                using (var deflate = new DeflateStream(input, CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    deflate.CopyTo(output);
                    return output.ToArray();
                }
            }
            catch
            {
                return Array.Empty<byte>();
            }
        }
    }

    /// <summary>
    /// The '&gt;' end marker and all whitespace are removed. An odd count of hex digits gets a
    /// trailing '0', so "4A5" decodes to 0x4A, 0x50. A pair that isn't valid hex becomes 0.
    /// </summary>
    private static byte[] DecodeAsciiHex(byte[] data)
    {
        var hex = Latin1.GetString(data ?? Array.Empty<byte>());
        hex = hex.Replace(">", string.Empty);
        hex = Regex.Replace(hex, @"\s+", string.Empty);
        if (hex.Length % 2 != 0)
        {
            hex += "0";
        }

        var output = new byte[hex.Length / 2];
        for (int i = 0; i < output.Length; i++)
        {
            try
            {
                output[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            catch
            {
                output[i] = 0;
            }
        }

        return output;
    }

    /// <summary>
    /// Decodes ASCII base-85. Each 5 characters from '!' to 'u' give 4 bytes, and whitespace and
    /// characters outside that range are skipped.
    /// </summary>
    private static byte[] DecodeAscii85(byte[] data)
    {
        var text = Latin1.GetString(data ?? Array.Empty<byte>()).Replace("~>", string.Empty);
        var output = new List<byte>();
        var tuple = new List<byte>(5);

        foreach (var ch in text)
        {
            if (char.IsWhiteSpace(ch))
            {
                continue;
            }

            // 'z' stands for four zero bytes, but only between groups. Inside a group it falls
            // through to the range check and is skipped.
            if (ch == 'z' && tuple.Count == 0)
            {
                output.AddRange(new byte[] { 0, 0, 0, 0 });
                continue;
            }

            if (ch < '!' || ch > 'u')
            {
                continue;
            }

            tuple.Add((byte)(ch - '!'));
            if (tuple.Count == 5)
            {
                WriteAscii85Tuple(output, tuple, 5);
                tuple.Clear();
            }
        }

        // A final group of n characters is padded with 'u' (digit 84) and yields n - 1 bytes. For
        // example, 2 trailing characters produce 1 byte.
        if (tuple.Count > 0)
        {
            var actual = tuple.Count;
            while (tuple.Count < 5)
            {
                tuple.Add((byte)84);
            }
            WriteAscii85Tuple(output, tuple, actual);
        }

        return output.ToArray();
    }

    /// <summary>
    /// Builds a big-endian 32-bit value from five base-85 digits and writes only its first
    /// actualCount - 1 bytes. A full group of five writes all 4 bytes, and "!!!!!" writes four
    /// zeros.
    /// </summary>
    private static void WriteAscii85Tuple(List<byte> output, List<byte> tuple, int actualCount)
    {
        uint value = 0;
        for (int i = 0; i < 5; i++)
        {
            value = value * 85 + tuple[i];
        }

        var raw = new byte[]
        {
            (byte)((value >> 24) & 0xFF),
            (byte)((value >> 16) & 0xFF),
            (byte)((value >> 8) & 0xFF),
            (byte)(value & 0xFF)
        };

        var count = Math.Max(0, actualCount - 1);
        for (int i = 0; i < count; i++)
        {
            output.Add(raw[i]);
        }
    }
}
