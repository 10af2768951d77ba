/*
 * A fixed-size modal dialog whose two numeric fields start at the property defaults, 10 poles and
 * ratio 1; only the OK click copies the fields into Ploes and Ratio, so after Cancel or Escape the
 * caller reads the values from before the dialog opened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataLink
{
    /// <summary>
    /// Asks for the motor's pole count and gear ratio, which turn the raw speed into rpm.
    /// </summary>
    public class FrmInput : Form
    {
        private readonly NumericUpDown NumPloes;
        private readonly NumericUpDown NumRatio;

        /// <summary>
        /// 电机极数
        /// </summary>
        public int Ploes { get; private set; } = 10;

        /// <summary>
        /// 减速比
        /// </summary>
        public double Ratio { get; private set; } = 1;

        public FrmInput()
        {
            Text = "电机参数";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(260, 130);
            BackColor = Color.White;

            Label lbPloes = new Label { Text = "电机极数", Location = new Point(20, 18), AutoSize = true };
            // Value reads Ploes, already 10 because property initializers run before the
            // constructor body; the allowed range is 2 to 200.
            NumPloes = new NumericUpDown { Location = new Point(110, 14), Width = 120, Minimum = 2, Maximum = 200, Value = Ploes, Name = "NumPloes" };
            Label lbRatio = new Label { Text = "减速比", Location = new Point(20, 52), AutoSize = true };
            // Accepts 0.1 to 1000 in steps of 0.1.
            NumRatio = new NumericUpDown { Location = new Point(110, 48), Width = 120, Minimum = 0.1M, Maximum = 1000, DecimalPlaces = 1, Increment = 0.1M, Value = 1, Name = "NumRatio" };
            Button btnOk = new Button { Text = "确定", Location = new Point(50, 88), Size = new Size(70, 28), Name = "BtnOk" };
            Button btnCancel = new Button { Text = "取消", Location = new Point(140, 88), Size = new Size(70, 28), DialogResult = DialogResult.Cancel, Name = "BtnCancel" };
            btnOk.Click += BtnOk_Click;
            Controls.AddRange(new Control[] { lbPloes, NumPloes, lbRatio, NumRatio, btnOk, btnCancel });
            // Enter runs BtnOk_Click and Escape presses Cancel, whose DialogResult closes the
            // dialog without touching the properties.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Ploes = (int)NumPloes.Value;
            Ratio = (double)NumRatio.Value;
            // Setting DialogResult closes the dialog once both values are stored.
            DialogResult = DialogResult.OK;
        }
    }
}
