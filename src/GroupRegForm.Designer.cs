namespace Admin
{
    partial class GroupRegForm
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CGROUPNAME = new System.Windows.Forms.TextBox();
            this.CGRPFILE = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.BTN_REG = new System.Windows.Forms.Button();
            this.BTN_CLOSE = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CGROUPNAME);
            this.groupBox1.Controls.Add(this.CGRPFILE);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(280, 120);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "그룹";
            // 
            // CGROUPNAME
            // 
            this.CGROUPNAME.Location = new System.Drawing.Point(79, 36);
            this.CGROUPNAME.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CGROUPNAME.Name = "CGROUPNAME";
            this.CGROUPNAME.Size = new System.Drawing.Size(181, 23);
            this.CGROUPNAME.TabIndex = 3;
            // 
            // CGRPFILE
            // 
            this.CGRPFILE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CGRPFILE.Location = new System.Drawing.Point(79, 68);
            this.CGRPFILE.Name = "CGRPFILE";
            this.CGRPFILE.Size = new System.Drawing.Size(180, 31);
            this.CGRPFILE.TabIndex = 2;
            this.CGRPFILE.Text = "CGRPFILE";
            this.CGRPFILE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "그룹이름";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "그룹파일";
            // 
            // BTN_REG
            // 
            this.BTN_REG.Location = new System.Drawing.Point(66, 152);
            this.BTN_REG.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_REG.Name = "BTN_REG";
            this.BTN_REG.Size = new System.Drawing.Size(85, 29);
            this.BTN_REG.TabIndex = 1;
            this.BTN_REG.Text = "등 록";
            this.BTN_REG.UseVisualStyleBackColor = true;
            this.BTN_REG.Click += new System.EventHandler(this.BTN_REG_Click);
            // 
            // BTN_CLOSE
            // 
            this.BTN_CLOSE.Location = new System.Drawing.Point(157, 152);
            this.BTN_CLOSE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_CLOSE.Name = "BTN_CLOSE";
            this.BTN_CLOSE.Size = new System.Drawing.Size(85, 29);
            this.BTN_CLOSE.TabIndex = 2;
            this.BTN_CLOSE.Text = "닫 기";
            this.BTN_CLOSE.UseVisualStyleBackColor = true;
            this.BTN_CLOSE.Click += new System.EventHandler(this.BTN_CLOSE_Click);
            // 
            // GroupRegForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(304, 194);
            this.Controls.Add(this.BTN_CLOSE);
            this.Controls.Add(this.BTN_REG);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupRegForm";
            this.Text = " ";
            this.Load += new System.EventHandler(this.GroupRegForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox CGROUPNAME;
        private System.Windows.Forms.Label CGRPFILE;
        private System.Windows.Forms.Button BTN_REG;
        private System.Windows.Forms.Button BTN_CLOSE;
    }
}
