using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using prideLin20220712;
using WinFormsApp17;
using static prideLin.Share;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void splitContainerMain_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void button7_Click(object sender, EventArgs e)
        {
            OpenWeb(mainWeb);
        }

        private void button7_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void button7_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MENU_SETUP_Click(object sender, EventArgs e)
        {
            ShowMain();
            Q_TBL_LAST_Panel.Visible = !Q_TBL_LAST_Panel.Visible;
            Q_TBL_LAST_Panel.BringToFront();
        }

        private void PIC_MENU_SETUP_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_MENU_SETUP_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MENU_SETUP_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_WWW_Click(object sender, EventArgs e)
        {
            OpenWeb(mainWeb);
        }

        private void PIC_WWW_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_WWW_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_WWW_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_WWW_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void PIC_MENU5_Click(object sender, EventArgs e)
        {
            ShowMain();
            frmEval2 eval = new frmEval2();
            eval.TopLevel = false;
            eval.Dock = DockStyle.Fill;
            splitContainer3.Panel2.Controls.Add(eval);
            splitContainer3.Panel2Collapsed = false;
            splitContainer3.Panel1Collapsed = true;
            eval.Show();
        }

        private void PIC_MENU5_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_MENU5_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MENU5_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MY_MENU3_Click(object sender, EventArgs e)
        {
            ShowMenuPanel(tabControl1);
        }

        private void PIC_MY_MENU3_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_MY_MENU3_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MY_MENU3_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MENU1_Click(object sender, EventArgs e)
        {
            ShowMenuPanel(LV_SVR_Panel);
        }

        private void PIC_MENU1_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_MENU1_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MENU1_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MENU2_Click(object sender, EventArgs e)
        {
            ShowMenuPanel(splitContainerLeft);
        }

        private void PIC_MENU2_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_MENU2_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MENU2_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MY_MENU5_Click_2(object sender, EventArgs e)
        {
            ShowMain();
            TBL_IT_Panel.Visible = true;
            TBL_IT_Panel.BringToFront();
        }

        private void PIC_MY_MENU5_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_MY_MENU5_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_MY_MENU5_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void PIC_HOME_MENU_Click(object sender, EventArgs e)
        {
            ShowMenuPanel(null);
            PBXTITLEWEB.Visible = false;
            splitContainerMainLeft.Visible = false;
            LV_CLIENT_B.Visible = true;
        }

        private void PIC_HOME_MENU_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void PIC_HOME_MENU_MouseMove(object sender, MouseEventArgs e)
        {
            MenuHover(sender, true);
        }

        private void SplitContainer3_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        private void splitContainerRight_Panel1_ClientSizeChanged(object sender, EventArgs e)
        {
            LayoutClientView();
        }

        private void SplitContainerRight_Panel1_Resize(object sender, EventArgs e)
        {
            LayoutClientView();
        }

        private void splitContainerRight_Panel2_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void TBL_STATE_VIEW_Paint(object sender, PaintEventArgs e)
        {
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox1_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox1_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox1_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox2_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox2_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox2_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox3_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox3_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox3_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox4_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox4_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox4_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox5_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox5_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox5_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox6_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox6_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox6_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox11_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox11_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox11_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox12_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox14_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox14_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox14_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox13_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox13_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox13_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox9_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox9_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox9_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void doubleBufferPictureBox10_SizeChanged(object sender, EventArgs e)
        {
        }

        private void doubleBufferPictureBox10_MouseLeave(object sender, EventArgs e)
        {
            MenuHover(sender, false);
        }

        private void doubleBufferPictureBox10_MouseHover(object sender, EventArgs e)
        {
            MenuHover(sender, true);
        }

        private void splitContainerLeft_Panel1_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void splitContainerLeft_Panel2_ClientSizeChanged(object sender, EventArgs e)
        {
            // 메시지전송 제목과 버튼 줄 아래를 받는 사람 목록이 채운다
            Control p = splitContainerLeft.Panel2;
            LV_MSGUSER.SetBounds(0, BTN_MSGLST_CHECK.Bottom, p.ClientSize.Width, Math.Max(0, p.ClientSize.Height - BTN_MSGLST_CHECK.Bottom));
        }

        private void Menu_snail_test_Click(object sender, EventArgs e)
        {
        }

        private void Menu_client_b_detail_Click(object sender, EventArgs e)
        {
            ShowMenuPanel(null);
            PBXTITLEWEB.Visible = false;
            LV_CLIENT_B.Visible = false;
            splitContainerMainLeft.Visible = true;
        }

        private void Menu_coding_Click(object sender, EventArgs e)
        {
            OpenWeb(mainWeb);
        }

        private void 빠른실행ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowMain();
            Q_PNL_NEW.Visible = !Q_PNL_NEW.Visible;
            Q_PNL_NEW.BringToFront();
        }

        private void Menu_client_b_icon_Click(object sender, EventArgs e)
        {
            PIC_HOME_MENU_Click(sender, e);
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void BTN_RES_MouseHover(object sender, EventArgs e)
        {
            // 교사화면전송의 두 버튼도 이 처리기를 쓴다
            ShowTip(sender, sender == BTN_TSCR_SEND ? "교사화면 전송" : sender == BTN_TSCR_STOP ? "교사화면 중지" : "다시 시작");
        }

        private void BTN_OFF_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "전원 끄기");
        }

        private void BTN_ON_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "전원 켜기");
        }

        private void BTN_FILE_DEL_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "폴더 비우기");
        }

        private void BTN_FILE_RECEIVE_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "파일 수집");
        }

        private void BTN_FILE_SEND_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "파일 배포");
        }

        private void BTN_SCR_UNLOCK_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "화면 사용");
        }

        private void BTN_SCR_LOCK_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "화면 차단");
        }

        private void BTN_INET_UNLOCK_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "인터넷 허용");
        }

        private void BTN_INET_LOCK_MouseHover(object sender, EventArgs e)
        {
            ShowTip(sender, "인터넷 차단");
        }

        private void TabPage1_SizeChanged(object sender, EventArgs e)
        {
        }

        private void TabPage2_SizeChanged(object sender, EventArgs e)
        {
        }

        private void Menu_MenuActivate(object sender, EventArgs e)
        {
            // 고른 PC, 컴퓨터, 그룹이 있어야 하는 메뉴만 켠다
            bool client = LV_CLIENT_B.SelectedItems.Count > 0;
            menu_rc_control.Enabled = client;
            menu_client_group.Enabled = client;
            menu_client_del.Enabled = client;
            menu_server_edit.Enabled = LV_SVR.SelectedItems.Count > 0;
            menu_server_del.Enabled = LV_SVR.SelectedItems.Count > 0;
            menu_group_del.Enabled = TV_GROUP.SelectedNode != null;
        }

        private BackgroundWorker _worker;
        private prideLin.frmProgress _progressForm;

        /// <summary>
        /// The tool panels of the lower area that the left menu shows one at a time; null hides
        /// them all.
        /// </summary>
        private void ShowMenuPanel(Control panel)
        {
            ShowMain();
            foreach (Control c in new Control[] { splitContainerLeft, LV_SVR_Panel, tabControl1 })
                c.Visible = c == panel;
            panel?.BringToFront();
        }

        /// <summary>
        /// Closes the grading screen (frmEval2) that PIC_MENU5 puts over the window's own area.
        /// </summary>
        private void ShowMain()
        {
            foreach (Control c in splitContainer3.Panel2.Controls.Cast<Control>().ToList())
                c.Dispose();
            splitContainer3.Panel1Collapsed = false;
            splitContainer3.Panel2Collapsed = true;
        }

        /// <summary>
        /// Opens a page in the window's WebView2. Without its browser engine (Mono) the engine can
        /// not start: the control stays hidden and a notice says so.
        /// </summary>
        private async void OpenWeb(string url)
        {
            try
            {
                await PBXTITLEWEB.EnsureCoreWebView2Async(null);
                ShowMain();
                PBXTITLEWEB.Visible = true;
                PBXTITLEWEB.BringToFront();
                PBXTITLEWEB.CoreWebView2.Navigate(url);
            }
            catch (Exception)
            {
                NotificationForm.ShowNotification("웹 페이지를 열 수 없습니다.", Location);
            }
        }

        /// <summary>
        /// The status strip across the top of the client area, the PCs' icons (or the page) below it.
        /// </summary>
        private void LayoutClientView()
        {
            Control p = splitContainerRight.Panel1;
            TBL_STATE_VIEW.SetBounds(0, 0, p.ClientSize.Width, TBL_STATE_VIEW.Height);
            LV_CLIENT_B.SetBounds(0, TBL_STATE_VIEW.Bottom, p.ClientSize.Width, Math.Max(0, p.ClientSize.Height - TBL_STATE_VIEW.Bottom));
            PBXTITLEWEB.Bounds = LV_CLIENT_B.Bounds;
        }

        private void MenuHover(object sender, bool on)
        {
            Control c = (Control)sender;
            if (on == true)
                c.BackColor = Color.FromArgb(215, 219, 239);
            else
                c.ResetBackColor();
            c.Cursor = on == true ? Cursors.Hand : Cursors.Default;
        }

        private void ShowTip(object sender, string text)
        {
            Control c = (Control)sender;
            toolTip1.Show(text, c, c.Width / 2, c.Height, 2000);
        }
    }
}
