/*
 * Shows three colour checkboxes and converts their state to and from a two-byte value. Values sets
 * the boxes from a list of booleans, and the RealValue setter sets them from two bytes via
 * Converter.Reverse. The RealValue getter always rebuilds the two bytes from the current
 * checkboxes using a fixed table. Address and Bytes are stored only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace DataLink
{
    public partial class TypeColor : UserControl
    {

        public TypeColor()
        {
            InitializeComponent();
        }

        [Description("修改此值，可修改对应寄存器地址")]
        [Category("自定义属性")]
        public int Address { get; set; }

        [Description("修改此值，可修改对应字节数")]
        [Category("自定义属性")]
        public int Bytes { get; set; }

        private List<object> _values;

        [Description("修改此值，可修改三种颜色的值")]
        [Category("自定义属性")]
        public List<object> Values
        {
            get
            {
                return _values;
            }
            set
            {
                _values = value;
                // The list must hold at least three boxed bools in red, green, blue order. A null
                // list, fewer items or a non-bool element throws.
                CbRed.Checked = (bool)_values[0];
                CbGreen.Checked = (bool)_values[1];
                CbBlue.Checked = (bool)_values[2];
            }
        }

        /// <summary>
        /// Starts as the same entry the getter gives when no box is checked.
        /// </summary>
        private byte[] _realValue = new byte[2] { 0, 4 };

        [Description("修改此值，可修改三种颜色的值")]
        [Category("自定义属性")]
        public byte[] RealValue
        {
            get
            {

                // Each of the eight red/green/blue combinations maps to one entry, and the final
                // else is all three checked. The first byte is always 0. Any previously set array
                // is replaced, so reading after setting returns a table entry, not the array that
                // was set.
                if (CbRed.Checked == false && CbGreen.Checked == false && CbBlue.Checked == false)
                {
                    _realValue = new byte[2] { 0, 4 };
                }
                else if (CbRed.Checked == true && CbGreen.Checked == false && CbBlue.Checked == false)
                {
                    _realValue = new byte[2] { 0, 36 };
                }
                else if (CbRed.Checked == false && CbGreen.Checked == true && CbBlue.Checked == false)
                {
                    _realValue = new byte[2] { 0, 68 };
                }
                else if (CbRed.Checked == true && CbGreen.Checked == true && CbBlue.Checked == false)
                {
                    _realValue = new byte[2] { 0, 100 };
                }
                else if (CbRed.Checked == false && CbGreen.Checked == false && CbBlue.Checked == true)
                {
                    _realValue = new byte[2] { 0, 132 };
                }
                else if (CbRed.Checked == true && CbGreen.Checked == false && CbBlue.Checked == true)
                {
                    _realValue = new byte[2] { 0, 164 };
                }
                else if (CbRed.Checked == false && CbGreen.Checked == true && CbBlue.Checked == true)
                {
                    _realValue = new byte[2] { 0, 196 };
                }
                else
                {
                    _realValue = new byte[2] { 0, 228 };
                }

                // Returns the field's array itself, so a caller that edits it changes _realValue
                // until the next read.
                return _realValue;
            }
            set
            {
                _realValue = value;
                // Needs at least two bytes, and any further bytes are ignored. Each byte becomes
                // an 8-digit binary string, e.g. {0, 5} gives 0000000000000101 once joined.
                string binaryString1 = Convert.ToString(value[0], 2).PadLeft(8, '0');
                string binaryString2 = Convert.ToString(value[1], 2).PadLeft(8, '0');
                string messageBinary = binaryString1 + binaryString2;
                string[] msgArray = Converter.Reverse(messageBinary);

                // The boxes take the digits at indexes 5, 6 and 7 of the array returned by
                // Converter.Reverse. int.Parse throws if those elements are not numeric.
                CbRed.Checked = Convert.ToBoolean(int.Parse(msgArray[5]));
                CbGreen.Checked = Convert.ToBoolean(int.Parse(msgArray[6]));
                CbBlue.Checked = Convert.ToBoolean(int.Parse(msgArray[7]));
            }
        }

        /// <summary>
        /// Stores the same table entry the RealValue getter would compute for the current checkbox
        /// states, without returning it.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (CbRed.Checked == false && CbGreen.Checked == false && CbBlue.Checked == false)
            {
                _realValue = new byte[2] { 0, 4 };
            }
            else if (CbRed.Checked == true && CbGreen.Checked == false && CbBlue.Checked == false)
            {
                _realValue = new byte[2] { 0, 36 };
            }
            else if (CbRed.Checked == false && CbGreen.Checked == true && CbBlue.Checked == false)
            {
                _realValue = new byte[2] { 0, 68 };
            }
            else if (CbRed.Checked == true && CbGreen.Checked == true && CbBlue.Checked == false)
            {
                _realValue = new byte[2] { 0, 100 };
            }
            else if (CbRed.Checked == false && CbGreen.Checked == false && CbBlue.Checked == true)
            {
                _realValue = new byte[2] { 0, 132 };
            }
            else if (CbRed.Checked == true && CbGreen.Checked == false && CbBlue.Checked == true)
            {
                _realValue = new byte[2] { 0, 164 };
            }
            else if (CbRed.Checked == false && CbGreen.Checked == true && CbBlue.Checked == true)
            {
                _realValue = new byte[2] { 0, 196 };
            }
            else if (CbRed.Checked == true && CbGreen.Checked == true && CbBlue.Checked == true)
            {
                _realValue = new byte[2] { 0, 228 };
            }
        }

      
    }
}
