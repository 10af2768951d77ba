namespace DataLink
{
    partial class WaitingBox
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labTimer = new System.Windows.Forms.Label();
            this.PicBox = new FontAwesome.Sharp.IconPictureBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(156, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(239, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "正在处理数据，请稍候...";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // labTimer
            // 
            this.labTimer.AutoSize = true;
            this.labTimer.Font = new System.Drawing.Font("Tahoma", 9.5F);
            this.labTimer.ForeColor = System.Drawing.Color.Red;
            this.labTimer.Location = new System.Drawing.Point(157, 80);
            this.labTimer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labTimer.Name = "labTimer";
            this.labTimer.Size = new System.Drawing.Size(34, 19);
            this.labTimer.TabIndex = 7;
            this.labTimer.Text = "0秒";
            // 
            // PicBox
            // 
            this.PicBox.BackColor = System.Drawing.Color.PaleTurquoise;
            this.PicBox.ForeColor = System.Drawing.Color.DarkOrange;
            this.PicBox.IconChar = FontAwesome.Sharp.IconChar.Sun;
            this.PicBox.IconColor = System.Drawing.Color.DarkOrange;
            this.PicBox.IconSize = 130;
            this.PicBox.Location = new System.Drawing.Point(20, 10);
            this.PicBox.Name = "PicBox";
            this.PicBox.Size = new System.Drawing.Size(130, 130);
            this.PicBox.TabIndex = 0;
            this.PicBox.TabStop = false;
            // 
            // timer2
            // 
            this.timer2.Interval = 80;
            this.timer2.Tick += new System.EventHandler(this.Timer2_Tick);
            // 
            // WaitingBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.PaleTurquoise;
            this.ClientSize = new System.Drawing.Size(580, 150);
            this.Controls.Add(this.labTimer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PicBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitingBox";
            this.Text = "WaitingBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaitingBox_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WaitingBox_FormClosed);
            this.Shown += new System.EventHandler(this.WaitingBox_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FontAwesome.Sharp.IconPictureBox PicBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labTimer;
        private System.Windows.Forms.Timer timer2;
    }
}
