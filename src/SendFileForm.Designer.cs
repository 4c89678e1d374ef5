namespace Admin
{
    partial class SendFileForm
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
            this.LB_TARGET = new System.Windows.Forms.Label();
            this.LV_FILE = new System.Windows.Forms.ListView();
            this.COL_NAME = new System.Windows.Forms.ColumnHeader();
            this.COL_PATH = new System.Windows.Forms.ColumnHeader();
            this.LB_RRPATH = new System.Windows.Forms.Label();
            this.TB_RRPATH = new System.Windows.Forms.TextBox();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_CLOSE = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_TARGET
            // 
            this.LB_TARGET.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LB_TARGET.Location = new System.Drawing.Point(12, 12);
            this.LB_TARGET.Name = "LB_TARGET";
            this.LB_TARGET.Size = new System.Drawing.Size(460, 40);
            this.LB_TARGET.TabIndex = 0;
            this.LB_TARGET.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LV_FILE
            // 
            this.LV_FILE.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.COL_NAME, this.COL_PATH });
            this.LV_FILE.FullRowSelect = true;
            this.LV_FILE.GridLines = true;
            this.LV_FILE.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV_FILE.Location = new System.Drawing.Point(12, 60);
            this.LV_FILE.Name = "LV_FILE";
            this.LV_FILE.Size = new System.Drawing.Size(460, 200);
            this.LV_FILE.TabIndex = 1;
            this.LV_FILE.UseCompatibleStateImageBehavior = false;
            this.LV_FILE.View = System.Windows.Forms.View.Details;
            // 
            // COL_NAME
            // 
            this.COL_NAME.Text = "파일";
            this.COL_NAME.Width = 160;
            // 
            // COL_PATH
            // 
            this.COL_PATH.Text = "보낼 위치";
            this.COL_PATH.Width = 280;
            // 
            // LB_RRPATH
            // 
            this.LB_RRPATH.AutoSize = true;
            this.LB_RRPATH.Location = new System.Drawing.Point(12, 274);
            this.LB_RRPATH.Name = "LB_RRPATH";
            this.LB_RRPATH.Size = new System.Drawing.Size(120, 15);
            this.LB_RRPATH.TabIndex = 2;
            this.LB_RRPATH.Text = "받은파일 아래 폴더";
            // 
            // TB_RRPATH
            // 
            this.TB_RRPATH.Location = new System.Drawing.Point(140, 270);
            this.TB_RRPATH.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TB_RRPATH.Name = "TB_RRPATH";
            this.TB_RRPATH.Size = new System.Drawing.Size(332, 23);
            this.TB_RRPATH.TabIndex = 3;
            this.TB_RRPATH.TextChanged += new System.EventHandler(this.TB_RRPATH_TextChanged);
            // 
            // BTN_OK
            // 
            this.BTN_OK.Location = new System.Drawing.Point(281, 306);
            this.BTN_OK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(92, 31);
            this.BTN_OK.TabIndex = 4;
            this.BTN_OK.Text = "보내기";
            this.BTN_OK.UseVisualStyleBackColor = true;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_CLOSE
            // 
            this.BTN_CLOSE.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTN_CLOSE.Location = new System.Drawing.Point(380, 306);
            this.BTN_CLOSE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_CLOSE.Name = "BTN_CLOSE";
            this.BTN_CLOSE.Size = new System.Drawing.Size(92, 31);
            this.BTN_CLOSE.TabIndex = 5;
            this.BTN_CLOSE.Text = "닫  기";
            this.BTN_CLOSE.UseVisualStyleBackColor = true;
            // 
            // SendFileForm
            // 
            this.AcceptButton = this.BTN_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.BTN_CLOSE;
            this.ClientSize = new System.Drawing.Size(484, 350);
            this.Controls.Add(this.BTN_CLOSE);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.TB_RRPATH);
            this.Controls.Add(this.LB_RRPATH);
            this.Controls.Add(this.LV_FILE);
            this.Controls.Add(this.LB_TARGET);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendFileForm";
            this.Text = " ";
            this.Load += new System.EventHandler(this.SendFileForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LB_TARGET;
        private System.Windows.Forms.ListView LV_FILE;
        private System.Windows.Forms.ColumnHeader COL_NAME;
        private System.Windows.Forms.ColumnHeader COL_PATH;
        private System.Windows.Forms.Label LB_RRPATH;
        private System.Windows.Forms.TextBox TB_RRPATH;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_CLOSE;
    }
}
