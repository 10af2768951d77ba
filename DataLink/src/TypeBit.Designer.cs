namespace DataLink
{
    partial class TypeBit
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Bit16 = new System.Windows.Forms.CheckBox();
            this.Bit15 = new System.Windows.Forms.CheckBox();
            this.Bit14 = new System.Windows.Forms.CheckBox();
            this.Bit13 = new System.Windows.Forms.CheckBox();
            this.Bit12 = new System.Windows.Forms.CheckBox();
            this.Bit11 = new System.Windows.Forms.CheckBox();
            this.Bit10 = new System.Windows.Forms.CheckBox();
            this.Bit9 = new System.Windows.Forms.CheckBox();
            this.Bit8 = new System.Windows.Forms.CheckBox();
            this.Bit7 = new System.Windows.Forms.CheckBox();
            this.Bit6 = new System.Windows.Forms.CheckBox();
            this.Bit5 = new System.Windows.Forms.CheckBox();
            this.Bit4 = new System.Windows.Forms.CheckBox();
            this.Bit3 = new System.Windows.Forms.CheckBox();
            this.Bit2 = new System.Windows.Forms.CheckBox();
            this.Bit1 = new System.Windows.Forms.CheckBox();
            this.BtnWrite = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.Controls.Add(this.Bit16, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit15, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit14, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit13, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit12, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit11, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit10, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit9, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.Bit8, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.Bit7, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.Bit6, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.Bit5, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.Bit4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.Bit3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.Bit2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Bit1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.BtnWrite, 8, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 60);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // Bit16
            // 
            this.Bit16.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit16.AutoSize = true;
            this.Bit16.Location = new System.Drawing.Point(619, 33);
            this.Bit16.Name = "Bit16";
            this.Bit16.Size = new System.Drawing.Size(82, 24);
            this.Bit16.TabIndex = 15;
            this.Bit16.Text = "Bit16";
            this.Bit16.UseVisualStyleBackColor = true;
            this.Bit16.CheckedChanged += new System.EventHandler(this.Bit16_Checked);
            // 
            // Bit15
            // 
            this.Bit15.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit15.AutoSize = true;
            this.Bit15.Location = new System.Drawing.Point(531, 33);
            this.Bit15.Name = "Bit15";
            this.Bit15.Size = new System.Drawing.Size(82, 24);
            this.Bit15.TabIndex = 14;
            this.Bit15.Text = "Bit15";
            this.Bit15.UseVisualStyleBackColor = true;
            this.Bit15.CheckedChanged += new System.EventHandler(this.Bit15_Checked);
            // 
            // Bit14
            // 
            this.Bit14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit14.AutoSize = true;
            this.Bit14.Location = new System.Drawing.Point(443, 33);
            this.Bit14.Name = "Bit14";
            this.Bit14.Size = new System.Drawing.Size(82, 24);
            this.Bit14.TabIndex = 13;
            this.Bit14.Text = "Bit14";
            this.Bit14.UseVisualStyleBackColor = true;
            this.Bit14.CheckedChanged += new System.EventHandler(this.Bit14_Checked);
            // 
            // Bit13
            // 
            this.Bit13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit13.AutoSize = true;
            this.Bit13.Location = new System.Drawing.Point(355, 33);
            this.Bit13.Name = "Bit13";
            this.Bit13.Size = new System.Drawing.Size(82, 24);
            this.Bit13.TabIndex = 12;
            this.Bit13.Text = "Bit13";
            this.Bit13.UseVisualStyleBackColor = true;
            this.Bit13.CheckedChanged += new System.EventHandler(this.Bit13_Checked);
            // 
            // Bit12
            // 
            this.Bit12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit12.AutoSize = true;
            this.Bit12.Location = new System.Drawing.Point(267, 33);
            this.Bit12.Name = "Bit12";
            this.Bit12.Size = new System.Drawing.Size(82, 24);
            this.Bit12.TabIndex = 11;
            this.Bit12.Text = "Bit12";
            this.Bit12.UseVisualStyleBackColor = true;
            this.Bit12.CheckedChanged += new System.EventHandler(this.Bit12_Checked);
            // 
            // Bit11
            // 
            this.Bit11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit11.AutoSize = true;
            this.Bit11.Location = new System.Drawing.Point(179, 33);
            this.Bit11.Name = "Bit11";
            this.Bit11.Size = new System.Drawing.Size(82, 24);
            this.Bit11.TabIndex = 10;
            this.Bit11.Text = "Bit11";
            this.Bit11.UseVisualStyleBackColor = true;
            this.Bit11.CheckedChanged += new System.EventHandler(this.Bit11_Checked);
            // 
            // Bit10
            // 
            this.Bit10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit10.AutoSize = true;
            this.Bit10.Location = new System.Drawing.Point(91, 33);
            this.Bit10.Name = "Bit10";
            this.Bit10.Size = new System.Drawing.Size(82, 24);
            this.Bit10.TabIndex = 9;
            this.Bit10.Text = "Bit10";
            this.Bit10.UseVisualStyleBackColor = true;
            this.Bit10.CheckedChanged += new System.EventHandler(this.Bit10_Checked);
            // 
            // Bit9
            // 
            this.Bit9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit9.AutoSize = true;
            this.Bit9.Location = new System.Drawing.Point(3, 33);
            this.Bit9.Name = "Bit9";
            this.Bit9.Size = new System.Drawing.Size(82, 24);
            this.Bit9.TabIndex = 8;
            this.Bit9.Text = "Bit9";
            this.Bit9.UseVisualStyleBackColor = true;
            this.Bit9.CheckedChanged += new System.EventHandler(this.Bit9_Checked);
            // 
            // Bit8
            // 
            this.Bit8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit8.AutoSize = true;
            this.Bit8.Location = new System.Drawing.Point(619, 3);
            this.Bit8.Name = "Bit8";
            this.Bit8.Size = new System.Drawing.Size(82, 24);
            this.Bit8.TabIndex = 7;
            this.Bit8.Text = "Bit8";
            this.Bit8.UseVisualStyleBackColor = true;
            this.Bit8.CheckedChanged += new System.EventHandler(this.Bit8_Checked);
            // 
            // Bit7
            // 
            this.Bit7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit7.AutoSize = true;
            this.Bit7.Location = new System.Drawing.Point(531, 3);
            this.Bit7.Name = "Bit7";
            this.Bit7.Size = new System.Drawing.Size(82, 24);
            this.Bit7.TabIndex = 6;
            this.Bit7.Text = "Bit7";
            this.Bit7.UseVisualStyleBackColor = true;
            this.Bit7.CheckedChanged += new System.EventHandler(this.Bit7_Checked);
            // 
            // Bit6
            // 
            this.Bit6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit6.AutoSize = true;
            this.Bit6.Location = new System.Drawing.Point(443, 3);
            this.Bit6.Name = "Bit6";
            this.Bit6.Size = new System.Drawing.Size(82, 24);
            this.Bit6.TabIndex = 5;
            this.Bit6.Text = "Bit6";
            this.Bit6.UseVisualStyleBackColor = true;
            this.Bit6.CheckedChanged += new System.EventHandler(this.Bit6_Checked);
            // 
            // Bit5
            // 
            this.Bit5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit5.AutoSize = true;
            this.Bit5.Location = new System.Drawing.Point(355, 3);
            this.Bit5.Name = "Bit5";
            this.Bit5.Size = new System.Drawing.Size(82, 24);
            this.Bit5.TabIndex = 4;
            this.Bit5.Text = "Bit5";
            this.Bit5.UseVisualStyleBackColor = true;
            this.Bit5.CheckedChanged += new System.EventHandler(this.Bit5_Checked);
            // 
            // Bit4
            // 
            this.Bit4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit4.AutoSize = true;
            this.Bit4.Location = new System.Drawing.Point(267, 3);
            this.Bit4.Name = "Bit4";
            this.Bit4.Size = new System.Drawing.Size(82, 24);
            this.Bit4.TabIndex = 3;
            this.Bit4.Text = "Bit4";
            this.Bit4.UseVisualStyleBackColor = true;
            this.Bit4.CheckedChanged += new System.EventHandler(this.Bit4_Checked);
            // 
            // Bit3
            // 
            this.Bit3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit3.AutoSize = true;
            this.Bit3.Location = new System.Drawing.Point(179, 3);
            this.Bit3.Name = "Bit3";
            this.Bit3.Size = new System.Drawing.Size(82, 24);
            this.Bit3.TabIndex = 2;
            this.Bit3.Text = "Bit3";
            this.Bit3.UseVisualStyleBackColor = true;
            this.Bit3.CheckedChanged += new System.EventHandler(this.Bit3_Checked);
            // 
            // Bit2
            // 
            this.Bit2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit2.AutoSize = true;
            this.Bit2.Location = new System.Drawing.Point(91, 3);
            this.Bit2.Name = "Bit2";
            this.Bit2.Size = new System.Drawing.Size(82, 24);
            this.Bit2.TabIndex = 1;
            this.Bit2.Text = "Bit2";
            this.Bit2.UseVisualStyleBackColor = true;
            this.Bit2.CheckedChanged += new System.EventHandler(this.Bit2_Checked);
            // 
            // Bit1
            // 
            this.Bit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Bit1.AutoSize = true;
            this.Bit1.Location = new System.Drawing.Point(3, 3);
            this.Bit1.Name = "Bit1";
            this.Bit1.Size = new System.Drawing.Size(82, 24);
            this.Bit1.TabIndex = 0;
            this.Bit1.Text = "Bit1";
            this.Bit1.UseVisualStyleBackColor = true;
            this.Bit1.CheckedChanged += new System.EventHandler(this.Bit1_Checked);
            // 
            // BtnWrite
            // 
            this.BtnWrite.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnWrite.Location = new System.Drawing.Point(727, 15);
            this.BtnWrite.Name = "BtnWrite";
            this.tableLayoutPanel1.SetRowSpan(this.BtnWrite, 2);
            this.BtnWrite.Size = new System.Drawing.Size(50, 30);
            this.BtnWrite.TabIndex = 16;
            this.BtnWrite.Text = "写";
            this.BtnWrite.UseVisualStyleBackColor = true;
            this.BtnWrite.Click += new System.EventHandler(this.BtnWrite_Click);
            // 
            // TypeBit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TypeBit";
            this.Size = new System.Drawing.Size(800, 60);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox Bit16;
        private System.Windows.Forms.CheckBox Bit15;
        private System.Windows.Forms.CheckBox Bit14;
        private System.Windows.Forms.CheckBox Bit13;
        private System.Windows.Forms.CheckBox Bit12;
        private System.Windows.Forms.CheckBox Bit11;
        private System.Windows.Forms.CheckBox Bit10;
        private System.Windows.Forms.CheckBox Bit9;
        private System.Windows.Forms.CheckBox Bit8;
        private System.Windows.Forms.CheckBox Bit7;
        private System.Windows.Forms.CheckBox Bit6;
        private System.Windows.Forms.CheckBox Bit5;
        private System.Windows.Forms.CheckBox Bit4;
        private System.Windows.Forms.CheckBox Bit3;
        private System.Windows.Forms.CheckBox Bit2;
        private System.Windows.Forms.CheckBox Bit1;
        private System.Windows.Forms.Button BtnWrite;
    }
}
