/*
 * Saved quizzes are kept as a JSON array in the user's local application data folder. Every store
 * operation loads the whole file, changes the list in memory and rewrites the file, so no state is
 * cached between calls. Add and Update both clean titles and keep only the first 200 entries,
 * newest first. The title helpers compare titles through a lowercase normalized key to find and
 * avoid duplicates. A separate redactor keeps a set of registered secret strings and masks them,
 * along with key-like patterns, in any text passed to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Admin.NewUI.Bridge
{
    /// <summary>
    /// One saved quiz record as it is serialized. Strings default to empty and lists to new lists,
    /// so only a JSON null can leave a member null, which is why the store guards Id and ActivityId
    /// with ?? when comparing.
    /// </summary>
    public sealed class AlratraSavedQuizItem
    {
        public string Id { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;
        public string Grade { get; set; } = string.Empty;
        public string Unit { get; set; } = string.Empty;
        public List<string> AchievementStandardIds { get; set; } = new List<string>();
        public List<string> AchievementStandardTexts { get; set; } = new List<string>();
        public List<string> AssessmentElements { get; set; } = new List<string>();
        public string CreatedAt { get; set; } = string.Empty;
        public string SummaryText { get; set; } = string.Empty;
        public string ActivityId { get; set; } = string.Empty;
        public string Html { get; set; } = string.Empty;
        public string ContentKind { get; set; } = string.Empty;
        public string ResultMode { get; set; } = string.Empty;
        public string Source { get; set; } = string.Empty;
        public string QuizType { get; set; } = string.Empty;
        public string AuthoringMode { get; set; } = string.Empty;
        public string SourcePdfFilePath { get; set; } = string.Empty;
        public string SourcePdfFileName { get; set; } = string.Empty;
        public string TeacherQuizJson { get; set; } = string.Empty;

        public string DisplayText
        {
            get
            {
                // Blank parts are skipped and the rest are trimmed: Title "  Fractions ", Subject
                // "Math", Grade "" and Unit "3" give "Fractions  (Math / 3)". With every part
                // blank, only the title or the placeholder is returned.
                string title = string.IsNullOrWhiteSpace(Title) ? "제목 없음" : Title.Trim();
                string meta = string.Join(" / ", new[] { Subject, Grade, Unit }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
                return string.IsNullOrWhiteSpace(meta) ? title : $"{title}  ({meta})";
            }
        }
    }

    public static class AlratraSavedQuizStore
    {
        private const int MaxSavedCount = 200;

        /// <summary>
        /// Rebuilt on every access from the per-user local application data folder.
        /// </summary>
        private static string StorePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "aiclass", "saved_quiz.json");

        public static List<AlratraSavedQuizItem> Load(bool throwOnError = false)
        {
            try
            {
                // A missing file gives an empty list. So does a file that cannot be read or
                // parsed, unless throwOnError is set: Add, Update and Delete set it, so such a
                // file is left as it is instead of being overwritten with only the new change.
                if (!File.Exists(StorePath)) return new List<AlratraSavedQuizItem>();
                string raw = File.ReadAllText(StorePath);
                var list = JsonSerializer.Deserialize<List<AlratraSavedQuizItem>>(raw) ?? new List<AlratraSavedQuizItem>();
                // Entries with blank Html are dropped, the same rule that Add applies before it
                // saves anything.
                return list.Where(x => x != null && !string.IsNullOrWhiteSpace(x.Html)).ToList();
            }
            catch when (throwOnError == false)
            {
                return new List<AlratraSavedQuizItem>();
            }
        }

        public static void Add(AlratraSavedQuizItem item)
        {
            if (item == null || string.IsNullOrWhiteSpace(item.Html)) return;
            // Id and CreatedAt are filled only when blank, so an item that already has them keeps
            // its identity and timestamp.
            if (string.IsNullOrWhiteSpace(item.Id)) item.Id = Guid.NewGuid().ToString("N");
            if (string.IsNullOrWhiteSpace(item.CreatedAt)) item.CreatedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

            item.Title = NormalizeSaveTitle(item.Title, ResolveFallbackTitle(item));

            var list = Load(true);
            // With an ActivityId, any entry with the same Id or the same trimmed ActivityId
            // (case-sensitive) is removed, so saving the same activity again replaces the older
            // copy instead of adding a second one.
            if (!string.IsNullOrWhiteSpace(item.ActivityId))
            {
                list.RemoveAll(x =>
                    string.Equals(x.Id, item.Id, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals((x.ActivityId ?? string.Empty).Trim(), item.ActivityId.Trim(), StringComparison.Ordinal));
            }
            else
            {
                list.RemoveAll(x => string.Equals(x.Id, item.Id, StringComparison.OrdinalIgnoreCase));
            }
            // The new item goes to the front, and Take keeps the first 200. With 200 saved
            // entries, the list reaches 201 and the last, oldest entry is dropped.
            list.Insert(0, item);
            if (list.Count > MaxSavedCount) list = list.Take(MaxSavedCount).ToList();
            SaveAll(list);
        }

        /// <summary>
        /// Replaces a matching entry in place, keeping its position. An unknown Id is inserted at
        /// the front as Add would do, but neither blank Html nor ActivityId duplicates are checked
        /// here.
        /// </summary>
        public static void Update(AlratraSavedQuizItem item)
        {
            if (item == null || string.IsNullOrWhiteSpace(item.Id)) return;
            item.Title = NormalizeSaveTitle(item.Title, ResolveFallbackTitle(item));
            var list = Load(true);
            int index = list.FindIndex(x => string.Equals(x.Id, item.Id, StringComparison.OrdinalIgnoreCase));
            if (index < 0) list.Insert(0, item);
            else list[index] = item;
            if (list.Count > MaxSavedCount) list = list.Take(MaxSavedCount).ToList();
            SaveAll(list);
        }

        public static void Delete(string id)
        {
            // An Id with no match still rewrites the file with the list unchanged.
            if (string.IsNullOrWhiteSpace(id)) return;
            var list = Load(true);
            list.RemoveAll(x => string.Equals(x.Id, id, StringComparison.OrdinalIgnoreCase));
            SaveAll(list);
        }

        /// <summary>
        /// excludeId lets a rename ignore the item's own entry. A title that normalizes to an empty
        /// key never counts as existing.
        /// </summary>
        public static bool TitleExists(string title, string excludeId = "")
        {
            var key = NormalizeTitleKey(title);
            if (string.IsNullOrWhiteSpace(key)) return false;
            return Load().Any(x =>
                !string.Equals(x.Id ?? string.Empty, excludeId ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(NormalizeTitleKey(x.Title), key, StringComparison.OrdinalIgnoreCase));
        }

        public static string SuggestUniqueTitle(string title, string excludeId = "")
        {
            return EnsureUniqueTitle(title, Load(), excludeId);
        }

        public static string EnsureUniqueTitle(string title)
        {
            return EnsureUniqueTitle(title, Load(), string.Empty);
        }

        /// <summary>
        /// Numbered suffixes are tried from 2 upward against the normalized keys of the other
        /// entries. For example, "Quiz", with "quiz" and "Quiz (2)" already saved, returns "Quiz
        /// (3)". After 9998 failed candidates, a fixed suffix is appended without being checked.
        /// </summary>
        public static string EnsureUniqueTitle(string title, IEnumerable<AlratraSavedQuizItem> existing, string excludeId = "")
        {
            string cleanTitle = NormalizeSaveTitle(title, "AI문제");
            var existingKeys = new HashSet<string>(
                (existing ?? Enumerable.Empty<AlratraSavedQuizItem>())
                    .Where(x => !string.Equals(x.Id ?? string.Empty, excludeId ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    .Select(x => NormalizeTitleKey(x.Title))
                    .Where(x => !string.IsNullOrWhiteSpace(x)),
                StringComparer.OrdinalIgnoreCase);

            if (!existingKeys.Contains(NormalizeTitleKey(cleanTitle))) return cleanTitle;

            for (int i = 2; i < 10000; i++)
            {
                string candidate = $"{cleanTitle} ({i})";
                if (!existingKeys.Contains(NormalizeTitleKey(candidate))) return candidate;
            }

            return cleanTitle + " (새로 저장)";
        }

        /// <summary>
        /// Each kind is matched against either QuizType or AuthoringMode, trimmed and
        /// case-insensitive. Anything else falls back to the general label.
        /// </summary>
        private static string ResolveFallbackTitle(AlratraSavedQuizItem item)
        {
            if (item == null) return "AI문제";
            string quizType = (item.QuizType ?? string.Empty).Trim();
            string authoringMode = (item.AuthoringMode ?? string.Empty).Trim();
            if (string.Equals(quizType, "ai_web_content", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(authoringMode, "ai_web_content", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(quizType, "gemini_content", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(authoringMode, "gemini_content", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(quizType, "gemini_web_problem", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(authoringMode, "gemini_web_problem", StringComparison.OrdinalIgnoreCase))
                return "AI웹콘텐츠";
            if (string.Equals(quizType, "pdf_answer_sheet_mode", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(authoringMode, "pdf_answer_sheet_mode", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(authoringMode, "teacher_authored_pdf_answer_sheet", StringComparison.OrdinalIgnoreCase))
                return "PDF문제";
            return "AI문제";
        }

        /// <summary>
        /// "  [HTML 문서]  My   Quiz " becomes "My Quiz": the prefix is stripped, whitespace runs
        /// collapse to one space, a blank result takes the fallback, and the result is cut to at
        /// most 100 characters and trimmed again.
        /// </summary>
        private static string NormalizeSaveTitle(string title, string fallback)
        {
            string clean = (title ?? string.Empty).Trim();
            if (clean.StartsWith("[HTML 문서]", StringComparison.OrdinalIgnoreCase))
                clean = clean.Substring("[HTML 문서]".Length).Trim();
            clean = Regex.Replace(clean, @"\s+", " ").Trim();
            if (string.IsNullOrWhiteSpace(clean)) clean = fallback;
            if (clean.Length > 100) clean = clean.Substring(0, 100).Trim();
            return clean;
        }

        /// <summary>
        /// The empty fallback makes blank titles produce an empty key, which callers treat as "no
        /// title". Lowercasing makes "My Quiz" and "my quiz" collide.
        /// </summary>
        private static string NormalizeTitleKey(string title)
        {
            string clean = NormalizeSaveTitle(title, string.Empty);
            clean = Regex.Replace(clean, @"\s+", " ").Trim();
            return clean.ToLowerInvariant();
        }

        private static void SaveAll(List<AlratraSavedQuizItem> list)
        {
            // The folder is created first so that the very first save succeeds. The file is then
            // overwritten as a whole in indented JSON.
            var dir = Path.GetDirectoryName(StorePath)!;
            if (!string.IsNullOrWhiteSpace(dir)) Directory.CreateDirectory(dir);
            var raw = JsonSerializer.Serialize(list ?? new List<AlratraSavedQuizItem>(), new JsonSerializerOptions { WriteIndented = true });
            File.WriteAllText(StorePath, raw);
        }
    }

    /// <summary>
    /// Sync guards the shared secret set, because Register and Redact can run on different threads.
    /// </summary>
    internal static class AlratraSecretRedactor
    {
        private static readonly object Sync = new object();
        private static readonly HashSet<string> Secrets = new HashSet<string>(StringComparer.Ordinal);

        internal static void Register(string secret)
        {
            // Blank values are ignored, so whitespace is never registered as a secret to replace.
            if (string.IsNullOrWhiteSpace(secret)) return;
            lock (Sync) Secrets.Add(secret);
        }

        internal static string Redact(string text)
        {
            string value = text ?? string.Empty;
            lock (Sync)
            {
                // Registered values are replaced first, by exact ordinal match, so they are
                // removed even when they fit none of the patterns below.
                foreach (var secret in Secrets)
                    value = value.Replace(secret, "[REDACTED]");
            }
            // Masks any run that starts with "AIza" followed by at least 20 letters, digits,
            // underscores or hyphens.
            value = Regex.Replace(value, @"AIza[0-9A-Za-z_-]{20,}", "[REDACTED]");
            // Group 1 keeps the label, quote and separator, and only the value up to whitespace, a
            // quote, &, a comma or } is replaced. For example, api_key="abc123" becomes
            // api_key="[REDACTED]".
            return Regex.Replace(value, @"(?i)((?:x-goog-api-key|api[_-]?key|authorization)\s*[""']?\s*[:=]\s*[""']?)[^\s""'&,}]+", "$1[REDACTED]");
        }
    }
}
