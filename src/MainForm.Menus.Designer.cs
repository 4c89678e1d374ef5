/*
 * Sets the remaining menu items, timers, background worker and form events, then resumes every
 * suspended layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Admin
{
    /// <summary>
    /// 메인 화면
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripSeparator2.Size = new System.Drawing.Size(154, 6);
            // 
            // menu_inet_enable
            // 
            this.menu_inet_enable.Name = "menu_inet_enable";
            this.menu_inet_enable.Size = new System.Drawing.Size(157, 22);
            this.menu_inet_enable.Text = "디스크 보호(&E)";
            this.menu_inet_enable.Click += new System.EventHandler(this.Menu_disk_enable_Click);
            // 
            // menu_inet_disable
            // 
            this.menu_inet_disable.Name = "menu_inet_disable";
            this.menu_inet_disable.Size = new System.Drawing.Size(157, 22);
            this.menu_inet_disable.Text = "디스크 해제(&B)";
            this.menu_inet_disable.Click += new System.EventHandler(this.Menu_disk_disable_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
            // 
            // menu_server_add
            // 
            this.menu_server_add.Name = "menu_server_add";
            this.menu_server_add.Size = new System.Drawing.Size(157, 22);
            this.menu_server_add.Text = "컴퓨터 등록(&R)";
            this.menu_server_add.Click += new System.EventHandler(this.Menu_server_add_Click);
            // 
            // menu_server_edit
            // 
            this.menu_server_edit.Name = "menu_server_edit";
            this.menu_server_edit.Size = new System.Drawing.Size(157, 22);
            this.menu_server_edit.Text = "컴퓨터 변경(&M)";
            this.menu_server_edit.Click += new System.EventHandler(this.Menu_server_edit_Click);
            // 
            // menu_server_del
            // 
            this.menu_server_del.Name = "menu_server_del";
            this.menu_server_del.Size = new System.Drawing.Size(157, 22);
            this.menu_server_del.Text = "컴퓨터 삭제(&D)";
            this.menu_server_del.Click += new System.EventHandler(this.Menu_server_del_Click);
            // 
            // 그룹파일ToolStripMenuItem
            // 
            this.그룹파일ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_groupfile_add, this.menu_groupfile_del });
            this.그룹파일ToolStripMenuItem.Name = "그룹파일ToolStripMenuItem";
            this.그룹파일ToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.그룹파일ToolStripMenuItem.Text = "그룹파일(&F)";
            this.그룹파일ToolStripMenuItem.Visible = false;
            // 
            // menu_groupfile_add
            // 
            this.menu_groupfile_add.Name = "menu_groupfile_add";
            this.menu_groupfile_add.Size = new System.Drawing.Size(167, 22);
            this.menu_groupfile_add.Text = "그룹파일 등록(&R)";
            this.menu_groupfile_add.Click += new System.EventHandler(this.Menu_groupfile_add_Click);
            // 
            // menu_groupfile_del
            // 
            this.menu_groupfile_del.Name = "menu_groupfile_del";
            this.menu_groupfile_del.Size = new System.Drawing.Size(167, 22);
            this.menu_groupfile_del.Text = "그룹파일 삭제(&D)";
            this.menu_groupfile_del.Click += new System.EventHandler(this.Menu_groupfile_del_Click);
            // 
            // 그룹GToolStripMenuItem
            // 
            this.그룹GToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_group_add, this.menu_group_del });
            this.그룹GToolStripMenuItem.Name = "그룹GToolStripMenuItem";
            this.그룹GToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.그룹GToolStripMenuItem.Text = "그룹(&G)";
            this.그룹GToolStripMenuItem.Visible = false;
            // 
            // menu_group_add
            // 
            this.menu_group_add.Name = "menu_group_add";
            this.menu_group_add.Size = new System.Drawing.Size(143, 22);
            this.menu_group_add.Text = "그룹 등록(&R)";
            this.menu_group_add.Click += new System.EventHandler(this.Menu_group_add_Click);
            // 
            // menu_group_del
            // 
            this.menu_group_del.Name = "menu_group_del";
            this.menu_group_del.Size = new System.Drawing.Size(143, 22);
            this.menu_group_del.Text = "그룹 삭제(&D)";
            this.menu_group_del.Click += new System.EventHandler(this.Menu_group_del_Click);
            // 
            // 사용자UToolStripMenuItem
            // 
            this.사용자UToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_client_logoff, this.toolStripSeparator4, this.menu_client_group, this.toolStripSeparator7, this.menu_client_add, this.menu_client_del });
            this.사용자UToolStripMenuItem.Name = "사용자UToolStripMenuItem";
            this.사용자UToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.사용자UToolStripMenuItem.Text = "사용자(&U)";
            this.사용자UToolStripMenuItem.Visible = false;
            // 
            // menu_client_logoff
            // 
            this.menu_client_logoff.Name = "menu_client_logoff";
            this.menu_client_logoff.Size = new System.Drawing.Size(155, 22);
            this.menu_client_logoff.Text = "로그오프(&L)";
            this.menu_client_logoff.Click += new System.EventHandler(this.Menu_client_logoff_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(152, 6);
            // 
            // menu_client_group
            // 
            this.menu_client_group.Name = "menu_client_group";
            this.menu_client_group.Size = new System.Drawing.Size(155, 22);
            this.menu_client_group.Text = "그룹 변경(&U)";
            this.menu_client_group.Click += new System.EventHandler(this.Menu_client_group_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(152, 6);
            // 
            // menu_client_add
            // 
            this.menu_client_add.Name = "menu_client_add";
            this.menu_client_add.Size = new System.Drawing.Size(155, 22);
            this.menu_client_add.Text = "사용자 등록(&R)";
            this.menu_client_add.Click += new System.EventHandler(this.Menu_client_add_Click);
            // 
            // menu_client_del
            // 
            this.menu_client_del.Name = "menu_client_del";
            this.menu_client_del.Size = new System.Drawing.Size(155, 22);
            this.menu_client_del.Text = "사용자 삭제(&D)";
            this.menu_client_del.Click += new System.EventHandler(this.Menu_client_del_Click);
            // 
            // 문자전송TToolStripMenuItem
            // 
            this.문자전송TToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_chat, this.menu_chat_ex });
            this.문자전송TToolStripMenuItem.Name = "문자전송TToolStripMenuItem";
            this.문자전송TToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.문자전송TToolStripMenuItem.Text = "문자전송(&S)";
            this.문자전송TToolStripMenuItem.Visible = false;
            // 
            // menu_chat
            // 
            this.menu_chat.Name = "menu_chat";
            this.menu_chat.Size = new System.Drawing.Size(141, 22);
            this.menu_chat.Text = "문자 전송(&S)";
            this.menu_chat.Click += new System.EventHandler(this.Menu_chat_Click);
            // 
            // menu_chat_ex
            // 
            this.menu_chat_ex.Name = "menu_chat_ex";
            this.menu_chat_ex.Size = new System.Drawing.Size(141, 22);
            this.menu_chat_ex.Text = "임시 전송(&T)";
            this.menu_chat_ex.Click += new System.EventHandler(this.Menu_chat_ex_Click);
            // 
            // 파일송수신SToolStripMenuItem
            // 
            this.파일송수신SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_file_sendselfile, this.toolStripSeparator10, this.menu_file_recvdoc, this.toolStripSeparator11, this.menu_file_clearadmdoc, this.toolStripSeparator5, this.menu_file_clearclisnddir, this.menu_file_clearclircvdir });
            this.파일송수신SToolStripMenuItem.Name = "파일송수신SToolStripMenuItem";
            this.파일송수신SToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.파일송수신SToolStripMenuItem.Text = "파일(&L)";
            this.파일송수신SToolStripMenuItem.Visible = false;
            // 
            // menu_file_sendselfile
            // 
            this.menu_file_sendselfile.Name = "menu_file_sendselfile";
            this.menu_file_sendselfile.Size = new System.Drawing.Size(357, 22);
            this.menu_file_sendselfile.Text = "파일 배포(&F)";
            this.menu_file_sendselfile.Click += new System.EventHandler(this.Menu_file_sendselfile_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(354, 6);
            // 
            // menu_file_recvdoc
            // 
            this.menu_file_recvdoc.Name = "menu_file_recvdoc";
            this.menu_file_recvdoc.Size = new System.Drawing.Size(357, 22);
            this.menu_file_recvdoc.Text = "파일 수집(&R)";
            this.menu_file_recvdoc.Click += new System.EventHandler(this.Menu_file_recvdoc_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(354, 6);
            // 
            // menu_file_clearadmdoc
            // 
            this.menu_file_clearadmdoc.Name = "menu_file_clearadmdoc";
            this.menu_file_clearadmdoc.Size = new System.Drawing.Size(357, 22);
            this.menu_file_clearadmdoc.Text = "관리자 컴퓨터의 수집용 (\"받은파일\") 폴더 비우기(&D)";
            this.menu_file_clearadmdoc.Click += new System.EventHandler(this.Menu_file_clearadmdoc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(354, 6);
            // 
            // menu_file_clearclisnddir
            // 
            this.menu_file_clearclisnddir.Name = "menu_file_clearclisnddir";
            this.menu_file_clearclisnddir.Size = new System.Drawing.Size(357, 22);
            this.menu_file_clearclisnddir.Text = "사용자 컴퓨터의 (\"보낼파일\") 폴더 비우기(&C)";
            this.menu_file_clearclisnddir.Click += new System.EventHandler(this.Menu_file_clearclisnddir_Click);
            // 
            // menu_file_clearclircvdir
            // 
            this.menu_file_clearclircvdir.Name = "menu_file_clearclircvdir";
            this.menu_file_clearclircvdir.Size = new System.Drawing.Size(357, 22);
            this.menu_file_clearclircvdir.Text = "사용자 컴퓨터의 (\"받은파일\") 폴더 비우기(&E)";
            this.menu_file_clearclircvdir.Click += new System.EventHandler(this.Menu_file_clearclircvdir_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_wininetlist_enable, this.menu_andinetlist_enable });
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(94, 20);
            this.toolStripMenuItem1.Text = "인터넷차단(B)";
            this.toolStripMenuItem1.Visible = false;
            // 
            // menu_wininetlist_enable
            // 
            this.menu_wininetlist_enable.Name = "menu_wininetlist_enable";
            this.menu_wininetlist_enable.Size = new System.Drawing.Size(210, 22);
            this.menu_wininetlist_enable.Text = "윈도우용 차단리스트";
            this.menu_wininetlist_enable.Click += new System.EventHandler(this.menu_wininetlist_enable_Click);
            // 
            // menu_andinetlist_enable
            // 
            this.menu_andinetlist_enable.Name = "menu_andinetlist_enable";
            this.menu_andinetlist_enable.Size = new System.Drawing.Size(210, 22);
            this.menu_andinetlist_enable.Text = "안드로이드용 차단리스트";
            this.menu_andinetlist_enable.Click += new System.EventHandler(this.menu_andinetlist_enable_Click);
            // 
            // 화면차단NToolStripMenuItem
            // 
            this.화면차단NToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_scr_enable, this.menu_scr_disable });
            this.화면차단NToolStripMenuItem.Name = "화면차단NToolStripMenuItem";
            this.화면차단NToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.화면차단NToolStripMenuItem.Text = "화면차단(&N)";
            this.화면차단NToolStripMenuItem.Visible = false;
            // 
            // menu_scr_enable
            // 
            this.menu_scr_enable.Name = "menu_scr_enable";
            this.menu_scr_enable.Size = new System.Drawing.Size(141, 22);
            this.menu_scr_enable.Text = "화면 사용(&E)";
            this.menu_scr_enable.Click += new System.EventHandler(this.Menu_scr_enable_Click);
            // 
            // menu_scr_disable
            // 
            this.menu_scr_disable.Name = "menu_scr_disable";
            this.menu_scr_disable.Size = new System.Drawing.Size(141, 22);
            this.menu_scr_disable.Text = "화면 차단(&B)";
            this.menu_scr_disable.Click += new System.EventHandler(this.Menu_scr_disable_Click);
            // 
            // 원격제어ToolStripMenuItem
            // 
            this.원격제어ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_rc_control, this.menu_snail_test });
            this.원격제어ToolStripMenuItem.Name = "원격제어ToolStripMenuItem";
            this.원격제어ToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.원격제어ToolStripMenuItem.Text = "원격제어(&R)";
            this.원격제어ToolStripMenuItem.Visible = false;
            // 
            // menu_rc_control
            // 
            this.menu_rc_control.Name = "menu_rc_control";
            this.menu_rc_control.Size = new System.Drawing.Size(182, 22);
            this.menu_rc_control.Text = "사용자 화면 제어(&C)";
            this.menu_rc_control.Click += new System.EventHandler(this.Menu_rc_control_Click);
            // 
            // menu_snail_test
            // 
            this.menu_snail_test.Enabled = false;
            this.menu_snail_test.Name = "menu_snail_test";
            this.menu_snail_test.Size = new System.Drawing.Size(182, 22);
            this.menu_snail_test.Text = "썸네일테스트";
            this.menu_snail_test.Visible = false;
            this.menu_snail_test.Click += new System.EventHandler(this.Menu_snail_test_Click);
            // 
            // menu_client_detail
            // 
            this.menu_client_detail.Name = "menu_client_detail";
            this.menu_client_detail.Size = new System.Drawing.Size(84, 20);
            this.menu_client_detail.Text = "상세보기(&D)";
            this.menu_client_detail.Visible = false;
            this.menu_client_detail.Click += new System.EventHandler(this.Menu_client_b_detail_Click);
            // 
            // menu_coding
            // 
            this.menu_coding.Name = "menu_coding";
            this.menu_coding.Size = new System.Drawing.Size(79, 20);
            this.menu_coding.Text = "코딩플랫폼";
            this.menu_coding.Visible = false;
            this.menu_coding.Click += new System.EventHandler(this.Menu_coding_Click);
            // 
            // 빠른실행ToolStripMenuItem
            // 
            this.빠른실행ToolStripMenuItem.Name = "빠른실행ToolStripMenuItem";
            this.빠른실행ToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.빠른실행ToolStripMenuItem.Text = "퀵메뉴(Q)";
            this.빠른실행ToolStripMenuItem.Click += new System.EventHandler(빠른실행ToolStripMenuItem_Click);
            // 
            // menu_client_icon
            // 
            this.menu_client_icon.Name = "menu_client_icon";
            this.menu_client_icon.Size = new System.Drawing.Size(66, 20);
            this.menu_client_icon.Text = "홈으로(&I)";
            this.menu_client_icon.Click += new System.EventHandler(this.Menu_client_b_icon_Click);
            // 
            // TMR_BLINK
            // 
            this.TMR_BLINK.Tick += new System.EventHandler(this.TMR_BLINK_Tick);
            // 
            // TMR_STATE
            // 
            this.TMR_STATE.Interval = 1000;
            this.TMR_STATE.Tick += new System.EventHandler(this.TMR_STATE_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // txtpw
            // 
            this.txtpw.Enabled = false;
            this.txtpw.Location = new System.Drawing.Point(742, 419);
            this.txtpw.Name = "txtpw";
            this.txtpw.Size = new System.Drawing.Size(1, 23);
            this.txtpw.TabIndex = 34;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1516, 689);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.txtpw);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MainForm";
            this.Text = prideLin.Program.programName + " " + prideLin.Program.programVersion;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.tableLayoutPanel26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_MENU_SETUP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_WWW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_MENU5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_MY_MENU3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_MENU1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_MENU2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_MY_MENU5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_HOME_MENU)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainerRight.Panel1.ResumeLayout(false);
            this.splitContainerRight.Panel2.ResumeLayout(false);
            this.splitContainerRight.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
            this.splitContainerRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PBXTITLEWEB)).EndInit();
            this.TBL_STATE_VIEW.ResumeLayout(false);
            this.splitContainerMainLeft.Panel1.ResumeLayout(false);
            this.splitContainerMainLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMainLeft)).EndInit();
            this.splitContainerMainLeft.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.panel9.ResumeLayout(false);
            this.TBL_SC.ResumeLayout(false);
            this.TBL_SC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBXTC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBXSW)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel20.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PBXTITLE)).EndInit();
            this.TB_PANEL_DETAIL.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.TBL_BD_Panel.ResumeLayout(false);
            this.TBL_BD.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel22.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.Q_TBL_LAST_Panel.ResumeLayout(false);
            this.Q_TBL_LAST.ResumeLayout(false);
            this.Q_TBL_LAST.PerformLayout();
            this.Q_TBL_LAST_BACK.ResumeLayout(false);
            this.Q_TBL_LAST_BACK.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox2)).EndInit();
            this.tableLayoutPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox4)).EndInit();
            this.tableLayoutPanel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox6)).EndInit();
            this.tableLayoutPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox13)).EndInit();
            this.tableLayoutPanel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox10)).EndInit();
            this.tableLayoutPanel24.ResumeLayout(false);
            this.tableLayoutPanel24.PerformLayout();
            this.LV_SVR_Panel.ResumeLayout(false);
            this.LV_SVR_Panel.PerformLayout();
            this.doubleBufferTableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel25.ResumeLayout(false);
            this.tableLayoutPanel25.PerformLayout();
            this.TBL_IT_Panel.ResumeLayout(false);
            this.TBL_IT.ResumeLayout(false);
            this.TBL_ITT.ResumeLayout(false);
            this.TBL_ITT.PerformLayout();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.tableLayoutPanel23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBufferPictureBox7)).EndInit();
            this.splitContainerLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).EndInit();
            this.splitContainerLeft.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.Q_PNL_NEW.ResumeLayout(false);
            this.GB_TSCR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_TSCR_STATE)).EndInit();
            this.GB_POWER.ResumeLayout(false);
            this.GB_FILE.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.doubleBufferTableLayoutPanel3.ResumeLayout(false);
            this.doubleBufferTableLayoutPanel2.ResumeLayout(false);
            this.doubleBufferTableLayoutPanel2.PerformLayout();
            this.RT_CHATMSGFRAME.ResumeLayout(false);
            this.TB_MSGEDITFRAME.ResumeLayout(false);
            this.TB_MSGEDITFRAME.PerformLayout();
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
