/*
 * Lets the user pick one of the connected monitors and returns it as a result holding the
 * monitor's device name and a display label, or null on cancel or when no monitor is found. With a
 * single monitor the result is returned at once; with several, one borderless, semi-transparent,
 * topmost ScreenSelectOverlayForm is shown on each monitor. Every overlay reports back through a
 * select or cancel callback into a shared local Complete function. The first report wins, closes
 * all overlays and completes the returned task.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin.NewUI
{
    internal static class ScreenSelectionService
    {
        public static Task<ScreenSelectionResult?> SelectTeacherMirrorScreenAsync(IWin32Window? owner = null)
        {
            // An empty or null monitor list yields an already-completed task with a null result.
            Screen[] screens = Screen.AllScreens;
            if (screens == null || screens.Length == 0)
                return Task.FromResult<ScreenSelectionResult?>(null);

            // Only one choice exists here, so no overlay is shown and the task is already complete
            // when returned.
            if (screens.Length == 1)
            {
                Screen single = screens[0];
                ScreenSelectionResult singleResult = new ScreenSelectionResult
                {
                    DeviceName = single.DeviceName ?? string.Empty,
                    DisplayLabel = GetDisplayLabel(single, 0, screens.Length)
                };
                return Task.FromResult<ScreenSelectionResult?>(singleResult);
            }

            // The completion source, overlay list and completed flag are shared by the local
            // functions and by every overlay's callbacks, so all monitors settle one common
            // outcome.
            TaskCompletionSource<ScreenSelectionResult?> tcs = new TaskCompletionSource<ScreenSelectionResult?>();
            List<ScreenSelectOverlayForm> overlays = new List<ScreenSelectOverlayForm>();
            bool completed = false;

            void CloseAllOverlays()
            {
                // Iterates over a copy so that clearing or changing the list cannot break the loop
                // while forms are closing.
                foreach (ScreenSelectOverlayForm overlay in overlays.ToArray())
                {
                    // Each step is wrapped separately, so an overlay that throws on Close or
                    // Dispose does not stop the rest from being closed.
                    try
                    {
                        if (!overlay.IsDisposed)
                            overlay.Close();
                    }
                    catch
                    {
                    }

                    try
                    {
                        overlay.Dispose();
                    }
                    catch
                    {
                    }
                }

                overlays.Clear();
            }

            void Complete(ScreenSelectionResult? result)
            {
                // Only the first select or cancel counts, and later calls return here. The flag is
                // set before the overlays are closed, so the FormClosed handlers raised by that
                // closing see it and do not call Complete again.
                if (completed)
                    return;

                completed = true;
                CloseAllOverlays();
                tcs.TrySetResult(result);
            }

            for (int i = 0; i < screens.Length; i++)
            {
                Screen screen = screens[i];
                // The label is computed per iteration and captured by the lambda, so each overlay
                // reports its own label, not the last one built.
                string label = GetDisplayLabel(screen, i, screens.Length);
                ScreenSelectOverlayForm overlay = new ScreenSelectOverlayForm(
                    screen,
                    label,
                    selectedScreen =>
                    {
                        Complete(new ScreenSelectionResult
                        {
                            DeviceName = selectedScreen.DeviceName ?? string.Empty,
                            DisplayLabel = label
                        });
                    },
                    () => Complete(null));

                // An overlay closed by any other route, such as the system close key, cancels the
                // whole selection if nothing was chosen before.
                overlay.FormClosed += (_, _) =>
                {
                    if (!completed)
                        Complete(null);
                };

                overlays.Add(overlay);
            }

            // Overlays are shown only after all of them are built and registered in the list, so a
            // quick click always finds a complete list to close.
            foreach (ScreenSelectOverlayForm overlay in overlays)
            {
                overlay.Show(owner);
                overlay.BringToFront();
            }

            // The task stays pending until some overlay selects, cancels or closes.
            return tcs.Task;
        }

        /// <summary>
        /// Matches the device name case-insensitively against the current monitor list and labels
        /// it by its present position. An unknown name or an empty list gives the generic fallback
        /// label.
        /// </summary>
        public static string GetDisplayLabel(string deviceName)
        {
            Screen[] screens = Screen.AllScreens;
            if (screens == null || screens.Length == 0)
                return "화면";

            for (int i = 0; i < screens.Length; i++)
            {
                Screen screen = screens[i];
                if (string.Equals(screen.DeviceName, deviceName, StringComparison.OrdinalIgnoreCase))
                    return GetDisplayLabel(screen, i, screens.Length);
            }

            return "화면";
        }

        /// <summary>
        /// The primary monitor always gets the main-screen label. With exactly two monitors the
        /// other one gets the extended-screen label. With three or more the others are numbered
        /// from index + 1, so index 2 gives 3. With a lone non-primary monitor the label is
        /// numbered 1.
        /// </summary>
        private static string GetDisplayLabel(Screen screen, int index, int totalCount)
        {
            if (screen == null)
                return "화면";

            if (totalCount <= 1)
                return screen.Primary ? "메인 화면" : "화면 1";

            if (screen.Primary)
                return "메인 화면";

            if (totalCount == 2)
                return "확장 화면";

            return $"화면 {index + 1}";
        }
    }

    internal sealed class ScreenSelectOverlayForm : Form
    {
        private readonly Screen _screen;
        private readonly Panel _card;
        private readonly Label _lblTitle;
        private readonly Label _lblSubtitle;
        private readonly Label _lblHint;
        /// <summary>
        /// Either callback may be null; invocations use ?. so a missing one does nothing.
        /// </summary>
        private readonly Action<Screen>? _selected;
        private readonly Action? _cancelled;
        private bool _hovered;

        public ScreenSelectOverlayForm(Screen screen, string displayLabel, Action<Screen>? selected, Action? cancelled)
        {
            _screen = screen ?? throw new ArgumentNullException(nameof(screen));
            _selected = selected;
            _cancelled = cancelled;

            // The manual start position together with Bounds set to the monitor's bounds makes the
            // form cover exactly that monitor. KeyPreview lets the form see Escape even when a
            // child label has focus.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = screen.Bounds;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
            BackColor = Color.Black;
            Opacity = 0.34;
            Cursor = Cursors.Hand;
            DoubleBuffered = true;

            _card = new Panel();
            _card.Size = new Size(420, 180);
            _card.BackColor = Color.FromArgb(230, 32, 32, 32);
            _card.BorderStyle = BorderStyle.FixedSingle;
            _card.Padding = new Padding(24, 22, 24, 22);

            _lblTitle = new Label();
            _lblTitle.AutoSize = false;
            _lblTitle.Dock = DockStyle.Top;
            _lblTitle.Height = 42;
            _lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            _lblTitle.Font = new Font("맑은 고딕", 20, FontStyle.Bold);
            _lblTitle.ForeColor = Color.White;
            _lblTitle.Text = "이 화면 전송";

            _lblSubtitle = new Label();
            _lblSubtitle.AutoSize = false;
            _lblSubtitle.Dock = DockStyle.Top;
            _lblSubtitle.Height = 36;
            _lblSubtitle.TextAlign = ContentAlignment.MiddleCenter;
            _lblSubtitle.Font = new Font("맑은 고딕", 13, FontStyle.Bold);
            _lblSubtitle.ForeColor = Color.FromArgb(255, 210, 210, 210);
            _lblSubtitle.Text = displayLabel;

            _lblHint = new Label();
            _lblHint.AutoSize = false;
            _lblHint.Dock = DockStyle.Fill;
            _lblHint.TextAlign = ContentAlignment.TopCenter;
            _lblHint.Font = new Font("맑은 고딕", 10.5F, FontStyle.Regular);
            _lblHint.ForeColor = Color.FromArgb(255, 170, 170, 170);
            _lblHint.Text = "아무 곳이나 클릭하면 시작됩니다\r\nESC를 누르면 취소됩니다";

            // Docking is laid out from the last-added control down, so the title takes the top
            // edge, the subtitle sits below it and the fill-docked hint takes the remaining space.
            _card.Controls.Add(_lblHint);
            _card.Controls.Add(_lblSubtitle);
            _card.Controls.Add(_lblTitle);
            Controls.Add(_card);

            // The card is placed on Shown, when the client size is final. Activating the form
            // gives it keyboard focus so Escape can reach OnKeyDown.
            Shown += (_, __) =>
            {
                LayoutCard();
                try { Activate(); } catch { }
                try { BringToFront(); } catch { }
            };
            Resize += (_, __) => LayoutCard();
            KeyDown += OnKeyDown;

            BindClick(this);
            BindClick(_card);
            BindClick(_lblTitle);
            BindClick(_lblSubtitle);
            BindClick(_lblHint);

            BindHover(this);
            BindHover(_card);
            BindHover(_lblTitle);
            BindHover(_lblSubtitle);
            BindHover(_lblHint);
        }

        private void LayoutCard()
        {
            // The card width is a third of the client width, clamped to 360–480. A 1920-wide
            // screen gives 640, clamped to 480. A 900-wide screen gives 300, raised to 360. The
            // card is then centred.
            int cardWidth = Math.Min(480, Math.Max(360, ClientSize.Width / 3));
            int cardHeight = 180;
            _card.Bounds = new Rectangle(
                (ClientSize.Width - cardWidth) / 2,
                (ClientSize.Height - cardHeight) / 2,
                cardWidth,
                cardHeight);
        }

        private void OnKeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
                return;

            // Suppressing the key press keeps Escape from being handled a second time after the
            // cancel.
            e.SuppressKeyPress = true;
            e.Handled = true;
            _cancelled?.Invoke();
        }

        private void BindClick(Control control)
        {
            control.Click += (_, __) => _selected?.Invoke(_screen);
            control.MouseUp += (_, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    _cancelled?.Invoke();
            };
        }

        /// <summary>
        /// Hover is bound to the form and to each child so that moving over the card keeps the
        /// highlight.
        /// </summary>
        private void BindHover(Control control)
        {
            control.MouseEnter += (_, __) => SetHover(true);
            control.MouseLeave += (_, __) =>
            {
                // MouseLeave also fires when the pointer moves from the form onto a child control.
                // The highlight is cleared only when the cursor has really left the form's client
                // area.
                if (!ClientRectangle.Contains(PointToClient(Cursor.Position)))
                    SetHover(false);
            };
        }

        private void SetHover(bool hovered)
        {
            // Returns early when the state is unchanged, so repeated enter events do not trigger
            // repaints.
            if (_hovered == hovered)
                return;

            _hovered = hovered;
            // When hovered, the overlay gets lower opacity and a lighter card colour. Leaving
            // restores the values set in the constructor.
            Opacity = hovered ? 0.22 : 0.34;
            _card.BackColor = hovered ? Color.FromArgb(240, 48, 48, 48) : Color.FromArgb(230, 32, 32, 32);
            Invalidate();
        }
    }
}
