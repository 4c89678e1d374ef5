using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsApp17;
using Xunit;

namespace Admin.Tests
{
    public class MessagesTests : TestEnv
    {
        /// <summary>
        /// Runs body on a new MainForm whose stand-in server has connected the three PCs.
        /// </summary>
        private static void WithForm(Action<MainForm, ListView> body)
        {
            Ui.Run(() =>
            {
                using (MainForm f = new MainForm())
                {
                    Ui.Open(f);
                    MainForm.SVR.Run().Wait();
                    try { body(f, Ui.Field<ListView>(f, "LV_MSGUSER")); }
                    finally
                    {
                        foreach (NotificationForm n in Application.OpenForms.OfType<NotificationForm>().ToList())
                            n.Close();
                        MainForm.SVR.Stop().Wait();
                        f.Close();
                    }
                }
            });
        }

        private static string[] Notices()
        {
            return Application.OpenForms.OfType<NotificationForm>().Select(n => n.Controls[0].Text).ToArray();
        }

        private static void Type(MainForm f, string text)
        {
            Ui.Field<TextBox>(f, "TB_MSGEDIT").Text = text;
        }

        [Fact]
        public void EnterSendsTheTextToTheTwoCheckedPcsAndLogsIt()
        {
            WithForm((f, lv) =>
            {
                Assert.Equal(new[] { "pc01", "pc02", "pc03" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                Ui.Call(f, "Menu_chat_Click", null, EventArgs.Empty);
                Assert.True(lv.Visible);
                lv.Items[0].Selected = true;
                lv.Items[2].Selected = true;
                Ui.Call(f, "BTN_MSGLST_CHECK_Click", null, EventArgs.Empty);
                Type(f, "수업을 시작합니다");
                Ui.Call(f, "TB_MSGEDIT_KeyDown", null, new KeyEventArgs(Keys.Enter));

                Assert.Equal(new[] { "pc01\tMessage\t수업을 시작합니다", "pc03\tMessage\t수업을 시작합니다" }, LogLines());
                Assert.Contains("pc01, pc03 ◀ 수업을 시작합니다", Ui.Field<RichTextBox>(f, "RT_CHATMSG").Text);
                Assert.Equal("", Ui.Field<TextBox>(f, "TB_MSGEDIT").Text);
            });
        }

        [Fact]
        public void CheckAllSendsAnAlertToEveryPcAndUncheckAllFromTheMenuLeavesNoRecipient()
        {
            WithForm((f, lv) =>
            {
                Ui.Call(f, "BTN_MSGLST_CHECKALL_Click", null, EventArgs.Empty);
                Ui.Field<CheckBox>(f, "CK_MSGALARM").Checked = true;
                Type(f, "조용히");
                Ui.Call(f, "BTN_MSGSEND_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "pc01\tMessageAlarm\t조용히", "pc02\tMessageAlarm\t조용히", "pc03\tMessageAlarm\t조용히" }, LogLines());

                Ui.Call(f, "LV_MSGUSER_MouseUp", lv, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(f, "contextMenuStrip1");
                menu.Items.Cast<ToolStripItem>().First(i => i.Text == "전체 체크 해제").PerformClick();
                menu.Close();
                Assert.Empty(lv.CheckedItems);

                Type(f, "다시");
                Ui.Call(f, "BTN_MSGSEND_Click", null, EventArgs.Empty);
                Assert.Equal(3, LogLines().Length);
                Assert.Contains("메시지를 받을 컴퓨터를 선택하십시오.", Notices());

                MainForm.SVR.Stop().Wait();
                Assert.Empty(lv.Items);
            });
        }

        [Fact]
        public void TemporarySendGoesToTheSelectedPcOnlyAndTheNormalModeBackToTheList()
        {
            WithForm((f, lv) =>
            {
                lv.Items[0].Checked = true;
                Ui.Field<ListView>(f, "LV_CLIENT_B").Items["pc02"].Selected = true;
                Ui.Call(f, "Menu_chat_ex_Click", null, EventArgs.Empty);
                Assert.Equal("pc02", Ui.Field<Label>(f, "ED_MSGUSERTMP").Text);
                Type(f, "임시");
                Ui.Call(f, "BTN_MSGSEND_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "pc02\tMessage\t임시" }, LogLines());

                Ui.Call(f, "Menu_chat_Click", null, EventArgs.Empty);
                Type(f, "목록");
                Ui.Call(f, "BTN_MSGSEND_Click", null, EventArgs.Empty);
                Assert.Equal("pc01\tMessage\t목록", LogLines().Last());
            });
        }

        [Fact]
        public void EmptyTextIsRefusedAndNothingIsSent()
        {
            WithForm((f, lv) =>
            {
                Ui.Call(f, "BTN_MSGLST_CHECKALL_Click", null, EventArgs.Empty);
                Type(f, "  ");
                Ui.Call(f, "BTN_MSGSEND_Click", null, EventArgs.Empty);
                Assert.Empty(LogLines());
                Assert.Contains("보낼 메시지를 입력하십시오.", Notices());
            });
        }

        [Fact]
        public void TheLogTakesCopyAndMovingKeysButNoTyping()
        {
            WithForm((f, lv) =>
            {
                Func<Keys, bool> suppressed = k =>
                {
                    KeyEventArgs e = new KeyEventArgs(k);
                    Ui.Call(f, "RT_CHATMSG_KeyDown", null, e);
                    return e.SuppressKeyPress;
                };
                Assert.False(suppressed(Keys.Control | Keys.C));
                Assert.False(suppressed(Keys.Shift | Keys.Up));
                Assert.True(suppressed(Keys.Delete));
                Assert.True(suppressed(Keys.Control | Keys.V));
                KeyPressEventArgs p = new KeyPressEventArgs('a');
                Ui.Call(f, "RT_CHATMSG_KeyPress", null, p);
                Assert.True(p.Handled);
            });
        }
    }
}
