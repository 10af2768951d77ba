using System;
namespace DataLink
{
    partial class TypeCoefficient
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.TbRealValue = new System.Windows.Forms.TextBox();
            this.LbName = new System.Windows.Forms.Label();
            this.NudValue = new System.Windows.Forms.NumericUpDown();
            this.NudCoef = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.BtnWrite = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudCoef)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.TbRealValue, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.LbName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.NudValue, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.NudCoef, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.BtnWrite, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(350, 150);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.LightBlue;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(1, 1);
            this.textBox1.Margin = new System.Windows.Forms.Padding(1);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(260, 25);
            this.textBox1.TabIndex = 0;
            // 
            // TbRealValue
            // 
            this.TbRealValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TbRealValue.Location = new System.Drawing.Point(1, 121);
            this.TbRealValue.Margin = new System.Windows.Forms.Padding(1);
            this.TbRealValue.Name = "TbRealValue";
            this.TbRealValue.Size = new System.Drawing.Size(260, 25);
            this.TbRealValue.TabIndex = 1;
            this.TbRealValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TbRealValue_KeyPress);
            // 
            // LbName
            // 
            this.LbName.AutoSize = true;
            this.LbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LbName.Location = new System.Drawing.Point(1, 31);
            this.LbName.Margin = new System.Windows.Forms.Padding(1);
            this.LbName.Name = "LbName";
            this.LbName.Size = new System.Drawing.Size(260, 28);
            this.LbName.TabIndex = 2;
            this.LbName.Text = "label1";
            this.LbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NudValue
            // 
            this.NudValue.BackColor = System.Drawing.Color.Bisque;
            this.NudValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NudValue.Location = new System.Drawing.Point(1, 61);
            this.NudValue.Margin = new System.Windows.Forms.Padding(1);
            this.NudValue.Name = "NudValue";
            this.NudValue.Size = new System.Drawing.Size(260, 25);
            this.NudValue.TabIndex = 3;
            this.NudValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NudValue.ValueChanged += new System.EventHandler(this.NudValue_ValueChanged);
            // 
            // NudCoef
            // 
            this.NudCoef.DecimalPlaces = 3;
            this.NudCoef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NudCoef.Location = new System.Drawing.Point(1, 91);
            this.NudCoef.Margin = new System.Windows.Forms.Padding(1);
            this.NudCoef.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.NudCoef.Name = "NudCoef";
            this.NudCoef.Size = new System.Drawing.Size(260, 25);
            this.NudCoef.TabIndex = 4;
            this.NudCoef.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NudCoef.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NudCoef.ValueChanged += new System.EventHandler(this.NudCoef_ValueChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(265, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 30);
            this.label2.TabIndex = 6;
            this.label2.Text = "系数";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnWrite
            // 
            this.BtnWrite.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BtnWrite.Location = new System.Drawing.Point(281, 121);
            this.BtnWrite.Margin = new System.Windows.Forms.Padding(1);
            this.BtnWrite.Name = "BtnWrite";
            this.BtnWrite.Size = new System.Drawing.Size(50, 28);
            this.BtnWrite.TabIndex = 5;
            this.BtnWrite.Text = "写";
            this.BtnWrite.UseVisualStyleBackColor = true;
            // 
            // TypeCoefficient
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TypeCoefficient";
            this.Size = new System.Drawing.Size(350, 150);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NudValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudCoef)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private System.Windows.Forms.Label LbName;

        private System.Windows.Forms.NumericUpDown NudValue;
        private System.Windows.Forms.Button BtnWrite;
        private System.Windows.Forms.NumericUpDown NudCoef;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox TbRealValue;
        private System.Windows.Forms.Label label2;
    }
}
