namespace DataLink
{
    partial class FrmSerial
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
            this.MainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.LeftPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ConnectPanel = new System.Windows.Forms.Panel();
            this.LeftTopPanel = new System.Windows.Forms.Panel();
            this.LeftDownPanel = new System.Windows.Forms.Panel();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.MainPanel.SuspendLayout();
            this.LeftPanel.SuspendLayout();
            this.ConnectPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.ColumnCount = 2;
            this.MainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.MainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.MainPanel.Controls.Add(this.LeftPanel, 0, 1);
            this.MainPanel.Controls.Add(this.RightPanel, 1, 1);
            this.MainPanel.Controls.Add(this.textBox1, 1, 0);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.RowCount = 2;
            this.MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.MainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 95F));
            this.MainPanel.Size = new System.Drawing.Size(1080, 450);
            this.MainPanel.TabIndex = 0;
            // 
            // LeftPanel
            // 
            this.LeftPanel.ColumnCount = 1;
            this.LeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.LeftPanel.Controls.Add(this.ConnectPanel, 0, 0);
            this.LeftPanel.Controls.Add(this.LeftDownPanel, 0, 1);
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftPanel.Location = new System.Drawing.Point(3, 25);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.RowCount = 2;
            this.LeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.LeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.LeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.LeftPanel.Size = new System.Drawing.Size(214, 422);
            this.LeftPanel.TabIndex = 161;
            // 
            // ConnectPanel
            // 
            this.ConnectPanel.Controls.Add(this.LeftTopPanel);
            this.ConnectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConnectPanel.Location = new System.Drawing.Point(3, 3);
            this.ConnectPanel.Name = "ConnectPanel";
            this.ConnectPanel.Size = new System.Drawing.Size(208, 144);
            this.ConnectPanel.TabIndex = 161;
            // 
            // LeftTopPanel
            // 
            this.LeftTopPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftTopPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftTopPanel.Name = "LeftTopPanel";
            this.LeftTopPanel.Size = new System.Drawing.Size(208, 144);
            this.LeftTopPanel.TabIndex = 0;
            // 
            // LeftDownPanel
            // 
            this.LeftDownPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftDownPanel.Location = new System.Drawing.Point(3, 153);
            this.LeftDownPanel.Name = "LeftDownPanel";
            this.LeftDownPanel.Size = new System.Drawing.Size(208, 288);
            this.LeftDownPanel.TabIndex = 162;
            // 
            // RightPanel
            // 
            this.RightPanel.AutoScroll = true;
            this.RightPanel.BackColor = System.Drawing.Color.White;
            this.RightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightPanel.Location = new System.Drawing.Point(223, 25);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(1200, 422);
            this.RightPanel.TabIndex = 162;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(223, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(1200, 25);
            this.textBox1.TabIndex = 163;
            // 
            // FrmSerial
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1080, 450);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSerial";
            this.Text = "FrmSerial";
            this.Load += new System.EventHandler(this.FrmSerial_Load);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.LeftPanel.ResumeLayout(false);
            this.ConnectPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel MainPanel;
        private System.Windows.Forms.TableLayoutPanel LeftPanel;
        private System.Windows.Forms.Panel ConnectPanel;
        private System.Windows.Forms.Panel LeftTopPanel;
        private System.Windows.Forms.Panel LeftDownPanel;
        private System.Windows.Forms.Panel RightPanel;
        private System.Windows.Forms.TextBox textBox1;
    }
}
