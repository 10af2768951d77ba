/*
 * Lets the user pick a serial port and a baud rate and press one of four buttons, each of which
 * only raises the matching This_* event for the host to handle. The host fills the port list
 * through Ports, sets button text and enabled states through the properties, and reads the choice
 * back from Port and Baud. The two SelectedIndexChanged handlers copy the selected dropdown items
 * into those two.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataLink
{
    /// <summary>
    /// Port and baud picker of the chart pages: MySerialB's on/off button plus load, reset and
    /// save buttons. It opens nothing itself; the host acts on the This_* events.
    /// </summary>
    public class MySerialA : UserControl
    {
        private Panel OperationPanel;
        private Label LbSerials;
        private ComboBox CbSerials;
        private Label LbBauds;
        private ComboBox CbBauds;
        private Button BtnOnOff;
        private Button BtnLoad;
        private Button BtnReset;
        private Button BtnSave;

        public MySerialA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BtnOnOff starts disabled until the host sets OnOffEnabled. The baud list holds only
        /// "115200" (index 0) and "1024000" (index 1). Each click raises its This_* event with this
        /// control as sender and does nothing when no handler is attached. AutoScaleMode.None keeps
        /// the fixed pixel positions within the 180 by 150 size unscaled.
        /// </summary>
        private void InitializeComponent()
        {
            OperationPanel = new Panel { Dock = DockStyle.Fill, Margin = new Padding(0), Name = "OperationPanel" };
            LbSerials = new Label { AutoSize = true, Location = new Point(13, 13), Name = "LbSerials", Text = "串口号" };
            CbSerials = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(71, 8), Size = new Size(98, 23), Name = "CbSerials" };
            LbBauds = new Label { AutoSize = true, Location = new Point(13, 44), Name = "LbBauds", Text = "波特率" };
            CbBauds = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(71, 39), Size = new Size(98, 23), Name = "CbBauds" };
            CbBauds.Items.AddRange(new object[] { "115200", "1024000" });
            BtnOnOff = new Button { Enabled = false, Location = new Point(13, 72), Size = new Size(156, 30), Name = "BtnOnOff", Text = "打开串口", UseVisualStyleBackColor = true };
            BtnLoad = new Button { Location = new Point(13, 108), Size = new Size(50, 30), Name = "BtnLoad", Text = "载入", UseVisualStyleBackColor = true };
            BtnReset = new Button { Location = new Point(66, 108), Size = new Size(50, 30), Name = "BtnReset", Text = "重置", UseVisualStyleBackColor = true };
            BtnSave = new Button { Location = new Point(119, 108), Size = new Size(50, 30), Name = "BtnSave", Text = "保存", UseVisualStyleBackColor = true };
            CbSerials.SelectedIndexChanged += CbSerials_SelectedIndexChanged;
            CbBauds.SelectedIndexChanged += CbBauds_SelectedIndexChanged;
            BtnOnOff.Click += (s, e) => This_OnOff?.Invoke(this, new EventArgs());
            BtnLoad.Click += (s, e) => This_Load?.Invoke(this, new EventArgs());
            BtnReset.Click += (s, e) => This_Reset?.Invoke(this, new EventArgs());
            BtnSave.Click += (s, e) => This_Save?.Invoke(this, new EventArgs());
            OperationPanel.Controls.AddRange(new Control[] { LbSerials, CbSerials, LbBauds, CbBauds, BtnOnOff, BtnLoad, BtnReset, BtnSave });
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(OperationPanel);
            Name = "MySerialA";
            Size = new Size(180, 150);
        }

        /// <summary>
        /// All four share the EventHandler signature and are raised with empty EventArgs.
        /// </summary>
        public delegate void OnOff_Handle(object sender, EventArgs e);
        public delegate void Load_Handle(object sender, EventArgs e);
        public delegate void Reset_Handle(object sender, EventArgs e);
        public delegate void Save_Handle(object sender, EventArgs e);

        [Description("当点击控件时发生，调用选中当前控件逻辑"), Category("自定义事件")]
        public event OnOff_Handle This_OnOff;
        [Description("当点击控件时发生，调用选中当前控件逻辑"), Category("自定义事件")]
        public event Load_Handle This_Load;
        [Description("当点击控件时发生，调用选中当前控件逻辑"), Category("自定义事件")]
        public event Reset_Handle This_Reset;
        [Description("当点击控件时发生，调用选中当前控件逻辑"), Category("自定义事件")]
        public event Save_Handle This_Save;

        [Description("修改此值，可修改启停按钮的文字"), Category("自定义属性")]
        public string OnOffText
        {
            get { return BtnOnOff.Text; }
            set { BtnOnOff.Text = value; }
        }

        string[] _Ports;
        [Description("修改此值，可修改对应串口号的数据源"), Category("自定义属性")]
        public string[] Ports
        {
            get { return _Ports; }
            set
            {
                _Ports = value;
                // Binding replaces the dropdown's items; any selection change that follows runs
                // CbSerials_SelectedIndexChanged and so updates _Port.
                CbSerials.DataSource = _Ports;
            }
        }

        string _Port;
        [Description("修改此值，可修改对应串口号的值"), Category("自定义属性")]
        public string Port
        {
            get { return _Port; }
            set
            {
                _Port = value;
                // Setting Text on a DropDownList box selects a matching item if there is one; a
                // resulting selection change makes the handler overwrite _Port with that item.
                CbSerials.Text = _Port;
            }
        }

        [Description("修改此值，可修改对应串口号的值"), Category("自定义属性")]
        public int PortIndex
        {
            // Returns -1 when no port is selected.
            get { return CbSerials.SelectedIndex; }
            set { CbSerials.SelectedIndex = value; }
        }

        [Description("修改此值，可修改对应波特率的值"), Category("自定义属性")]
        public string Baud { get; set; }

        [Description("修改此值，可修改对应波特率的值"), Category("自定义属性")]
        public int BaudIndex
        {
            get { return CbBauds.SelectedIndex; }
            set { CbBauds.SelectedIndex = value; }
        }

        [Description("修改此值，可修改启停按钮是否可用"), Category("自定义属性")]
        public bool OnOffEnabled
        {
            get { return BtnOnOff.Enabled; }
            set { BtnOnOff.Enabled = value; }
        }

        [Description("修改此值，可修改载入按钮是否可用"), Category("自定义属性")]
        public bool LoadEnabled
        {
            get { return BtnLoad.Enabled; }
            set { BtnLoad.Enabled = value; }
        }

        [Description("修改此值，可修改重置按钮是否可用"), Category("自定义属性")]
        public bool ResetEnabled
        {
            get { return BtnReset.Enabled; }
            set { BtnReset.Enabled = value; }
        }

        [Description("修改此值，可修改保存按钮是否可用"), Category("自定义属性")]
        public bool SaveEnabled
        {
            get { return BtnSave.Enabled; }
            set { BtnSave.Enabled = value; }
        }

        [Description("修改此值，可修改串口选择是否可用"), Category("自定义属性")]
        public bool CbSerialsEnabled
        {
            get { return CbSerials.Enabled; }
            set { CbSerials.Enabled = value; }
        }

        [Description("修改此值，可修改波特率选择是否可用"), Category("自定义属性")]
        public bool CbBaudsEnabled
        {
            get { return CbBauds.Enabled; }
            set { CbBauds.Enabled = value; }
        }

        private void CbSerials_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null once the selection is cleared, which leaves _Port null.
            _Port = (string)CbSerials.SelectedItem;
        }

        private void CbBauds_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every index change, including one made through BaudIndex; for example,
            // BaudIndex = 1 sets Baud to "1024000".
            Baud = (string)CbBauds.SelectedItem;
        }
    }
}
