/*
 * A 16-checkbox user control that mirrors a bool array in both directions and raises an event when
 * its write button is clicked. Assigning Checks or BitNames pushes values into the checkboxes in
 * index order, Bit1 taking index 0 through Bit16 taking index 15. Each checkbox's CheckedChanged
 * handler copies the box state back into the current Checks array. Address and Bytes are only
 * stored here and are not read by this control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataLink
{
    public partial class TypeBit : UserControl
    {
        public TypeBit()
        {
            InitializeComponent();
        }

        [Description("修改此值，可修改对应寄存器地址")]
        [Category("自定义属性")]
        public int Address { get; set; }

        [Description("修改此值，可修改对应字节数")]
        [Category("自定义属性")]
        public int Bytes { get; set; }

        /// <summary>
        /// Starts as 16 false values; the getter hands out this same array, so a caller's edits to
        /// it reach the checkboxes only when the array is assigned again.
        /// </summary>
        private bool[] _Checks = new bool[16];
        [Description("修改此值，可修改对应复选框的值")]
        [Category("自定义属性")]
        public bool[] Checks
        {
            get { return _Checks; }
            set
            {
                // The array is stored before the checkboxes change because each change fires a
                // handler that writes into Checks; stored first, those write-backs land in the new
                // array with the same value.
                _Checks = value;
                // The value must have at least 16 elements; a shorter array throws
                // IndexOutOfRangeException partway, leaving earlier boxes already updated.
                Bit1.Checked = _Checks[0];
                Bit2.Checked = _Checks[1];
                Bit3.Checked = _Checks[2];
                Bit4.Checked = _Checks[3];
                Bit5.Checked = _Checks[4];
                Bit6.Checked = _Checks[5];
                Bit7.Checked = _Checks[6];
                Bit8.Checked = _Checks[7];
                Bit9.Checked = _Checks[8];
                Bit10.Checked = _Checks[9];
                Bit11.Checked = _Checks[10];
                Bit12.Checked = _Checks[11];
                Bit13.Checked = _Checks[12];
                Bit14.Checked = _Checks[13];
                Bit15.Checked = _Checks[14];
                Bit16.Checked = _Checks[15];
            }
        }

        /// <summary>
        /// Null until assigned, so the getter returns null before the first set.
        /// </summary>
        private List<string> _BitNames;
        [Description("修改此值，可修改对应复选框的名字")]
        [Category("自定义属性")]
        public List<string> BitNames
        {
            get { return _BitNames; }
            set
            {
                // As with Checks, fewer than 16 names throws partway through, and entries past
                // index 15 are ignored.
                _BitNames = value;
                Bit1.Text = _BitNames[0];
                Bit2.Text = _BitNames[1];
                Bit3.Text = _BitNames[2];
                Bit4.Text = _BitNames[3];
                Bit5.Text = _BitNames[4];
                Bit6.Text = _BitNames[5];
                Bit7.Text = _BitNames[6];
                Bit8.Text = _BitNames[7];
                Bit9.Text = _BitNames[8];
                Bit10.Text = _BitNames[9];
                Bit11.Text = _BitNames[10];
                Bit12.Text = _BitNames[11];
                Bit13.Text = _BitNames[12];
                Bit14.Text = _BitNames[13];
                Bit15.Text = _BitNames[14];
                Bit16.Text = _BitNames[15];
            }
        }

        public delegate void Write_Handle(object sender, EventArgs e);
        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [Category("自定义事件")]
        public event Write_Handle This_Writed;

        private void BtnWrite_Click(object sender, EventArgs e)
        {
            // The null-conditional call raises nothing when no handler is subscribed; the sender
            // is this control, not the button.
            This_Writed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Writes through the Checks getter, so the value goes to whichever array was last
        /// assigned, which may be one the caller still holds.
        /// </summary>
        private void Bit1_Checked(object sender, EventArgs e)
        {
            Checks[0] = Bit1.Checked;
        }

        private void Bit2_Checked(object sender, EventArgs e)
        {
            Checks[1] = Bit2.Checked;
        }

        private void Bit3_Checked(object sender, EventArgs e)
        {
            Checks[2] = Bit3.Checked;

        }

        private void Bit4_Checked(object sender, EventArgs e)
        {
            Checks[3] = Bit4.Checked;
        }

        private void Bit5_Checked(object sender, EventArgs e)
        {
            Checks[4] = Bit5.Checked;
        }

        private void Bit6_Checked(object sender, EventArgs e)
        {
            Checks[5] = Bit6.Checked;
        }

        private void Bit7_Checked(object sender, EventArgs e)
        {
            Checks[6] = Bit7.Checked;
        }

        private void Bit8_Checked(object sender, EventArgs e)
        {
            Checks[7] = Bit8.Checked;
        }

        private void Bit9_Checked(object sender, EventArgs e)
        {
            Checks[8] = Bit9.Checked;
        }

        private void Bit10_Checked(object sender, EventArgs e)
        {
            Checks[9] = Bit10.Checked;
        }

        private void Bit11_Checked(object sender, EventArgs e)
        {
            Checks[10] = Bit11.Checked;
        }

        private void Bit12_Checked(object sender, EventArgs e)
        {
            Checks[11] = Bit12.Checked;
        }

        private void Bit13_Checked(object sender, EventArgs e)
        {
            Checks[12] = Bit13.Checked;
        }

        private void Bit14_Checked(object sender, EventArgs e)
        {
            Checks[13] = Bit14.Checked;
        }

        private void Bit15_Checked(object sender, EventArgs e)
        {
            Checks[14] = Bit15.Checked;
        }

        /// <summary>
        /// The last box maps to index 15, the final slot of a 16-element array.
        /// </summary>
        private void Bit16_Checked(object sender, EventArgs e)
        {
            Checks[15] = Bit16.Checked;
        }
    }
}
