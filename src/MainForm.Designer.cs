using prideLin;

namespace Admin
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitContainerMain = new DoubleBufferSplitContainer();
            tableLayoutPanel26 = new System.Windows.Forms.TableLayoutPanel();
            button7 = new System.Windows.Forms.Button();
            PIC_MENU_SETUP = new DoubleBufferPictureBox();
            PIC_WWW = new System.Windows.Forms.PictureBox();
            PIC_MENU5 = new DoubleBufferPictureBox();
            PIC_MY_MENU3 = new DoubleBufferPictureBox();
            PIC_MENU1 = new DoubleBufferPictureBox();
            PIC_MENU2 = new DoubleBufferPictureBox();
            PIC_MY_MENU5 = new DoubleBufferPictureBox();
            PIC_HOME_MENU = new DoubleBufferPictureBox();
            splitContainer3 = new DoubleBufferSplitContainer();
            splitContainerRight = new DoubleBufferSplitContainer();
            PBXTITLEWEB = new Microsoft.Web.WebView2.WinForms.WebView2();
            TBL_STATE_VIEW = new System.Windows.Forms.TableLayoutPanel();
            button5 = new System.Windows.Forms.Button();
            BTN_BD_ADD = new DoubleBufferButton();
            LBL_STATE_CON = new System.Windows.Forms.Label();
            CBO_BDLIST = new DoubleBufferedComboBox();
            LV_CLIENT_B = new DoubleBufferedListView();
            splitContainerMainLeft = new DoubleBufferSplitContainer();
            tableLayoutPanel6 = new DoubleBufferTableLayoutPanel();
            tableLayoutPanel4 = new DoubleBufferTableLayoutPanel();
            button3 = new DoubleBufferButton();
            btnFileSend = new DoubleBufferButton();
            btn_st_end = new DoubleBufferButton();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            panel4 = new DoubleBufferPanel();
            treeView1 = new DoubleBufferedTreeView();
            imageList1 = new System.Windows.Forms.ImageList(components);
            tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            panel9 = new System.Windows.Forms.Panel();
            TBL_SC = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            LBL_NAME = new System.Windows.Forms.Label();
            LBL_SC = new System.Windows.Forms.Label();
            PBXTC = new DoubleBufferPictureBox();
            pbxLogo = new DoubleBufferPictureBox();
            PBXSW = new DoubleBufferPictureBox();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new DoubleBufferTableLayoutPanel();
            tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            panel6 = new System.Windows.Forms.Panel();
            panel2 = new DoubleBufferPanel();
            PBXTITLE = new DoubleBufferPictureBox();
            LB_DETAIL = new DoubleBufferedLabel();
            TB_PANEL_DETAIL = new DoubleBufferTableLayoutPanel();
            panel22 = new DoubleBufferPanel();
            lbl4 = new DoubleBufferedLabel();
            lbl2 = new DoubleBufferedLabel();
            lbl1 = new DoubleBufferedLabel();
            tableLayoutPanel3 = new DoubleBufferTableLayoutPanel();
            panel25 = new DoubleBufferPanel();
            panel26 = new DoubleBufferPanel();
            panel24 = new DoubleBufferPanel();
            panel21 = new DoubleBufferPanel();
            lbl3_1 = new DoubleBufferedLabel();
            lbl3 = new DoubleBufferedLabel();
            TBL_BD_Panel = new DoubleBufferPanel();
            TBL_BD = new DoubleBufferTableLayoutPanel();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            ClientCount = new RoundedLabel();
            label2 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            button1 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            button6 = new System.Windows.Forms.Button();
            panel3 = new System.Windows.Forms.Panel();
            TBL_BD1 = new DoubleBufferTableLayoutPanel();
            Q_TBL_LAST_Panel = new DoubleBufferPanel();
            Q_TBL_LAST = new System.Windows.Forms.TableLayoutPanel();
            Q_TBL_LAST_BACK = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            doubleBufferPictureBox1 = new DoubleBufferPictureBox();
            doubleBufferPictureBox2 = new DoubleBufferPictureBox();
            tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            doubleBufferPictureBox3 = new DoubleBufferPictureBox();
            doubleBufferPictureBox4 = new DoubleBufferPictureBox();
            tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            doubleBufferPictureBox5 = new DoubleBufferPictureBox();
            doubleBufferPictureBox6 = new DoubleBufferPictureBox();
            tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            doubleBufferPictureBox11 = new DoubleBufferPictureBox();
            doubleBufferPictureBox12 = new DoubleBufferPictureBox();
            doubleBufferPictureBox14 = new DoubleBufferPictureBox();
            doubleBufferPictureBox13 = new DoubleBufferPictureBox();
            tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            doubleBufferPictureBox9 = new DoubleBufferPictureBox();
            doubleBufferPictureBox10 = new DoubleBufferPictureBox();
            tableLayoutPanel24 = new System.Windows.Forms.TableLayoutPanel();
            panel5 = new System.Windows.Forms.Panel();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            LV_SVR_Panel = new DoubleBufferPanel();
            doubleBufferTableLayoutPanel4 = new DoubleBufferTableLayoutPanel();
            tableLayoutPanel25 = new System.Windows.Forms.TableLayoutPanel();
            panel7 = new System.Windows.Forms.Panel();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            LV_SVR = new DoubleBufferedListView();
            TBL_IT_Panel = new DoubleBufferPanel();
            TBL_IT = new System.Windows.Forms.TableLayoutPanel();
            TBL_ITT = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            BTN_URL_SEND = new DoubleBufferButton();
            CBO_URL_SEL = new DoubleBufferedComboBox();
            TXT_INET_URL = new DoubleBufferedTextBox();
            tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            doubleBufferPictureBox7 = new DoubleBufferPictureBox();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            splitContainerLeft = new DoubleBufferSplitContainer();
            BTN_MSGLST_DEL = new DoubleBufferButton();
            BTN_MSGLST_UNCHECK = new DoubleBufferButton();
            BTN_MSGLST_CHECK = new DoubleBufferButton();
            BTN_MSGLST_UNCHECKALL = new DoubleBufferButton();
            BTN_MSGLST_CHECKALL = new DoubleBufferButton();
            BTN_MSGLST_CLEAR = new DoubleBufferButton();
            LV_MSGUSER = new DoubleBufferedListView();
            LB_MSGLST = new DoubleBufferedLabel();
            txtFolderName = new DoubleBufferedTextBox();
            PNL_TREEVIEW_LISTVIEW = new System.Windows.Forms.Panel();
            tableLayoutPanel2 = new DoubleBufferTableLayoutPanel();
            btnFolderDel = new DoubleBufferButton();
            btnFolderRename = new DoubleBufferButton();
            btnFolderWrite = new DoubleBufferButton();
            Q_PNL_NEW = new System.Windows.Forms.Panel();
            GB_TSCR = new DoubleBufferedGroupBox();
            BTN_TSCR_SEND = new DoubleBufferButton();
            PIC_TSCR_STATE = new DoubleBufferPictureBox();
            BTN_TSCR_STOP = new DoubleBufferButton();
            GB_POWER = new DoubleBufferedGroupBox();
            BTN_RES = new DoubleBufferButton();
            BTN_OFF = new DoubleBufferButton();
            BTN_ON = new DoubleBufferButton();
            GB_FILE = new DoubleBufferedGroupBox();
            BTN_FILE_DEL = new DoubleBufferButton();
            BTN_FILE_RECEIVE = new DoubleBufferButton();
            BTN_FILE_SEND = new DoubleBufferButton();
            groupBox2 = new DoubleBufferedGroupBox();
            BTN_SCR_UNLOCK = new DoubleBufferButton();
            BTN_SCR_LOCK = new DoubleBufferButton();
            groupBox3 = new DoubleBufferedGroupBox();
            BTN_INET_UNLOCK = new DoubleBufferButton();
            BTN_INET_LOCK = new DoubleBufferButton();
            GROUP_B = new DoubleBufferedGroupBox();
            tabControl1 = new DoubleBufferedTabControl();
            tabPage1 = new DoubleBufferedTabPage();
            Q_PNL = new DoubleBufferPanel();
            tabPage2 = new DoubleBufferedTabPage();
            doubleBufferTableLayoutPanel3 = new DoubleBufferTableLayoutPanel();
            TV_GROUP = new DoubleBufferedTreeView();
            doubleBufferTableLayoutPanel2 = new DoubleBufferTableLayoutPanel();
            LB_GROUPFILE = new DoubleBufferedLabel();
            CB_GROUP = new DoubleBufferedComboBox();
            BTN_GROUPFILE_DEL = new DoubleBufferButton();
            BTN_GROUPFILE_ADD = new DoubleBufferButton();
            ED_MSGUSERTMP = new DoubleBufferedLabel();
            CK_MSGALARM = new DoubleBufferedCheckBox();
            CK_MSGUSERTMP = new DoubleBufferedCheckBox();
            RT_CHATMSGFRAME = new DoubleBufferPanel();
            RT_CHATMSG = new DoubleBufferedRichTextBox();
            TB_MSGEDITFRAME = new DoubleBufferPanel();
            TB_MSGEDIT = new DoubleBufferedTextBox();
            BTN_MSGSEND = new DoubleBufferButton();
            menu = new System.Windows.Forms.MenuStrip();
            서버SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_server_run = new System.Windows.Forms.ToolStripMenuItem();
            menu_server_stop = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            menu_config = new System.Windows.Forms.ToolStripMenuItem();
            menu_site_reg = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            menu_appexit = new System.Windows.Forms.ToolStripMenuItem();
            버전정보ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            컴퓨터CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_power_on = new System.Windows.Forms.ToolStripMenuItem();
            menu_power_off = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            menu_inet_enable = new System.Windows.Forms.ToolStripMenuItem();
            menu_inet_disable = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            menu_server_add = new System.Windows.Forms.ToolStripMenuItem();
            menu_server_edit = new System.Windows.Forms.ToolStripMenuItem();
            menu_server_del = new System.Windows.Forms.ToolStripMenuItem();
            그룹파일ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_groupfile_add = new System.Windows.Forms.ToolStripMenuItem();
            menu_groupfile_del = new System.Windows.Forms.ToolStripMenuItem();
            그룹GToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_group_add = new System.Windows.Forms.ToolStripMenuItem();
            menu_group_del = new System.Windows.Forms.ToolStripMenuItem();
            사용자UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_client_logoff = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            menu_client_group = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            menu_client_add = new System.Windows.Forms.ToolStripMenuItem();
            menu_client_del = new System.Windows.Forms.ToolStripMenuItem();
            문자전송TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_chat = new System.Windows.Forms.ToolStripMenuItem();
            menu_chat_ex = new System.Windows.Forms.ToolStripMenuItem();
            파일송수신SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_file_sendselfile = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            menu_file_recvdoc = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            menu_file_clearadmdoc = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            menu_file_clearclisnddir = new System.Windows.Forms.ToolStripMenuItem();
            menu_file_clearclircvdir = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            menu_wininetlist_enable = new System.Windows.Forms.ToolStripMenuItem();
            menu_andinetlist_enable = new System.Windows.Forms.ToolStripMenuItem();
            화면차단NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_scr_enable = new System.Windows.Forms.ToolStripMenuItem();
            menu_scr_disable = new System.Windows.Forms.ToolStripMenuItem();
            원격제어ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_rc_control = new System.Windows.Forms.ToolStripMenuItem();
            menu_snail_test = new System.Windows.Forms.ToolStripMenuItem();
            menu_client_detail = new System.Windows.Forms.ToolStripMenuItem();
            menu_coding = new System.Windows.Forms.ToolStripMenuItem();
            빠른실행ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menu_client_icon = new System.Windows.Forms.ToolStripMenuItem();
            TMR_BLINK = new System.Windows.Forms.Timer(components);
            TMR_STATE = new System.Windows.Forms.Timer(components);
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            backgroundWorkerDN = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerDN2 = new System.ComponentModel.BackgroundWorker();
            txtpw = new DoubleBufferedTextBox();
            folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerDN3 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)splitContainerMain).BeginInit();
            splitContainerMain.Panel1.SuspendLayout();
            splitContainerMain.Panel2.SuspendLayout();
            splitContainerMain.SuspendLayout();
            tableLayoutPanel26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PIC_MENU_SETUP).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PIC_WWW).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PIC_MENU5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PIC_MY_MENU3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PIC_MENU1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PIC_MENU2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PIC_MY_MENU5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PIC_HOME_MENU).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer3).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerRight).BeginInit();
            splitContainerRight.Panel1.SuspendLayout();
            splitContainerRight.Panel2.SuspendLayout();
            splitContainerRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PBXTITLEWEB).BeginInit();
            TBL_STATE_VIEW.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerMainLeft).BeginInit();
            splitContainerMainLeft.Panel1.SuspendLayout();
            splitContainerMainLeft.Panel2.SuspendLayout();
            splitContainerMainLeft.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            tableLayoutPanel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)webView21).BeginInit();
            panel9.SuspendLayout();
            TBL_SC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PBXTC).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbxLogo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PBXSW).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel20.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PBXTITLE).BeginInit();
            TB_PANEL_DETAIL.SuspendLayout();
            panel22.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            panel24.SuspendLayout();
            TBL_BD_Panel.SuspendLayout();
            TBL_BD.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            tableLayoutPanel14.SuspendLayout();
            tableLayoutPanel22.SuspendLayout();
            panel3.SuspendLayout();
            Q_TBL_LAST_Panel.SuspendLayout();
            Q_TBL_LAST.SuspendLayout();
            Q_TBL_LAST_BACK.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox2).BeginInit();
            tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox4).BeginInit();
            tableLayoutPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox6).BeginInit();
            tableLayoutPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox13).BeginInit();
            tableLayoutPanel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox10).BeginInit();
            tableLayoutPanel24.SuspendLayout();
            LV_SVR_Panel.SuspendLayout();
            doubleBufferTableLayoutPanel4.SuspendLayout();
            tableLayoutPanel25.SuspendLayout();
            TBL_IT_Panel.SuspendLayout();
            TBL_IT.SuspendLayout();
            TBL_ITT.SuspendLayout();
            tableLayoutPanel19.SuspendLayout();
            tableLayoutPanel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)doubleBufferPictureBox7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerLeft).BeginInit();
            splitContainerLeft.Panel2.SuspendLayout();
            splitContainerLeft.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            Q_PNL_NEW.SuspendLayout();
            GB_TSCR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PIC_TSCR_STATE).BeginInit();
            GB_POWER.SuspendLayout();
            GB_FILE.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            doubleBufferTableLayoutPanel3.SuspendLayout();
            doubleBufferTableLayoutPanel2.SuspendLayout();
            RT_CHATMSGFRAME.SuspendLayout();
            TB_MSGEDITFRAME.SuspendLayout();
            menu.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainerMain
            // 
            splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerMain.Location = new System.Drawing.Point(0, 0);
            splitContainerMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            splitContainerMain.Panel1.Controls.Add(tableLayoutPanel26);
            splitContainerMain.Panel1.Paint += splitContainerMain_Panel1_Paint;
            // 
            // splitContainerMain.Panel2
            // 
            splitContainerMain.Panel2.Controls.Add(splitContainer3);
            splitContainerMain.Size = new System.Drawing.Size(1516, 665);
            splitContainerMain.SplitterDistance = 201;
            splitContainerMain.SplitterWidth = 1;
            splitContainerMain.TabIndex = 0;
            // 
            // tableLayoutPanel26
            // 
            tableLayoutPanel26.BackColor = System.Drawing.Color.White;
            tableLayoutPanel26.ColumnCount = 1;
            tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel26.Controls.Add(button7, 0, 8);
            tableLayoutPanel26.Controls.Add(PIC_MENU_SETUP, 0, 6);
            tableLayoutPanel26.Controls.Add(PIC_WWW, 0, 7);
            tableLayoutPanel26.Controls.Add(PIC_MENU5, 0, 5);
            tableLayoutPanel26.Controls.Add(PIC_MY_MENU3, 0, 4);
            tableLayoutPanel26.Controls.Add(PIC_MENU1, 0, 3);
            tableLayoutPanel26.Controls.Add(PIC_MENU2, 0, 2);
            tableLayoutPanel26.Controls.Add(PIC_MY_MENU5, 0, 1);
            tableLayoutPanel26.Controls.Add(PIC_HOME_MENU, 0, 0);
            tableLayoutPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel26.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel26.Name = "tableLayoutPanel26";
            tableLayoutPanel26.RowCount = 9;
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            tableLayoutPanel26.Size = new System.Drawing.Size(201, 665);
            tableLayoutPanel26.TabIndex = 0;
            // 
            // button7
            // 
            button7.BackColor = System.Drawing.Color.White;
            button7.BackgroundImage = prideLin.Properties.Resources.lorvotec_comlogo;
            button7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            button7.Dock = System.Windows.Forms.DockStyle.Fill;
            button7.FlatAppearance.BorderColor = System.Drawing.Color.White;
            button7.FlatAppearance.BorderSize = 0;
            button7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            button7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button7.Location = new System.Drawing.Point(0, 584);
            button7.Margin = new System.Windows.Forms.Padding(0);
            button7.Name = "button7";
            button7.Size = new System.Drawing.Size(201, 81);
            button7.TabIndex = 0;
            button7.UseVisualStyleBackColor = false;
            button7.Click += button7_Click;
            button7.MouseLeave += button7_MouseLeave;
            button7.MouseMove += button7_MouseMove;
            // 
            // PIC_MENU_SETUP
            // 
            PIC_MENU_SETUP.BackgroundImage = prideLin.Properties.Resources.leftmenu6;
            PIC_MENU_SETUP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PIC_MENU_SETUP.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_MENU_SETUP.Image = prideLin.Properties.Resources.leftmenu6;
            PIC_MENU_SETUP.Location = new System.Drawing.Point(3, 441);
            PIC_MENU_SETUP.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            PIC_MENU_SETUP.Name = "PIC_MENU_SETUP";
            PIC_MENU_SETUP.Size = new System.Drawing.Size(195, 70);
            PIC_MENU_SETUP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_MENU_SETUP.TabIndex = 0;
            PIC_MENU_SETUP.TabStop = false;
            PIC_MENU_SETUP.Click += PIC_MENU_SETUP_Click;
            PIC_MENU_SETUP.MouseLeave += PIC_MENU_SETUP_MouseLeave;
            PIC_MENU_SETUP.MouseHover += PIC_MENU_SETUP_MouseHover;
            PIC_MENU_SETUP.MouseMove += PIC_MENU_SETUP_MouseMove;
            // 
            // PIC_WWW
            // 
            PIC_WWW.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_WWW.Image = prideLin.Properties.Resources.leftmenu7;
            PIC_WWW.Location = new System.Drawing.Point(3, 514);
            PIC_WWW.Name = "PIC_WWW";
            PIC_WWW.Size = new System.Drawing.Size(195, 67);
            PIC_WWW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_WWW.TabIndex = 2;
            PIC_WWW.TabStop = false;
            PIC_WWW.Click += PIC_WWW_Click;
            PIC_WWW.MouseLeave += PIC_WWW_MouseLeave;
            PIC_WWW.MouseHover += PIC_WWW_MouseHover;
            PIC_WWW.MouseMove += PIC_WWW_MouseMove;
            PIC_WWW.MouseUp += PIC_WWW_MouseUp;
            // 
            // PIC_MENU5
            // 
            PIC_MENU5.BackgroundImage = prideLin.Properties.Resources.leftmenu5;
            PIC_MENU5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PIC_MENU5.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_MENU5.Image = prideLin.Properties.Resources.leftmenu5;
            PIC_MENU5.Location = new System.Drawing.Point(3, 368);
            PIC_MENU5.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            PIC_MENU5.Name = "PIC_MENU5";
            PIC_MENU5.Size = new System.Drawing.Size(195, 70);
            PIC_MENU5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_MENU5.TabIndex = 0;
            PIC_MENU5.TabStop = false;
            PIC_MENU5.Click += PIC_MENU5_Click;
            PIC_MENU5.MouseLeave += PIC_MENU5_MouseLeave;
            PIC_MENU5.MouseHover += PIC_MENU5_MouseHover;
            PIC_MENU5.MouseMove += PIC_MENU5_MouseMove;
            // 
            // PIC_MY_MENU3
            // 
            PIC_MY_MENU3.BackgroundImage = prideLin.Properties.Resources.leftmenu4;
            PIC_MY_MENU3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PIC_MY_MENU3.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_MY_MENU3.Image = prideLin.Properties.Resources.leftmenu4;
            PIC_MY_MENU3.Location = new System.Drawing.Point(3, 295);
            PIC_MY_MENU3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            PIC_MY_MENU3.Name = "PIC_MY_MENU3";
            PIC_MY_MENU3.Size = new System.Drawing.Size(195, 70);
            PIC_MY_MENU3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_MY_MENU3.TabIndex = 0;
            PIC_MY_MENU3.TabStop = false;
            PIC_MY_MENU3.Tag = "";
            PIC_MY_MENU3.Click += PIC_MY_MENU3_Click;
            PIC_MY_MENU3.MouseLeave += PIC_MY_MENU3_MouseLeave;
            PIC_MY_MENU3.MouseHover += PIC_MY_MENU3_MouseHover;
            PIC_MY_MENU3.MouseMove += PIC_MY_MENU3_MouseMove;
            // 
            // PIC_MENU1
            // 
            PIC_MENU1.BackgroundImage = prideLin.Properties.Resources.leftmenu3;
            PIC_MENU1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PIC_MENU1.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_MENU1.Image = prideLin.Properties.Resources.leftmenu3;
            PIC_MENU1.Location = new System.Drawing.Point(3, 222);
            PIC_MENU1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            PIC_MENU1.Name = "PIC_MENU1";
            PIC_MENU1.Size = new System.Drawing.Size(195, 70);
            PIC_MENU1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_MENU1.TabIndex = 0;
            PIC_MENU1.TabStop = false;
            PIC_MENU1.Click += PIC_MENU1_Click;
            PIC_MENU1.MouseLeave += PIC_MENU1_MouseLeave;
            PIC_MENU1.MouseHover += PIC_MENU1_MouseHover;
            PIC_MENU1.MouseMove += PIC_MENU1_MouseMove;
            // 
            // PIC_MENU2
            // 
            PIC_MENU2.BackgroundImage = prideLin.Properties.Resources.leftmenu2;
            PIC_MENU2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PIC_MENU2.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_MENU2.Image = prideLin.Properties.Resources.leftmenu2;
            PIC_MENU2.Location = new System.Drawing.Point(3, 149);
            PIC_MENU2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            PIC_MENU2.Name = "PIC_MENU2";
            PIC_MENU2.Size = new System.Drawing.Size(195, 70);
            PIC_MENU2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_MENU2.TabIndex = 0;
            PIC_MENU2.TabStop = false;
            PIC_MENU2.Click += PIC_MENU2_Click;
            PIC_MENU2.MouseLeave += PIC_MENU2_MouseLeave;
            PIC_MENU2.MouseHover += PIC_MENU2_MouseHover;
            PIC_MENU2.MouseMove += PIC_MENU2_MouseMove;
            // 
            // PIC_MY_MENU5
            // 
            PIC_MY_MENU5.BackColor = System.Drawing.Color.Transparent;
            PIC_MY_MENU5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PIC_MY_MENU5.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_MY_MENU5.Image = prideLin.Properties.Resources.leftmenu1;
            PIC_MY_MENU5.Location = new System.Drawing.Point(3, 76);
            PIC_MY_MENU5.Name = "PIC_MY_MENU5";
            PIC_MY_MENU5.Size = new System.Drawing.Size(195, 67);
            PIC_MY_MENU5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_MY_MENU5.TabIndex = 0;
            PIC_MY_MENU5.TabStop = false;
            PIC_MY_MENU5.Click += PIC_MY_MENU5_Click_2;
            PIC_MY_MENU5.MouseLeave += PIC_MY_MENU5_MouseLeave;
            PIC_MY_MENU5.MouseHover += PIC_MY_MENU5_MouseHover;
            PIC_MY_MENU5.MouseMove += PIC_MY_MENU5_MouseMove;
            PIC_MY_MENU5.MouseUp += PIC_MENU_INTERNET_MouseUp;
            // 
            // PIC_HOME_MENU
            // 
            PIC_HOME_MENU.BackColor = System.Drawing.Color.Transparent;
            PIC_HOME_MENU.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            PIC_HOME_MENU.Dock = System.Windows.Forms.DockStyle.Fill;
            PIC_HOME_MENU.Image = prideLin.Properties.Resources.leftmenuhome;
            PIC_HOME_MENU.Location = new System.Drawing.Point(3, 3);
            PIC_HOME_MENU.Name = "PIC_HOME_MENU";
            PIC_HOME_MENU.Size = new System.Drawing.Size(195, 67);
            PIC_HOME_MENU.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PIC_HOME_MENU.TabIndex = 0;
            PIC_HOME_MENU.TabStop = false;
            PIC_HOME_MENU.Click += PIC_HOME_MENU_Click;
            PIC_HOME_MENU.MouseLeave += PIC_HOME_MENU_MouseLeave;
            PIC_HOME_MENU.MouseMove += PIC_HOME_MENU_MouseMove;
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer3.IsSplitterFixed = true;
            splitContainer3.Location = new System.Drawing.Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            splitContainer3.Panel1.Controls.Add(splitContainerRight);
            // 
            // splitContainer3.Panel2
            // 
            splitContainer3.Panel2Collapsed = true;
            splitContainer3.Size = new System.Drawing.Size(1314, 665);
            splitContainer3.SplitterDistance = 1165;
            splitContainer3.TabIndex = 0;
            splitContainer3.SplitterMoved += SplitContainer3_SplitterMoved;
            // 
            // splitContainerRight
            // 
            splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerRight.Location = new System.Drawing.Point(0, 0);
            splitContainerRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            splitContainerRight.Name = "splitContainerRight";
            splitContainerRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerRight.Panel1
            // 
            splitContainerRight.Panel1.AllowDrop = true;
            splitContainerRight.Panel1.Controls.Add(PBXTITLEWEB);
            splitContainerRight.Panel1.Controls.Add(TBL_STATE_VIEW);
            splitContainerRight.Panel1.Controls.Add(LV_CLIENT_B);
            splitContainerRight.Panel1.Controls.Add(splitContainerMainLeft);
            splitContainerRight.Panel1.ClientSizeChanged += splitContainerRight_Panel1_ClientSizeChanged;
            splitContainerRight.Panel1.DragDrop += splitContainerRight_Panel1_DragDrop;
            splitContainerRight.Panel1.DragEnter += splitContainerRight_Panel1_DragEnter;
            splitContainerRight.Panel1.Resize += SplitContainerRight_Panel1_Resize;
            // 
            // splitContainerRight.Panel2
            // 
            splitContainerRight.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            splitContainerRight.Panel2.Controls.Add(TBL_BD_Panel);
            splitContainerRight.Panel2.Controls.Add(Q_TBL_LAST_Panel);
            splitContainerRight.Panel2.Controls.Add(LV_SVR_Panel);
            splitContainerRight.Panel2.Controls.Add(TBL_IT_Panel);
            splitContainerRight.Panel2.Controls.Add(splitContainerLeft);
            splitContainerRight.Panel2.Controls.Add(txtFolderName);
            splitContainerRight.Panel2.Controls.Add(PNL_TREEVIEW_LISTVIEW);
            splitContainerRight.Panel2.Controls.Add(tableLayoutPanel2);
            splitContainerRight.Panel2.Controls.Add(Q_PNL_NEW);
            splitContainerRight.Panel2.Controls.Add(GROUP_B);
            splitContainerRight.Panel2.Controls.Add(tabControl1);
            splitContainerRight.Panel2.Controls.Add(ED_MSGUSERTMP);
            splitContainerRight.Panel2.Controls.Add(CK_MSGALARM);
            splitContainerRight.Panel2.Controls.Add(CK_MSGUSERTMP);
            splitContainerRight.Panel2.Controls.Add(RT_CHATMSGFRAME);
            splitContainerRight.Panel2.Controls.Add(TB_MSGEDITFRAME);
            splitContainerRight.Panel2.Controls.Add(BTN_MSGSEND);
            splitContainerRight.Panel2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            splitContainerRight.Panel2.ClientSizeChanged += splitContainerRight_Panel2_ClientSizeChanged;
            splitContainerRight.Size = new System.Drawing.Size(1314, 665);
            splitContainerRight.SplitterDistance = 315;
            splitContainerRight.SplitterWidth = 5;
            splitContainerRight.TabIndex = 0;
            // 
            // PBXTITLEWEB
            // 
            PBXTITLEWEB.AllowExternalDrop = true;
            PBXTITLEWEB.CreationProperties = null;
            PBXTITLEWEB.DefaultBackgroundColor = System.Drawing.Color.White;
            PBXTITLEWEB.Location = new System.Drawing.Point(517, 94);
            PBXTITLEWEB.Name = "PBXTITLEWEB";
            PBXTITLEWEB.Size = new System.Drawing.Size(349, 254);
            PBXTITLEWEB.TabIndex = 5;
            PBXTITLEWEB.ZoomFactor = 1D;
            // 
            // TBL_STATE_VIEW
            // 
            TBL_STATE_VIEW.ColumnCount = 4;
            TBL_STATE_VIEW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            TBL_STATE_VIEW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            TBL_STATE_VIEW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            TBL_STATE_VIEW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TBL_STATE_VIEW.Controls.Add(button5, 2, 0);
            TBL_STATE_VIEW.Controls.Add(BTN_BD_ADD, 1, 0);
            TBL_STATE_VIEW.Controls.Add(LBL_STATE_CON, 3, 0);
            TBL_STATE_VIEW.Controls.Add(CBO_BDLIST, 0, 0);
            TBL_STATE_VIEW.Location = new System.Drawing.Point(31, 171);
            TBL_STATE_VIEW.Margin = new System.Windows.Forms.Padding(0);
            TBL_STATE_VIEW.Name = "TBL_STATE_VIEW";
            TBL_STATE_VIEW.RowCount = 1;
            TBL_STATE_VIEW.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TBL_STATE_VIEW.Size = new System.Drawing.Size(643, 41);
            TBL_STATE_VIEW.TabIndex = 0;
            TBL_STATE_VIEW.Paint += TBL_STATE_VIEW_Paint;
            // 
            // button5
            // 
            button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            button5.Dock = System.Windows.Forms.DockStyle.Fill;
            button5.FlatAppearance.BorderSize = 0;
            button5.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            button5.ForeColor = System.Drawing.Color.Black;
            button5.Location = new System.Drawing.Point(400, 0);
            button5.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            button5.Name = "button5";
            button5.Size = new System.Drawing.Size(95, 41);
            button5.TabIndex = 0;
            button5.Text = "연결종료";
            button5.UseVisualStyleBackColor = true;
            button5.Click += button5_Click;
            // 
            // BTN_BD_ADD
            // 
            BTN_BD_ADD.Cursor = System.Windows.Forms.Cursors.Hand;
            BTN_BD_ADD.Dock = System.Windows.Forms.DockStyle.Fill;
            BTN_BD_ADD.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            BTN_BD_ADD.ForeColor = System.Drawing.Color.DeepSkyBlue;
            BTN_BD_ADD.Location = new System.Drawing.Point(300, 0);
            BTN_BD_ADD.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            BTN_BD_ADD.Name = "BTN_BD_ADD";
            BTN_BD_ADD.Size = new System.Drawing.Size(97, 41);
            BTN_BD_ADD.TabIndex = 4;
            BTN_BD_ADD.Text = "교실편집";
            BTN_BD_ADD.UseVisualStyleBackColor = true;
            BTN_BD_ADD.Click += BTN_BD_ADD_Click;
            // 
            // LBL_STATE_CON
            // 
            LBL_STATE_CON.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LBL_STATE_CON.Location = new System.Drawing.Point(503, 0);
            LBL_STATE_CON.Name = "LBL_STATE_CON";
            LBL_STATE_CON.Size = new System.Drawing.Size(137, 41);
            LBL_STATE_CON.TabIndex = 0;
            LBL_STATE_CON.Text = "현재연결된";
            LBL_STATE_CON.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LBL_STATE_CON.Click += label12_Click;
            // 
            // CBO_BDLIST
            // 
            CBO_BDLIST.BackColor = System.Drawing.Color.OldLace;
            CBO_BDLIST.Cursor = System.Windows.Forms.Cursors.Hand;
            CBO_BDLIST.Dock = System.Windows.Forms.DockStyle.Fill;
            CBO_BDLIST.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            CBO_BDLIST.FormattingEnabled = true;
            CBO_BDLIST.Location = new System.Drawing.Point(0, 0);
            CBO_BDLIST.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            CBO_BDLIST.Name = "CBO_BDLIST";
            CBO_BDLIST.Size = new System.Drawing.Size(295, 29);
            CBO_BDLIST.TabIndex = 2;
            CBO_BDLIST.SelectedIndexChanged += CBO_BDLIST_SelectedIndexChanged;
            CBO_BDLIST.Click += CBO_BDLIST_Click;
            // 
            // LV_CLIENT_B
            // 
            LV_CLIENT_B.BackColor = System.Drawing.Color.FromArgb(215, 219, 239);
            LV_CLIENT_B.BorderStyle = System.Windows.Forms.BorderStyle.None;
            LV_CLIENT_B.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            LV_CLIENT_B.Location = new System.Drawing.Point(5, 379);
            LV_CLIENT_B.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            LV_CLIENT_B.Name = "LV_CLIENT_B";
            LV_CLIENT_B.Size = new System.Drawing.Size(235, 52);
            LV_CLIENT_B.TabIndex = 4;
            LV_CLIENT_B.UseCompatibleStateImageBehavior = false;
            LV_CLIENT_B.DoubleClick += LV_CLIENT_B_DoubleClick;
            LV_CLIENT_B.MouseClick += LV_CLIENT_B_MouseClick;
            LV_CLIENT_B.MouseDown += LV_CLIENT_B_MouseDown;
            LV_CLIENT_B.MouseUp += LV_CLIENT_B_MouseUp;
            // 
            // splitContainerMainLeft
            // 
            splitContainerMainLeft.BackColor = System.Drawing.Color.Gray;
            splitContainerMainLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerMainLeft.Location = new System.Drawing.Point(0, 0);
            splitContainerMainLeft.Name = "splitContainerMainLeft";
            // 
            // splitContainerMainLeft.Panel1
            // 
            splitContainerMainLeft.Panel1.Controls.Add(tableLayoutPanel6);
            // 
            // splitContainerMainLeft.Panel2
            // 
            splitContainerMainLeft.Panel2.BackColor = System.Drawing.SystemColors.Control;
            splitContainerMainLeft.Panel2.Controls.Add(tableLayoutPanel1);
            splitContainerMainLeft.Panel2.Controls.Add(LB_DETAIL);
            splitContainerMainLeft.Panel2.Controls.Add(TB_PANEL_DETAIL);
            splitContainerMainLeft.Size = new System.Drawing.Size(1314, 315);
            splitContainerMainLeft.SplitterDistance = 395;
            splitContainerMainLeft.TabIndex = 3;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.BackColor = System.Drawing.Color.White;
            tableLayoutPanel6.ColumnCount = 1;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel6.Controls.Add(tableLayoutPanel4, 0, 3);
            tableLayoutPanel6.Controls.Add(tableLayoutPanel7, 0, 0);
            tableLayoutPanel6.Controls.Add(treeView1, 0, 1);
            tableLayoutPanel6.Controls.Add(tableLayoutPanel21, 0, 2);
            tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel6.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 4;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
