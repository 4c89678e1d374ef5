/*
 * Sets position, size, text and resource images for the message, folder, quick-control, group-file
 * and menu controls, and wires their event handlers.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using System.Text.Encodings.Web;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

using Microsoft.Web.WebView2.WinForms;


namespace Admin
{
    public partial class MainForm : Form
    {


        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            BTN_MSGLST_CHECK.TabIndex = 2;
            BTN_MSGLST_CHECK.Text = "√";
            BTN_MSGLST_CHECK.UseVisualStyleBackColor = true;
            BTN_MSGLST_CHECK.Click += new System.EventHandler(this.BTN_MSGLST_CHECK_Click);
            // 
            // BTN_MSGLST_UNCHECKALL
            // 
            this.BTN_MSGLST_UNCHECKALL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTN_MSGLST_UNCHECKALL.ForeColor = System.Drawing.Color.DarkOrange;
            this.BTN_MSGLST_UNCHECKALL.Location = new System.Drawing.Point(151, 0);
            this.BTN_MSGLST_UNCHECKALL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_MSGLST_UNCHECKALL.Name = "BTN_MSGLST_UNCHECKALL";
            this.BTN_MSGLST_UNCHECKALL.Size = new System.Drawing.Size(30, 30);
            this.BTN_MSGLST_UNCHECKALL.TabIndex = 2;
            this.BTN_MSGLST_UNCHECKALL.Text = "[]";
            this.BTN_MSGLST_UNCHECKALL.UseVisualStyleBackColor = true;
            this.BTN_MSGLST_UNCHECKALL.Click += new System.EventHandler(this.BTN_MSGLST_UNCHECKALL_Click);
            // 
            // BTN_MSGLST_CHECKALL
            // 
            this.BTN_MSGLST_CHECKALL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTN_MSGLST_CHECKALL.ForeColor = System.Drawing.Color.DarkOrange;
            this.BTN_MSGLST_CHECKALL.Location = new System.Drawing.Point(120, 0);
            this.BTN_MSGLST_CHECKALL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_MSGLST_CHECKALL.Name = "BTN_MSGLST_CHECKALL";
            this.BTN_MSGLST_CHECKALL.Size = new System.Drawing.Size(30, 30);
            this.BTN_MSGLST_CHECKALL.TabIndex = 2;
            this.BTN_MSGLST_CHECKALL.Text = "√";
            this.BTN_MSGLST_CHECKALL.UseVisualStyleBackColor = true;
            this.BTN_MSGLST_CHECKALL.Click += new System.EventHandler(this.BTN_MSGLST_CHECKALL_Click);
            // 
            // BTN_MSGLST_CLEAR
            // 
            this.BTN_MSGLST_CLEAR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTN_MSGLST_CLEAR.ForeColor = System.Drawing.Color.DarkOrange;
            this.BTN_MSGLST_CLEAR.Location = new System.Drawing.Point(89, 0);
            this.BTN_MSGLST_CLEAR.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_MSGLST_CLEAR.Name = "BTN_MSGLST_CLEAR";
            this.BTN_MSGLST_CLEAR.Size = new System.Drawing.Size(30, 30);
            this.BTN_MSGLST_CLEAR.TabIndex = 2;
            this.BTN_MSGLST_CLEAR.Text = "x";
            this.BTN_MSGLST_CLEAR.UseVisualStyleBackColor = true;
            this.BTN_MSGLST_CLEAR.Visible = false;
            this.BTN_MSGLST_CLEAR.Click += new System.EventHandler(this.BTN_MSGLST_CLEAR_Click);
            // 
            // LV_MSGUSER
            // 
            this.LV_MSGUSER.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LV_MSGUSER.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV_MSGUSER.Location = new System.Drawing.Point(38, 66);
            this.LV_MSGUSER.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LV_MSGUSER.Name = "LV_MSGUSER";
            this.LV_MSGUSER.Size = new System.Drawing.Size(199, 158);
            this.LV_MSGUSER.TabIndex = 0;
            this.LV_MSGUSER.UseCompatibleStateImageBehavior = false;
            this.LV_MSGUSER.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LV_MSGUSER_MouseUp);
            // 
            // LB_MSGLST
            // 
            this.LB_MSGLST.BackColor = System.Drawing.Color.Black;
            this.LB_MSGLST.ForeColor = System.Drawing.Color.White;
            this.LB_MSGLST.Location = new System.Drawing.Point(0, 0);
            this.LB_MSGLST.Name = "LB_MSGLST";
            this.LB_MSGLST.Size = new System.Drawing.Size(84, 25);
            this.LB_MSGLST.TabIndex = 1;
            this.LB_MSGLST.Text = "메시지전송";
            this.LB_MSGLST.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFolderName
            // 
            this.txtFolderName.BackColor = System.Drawing.Color.White;
            this.txtFolderName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFolderName.Enabled = false;
            this.txtFolderName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtFolderName.Location = new System.Drawing.Point(26, 188);
            this.txtFolderName.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.Size = new System.Drawing.Size(242, 35);
            this.txtFolderName.TabIndex = 1;
            this.txtFolderName.Visible = false;
            // 
            // PNL_TREEVIEW_LISTVIEW
            // 
            this.PNL_TREEVIEW_LISTVIEW.Location = new System.Drawing.Point(273, 293);
            this.PNL_TREEVIEW_LISTVIEW.Margin = new System.Windows.Forms.Padding(0);
            this.PNL_TREEVIEW_LISTVIEW.Name = "PNL_TREEVIEW_LISTVIEW";
            this.PNL_TREEVIEW_LISTVIEW.Size = new System.Drawing.Size(199, 33);
            this.PNL_TREEVIEW_LISTVIEW.TabIndex = 3;
            this.PNL_TREEVIEW_LISTVIEW.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.851852F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.87037F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.851852F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.87037F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.851852F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.85185F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.851852F));
            this.tableLayoutPanel2.Controls.Add(this.btnFolderDel, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFolderRename, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFolderWrite, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(26, 14);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(242, 53);
            this.tableLayoutPanel2.TabIndex = 0;
            this.tableLayoutPanel2.Visible = false;
            // 
            // btnFolderDel
            // 
            this.btnFolderDel.AutoSize = true;
            this.btnFolderDel.BackColor = System.Drawing.Color.White;
            this.btnFolderDel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFolderDel.BackgroundImage")));
            this.btnFolderDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnFolderDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFolderDel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFolderDel.Enabled = false;
            this.btnFolderDel.FlatAppearance.BorderSize = 0;
            this.btnFolderDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFolderDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnFolderDel.ForeColor = System.Drawing.Color.White;
            this.btnFolderDel.Location = new System.Drawing.Point(161, 1);
            this.btnFolderDel.Margin = new System.Windows.Forms.Padding(1);
            this.btnFolderDel.Name = "btnFolderDel";
            this.btnFolderDel.Size = new System.Drawing.Size(72, 51);
            this.btnFolderDel.TabIndex = 0;
            this.btnFolderDel.UseVisualStyleBackColor = false;
            this.btnFolderDel.Click += new System.EventHandler(this.BtnFolderDel_Click);
            // 
            // btnFolderRename
            // 
            this.btnFolderRename.AutoSize = true;
            this.btnFolderRename.BackColor = System.Drawing.Color.White;
            this.btnFolderRename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFolderRename.BackgroundImage")));
            this.btnFolderRename.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnFolderRename.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFolderRename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFolderRename.Enabled = false;
            this.btnFolderRename.FlatAppearance.BorderSize = 0;
            this.btnFolderRename.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFolderRename.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnFolderRename.ForeColor = System.Drawing.Color.White;
            this.btnFolderRename.Location = new System.Drawing.Point(83, 1);
            this.btnFolderRename.Margin = new System.Windows.Forms.Padding(1);
            this.btnFolderRename.Name = "btnFolderRename";
            this.btnFolderRename.Size = new System.Drawing.Size(72, 51);
            this.btnFolderRename.TabIndex = 0;
            this.btnFolderRename.UseVisualStyleBackColor = false;
            this.btnFolderRename.Click += new System.EventHandler(this.BtnFolderRename_Click);
            // 
            // btnFolderWrite
            // 
            this.btnFolderWrite.AutoSize = true;
            this.btnFolderWrite.BackColor = System.Drawing.Color.White;
            this.btnFolderWrite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFolderWrite.BackgroundImage")));
            this.btnFolderWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnFolderWrite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFolderWrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFolderWrite.Enabled = false;
            this.btnFolderWrite.FlatAppearance.BorderSize = 0;
            this.btnFolderWrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFolderWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnFolderWrite.ForeColor = System.Drawing.Color.White;
            this.btnFolderWrite.Location = new System.Drawing.Point(5, 1);
            this.btnFolderWrite.Margin = new System.Windows.Forms.Padding(1);
            this.btnFolderWrite.Name = "btnFolderWrite";
            this.btnFolderWrite.Size = new System.Drawing.Size(72, 51);
            this.btnFolderWrite.TabIndex = 0;
            this.btnFolderWrite.UseVisualStyleBackColor = false;
            this.btnFolderWrite.Click += new System.EventHandler(this.BtnFolderWrite_Click);
            // 
            // Q_PNL_NEW
            // 
            this.Q_PNL_NEW.Controls.Add(this.GB_TSCR);
            this.Q_PNL_NEW.Controls.Add(this.GB_POWER);
            this.Q_PNL_NEW.Controls.Add(this.GB_FILE);
            this.Q_PNL_NEW.Controls.Add(this.groupBox2);
            this.Q_PNL_NEW.Controls.Add(this.groupBox3);
            this.Q_PNL_NEW.Location = new System.Drawing.Point(304, 41);
            this.Q_PNL_NEW.Name = "Q_PNL_NEW";
            this.Q_PNL_NEW.Size = new System.Drawing.Size(365, 278);
            this.Q_PNL_NEW.TabIndex = 0;
            this.Q_PNL_NEW.Visible = false;
            // 
            // GB_TSCR
            // 
            this.GB_TSCR.Controls.Add(this.BTN_TSCR_SEND);
            this.GB_TSCR.Controls.Add(this.PIC_TSCR_STATE);
            this.GB_TSCR.Controls.Add(this.BTN_TSCR_STOP);
            this.GB_TSCR.Location = new System.Drawing.Point(8, 205);
            this.GB_TSCR.Name = "GB_TSCR";
            this.GB_TSCR.Size = new System.Drawing.Size(350, 64);
            this.GB_TSCR.TabIndex = 7;
            this.GB_TSCR.TabStop = false;
            this.GB_TSCR.Text = "교사화면전송";
            // 
            // BTN_TSCR_SEND
            // 
            this.BTN_TSCR_SEND.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_TSCR_SEND.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_TSCR_SEND.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_TSCR_SEND.Location = new System.Drawing.Point(6, 21);
            this.BTN_TSCR_SEND.Name = "BTN_TSCR_SEND";
            this.BTN_TSCR_SEND.Size = new System.Drawing.Size(30, 34);
            this.BTN_TSCR_SEND.TabIndex = 5;
            this.BTN_TSCR_SEND.Text = "▶";
            this.BTN_TSCR_SEND.UseVisualStyleBackColor = true;
            this.BTN_TSCR_SEND.Click += new System.EventHandler(this.BTN_TSCR_SEND_Click);
            this.BTN_TSCR_SEND.MouseHover += new System.EventHandler(this.BTN_RES_MouseHover);
            // 
            // PIC_TSCR_STATE
            // 
            this.PIC_TSCR_STATE.Location = new System.Drawing.Point(77, 21);
            this.PIC_TSCR_STATE.Name = "PIC_TSCR_STATE";
            this.PIC_TSCR_STATE.Size = new System.Drawing.Size(279, 34);
            this.PIC_TSCR_STATE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_TSCR_STATE.TabIndex = 6;
            this.PIC_TSCR_STATE.TabStop = false;
            this.PIC_TSCR_STATE.Click += new System.EventHandler(this.PIC_TSCR_STATE_Click);
            // 
            // BTN_TSCR_STOP
            // 
            this.BTN_TSCR_STOP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_TSCR_STOP.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_TSCR_STOP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_TSCR_STOP.Location = new System.Drawing.Point(41, 21);
            this.BTN_TSCR_STOP.Name = "BTN_TSCR_STOP";
            this.BTN_TSCR_STOP.Size = new System.Drawing.Size(30, 34);
            this.BTN_TSCR_STOP.TabIndex = 5;
            this.BTN_TSCR_STOP.Text = "■";
            this.BTN_TSCR_STOP.UseVisualStyleBackColor = true;
            this.BTN_TSCR_STOP.Click += new System.EventHandler(this.BTN_TSCR_STOP_Click);
            this.BTN_TSCR_STOP.MouseHover += new System.EventHandler(this.BTN_RES_MouseHover);
            // 
            // GB_POWER
            // 
            this.GB_POWER.Controls.Add(this.BTN_RES);
            this.GB_POWER.Controls.Add(this.BTN_OFF);
            this.GB_POWER.Controls.Add(this.BTN_ON);
            this.GB_POWER.Location = new System.Drawing.Point(7, 142);
            this.GB_POWER.Name = "GB_POWER";
            this.GB_POWER.Size = new System.Drawing.Size(284, 57);
            this.GB_POWER.TabIndex = 5;
            this.GB_POWER.TabStop = false;
            this.GB_POWER.Text = "전원관리";
            // 
            // BTN_RES
            // 
            this.BTN_RES.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_RES.BackgroundImage")));
            this.BTN_RES.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_RES.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_RES.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_RES.Location = new System.Drawing.Point(153, 26);
            this.BTN_RES.Name = "BTN_RES";
            this.BTN_RES.Size = new System.Drawing.Size(68, 25);
            this.BTN_RES.TabIndex = 5;
            this.BTN_RES.UseVisualStyleBackColor = true;
            this.BTN_RES.Click += new System.EventHandler(this.BTN_RES_Click);
            this.BTN_RES.MouseHover += new System.EventHandler(this.BTN_RES_MouseHover);
            // 
            // BTN_OFF
            // 
            this.BTN_OFF.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_OFF.BackgroundImage")));
            this.BTN_OFF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_OFF.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_OFF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OFF.Location = new System.Drawing.Point(79, 26);
            this.BTN_OFF.Name = "BTN_OFF";
            this.BTN_OFF.Size = new System.Drawing.Size(68, 25);
            this.BTN_OFF.TabIndex = 5;
            this.BTN_OFF.UseVisualStyleBackColor = true;
            this.BTN_OFF.Click += new System.EventHandler(this.BTN_OFF_Click);
            this.BTN_OFF.MouseHover += new System.EventHandler(this.BTN_OFF_MouseHover);
            // 
            // BTN_ON
            // 
            this.BTN_ON.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_ON.BackgroundImage")));
            this.BTN_ON.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_ON.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_ON.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_ON.Location = new System.Drawing.Point(6, 26);
            this.BTN_ON.Name = "BTN_ON";
            this.BTN_ON.Size = new System.Drawing.Size(68, 25);
            this.BTN_ON.TabIndex = 5;
            this.BTN_ON.UseVisualStyleBackColor = true;
            this.BTN_ON.Click += new System.EventHandler(this.BTN_ON_Click);
            this.BTN_ON.MouseHover += new System.EventHandler(this.BTN_ON_MouseHover);
            // 
            // GB_FILE
            // 
            this.GB_FILE.Controls.Add(this.BTN_FILE_DEL);
            this.GB_FILE.Controls.Add(this.BTN_FILE_RECEIVE);
            this.GB_FILE.Controls.Add(this.BTN_FILE_SEND);
            this.GB_FILE.Location = new System.Drawing.Point(7, 73);
            this.GB_FILE.Name = "GB_FILE";
            this.GB_FILE.Size = new System.Drawing.Size(284, 64);
            this.GB_FILE.TabIndex = 4;
            this.GB_FILE.TabStop = false;
            this.GB_FILE.Text = "파일관리";
            // 
            // BTN_FILE_DEL
            // 
            this.BTN_FILE_DEL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_FILE_DEL.BackgroundImage")));
            this.BTN_FILE_DEL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_FILE_DEL.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_FILE_DEL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_FILE_DEL.Location = new System.Drawing.Point(153, 25);
            this.BTN_FILE_DEL.Name = "BTN_FILE_DEL";
            this.BTN_FILE_DEL.Size = new System.Drawing.Size(68, 25);
            this.BTN_FILE_DEL.TabIndex = 4;
            this.BTN_FILE_DEL.UseVisualStyleBackColor = true;
            this.BTN_FILE_DEL.Click += new System.EventHandler(this.BTN_FILE_DEL_Click);
            this.BTN_FILE_DEL.MouseHover += new System.EventHandler(this.BTN_FILE_DEL_MouseHover);
            // 
            // BTN_FILE_RECEIVE
            // 
            this.BTN_FILE_RECEIVE.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BTN_FILE_RECEIVE.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_FILE_RECEIVE.BackgroundImage")));
            this.BTN_FILE_RECEIVE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_FILE_RECEIVE.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_FILE_RECEIVE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_FILE_RECEIVE.Location = new System.Drawing.Point(79, 22);
            this.BTN_FILE_RECEIVE.Name = "BTN_FILE_RECEIVE";
            this.BTN_FILE_RECEIVE.Size = new System.Drawing.Size(68, 26);
            this.BTN_FILE_RECEIVE.TabIndex = 4;
            this.BTN_FILE_RECEIVE.UseVisualStyleBackColor = false;
            this.BTN_FILE_RECEIVE.Click += new System.EventHandler(this.BTN_FILE_RECEIVE_Click);
            this.BTN_FILE_RECEIVE.MouseHover += new System.EventHandler(this.BTN_FILE_RECEIVE_MouseHover);
            // 
            // BTN_FILE_SEND
            // 
            this.BTN_FILE_SEND.BackColor = System.Drawing.Color.White;
            this.BTN_FILE_SEND.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_FILE_SEND.BackgroundImage")));
            this.BTN_FILE_SEND.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_FILE_SEND.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_FILE_SEND.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_FILE_SEND.Location = new System.Drawing.Point(11, 25);
            this.BTN_FILE_SEND.Name = "BTN_FILE_SEND";
            this.BTN_FILE_SEND.Size = new System.Drawing.Size(63, 25);
            this.BTN_FILE_SEND.TabIndex = 4;
            this.BTN_FILE_SEND.UseVisualStyleBackColor = false;
            this.BTN_FILE_SEND.Click += new System.EventHandler(this.BTN_FILE_SEND_Click);
            this.BTN_FILE_SEND.MouseHover += new System.EventHandler(this.BTN_FILE_SEND_MouseHover);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BTN_SCR_UNLOCK);
            this.groupBox2.Controls.Add(this.BTN_SCR_LOCK);
            this.groupBox2.Location = new System.Drawing.Point(7, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(175, 64);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "화면";
            // 
            // BTN_SCR_UNLOCK
            // 
            this.BTN_SCR_UNLOCK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_SCR_UNLOCK.BackgroundImage")));
            this.BTN_SCR_UNLOCK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_SCR_UNLOCK.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_SCR_UNLOCK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_SCR_UNLOCK.Location = new System.Drawing.Point(74, 22);
            this.BTN_SCR_UNLOCK.Name = "BTN_SCR_UNLOCK";
            this.BTN_SCR_UNLOCK.Size = new System.Drawing.Size(57, 27);
            this.BTN_SCR_UNLOCK.TabIndex = 3;
            this.BTN_SCR_UNLOCK.UseVisualStyleBackColor = true;
            this.BTN_SCR_UNLOCK.Click += new System.EventHandler(this.BTN_SCR_UNLOCK_Click);
            this.BTN_SCR_UNLOCK.MouseHover += new System.EventHandler(this.BTN_SCR_UNLOCK_MouseHover);
            // 
            // BTN_SCR_LOCK
            // 
            this.BTN_SCR_LOCK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_SCR_LOCK.BackgroundImage")));
            this.BTN_SCR_LOCK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_SCR_LOCK.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_SCR_LOCK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_SCR_LOCK.Location = new System.Drawing.Point(7, 22);
            this.BTN_SCR_LOCK.Name = "BTN_SCR_LOCK";
            this.BTN_SCR_LOCK.Size = new System.Drawing.Size(61, 27);
            this.BTN_SCR_LOCK.TabIndex = 3;
            this.BTN_SCR_LOCK.UseVisualStyleBackColor = true;
            this.BTN_SCR_LOCK.Click += new System.EventHandler(this.Menu_scr_disable_Click);
            this.BTN_SCR_LOCK.MouseHover += new System.EventHandler(this.BTN_SCR_LOCK_MouseHover);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BTN_INET_UNLOCK);
            this.groupBox3.Controls.Add(this.BTN_INET_LOCK);
            this.groupBox3.Location = new System.Drawing.Point(195, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(175, 64);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "수업모드";
            // 
            // BTN_INET_UNLOCK
            // 
            this.BTN_INET_UNLOCK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_INET_UNLOCK.BackgroundImage")));
            this.BTN_INET_UNLOCK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_INET_UNLOCK.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_INET_UNLOCK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_INET_UNLOCK.Location = new System.Drawing.Point(74, 15);
            this.BTN_INET_UNLOCK.Name = "BTN_INET_UNLOCK";
            this.BTN_INET_UNLOCK.Size = new System.Drawing.Size(42, 39);
            this.BTN_INET_UNLOCK.TabIndex = 3;
            this.BTN_INET_UNLOCK.UseVisualStyleBackColor = true;
            this.BTN_INET_UNLOCK.Click += new System.EventHandler(this.BTN_INET_UNLOCK_Click);
            this.BTN_INET_UNLOCK.MouseHover += new System.EventHandler(this.BTN_INET_UNLOCK_MouseHover);
            // 
            // BTN_INET_LOCK
            // 
            this.BTN_INET_LOCK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_INET_LOCK.BackgroundImage")));
            this.BTN_INET_LOCK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BTN_INET_LOCK.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BTN_INET_LOCK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_INET_LOCK.Location = new System.Drawing.Point(15, 15);
            this.BTN_INET_LOCK.Name = "BTN_INET_LOCK";
            this.BTN_INET_LOCK.Size = new System.Drawing.Size(53, 39);
            this.BTN_INET_LOCK.TabIndex = 3;
            this.BTN_INET_LOCK.UseVisualStyleBackColor = true;
            this.BTN_INET_LOCK.Click += new System.EventHandler(this.BTN_INET_LOCK_Click);
            this.BTN_INET_LOCK.MouseHover += new System.EventHandler(this.BTN_INET_LOCK_MouseHover);
            // 
            // GROUP_B
            // 
            this.GROUP_B.Location = new System.Drawing.Point(35, 215);
            this.GROUP_B.Name = "GROUP_B";
            this.GROUP_B.Size = new System.Drawing.Size(365, 89);
            this.GROUP_B.TabIndex = 3;
            this.GROUP_B.TabStop = false;
            this.GROUP_B.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(440, 44);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(336, 461);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.Q_PNL);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(328, 435);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Quick메뉴";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.SizeChanged += new System.EventHandler(this.TabPage1_SizeChanged);
            // 
            // Q_PNL
            // 
            this.Q_PNL.BackColor = System.Drawing.Color.White;
            this.Q_PNL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Q_PNL.Location = new System.Drawing.Point(3, 3);
            this.Q_PNL.Name = "Q_PNL";
            this.Q_PNL.Size = new System.Drawing.Size(322, 429);
            this.Q_PNL.TabIndex = 4;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.doubleBufferTableLayoutPanel3);
            this.tabPage2.Controls.Add(this.doubleBufferTableLayoutPanel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(328, 435);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "그룹설정";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.SizeChanged += new System.EventHandler(this.TabPage2_SizeChanged);
            // 
            // doubleBufferTableLayoutPanel3
            // 
            this.doubleBufferTableLayoutPanel3.ColumnCount = 1;
            this.doubleBufferTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferTableLayoutPanel3.Controls.Add(this.TV_GROUP, 0, 1);
            this.doubleBufferTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferTableLayoutPanel3.Location = new System.Drawing.Point(3, 34);
            this.doubleBufferTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(1);
            this.doubleBufferTableLayoutPanel3.Name = "doubleBufferTableLayoutPanel3";
            this.doubleBufferTableLayoutPanel3.RowCount = 2;
            this.doubleBufferTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.doubleBufferTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferTableLayoutPanel3.Size = new System.Drawing.Size(322, 398);
            this.doubleBufferTableLayoutPanel3.TabIndex = 7;
            // 
            // TV_GROUP
            // 
            this.TV_GROUP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TV_GROUP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TV_GROUP.HideSelection = false;
            this.TV_GROUP.Location = new System.Drawing.Point(3, 5);
            this.TV_GROUP.Name = "TV_GROUP";
            this.TV_GROUP.Size = new System.Drawing.Size(316, 390);
            this.TV_GROUP.TabIndex = 1;
            this.TV_GROUP.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TV_GROUP_MouseClick);
            this.TV_GROUP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TV_GROUP_MouseUp);
            // 
            // doubleBufferTableLayoutPanel2
            // 
            this.doubleBufferTableLayoutPanel2.AutoSize = true;
            this.doubleBufferTableLayoutPanel2.ColumnCount = 4;
            this.doubleBufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.doubleBufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.doubleBufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.doubleBufferTableLayoutPanel2.Controls.Add(this.LB_GROUPFILE, 0, 0);
            this.doubleBufferTableLayoutPanel2.Controls.Add(this.CB_GROUP, 1, 0);
            this.doubleBufferTableLayoutPanel2.Controls.Add(this.BTN_GROUPFILE_DEL, 3, 0);
            this.doubleBufferTableLayoutPanel2.Controls.Add(this.BTN_GROUPFILE_ADD, 2, 0);
            this.doubleBufferTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.doubleBufferTableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.doubleBufferTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.doubleBufferTableLayoutPanel2.Name = "doubleBufferTableLayoutPanel2";
            this.doubleBufferTableLayoutPanel2.RowCount = 1;
            this.doubleBufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.doubleBufferTableLayoutPanel2.Size = new System.Drawing.Size(322, 31);
            this.doubleBufferTableLayoutPanel2.TabIndex = 6;
            // 
            // LB_GROUPFILE
            // 
            this.LB_GROUPFILE.AutoSize = true;
            this.LB_GROUPFILE.Dock = System.Windows.Forms.DockStyle.Left;
            this.LB_GROUPFILE.ForeColor = System.Drawing.Color.Black;
            this.LB_GROUPFILE.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LB_GROUPFILE.Location = new System.Drawing.Point(3, 0);
            this.LB_GROUPFILE.Name = "LB_GROUPFILE";
            this.LB_GROUPFILE.Size = new System.Drawing.Size(62, 31);
            this.LB_GROUPFILE.TabIndex = 5;
            this.LB_GROUPFILE.Text = " 그룹파일";
            this.LB_GROUPFILE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CB_GROUP
            // 
            this.CB_GROUP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CB_GROUP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CB_GROUP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_GROUP.FormattingEnabled = true;
            this.CB_GROUP.Location = new System.Drawing.Point(71, 4);
            this.CB_GROUP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CB_GROUP.Name = "CB_GROUP";
            this.CB_GROUP.Size = new System.Drawing.Size(198, 20);
            this.CB_GROUP.TabIndex = 0;
            this.CB_GROUP.SelectionChangeCommitted += new System.EventHandler(this.CB_GROUP_SelectionChangeCommitted);
            // 
            // BTN_GROUPFILE_DEL
            // 
            this.BTN_GROUPFILE_DEL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTN_GROUPFILE_DEL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_GROUPFILE_DEL.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.BTN_GROUPFILE_DEL.Location = new System.Drawing.Point(297, 4);
            this.BTN_GROUPFILE_DEL.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.BTN_GROUPFILE_DEL.Name = "BTN_GROUPFILE_DEL";
            this.BTN_GROUPFILE_DEL.Size = new System.Drawing.Size(25, 23);
            this.BTN_GROUPFILE_DEL.TabIndex = 4;
            this.BTN_GROUPFILE_DEL.Text = "-";
            this.BTN_GROUPFILE_DEL.UseVisualStyleBackColor = true;
            this.BTN_GROUPFILE_DEL.Click += new System.EventHandler(this.BTN_GROUPFILE_DEL_Click);
            // 
            // BTN_GROUPFILE_ADD
            // 
            this.BTN_GROUPFILE_ADD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BTN_GROUPFILE_ADD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BTN_GROUPFILE_ADD.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.BTN_GROUPFILE_ADD.Location = new System.Drawing.Point(272, 4);
            this.BTN_GROUPFILE_ADD.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.BTN_GROUPFILE_ADD.Name = "BTN_GROUPFILE_ADD";
            this.BTN_GROUPFILE_ADD.Size = new System.Drawing.Size(25, 23);
            this.BTN_GROUPFILE_ADD.TabIndex = 3;
            this.BTN_GROUPFILE_ADD.Text = "+";
            this.BTN_GROUPFILE_ADD.UseVisualStyleBackColor = true;
            this.BTN_GROUPFILE_ADD.Click += new System.EventHandler(this.BTN_GROUPFILE_ADD_Click);
            // 
            // ED_MSGUSERTMP
            // 
            this.ED_MSGUSERTMP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ED_MSGUSERTMP.Location = new System.Drawing.Point(179, 346);
            this.ED_MSGUSERTMP.Name = "ED_MSGUSERTMP";
            this.ED_MSGUSERTMP.Size = new System.Drawing.Size(239, 25);
            this.ED_MSGUSERTMP.TabIndex = 6;
            this.ED_MSGUSERTMP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ED_MSGUSERTMP.Visible = false;
            // 
            // CK_MSGALARM
            // 
            this.CK_MSGALARM.AutoSize = true;
            this.CK_MSGALARM.BackColor = System.Drawing.Color.Transparent;
            this.CK_MSGALARM.Location = new System.Drawing.Point(45, 324);
            this.CK_MSGALARM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CK_MSGALARM.Name = "CK_MSGALARM";
            this.CK_MSGALARM.Size = new System.Drawing.Size(50, 16);
            this.CK_MSGALARM.TabIndex = 5;
            this.CK_MSGALARM.Text = "알림";
            this.CK_MSGALARM.UseVisualStyleBackColor = true;
            this.CK_MSGALARM.CheckedChanged += new System.EventHandler(this.CK_MSGUSERTMP_CheckedChanged);
            // 
            // CK_MSGUSERTMP
            // 
            this.CK_MSGUSERTMP.AutoSize = true;
            this.CK_MSGUSERTMP.Location = new System.Drawing.Point(26, 351);
            this.CK_MSGUSERTMP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CK_MSGUSERTMP.Name = "CK_MSGUSERTMP";
            this.CK_MSGUSERTMP.Size = new System.Drawing.Size(76, 16);
            this.CK_MSGUSERTMP.TabIndex = 5;
            this.CK_MSGUSERTMP.Text = "임시전송";
            this.CK_MSGUSERTMP.UseVisualStyleBackColor = true;
            this.CK_MSGUSERTMP.Visible = false;
            this.CK_MSGUSERTMP.CheckedChanged += new System.EventHandler(this.CK_MSGUSERTMP_CheckedChanged);
            // 
            // RT_CHATMSGFRAME
            // 
            this.RT_CHATMSGFRAME.BackColor = System.Drawing.SystemColors.Window;
            this.RT_CHATMSGFRAME.Controls.Add(this.RT_CHATMSG);
            this.RT_CHATMSGFRAME.Location = new System.Drawing.Point(54, 44);
            this.RT_CHATMSGFRAME.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.RT_CHATMSGFRAME.Name = "RT_CHATMSGFRAME";
            this.RT_CHATMSGFRAME.Size = new System.Drawing.Size(200, 125);
            this.RT_CHATMSGFRAME.TabIndex = 4;
            // 
            // RT_CHATMSG
            // 
            this.RT_CHATMSG.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RT_CHATMSG.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RT_CHATMSG.HideSelection = false;
            this.RT_CHATMSG.Location = new System.Drawing.Point(42, 30);
            this.RT_CHATMSG.Margin = new System.Windows.Forms.Padding(10, 12, 10, 12);
            this.RT_CHATMSG.Name = "RT_CHATMSG";
            this.RT_CHATMSG.Size = new System.Drawing.Size(134, 78);
            this.RT_CHATMSG.TabIndex = 0;
            this.RT_CHATMSG.Text = "";
            this.RT_CHATMSG.WordWrap = false;
            this.RT_CHATMSG.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.RT_CHATMSG_LinkClicked);
            this.RT_CHATMSG.DoubleClick += new System.EventHandler(this.RT_CHATMSG_DoubleClick);
            this.RT_CHATMSG.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RT_CHATMSG_KeyDown);
            this.RT_CHATMSG.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RT_CHATMSG_KeyPress);
            this.RT_CHATMSG.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RT_CHATMSG_KeyUp);
            this.RT_CHATMSG.MouseEnter += new System.EventHandler(this.RT_CHATMSG_MouseEnter);
            this.RT_CHATMSG.MouseLeave += new System.EventHandler(this.RT_CHATMSG_MouseLeave);
            this.RT_CHATMSG.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RT_CHATMSG_MouseMove);
            this.RT_CHATMSG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RT_CHATMSG_MouseUp);
            // 
            // TB_MSGEDITFRAME
            // 
            this.TB_MSGEDITFRAME.BackColor = System.Drawing.SystemColors.Window;
            this.TB_MSGEDITFRAME.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TB_MSGEDITFRAME.Controls.Add(this.TB_MSGEDIT);
            this.TB_MSGEDITFRAME.Location = new System.Drawing.Point(26, 396);
            this.TB_MSGEDITFRAME.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TB_MSGEDITFRAME.Name = "TB_MSGEDITFRAME";
            this.TB_MSGEDITFRAME.Size = new System.Drawing.Size(226, 34);
            this.TB_MSGEDITFRAME.TabIndex = 3;
            // 
            // TB_MSGEDIT
            // 
            this.TB_MSGEDIT.AcceptsTab = true;
            this.TB_MSGEDIT.BackColor = System.Drawing.SystemColors.Window;
            this.TB_MSGEDIT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TB_MSGEDIT.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TB_MSGEDIT.Location = new System.Drawing.Point(39, 10);
            this.TB_MSGEDIT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TB_MSGEDIT.Multiline = true;
            this.TB_MSGEDIT.Name = "TB_MSGEDIT";
            this.TB_MSGEDIT.Size = new System.Drawing.Size(71, 21);
            this.TB_MSGEDIT.TabIndex = 1;
            this.TB_MSGEDIT.WordWrap = false;
            this.TB_MSGEDIT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TB_MSGEDIT_KeyDown);
            // 
            // BTN_MSGSEND
            // 
            this.BTN_MSGSEND.Font = new System.Drawing.Font("돋움체", 6.75F);
            this.BTN_MSGSEND.Location = new System.Drawing.Point(273, 410);
            this.BTN_MSGSEND.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BTN_MSGSEND.Name = "BTN_MSGSEND";
            this.BTN_MSGSEND.Size = new System.Drawing.Size(38, 32);
            this.BTN_MSGSEND.TabIndex = 2;
            this.BTN_MSGSEND.Text = "◀";
            this.BTN_MSGSEND.UseVisualStyleBackColor = true;
            this.BTN_MSGSEND.Click += new System.EventHandler(this.BTN_MSGSEND_Click);

            // menu
            // 
            this.menu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.서버SToolStripMenuItem,
            this.컴퓨터CToolStripMenuItem,
            this.그룹파일ToolStripMenuItem,
            this.그룹GToolStripMenuItem,
            this.사용자UToolStripMenuItem,
            this.문자전송TToolStripMenuItem,
            this.파일송수신SToolStripMenuItem,
            this.toolStripMenuItem1,
            this.화면차단NToolStripMenuItem,
            this.원격제어ToolStripMenuItem,
            this.menu_client_detail,
            this.menu_coding,
            this.빠른실행ToolStripMenuItem,
            this.menu_client_icon});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(1516, 25);
            this.menu.TabIndex = 1;
            this.menu.MenuActivate += new System.EventHandler(this.Menu_MenuActivate);
            this.서버SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_server_run,
            this.menu_server_stop,
            this.toolStripSeparator3,
            this.menu_config,
            this.menu_site_reg,
            this.toolStripSeparator6,
            this.menu_appexit,
            this.버전정보ToolStripMenuItem});
            this.서버SToolStripMenuItem.Name = "서버SToolStripMenuItem";
            this.서버SToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.서버SToolStripMenuItem.Text = "프로그램(&P)";
            this.menu_server_run.Name = "menu_server_run";
            this.menu_server_run.Size = new System.Drawing.Size(165, 22);
            this.menu_server_run.Text = "매니저 시작(&S)";
            this.menu_server_run.Click += new System.EventHandler(this.Menu_server_run_Click);
            this.menu_server_stop.Name = "menu_server_stop";
            this.menu_server_stop.Size = new System.Drawing.Size(165, 22);
            this.menu_server_stop.Text = "매니저 중지(&T)";
            this.menu_server_stop.Click += new System.EventHandler(this.Menu_server_stop_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(162, 6);
            this.menu_config.Name = "menu_config";
            this.menu_config.Size = new System.Drawing.Size(165, 22);
            this.menu_config.Text = "환경 설정(&S)";
            this.menu_config.Click += new System.EventHandler(this.Menu_config_Click);
            this.menu_site_reg.Name = "menu_site_reg";
            this.menu_site_reg.Size = new System.Drawing.Size(165, 22);
            this.menu_site_reg.Text = "지역 등록(&X)";
            this.menu_site_reg.Click += new System.EventHandler(this.Menu_site_reg_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(162, 6);
            this.menu_appexit.Name = "menu_appexit";
            this.menu_appexit.Size = new System.Drawing.Size(165, 22);
            this.menu_appexit.Text = "프로그램 종료(&X)";
            this.menu_appexit.Click += new System.EventHandler(this.Menu_appexit_Click);
            this.버전정보ToolStripMenuItem.Enabled = false;
            this.버전정보ToolStripMenuItem.Name = "버전정보ToolStripMenuItem";
            this.버전정보ToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.버전정보ToolStripMenuItem.Text = "버전정보";
            // 
            // 컴퓨터CToolStripMenuItem
            // 
            this.컴퓨터CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_power_on,
            this.menu_power_off,
            this.toolStripSeparator2,
            this.menu_inet_enable,
            this.menu_inet_disable,
            this.toolStripSeparator1,
            this.menu_server_add,
            this.menu_server_edit,
            this.menu_server_del});
            this.컴퓨터CToolStripMenuItem.Name = "컴퓨터CToolStripMenuItem";
            this.컴퓨터CToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
            this.컴퓨터CToolStripMenuItem.Text = "서버 컴퓨터(&C)";
            this.컴퓨터CToolStripMenuItem.Visible = false;
            this.menu_power_on.Name = "menu_power_on";
            this.menu_power_on.Size = new System.Drawing.Size(157, 22);
            this.menu_power_on.Text = "전원 켜기(&O)";
            this.menu_power_on.Click += new System.EventHandler(this.Menu_power_on_Click);
            this.menu_power_off.Name = "menu_power_off";
            this.menu_power_off.Size = new System.Drawing.Size(157, 22);
            this.menu_power_off.Text = "전원 끄기(&F)";
            this.menu_power_off.Click += new System.EventHandler(this.Menu_power_off_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
        }
    }
}
