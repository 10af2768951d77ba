namespace DataLink
{
    partial class FrmFirmware1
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RbCF = new System.Windows.Forms.RadioButton();
            this.RbUF = new System.Windows.Forms.RadioButton();
            this.RbDataLink = new System.Windows.Forms.RadioButton();
            this.RbCE = new System.Windows.Forms.RadioButton();
            this.RbCAN = new System.Windows.Forms.RadioButton();
            this.RbUE = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.LbVersion = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.text_316soft = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RbCF);
            this.groupBox1.Controls.Add(this.RbUF);
            this.groupBox1.Controls.Add(this.RbDataLink);
            this.groupBox1.Controls.Add(this.RbCE);
            this.groupBox1.Controls.Add(this.RbCAN);
            this.groupBox1.Controls.Add(this.RbUE);
            this.groupBox1.Location = new System.Drawing.Point(6, 165);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 231);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "类型";
            // 
            // RbCF
            // 
            this.RbCF.AutoSize = true;
            this.RbCF.Location = new System.Drawing.Point(26, 160);
            this.RbCF.Name = "RbCF";
            this.RbCF.Size = new System.Drawing.Size(140, 19);
            this.RbCF.TabIndex = 5;
            this.RbCF.Text = "CAN->ESC(FAST)";
            this.RbCF.UseVisualStyleBackColor = true;
            this.RbCF.Click += new System.EventHandler(this.RbCF_Checked);
            // 
            // RbUF
            // 
            this.RbUF.AutoSize = true;
            this.RbUF.Location = new System.Drawing.Point(26, 126);
            this.RbUF.Name = "RbUF";
            this.RbUF.Size = new System.Drawing.Size(148, 19);
            this.RbUF.TabIndex = 6;
            this.RbUF.Text = "Uart->ESC(FAST)";
            this.RbUF.UseVisualStyleBackColor = true;
            this.RbUF.Click += new System.EventHandler(this.RbUF_Checked);
            // 
            // RbDataLink
            // 
            this.RbDataLink.AutoSize = true;
            this.RbDataLink.Location = new System.Drawing.Point(26, 194);
            this.RbDataLink.Name = "RbDataLink";
            this.RbDataLink.Size = new System.Drawing.Size(92, 19);
            this.RbDataLink.TabIndex = 4;
            this.RbDataLink.Text = "DataLink";
            this.RbDataLink.UseVisualStyleBackColor = true;
            this.RbDataLink.Click += new System.EventHandler(this.RbDataLink_Checked);
            // 
            // RbCE
            // 
            this.RbCE.AutoSize = true;
            this.RbCE.Location = new System.Drawing.Point(26, 58);
            this.RbCE.Name = "RbCE";
            this.RbCE.Size = new System.Drawing.Size(92, 19);
            this.RbCE.TabIndex = 3;
            this.RbCE.Text = "CAN->ESC";
            this.RbCE.UseVisualStyleBackColor = true;
            this.RbCE.Click += new System.EventHandler(this.RbCE_Checked);
            // 
            // RbCAN
            // 
            this.RbCAN.AutoSize = true;
            this.RbCAN.Location = new System.Drawing.Point(26, 92);
            this.RbCAN.Name = "RbCAN";
            this.RbCAN.Size = new System.Drawing.Size(52, 19);
            this.RbCAN.TabIndex = 2;
            this.RbCAN.Text = "CAN";
            this.RbCAN.UseVisualStyleBackColor = true;
            this.RbCAN.Click += new System.EventHandler(this.RbCAN_Checked);
            // 
            // RbUE
            // 
            this.RbUE.AutoSize = true;
            this.RbUE.Checked = true;
            this.RbUE.Location = new System.Drawing.Point(26, 24);
            this.RbUE.Name = "RbUE";
            this.RbUE.Size = new System.Drawing.Size(100, 19);
            this.RbUE.TabIndex = 1;
            this.RbUE.TabStop = true;
            this.RbUE.Text = "Uart->ESC";
            this.RbUE.UseVisualStyleBackColor = true;
            this.RbUE.Click += new System.EventHandler(this.RbUE_Checked);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1589, 158);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "更新信息";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.richTextBox1, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.LbVersion, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 21);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1574, 134);
            this.tableLayoutPanel3.TabIndex = 7;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(3, 29);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(1571, 102);
            this.richTextBox1.TabIndex = 9;
            this.richTextBox1.Text = "";
            this.richTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseUp);
            // 
            // LbVersion
            // 
            this.LbVersion.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LbVersion.AutoSize = true;
            this.LbVersion.Location = new System.Drawing.Point(743, 5);
            this.LbVersion.Name = "LbVersion";
            this.LbVersion.Size = new System.Drawing.Size(90, 15);
            this.LbVersion.TabIndex = 0;
            this.LbVersion.Text = "数据库版本:";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.panel2.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Location = new System.Drawing.Point(182, 165);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1395, 466);
            this.panel2.TabIndex = 8;
            // 
            // text_316soft
            // 
            this.text_316soft.Location = new System.Drawing.Point(0, 56);
            this.text_316soft.Name = "text_316soft";
            this.text_316soft.Size = new System.Drawing.Size(167, 25);
            this.text_316soft.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 15);
            this.label1.TabIndex = 10;
            this.label1.Text = "316软件版本";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.text_316soft);
            this.panel1.Location = new System.Drawing.Point(6, 419);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(170, 112);
            this.panel1.TabIndex = 11;
            // 
            // FrmFirmware1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1589, 666);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmFirmware1";
            this.Text = "FrmFirmware1";
            this.Load += new System.EventHandler(this.FrmFirmware_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton RbDataLink;
        private System.Windows.Forms.RadioButton RbCE;
        private System.Windows.Forms.RadioButton RbCAN;
        private System.Windows.Forms.RadioButton RbUE;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label LbVersion;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.RadioButton RbUF;
        private System.Windows.Forms.RadioButton RbCF;
        private System.Windows.Forms.TextBox text_316soft;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
    }
}
