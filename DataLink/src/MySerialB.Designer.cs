namespace DataLink
{
    partial class MySerialB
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
            this.OperationPanel = new System.Windows.Forms.Panel();
            this.LbBauds = new System.Windows.Forms.Label();
            this.CbBauds = new System.Windows.Forms.ComboBox();
            this.BtnOnOff = new System.Windows.Forms.Button();
            this.CbSerials = new System.Windows.Forms.ComboBox();
            this.LbSerials = new System.Windows.Forms.Label();
            this.OperationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OperationPanel
            // 
            this.OperationPanel.Controls.Add(this.LbBauds);
            this.OperationPanel.Controls.Add(this.CbBauds);
            this.OperationPanel.Controls.Add(this.BtnOnOff);
            this.OperationPanel.Controls.Add(this.CbSerials);
            this.OperationPanel.Controls.Add(this.LbSerials);
            this.OperationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OperationPanel.Location = new System.Drawing.Point(0, 0);
            this.OperationPanel.Margin = new System.Windows.Forms.Padding(0);
            this.OperationPanel.Name = "OperationPanel";
            this.OperationPanel.Size = new System.Drawing.Size(180, 150);
            this.OperationPanel.TabIndex = 161;
            // 
            // LbBauds
            // 
            this.LbBauds.AutoSize = true;
            this.LbBauds.Location = new System.Drawing.Point(13, 44);
            this.LbBauds.Name = "LbBauds";
            this.LbBauds.Size = new System.Drawing.Size(52, 15);
            this.LbBauds.TabIndex = 150;
            this.LbBauds.Text = "波特率";
            // 
            // CbBauds
            // 
            this.CbBauds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbBauds.FormattingEnabled = true;
            this.CbBauds.Items.AddRange(new object[] {
            "115200",
            "1024000"});
            this.CbBauds.Location = new System.Drawing.Point(71, 39);
            this.CbBauds.Name = "CbBauds";
            this.CbBauds.Size = new System.Drawing.Size(98, 23);
            this.CbBauds.TabIndex = 131;
            this.CbBauds.SelectedIndexChanged += new System.EventHandler(this.CbBauds_SelectedIndexChanged);
            // 
            // BtnOnOff
            // 
            this.BtnOnOff.Enabled = false;
            this.BtnOnOff.Location = new System.Drawing.Point(50, 90);
            this.BtnOnOff.Name = "BtnOnOff";
            this.BtnOnOff.Size = new System.Drawing.Size(80, 30);
            this.BtnOnOff.TabIndex = 132;
            this.BtnOnOff.Text = "打开串口";
            this.BtnOnOff.UseVisualStyleBackColor = true;
            this.BtnOnOff.Click += new System.EventHandler(this.BtnOnOff_Click);
            // 
            // CbSerials
            // 
            this.CbSerials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbSerials.FormattingEnabled = true;
            this.CbSerials.Location = new System.Drawing.Point(71, 8);
            this.CbSerials.Name = "CbSerials";
            this.CbSerials.Size = new System.Drawing.Size(98, 23);
            this.CbSerials.TabIndex = 130;
            this.CbSerials.SelectedIndexChanged += new System.EventHandler(this.CbSerials_SelectedIndexChanged);
            // 
            // LbSerials
            // 
            this.LbSerials.AutoSize = true;
            this.LbSerials.Location = new System.Drawing.Point(13, 13);
            this.LbSerials.Name = "LbSerials";
            this.LbSerials.Size = new System.Drawing.Size(52, 15);
            this.LbSerials.TabIndex = 151;
            this.LbSerials.Text = "串口号";
            // 
            // MySerialB
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.OperationPanel);
            this.Name = "MySerialB";
            this.Size = new System.Drawing.Size(180, 150);
            this.OperationPanel.ResumeLayout(false);
            this.OperationPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel OperationPanel;
        private System.Windows.Forms.Label LbBauds;
        private System.Windows.Forms.ComboBox CbBauds;
        private System.Windows.Forms.Button BtnOnOff;
        private System.Windows.Forms.ComboBox CbSerials;
        private System.Windows.Forms.Label LbSerials;
    }
}
