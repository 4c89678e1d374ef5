/*
 * Draws a custom tab button whose look depends on its selected, hovered, pressed and enabled
 * state. The public properties and mouse handlers only update fields and call Invalidate, so
 * OnPaint rebuilds the whole look from the current state on every redraw. Hover comes from the
 * mouse enter and leave handlers, pressed comes from the mouse down and up handlers, and Selected
 * is set from outside. The painter fills the background, draws a right-edge separator and an
 * underline when selected, then centers the title and an optional caption.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Admin.NewUI
{
    internal sealed class WorkspaceModeTabButton : Control
    {
        /// <summary>
        /// Set only through Selected; it drives the title color, the caption color and the accent
        /// underline.
        /// </summary>
        private bool _selected;
        private bool _hovered;
        private bool _pressed;
        private string _title;
        private string _description;
        private Color _accentColor = Color.FromArgb(37, 99, 235);

        public WorkspaceModeTabButton()
        {
            // UserPaint and AllPaintingInWmPaint hand all drawing to OnPaint, and
            // OptimizedDoubleBuffer keeps the frequent hover and press repaints from flickering.
            // ResizeRedraw is needed because the underline and text boxes are computed from the
            // current size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.Selectable, true);
            Height = 48;
            Cursor = Cursors.Hand;
            BackColor = Color.White;
            ForeColor = Color.FromArgb(51, 65, 85);
            // OnPaint builds its own title and caption fonts, so this Font does not set how the
            // text is drawn.
            Font = new Font("Malgun Gothic", 9.2f, FontStyle.Bold);
            TabStop = false;
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; Invalidate(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; Invalidate(); }
        }

        public Color AccentColor
        {
            get { return _accentColor; }
            set { _accentColor = value; Invalidate(); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hovered = false;
            // Clearing the pressed flag here stops the button from staying in the pressed shade
            // when the pointer leaves while a button is held.
            _pressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _pressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button release clears the pressed flag, even though only a left press sets it.
            _pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.Clear(Color.White);

            var rect = new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height));
            // Pressed takes precedence over hovered; the disabled branch below overrides both and
            // also greys the text.
            var bg = _pressed ? Color.FromArgb(245, 243, 255)
                : _hovered ? Color.FromArgb(250, 248, 255)
                : Color.White;

            var text = Selected ? AccentColor : Color.FromArgb(71, 85, 105);
            var caption = Selected ? Color.FromArgb(124, 58, 237) : Color.FromArgb(148, 163, 184);
            if (!Enabled)
            {
                bg = Color.FromArgb(250, 250, 252);
                text = Color.FromArgb(166, 173, 184);
                caption = Color.FromArgb(190, 196, 205);
            }

            using (var bgBrush = new SolidBrush(bg))
            {
                e.Graphics.FillRectangle(bgBrush, rect);
            }

            using (var separator = new Pen(Color.FromArgb(232, 236, 242), 1f))
            {
                // A one-pixel vertical line inset 9 pixels from the top and bottom; at the default
                // height of 48 it runs from y 9 to y 39, and Math.Max keeps it from inverting on
                // very short controls.
                e.Graphics.DrawLine(separator, rect.Right - 1, 9, rect.Right - 1, Math.Max(9, rect.Bottom - 9));
            }

            if (Selected && Enabled)
            {
                // The underline width is clamped to 44 to 92 pixels: a 120-wide tab gives min(94,
                // 92) = 92 and starts at x 14, while a 60-wide tab gives 34, raised to 44, and
                // starts at x 8.
                int lineWidth = Math.Max(44, Math.Min(rect.Width - 26, 92));
                // On tabs narrower than 44 the left edge is held at 0 and the part of the line
                // past the control's right edge is clipped.
                int lineLeft = rect.Left + Math.Max(0, (rect.Width - lineWidth) / 2);
                using (var linePen = new Pen(AccentColor, 3f))
                {
                    linePen.StartCap = LineCap.Round;
                    linePen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(linePen, lineLeft, rect.Bottom - 2, lineLeft + lineWidth, rect.Bottom - 2);
                }
            }

            bool showDescription = !string.IsNullOrWhiteSpace(Description);
            // With a caption, the title sits in a 18-pixel band at y 7 and the caption sits at y
            // 26 to 40. Without one, the title is vertically centered in almost the full height.
            var titleRect = showDescription
                ? new Rectangle(rect.Left + 10, rect.Top + 7, rect.Width - 20, 18)
                : new Rectangle(rect.Left + 10, rect.Top + 3, rect.Width - 20, rect.Height - 9);
            var captionRect = new Rectangle(rect.Left + 10, rect.Top + 26, rect.Width - 20, 14);

            using (var titleFont = new Font("Malgun Gothic", showDescription ? 9.1f : 9.4f, FontStyle.Bold))
            using (var captionFont = new Font("Malgun Gothic", 7.7f, FontStyle.Regular))
            {
                TextRenderer.DrawText(e.Graphics, Title ?? string.Empty, titleFont, titleRect,
                    text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                if (showDescription)
                {
                    TextRenderer.DrawText(e.Graphics, Description ?? string.Empty, captionFont, captionRect,
                        caption, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
        }

        private static GraphicsPath CreateRoundedTabPath(Rectangle rect, int radius)
        {
            // Builds a closed path with all four corners rounded, clamping the arc diameter
            // between 1 and the rectangle's shorter side.
            int diameter = Math.Max(1, Math.Min(Math.Min(rect.Width, rect.Height), radius * 2));
            var path = new GraphicsPath();
            path.StartFigure();
            path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
            path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 90);
            path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }

    }
}
