/*
 * The main window's left menu, view menus and page handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using prideLin20220712;
using Xunit;

namespace Admin.Tests
{
    public class ViewsTests : TestEnv
    {
        [Fact]
        public void EachLeftMenuButtonShowsItsPanel()
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    Ui.Pump();
                    Func<string, bool> shown = name => Ui.Field<Control>(f, name).Visible;
                    SplitContainer main = Ui.Field<SplitContainer>(f, "splitContainer3");

                    Ui.Call(f, "PIC_MENU2_Click", null, EventArgs.Empty);
                    Assert.True(shown("splitContainerLeft"));
                    Ui.Call(f, "PIC_MENU1_Click", null, EventArgs.Empty);
                    Assert.True(shown("LV_SVR_Panel"));
                    Assert.False(shown("splitContainerLeft"));
                    Ui.Call(f, "PIC_MY_MENU3_Click", null, EventArgs.Empty);
                    Assert.True(shown("tabControl1"));
                    Assert.False(shown("LV_SVR_Panel"));

                    bool device = shown("Q_TBL_LAST_Panel");
                    Ui.Call(f, "PIC_MENU5_Click", null, EventArgs.Empty);
                    Assert.True(main.Panel1Collapsed);
                    Assert.True(main.Panel2.Controls.OfType<frmEval2>().Single().Visible);

                    Ui.Call(f, "PIC_MENU_SETUP_Click", null, EventArgs.Empty);
                    Assert.False(main.Panel1Collapsed);
                    Assert.Empty(main.Panel2.Controls);
                    Assert.NotEqual(device, shown("Q_TBL_LAST_Panel"));
                    Ui.Call(Ui.Field<Label>(f, "label11"), "OnClick", EventArgs.Empty);
                    Assert.Equal(device, shown("Q_TBL_LAST_Panel"));

                    Ui.Call(f, "PIC_MY_MENU5_Click_2", null, EventArgs.Empty);
                    Assert.True(shown("TBL_IT_Panel"));
                    Ui.Call(f, "빠른실행ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.True(shown("Q_PNL_NEW"));
                    Ui.Call(f, "빠른실행ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.False(shown("Q_PNL_NEW"));

                    Ui.Call(f, "Menu_client_b_detail_Click", null, EventArgs.Empty);
                    Assert.True(shown("splitContainerMainLeft"));
                    Assert.False(shown("LV_CLIENT_B"));
                    Assert.False(shown("tabControl1"));
                    Ui.Call(f, "Menu_client_b_icon_Click", null, EventArgs.Empty);
                    Assert.True(shown("LV_CLIENT_B"));
                    Assert.False(shown("splitContainerMainLeft"));
                    f.Close();
                }
            });
        }

        [Fact]
        public void PagesWithoutTheBrowserEngineLeaveTheWindowUp()
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    var before = Application.OpenForms.OfType<WinFormsApp17.NotificationForm>().ToList();
                    Ui.Call(f, "PIC_WWW_Click", null, EventArgs.Empty);
                    Ui.Call(f, "button7_Click", null, EventArgs.Empty);
                    Ui.Call(f, "Menu_coding_Click", null, EventArgs.Empty);
                    Ui.Pump(1000);
                    Assert.False(Ui.Field<Control>(f, "PBXTITLEWEB").Visible);
                    Assert.Equal(3, Application.OpenForms.OfType<WinFormsApp17.NotificationForm>().Except(before).Count());
                    f.Close();
                }
            });
        }

        [Fact]
        public void MenuEnablesSelectionItemsOnlyWithASelection()
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    ToolStripMenuItem rc = Ui.Field<ToolStripMenuItem>(f, "menu_rc_control");
                    Ui.Call(f, "Menu_MenuActivate", null, EventArgs.Empty);
                    Assert.False(rc.Enabled);
                    Ui.Field<ListView>(f, "LV_CLIENT_B").Items.Add("pc01").Selected = true;
                    Ui.Call(f, "Menu_MenuActivate", null, EventArgs.Empty);
                    Assert.True(rc.Enabled);
                    Assert.False(Ui.Field<ToolStripMenuItem>(f, "menu_server_edit").Enabled);
                    f.Close();
                }
            });
        }
    }
}
