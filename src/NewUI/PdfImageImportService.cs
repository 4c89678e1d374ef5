/*
 * Turns a list of image files into a multi-page PDF, with one page per image, saved under the
 * user's local application data folder. The public entry point filters out blank paths and checks
 * every image before writing anything. It then builds a unique output path and passes the list to
 * the private converter. The converter re-encodes each image as JPEG and sizes each page to match
 * its image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.Processing;

namespace Admin.NewUI
{
    /// <summary>
    /// Converts one or more lecture images into a persistent local PDF.
    /// </summary>
    internal static class PdfImageImportService
    {
        /// <summary>
        /// Extension matching ignores case, so "photo.JPG" and "photo.jpg" are both accepted.
        /// </summary>
        private static readonly HashSet<string> SupportedExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".jpg", ".jpeg", ".png", ".bmp", ".webp"
        };

        public static bool IsSupportedImageFile(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }
            // A path with no extension yields an empty string and is rejected.
            return SupportedExtensions.Contains(Path.GetExtension(path) ?? string.Empty);
        }

        public static string ConvertImagesToPersistentPdf(IEnumerable<string> imagePaths)
        {
            // A null sequence is treated as empty, and relative paths are resolved against the
            // current directory.
            var normalized = (imagePaths ?? Enumerable.Empty<string>())
                .Where(path => !string.IsNullOrWhiteSpace(path))
                .Select(Path.GetFullPath)
                .ToList();
            if (normalized.Count == 0)
            {
                throw new InvalidOperationException("PDF로 변환할 이미지가 없습니다.");
            }

            // Every file is checked before any folder or file is created, and the first missing or
            // unsupported path is named in the exception.
            string missing = normalized.FirstOrDefault(path => !File.Exists(path) || !IsSupportedImageFile(path));
            if (!string.IsNullOrWhiteSpace(missing))
            {
                throw new InvalidOperationException("지원하지 않거나 찾을 수 없는 이미지입니다: " + missing);
            }

            string outputRoot = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "AIClass",
                "PdfClass",
                "ImportedImages",
                DateTime.Now.ToString("yyyyMMdd"));
            Directory.CreateDirectory(outputRoot);

            // The first image's name becomes the output name, and the default name is used when
            // that name is empty after sanitizing.
            string baseName = MakeSafeFileName(Path.GetFileNameWithoutExtension(normalized[0]));
            if (string.IsNullOrWhiteSpace(baseName))
            {
                baseName = "이미지수업자료";
            }

            // The time of day plus a 32-digit GUID keeps names unique, even for two imports in the
            // same second from the same image.
            string outputPath = Path.Combine(outputRoot, $"{baseName}_{DateTime.Now:HHmmss}_{Guid.NewGuid():N}.pdf");
            ConvertImagesToPdf(normalized, outputPath);
            return outputPath;
        }

        private static void ConvertImagesToPdf(IReadOnlyList<string> imagePaths, string outputPath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(outputPath) ?? string.Empty);
            using (var document = new PdfDocument())
            {
                foreach (var imagePath in imagePaths)
                {
                    byte[] jpegBytes;
                    using (var image = Image.Load(imagePath))
                    {
                        // AutoOrient applies the EXIF rotation, so the width and height used for
                        // the page below are the upright dimensions.
                        image.Mutate(context => context.AutoOrient());
                        using (var memory = new MemoryStream())
                        {
                            image.Save(memory, new JpegEncoder { Quality = 94 });
                            jpegBytes = memory.ToArray();
                            // XImage needs a stable stream. Keep both the JPEG bytes and the PDF
                            // page inside the same disposal scope while copying/drawing them.
                            var page = document.AddPage();
                            // Pixels map one-to-one to points, so a 1200×900 image becomes a
                            // 1200×900-point page, and the image is drawn to fill the page
                            // exactly.
                            page.Width = Math.Max(1, image.Width);
                            page.Height = Math.Max(1, image.Height);
                            using (var graphics = XGraphics.FromPdfPage(page))
                            using (var xImage = XImage.FromStream(() => new MemoryStream(jpegBytes, false)))
                            {
                                graphics.DrawImage(xImage, 0, 0, page.Width.Point, page.Height.Point);
                            }
                        }
                    }
                }
                if (document.PageCount == 0)
                {
                    throw new InvalidOperationException("이미지 PDF 페이지를 생성하지 못했습니다.");
                }
                // Saving happens only after every image has been drawn, so any load or encode
                // failure throws before a PDF file is written.
                document.Save(outputPath);
            }
        }

        private static string MakeSafeFileName(string value)
        {
            string result = value ?? string.Empty;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Each invalid character is replaced with an underscore, then surrounding
                // whitespace is trimmed.
                result = result.Replace(c, '_');
            }
            return result.Trim();
        }
    }
}
