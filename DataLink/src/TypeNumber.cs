/*
 * A titled numeric input with a write button. Setters copy the title, value, decimal places, range
 * and step into the designer's label and NumericUpDown, and clicking the button raises This_Writed
 * for the hosting code. Address, Bytes and Operation are stored only and do not affect the
 * controls.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DataLink
{
    public partial class TypeNumber : UserControl
    {
        public TypeNumber()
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
                // Converted through Convert.ToDecimal. Values outside NudValue's Minimum..Maximum
                // throw, so set the range properties before this one.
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
                // Resets the shown value to the new minimum even if the old value was in range,
                // e.g. min 1 with value 10 leaves 1.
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
                // A maximum below the current value pulls the value down to it, because
                // NumericUpDown clamps on assignment.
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


        /// <summary>
        /// Custom delegate with the same shape as EventHandler.
        /// </summary>
        public delegate void Write_Handle(object sender, EventArgs e);
        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [Category("自定义事件")]
        public event Write_Handle This_Writed;
        private void BtnWrite_Click(object sender, EventArgs e)
        {
            // The control itself is the sender, and the spinner value is not passed. ItemValue
            // returns the last assigned value rather than the spinner's current one. With no
            // subscribers nothing happens.
            This_Writed?.Invoke(this, new EventArgs());
        }


    }
}
