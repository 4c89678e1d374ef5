namespace Admin
{
    partial class GroupFileRegForm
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
            this.CGRPNAME = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BTN_REG = new System.Windows.Forms.Button();
            this.BTN_CLOSE = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CGRPNAME);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(19, 21);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(319, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "그룹파일 정보";
            // 
            // CGRPNAME
            // 
            this.CGRPNAME.Location = new System.Drawing.Point(117, 35);
            this.CGRPNAME.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CGRPNAME.Name = "CGRPNAME";
            this.CGRPNAME.Size = new System.Drawing.Size(173, 23);
            this.CGRPNAME.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "그룹파일 이름";
            // 
            // BTN_REG
            // 
            this.BTN_REG.Location = new System.Drawing.Point(80, 129);
            this.BTN_REG.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_REG.Name = "BTN_REG";
            this.BTN_REG.Size = new System.Drawing.Size(93, 30);
            this.BTN_REG.TabIndex = 1;
            this.BTN_REG.Text = "등 록";
            this.BTN_REG.UseVisualStyleBackColor = true;
            this.BTN_REG.Click += new System.EventHandler(this.BTN_REG_Click);
            // 
            // BTN_CLOSE
            // 
            this.BTN_CLOSE.Location = new System.Drawing.Point(186, 129);
            this.BTN_CLOSE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_CLOSE.Name = "BTN_CLOSE";
            this.BTN_CLOSE.Size = new System.Drawing.Size(93, 30);
            this.BTN_CLOSE.TabIndex = 2;
            this.BTN_CLOSE.Text = "닫 기";
            this.BTN_CLOSE.UseVisualStyleBackColor = true;
            this.BTN_CLOSE.Click += new System.EventHandler(this.BTN_CLOSE_Click);
            // 
            // GroupFileRegForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(361, 174);
            this.Controls.Add(this.BTN_CLOSE);
            this.Controls.Add(this.BTN_REG);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupFileRegForm";
            this.Text = " ";
            this.Load += new System.EventHandler(this.GroupFileRegForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox CGRPNAME;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BTN_REG;
        private System.Windows.Forms.Button BTN_CLOSE;
    }
}
