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
                using (MainForm f = Ui.Behind())
                {
                    f.Show();
                    Ui.Pump();
                    MenuStrip menu = Ui.Field<MenuStrip>(f, "menu");
                    string[] top = menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    Assert.Contains("프로그램(&P)", top);
                    Assert.Contains("퀵메뉴(Q)", top);
                    Assert.Contains("홈으로(&I)", top);
                    Assert.True(Ui.Field<TableLayoutPanel>(f, "tableLayoutPanel26").Visible);
                    Assert.True(Ui.Field<Control>(f, "splitContainerRight").Visible);
                    Assert.True(Ui.Field<Control>(f, "TBL_STATE_VIEW").Visible);
                    f.Close();
                }
            });
        }
    }
}
