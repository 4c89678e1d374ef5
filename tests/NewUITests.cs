using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Admin.NewUI;
using Admin.NewUI.Bridge;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace Admin.Tests
{
    public class NewUITests : TestEnv
    {
        /// <summary>
        /// Calls a static method of one of Admin.NewUI's internal classes.
        /// </summary>
        private static object Static(string type, string method, params object[] args)
        {
            Type t = typeof(OutlinedRoundedButton).Assembly.GetType(type);
            MethodInfo mi = t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            try { return mi.Invoke(null, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        private static AlratraSavedQuizItem Quiz(string title, string activity = "") =>
            new AlratraSavedQuizItem { Title = title, ActivityId = activity, Html = "<p>" + title + "</p>" };

        private static string[] Titles() => AlratraSavedQuizStore.Load().Select(x => x.Title).ToArray();

        private static bool Near(Color a, Color b, int tol = 40) =>
            Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) <= tol;

        private static bool Any(Bitmap bmp, Rectangle r, Color c, int tol = 40)
        {
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (Near(bmp.GetPixel(x, y), c, tol))
                        return true;
            return false;
        }

        private static Bitmap Draw(Control c)
        {
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        [Fact]
        public void SavedQuizzesAreAddedNewestFirstUpdatedInPlaceAndDeleted()
        {
            AlratraSavedQuizItem a = Quiz("  [HTML 문서]  분수   퀴즈 "), b = Quiz("소수 퀴즈");
            AlratraSavedQuizStore.Add(a);
            AlratraSavedQuizStore.Add(b);
            Assert.True(File.Exists(Path.Combine(DATA, "aiclass", "saved_quiz.json")));
            Assert.Equal(new[] { "소수 퀴즈", "분수 퀴즈" }, Titles());

            a.Title = "분수 퀴즈 2";
            AlratraSavedQuizStore.Update(a);
            Assert.Equal(new[] { "소수 퀴즈", "분수 퀴즈 2" }, Titles());

            AlratraSavedQuizStore.Delete(b.Id);
            Assert.Equal(new[] { "분수 퀴즈 2" }, Titles());

            // One malformed entry: no change overwrites the saved quizzes.
            string path = Path.Combine(DATA, "aiclass", "saved_quiz.json");
            string saved = File.ReadAllText(path).TrimEnd().TrimEnd(']') + ", { \"Title\": 5, \"Html\": \"<p/>\" } ]";
            File.WriteAllText(path, saved);
            Assert.ThrowsAny<Exception>(() => AlratraSavedQuizStore.Add(b));
            Assert.ThrowsAny<Exception>(() => AlratraSavedQuizStore.Delete(a.Id));
            Assert.Equal(saved, File.ReadAllText(path));
        }

        [Fact]
        public void AddReplacesTheSameActivitySkipsBlankHtmlAndKeepsTheNewest200()
        {
            AlratraSavedQuizStore.Add(Quiz("처음", "act-1"));
            AlratraSavedQuizStore.Add(Quiz("다시", " act-1 "));
            AlratraSavedQuizStore.Add(new AlratraSavedQuizItem { Title = "빈 문서", Html = " " });
            Assert.Equal(new[] { "다시" }, Titles());

            for (int i = 1; i <= 200; i++)
                AlratraSavedQuizStore.Add(Quiz("퀴즈 " + i));
            string[] titles = Titles();
            Assert.Equal(200, titles.Length);
            Assert.Equal("퀴즈 200", titles[0]);
            Assert.DoesNotContain("다시", titles);
        }

        [Fact]
        public void TitlesCompareByNormalizedKeyAndGetTheNextFreeNumber()
        {
            AlratraSavedQuizItem a = Quiz("Quiz");
            AlratraSavedQuizStore.Add(a);
            AlratraSavedQuizStore.Add(Quiz("quiz (2)"));
            AlratraSavedQuizStore.Add(new AlratraSavedQuizItem { QuizType = "pdf_answer_sheet_mode", Html = "<p/>" });

            Assert.True(AlratraSavedQuizStore.TitleExists("  QUIZ "));
            Assert.False(AlratraSavedQuizStore.TitleExists("quiz", a.Id));
            Assert.False(AlratraSavedQuizStore.TitleExists("   "));
            Assert.Equal("Quiz (3)", AlratraSavedQuizStore.SuggestUniqueTitle("[HTML 문서] Quiz"));
            Assert.Equal("Quiz", AlratraSavedQuizStore.SuggestUniqueTitle("Quiz", a.Id));
            Assert.Equal("PDF문제 (2)", AlratraSavedQuizStore.EnsureUniqueTitle("PDF문제"));
            Assert.Equal("AI문제", AlratraSavedQuizStore.EnsureUniqueTitle(""));
        }

        [Fact]
        public void RedactorMasksRegisteredSecretsGoogleKeysAndKeyValues()
        {
            const string redactor = "Admin.NewUI.Bridge.AlratraSecretRedactor";
            Static(redactor, "Register", "tok-Secret.1");
            string key = "AIza" + new string('x', 30);
            string text = (string)Static(redactor, "Redact", "a tok-Secret.1 b TOK-SECRET.1 " + key + " api_key=\"abc123\"");
            Assert.Equal("a [REDACTED] b TOK-SECRET.1 [REDACTED] api_key=\"[REDACTED]\"", text);
        }

        [Fact]
        public void ImagesBecomeAPdfWithOnePagePerImage()
        {
            const string service = "Admin.NewUI.PdfImageImportService";
            string one = Path.Combine(DATA, "판서 1.png"), two = Path.Combine(DATA, "b.JPG");
            using (var bmp = new Bitmap(40, 30)) bmp.Save(one, System.Drawing.Imaging.ImageFormat.Png);
            using (var bmp = new Bitmap(20, 50)) bmp.Save(two, System.Drawing.Imaging.ImageFormat.Jpeg);
            Assert.True((bool)Static(service, "IsSupportedImageFile", two));
            Assert.False((bool)Static(service, "IsSupportedImageFile", Path.Combine(DATA, "a.gif")));

            string pdf = (string)Static(service, "ConvertImagesToPersistentPdf", (object)new[] { one, " ", two });
            Assert.StartsWith(Path.Combine(DATA, "AIClass", "PdfClass", "ImportedImages"), pdf);
            Assert.StartsWith("판서 1_", Path.GetFileName(pdf));
            using (var doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, doc.PageCount);
                Assert.Equal(new[] { 40.0, 30.0, 20.0, 50.0 }, doc.Pages.Cast<PdfSharpCore.Pdf.PdfPage>().SelectMany(p => new[] { p.Width.Point, p.Height.Point }));
            }
        }

        [Fact]
        public void ImagesToPdfRefusesNoImagesAndAMissingOrUnsupportedFileBeforeWriting()
        {
            const string service = "Admin.NewUI.PdfImageImportService";
            var none = Assert.Throws<InvalidOperationException>(() => Static(service, "ConvertImagesToPersistentPdf", (object)new[] { "", " " }));
            Assert.Equal("PDF로 변환할 이미지가 없습니다.", none.Message);

            string text = Path.Combine(DATA, "memo.txt");
            File.WriteAllText(text, "x");
            var bad = Assert.Throws<InvalidOperationException>(() => Static(service, "ConvertImagesToPersistentPdf", (object)new[] { text }));
            Assert.Equal("지원하지 않거나 찾을 수 없는 이미지입니다: " + text, bad.Message);
            Assert.False(Directory.Exists(Path.Combine(DATA, "AIClass")));
        }

        [Fact]
        public void OutlinedButtonPaintsBorderAndTextAndSizesToFitItsText()
        {
            Ui.Run(() =>
            {
                using (var f = new Form { BackColor = Color.FromArgb(240, 244, 250), ClientSize = new Size(300, 120) })
                {
                    var b = new OutlinedRoundedButton { Text = "수업 시작", Location = new Point(20, 20), BorderColor = Color.FromArgb(37, 99, 235), BorderThickness = 2 };
                    f.Controls.Add(b);
                    f.Show();
                    Ui.Pump();
                    Size text = TextRenderer.MeasureText(b.Text, b.Font);
                    Size pref = b.GetPreferredSize(Size.Empty);
                    Assert.True(pref.Width >= text.Width + b.Padding.Horizontal && pref.Height >= text.Height, pref + " " + text);
                    b.Image = new Bitmap(16, 16);
                    Assert.Equal(pref.Width + 30, b.GetPreferredSize(Size.Empty).Width);

                    b.Image = null;
                    b.AutoSize = false;
                    b.Size = new Size(120, 40);
                    using (Bitmap bmp = Draw(b))
                    {
                        Assert.Equal(f.BackColor.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                        Assert.True(Any(bmp, new Rectangle(60, 0, 1, 3), b.BorderColor, 20));
                        Assert.True(Any(bmp, new Rectangle(10, 8, 100, 24), b.ForeColor, 60));
                    }
                    b.Enabled = false;
                    using (Bitmap bmp = Draw(b))
                        Assert.True(Any(bmp, new Rectangle(60, 0, 1, 3), Color.FromArgb(150, 158, 174), 20));

                    // A disabled 48px icon is drawn in the 22px icon box.
                    b.Text = "";
                    using (Bitmap plain = Draw(b))
                    {
                        var icon = new Bitmap(48, 48);
                        using (Graphics g = Graphics.FromImage(icon))
                            g.Clear(Color.Black);
                        b.Image = icon;
                        using (Bitmap bmp = Draw(b))
                        {
                            var drawn = Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => new Point(i % bmp.Width, i / bmp.Width)).Where(p => !Near(bmp.GetPixel(p.X, p.Y), plain.GetPixel(p.X, p.Y), 30)).ToList();
                            int w = drawn.Max(p => p.X) - drawn.Min(p => p.X) + 1, h = drawn.Max(p => p.Y) - drawn.Min(p => p.Y) + 1;
                            Assert.True(w <= 22 && h <= 22, w + "x" + h);
                        }
                    }
                    f.Close();
                }
            });
        }

        [Fact]
        public void OverlayDimsTheFormItCovers()
        {
            Ui.Run(() =>
            {
                using (var f = new Form { BackColor = Color.White, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 300, 200) })
                using (var overlay = new OverlayDimmerForm())
                {
                    f.Show();
                    Ui.Pump();
                    overlay.Bounds = f.Bounds;
                    overlay.Show(f);
                    Ui.Pump(500);
                    Assert.True(overlay.Visible);
                    Assert.Same(f, overlay.Owner);
                    using (var shot = new Bitmap(1, 1))
                    {
                        using (Graphics g = Graphics.FromImage(shot))
                            g.CopyFromScreen(f.PointToScreen(new Point(150, 100)), Point.Empty, new Size(1, 1));
                        Color c = shot.GetPixel(0, 0);
                        Assert.True(c.R < 200 && c.G < 200 && c.B < 200, c.ToString());
                    }
                    overlay.Close();
                    f.Close();
                }
            });
        }

        [Fact]
        public void WorkspaceTabPaintsTitleDescriptionAndSelectedUnderline()
        {
            Ui.Run(() =>
            {
                Type t = typeof(OutlinedRoundedButton).Assembly.GetType("Admin.NewUI.WorkspaceModeTabButton");
                var tab = (Control)Activator.CreateInstance(t, true);
                t.GetProperty("Title").SetValue(tab, "수업 화면");
                t.GetProperty("Description").SetValue(tab, "학생 PC 보기");
                tab.Size = new Size(120, 48);
                Color accent = Color.FromArgb(37, 99, 235), caption = Color.FromArgb(124, 58, 237);
                var titleBand = new Rectangle(10, 7, 100, 18);
                var captionBand = new Rectangle(10, 26, 100, 14);
                using (Bitmap bmp = Draw(tab))
                {
                    Assert.True(Any(bmp, titleBand, Color.FromArgb(71, 85, 105)));
                    Assert.True(Any(bmp, captionBand, Color.FromArgb(148, 163, 184)));
                    Assert.False(Any(bmp, new Rectangle(0, 44, 120, 4), accent));
                }

                t.GetProperty("Selected").SetValue(tab, true);
                using (Bitmap bmp = Draw(tab))
                {
                    Assert.True(Any(bmp, titleBand, accent));
                    Assert.True(Any(bmp, captionBand, caption));
                    Assert.False(Any(bmp, titleBand, Color.FromArgb(71, 85, 105), 10));
                    Assert.Equal(accent.ToArgb(), bmp.GetPixel(60, 46).ToArgb());
                    Assert.True(Near(bmp.GetPixel(119, 24), Color.FromArgb(232, 236, 242), 10));
                }

                tab.Enabled = false;
                using (Bitmap bmp = Draw(tab))
                {
                    Assert.False(Any(bmp, new Rectangle(0, 44, 120, 4), accent));
                    Assert.True(Any(bmp, titleBand, Color.FromArgb(166, 173, 184), 20));
                }
                tab.Dispose();
            });
        }

        [Fact]
        public void TeacherScreenChoiceReturnsTheOnlyScreenAsTheMainScreen()
        {
            const string service = "Admin.NewUI.ScreenSelectionService";
            Ui.Run(() =>
            {
                Screen only = Screen.AllScreens.Single();
                Assert.Equal("메인 화면", Static(service, "GetDisplayLabel", only.DeviceName.ToUpperInvariant()));
                Assert.Equal("화면", Static(service, "GetDisplayLabel", "no-such-screen"));

                var task = (Task)Static(service, "SelectTeacherMirrorScreenAsync", new object[] { null });
                Assert.True(task.IsCompleted);
                object result = task.GetType().GetProperty("Result").GetValue(task);
                Assert.Equal(only.DeviceName, result.GetType().GetProperty("DeviceName").GetValue(result));
                Assert.Equal("메인 화면", result.GetType().GetProperty("DisplayLabel").GetValue(result));
            });
        }
    }
}
