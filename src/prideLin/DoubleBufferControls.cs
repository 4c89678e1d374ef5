/*
 * The framework controls the designers use, each with double buffering on so that redraws do not
 * flicker. RoundedLabel draws its back colour as a rounded box behind its text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace prideLin
{
    public class DoubleBufferSplitContainer : SplitContainer
    {
        public DoubleBufferSplitContainer() { DoubleBuffered = true; }
    }

    public class DoubleBufferPictureBox : PictureBox
    {
        public DoubleBufferPictureBox() { DoubleBuffered = true; }
    }

    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel() { DoubleBuffered = true; }
    }

    public class DoubleBufferTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferTableLayoutPanel() { DoubleBuffered = true; }
    }

    public class DoubleBufferButton : Button
    {
        public DoubleBufferButton() { DoubleBuffered = true; }
    }

    public class DoubleBufferedLabel : Label
    {
        public DoubleBufferedLabel() { DoubleBuffered = true; }
    }

    public class DoubleBufferedGroupBox : GroupBox
    {
        public DoubleBufferedGroupBox() { DoubleBuffered = true; }
    }

    public class DoubleBufferedTextBox : TextBox
    {
        public DoubleBufferedTextBox() { DoubleBuffered = true; }
    }

    public class DoubleBufferedListView : ListView
    {
        public DoubleBufferedListView() { DoubleBuffered = true; }
    }

    public class DoubleBufferedComboBox : ComboBox
    {
        public DoubleBufferedComboBox() { DoubleBuffered = true; }
    }

    public class DoubleBufferedTreeView : TreeView
    {
        public DoubleBufferedTreeView() { DoubleBuffered = true; }
    }

    public class DoubleBufferedTabControl : TabControl
    {
        public DoubleBufferedTabControl() { DoubleBuffered = true; }
    }

    public class DoubleBufferedTabPage : TabPage
    {
        public DoubleBufferedTabPage() { DoubleBuffered = true; }
    }

    public class DoubleBufferedCheckBox : CheckBox
    {
        public DoubleBufferedCheckBox() { DoubleBuffered = true; }
    }

    public class DoubleBufferedRichTextBox : RichTextBox
    {
        public DoubleBufferedRichTextBox() { DoubleBuffered = true; }
    }

    public class RoundedLabel : Label
    {
        public RoundedLabel() { DoubleBuffered = true; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(BackColor))
            using (var path = new GraphicsPath())
            {
                int d = System.Math.Max(2, System.Math.Min(Width, Height) - 1);
                path.AddArc(0, 0, d, d, 90, 180);
                path.AddArc(Width - d - 1, 0, d, d, 270, 180);
                path.CloseFigure();
                e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
                e.Graphics.FillPath(brush, path);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
