using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataLink.Custom
{
    partial class UartFastUpgradeView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.CbFirmware = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RUIDBox1 = new System.Windows.Forms.TextBox();
            this.CbCh1 = new System.Windows.Forms.CheckBox();
            this.TbController5 = new System.Windows.Forms.TextBox();
            this.TbHardware2 = new System.Windows.Forms.TextBox();
            this.TbSoftware2 = new System.Windows.Forms.TextBox();
            this.TbController1 = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.RUIDBox2 = new System.Windows.Forms.TextBox();
            this.CbCh2 = new System.Windows.Forms.CheckBox();
            this.TbController2 = new System.Windows.Forms.TextBox();
            this.TbSoftware1 = new System.Windows.Forms.TextBox();
            this.UIDBox1 = new System.Windows.Forms.TextBox();
            this.UIDBox2 = new System.Windows.Forms.TextBox();
            this.BtnScan = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.RUIDBox7 = new System.Windows.Forms.TextBox();
            this.CbCh7 = new System.Windows.Forms.CheckBox();
            this.UIDBox7 = new System.Windows.Forms.TextBox();
            this.TbController7 = new System.Windows.Forms.TextBox();
            this.TbHardware7 = new System.Windows.Forms.TextBox();
            this.TbSoftware7 = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.RUIDBox8 = new System.Windows.Forms.TextBox();
            this.UIDBox8 = new System.Windows.Forms.TextBox();
            this.CbCh8 = new System.Windows.Forms.CheckBox();
            this.TbController8 = new System.Windows.Forms.TextBox();
            this.TbHardware8 = new System.Windows.Forms.TextBox();
            this.TbSoftware8 = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.RUIDBox6 = new System.Windows.Forms.TextBox();
            this.CbCh6 = new System.Windows.Forms.CheckBox();
            this.TbController6 = new System.Windows.Forms.TextBox();
            this.UIDBox6 = new System.Windows.Forms.TextBox();
            this.TbHardware6 = new System.Windows.Forms.TextBox();
            this.TbSoftware6 = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.RUIDBox3 = new System.Windows.Forms.TextBox();
            this.CbCh3 = new System.Windows.Forms.CheckBox();
            this.TbController3 = new System.Windows.Forms.TextBox();
            this.TbHardware3 = new System.Windows.Forms.TextBox();
            this.TbSoftware3 = new System.Windows.Forms.TextBox();
            this.UIDBox3 = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.RUIDBox5 = new System.Windows.Forms.TextBox();
            this.CbCh5 = new System.Windows.Forms.CheckBox();
            this.TbHardware1 = new System.Windows.Forms.TextBox();
            this.TbHardware5 = new System.Windows.Forms.TextBox();
            this.UIDBox5 = new System.Windows.Forms.TextBox();
            this.TbSoftware5 = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.RUIDBox4 = new System.Windows.Forms.TextBox();
            this.CbCh4 = new System.Windows.Forms.CheckBox();
            this.TbController4 = new System.Windows.Forms.TextBox();
            this.TbHardware4 = new System.Windows.Forms.TextBox();
            this.TbSoftware4 = new System.Windows.Forms.TextBox();
            this.UIDBox4 = new System.Windows.Forms.TextBox();
            this.groupBox3.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.AutoSize = true;
            this.groupBox3.Controls.Add(this.panel11);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1264, 481);
            this.groupBox3.TabIndex = 36;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "设备信息";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panel14);
            this.panel11.Controls.Add(this.panel9);
            this.panel11.Controls.Add(this.panel10);
            this.panel11.Controls.Add(this.BtnUpdate);
            this.panel11.Controls.Add(this.panel1);
            this.panel11.Controls.Add(this.panel2);
            this.panel11.Controls.Add(this.BtnScan);
            this.panel11.Controls.Add(this.panel8);
            this.panel11.Controls.Add(this.panel3);
            this.panel11.Controls.Add(this.panel7);
            this.panel11.Controls.Add(this.panel4);
            this.panel11.Controls.Add(this.panel6);
            this.panel11.Controls.Add(this.panel5);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(3, 21);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1258, 457);
            this.panel11.TabIndex = 60;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.textBox1);
            this.panel14.Controls.Add(this.label15);
            this.panel14.Location = new System.Drawing.Point(212, 404);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(941, 39);
            this.panel14.TabIndex = 62;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(332, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(414, 25);
            this.textBox1.TabIndex = 62;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(67, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(247, 15);
            this.label15.TabIndex = 61;
            this.label15.Text = "当前固件对应设备类型、硬件版本：";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label6);
            this.panel9.Controls.Add(this.label2);
            this.panel9.Controls.Add(this.label3);
            this.panel9.Controls.Add(this.label4);
            this.panel9.Controls.Add(this.label1);
            this.panel9.Location = new System.Drawing.Point(3, 12);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1246, 37);
            this.panel9.TabIndex = 54;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.Location = new System.Drawing.Point(833, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 25);
            this.label6.TabIndex = 61;
            this.label6.Text = "通讯版本";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.Location = new System.Drawing.Point(151, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 25);
            this.label2.TabIndex = 0;
            this.label2.Text = "设备类型";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.Location = new System.Drawing.Point(363, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 25);
            this.label3.TabIndex = 31;
            this.label3.Text = "硬件版本";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.Location = new System.Drawing.Point(590, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 25);
            this.label4.TabIndex = 32;
            this.label4.Text = "固件版本";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Location = new System.Drawing.Point(1059, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 25);
            this.label1.TabIndex = 60;
            this.label1.Text = "唯一码";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.CbFirmware);
            this.panel10.Controls.Add(this.label5);
            this.panel10.Location = new System.Drawing.Point(451, 370);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(418, 34);
            this.panel10.TabIndex = 59;
            // 
            // CbFirmware
            // 
            this.CbFirmware.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CbFirmware.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbFirmware.FormattingEnabled = true;
            this.CbFirmware.Location = new System.Drawing.Point(94, 7);
            this.CbFirmware.Name = "CbFirmware";
            this.CbFirmware.Size = new System.Drawing.Size(300, 23);
            this.CbFirmware.TabIndex = 57;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.Location = new System.Drawing.Point(3, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 27);
            this.label5.TabIndex = 58;
            this.label5.Text = "可用版本";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Enabled = false;
            this.BtnUpdate.Location = new System.Drawing.Point(118, 370);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(100, 30);
            this.BtnUpdate.TabIndex = 5;
            this.BtnUpdate.Text = "更新";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnStart_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RUIDBox1);
            this.panel1.Controls.Add(this.CbCh1);
            this.panel1.Controls.Add(this.TbHardware1);
            this.panel1.Controls.Add(this.TbSoftware1);
            this.panel1.Controls.Add(this.TbController1);
            this.panel1.Controls.Add(this.UIDBox1);
            this.panel1.Location = new System.Drawing.Point(3, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1246, 37);
            this.panel1.TabIndex = 50;
            // 
            // RUIDBox1
            // 
            this.RUIDBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox1.Location = new System.Drawing.Point(1030, 7);
            this.RUIDBox1.Name = "RUIDBox1";
            this.RUIDBox1.ReadOnly = true;
            this.RUIDBox1.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox1.TabIndex = 43;
            // 
            // CbCh1
            // 
            this.CbCh1.Enabled = false;
            this.CbCh1.Location = new System.Drawing.Point(3, 7);
            this.CbCh1.Name = "CbCh1";
            this.CbCh1.Size = new System.Drawing.Size(75, 25);
            this.CbCh1.TabIndex = 1;
            this.CbCh1.Tag = "0";
            this.CbCh1.Text = "通道1";
            this.CbCh1.UseVisualStyleBackColor = true;
            this.CbCh1.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // TbController5
            // 
            this.TbController5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController5.Location = new System.Drawing.Point(119, 8);
            this.TbController5.Name = "TbController5";
            this.TbController5.ReadOnly = true;
            this.TbController5.Size = new System.Drawing.Size(157, 25);
            this.TbController5.TabIndex = 12;
            // 
            // TbHardware2
            // 
            this.TbHardware2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware2.Location = new System.Drawing.Point(335, 6);
            this.TbHardware2.Name = "TbHardware2";
            this.TbHardware2.ReadOnly = true;
            this.TbHardware2.Size = new System.Drawing.Size(157, 25);
            this.TbHardware2.TabIndex = 34;
            // 
            // TbSoftware2
            // 
            this.TbSoftware2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware2.Location = new System.Drawing.Point(560, 9);
            this.TbSoftware2.Name = "TbSoftware2";
            this.TbSoftware2.ReadOnly = true;
            this.TbSoftware2.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware2.TabIndex = 42;
            // 
            // TbController1
            // 
            this.TbController1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController1.Location = new System.Drawing.Point(120, 8);
            this.TbController1.Name = "TbController1";
            this.TbController1.ReadOnly = true;
            this.TbController1.Size = new System.Drawing.Size(157, 25);
            this.TbController1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RUIDBox2);
            this.panel2.Controls.Add(this.CbCh2);
            this.panel2.Controls.Add(this.TbController2);
            this.panel2.Controls.Add(this.TbHardware2);
            this.panel2.Controls.Add(this.TbSoftware2);
            this.panel2.Controls.Add(this.UIDBox2);
            this.panel2.Location = new System.Drawing.Point(3, 93);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1246, 37);
            this.panel2.TabIndex = 51;
            // 
            // RUIDBox2
            // 
            this.RUIDBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox2.Location = new System.Drawing.Point(1030, 9);
            this.RUIDBox2.Name = "RUIDBox2";
            this.RUIDBox2.ReadOnly = true;
            this.RUIDBox2.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox2.TabIndex = 63;
            // 
            // CbCh2
            // 
            this.CbCh2.Enabled = false;
            this.CbCh2.Location = new System.Drawing.Point(3, 6);
            this.CbCh2.Name = "CbCh2";
            this.CbCh2.Size = new System.Drawing.Size(75, 25);
            this.CbCh2.TabIndex = 2;
            this.CbCh2.Tag = "1";
            this.CbCh2.Text = "通道2";
            this.CbCh2.UseVisualStyleBackColor = true;
            this.CbCh2.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // TbController2
            // 
            this.TbController2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController2.Location = new System.Drawing.Point(119, 7);
            this.TbController2.Name = "TbController2";
            this.TbController2.ReadOnly = true;
            this.TbController2.Size = new System.Drawing.Size(157, 25);
            this.TbController2.TabIndex = 9;
            // 
            // TbSoftware1
            // 
            this.TbSoftware1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware1.Location = new System.Drawing.Point(560, 7);
            this.TbSoftware1.Name = "TbSoftware1";
            this.TbSoftware1.ReadOnly = true;
            this.TbSoftware1.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware1.TabIndex = 41;
            // 
            // UIDBox1
            // 
            this.UIDBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox1.Location = new System.Drawing.Point(798, 7);
            this.UIDBox1.Name = "UIDBox1";
            this.UIDBox1.ReadOnly = true;
            this.UIDBox1.Size = new System.Drawing.Size(157, 25);
            this.UIDBox1.TabIndex = 61;
            // 
            // UIDBox2
            // 
            this.UIDBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox2.Location = new System.Drawing.Point(798, 7);
            this.UIDBox2.Name = "UIDBox2";
            this.UIDBox2.ReadOnly = true;
            this.UIDBox2.Size = new System.Drawing.Size(157, 25);
            this.UIDBox2.TabIndex = 62;
            // 
            // BtnScan
            // 
            this.BtnScan.Location = new System.Drawing.Point(0, 370);
            this.BtnScan.Name = "BtnScan";
            this.BtnScan.Size = new System.Drawing.Size(100, 30);
            this.BtnScan.TabIndex = 1;
            this.BtnScan.Text = "扫描";
            this.BtnScan.UseVisualStyleBackColor = true;
            this.BtnScan.Click += new System.EventHandler(this.BtnScan_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.RUIDBox7);
            this.panel8.Controls.Add(this.CbCh7);
            this.panel8.Controls.Add(this.UIDBox7);
            this.panel8.Controls.Add(this.TbController7);
            this.panel8.Controls.Add(this.TbHardware7);
            this.panel8.Controls.Add(this.TbSoftware7);
            this.panel8.Location = new System.Drawing.Point(3, 287);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1246, 37);
            this.panel8.TabIndex = 53;
            // 
            // RUIDBox7
            // 
            this.RUIDBox7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox7.Location = new System.Drawing.Point(1030, 9);
            this.RUIDBox7.Name = "RUIDBox7";
            this.RUIDBox7.ReadOnly = true;
            this.RUIDBox7.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox7.TabIndex = 68;
            // 
            // CbCh7
            // 
            this.CbCh7.Enabled = false;
            this.CbCh7.Location = new System.Drawing.Point(3, 9);
            this.CbCh7.Name = "CbCh7";
            this.CbCh7.Size = new System.Drawing.Size(75, 25);
            this.CbCh7.TabIndex = 7;
            this.CbCh7.Tag = "6";
            this.CbCh7.Text = "通道7";
            this.CbCh7.UseVisualStyleBackColor = true;
            this.CbCh7.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // UIDBox7
            // 
            this.UIDBox7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox7.Location = new System.Drawing.Point(798, 10);
            this.UIDBox7.Name = "UIDBox7";
            this.UIDBox7.ReadOnly = true;
            this.UIDBox7.Size = new System.Drawing.Size(157, 25);
            this.UIDBox7.TabIndex = 67;
            // 
            // TbController7
            // 
            this.TbController7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController7.Location = new System.Drawing.Point(120, 9);
            this.TbController7.Name = "TbController7";
            this.TbController7.ReadOnly = true;
            this.TbController7.Size = new System.Drawing.Size(157, 25);
            this.TbController7.TabIndex = 14;
            // 
            // TbHardware7
            // 
            this.TbHardware7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware7.Location = new System.Drawing.Point(336, 10);
            this.TbHardware7.Name = "TbHardware7";
            this.TbHardware7.ReadOnly = true;
            this.TbHardware7.Size = new System.Drawing.Size(157, 25);
            this.TbHardware7.TabIndex = 39;
            // 
            // TbSoftware7
            // 
            this.TbSoftware7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware7.Location = new System.Drawing.Point(560, 9);
            this.TbSoftware7.Name = "TbSoftware7";
            this.TbSoftware7.ReadOnly = true;
            this.TbSoftware7.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware7.TabIndex = 47;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.RUIDBox8);
            this.panel3.Controls.Add(this.UIDBox8);
            this.panel3.Controls.Add(this.CbCh8);
            this.panel3.Controls.Add(this.TbController8);
            this.panel3.Controls.Add(this.TbHardware8);
            this.panel3.Controls.Add(this.TbSoftware8);
            this.panel3.Location = new System.Drawing.Point(3, 327);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1246, 37);
            this.panel3.TabIndex = 52;
            // 
            // RUIDBox8
            // 
            this.RUIDBox8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox8.Location = new System.Drawing.Point(1030, 8);
            this.RUIDBox8.Name = "RUIDBox8";
            this.RUIDBox8.ReadOnly = true;
            this.RUIDBox8.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox8.TabIndex = 69;
            // 
            // UIDBox8
            // 
            this.UIDBox8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox8.Location = new System.Drawing.Point(798, 8);
            this.UIDBox8.Name = "UIDBox8";
            this.UIDBox8.ReadOnly = true;
            this.UIDBox8.Size = new System.Drawing.Size(157, 25);
            this.UIDBox8.TabIndex = 68;
            // 
            // CbCh8
            // 
            this.CbCh8.Enabled = false;
            this.CbCh8.Location = new System.Drawing.Point(3, 9);
            this.CbCh8.Name = "CbCh8";
            this.CbCh8.Size = new System.Drawing.Size(75, 25);
            this.CbCh8.TabIndex = 8;
            this.CbCh8.Tag = "7";
            this.CbCh8.Text = "通道8";
            this.CbCh8.UseVisualStyleBackColor = true;
            this.CbCh8.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // TbController8
            // 
            this.TbController8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController8.Location = new System.Drawing.Point(120, 8);
            this.TbController8.Name = "TbController8";
            this.TbController8.ReadOnly = true;
            this.TbController8.Size = new System.Drawing.Size(157, 25);
            this.TbController8.TabIndex = 15;
            // 
            // TbHardware8
            // 
            this.TbHardware8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware8.Location = new System.Drawing.Point(336, 8);
            this.TbHardware8.Name = "TbHardware8";
            this.TbHardware8.ReadOnly = true;
            this.TbHardware8.Size = new System.Drawing.Size(157, 25);
            this.TbHardware8.TabIndex = 40;
            // 
            // TbSoftware8
            // 
            this.TbSoftware8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware8.Location = new System.Drawing.Point(560, 9);
            this.TbSoftware8.Name = "TbSoftware8";
            this.TbSoftware8.ReadOnly = true;
            this.TbSoftware8.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware8.TabIndex = 48;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.RUIDBox6);
            this.panel7.Controls.Add(this.CbCh6);
            this.panel7.Controls.Add(this.TbController6);
            this.panel7.Controls.Add(this.UIDBox6);
            this.panel7.Controls.Add(this.TbHardware6);
            this.panel7.Controls.Add(this.TbSoftware6);
            this.panel7.Location = new System.Drawing.Point(3, 247);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1246, 37);
            this.panel7.TabIndex = 53;
            // 
            // RUIDBox6
            // 
            this.RUIDBox6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox6.Location = new System.Drawing.Point(1030, 12);
            this.RUIDBox6.Name = "RUIDBox6";
            this.RUIDBox6.ReadOnly = true;
            this.RUIDBox6.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox6.TabIndex = 67;
            // 
            // CbCh6
            // 
            this.CbCh6.Enabled = false;
            this.CbCh6.Location = new System.Drawing.Point(3, 9);
            this.CbCh6.Name = "CbCh6";
            this.CbCh6.Size = new System.Drawing.Size(75, 25);
            this.CbCh6.TabIndex = 6;
            this.CbCh6.Tag = "5";
            this.CbCh6.Text = "通道6";
            this.CbCh6.UseVisualStyleBackColor = true;
            this.CbCh6.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // TbController6
            // 
            this.TbController6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController6.Location = new System.Drawing.Point(120, 12);
            this.TbController6.Name = "TbController6";
            this.TbController6.ReadOnly = true;
            this.TbController6.Size = new System.Drawing.Size(157, 25);
            this.TbController6.TabIndex = 13;
            // 
            // UIDBox6
            // 
            this.UIDBox6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox6.Location = new System.Drawing.Point(798, 10);
            this.UIDBox6.Name = "UIDBox6";
            this.UIDBox6.ReadOnly = true;
            this.UIDBox6.Size = new System.Drawing.Size(157, 25);
            this.UIDBox6.TabIndex = 66;
            // 
            // TbHardware6
            // 
            this.TbHardware6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware6.Location = new System.Drawing.Point(336, 10);
            this.TbHardware6.Name = "TbHardware6";
            this.TbHardware6.ReadOnly = true;
            this.TbHardware6.Size = new System.Drawing.Size(157, 25);
            this.TbHardware6.TabIndex = 38;
            // 
            // TbSoftware6
            // 
            this.TbSoftware6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware6.Location = new System.Drawing.Point(560, 12);
            this.TbSoftware6.Name = "TbSoftware6";
            this.TbSoftware6.ReadOnly = true;
            this.TbSoftware6.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware6.TabIndex = 46;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.RUIDBox3);
            this.panel4.Controls.Add(this.CbCh3);
            this.panel4.Controls.Add(this.TbController3);
            this.panel4.Controls.Add(this.TbHardware3);
            this.panel4.Controls.Add(this.TbSoftware3);
            this.panel4.Controls.Add(this.UIDBox3);
            this.panel4.Location = new System.Drawing.Point(3, 130);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1246, 37);
            this.panel4.TabIndex = 53;
            // 
            // RUIDBox3
            // 
            this.RUIDBox3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox3.Location = new System.Drawing.Point(1030, 8);
            this.RUIDBox3.Name = "RUIDBox3";
            this.RUIDBox3.ReadOnly = true;
            this.RUIDBox3.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox3.TabIndex = 64;
            // 
            // CbCh3
            // 
            this.CbCh3.Enabled = false;
            this.CbCh3.Location = new System.Drawing.Point(3, 7);
            this.CbCh3.Name = "CbCh3";
            this.CbCh3.Size = new System.Drawing.Size(75, 25);
            this.CbCh3.TabIndex = 3;
            this.CbCh3.Tag = "2";
            this.CbCh3.Text = "通道3";
            this.CbCh3.UseVisualStyleBackColor = true;
            this.CbCh3.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // TbController3
            // 
            this.TbController3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController3.Location = new System.Drawing.Point(120, 8);
            this.TbController3.Name = "TbController3";
            this.TbController3.ReadOnly = true;
            this.TbController3.Size = new System.Drawing.Size(157, 25);
            this.TbController3.TabIndex = 10;
            // 
            // TbHardware3
            // 
            this.TbHardware3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware3.Location = new System.Drawing.Point(336, 7);
            this.TbHardware3.Name = "TbHardware3";
            this.TbHardware3.ReadOnly = true;
            this.TbHardware3.Size = new System.Drawing.Size(157, 25);
            this.TbHardware3.TabIndex = 35;
            // 
            // TbSoftware3
            // 
            this.TbSoftware3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware3.Location = new System.Drawing.Point(560, 12);
            this.TbSoftware3.Name = "TbSoftware3";
            this.TbSoftware3.ReadOnly = true;
            this.TbSoftware3.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware3.TabIndex = 43;
            // 
            // UIDBox3
            // 
            this.UIDBox3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox3.Location = new System.Drawing.Point(798, 8);
            this.UIDBox3.Name = "UIDBox3";
            this.UIDBox3.ReadOnly = true;
            this.UIDBox3.Size = new System.Drawing.Size(157, 25);
            this.UIDBox3.TabIndex = 63;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.RUIDBox5);
            this.panel6.Controls.Add(this.CbCh5);
            this.panel6.Controls.Add(this.TbController5);
            this.panel6.Controls.Add(this.TbHardware5);
            this.panel6.Controls.Add(this.UIDBox5);
            this.panel6.Controls.Add(this.TbSoftware5);
            this.panel6.Location = new System.Drawing.Point(3, 208);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1246, 37);
            this.panel6.TabIndex = 53;
            // 
            // RUIDBox5
            // 
            this.RUIDBox5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox5.Location = new System.Drawing.Point(1030, 9);
            this.RUIDBox5.Name = "RUIDBox5";
            this.RUIDBox5.ReadOnly = true;
            this.RUIDBox5.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox5.TabIndex = 66;
            // 
            // CbCh5
            // 
            this.CbCh5.Enabled = false;
            this.CbCh5.Location = new System.Drawing.Point(3, 8);
            this.CbCh5.Name = "CbCh5";
            this.CbCh5.Size = new System.Drawing.Size(75, 25);
            this.CbCh5.TabIndex = 5;
            this.CbCh5.Tag = "4";
            this.CbCh5.Text = "通道5";
            this.CbCh5.UseVisualStyleBackColor = true;
            this.CbCh5.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // TbHardware1
            // 
            this.TbHardware1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware1.Location = new System.Drawing.Point(336, 7);
            this.TbHardware1.Name = "TbHardware1";
            this.TbHardware1.ReadOnly = true;
            this.TbHardware1.Size = new System.Drawing.Size(156, 25);
            this.TbHardware1.TabIndex = 33;
            // 
            // TbHardware5
            // 
            this.TbHardware5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware5.Location = new System.Drawing.Point(336, 12);
            this.TbHardware5.Name = "TbHardware5";
            this.TbHardware5.ReadOnly = true;
            this.TbHardware5.Size = new System.Drawing.Size(157, 25);
            this.TbHardware5.TabIndex = 37;
            // 
            // UIDBox5
            // 
            this.UIDBox5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox5.Location = new System.Drawing.Point(798, 8);
            this.UIDBox5.Name = "UIDBox5";
            this.UIDBox5.ReadOnly = true;
            this.UIDBox5.Size = new System.Drawing.Size(157, 25);
            this.UIDBox5.TabIndex = 65;
            // 
            // TbSoftware5
            // 
            this.TbSoftware5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware5.Location = new System.Drawing.Point(560, 12);
            this.TbSoftware5.Name = "TbSoftware5";
            this.TbSoftware5.ReadOnly = true;
            this.TbSoftware5.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware5.TabIndex = 45;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.RUIDBox4);
            this.panel5.Controls.Add(this.CbCh4);
            this.panel5.Controls.Add(this.TbController4);
            this.panel5.Controls.Add(this.TbHardware4);
            this.panel5.Controls.Add(this.TbSoftware4);
            this.panel5.Controls.Add(this.UIDBox4);
            this.panel5.Location = new System.Drawing.Point(3, 168);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1246, 37);
            this.panel5.TabIndex = 53;
            // 
            // RUIDBox4
            // 
            this.RUIDBox4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RUIDBox4.Location = new System.Drawing.Point(1030, 10);
            this.RUIDBox4.Name = "RUIDBox4";
            this.RUIDBox4.ReadOnly = true;
            this.RUIDBox4.Size = new System.Drawing.Size(157, 25);
            this.RUIDBox4.TabIndex = 65;
            // 
            // CbCh4
            // 
            this.CbCh4.Enabled = false;
            this.CbCh4.Location = new System.Drawing.Point(3, 9);
            this.CbCh4.Name = "CbCh4";
            this.CbCh4.Size = new System.Drawing.Size(75, 25);
            this.CbCh4.TabIndex = 4;
            this.CbCh4.Tag = "3";
            this.CbCh4.Text = "通道4";
            this.CbCh4.UseVisualStyleBackColor = true;
            this.CbCh4.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
            // 
            // TbController4
            // 
            this.TbController4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbController4.Location = new System.Drawing.Point(120, 10);
            this.TbController4.Name = "TbController4";
            this.TbController4.ReadOnly = true;
            this.TbController4.Size = new System.Drawing.Size(157, 25);
            this.TbController4.TabIndex = 11;
            // 
            // TbHardware4
            // 
            this.TbHardware4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbHardware4.Location = new System.Drawing.Point(336, 9);
            this.TbHardware4.Name = "TbHardware4";
            this.TbHardware4.ReadOnly = true;
            this.TbHardware4.Size = new System.Drawing.Size(157, 25);
            this.TbHardware4.TabIndex = 36;
            // 
            // TbSoftware4
            // 
            this.TbSoftware4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TbSoftware4.Location = new System.Drawing.Point(560, 12);
            this.TbSoftware4.Name = "TbSoftware4";
            this.TbSoftware4.ReadOnly = true;
            this.TbSoftware4.Size = new System.Drawing.Size(157, 25);
            this.TbSoftware4.TabIndex = 44;
            // 
            // UIDBox4
            // 
            this.UIDBox4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UIDBox4.Location = new System.Drawing.Point(798, 9);
            this.UIDBox4.Name = "UIDBox4";
            this.UIDBox4.ReadOnly = true;
            this.UIDBox4.Size = new System.Drawing.Size(157, 25);
            this.UIDBox4.TabIndex = 64;
            // 
            // xianshi4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 481);
            this.Controls.Add(this.groupBox3);
            this.Name = "xianshi4";
            this.Text = "xianshi4";
            this.groupBox3.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.CheckBox CbCh7;
        private System.Windows.Forms.TextBox TbController7;
        private System.Windows.Forms.TextBox TbHardware7;
        private System.Windows.Forms.TextBox TbSoftware7;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.CheckBox CbCh6;
        private System.Windows.Forms.TextBox TbController6;
        private System.Windows.Forms.TextBox TbHardware6;
        private System.Windows.Forms.TextBox TbSoftware6;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.CheckBox CbCh5;
        private System.Windows.Forms.TextBox TbController5;
        private System.Windows.Forms.TextBox TbHardware5;
        private System.Windows.Forms.TextBox TbSoftware5;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox CbCh4;
        private System.Windows.Forms.TextBox TbController4;
        private System.Windows.Forms.TextBox TbHardware4;
        private System.Windows.Forms.TextBox TbSoftware4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox CbCh3;
        private System.Windows.Forms.TextBox TbController3;
        private System.Windows.Forms.TextBox TbHardware3;
        private System.Windows.Forms.TextBox TbSoftware3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox CbCh8;
        private System.Windows.Forms.TextBox TbController8;
        private System.Windows.Forms.TextBox TbHardware8;
        private System.Windows.Forms.TextBox TbSoftware8;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox CbCh2;
        private System.Windows.Forms.TextBox TbHardware2;
        private System.Windows.Forms.TextBox TbSoftware2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox CbCh1;
        private System.Windows.Forms.TextBox TbController1;
        private System.Windows.Forms.TextBox TbHardware1;
        private System.Windows.Forms.TextBox TbSoftware1;
        private System.Windows.Forms.Button BtnUpdate;
        private System.Windows.Forms.Button BtnScan;
        private System.Windows.Forms.ComboBox CbFirmware;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox UIDBox1;
        private System.Windows.Forms.TextBox UIDBox2;
        private System.Windows.Forms.TextBox UIDBox7;
        private System.Windows.Forms.TextBox UIDBox8;
        private System.Windows.Forms.TextBox UIDBox6;
        private System.Windows.Forms.TextBox UIDBox3;
        private System.Windows.Forms.TextBox UIDBox5;
        private System.Windows.Forms.TextBox UIDBox4;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox RUIDBox1;
        private System.Windows.Forms.TextBox TbController2;
        private System.Windows.Forms.TextBox RUIDBox2;
        private System.Windows.Forms.TextBox RUIDBox7;
        private System.Windows.Forms.TextBox RUIDBox8;
        private System.Windows.Forms.TextBox RUIDBox6;
        private System.Windows.Forms.TextBox RUIDBox3;
        private System.Windows.Forms.TextBox RUIDBox5;
        private System.Windows.Forms.TextBox RUIDBox4;
    }
}
