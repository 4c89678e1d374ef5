using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Admin.Tests
{
    public class StartTests : TestEnv
    {
        [Fact]
        public void MainWindowLaysOutItsMenuLeftMenuClientAreaAndStatus()
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    MenuStrip menu = Ui.Field<MenuStrip>(f, "menu");
                    string[] top = menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    Assert.Contains("프로그램(&P)", top);
                    Assert.Contains("퀵메뉴(Q)", top);
                    Assert.Contains("홈으로(&I)", top);
                    foreach (string name in new[] { "tableLayoutPanel26", "splitContainerRight", "LV_CLIENT_B", "TBL_STATE_VIEW" })
                    {
                        Control c = Ui.Field<Control>(f, name);
                        Assert.True(c.Visible && c.Width > 0 && c.Height > 0, name);
                    }
                }
            });
        }
    }
}
