/*
 * Edits a block list of the class mode (sites or apps the PCs block), one entry a line. "전 송"
 * keeps the entries in LIST and closes with OK; the caller saves and sends them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Admin
{
    public class BlockListForm : Form
    {
        public List<string> LIST;

        public BlockListForm(string title, List<string> list)
        {
            InitializeComponent();
            MainForm.SetIconBasedOnOEM(this);
            this.Text = MainForm.MBOXCAPTION + " - " + title;
            this.TXT_LIST.Lines = list.ToArray();
            LIST = list;
        }

        private void BTN_SEND_Click(object sender, EventArgs e)
        {
            LIST = TXT_LIST.Lines.Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.TXT_LIST = new System.Windows.Forms.TextBox();
            this.BTN_SEND = new System.Windows.Forms.Button();
            this.BTN_CLOSE = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "차단할 항목을 한 줄에 하나씩 입력하십시오.";
            // 
            // TXT_LIST
            // 
            this.TXT_LIST.AcceptsReturn = true;
            this.TXT_LIST.Location = new System.Drawing.Point(12, 36);
            this.TXT_LIST.Multiline = true;
            this.TXT_LIST.Name = "TXT_LIST";
            this.TXT_LIST.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TXT_LIST.Size = new System.Drawing.Size(280, 200);
            this.TXT_LIST.TabIndex = 1;
            // 
            // BTN_SEND
            // 
            this.BTN_SEND.Location = new System.Drawing.Point(116, 248);
            this.BTN_SEND.Name = "BTN_SEND";
            this.BTN_SEND.Size = new System.Drawing.Size(85, 29);
            this.BTN_SEND.TabIndex = 2;
            this.BTN_SEND.Text = "전 송";
            this.BTN_SEND.UseVisualStyleBackColor = true;
            this.BTN_SEND.Click += new System.EventHandler(this.BTN_SEND_Click);
            // 
            // BTN_CLOSE
            // 
            this.BTN_CLOSE.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTN_CLOSE.Location = new System.Drawing.Point(207, 248);
            this.BTN_CLOSE.Name = "BTN_CLOSE";
            this.BTN_CLOSE.Size = new System.Drawing.Size(85, 29);
            this.BTN_CLOSE.TabIndex = 3;
            this.BTN_CLOSE.Text = "닫 기";
            this.BTN_CLOSE.UseVisualStyleBackColor = true;
            // 
            // BlockListForm
            // 
            this.AcceptButton = this.BTN_SEND;
            this.CancelButton = this.BTN_CLOSE;
            this.ClientSize = new System.Drawing.Size(304, 289);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TXT_LIST);
            this.Controls.Add(this.BTN_SEND);
            this.Controls.Add(this.BTN_CLOSE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlockListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TXT_LIST;
        private System.Windows.Forms.Button BTN_SEND;
        private System.Windows.Forms.Button BTN_CLOSE;
    }
}
