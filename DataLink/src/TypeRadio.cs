/*
 * A labelled row of radio buttons that maps the checked button to an integer and back. Setting
 * Texts creates one button per string, tags each button with its index and checks the first.
 * Clicking a button sets RealValue to the entry in Values at that button's index. Setting
 * RealValue checks the button whose value the number is nearest to, going by midpoints. Texts and
 * Values must both be filled before RealValue is set, and Values needs at least two entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataLink
{
    public partial class TypeRadio : UserControl
    {
        private List<string> _texts;

        private string _itemName = "";

        [Description("修改此值，可修改控件标题")]
        [Category("自定义属性")]
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; LbName.Text = _itemName; }
        }

        [Description("修改此值，可修改对应寄存器地址")]
        [Category("自定义属性")]
        public int Address { get; set; }

        [Description("修改此值，可修改对应字节数")]
        [Category("自定义属性")]
        public int Bytes { get; set; }

        [Description("修改此值，可修改控件内单选按钮代表的实际值")]
        [Category("自定义属性")]
        public List<Object> Values { get; set; } = new List<Object>();

        [Description("修改此值，可修改控件内单选按钮个数")]
        [Category("自定义属性")]

        public List<string> Texts
        {
            get { return _texts; }
            set
            {
                _texts = value;
                // Buttons are appended and never cleared, so setting Texts twice adds a second
                // set. Each button's index in FlowPanel matches its Tag only while the panel holds
                // just one set.
                for (int i = 0; i < _texts.Count; i++)
                {
                    RadioButton rtn = new RadioButton()
                    {
                        Width = 80,
                        Text = _texts[i],
                        Tag = i,
                        Margin = new Padding(5),
                        Checked = (i == 0)
                    };
                    rtn.Click += RadioButton_Click;
                    FlowPanel.Controls.Add(rtn);
                }
            }
        }

        private int _realValue;

        [Description("修改此值，可修改控件内选中的单选按钮")]
        [Category("自定义属性")]
        public int RealValue
        {
            get { return _realValue; }
            set
            {
                _realValue = value;
                // The step is taken from the first two values only, so the lookup assumes evenly
                // spaced, ascending values. Example: for Values {0,10,20}, half = 10/2+1 = 6.
                // RealValue 15 passes 0+6 but not 10+6, so it selects index 1, while 16 selects
                // index 2.
                int half = (Convert.ToInt32(Values[1]) - Convert.ToInt32(Values[0])) / 2 + 1;
                int _index = 0;
                // The last threshold passed wins. Any value below Values[0]+half keeps index 0,
                // and values past the last threshold select the last button.
                for (int i = 1; i < Values.Count; i++)
                {
                    if (value >= Convert.ToInt32(Values[i - 1]) + half)
                    {
                        _index = i;
                    }
                }
                // Relies on the panel's buttons being in the same order as Values.
                RadioButton rtn = FlowPanel.Controls[_index] as RadioButton;
                rtn.Checked = true;
            }
        }

        public TypeRadio()
        {
            InitializeComponent();
        }

        private void RadioButton_Click(object sender, EventArgs e)
        {
            RadioButton rtn = sender as RadioButton;
            // The Tag holds the button's index, and the value is written back through RealValue,
            // which re-checks the matching button.
            RealValue = Convert.ToInt32(Values[Convert.ToInt32(rtn.Tag)]);
        }
    }
}
