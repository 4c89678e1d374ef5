namespace Admin
{
    partial class LicenceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.CTITLE = new System.Windows.Forms.Label();
            this.PNL_BACK = new System.Windows.Forms.Panel();
            this.TB_LIC = new System.Windows.Forms.TableLayoutPanel();
            this.TXT_SERIAL_SN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.TXT_USE_SITE = new System.Windows.Forms.TextBox();
            this.TXT_ADDRESS = new System.Windows.Forms.TextBox();
            this.TXT_COMPANY = new System.Windows.Forms.TextBox();
            this.TXT_EN_NAME = new System.Windows.Forms.TextBox();
            this.TXT_TEL = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.BTN_REG_CONFIRM = new System.Windows.Forms.Button();
            this.TXT_LICENSE_SN = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.BTN_REG = new System.Windows.Forms.Button();
            this.BTN_CANCEL = new System.Windows.Forms.Button();
            this.LBL_LIC_REG = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.combo2 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CB_SITE = new System.Windows.Forms.ComboBox();
            this.PNL_BACK.SuspendLayout();
            this.TB_LIC.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CTITLE
            // 
            this.CTITLE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CTITLE.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CTITLE.Location = new System.Drawing.Point(3, 9);
            this.CTITLE.Name = "CTITLE";
            this.CTITLE.Size = new System.Drawing.Size(792, 38);
            this.CTITLE.TabIndex = 3;
            this.CTITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PNL_BACK
            // 
            this.PNL_BACK.AutoScroll = true;
            this.PNL_BACK.AutoSize = true;
            this.PNL_BACK.Controls.Add(this.TB_LIC);
            this.PNL_BACK.Controls.Add(this.CTITLE);
            this.PNL_BACK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_BACK.Location = new System.Drawing.Point(0, 0);
            this.PNL_BACK.Name = "PNL_BACK";
            this.PNL_BACK.Size = new System.Drawing.Size(798, 622);
            this.PNL_BACK.TabIndex = 4;
            this.PNL_BACK.SizeChanged += new System.EventHandler(this.PNL_BACK_SizeChanged);
            // 
            // TB_LIC
            // 
            this.TB_LIC.ColumnCount = 2;
            this.TB_LIC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.80808F));
            this.TB_LIC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69.19192F));
            this.TB_LIC.Controls.Add(this.TXT_SERIAL_SN, 1, 2);
            this.TB_LIC.Controls.Add(this.label1, 0, 0);
            this.TB_LIC.Controls.Add(this.label2, 0, 2);
            this.TB_LIC.Controls.Add(this.label3, 0, 4);
            this.TB_LIC.Controls.Add(this.label4, 0, 6);
            this.TB_LIC.Controls.Add(this.label5, 0, 8);
            this.TB_LIC.Controls.Add(this.label6, 0, 10);
            this.TB_LIC.Controls.Add(this.label7, 0, 12);
            this.TB_LIC.Controls.Add(this.label8, 0, 14);
            this.TB_LIC.Controls.Add(this.TXT_USE_SITE, 1, 4);
            this.TB_LIC.Controls.Add(this.TXT_ADDRESS, 1, 6);
            this.TB_LIC.Controls.Add(this.TXT_COMPANY, 1, 8);
            this.TB_LIC.Controls.Add(this.TXT_EN_NAME, 1, 10);
            this.TB_LIC.Controls.Add(this.TXT_TEL, 1, 12);
            this.TB_LIC.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.TB_LIC.Controls.Add(this.tableLayoutPanel3, 1, 16);
            this.TB_LIC.Controls.Add(this.LBL_LIC_REG, 0, 16);
            this.TB_LIC.Controls.Add(this.tableLayoutPanel1, 1, 14);
            this.TB_LIC.Location = new System.Drawing.Point(3, 60);
            this.TB_LIC.Name = "TB_LIC";
            this.TB_LIC.RowCount = 18;
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.936508F));
            this.TB_LIC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.174603F));
            this.TB_LIC.Size = new System.Drawing.Size(792, 559);
            this.TB_LIC.TabIndex = 4;
            // 
            // TXT_SERIAL_SN
            // 
            this.TXT_SERIAL_SN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_SERIAL_SN.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_SERIAL_SN.Location = new System.Drawing.Point(247, 64);
            this.TXT_SERIAL_SN.Name = "TXT_SERIAL_SN";
            this.TXT_SERIAL_SN.ReadOnly = true;
            this.TXT_SERIAL_SN.Size = new System.Drawing.Size(542, 35);
            this.TXT_SERIAL_SN.TabIndex = 2;
            this.TXT_SERIAL_SN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(238, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "라이선스번호";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label2.Location = new System.Drawing.Point(3, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(238, 44);
            this.label2.TabIndex = 1;
            this.label2.Text = "시리얼";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label3.Location = new System.Drawing.Point(3, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(238, 44);
            this.label3.TabIndex = 1;
            this.label3.Text = "사용기관";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label4.Location = new System.Drawing.Point(3, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(238, 44);
            this.label4.TabIndex = 1;
            this.label4.Text = "주소";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label5.Location = new System.Drawing.Point(3, 244);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(238, 44);
            this.label5.TabIndex = 1;
            this.label5.Text = "관리업체";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label6.Location = new System.Drawing.Point(3, 305);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(238, 44);
            this.label6.TabIndex = 1;
            this.label6.Text = "엔지니어이름";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label7.Location = new System.Drawing.Point(3, 366);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(238, 44);
            this.label7.TabIndex = 1;
            this.label7.Text = "연락처";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label8.Location = new System.Drawing.Point(3, 427);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(238, 44);
            this.label8.TabIndex = 1;
            this.label8.Text = "해당지역";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TXT_USE_SITE
            // 
            this.TXT_USE_SITE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_USE_SITE.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_USE_SITE.Location = new System.Drawing.Point(247, 125);
            this.TXT_USE_SITE.Name = "TXT_USE_SITE";
            this.TXT_USE_SITE.Size = new System.Drawing.Size(542, 35);
            this.TXT_USE_SITE.TabIndex = 2;
            this.TXT_USE_SITE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TXT_ADDRESS
            // 
            this.TXT_ADDRESS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_ADDRESS.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_ADDRESS.Location = new System.Drawing.Point(247, 186);
            this.TXT_ADDRESS.Name = "TXT_ADDRESS";
            this.TXT_ADDRESS.Size = new System.Drawing.Size(542, 35);
            this.TXT_ADDRESS.TabIndex = 2;
            this.TXT_ADDRESS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TXT_ADDRESS.TextChanged += new System.EventHandler(this.TXT_ADDRESS_TextChanged);
            // 
            // TXT_COMPANY
            // 
            this.TXT_COMPANY.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_COMPANY.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_COMPANY.Location = new System.Drawing.Point(247, 247);
            this.TXT_COMPANY.Name = "TXT_COMPANY";
            this.TXT_COMPANY.Size = new System.Drawing.Size(542, 35);
            this.TXT_COMPANY.TabIndex = 2;
            this.TXT_COMPANY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TXT_EN_NAME
            // 
            this.TXT_EN_NAME.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_EN_NAME.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_EN_NAME.Location = new System.Drawing.Point(247, 308);
            this.TXT_EN_NAME.Name = "TXT_EN_NAME";
            this.TXT_EN_NAME.Size = new System.Drawing.Size(542, 35);
            this.TXT_EN_NAME.TabIndex = 2;
            this.TXT_EN_NAME.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TXT_TEL
            // 
            this.TXT_TEL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_TEL.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_TEL.Location = new System.Drawing.Point(247, 369);
            this.TXT_TEL.Name = "TXT_TEL";
            this.TXT_TEL.Size = new System.Drawing.Size(542, 35);
            this.TXT_TEL.TabIndex = 2;
            this.TXT_TEL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 82.65683F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.34317F));
            this.tableLayoutPanel2.Controls.Add(this.BTN_REG_CONFIRM, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.TXT_LICENSE_SN, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(247, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(542, 38);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // BTN_REG_CONFIRM
            // 
            this.BTN_REG_CONFIRM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_REG_CONFIRM.Location = new System.Drawing.Point(451, 3);
            this.BTN_REG_CONFIRM.Name = "BTN_REG_CONFIRM";
            this.BTN_REG_CONFIRM.Size = new System.Drawing.Size(88, 32);
            this.BTN_REG_CONFIRM.TabIndex = 3;
            this.BTN_REG_CONFIRM.Text = "등록확인";
            this.BTN_REG_CONFIRM.UseVisualStyleBackColor = true;
            this.BTN_REG_CONFIRM.Click += new System.EventHandler(this.BTN_REG_CONFIRM_Click);
            // 
            // TXT_LICENSE_SN
            // 
            this.TXT_LICENSE_SN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_LICENSE_SN.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_LICENSE_SN.Location = new System.Drawing.Point(3, 3);
            this.TXT_LICENSE_SN.Name = "TXT_LICENSE_SN";
            this.TXT_LICENSE_SN.Size = new System.Drawing.Size(442, 35);
            this.TXT_LICENSE_SN.TabIndex = 2;
            this.TXT_LICENSE_SN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 261F));
            this.tableLayoutPanel3.Controls.Add(this.BTN_REG, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.BTN_CANCEL, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(247, 491);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(542, 38);
            this.tableLayoutPanel3.TabIndex = 5;
            // 
            // BTN_REG
            // 
            this.BTN_REG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_REG.Enabled = false;
            this.BTN_REG.Location = new System.Drawing.Point(3, 3);
            this.BTN_REG.Name = "BTN_REG";
            this.BTN_REG.Size = new System.Drawing.Size(275, 32);
            this.BTN_REG.TabIndex = 0;
            this.BTN_REG.Text = "등록하기";
            this.BTN_REG.UseVisualStyleBackColor = true;
            this.BTN_REG.Click += new System.EventHandler(this.BTN_REG_Click);
            // 
            // BTN_CANCEL
            // 
            this.BTN_CANCEL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_CANCEL.Location = new System.Drawing.Point(284, 3);
            this.BTN_CANCEL.Name = "BTN_CANCEL";
            this.BTN_CANCEL.Size = new System.Drawing.Size(255, 32);
            this.BTN_CANCEL.TabIndex = 0;
            this.BTN_CANCEL.Text = "취소하기";
            this.BTN_CANCEL.UseVisualStyleBackColor = true;
            this.BTN_CANCEL.Click += new System.EventHandler(this.BTN_CANCEL_Click);
            // 
            // LBL_LIC_REG
            // 
            this.LBL_LIC_REG.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_LIC_REG.AutoSize = true;
            this.LBL_LIC_REG.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.LBL_LIC_REG.Location = new System.Drawing.Point(3, 488);
            this.LBL_LIC_REG.Name = "LBL_LIC_REG";
            this.LBL_LIC_REG.Size = new System.Drawing.Size(238, 44);
            this.LBL_LIC_REG.TabIndex = 6;
            this.LBL_LIC_REG.Text = "admin";
            this.LBL_LIC_REG.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.LBL_LIC_REG.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.32609F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.67391F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 173F));
            this.tableLayoutPanel1.Controls.Add(this.combo2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label9, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.CB_SITE, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(247, 430);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(542, 38);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // combo2
            // 
            this.combo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combo2.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.combo2.FormattingEnabled = true;
            this.combo2.Items.AddRange(new object[] {
            "유치원",
            "초등학교",
            "중학교",
            "고등학교",
            "대학교",
            "기타단체"});
            this.combo2.Location = new System.Drawing.Point(371, 3);
            this.combo2.Name = "combo2";
            this.combo2.Size = new System.Drawing.Size(168, 29);
            this.combo2.TabIndex = 13;
            this.combo2.SelectedIndexChanged += new System.EventHandler(this.combo2_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label9.Location = new System.Drawing.Point(310, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 38);
            this.label9.TabIndex = 2;
            this.label9.Text = "분류";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CB_SITE
            // 
            this.CB_SITE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_SITE.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CB_SITE.FormattingEnabled = true;
            this.CB_SITE.Items.AddRange(new object[] {
            "<선택>",
            "서울",
            "부산",
            "대구",
            "인천",
            "광주",
            "대전",
            "울산",
            "세종",
            "경기도",
            "강원도",
            "충청북도",
            "충청남도",
            "전라북도",
            "전라남도",
            "경상북도",
            "경상남도",
            "제주도"});
            this.CB_SITE.Location = new System.Drawing.Point(3, 3);
            this.CB_SITE.Name = "CB_SITE";
            this.CB_SITE.Size = new System.Drawing.Size(216, 38);
            this.CB_SITE.TabIndex = 4;
            this.CB_SITE.SelectedIndexChanged += new System.EventHandler(this.CB_SITE_SelectedIndexChanged);
            // 
            // LicenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(798, 622);
            this.Controls.Add(this.PNL_BACK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LicenceForm";
            this.Text = "라이선스 등록";
            this.Load += new System.EventHandler(this.LicenceForm_Load);
            this.Shown += new System.EventHandler(this.LicenceForm_Shown);
            this.PNL_BACK.ResumeLayout(false);
            this.TB_LIC.ResumeLayout(false);
            this.TB_LIC.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label CTITLE;
        private System.Windows.Forms.Panel PNL_BACK;
        private System.Windows.Forms.TableLayoutPanel TB_LIC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox TXT_LICENSE_SN;
        private System.Windows.Forms.TextBox TXT_USE_SITE;
        private System.Windows.Forms.TextBox TXT_ADDRESS;
        private System.Windows.Forms.TextBox TXT_COMPANY;
        private System.Windows.Forms.TextBox TXT_EN_NAME;
        private System.Windows.Forms.TextBox TXT_TEL;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox TXT_SERIAL_SN;
        private System.Windows.Forms.Button BTN_REG_CONFIRM;
        private System.Windows.Forms.ComboBox CB_SITE;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button BTN_REG;
        private System.Windows.Forms.Button BTN_CANCEL;
        private System.Windows.Forms.Label LBL_LIC_REG;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox combo2;
    }
}
