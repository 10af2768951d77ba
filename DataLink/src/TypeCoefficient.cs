/*
 * Pairs a raw-value spinner with a coefficient spinner and shows their product, the real value, in
 * a text box. Property setters push values into the designer controls, and the two ValueChanged
 * handlers recompute the product whenever either spinner changes, including when ItemValue,
 * MinValue or Coefficient is assigned. RealValue writes the text box directly, but the next
 * spinner change replaces that text with the product again. Address, Bytes and Operation are
 * stored only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;

namespace DataLink
{
    public partial class TypeCoefficient : UserControl
    {
        public TypeCoefficient()
        {
            InitializeComponent();
        }

        private string _ItemName = "";
        [Description("修改此值，可修改控件标题")]
        [Category("自定义属性")]
        public string ItemName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                _ItemName = value;
                LbName.Text = _ItemName;
            }
        }

        [Description("修改此值，可修改对应寄存器地址")]
        [Category("自定义属性")]
        public int Address { get; set; }

        [Description("修改此值，可修改对应字节数")]
        [Category("自定义属性")]
        public int Bytes { get; set; }

        private object _ItemValue;
        [Description("修改此值，可修改对应数字输入框的值")]
        [Category("自定义属性")]
        public object ItemValue
        {
            get
            {
                return _ItemValue;
            }
            set
            {
                _ItemValue = value;
                // Convert.ToDecimal accepts any IConvertible such as int, double or a numeric
                // string. NumericUpDown throws ArgumentOutOfRangeException for a value outside its
                // Minimum..Maximum, so set MinValue and MaxValue first.
                NudValue.Value = Convert.ToDecimal(_ItemValue);
            }
        }

        private int _DecimalPlaces;
        [Description("修改此值，可修改对应数字输入框的小数位")]
        [Category("自定义属性")]
        public int DecimalPlaces
        {
            get
            {
                return _DecimalPlaces;
            }
            set
            {
                _DecimalPlaces = value;
                NudValue.DecimalPlaces = _DecimalPlaces;
            }
        }

        private decimal _MinValue;
        [Description("修改此值，可修改对应数字输入框的最小值")]
        [Category("自定义属性")]
        public decimal MinValue
        {
            get
            {
                return _MinValue;
            }
            set
            {
                _MinValue = value;
                NudValue.Minimum = _MinValue;
                // Minimum is assigned first so the new lower bound is in place before Value moves.
                // The value is reset to the minimum even when the old value was still in range,
                // e.g. min 0 with value 7 leaves 0.
                NudValue.Value = _MinValue;
            }
        }

        private decimal _MaxValue;
        [Description("修改此值，可修改对应数字输入框的最大值")]
        [Category("自定义属性")]
        public decimal MaxValue
        {
            get
            {
                return _MaxValue;
            }
            set
            {
                _MaxValue = value;
                NudValue.Maximum = _MaxValue;
            }
        }

        private decimal _Increment;
        [Description("修改此值，可修改对应数字输入框的步进值")]
        [Category("自定义属性")]
        public decimal Increment
        {
            get
            {
                return _Increment;
            }
            set
            {
                _Increment = value;
                NudValue.Increment = _Increment;
            }
        }

        [Description("修改此值，可修改对应数字输入框的运算值")]
        [Category("自定义属性")]
        public int Operation { get; set; }

        public decimal _Coefficient;
        [Description("修改此值，可修改对应数字输入框的系数")]
        [Category("自定义属性")]
        public decimal Coefficient
        {
            get
            {
                return _Coefficient;
            }
            set
            {
                _Coefficient = value;
                // Goes through NudCoef's own range check. The designer sets a small positive
                // Minimum and leaves the default Maximum, so zero or negative coefficients throw.
                NudCoef.Value = _Coefficient;
            }
        }

        public decimal _CoefIncrement;
        [Description("修改此值，可修改对应数字输入框的系数")]
        [Category("自定义属性")]
        public decimal CoefIncrement
        {
            get
            {
                return _CoefIncrement;
            }
            set
            {
                _CoefIncrement = value;
                NudCoef.Increment = _CoefIncrement;
            }
        }

        public bool _HasCoef;
        [Description("修改此值，可修改是否存在系数")]
        [Category("自定义属性")]
        public bool HasCoef
        {
            get
            {
                return _HasCoef;
            }
            set
            {
                _HasCoef = value;
                // Only enables or disables the spinner; the product still uses NudCoef.Value,
                // which the designer starts at 1.
                NudCoef.Enabled = _HasCoef;
            }
        }

        public decimal _RealValue;
        [Description("修改此值，可修改对应数字输入框的系数")]
        [Category("自定义属性")]
        public decimal RealValue
        {
            get
            {
                return _RealValue;
            }
            set
            {
                _RealValue = value;
                // Sets the text only. The ValueChanged handlers overwrite it, and _RealValue is
                // not updated when the user edits the box.
                TbRealValue.Text = _RealValue.ToString();
            }
        }

        private void NudValue_ValueChanged(object sender, EventArgs e)
        {

            // Skips the update unless all three controls have been created.
            if (NudValue != null && NudCoef != null && TbRealValue != null)
            { 
                // Decimal multiplication keeps the operands' scales, e.g. 12 × 0.5 is shown as
                // 6.0.
                TbRealValue.Text = Convert.ToString(NudValue.Value * NudCoef.Value);
            }
        }

        private void NudCoef_ValueChanged(object sender, EventArgs e)
        {
            if (NudValue != null && NudCoef != null && TbRealValue != null)
            {
                TbRealValue.Text = Convert.ToString(NudValue.Value * NudCoef.Value);
            }
      
        }

      
        private void TbRealValue_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Letters, spaces and symbols are refused. Digits (any Unicode number), punctuation
            // and control keys such as Backspace go on to the next test.
            if (!char.IsNumber(e.KeyChar) && !char.IsPunctuation(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            else
            {
                if (char.IsPunctuation(e.KeyChar))
                {
                    // Of the punctuation characters, only '.' passes, and only when the box
                    // already has text. A minus sign is punctuation, so negative text cannot be
                    // typed.
                    if (e.KeyChar != '.' || TbRealValue.Text.Length == 0)
                    {
                        e.Handled = true;
                    }
                    // The whole text is checked, not the caret position, so all punctuation is
                    // refused once a '.' exists. For example, after "3." a second '.' is blocked.
                    if (TbRealValue.Text.LastIndexOf('.') != -1)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
    }
}
