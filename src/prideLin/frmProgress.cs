/*
 * A small progress window: a bar that UpdateProgress moves while a background job runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace prideLin
{
    public class frmProgress : Form
    {
        private readonly ProgressBar PRG_BAR;

        public frmProgress()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(320, 44);
            Text = Program.programName;

            PRG_BAR = new ProgressBar();
            PRG_BAR.Minimum = 0;
            PRG_BAR.Maximum = 100;
            PRG_BAR.Location = new Point(12, 12);
            PRG_BAR.Size = new Size(296, 20);
            Controls.Add(PRG_BAR);
        }

        public void UpdateProgress(int percent)
        {
            PRG_BAR.Value = System.Math.Max(PRG_BAR.Minimum, System.Math.Min(PRG_BAR.Maximum, percent));
        }
    }
}
