using System;
namespace DataLink
{
    partial class TypeNumber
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.LbName = new System.Windows.Forms.Label();
            this.NudValue = new System.Windows.Forms.NumericUpDown();
            this.BtnWrite = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.LbName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.NudValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.BtnWrite, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 70);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // LbName
            // 
            this.LbName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LbName.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.LbName, 2);
            this.LbName.Location = new System.Drawing.Point(1, 1);
            this.LbName.Margin = new System.Windows.Forms.Padding(1);
            this.LbName.Name = "LbName";
            this.LbName.Size = new System.Drawing.Size(198, 33);
            this.LbName.TabIndex = 0;
            this.LbName.Text = "label1";
            this.LbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NudValue
            // 
            this.NudValue.Location = new System.Drawing.Point(1, 36);
            this.NudValue.Margin = new System.Windows.Forms.Padding(1);
            this.NudValue.Name = "NudValue";
            this.NudValue.Size = new System.Drawing.Size(154, 25);
            this.NudValue.TabIndex = 1;
            // 
            // BtnWrite
            // 
            this.BtnWrite.Location = new System.Drawing.Point(161, 36);
            this.BtnWrite.Margin = new System.Windows.Forms.Padding(1);
            this.BtnWrite.Name = "BtnWrite";
            this.BtnWrite.Size = new System.Drawing.Size(38, 30);
            this.BtnWrite.TabIndex = 2;
            this.BtnWrite.Text = "写";
            this.BtnWrite.UseVisualStyleBackColor = true;
            this.BtnWrite.Click += new System.EventHandler(this.BtnWrite_Click);
            // 
            // TypeNumber
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TypeNumber";
            this.Size = new System.Drawing.Size(200, 70);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudValue)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private System.Windows.Forms.Label LbName;

        private System.Windows.Forms.NumericUpDown NudValue;
        private System.Windows.Forms.Button BtnWrite;
    }
}
