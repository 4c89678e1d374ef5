/*
 * Draws a custom rounded, outlined button and defines a black, semi-transparent overlay window.
 * Mouse overrides on the button only record hover and press state and request a repaint. OnPaint
 * then does all the drawing in one pass: it clears to the container colour, fills and strokes a
 * rounded path, and places an optional icon and centred text. The text shrinks until it fits.
 * Sizes from properties are scaled by the current DPI both when painting and when computing the
 * preferred size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Admin.NewUI
{
    public sealed class OutlinedRoundedButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Set only by the mouse overrides and read only in OnPaint. Pressed never outlives hover,
        /// because leaving the control clears both.
        /// </summary>
        private bool _isHovered, _isPressed;

        /// <summary>
        /// Negative values clamp to 0. A size of 0 makes OnPaint treat the button as having no
        /// icon.
        /// </summary>
        public int IconSize
        {
            get => _iconSize;
            set { _iconSize = Math.Max(0, value); Invalidate(); }
        }

        public int IconGap
        {
            get => _iconGap;
            set { _iconGap = Math.Max(0, value); Invalidate(); }
        }

        /// <summary>
        /// This is only the requested radius. OnPaint caps it at half the shorter side of the drawn
        /// rectangle.
        /// </summary>
        public int CornerRadius
        {
            get => _cornerRadius;
            set { _cornerRadius = Math.Max(0, value); Invalidate(); }
        }

        public bool UseGradient { get; set; } = false;
        /// <summary>
        /// Scales a 96-DPI design value to the control's DPI, for example 10f at 144 DPI becomes
        /// 15f.
        /// </summary>
        private float Dp(float px)
        {
            return px * (CurrentDpi() / 96f);
        }

        /// <summary>
        /// Same scaling, rounded to whole pixels, for example 22 at 120 DPI is 27.5, which
        /// Math.Round turns into 28.
        /// </summary>
        private int Dp(int px)
        {
            return (int)Math.Round(px * (CurrentDpi() / 96f));
        }

        /// <summary>
        /// DeviceDpi, or the screen's DPI where the runtime has no Control.DeviceDpi (Mono).
        /// </summary>
        private float CurrentDpi()
        {
            try { return ReadDeviceDpi(); }
            catch (MissingMethodException) { using (var g = Graphics.FromHwnd(IntPtr.Zero)) return g.DpiX; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ReadDeviceDpi() => DeviceDpi;

        public override bool AutoSize
        {
            get => base.AutoSize;
            set => base.AutoSize = value;
        }

        private int _cornerRadius = 10;                 // 기본값 유지
        private int _iconSize = 22;                     // 디자인 기본값(권장 20~24)
        private int _iconGap = 8;


        public System.Drawing.Color IconTintColor { get; set; } = Color.Empty;
        /// <summary>
        /// 이 버튼이 올라가 있는 컨테이너(폼/패널/플로팅 툴바)의 배경색.
        /// Owner‑Draw로 그리기 때문에 부모의 배경을 직접 비워줘야 함.
        /// </summary>
        public System.Drawing.Color ParentBgColor { get; set; } = Color.Empty;

        /// <summary>
        /// Used only while enabled. A disabled button always strokes a fixed grey instead.
        /// </summary>
        public Color BorderColor { get; set; } = Color.FromArgb(210, 210, 215);
        public int BorderThickness { get; set; } = 1;

        public Color GradientStartColor { get; set; } = Color.Empty;
        public Color GradientEndColor { get; set; } = Color.Empty;
        public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.ForwardDiagonal;
        /// <summary>
        /// UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint. ResizeRedraw repaints
        /// on every size change, so the rounded path is rebuilt for the new bounds.
        /// </summary>
        public OutlinedRoundedButton()
        {
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor, true);

            DoubleBuffered = true;

            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.FromArgb(245, 248, 255);
            FlatAppearance.MouseDownBackColor = Color.FromArgb(235, 242, 255);

            BackColor = Color.White;       // 창 배경 대비
            ForeColor = Color.FromArgb(35, 35, 45);

            AutoSize = true;
            Cursor = Cursors.Hand;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _isHovered = false; _isPressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _isPressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _isPressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Left empty because OnPaint clears the whole surface itself. A separate background pass
        /// would only be painted over.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) { }

        /// <summary>
        /// Walks up the parents to the first fully opaque, non-Transparent BackColor, falling back
        /// to SystemColors.Control. That colour fills the corners outside the rounded shape.
        /// </summary>
        private Color GetSolidBackColor()
        {
            Control p = Parent;
            while (p != null)
            {
                if (p.BackColor != Color.Transparent && p.BackColor.A == 255)
                    return p.BackColor;
                p = p.Parent;
            }
            return SystemColors.Control;
        }

        private static bool IsDrawable(Rectangle rect)
        {
            return rect.Width > 0 && rect.Height > 0;
        }

        /// <summary>
        /// LinearGradientBrush needs a non-empty rectangle. A 0.4-wide rect rounds to width 0, so
        /// the fallback floors the origin and ceils the size to at least 1.
        /// </summary>
        private static Rectangle ToBrushRect(RectangleF rect)
        {
            var result = Rectangle.Round(rect);

            if (result.Width <= 0 || result.Height <= 0)
            {
                result = new Rectangle(
                    (int)Math.Floor(rect.X),
                    (int)Math.Floor(rect.Y),
                    Math.Max(1, (int)Math.Ceiling(rect.Width)),
                    Math.Max(1, (int)Math.Ceiling(rect.Height)));
            }

            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var parentBg = ParentBgColor.IsEmpty ? GetSolidBackColor() : ParentBgColor;
            // Clearing with the container colour first makes the area outside the rounded path
            // blend with what surrounds the button.
            g.Clear(parentBg);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;

            if (Width <= 1 || Height <= 1) return;

            float strokeWidth = Math.Max(0f, Dp((float)BorderThickness));
            float cornerRadius = Math.Max(0f, Dp((float)_cornerRadius));
            int scaledIconSize = Dp(_iconSize);
            int scaledGap = Dp(_iconGap);

            // Insetting by half the stroke keeps the centred pen inside the control, for example
            // 100×30 with a 2px stroke gives a rect of 1,1,98,28.
            float inset = strokeWidth / 2f;
            var rect = new RectangleF(inset, inset, Math.Max(1f, Width - strokeWidth), Math.Max(1f, Height - strokeWidth));
            if (rect.Width <= 0f || rect.Height <= 0f) return;

            // With the 98×28 rect and a scaled radius of 20, the radius becomes 14, so the short
            // ends turn fully round.
            float radius = Math.Min(cornerRadius, Math.Min(rect.Width, rect.Height) / 2f);

            using var path = CreateRoundRectPath(rect, radius);
            if (path.PointCount == 0) return;

            Color baseBtn = this.BackColor == Color.Transparent ? Color.White : this.BackColor;
            Color gs = GradientStartColor.IsEmpty ? baseBtn : GradientStartColor;
            Color ge = GradientEndColor.IsEmpty ? baseBtn : GradientEndColor;

            // Disabled wins over pressed, and pressed wins over hover. Hover lightens the start
            // colour slightly more than the end colour.
            if (!Enabled)
            {
                gs = Color.FromArgb(235, 238, 245);
                ge = Color.FromArgb(226, 231, 240);
            }
            else if (_isPressed)
            {
                gs = ControlPaint.Dark(gs, 0.10f);
                ge = ControlPaint.Dark(ge, 0.10f);
            }
            else if (_isHovered)
            {
                gs = ControlPaint.Light(gs, 0.08f);
                ge = ControlPaint.Light(ge, 0.06f);
            }

            // The solid branch fills with the start colour only, so GradientEndColor has no effect
            // unless UseGradient is set.
            if (UseGradient)
            {
                var brushRect = ToBrushRect(rect);
                if (IsDrawable(brushRect))
                {
                    using var fill = new LinearGradientBrush(brushRect, gs, ge, GradientMode);
                    g.FillPath(fill, path);
                }
            }
            else
            {
                using var solidFill = new SolidBrush(gs);
                g.FillPath(solidFill, path);
            }

            Color border = Enabled ? BorderColor : Color.FromArgb(150, 158, 174);
            if (strokeWidth > 0f)
            {
                using var pen = new Pen(border, strokeWidth);
                g.DrawPath(pen, path);
            }

            // The content box is the full control minus Padding, not inset by the border. Padding
            // is what keeps text and icon off the stroke.
            var content = new Rectangle(
                Padding.Left,
                Padding.Top,
                Math.Max(0, Width - Padding.Left - Padding.Right),
                Math.Max(0, Height - Padding.Top - Padding.Bottom));
            if (content.Width <= 0 || content.Height <= 0) return;

            Color fore = Enabled ? ForeColor : Color.FromArgb(140, 145, 160);

            const TextFormatFlags textFlags =
                TextFormatFlags.VerticalCenter |
                TextFormatFlags.EndEllipsis |
                TextFormatFlags.PreserveGraphicsClipping;

            // The icon stays square and shrinks to the content height when that is smaller than
            // the scaled size.
            int iconDisplaySize = (Image != null && scaledIconSize > 0)
                ? Math.Min(scaledIconSize, content.Height)
                : 0;

            int gap = (iconDisplaySize > 0) ? scaledGap : 0;

            // With no icon, the text is centred horizontally across the whole content box.
            if (iconDisplaySize <= 0)
            {
                var textBoundsOnly = new Rectangle(content.Left, content.Top, content.Width, content.Height);

                if (textBoundsOnly.Width <= 0 || textBoundsOnly.Height <= 0)
                    return;

                DrawButtonTextFit(
                    g,
                    Text,
                    Font,
                    textBoundsOnly,
                    fore,
                    textFlags | TextFormatFlags.HorizontalCenter,
                    7.2f);

                return;
            }

            string label = Text ?? string.Empty;

            // Text gets what remains after icon and gap, and the icon-plus-text group is centred.
            // For example, content 120 wide, icon 22, gap 8 and text 60 give a group of 90
            // starting 15px in.
            int availableForText = Math.Max(0, content.Width - iconDisplaySize - gap);

            var labelProposed = new Size(int.MaxValue, content.Height);
            var labelSize = TextRenderer.MeasureText(g, label, Font, labelProposed, textFlags);

            int visibleTextWidth = Math.Min(labelSize.Width, availableForText);
            int totalGroupWidth = Math.Min(content.Width, iconDisplaySize + gap + visibleTextWidth);

            int groupLeft = content.Left + Math.Max(0, (content.Width - totalGroupWidth) / 2);

            var iconRect = new Rectangle(
                groupLeft,
                content.Top + (content.Height - iconDisplaySize) / 2,
                iconDisplaySize,
                iconDisplaySize);

            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            if (!Enabled)
            {
                // This overload takes only a position, so the image is first scaled to the icon
                // box that the enabled branch draws into.
                using (var icon = new Bitmap(Image, iconRect.Size))
                    ControlPaint.DrawImageDisabled(g, icon, iconRect.X, iconRect.Y, baseBtn);
            }
            else
            {
                g.DrawImage(Image, iconRect);
            }

            // The text box runs from after the gap to the content's right edge and is
            // left-aligned. The fitting routine then shrinks the text, and ellipsis applies only
            // if it is still too wide.
            int textLeft = iconRect.Right + gap;

            var textBounds = new Rectangle(
                textLeft,
                content.Top,
                Math.Max(0, content.Right - textLeft),
                content.Height);

            if (textBounds.Width <= 0 || textBounds.Height <= 0)
                return;

            DrawButtonTextFit(
                g,
                label,
                Font,
                textBounds,
                fore,
                textFlags | TextFormatFlags.Left,
                7.2f);
        }

        /// <summary>
        /// Measures the text on one unbounded line and, while it is more than 2px wider than
        /// bounds, retries with a font 0.4pt smaller, never below minSize. For example, 9pt steps
        /// 8.6, 8.2, 7.8, 7.4 and stops at 7.2.
        /// </summary>
        private static void DrawButtonTextFit(
            Graphics g,
            string text,
            Font baseFont,
            Rectangle bounds,
            Color color,
            TextFormatFlags flags,
            float minSize)
        {
            text = text ?? string.Empty;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            Font fit = baseFont;
            Font? temp = null;

            try
            {
                var size = TextRenderer.MeasureText(g, text, fit, new Size(int.MaxValue, bounds.Height), flags);
                float current = fit.Size;

                while (size.Width > bounds.Width + 2 && current > minSize)
                {
                    current = Math.Max(minSize, current - 0.4f);
                    // Each step disposes the previous temporary font. The base font belongs to the
                    // control and is never disposed here.
                    temp?.Dispose();
                    temp = new Font(fit.FontFamily, current, fit.Style);
                    size = TextRenderer.MeasureText(g, text, temp, new Size(int.MaxValue, bounds.Height), flags);
                }

                TextRenderer.DrawText(g, text, temp ?? fit, bounds, color, flags);
            }
            finally
            {
                temp?.Dispose();
            }
        }

        /// <summary>
        /// Builds a closed rounded rectangle from four corner arcs. An area-less rectangle gets an
        /// empty path, and radii of 0.1 or less get a plain rectangle.
        /// </summary>
        private static GraphicsPath CreateRoundRectPath(RectangleF r, float radius)
        {
            var gp = new GraphicsPath();

            if (r.Width <= 0f || r.Height <= 0f)
            {
                return gp;
            }

            if (radius <= 0.1f)
            {
                gp.AddRectangle(r);
            }
            else
            {
                // d is the arc diameter, capped at the shorter side so opposite arcs never
                // overlap.
                float d = Math.Min(radius * 2f, Math.Min(r.Width, r.Height));

                if (d <= 0f)
                {
                    gp.AddRectangle(r);
                }
                else
                {
                    try
                    {
                        // The arcs go clockwise from the top-left at 180°. Adding them in sequence
                        // and then closing the figure produces the straight edges between them.
                        gp.AddArc(r.X, r.Y, d, d, 180f, 90f);
                        gp.AddArc(r.Right - d, r.Y, d, d, 270f, 90f);
                        gp.AddArc(r.Right - d, r.Bottom - d, d, d, 0f, 90f);
                        gp.AddArc(r.X, r.Bottom - d, d, d, 90f, 90f);
                    }
                    catch
                    {
                        // If any arc fails, the partial path is discarded and a plain rectangle is
                        // drawn.
                        gp.Reset();
                        gp.AddRectangle(r);
                    }
                }
            }

            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Adds up Padding, the measured text, and the scaled icon plus gap when an Image is set.
        /// Height is the taller of text and icon.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            int scaledIconSize = Dp(_iconSize);
            int scaledGap = Dp(_iconGap);

            var textSize = TextRenderer.MeasureText(Text ?? "", Font);

            int w = Padding.Left + Padding.Right + textSize.Width;
            if (Image != null) w += scaledIconSize + scaledGap;
            int contentH = Math.Max(textSize.Height, Image != null ? scaledIconSize : 0);
            int h = Padding.Top + Padding.Bottom + contentH;

            // Adds 4px of slack to the width, then applies MinimumSize as a floor in both
            // directions.
            w = Math.Max(w + 4, MinimumSize.Width);
            h = Math.Max(h, MinimumSize.Height);

            return new System.Drawing.Size(w, h);
        }
    }

    /// <summary>
    /// 메인 폼 위를 덮는 반투명 오버레이 폼.
    /// </summary>
    public sealed class OverlayDimmerForm : Form
    {
        /// <summary>
        /// A borderless window with no control box or taskbar entry. Manual start position leaves
        /// placement entirely to the caller.
        /// </summary>
        public OverlayDimmerForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.Manual;

            BackColor = Color.Black;
            // A black surface at 0.38 opacity darkens whatever lies beneath it.
            Opacity = 0.38;

            ControlBox = false;
            DoubleBuffered = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // WS_EX_TOOLWINDOW: a tool window, which the Alt+Tab list leaves out.
                cp.ExStyle |= 0x80;
                return cp;
            }
        }

        /// <summary>
        /// Showing the overlay leaves the current active window focused.
        /// </summary>
        protected override bool ShowWithoutActivation => true;
    }
}
