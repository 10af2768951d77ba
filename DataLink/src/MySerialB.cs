/*
 * Lets the user pick a serial port name and a baud rate and raise an on/off event; the control
 * opens no port itself. Each property setter keeps its value in a backing field and pushes it into
 * the matching child control, while the two SelectedIndexChanged handlers copy the chosen item
 * back into Port and Baud. A host fills the port list through Ports, enables the button through
 * OnOffEnabled, and does the real work in a This_OnOff handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataLink
{
    public partial class MySerialB : UserControl
    {
        public MySerialB()
        {
            InitializeComponent();
        }

        string _OnOffText;
        [Description("修改此值，可修改启停按钮的文字"), Category("自定义属性")]
        public string OnOffText
        {
            get { return _OnOffText; }
            set
            {
                // Only changes the button caption; the getter returns null until a value is set
                // here, whatever text the button starts with.
                _OnOffText = value;
                BtnOnOff.Text = _OnOffText;
            }
        }

      


        // 声明一个无返回值、有参数的委托
        public delegate void OnOff_Handle(object sender, EventArgs e);
        // 声明委托变量
        [Description("当点击控件时发生，调用选中当前控件逻辑"), Category("自定义事件")]
        public event OnOff_Handle This_OnOff;

        private void BtnOnOff_Click(object sender, EventArgs e)
        {
            // The control itself is passed as sender, so a handler can read Port and Baud from it;
            // nothing happens when no handler is attached.
            This_OnOff?.Invoke(this, new EventArgs());
        }
        string[] _Ports;
        [Description("修改此值，可修改对应串口号的数据源"), Category("自定义属性")]
        public string[] Ports
        {
            get { return _Ports; }
            set
            {
                _Ports = value;
                CbSerials.DataSource = _Ports;
            }
        }

        [Description("修改此值，可修改对应串口号的值"), Category("自定义属性")]
        string _Port;
        public string Port
        {
            get { return _Port; }
            set
            {
                _Port = value;
                CbSerials.Text = _Port;
            }
        }

        int _PortIndex;
        [Description("修改此值，可修改对应串口号的值"), Category("自定义属性")]
        public int PortIndex
        {
            get { return _PortIndex; }
            set
            {
                // The field keeps the last value assigned here, not later user choices; changing
                // SelectedIndex raises CbSerials_SelectedIndexChanged, which updates Port.
                _PortIndex = value;
                CbSerials.SelectedIndex = _PortIndex;
            }
        }


        /// <summary>
        /// Assigning it does not move the baud drop-down; it is refreshed by
        /// CbBauds_SelectedIndexChanged, for example to "115200" when that item is chosen.
        /// </summary>
        [Description("修改此值，可修改对应波特率的值"), Category("自定义属性")]
        public string Baud { get; set; }

        int _BaudIndex;
        [Description("修改此值，可修改对应波特率的值"), Category("自定义属性")]
        public int BaudIndex
        {
            get { return _BaudIndex; }
            set
            {
                _BaudIndex = value;
                CbBauds.SelectedIndex = _BaudIndex;
            }
        }

        bool _OnOffEnabled;
        [Description("修改此值，可修改启停按钮是否可用"), Category("自定义属性")]
        public bool OnOffEnabled
        {
            get { return _OnOffEnabled; }
            set
            {
                _OnOffEnabled = value;
                BtnOnOff.Enabled = _OnOffEnabled;
            }
        }

        bool _CbSerialsEnabled = true;
        [Description("修改此值，可修改串口选择是否可用"), Category("自定义属性")]
        public bool CbSerialsEnabled
        {
            get { return _CbSerialsEnabled; }
            set
            {
                _CbSerialsEnabled = value;
                CbSerials.Enabled = _CbSerialsEnabled;
            }
        }

        bool _CbBaudsEnabled = true;
        [Description("修改此值，可修改波特率选择是否可用"), Category("自定义属性")]
        public bool CbBaudsEnabled
        {
            get { return _CbBaudsEnabled; }
            set
            {
                _CbBaudsEnabled = value;
                CbBauds.Enabled = _CbBaudsEnabled;
            }
        }

        private void CbSerials_SelectedIndexChanged(object sender, EventArgs e)
        {
            Port= (string)CbSerials.SelectedItem;
        }

        private void CbBauds_SelectedIndexChanged(object sender, EventArgs e)
        {
            Baud = (string)CbBauds.SelectedItem;
        }
    }
}
