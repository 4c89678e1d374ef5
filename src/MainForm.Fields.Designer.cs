/*
 * Dispose, the properties and parents of the left folder tree, teacher information, detail view and
 * the first cells of the class status strip, then the window's control fields.
 */
using prideLin;

namespace Admin
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponentPart2()
        {
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            tableLayoutPanel6.Size = new System.Drawing.Size(395, 315);
            tableLayoutPanel6.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 3;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel4.Controls.Add(button3, 0, 0);
            tableLayoutPanel4.Controls.Add(btnFileSend, 1, 0);
            tableLayoutPanel4.Controls.Add(btn_st_end, 2, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 271);
            tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new System.Drawing.Size(395, 44);
            tableLayoutPanel4.TabIndex = 3;
            // 
            // button3
            // 
            button3.AutoSize = true;
            button3.BackColor = System.Drawing.Color.White;
            button3.Cursor = System.Windows.Forms.Cursors.Hand;
            button3.Dock = System.Windows.Forms.DockStyle.Fill;
            button3.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button3.Location = new System.Drawing.Point(6, 3);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(123, 35);
            button3.TabIndex = 0;
            button3.Text = "폴더열기";
            button3.UseVisualStyleBackColor = false;
            // 
            // btnFileSend
            // 
            btnFileSend.AutoSize = true;
            btnFileSend.BackColor = System.Drawing.Color.White;
            btnFileSend.Cursor = System.Windows.Forms.Cursors.Hand;
            btnFileSend.Dock = System.Windows.Forms.DockStyle.Fill;
            btnFileSend.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btnFileSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnFileSend.ForeColor = System.Drawing.Color.DeepSkyBlue;
            btnFileSend.Location = new System.Drawing.Point(135, 3);
            btnFileSend.Name = "btnFileSend";
            btnFileSend.Size = new System.Drawing.Size(123, 35);
            btnFileSend.TabIndex = 1;
            btnFileSend.Text = "파일전송";
            btnFileSend.UseVisualStyleBackColor = false;
            // 
            // btn_st_end
            // 
            btn_st_end.AutoSize = true;
            btn_st_end.BackColor = System.Drawing.Color.White;
            btn_st_end.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_st_end.Dock = System.Windows.Forms.DockStyle.Fill;
            btn_st_end.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            btn_st_end.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_st_end.ForeColor = System.Drawing.Color.DarkOrange;
            btn_st_end.Location = new System.Drawing.Point(264, 3);
            btn_st_end.Name = "btn_st_end";
            btn_st_end.Size = new System.Drawing.Size(125, 35);
            btn_st_end.TabIndex = 2;
            btn_st_end.Text = "전송종료";
            btn_st_end.UseVisualStyleBackColor = false;
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.BackColor = System.Drawing.Color.FromArgb(215, 219, 239);
            tableLayoutPanel7.ColumnCount = 1;
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel7.Controls.Add(tableLayoutPanel9, 0, 0);
            tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 1;
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel7.Size = new System.Drawing.Size(395, 79);
            tableLayoutPanel7.TabIndex = 0;
            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.ColumnCount = 2;
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.Controls.Add(panel4, 0, 0);
            tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.Padding = new System.Windows.Forms.Padding(10, 12, 10, 12);
            tableLayoutPanel9.RowCount = 1;
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.Size = new System.Drawing.Size(395, 79);
            tableLayoutPanel9.TabIndex = 0;
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.Color.DeepSkyBlue;
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(10, 12);
            panel4.Margin = new System.Windows.Forms.Padding(0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(6, 55);
            panel4.TabIndex = 0;
            // 
            // treeView1
            // 
            treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            treeView1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            treeView1.FullRowSelect = true;
            treeView1.HideSelection = false;
            treeView1.ImageList = imageList1;
            treeView1.ItemHeight = 22;
            treeView1.Location = new System.Drawing.Point(10, 85);
            treeView1.Margin = new System.Windows.Forms.Padding(10, 6, 10, 3);
            treeView1.Name = "treeView1";
            treeView1.ShowLines = false;
            treeView1.Size = new System.Drawing.Size(375, 97);
            treeView1.TabIndex = 1;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tableLayoutPanel21
            // 
            tableLayoutPanel21.ColumnCount = 2;
            tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel21.Controls.Add(panel9, 0, 0);
            tableLayoutPanel21.Controls.Add(webView21, 1, 0);
            tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel21.Location = new System.Drawing.Point(0, 185);
            tableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel21.Name = "tableLayoutPanel21";
            tableLayoutPanel21.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            tableLayoutPanel21.RowCount = 1;
            tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel21.Size = new System.Drawing.Size(395, 86);
            tableLayoutPanel21.TabIndex = 2;
            // 
            // webView21
            // 
            webView21.AllowExternalDrop = true;
            webView21.CreationProperties = null;
            webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            webView21.Location = new System.Drawing.Point(295, 3);
            webView21.Name = "webView21";
            webView21.Size = new System.Drawing.Size(94, 80);
            webView21.TabIndex = 1;
            webView21.ZoomFactor = 1D;
            // 
            // panel9
            // 
            panel9.AutoSize = true;
            panel9.BackColor = System.Drawing.Color.FromArgb(215, 219, 239);
            panel9.Controls.Add(TBL_SC);
            panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            panel9.Location = new System.Drawing.Point(6, 3);
            panel9.Name = "panel9";
            panel9.Padding = new System.Windows.Forms.Padding(4);
            panel9.Size = new System.Drawing.Size(283, 80);
            panel9.TabIndex = 0;
            // 
            // TBL_SC
            // 
            TBL_SC.ColumnCount = 4;
            TBL_SC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            TBL_SC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TBL_SC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            TBL_SC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            TBL_SC.Controls.Add(label1, 1, 0);
            TBL_SC.Controls.Add(LBL_NAME, 1, 1);
            TBL_SC.Controls.Add(LBL_SC, 1, 2);
            TBL_SC.Controls.Add(PBXTC, 2, 0);
            TBL_SC.Controls.Add(pbxLogo, 0, 0);
            TBL_SC.Controls.Add(PBXSW, 3, 0);
            TBL_SC.Controls.Add(label3, 2, 2);
            TBL_SC.Controls.Add(label4, 3, 2);
            TBL_SC.Dock = System.Windows.Forms.DockStyle.Fill;
            TBL_SC.Location = new System.Drawing.Point(4, 4);
            TBL_SC.Margin = new System.Windows.Forms.Padding(0);
            TBL_SC.Name = "TBL_SC";
            TBL_SC.RowCount = 3;
            TBL_SC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            TBL_SC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TBL_SC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TBL_SC.Size = new System.Drawing.Size(275, 72);
            TBL_SC.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label1.ForeColor = System.Drawing.Color.Gray;
            label1.Location = new System.Drawing.Point(59, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(125, 20);
            label1.TabIndex = 0;
            label1.Text = "선생님 정보";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_NAME
            // 
            LBL_NAME.AutoEllipsis = true;
            LBL_NAME.AutoSize = true;
            LBL_NAME.Dock = System.Windows.Forms.DockStyle.Fill;
            LBL_NAME.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            LBL_NAME.Location = new System.Drawing.Point(59, 20);
            LBL_NAME.Name = "LBL_NAME";
            LBL_NAME.Size = new System.Drawing.Size(125, 26);
            LBL_NAME.TabIndex = 1;
            LBL_NAME.Text = "이름";
            LBL_NAME.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_SC
            // 
            LBL_SC.AutoEllipsis = true;
            LBL_SC.AutoSize = true;
            LBL_SC.Dock = System.Windows.Forms.DockStyle.Fill;
            LBL_SC.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LBL_SC.Location = new System.Drawing.Point(59, 46);
            LBL_SC.Name = "LBL_SC";
            LBL_SC.Size = new System.Drawing.Size(125, 26);
            LBL_SC.TabIndex = 2;
            LBL_SC.Text = "학교";
            LBL_SC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PBXTC
            // 
            PBXTC.BackColor = System.Drawing.Color.White;
            PBXTC.Dock = System.Windows.Forms.DockStyle.Fill;
            PBXTC.Location = new System.Drawing.Point(190, 3);
            PBXTC.Name = "PBXTC";
            TBL_SC.SetRowSpan(PBXTC, 2);
            PBXTC.Size = new System.Drawing.Size(38, 40);
            PBXTC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PBXTC.TabIndex = 3;
            PBXTC.TabStop = false;
            // 
            // pbxLogo
            // 
            pbxLogo.BackColor = System.Drawing.Color.White;
            pbxLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            pbxLogo.Image = prideLin.Properties.Resources.lorvotec_comlogo;
            pbxLogo.Location = new System.Drawing.Point(3, 3);
            pbxLogo.Name = "pbxLogo";
            TBL_SC.SetRowSpan(pbxLogo, 3);
            pbxLogo.Size = new System.Drawing.Size(50, 66);
            pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbxLogo.TabIndex = 4;
            pbxLogo.TabStop = false;
            // 
            // PBXSW
            // 
            PBXSW.BackColor = System.Drawing.Color.White;
            PBXSW.Dock = System.Windows.Forms.DockStyle.Fill;
            PBXSW.Location = new System.Drawing.Point(234, 3);
            PBXSW.Name = "PBXSW";
            TBL_SC.SetRowSpan(PBXSW, 2);
            PBXSW.Size = new System.Drawing.Size(38, 40);
            PBXSW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PBXSW.TabIndex = 5;
            PBXSW.TabStop = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label3.Location = new System.Drawing.Point(190, 46);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(38, 26);
            label3.TabIndex = 6;
            label3.Text = "교사";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label4.Location = new System.Drawing.Point(234, 46);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(38, 26);
            label4.TabIndex = 7;
            label4.Text = "학생";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel20, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(915, 223);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel20
            // 
            tableLayoutPanel20.ColumnCount = 1;
            tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel20.Controls.Add(panel6, 0, 0);
            tableLayoutPanel20.Controls.Add(panel2, 0, 1);
            tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel20.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel20.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel20.Name = "tableLayoutPanel20";
            tableLayoutPanel20.RowCount = 2;
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel20.Size = new System.Drawing.Size(915, 223);
            tableLayoutPanel20.TabIndex = 0;
            // 
            // panel6
            // 
            panel6.BackColor = System.Drawing.Color.FromArgb(215, 219, 239);
            panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            panel6.Location = new System.Drawing.Point(0, 0);
            panel6.Margin = new System.Windows.Forms.Padding(0);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(915, 79);
            panel6.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(PBXTITLE);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 79);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Padding = new System.Windows.Forms.Padding(20);
            panel2.Size = new System.Drawing.Size(915, 144);
            panel2.TabIndex = 1;
            // 
            // PBXTITLE
            // 
            PBXTITLE.Dock = System.Windows.Forms.DockStyle.Fill;
            PBXTITLE.Location = new System.Drawing.Point(20, 20);
            PBXTITLE.Name = "PBXTITLE";
            PBXTITLE.Size = new System.Drawing.Size(875, 104);
            PBXTITLE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PBXTITLE.TabIndex = 0;
            PBXTITLE.TabStop = false;
            // 
            // LB_DETAIL
            // 
            LB_DETAIL.BackColor = System.Drawing.Color.Silver;
            LB_DETAIL.Dock = System.Windows.Forms.DockStyle.Bottom;
            LB_DETAIL.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            LB_DETAIL.Location = new System.Drawing.Point(0, 223);
            LB_DETAIL.Name = "LB_DETAIL";
            LB_DETAIL.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            LB_DETAIL.Size = new System.Drawing.Size(915, 26);
            LB_DETAIL.TabIndex = 1;
            LB_DETAIL.Text = "상세보기";
            LB_DETAIL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TB_PANEL_DETAIL
            // 
            TB_PANEL_DETAIL.BackColor = System.Drawing.Color.White;
            TB_PANEL_DETAIL.ColumnCount = 2;
            TB_PANEL_DETAIL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TB_PANEL_DETAIL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            TB_PANEL_DETAIL.Controls.Add(panel22, 0, 0);
            TB_PANEL_DETAIL.Controls.Add(tableLayoutPanel3, 1, 0);
            TB_PANEL_DETAIL.Dock = System.Windows.Forms.DockStyle.Bottom;
            TB_PANEL_DETAIL.Location = new System.Drawing.Point(0, 249);
            TB_PANEL_DETAIL.Name = "TB_PANEL_DETAIL";
            TB_PANEL_DETAIL.RowCount = 1;
            TB_PANEL_DETAIL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TB_PANEL_DETAIL.Size = new System.Drawing.Size(915, 66);
            TB_PANEL_DETAIL.TabIndex = 2;
            // 
            // panel22
            // 
            panel22.Controls.Add(lbl4);
            panel22.Controls.Add(lbl2);
            panel22.Controls.Add(lbl1);
            panel22.Dock = System.Windows.Forms.DockStyle.Fill;
            panel22.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            panel22.Location = new System.Drawing.Point(3, 3);
            panel22.Name = "panel22";
            panel22.Size = new System.Drawing.Size(451, 60);
            panel22.TabIndex = 0;
            // 
            // lbl4
            // 
            lbl4.AutoSize = true;
            lbl4.Location = new System.Drawing.Point(10, 41);
            lbl4.Name = "lbl4";
            lbl4.Size = new System.Drawing.Size(71, 15);
            lbl4.TabIndex = 2;
            lbl4.Text = "MAC 주소 :";
            // 
            // lbl2
            // 
            lbl2.AutoSize = true;
            lbl2.Location = new System.Drawing.Point(10, 22);
            lbl2.Name = "lbl2";
            lbl2.Size = new System.Drawing.Size(58, 15);
            lbl2.TabIndex = 1;
            lbl2.Text = "IP 주소 :";
            // 
            // lbl1
            // 
            lbl1.AutoSize = true;
            lbl1.Location = new System.Drawing.Point(10, 3);
            lbl1.Name = "lbl1";
            lbl1.Size = new System.Drawing.Size(78, 15);
            lbl1.TabIndex = 0;
            lbl1.Text = "컴퓨터 이름 :";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(panel25, 0, 0);
            tableLayoutPanel3.Controls.Add(panel26, 0, 2);
            tableLayoutPanel3.Controls.Add(panel24, 0, 1);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(457, 0);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 3;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            tableLayoutPanel3.Size = new System.Drawing.Size(458, 66);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // panel25
            // 
            panel25.BackColor = System.Drawing.Color.Silver;
            panel25.Dock = System.Windows.Forms.DockStyle.Fill;
            panel25.Location = new System.Drawing.Point(0, 0);
            panel25.Margin = new System.Windows.Forms.Padding(0);
            panel25.Name = "panel25";
            panel25.Size = new System.Drawing.Size(458, 1);
            panel25.TabIndex = 0;
            // 
            // panel26
            // 
            panel26.BackColor = System.Drawing.Color.Silver;
            panel26.Dock = System.Windows.Forms.DockStyle.Fill;
            panel26.Location = new System.Drawing.Point(0, 65);
            panel26.Margin = new System.Windows.Forms.Padding(0);
            panel26.Name = "panel26";
            panel26.Size = new System.Drawing.Size(458, 1);
            panel26.TabIndex = 2;
            // 
            // panel24
            // 
            panel24.Controls.Add(panel21);
            panel24.Controls.Add(lbl3_1);
            panel24.Controls.Add(lbl3);
            panel24.Dock = System.Windows.Forms.DockStyle.Fill;
            panel24.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            panel24.Location = new System.Drawing.Point(0, 1);
            panel24.Margin = new System.Windows.Forms.Padding(0);
            panel24.Name = "panel24";
            panel24.Size = new System.Drawing.Size(458, 64);
            panel24.TabIndex = 1;
            // 
            // panel21
            // 
            panel21.BackColor = System.Drawing.Color.DeepSkyBlue;
            panel21.Location = new System.Drawing.Point(12, 8);
            panel21.Name = "panel21";
            panel21.Size = new System.Drawing.Size(12, 12);
            panel21.TabIndex = 0;
            // 
            // lbl3_1
            // 
            lbl3_1.AutoSize = true;
            lbl3_1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lbl3_1.Location = new System.Drawing.Point(100, 6);
            lbl3_1.Name = "lbl3_1";
            lbl3_1.Size = new System.Drawing.Size(55, 15);
            lbl3_1.TabIndex = 2;
            lbl3_1.Text = "연결 대기";
            // 
            // lbl3
            // 
            lbl3.AutoSize = true;
            lbl3.Location = new System.Drawing.Point(28, 6);
            lbl3.Name = "lbl3";
            lbl3.Size = new System.Drawing.Size(66, 15);
            lbl3.TabIndex = 1;
            lbl3.Text = "연결 상태 :";
            // 
            // TBL_BD_Panel
            // 
            TBL_BD_Panel.BackColor = System.Drawing.Color.White;
            TBL_BD_Panel.Controls.Add(TBL_BD);
            TBL_BD_Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            TBL_BD_Panel.Location = new System.Drawing.Point(0, 305);
            TBL_BD_Panel.Name = "TBL_BD_Panel";
            TBL_BD_Panel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            TBL_BD_Panel.Size = new System.Drawing.Size(1314, 40);
            TBL_BD_Panel.TabIndex = 13;
            // 
            // TBL_BD
            // 
            TBL_BD.BackColor = System.Drawing.Color.White;
            TBL_BD.ColumnCount = 8;
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            TBL_BD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            TBL_BD.Controls.Add(tableLayoutPanel5, 0, 0);
            TBL_BD.Controls.Add(panel1, 1, 0);
            TBL_BD.Controls.Add(label6, 2, 0);
            TBL_BD.Controls.Add(label7, 3, 0);
            TBL_BD.Controls.Add(label5, 4, 0);
            TBL_BD.Controls.Add(tableLayoutPanel8, 6, 0);
            TBL_BD.Controls.Add(tableLayoutPanel22, 7, 0);
            TBL_BD.Controls.Add(panel3, 5, 0);
            TBL_BD.Dock = System.Windows.Forms.DockStyle.Fill;
            TBL_BD.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            TBL_BD.Location = new System.Drawing.Point(0, 1);
            TBL_BD.Margin = new System.Windows.Forms.Padding(0);
            TBL_BD.Name = "TBL_BD";
            TBL_BD.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            TBL_BD.RowCount = 1;
            TBL_BD.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TBL_BD.Size = new System.Drawing.Size(1314, 39);
            TBL_BD.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(ClientCount, 0, 0);
            tableLayoutPanel5.Controls.Add(label2, 1, 0);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(5, 0);
            tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 1;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel5.Size = new System.Drawing.Size(140, 39);
            tableLayoutPanel5.TabIndex = 0;
            // 
            // ClientCount
            // 
            ClientCount.BackColor = System.Drawing.Color.DeepSkyBlue;
            ClientCount.Dock = System.Windows.Forms.DockStyle.Fill;
            ClientCount.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            ClientCount.ForeColor = System.Drawing.Color.White;
            ClientCount.Location = new System.Drawing.Point(3, 6);
            ClientCount.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            ClientCount.Name = "ClientCount";
            ClientCount.Size = new System.Drawing.Size(44, 27);
            ClientCount.TabIndex = 0;
            ClientCount.Text = "0";
            ClientCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(53, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 39);
            label2.TabIndex = 1;
            label2.Text = "대 연결됨";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Silver;
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(150, 8);
            panel1.Margin = new System.Windows.Forms.Padding(5, 8, 5, 8);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1, 23);
            panel1.TabIndex = 1;
            // 
            // label6
            // 
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.ForeColor = System.Drawing.Color.DeepSkyBlue;
            label6.Location = new System.Drawing.Point(159, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(54, 39);
            label6.TabIndex = 2;
            label6.Text = "● 연결";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.ForeColor = System.Drawing.Color.Gray;
            label7.Location = new System.Drawing.Point(219, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(64, 39);
            label7.TabIndex = 3;
            label7.Text = "● 미연결";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.ForeColor = System.Drawing.Color.DarkOrange;
            label5.Location = new System.Drawing.Point(289, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(54, 39);
            label5.TabIndex = 4;
            label5.Text = "● 선택";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel8
            // 
            tableLayoutPanel8.ColumnCount = 1;
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel8.Controls.Add(tableLayoutPanel14, 0, 0);
            tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel8.Location = new System.Drawing.Point(1119, 0);
            tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            tableLayoutPanel8.RowCount = 1;
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel8.Size = new System.Drawing.Size(80, 39);
            tableLayoutPanel8.TabIndex = 6;
            // 
            // tableLayoutPanel14
            // 
            tableLayoutPanel14.ColumnCount = 2;
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel14.Controls.Add(button1, 0, 0);
            tableLayoutPanel14.Controls.Add(button2, 1, 0);
            tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel14.Location = new System.Drawing.Point(0, 4);
            tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel14.Name = "tableLayoutPanel14";
            tableLayoutPanel14.RowCount = 1;
            tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel14.Size = new System.Drawing.Size(80, 31);
            tableLayoutPanel14.TabIndex = 0;
            // 
            // button1
            // 
            button1.Dock = System.Windows.Forms.DockStyle.Fill;
            button1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button1.Location = new System.Drawing.Point(2, 0);
            button1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(36, 31);
            button1.TabIndex = 0;
            button1.Text = "◀";
            button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Dock = System.Windows.Forms.DockStyle.Fill;
            button2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button2.Location = new System.Drawing.Point(42, 0);
            button2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(36, 31);
            button2.TabIndex = 1;
            button2.Text = "▶";
            button2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel22
            // 
            tableLayoutPanel22.ColumnCount = 1;
            tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel22.Controls.Add(button6, 0, 0);
            tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel22.Location = new System.Drawing.Point(1199, 0);
            tableLayoutPanel22.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel22.Name = "tableLayoutPanel22";
            tableLayoutPanel22.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            tableLayoutPanel22.RowCount = 1;
            tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel22.Size = new System.Drawing.Size(110, 39);
            tableLayoutPanel22.TabIndex = 7;
            // 
            // button6
            // 
            button6.Dock = System.Windows.Forms.DockStyle.Fill;
            button6.FlatAppearance.BorderColor = System.Drawing.Color.DarkOrange;
            button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button6.ForeColor = System.Drawing.Color.DarkOrange;
        }

        private System.ComponentModel.IContainer components = null;
        private DoubleBufferSplitContainer splitContainerMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel26;
        private System.Windows.Forms.Button button7;
        private DoubleBufferPictureBox PIC_MENU_SETUP;
        private System.Windows.Forms.PictureBox PIC_WWW;
        private DoubleBufferPictureBox PIC_MENU5;
        private DoubleBufferPictureBox PIC_MY_MENU3;
        private DoubleBufferPictureBox PIC_MENU1;
        private DoubleBufferPictureBox PIC_MENU2;
        private DoubleBufferPictureBox PIC_MY_MENU5;
        private DoubleBufferPictureBox PIC_HOME_MENU;
        private DoubleBufferSplitContainer splitContainer3;
        private DoubleBufferSplitContainer splitContainerRight;
        private Microsoft.Web.WebView2.WinForms.WebView2 PBXTITLEWEB;
        private System.Windows.Forms.TableLayoutPanel TBL_STATE_VIEW;
        private System.Windows.Forms.Button button5;
        private DoubleBufferButton BTN_BD_ADD;
        private System.Windows.Forms.Label LBL_STATE_CON;
        private DoubleBufferedComboBox CBO_BDLIST;
        private DoubleBufferedListView LV_CLIENT_B;
        private DoubleBufferSplitContainer splitContainerMainLeft;
        private DoubleBufferTableLayoutPanel tableLayoutPanel6;
        private DoubleBufferTableLayoutPanel tableLayoutPanel4;
        private DoubleBufferButton button3;
        private DoubleBufferButton btnFileSend;
        private DoubleBufferButton btn_st_end;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private DoubleBufferPanel panel4;
        private DoubleBufferedTreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TableLayoutPanel TBL_SC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LBL_NAME;
        private System.Windows.Forms.Label LBL_SC;
        private DoubleBufferPictureBox PBXTC;
        private DoubleBufferPictureBox pbxLogo;
        private DoubleBufferPictureBox PBXSW;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DoubleBufferTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private System.Windows.Forms.Panel panel6;
        private DoubleBufferPanel panel2;
        private DoubleBufferPictureBox PBXTITLE;
        private DoubleBufferedLabel LB_DETAIL;
        private DoubleBufferTableLayoutPanel TB_PANEL_DETAIL;
        private DoubleBufferPanel panel22;
        private DoubleBufferedLabel lbl4;
        private DoubleBufferedLabel lbl2;
        private DoubleBufferedLabel lbl1;
        private DoubleBufferTableLayoutPanel tableLayoutPanel3;
        private DoubleBufferPanel panel25;
        private DoubleBufferPanel panel26;
        private DoubleBufferPanel panel24;
        private DoubleBufferPanel panel21;
        private DoubleBufferedLabel lbl3_1;
        private DoubleBufferedLabel lbl3;
        private DoubleBufferPanel TBL_BD_Panel;
        private DoubleBufferTableLayoutPanel TBL_BD;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private RoundedLabel ClientCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Panel panel3;
        private DoubleBufferTableLayoutPanel TBL_BD1;
        private DoubleBufferPanel Q_TBL_LAST_Panel;
        private System.Windows.Forms.TableLayoutPanel Q_TBL_LAST;
        private System.Windows.Forms.TableLayoutPanel Q_TBL_LAST_BACK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private DoubleBufferPictureBox doubleBufferPictureBox1;
        private DoubleBufferPictureBox doubleBufferPictureBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private DoubleBufferPictureBox doubleBufferPictureBox3;
        private DoubleBufferPictureBox doubleBufferPictureBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private DoubleBufferPictureBox doubleBufferPictureBox5;
        private DoubleBufferPictureBox doubleBufferPictureBox6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private DoubleBufferPictureBox doubleBufferPictureBox11;
        private DoubleBufferPictureBox doubleBufferPictureBox12;
        private DoubleBufferPictureBox doubleBufferPictureBox14;
        private DoubleBufferPictureBox doubleBufferPictureBox13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private DoubleBufferPictureBox doubleBufferPictureBox9;
        private DoubleBufferPictureBox doubleBufferPictureBox10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private DoubleBufferPanel LV_SVR_Panel;
        private DoubleBufferTableLayoutPanel doubleBufferTableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel25;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DoubleBufferedListView LV_SVR;
        private DoubleBufferPanel TBL_IT_Panel;
        private System.Windows.Forms.TableLayoutPanel TBL_IT;
        private System.Windows.Forms.TableLayoutPanel TBL_ITT;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private DoubleBufferButton BTN_URL_SEND;
        private DoubleBufferedComboBox CBO_URL_SEL;
        private DoubleBufferedTextBox TXT_INET_URL;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private DoubleBufferPictureBox doubleBufferPictureBox7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DoubleBufferSplitContainer splitContainerLeft;
        private DoubleBufferButton BTN_MSGLST_DEL;
        private DoubleBufferButton BTN_MSGLST_UNCHECK;
        private DoubleBufferButton BTN_MSGLST_CHECK;
        private DoubleBufferButton BTN_MSGLST_UNCHECKALL;
        private DoubleBufferButton BTN_MSGLST_CHECKALL;
        private DoubleBufferButton BTN_MSGLST_CLEAR;
        private DoubleBufferedListView LV_MSGUSER;
        private DoubleBufferedLabel LB_MSGLST;
        private DoubleBufferedTextBox txtFolderName;
        private System.Windows.Forms.Panel PNL_TREEVIEW_LISTVIEW;
        private DoubleBufferTableLayoutPanel tableLayoutPanel2;
        private DoubleBufferButton btnFolderDel;
        private DoubleBufferButton btnFolderRename;
        private DoubleBufferButton btnFolderWrite;
        private System.Windows.Forms.Panel Q_PNL_NEW;
        private DoubleBufferedGroupBox GB_TSCR;
        private DoubleBufferButton BTN_TSCR_SEND;
        private DoubleBufferPictureBox PIC_TSCR_STATE;
        private DoubleBufferButton BTN_TSCR_STOP;
        private DoubleBufferedGroupBox GB_POWER;
        private DoubleBufferButton BTN_RES;
        private DoubleBufferButton BTN_OFF;
        private DoubleBufferButton BTN_ON;
        private DoubleBufferedGroupBox GB_FILE;
        private DoubleBufferButton BTN_FILE_DEL;
        private DoubleBufferButton BTN_FILE_RECEIVE;
        private DoubleBufferButton BTN_FILE_SEND;
        private DoubleBufferedGroupBox groupBox2;
        private DoubleBufferButton BTN_SCR_UNLOCK;
        private DoubleBufferButton BTN_SCR_LOCK;
        private DoubleBufferedGroupBox groupBox3;
        private DoubleBufferButton BTN_INET_UNLOCK;
        private DoubleBufferButton BTN_INET_LOCK;
        private DoubleBufferedGroupBox GROUP_B;
        private DoubleBufferedTabControl tabControl1;
        private DoubleBufferedTabPage tabPage1;
        private DoubleBufferPanel Q_PNL;
        private DoubleBufferedTabPage tabPage2;
        private DoubleBufferTableLayoutPanel doubleBufferTableLayoutPanel3;
        private DoubleBufferedTreeView TV_GROUP;
        private DoubleBufferTableLayoutPanel doubleBufferTableLayoutPanel2;
        private DoubleBufferedLabel LB_GROUPFILE;
        private DoubleBufferedComboBox CB_GROUP;
        private DoubleBufferButton BTN_GROUPFILE_DEL;
        private DoubleBufferButton BTN_GROUPFILE_ADD;
        private DoubleBufferedLabel ED_MSGUSERTMP;
        private DoubleBufferedCheckBox CK_MSGALARM;
        private DoubleBufferedCheckBox CK_MSGUSERTMP;
        private DoubleBufferPanel RT_CHATMSGFRAME;
        private DoubleBufferedRichTextBox RT_CHATMSG;
        private DoubleBufferPanel TB_MSGEDITFRAME;
        private DoubleBufferedTextBox TB_MSGEDIT;
        private DoubleBufferButton BTN_MSGSEND;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem 서버SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_server_run;
        private System.Windows.Forms.ToolStripMenuItem menu_server_stop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menu_config;
        private System.Windows.Forms.ToolStripMenuItem menu_site_reg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menu_appexit;
        private System.Windows.Forms.ToolStripMenuItem 버전정보ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 컴퓨터CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_power_on;
        private System.Windows.Forms.ToolStripMenuItem menu_power_off;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menu_inet_enable;
        private System.Windows.Forms.ToolStripMenuItem menu_inet_disable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menu_server_add;
        private System.Windows.Forms.ToolStripMenuItem menu_server_edit;
        private System.Windows.Forms.ToolStripMenuItem menu_server_del;
        private System.Windows.Forms.ToolStripMenuItem 그룹파일ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_groupfile_add;
        private System.Windows.Forms.ToolStripMenuItem menu_groupfile_del;
        private System.Windows.Forms.ToolStripMenuItem 그룹GToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_group_add;
        private System.Windows.Forms.ToolStripMenuItem menu_group_del;
        private System.Windows.Forms.ToolStripMenuItem 사용자UToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_client_logoff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menu_client_group;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menu_client_add;
        private System.Windows.Forms.ToolStripMenuItem menu_client_del;
        private System.Windows.Forms.ToolStripMenuItem 문자전송TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_chat;
        private System.Windows.Forms.ToolStripMenuItem menu_chat_ex;
        private System.Windows.Forms.ToolStripMenuItem 파일송수신SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_file_sendselfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem menu_file_recvdoc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menu_file_clearadmdoc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menu_file_clearclisnddir;
        private System.Windows.Forms.ToolStripMenuItem menu_file_clearclircvdir;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menu_wininetlist_enable;
        private System.Windows.Forms.ToolStripMenuItem menu_andinetlist_enable;
        private System.Windows.Forms.ToolStripMenuItem 화면차단NToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_scr_enable;
        private System.Windows.Forms.ToolStripMenuItem menu_scr_disable;
        private System.Windows.Forms.ToolStripMenuItem 원격제어ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_rc_control;
        private System.Windows.Forms.ToolStripMenuItem menu_snail_test;
        private System.Windows.Forms.ToolStripMenuItem menu_client_detail;
        private System.Windows.Forms.ToolStripMenuItem menu_coding;
        private System.Windows.Forms.ToolStripMenuItem 빠른실행ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_client_icon;
        private System.Windows.Forms.Timer TMR_BLINK;
        private System.Windows.Forms.Timer TMR_STATE;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDN;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDN2;
        private DoubleBufferedTextBox txtpw;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDN3;
    }
}
