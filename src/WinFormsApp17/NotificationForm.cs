/*
 * A small borderless window that shows one line of notice near a point on the screen and closes
 * itself after a few seconds. Every notice of the program goes through its two static calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsApp17
{
    public class NotificationForm : Form
    {
        private const int SHOWMS = 3000;

        private readonly Label LBL_MSG;
        private readonly Timer TMR_CLOSE;

        public NotificationForm(string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(45, 45, 48);
            Padding = new Padding(12);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            LBL_MSG = new Label();
            LBL_MSG.AutoSize = true;
            LBL_MSG.ForeColor = Color.White;
            LBL_MSG.Font = new Font("맑은 고딕", 10F, FontStyle.Bold);
            LBL_MSG.Text = message;
            LBL_MSG.Click += (s, e) => Close();
            Controls.Add(LBL_MSG);

            TMR_CLOSE = new Timer();
            TMR_CLOSE.Interval = SHOWMS;
            // Close() 는 Mono 에서 모달 창(라이선스 등록 등)이 떠 있는 동안 무시되므로 Dispose() 로 닫는다
            TMR_CLOSE.Tick += (s, e) => { TMR_CLOSE.Stop(); Dispose(); };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            TMR_CLOSE.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                TMR_CLOSE.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the text with its top-left corner near the given screen point, kept inside the
        /// screen that holds the point.
        /// </summary>
        public static void ShowNotification(string message, Point location)
        {
            NotificationForm f = new NotificationForm(message);
            f.CreateControl();
            Size size = f.PreferredSize;
            Rectangle wa = Screen.FromPoint(location).WorkingArea;
            int x = Math.Max(wa.Left, Math.Min(location.X + 20, wa.Right - size.Width));
            int y = Math.Max(wa.Top, Math.Min(location.Y + 20, wa.Bottom - size.Height));
            f.Location = new Point(x, y);
            f.Show();
        }

        public static void ShowNotificationFormAtMousePosition(string message)
        {
            ShowNotification(message, Cursor.Position);
        }
    }
}
