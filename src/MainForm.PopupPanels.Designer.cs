/*
 * Sets the last cells of the class status strip, the movable device-control, server-list and URL
 * panels, and the message list's frame and first buttons.
 */
using Admin;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.button6.Location = new System.Drawing.Point(33, 3);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(64, 14);
            this.button6.TabIndex = 0;
            this.button6.Text = "수업종료";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button5_Click);

            this.panel3.Controls.Add(this.TBL_BD1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(13, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(211, 21);
            this.panel3.TabIndex = 6;
            // 
            // TBL_BD1
            // 
            this.TBL_BD1.AutoSize = true;
            this.TBL_BD1.BackColor = System.Drawing.Color.White;
            this.TBL_BD1.ColumnCount = 2;
            this.TBL_BD1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.TBL_BD1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TBL_BD1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TBL_BD1.Location = new System.Drawing.Point(0, 0);
            this.TBL_BD1.Margin = new System.Windows.Forms.Padding(0);
            this.TBL_BD1.Name = "TBL_BD1";
            this.TBL_BD1.RowCount = 1;
            this.TBL_BD1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TBL_BD1.Size = new System.Drawing.Size(211, 21);
            this.TBL_BD1.TabIndex = 2;

            // 
            // Q_TBL_LAST_Panel
            // 
            this.Q_TBL_LAST_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Q_TBL_LAST_Panel.Controls.Add(this.Q_TBL_LAST);
            this.Q_TBL_LAST_Panel.Location = new System.Drawing.Point(1047, 3);
            this.Q_TBL_LAST_Panel.Name = "Q_TBL_LAST_Panel";
            this.Q_TBL_LAST_Panel.Size = new System.Drawing.Size(310, 416);
            this.Q_TBL_LAST_Panel.TabIndex = 11;
            // 
            // Q_TBL_LAST
            // 
            this.Q_TBL_LAST.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Q_TBL_LAST.ColumnCount = 1;
            this.Q_TBL_LAST.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Q_TBL_LAST.Controls.Add(this.Q_TBL_LAST_BACK, 0, 0);
            this.Q_TBL_LAST.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Q_TBL_LAST.Location = new System.Drawing.Point(0, 0);
            this.Q_TBL_LAST.Name = "Q_TBL_LAST";
            this.Q_TBL_LAST.Padding = new System.Windows.Forms.Padding(5);
            this.Q_TBL_LAST.RowCount = 1;
            this.Q_TBL_LAST.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Q_TBL_LAST.Size = new System.Drawing.Size(308, 414);
            this.Q_TBL_LAST.TabIndex = 9;

            // 
            // Q_TBL_LAST_BACK
            // 
            this.Q_TBL_LAST_BACK.AutoSize = true;
            this.Q_TBL_LAST_BACK.BackColor = System.Drawing.Color.White;
            this.Q_TBL_LAST_BACK.ColumnCount = 1;
            this.Q_TBL_LAST_BACK.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Q_TBL_LAST_BACK.Controls.Add(this.tableLayoutPanel13, 0, 1);
            this.Q_TBL_LAST_BACK.Controls.Add(this.tableLayoutPanel11, 0, 2);
            this.Q_TBL_LAST_BACK.Controls.Add(this.tableLayoutPanel15, 0, 3);
            this.Q_TBL_LAST_BACK.Controls.Add(this.tableLayoutPanel16, 0, 4);
            this.Q_TBL_LAST_BACK.Controls.Add(this.tableLayoutPanel17, 0, 5);
            this.Q_TBL_LAST_BACK.Controls.Add(this.tableLayoutPanel24, 0, 0);
            this.Q_TBL_LAST_BACK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Q_TBL_LAST_BACK.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Q_TBL_LAST_BACK.Location = new System.Drawing.Point(8, 8);
            this.Q_TBL_LAST_BACK.Name = "Q_TBL_LAST_BACK";
            this.Q_TBL_LAST_BACK.RowCount = 6;
            this.Q_TBL_LAST_BACK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.179654F));
            this.Q_TBL_LAST_BACK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.56407F));
            this.Q_TBL_LAST_BACK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.56407F));
            this.Q_TBL_LAST_BACK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.56407F));
            this.Q_TBL_LAST_BACK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.56407F));
            this.Q_TBL_LAST_BACK.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.56407F));
            this.Q_TBL_LAST_BACK.Size = new System.Drawing.Size(292, 398);
            this.Q_TBL_LAST_BACK.TabIndex = 0;


            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.ColumnCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.Controls.Add(this.doubleBufferPictureBox1, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.doubleBufferPictureBox2, 1, 0);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 31);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(286, 67);
            this.tableLayoutPanel13.TabIndex = 0;
            // 
            // doubleBufferPictureBox1
            // 
            this.doubleBufferPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox1.Image")));
            this.doubleBufferPictureBox1.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferPictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox1.Name = "doubleBufferPictureBox1";
            this.doubleBufferPictureBox1.Size = new System.Drawing.Size(143, 67);
            this.doubleBufferPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox1.TabIndex = 0;
            this.doubleBufferPictureBox1.TabStop = false;
            this.doubleBufferPictureBox1.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox1_SizeChanged);
            this.doubleBufferPictureBox1.Click += new System.EventHandler(this.doubleBufferPictureBox1_Click);
            this.doubleBufferPictureBox1.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox1_MouseLeave);
            this.doubleBufferPictureBox1.MouseHover += new System.EventHandler(this.doubleBufferPictureBox1_MouseHover);
            this.doubleBufferPictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox1_MouseHover);
            // 
            // doubleBufferPictureBox2
            // 
            this.doubleBufferPictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox2.Image")));
            this.doubleBufferPictureBox2.Location = new System.Drawing.Point(143, 0);
            this.doubleBufferPictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox2.Name = "doubleBufferPictureBox2";
            this.doubleBufferPictureBox2.Size = new System.Drawing.Size(143, 67);
            this.doubleBufferPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox2.TabIndex = 1;
            this.doubleBufferPictureBox2.TabStop = false;
            this.doubleBufferPictureBox2.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox2_SizeChanged);
            this.doubleBufferPictureBox2.Click += new System.EventHandler(this.doubleBufferPictureBox2_Click);
            this.doubleBufferPictureBox2.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox2_MouseLeave);
            this.doubleBufferPictureBox2.MouseHover += new System.EventHandler(this.doubleBufferPictureBox2_MouseHover);
            this.doubleBufferPictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox2_MouseHover);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel11.Controls.Add(this.doubleBufferPictureBox3, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.doubleBufferPictureBox4, 1, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 104);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(286, 67);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // doubleBufferPictureBox3
            // 
            this.doubleBufferPictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox3.Image")));
            this.doubleBufferPictureBox3.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferPictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox3.Name = "doubleBufferPictureBox3";
            this.doubleBufferPictureBox3.Size = new System.Drawing.Size(143, 67);
            this.doubleBufferPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox3.TabIndex = 0;
            this.doubleBufferPictureBox3.TabStop = false;
            this.doubleBufferPictureBox3.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox3_SizeChanged);
            this.doubleBufferPictureBox3.Click += new System.EventHandler(this.doubleBufferPictureBox3_Click);
            this.doubleBufferPictureBox3.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox3_MouseLeave);
            this.doubleBufferPictureBox3.MouseHover += new System.EventHandler(this.doubleBufferPictureBox3_MouseHover);
            this.doubleBufferPictureBox3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox3_MouseHover);
            // 
            // doubleBufferPictureBox4
            // 
            this.doubleBufferPictureBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox4.Image")));
            this.doubleBufferPictureBox4.Location = new System.Drawing.Point(143, 0);
            this.doubleBufferPictureBox4.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox4.Name = "doubleBufferPictureBox4";
            this.doubleBufferPictureBox4.Size = new System.Drawing.Size(143, 67);
            this.doubleBufferPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox4.TabIndex = 1;
            this.doubleBufferPictureBox4.TabStop = false;
            this.doubleBufferPictureBox4.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox4_SizeChanged);
            this.doubleBufferPictureBox4.Click += new System.EventHandler(this.doubleBufferPictureBox4_Click);
            this.doubleBufferPictureBox4.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox4_MouseLeave);
            this.doubleBufferPictureBox4.MouseHover += new System.EventHandler(this.doubleBufferPictureBox4_MouseHover);
            this.doubleBufferPictureBox4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox4_MouseHover);
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 2;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.Controls.Add(this.doubleBufferPictureBox5, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.doubleBufferPictureBox6, 1, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(3, 177);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(286, 67);
            this.tableLayoutPanel15.TabIndex = 0;
            // 
            // doubleBufferPictureBox5
            // 
            this.doubleBufferPictureBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox5.Image")));
            this.doubleBufferPictureBox5.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferPictureBox5.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox5.Name = "doubleBufferPictureBox5";
            this.doubleBufferPictureBox5.Size = new System.Drawing.Size(143, 67);
            this.doubleBufferPictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox5.TabIndex = 0;
            this.doubleBufferPictureBox5.TabStop = false;
            this.doubleBufferPictureBox5.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox5_SizeChanged);
            this.doubleBufferPictureBox5.Click += new System.EventHandler(this.doubleBufferPictureBox5_Click);
            this.doubleBufferPictureBox5.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox5_MouseLeave);
            this.doubleBufferPictureBox5.MouseHover += new System.EventHandler(this.doubleBufferPictureBox5_MouseHover);
            this.doubleBufferPictureBox5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox5_MouseHover);
            // 
            // doubleBufferPictureBox6
            // 
            this.doubleBufferPictureBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox6.Image")));
            this.doubleBufferPictureBox6.Location = new System.Drawing.Point(143, 0);
            this.doubleBufferPictureBox6.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox6.Name = "doubleBufferPictureBox6";
            this.doubleBufferPictureBox6.Size = new System.Drawing.Size(143, 67);
            this.doubleBufferPictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox6.TabIndex = 1;
            this.doubleBufferPictureBox6.TabStop = false;
            this.doubleBufferPictureBox6.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox6_SizeChanged);
            this.doubleBufferPictureBox6.Click += new System.EventHandler(this.doubleBufferPictureBox6_Click);
            this.doubleBufferPictureBox6.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox6_MouseLeave);
            this.doubleBufferPictureBox6.MouseHover += new System.EventHandler(this.doubleBufferPictureBox6_MouseHover);
            this.doubleBufferPictureBox6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox6_MouseHover);
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 2;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.Controls.Add(this.doubleBufferPictureBox11, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.doubleBufferPictureBox12, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.doubleBufferPictureBox14, 1, 1);
            this.tableLayoutPanel16.Controls.Add(this.doubleBufferPictureBox13, 1, 0);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(3, 250);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(286, 67);
            this.tableLayoutPanel16.TabIndex = 0;
            // 
            // doubleBufferPictureBox11
            // 
            this.doubleBufferPictureBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox11.Image")));
            this.doubleBufferPictureBox11.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferPictureBox11.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox11.Name = "doubleBufferPictureBox11";
            this.doubleBufferPictureBox11.Size = new System.Drawing.Size(143, 33);
            this.doubleBufferPictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox11.TabIndex = 0;
            this.doubleBufferPictureBox11.TabStop = false;
            this.doubleBufferPictureBox11.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox11_SizeChanged);
            this.doubleBufferPictureBox11.Click += new System.EventHandler(this.doubleBufferPictureBox11_Click);
            this.doubleBufferPictureBox11.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox11_MouseLeave);
            this.doubleBufferPictureBox11.MouseHover += new System.EventHandler(this.doubleBufferPictureBox11_MouseHover);
            this.doubleBufferPictureBox11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox11_MouseHover);
            // 
            // doubleBufferPictureBox12
            // 
            this.doubleBufferPictureBox12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox12.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox12.Image")));
            this.doubleBufferPictureBox12.Location = new System.Drawing.Point(0, 33);
            this.doubleBufferPictureBox12.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox12.Name = "doubleBufferPictureBox12";
            this.doubleBufferPictureBox12.Size = new System.Drawing.Size(143, 34);
            this.doubleBufferPictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox12.TabIndex = 1;
            this.doubleBufferPictureBox12.TabStop = false;
            this.doubleBufferPictureBox12.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox12_SizeChanged);
            this.doubleBufferPictureBox12.Click += new System.EventHandler(this.doubleBufferPictureBox11_Click);
            this.doubleBufferPictureBox12.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox11_MouseLeave);
            this.doubleBufferPictureBox12.MouseHover += new System.EventHandler(this.doubleBufferPictureBox11_MouseHover);
            this.doubleBufferPictureBox12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox11_MouseHover);
            // 
            // doubleBufferPictureBox14
            // 
            this.doubleBufferPictureBox14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox14.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox14.Image")));
            this.doubleBufferPictureBox14.Location = new System.Drawing.Point(143, 33);
            this.doubleBufferPictureBox14.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox14.Name = "doubleBufferPictureBox14";
            this.doubleBufferPictureBox14.Size = new System.Drawing.Size(143, 34);
            this.doubleBufferPictureBox14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox14.TabIndex = 3;
            this.doubleBufferPictureBox14.TabStop = false;
            this.doubleBufferPictureBox14.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox14_SizeChanged);
            this.doubleBufferPictureBox14.Click += new System.EventHandler(this.doubleBufferPictureBox14_Click);
            this.doubleBufferPictureBox14.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox14_MouseLeave);
            this.doubleBufferPictureBox14.MouseHover += new System.EventHandler(this.doubleBufferPictureBox14_MouseHover);
            this.doubleBufferPictureBox14.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox14_MouseHover);
            // 
            // doubleBufferPictureBox13
            // 
            this.doubleBufferPictureBox13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox13.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox13.Image")));
            this.doubleBufferPictureBox13.Location = new System.Drawing.Point(143, 0);
            this.doubleBufferPictureBox13.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferPictureBox13.Name = "doubleBufferPictureBox13";
            this.doubleBufferPictureBox13.Size = new System.Drawing.Size(143, 33);
            this.doubleBufferPictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox13.TabIndex = 2;
            this.doubleBufferPictureBox13.TabStop = false;
            this.doubleBufferPictureBox13.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox13_SizeChanged);
            this.doubleBufferPictureBox13.Click += new System.EventHandler(this.doubleBufferPictureBox13_Click);
            this.doubleBufferPictureBox13.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox13_MouseLeave);
            this.doubleBufferPictureBox13.MouseHover += new System.EventHandler(this.doubleBufferPictureBox13_MouseHover);
            this.doubleBufferPictureBox13.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox13_MouseHover);
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 2;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel17.Controls.Add(this.doubleBufferPictureBox9, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.doubleBufferPictureBox10, 1, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(3, 323);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(286, 72);
            this.tableLayoutPanel17.TabIndex = 0;
            // 
            // doubleBufferPictureBox9
            // 
            this.doubleBufferPictureBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox9.Image")));
            this.doubleBufferPictureBox9.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferPictureBox9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.doubleBufferPictureBox9.Name = "doubleBufferPictureBox9";
            this.doubleBufferPictureBox9.Size = new System.Drawing.Size(143, 70);
            this.doubleBufferPictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox9.TabIndex = 0;
            this.doubleBufferPictureBox9.TabStop = false;
            this.doubleBufferPictureBox9.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox9_SizeChanged);
            this.doubleBufferPictureBox9.Click += new System.EventHandler(this.doubleBufferPictureBox9_Click);
            this.doubleBufferPictureBox9.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox9_MouseLeave);
            this.doubleBufferPictureBox9.MouseHover += new System.EventHandler(this.doubleBufferPictureBox9_MouseHover);
            this.doubleBufferPictureBox9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox9_MouseHover);
            // 
            // doubleBufferPictureBox10
            // 
            this.doubleBufferPictureBox10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox10.Image")));
            this.doubleBufferPictureBox10.Location = new System.Drawing.Point(143, 0);
            this.doubleBufferPictureBox10.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.doubleBufferPictureBox10.Name = "doubleBufferPictureBox10";
            this.doubleBufferPictureBox10.Size = new System.Drawing.Size(143, 70);
            this.doubleBufferPictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.doubleBufferPictureBox10.TabIndex = 1;
            this.doubleBufferPictureBox10.TabStop = false;
            this.doubleBufferPictureBox10.SizeChanged += new System.EventHandler(this.doubleBufferPictureBox10_SizeChanged);
            this.doubleBufferPictureBox10.Click += new System.EventHandler(this.doubleBufferPictureBox10_Click);
            this.doubleBufferPictureBox10.MouseLeave += new System.EventHandler(this.doubleBufferPictureBox10_MouseLeave);
            this.doubleBufferPictureBox10.MouseHover += new System.EventHandler(this.doubleBufferPictureBox10_MouseHover);
            this.doubleBufferPictureBox10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.doubleBufferPictureBox10_MouseHover);
            // 
            // tableLayoutPanel24
            // 
            this.tableLayoutPanel24.ColumnCount = 3;
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 84F));
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel24.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.label10, 1, 0);
            this.tableLayoutPanel24.Controls.Add(this.label11, 2, 0);
            this.tableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel24.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            this.tableLayoutPanel24.RowCount = 1;
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel24.Size = new System.Drawing.Size(286, 22);
            this.tableLayoutPanel24.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(22, 22);
            this.panel5.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label10.Location = new System.Drawing.Point(25, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(234, 22);
            this.label10.TabIndex = 1;
            this.label10.Text = "단말기 제어(위치이동가능)";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(265, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(16, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "X";
            this.label11.Click += new System.EventHandler(this.PIC_MENU_SETUP_Click);

            // 
            // LV_SVR_Panel
            // 
            this.LV_SVR_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LV_SVR_Panel.Controls.Add(this.doubleBufferTableLayoutPanel4);
            this.LV_SVR_Panel.Location = new System.Drawing.Point(783, 31);
            this.LV_SVR_Panel.Name = "LV_SVR_Panel";
            this.LV_SVR_Panel.Size = new System.Drawing.Size(258, 145);
            this.LV_SVR_Panel.TabIndex = 12;
            // 
            // doubleBufferTableLayoutPanel4
            // 
            this.doubleBufferTableLayoutPanel4.AutoSize = true;
            this.doubleBufferTableLayoutPanel4.ColumnCount = 1;
            this.doubleBufferTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferTableLayoutPanel4.Controls.Add(this.tableLayoutPanel25, 0, 0);
            this.doubleBufferTableLayoutPanel4.Controls.Add(this.LV_SVR, 0, 1);
            this.doubleBufferTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferTableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferTableLayoutPanel4.Name = "doubleBufferTableLayoutPanel4";
            this.doubleBufferTableLayoutPanel4.RowCount = 2;
            this.doubleBufferTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.doubleBufferTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.doubleBufferTableLayoutPanel4.Size = new System.Drawing.Size(256, 143);
            this.doubleBufferTableLayoutPanel4.TabIndex = 0;

            // 
            // tableLayoutPanel25
            // 
            this.tableLayoutPanel25.ColumnCount = 3;
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 84F));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel25.Controls.Add(this.panel7, 0, 0);
            this.tableLayoutPanel25.Controls.Add(this.label12, 1, 0);
            this.tableLayoutPanel25.Controls.Add(this.label13, 2, 0);
            this.tableLayoutPanel25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel25.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel25.Name = "tableLayoutPanel25";
            this.tableLayoutPanel25.RowCount = 1;
            this.tableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel25.Size = new System.Drawing.Size(250, 8);
            this.tableLayoutPanel25.TabIndex = 2;
            // 
            // panel7
            // 
            this.panel7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel7.BackgroundImage")));
            this.panel7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(20, 8);
            this.panel7.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label12.Location = new System.Drawing.Point(23, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(204, 8);
            this.label12.TabIndex = 1;
            this.label12.Text = "서버 목록";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(233, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(14, 8);
            this.label13.TabIndex = 2;
            this.label13.Text = "X";
            this.label13.Click += new System.EventHandler(this.label13_Click);

            // 
            // LV_SVR
            // 
            this.LV_SVR.AutoArrange = false;
            this.LV_SVR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LV_SVR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LV_SVR.GridLines = true;
            this.LV_SVR.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV_SVR.Location = new System.Drawing.Point(3, 18);
            this.LV_SVR.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LV_SVR.Name = "LV_SVR";
            this.LV_SVR.Size = new System.Drawing.Size(250, 121);
            this.LV_SVR.TabIndex = 0;
            this.LV_SVR.UseCompatibleStateImageBehavior = false;
            this.LV_SVR.View = System.Windows.Forms.View.Details;
            this.LV_SVR.DoubleClick += new System.EventHandler(this.LV_SVR_DoubleClick);
            this.LV_SVR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LV_SVR_MouseUp);
           
            // 
            // TBL_IT_Panel
            // 
            this.TBL_IT_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TBL_IT_Panel.Controls.Add(this.TBL_IT);
            this.TBL_IT_Panel.Location = new System.Drawing.Point(1071, 100);
            this.TBL_IT_Panel.Name = "TBL_IT_Panel";
            this.TBL_IT_Panel.Size = new System.Drawing.Size(232, 146);
            this.TBL_IT_Panel.TabIndex = 10;
            // 
            // TBL_IT
            // 
            this.TBL_IT.BackColor = System.Drawing.Color.Transparent;
            this.TBL_IT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TBL_IT.ColumnCount = 1;
            this.TBL_IT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TBL_IT.Controls.Add(this.TBL_ITT, 0, 0);
            this.TBL_IT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TBL_IT.Location = new System.Drawing.Point(0, 0);
            this.TBL_IT.Name = "TBL_IT";
            this.TBL_IT.Padding = new System.Windows.Forms.Padding(10, 10, 10, 15);
            this.TBL_IT.RowCount = 1;
            this.TBL_IT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TBL_IT.Size = new System.Drawing.Size(230, 144);
            this.TBL_IT.TabIndex = 8;

            // 
            // TBL_ITT
            // 
            this.TBL_ITT.BackColor = System.Drawing.Color.White;
            this.TBL_ITT.ColumnCount = 1;
            this.TBL_ITT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TBL_ITT.Controls.Add(this.tableLayoutPanel19, 0, 2);
            this.TBL_ITT.Controls.Add(this.TXT_INET_URL, 0, 1);
            this.TBL_ITT.Controls.Add(this.tableLayoutPanel23, 0, 0);
            this.TBL_ITT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TBL_ITT.Location = new System.Drawing.Point(13, 13);
            this.TBL_ITT.Name = "TBL_ITT";
            this.TBL_ITT.RowCount = 3;
            this.TBL_ITT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.TBL_ITT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.35398F));
            this.TBL_ITT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.35398F));
            this.TBL_ITT.Size = new System.Drawing.Size(204, 113);
            this.TBL_ITT.TabIndex = 7;
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.ColumnCount = 2;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 91F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9F));
            this.tableLayoutPanel19.Controls.Add(this.BTN_URL_SEND, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.CBO_URL_SEL, 0, 0);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Location = new System.Drawing.Point(3, 92);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 1;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(198, 18);
            this.tableLayoutPanel19.TabIndex = 1;

            // 
            // BTN_URL_SEND
            // 
            this.BTN_URL_SEND.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_URL_SEND.BackgroundImage")));
            this.BTN_URL_SEND.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_URL_SEND.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_URL_SEND.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_URL_SEND.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_URL_SEND.Location = new System.Drawing.Point(183, 3);
            this.BTN_URL_SEND.Name = "BTN_URL_SEND";
            this.BTN_URL_SEND.Size = new System.Drawing.Size(12, 12);
            this.BTN_URL_SEND.TabIndex = 2;
            this.BTN_URL_SEND.UseVisualStyleBackColor = true;
            this.BTN_URL_SEND.Click += new System.EventHandler(this.BTN_URL_SEND_Click);
            // 
            // CBO_URL_SEL
            // 
            this.CBO_URL_SEL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CBO_URL_SEL.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.CBO_URL_SEL.FormattingEnabled = true;
            this.CBO_URL_SEL.Items.AddRange(new object[] {
            "수업창",
            "크롬",
            "엣지",
            "웨일"});
            this.CBO_URL_SEL.Location = new System.Drawing.Point(3, 3);
            this.CBO_URL_SEL.Name = "CBO_URL_SEL";
            this.CBO_URL_SEL.Size = new System.Drawing.Size(174, 23);
            this.CBO_URL_SEL.TabIndex = 1;
            // 
            // TXT_INET_URL
            // 
            this.TXT_INET_URL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TXT_INET_URL.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TXT_INET_URL.Location = new System.Drawing.Point(3, 70);
            this.TXT_INET_URL.Name = "TXT_INET_URL";
            this.TXT_INET_URL.Size = new System.Drawing.Size(198, 22);
            this.TXT_INET_URL.TabIndex = 0;
            this.TXT_INET_URL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_INET_URL_KeyDown);
            // 
            // tableLayoutPanel23
            // 
            this.tableLayoutPanel23.ColumnCount = 3;
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel23.Controls.Add(this.doubleBufferPictureBox7, 0, 0);
            this.tableLayoutPanel23.Controls.Add(this.label8, 1, 0);
            this.tableLayoutPanel23.Controls.Add(this.label9, 2, 0);
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel23.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 1;
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.Size = new System.Drawing.Size(198, 61);
            this.tableLayoutPanel23.TabIndex = 2;

            // 
            // doubleBufferPictureBox7
            // 
            this.doubleBufferPictureBox7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("doubleBufferPictureBox7.BackgroundImage")));
            this.doubleBufferPictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.doubleBufferPictureBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPictureBox7.Location = new System.Drawing.Point(3, 3);
            this.doubleBufferPictureBox7.Name = "doubleBufferPictureBox7";
            this.doubleBufferPictureBox7.Size = new System.Drawing.Size(53, 55);
            this.doubleBufferPictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.doubleBufferPictureBox7.TabIndex = 2;
            this.doubleBufferPictureBox7.TabStop = false;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label8.Location = new System.Drawing.Point(62, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 61);
            this.label8.TabIndex = 3;
            this.label8.Text = "인터넷주소열기(URL)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(180, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 61);
            this.label9.TabIndex = 4;
            this.label9.Text = "X";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Click += new System.EventHandler(this.label9_Click_1);
            // 
            // splitContainerLeft
            // 
            this.splitContainerLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerLeft.IsSplitterFixed = true;
            this.splitContainerLeft.Location = new System.Drawing.Point(385, 12);
            this.splitContainerLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainerLeft.Name = "splitContainerLeft";
            this.splitContainerLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;

            // 
            // splitContainerLeft.Panel1
            // 
            this.splitContainerLeft.Panel1.ClientSizeChanged += new System.EventHandler(this.splitContainerLeft_Panel1_ClientSizeChanged);
            this.splitContainerLeft.Panel1Collapsed = true;
            // 
            // splitContainerLeft.Panel2
            // 
            this.splitContainerLeft.Panel2.BackColor = System.Drawing.Color.SteelBlue;
            this.splitContainerLeft.Panel2.Controls.Add(this.BTN_MSGLST_DEL);
            this.splitContainerLeft.Panel2.Controls.Add(this.BTN_MSGLST_UNCHECK);
            this.splitContainerLeft.Panel2.Controls.Add(this.BTN_MSGLST_CHECK);
            this.splitContainerLeft.Panel2.Controls.Add(this.BTN_MSGLST_UNCHECKALL);
            this.splitContainerLeft.Panel2.Controls.Add(this.BTN_MSGLST_CHECKALL);
            this.splitContainerLeft.Panel2.Controls.Add(this.BTN_MSGLST_CLEAR);
            this.splitContainerLeft.Panel2.Controls.Add(this.LV_MSGUSER);
            this.splitContainerLeft.Panel2.Controls.Add(this.LB_MSGLST);
            this.splitContainerLeft.Panel2.ClientSizeChanged += new System.EventHandler(this.splitContainerLeft_Panel2_ClientSizeChanged);
            this.splitContainerLeft.Size = new System.Drawing.Size(222, 310);
            this.splitContainerLeft.SplitterDistance = 251;
            this.splitContainerLeft.SplitterWidth = 5;
            this.splitContainerLeft.TabIndex = 0;
            this.splitContainerLeft.Visible = false;

            // 
            // BTN_MSGLST_DEL
            // 
            this.BTN_MSGLST_DEL.Cursor = Cursors.Hand;
            this.BTN_MSGLST_DEL.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.BTN_MSGLST_DEL.Location = new System.Drawing.Point(58, 0);
            this.BTN_MSGLST_DEL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_MSGLST_DEL.Name = "BTN_MSGLST_DEL";
            this.BTN_MSGLST_DEL.Size = new System.Drawing.Size(30, 30);
            this.BTN_MSGLST_DEL.TabIndex = 3;
            this.BTN_MSGLST_DEL.Text = "x";
            this.BTN_MSGLST_DEL.UseVisualStyleBackColor = true;
            this.BTN_MSGLST_DEL.Visible = false;
            this.BTN_MSGLST_DEL.Click += new System.EventHandler(this.BTN_MSGLST_DEL_Click);
            // 
            // BTN_MSGLST_UNCHECK
            // 
            this.BTN_MSGLST_UNCHECK.Cursor = Cursors.Hand;
            this.BTN_MSGLST_UNCHECK.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BTN_MSGLST_UNCHECK.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.BTN_MSGLST_UNCHECK.Location = new System.Drawing.Point(213, 0);
            this.BTN_MSGLST_UNCHECK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_MSGLST_UNCHECK.Name = "BTN_MSGLST_UNCHECK";
            this.BTN_MSGLST_UNCHECK.Size = new System.Drawing.Size(30, 30);
            this.BTN_MSGLST_UNCHECK.TabIndex = 2;
            this.BTN_MSGLST_UNCHECK.Text = "[]";
            this.BTN_MSGLST_UNCHECK.UseVisualStyleBackColor = true;
            this.BTN_MSGLST_UNCHECK.Click += new System.EventHandler(this.BTN_MSGLST_UNCHECK_Click);
            // 
            // BTN_MSGLST_CHECK
            // 
            this.BTN_MSGLST_CHECK.Cursor = Cursors.Hand;
            this.BTN_MSGLST_CHECK.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.BTN_MSGLST_CHECK.Location = new System.Drawing.Point(182, 0);
            this.BTN_MSGLST_CHECK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_MSGLST_CHECK.Name = "BTN_MSGLST_CHECK";
            this.BTN_MSGLST_CHECK.Size = new System.Drawing.Size(30, 30);
            this.BTN_MSGLST_CHECK.TabIndex = 3;
            this.BTN_MSGLST_CHECK.Text = "[v]";
        }
    }
}
