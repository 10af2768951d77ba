/*
 * Hosts the serial-connection side panel. It builds one instance each of three port selectors and
 * four live-value displays. GoToForm then docks the selector that fits the name of the page being
 * shown and puts that page in the right-hand area. Clicks on the selectors are raised again as
 * this form's own events, and the On/Off handlers first record the chosen port in CurrentPort.
 * OnDeviceChange refreshes the port list when a USB device is added or removed; if the parent
 * reports an open connection whose port has vanished, it raises ConnectEvent to the parent and
 * shows a notice. ShowReal picks the live-value display and sets CurrentType, which decides which
 * display the Values setter fills.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using log4net;

namespace DataLink
{
    /// <summary>
    /// Carries one USB change notification. Both values are fixed by the constructor and are
    /// read-only to other code.
    /// </summary>
    public class UsbStateChangedEventArgs : EventArgs
    {
        public UsbStateChangedEventArgs(UsbStateChange state, bool isSerial)
        {
            State = state;
            IsSerial = isSerial;
        }

        public bool IsSerial { get; private set; }
        public UsbStateChange State { get; private set; }
    }

    public partial class FrmSerial : Form
    {
        /// <summary>
        /// Shared logger fetched by name. OnDeviceChange writes a debug entry through it on every
        /// call.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");

        /// <summary>
        /// Port name captured when an On/Off button is clicked. OnDeviceChange and ShowPort check
        /// whether the refreshed list still contains it, and GetCurrentPort returns it.
        /// </summary>
        string CurrentPort = "";

        /// <summary>
        /// Display chosen by the last ShowReal call: 0 for myRealA, 1 to 3 for myRealB to myRealD.
        /// The Values setter switches on this value.
        /// </summary>
        int CurrentType = 0;
        public string CurrentForm;
        public MySerialA mySerialA;
        public MySerialB mySerialB;
        public MySerialC mySerialC;
        public MyRealValueA myRealA;
        public MyRealValueB myRealB;
        public MyRealValueC myRealC;
        public MyRealValueD myRealD;
        FrmMain parent;
        /// <summary>
        /// Latest port list with COM1 and COM2 removed. FrmSerial_Load and every OnDeviceChange
        /// call rebuild it, and ShowPort reads it.
        /// </summary>
        string[] PortNames;
        /// <summary>
        /// Casts the owner to FrmMain, so any other Form type throws InvalidCastException. The
        /// parent's OnConnectedChange is subscribed to ConnectEvent here, so the event has a
        /// subscriber whenever OnDeviceChange raises it.
        /// </summary>
        public FrmSerial(Form form)
        {
            InitializeComponent();
            parent = (FrmMain)form;
            ConnectEvent += parent.OnConnectedChange;
            // All seven child controls are created once and reused. GoToForm and ShowReal only
            // move them between panels, so their state persists across page switches.
            myRealA = new MyRealValueA()
            {
                Dock = DockStyle.Fill,
            };
            myRealB = new MyRealValueB()
            {
                Dock = DockStyle.Fill,
            };
            myRealC = new MyRealValueC()
            {
                Dock = DockStyle.Fill
            };
            myRealD = new MyRealValueD()
            {
                Dock = DockStyle.Fill,
            };

            mySerialA = new MySerialA
            {
                Dock = DockStyle.Fill
            };
            // Selector A forwards four buttons (On/Off, Load, Reset and Save). B forwards only
            // On/Off, and C forwards only Load and Reset.
            mySerialA.This_OnOff += new MySerialA.OnOff_Handle(BtnOnOffA_Click);
            mySerialA.This_Load += new MySerialA.Load_Handle(BtnLoadA_Click);
            mySerialA.This_Reset += new MySerialA.Reset_Handle(BtnResetA_Click);
            mySerialA.This_Save += new MySerialA.Save_Handle(BtnSave_Click);
 
            mySerialB = new MySerialB
            {
                Dock = DockStyle.Fill
            };
            mySerialB.This_OnOff += new MySerialB.OnOff_Handle(BtnOnOffB_Click);


            mySerialC = new MySerialC
            {
                Dock = DockStyle.Fill
            };
            mySerialC.This_Load += new MySerialC.Load_Handle(BtnLoadC_Click);
            mySerialC.This_Reset += new MySerialC.Reset_Handle(BtnResetC_Click);
        }
        private void FrmSerial_Load(object sender, EventArgs e)
        {
            mySerialA.BaudIndex = 0;
            mySerialB.BaudIndex = 0;
            // COM1 and COM2 are excluded from every list the selectors receive.
            PortNames = SerialPort.GetPortNames().Where(val => !(val.Equals("COM1") || val.Equals("COM2"))).ToArray(); 
            // With no remaining ports, the selectors keep their previous lists and the On/Off
            // enabled state is left as it was.
            if (PortNames != null && PortNames.Length != 0)
            {
                mySerialA.Ports = PortNames;
                mySerialA.PortIndex = 0;
                mySerialB.Ports = PortNames;
                mySerialB.PortIndex = 0;
                // The On/Off buttons start disabled while the parent already reports an open
                // connection.
                mySerialA.OnOffEnabled = !parent.IsOpen;
                mySerialB.OnOffEnabled = !parent.IsOpen;
            }
        }

        public void GoToForm(Form form)
        {
            // Both left panels are emptied first, so the selector added below is the only one.
            // This also removes any live-value display added earlier by ShowReal, which must be
            // called again to bring it back.
            LeftTopPanel.Controls.Clear();
            LeftDownPanel.Controls.Clear();
            CurrentForm = form.Name;
            // The page is chosen by form.Name. Any name not listed, like FrmCanSettingsB, gets
            // selector B at baud index 0 with the lower panel and the file-name box hidden. Every
            // other case leaves LeftDownPanel's visibility as it was.
            switch (CurrentForm)
            {
                default:
                    mySerialB.BaudIndex = 0;
                    LeftTopPanel.Controls.Add(mySerialB);
                    LeftDownPanel.Visible = false;
                    textBox1.Visible = false;
                    break;
                case "FrmCanSettingsB":
                    mySerialB.BaudIndex = 0;
                    LeftTopPanel.Controls.Add(mySerialB);
                    LeftDownPanel.Visible = false;
                    textBox1.Visible = false;
                    break;
                case "FrmBleChart":
                case "FrmUartChart":
                    // These pages enable Load and show the file-name box that filenamedis fills.
                    mySerialA.LoadEnabled = true;
                    mySerialA.BaudIndex = 0;
                    LeftTopPanel.Controls.Add(mySerialA);
                    textBox1.Visible = true;
                    break;
                case "FrmCChart":
                case "FrmCanChart"://CAN通讯协议选项
                    LeftTopPanel.Controls.Add(mySerialC);
                    textBox1.Visible = false;
                    break;
                case "FrmChart":
                    mySerialA.LoadEnabled = false;
                    mySerialA.BaudIndex = 0;
                    LeftTopPanel.Controls.Add(mySerialA);
                    textBox1.Visible = false;
                    break;
                case "FrmCompareChart":
                case "FrmCustomCompare":
                    textBox1.Visible = true;
                    LeftTopPanel.Controls.Add(mySerialC);
                    break;
                // Only this page and FrmCanData select baud index 1. The other A and B cases
                // select 0, and the selector C cases leave the index untouched.
                case "FrmDebugChart":
                    textBox1.Visible = true;
                    mySerialA.BaudIndex = 1;
                    LeftTopPanel.Controls.Add(mySerialA);
                    break;
                case "FrmCanData":
                    textBox1.Visible = true;
                    mySerialB.BaudIndex = 1;
                    LeftTopPanel.Controls.Add(mySerialB);
                    break;
            }
            // The control at index 0 is taken as the previous page, cast to Form and hidden before
            // the panel is cleared. The cast relies on GoToForm being the only code here that adds
            // to RightPanel, and it adds only forms.
            if (RightPanel.Controls.Count > 0)
            {
                var oldForm = (Form)RightPanel.Controls[0];
                oldForm.Hide();
                RightPanel.Controls.Clear();
            }
            // A Form can be added as a child control only when the caller has set its TopLevel to
            // false; WinForms throws ArgumentException for a top-level form.
            RightPanel.Controls.Add(form);
            form.Show();
        }
        private delegate void Dele_ShowReal(int type);
        public void ShowReal(int type)
        {
            // Called from another thread, the method re-enters itself on the UI thread through
            // Invoke with the same type.
            if (InvokeRequired)
            {
                Invoke(new Dele_ShowReal(ShowReal), type);
                return;
            }
            // The loop body runs once, and the break after the switch exits it. Any type outside 1
            // to 3 selects myRealA and records 0. LeftDownPanel is not cleared here, so calls
            // without a GoToForm between them add further displays beside the earlier ones.
            while (true)
            {
                switch (type)
                {
                    default:
                        LeftDownPanel.Visible = true;
                        LeftDownPanel.Controls.Add(myRealA);
                        CurrentType = 0;
                        break;
                    case 1:
                        LeftDownPanel.Visible = true;
                        LeftDownPanel.Controls.Add(myRealB);
                        CurrentType = 1;
                        break;
                    case 2:
                        LeftDownPanel.Visible = true;
                        LeftDownPanel.Controls.Add(myRealC);
                        CurrentType = 2;
                        break;
                    case 3:
                        LeftDownPanel.Visible = true;
                        LeftDownPanel.Controls.Add(myRealD);
                        CurrentType = 3;
                        break;
                }
                break;
            }
        }
        //调用myRealD中的AddItem
        public void AddItem(string name)
        {
            myRealD.AddItem(name);
        }

        /// <summary>
        /// Clear and DeleteAllItem pass straight to myRealD, whether or not it is the display being
        /// shown.
        /// </summary>
        public void Clear()
        {
            myRealD.Clear();
        }
        public void DeleteAllItem()
        {
            myRealD.DeleteAllItem();
        }
        /// <summary>
        /// Returns the port recorded at the last On/Off click, or the initial field value if no
        /// button has been clicked yet.
        /// </summary>
        public string GetCurrentPort()
        {
            return CurrentPort;
        }
        public void OnDeviceChange( UsbStateChangedEventArgs e)
        {

            Log.Debug("FrmSerial Visible");
            // The list is refreshed before branching, so both the removal path and the addition
            // path compare against the current ports.
            PortNames = SerialPort.GetPortNames().Where(val => !(val.Equals("COM1") || val.Equals("COM2"))).ToArray();
            // On removal with an open connection, the code reacts only if CurrentPort is gone. For
            // example, with CurrentPort "COM5" and a new list {"COM3"}, ShowPort repopulates, the
            // parent receives IsOpen = false, and a notice says the serial port was disconnected.
            // On removal while closed, ShowPort runs, and it too acts only when CurrentPort is
            // missing.
            if (e.State == UsbStateChange.Removed)
            {
                if (parent.IsOpen)//若是串口已开，则发送异常断开由于拔出异常
                {
                    if (PortNames != null && !PortNames.Contains(CurrentPort))
                    {
                        ShowPort();
                        ConnectEvent(this, new ConnectedChangeEvent() { IsOpen = false });
                        MsgBox.Show(parent, "串口已断开连接", "温馨提示");
                    }

                }
                else//若未连接串口且有串口连接被拔出则刷新串口列表
                {
                    ShowPort();
                }
            }
            else if (e.State == UsbStateChange.Added)
            {

                // Additions are ignored while a connection is open. Otherwise a non-empty list
                // resets both selectors to the first port, and all listed selector controls are
                // re-enabled even when the refreshed list is empty.
                if (!parent.IsOpen)
                {
                    if (PortNames != null && PortNames.Length != 0)
                    {
                        mySerialA.Ports = PortNames;
                        mySerialB.Ports = PortNames;
                        mySerialA.PortIndex = 0;
                        mySerialB.PortIndex = 0;
                    }
                    mySerialA.OnOffEnabled = true;
                    mySerialA.LoadEnabled = true;
                    mySerialA.ResetEnabled = true;
                    mySerialA.CbBaudsEnabled = true;
                    mySerialA.CbSerialsEnabled = true;
                    mySerialB.OnOffEnabled = true;
                    mySerialB.CbBaudsEnabled = true;
                    mySerialB.CbSerialsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Does nothing while CurrentPort is still listed. Otherwise a non-empty list resets both
        /// selectors to its first entry and enables them, while an empty list clears their ports
        /// and disables On/Off and both combo boxes. Load and Reset on A are enabled in the first
        /// branch but not disabled in the second.
        /// </summary>
        private void ShowPort()
        {
            if (PortNames != null && !PortNames.Contains(CurrentPort))
            {
                if (PortNames.Length != 0)
                {
                    mySerialA.Ports = PortNames;
                    mySerialB.Ports = PortNames;
                    mySerialA.PortIndex = 0;
                    mySerialB.PortIndex = 0;
                    mySerialA.OnOffEnabled = true;
                    mySerialA.LoadEnabled = true;
                    mySerialA.ResetEnabled = true;
                    mySerialA.CbBaudsEnabled = true;
                    mySerialA.CbSerialsEnabled = true;
                    mySerialB.OnOffEnabled = true;
                    mySerialB.CbBaudsEnabled = true;
                    mySerialB.CbSerialsEnabled = true;

                }
                else
                {
                    mySerialA.Ports = null;
                    mySerialA.Port = "";
                    mySerialB.Ports = null;
                    mySerialB.Port = "";
                    mySerialA.OnOffEnabled = false;
                    mySerialA.CbSerialsEnabled = false;
                    mySerialA.CbBaudsEnabled = false;
                    mySerialB.OnOffEnabled = false;
                    mySerialB.CbSerialsEnabled = false;
                    mySerialB.CbBaudsEnabled = false;
                }

            }
        }
        #region 属性
        [Description("修改此值，可修改串口选择是否已打开")]
        [System.ComponentModel.Category("自定义属性")]
        public bool IsOpen { get; set; }
       
        //串口选项属性
        bool _CbSerialsEnabled;
        /// <summary>
        /// Forwards to selectors A and B; C is not affected. The backing field only echoes the last
        /// value set here, because OnDeviceChange and ShowPort set the children directly.
        /// </summary>
        [Description("修改此值，可修改串口选择是否可用")]
        [System.ComponentModel.Category("自定义属性")]
        public Boolean CbSerialsEnabled
        {
            get { return _CbSerialsEnabled; }
            set {
                _CbSerialsEnabled = value;
                mySerialA.CbSerialsEnabled = _CbSerialsEnabled;
                mySerialB.CbSerialsEnabled = _CbSerialsEnabled;
            }
        }
        //波特率选项属性
        bool _CbBaudsEnabled;
        [Description("修改此值，可修改波特率选择是否可用")]
        [System.ComponentModel.Category("自定义属性")]
        public Boolean CbBaudsEnabled
        {
            get { return _CbBaudsEnabled; }
            set {
                _CbBaudsEnabled = value;
                mySerialA.CbBaudsEnabled = _CbBaudsEnabled;
                mySerialB.CbBaudsEnabled= _CbBaudsEnabled;
            }
        }
        //启停按钮文字属性
        string _OnOffText;
        /// <summary>
        /// Maps the caller's word to the button caption on A and B. "打开" (open) or "开始" (start)
        /// gives "打开串口", while "关闭" gives "关闭串口". Any other text, for example "停止", also gives
        /// "关闭串口".
        /// </summary>
        [Description("修改此值，可修改启停按钮的文字")]
        [System.ComponentModel.Category("自定义属性")]
        public string OnOffText
        {
            get { return _OnOffText; }
            set { _OnOffText = value;
                switch (_OnOffText)
                {
                    case "打开":
                    case "关闭":
                        mySerialA.OnOffText = _OnOffText == "打开" ? "打开串口" : "关闭串口";
                        mySerialB.OnOffText = _OnOffText == "打开" ? "打开串口" : "关闭串口";
                        break;
                    default:
                        mySerialA.OnOffText = _OnOffText == "开始" ? "打开串口" : "关闭串口";
                        mySerialB.OnOffText = _OnOffText == "开始" ? "打开串口" : "关闭串口";
                        break;
                }
            }
        }
        //实时值属性
        string[] _Values;
        /// <summary>
        /// Routes the array to the display chosen by CurrentType, so ShowReal should run first.
        /// Type 0 reads indices 0 to 9, type 1 reads 0 to 6 and type 2 reads 0 to 8, so a shorter
        /// array throws IndexOutOfRangeException. Type 3 passes the whole array to
        /// myRealD.SetValues.
        /// </summary>
        [Description("修改此值，可修改启停按钮是否可用")]
        [System.ComponentModel.Category("自定义属性")]
        public string[] Values
        {
            get { return _Values; }
            set
            {
                _Values = value;
                switch(CurrentType)
                {
                    default:
                        myRealA.Value0 = _Values[0];
                        myRealA.Value1 = _Values[1];
                        myRealA.Value2 = _Values[2];
                        myRealA.Value3 = _Values[3];
                        myRealA.Value4 = _Values[4];
                        myRealA.Value5 = _Values[5];
                        myRealA.Value6 = _Values[6];
                        myRealA.Value7 = _Values[7];
                        myRealA.Value8 = _Values[8];
                        myRealA.Value9 = _Values[9];
                        break;
                    case 1:
                        myRealB.Value0 = _Values[0];
                        myRealB.Value1 = _Values[1];
                        myRealB.Value2 = _Values[2];
                        myRealB.Value3 = _Values[3];
                        myRealB.Value4 = _Values[4];
                        myRealB.Value5 = _Values[5];
                        myRealB.Value6 = _Values[6];
                        break;
                    case 2:
                        myRealC.Value0 = _Values[0];
                        myRealC.Value1 = _Values[1];
                        myRealC.Value2 = _Values[2];
                        myRealC.Value3 = _Values[3];
                        myRealC.Value4 = _Values[4];
                        myRealC.Value5 = _Values[5];
                        myRealC.Value6 = _Values[6];
                        myRealC.Value7 = _Values[7];
                        myRealC.Value8 = _Values[8];
                        break;
                    case 3:
                        myRealD.SetValues(_Values);
                        break;
                }
            }
        }
        /// <summary>
        /// Runs only while the form is visible and not disposed, and re-invokes itself on the UI
        /// thread when needed. The argument e must be a filenameevent, because the result of the
        /// as-cast is dereferenced directly.
        /// </summary>
        public void filenamedis(object sender, EventArgs e)
        {
            if (this.Visible && !this.IsDisposed)
            {
                //判定是否为主线程，跨线程不能直接操作窗体控件
                if (this.InvokeRequired)
                {
                    this.Invoke(new Dele_filenamedis(filenamedis), sender, e);
                    return;
                }
                // The box is emptied first, so a clear request leaves it blank.
                textBox1.Text = "";
                string temp = "加载的文件有：";
                filenameevent s = e as filenameevent;//类型转换
                if (!s.clear)
                {
                    for (int i = 0; i < s.filenames.Length; i++)
                    {
                        // Keeps the text between the last '-' and the last '.', then appends "、".
                        // For example, "log-run7.csv" yields "run7、", and the box then reads
                        // "加载的文件有：run7、". The box is rewritten after each name, so it ends with
                        // the full list.
                        string temp2 = s.filenames[i].Substring(s.filenames[i].LastIndexOf("-") + 1, (s.filenames[i].LastIndexOf(".") - s.filenames[i].LastIndexOf("-") - 1)) + "、";
                        temp += temp2;
                        textBox1.Text = temp;
                    }
                }
             
            }
           
        }
        private delegate void Dele_filenamedis(object sender, EventArgs e);
        string[] save_filename = new string[3];

        #endregion
        #region 事件
        /// <summary>
        /// PortA, BaudA, PortB and BaudB pass straight through to the selector controls and keep no
        /// local copy.
        /// </summary>
        [Description("修改此值，可修改对应串口号的值")]
        [System.ComponentModel.Category("自定义属性")]
        public string PortA
        {
            get { return mySerialA.Port; }
            set { mySerialA.Port=value; }
        }
        [Description("修改此值，可修改对应波特率的值")]
        [System.ComponentModel.Category("自定义属性")]
        public string BaudA
        {
            get { return mySerialA.Baud; }
            set { mySerialA.Baud = value; }
        }
        [Description("修改此值，可修改对应串口号的值")]
        [System.ComponentModel.Category("自定义属性")]
        public string PortB
        {
            get { return mySerialB.Port; }
            set { mySerialB.Port = value; }
        }
        [Description("修改此值，可修改对应波特率的值")]
        [System.ComponentModel.Category("自定义属性")]
        public string BaudB
        {
            get { return mySerialB.Baud; }
            set { mySerialB.Baud = value; }
        }
        /// <summary>
        /// Forwards to selectors A and B; selector C has no On/Off button wired here.
        /// </summary>
        [Description("修改此值，可修改启停按钮是否可用")]
        [System.ComponentModel.Category("自定义属性")]
        public bool OnOffEnabled
        {
            get { return _OnOffEnabled; }
            set
            {
                _OnOffEnabled = value;
                mySerialA.OnOffEnabled =_OnOffEnabled;
                mySerialB.OnOffEnabled = _OnOffEnabled;
            }
        }

        /// <summary>
        /// ResetEnabled, LoadEnabled and SaveEnabled reach only selector A. C's Load and Reset
        /// buttons are not affected by them.
        /// </summary>
        bool _ResetEnabled;
        [Description("修改此值，可修改重置按钮是否可用")]
        [System.ComponentModel.Category("自定义属性")]
        public Boolean ResetEnabled
        {
            get { return _ResetEnabled; }
            set
            {
                _ResetEnabled = value;
                mySerialA.ResetEnabled = _ResetEnabled;
            }
        }
        bool _LoadEnabled;
        [Description("修改此值，可修改载入按钮是否可用")]
        [System.ComponentModel.Category("自定义属性")]
        public Boolean LoadEnabled
        {
            get { return _LoadEnabled; }
            set
            {
                _LoadEnabled = value;
                mySerialA.LoadEnabled = _LoadEnabled;
            }
        }
        bool _SaveEnabled;
        [Description("修改此值，可修改保存按钮是否可用")]
        [System.ComponentModel.Category("自定义属性")]
        public Boolean SaveEnabled
        {
            get { return _SaveEnabled; }
            set
            {
                _SaveEnabled = value;
                mySerialA.SaveEnabled = _SaveEnabled;
            }
        }
        bool _OnOffEnabled;

        /// <summary>
        /// Private, so only the parent handler subscribed in the constructor receives it.
        /// OnDeviceChange raises it when an open port disappears.
        /// </summary>
        private event EventHandler ConnectEvent;
       
        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [System.ComponentModel.Category("自定义事件")]
        public event OnOff_HandleA This_OnOffA;
        public delegate void OnOff_HandleA(object sender, EventArgs e);
        /// <summary>
        /// The chosen port is stored before the event fires, so OnDeviceChange can later tell
        /// whether that port was unplugged. Subscribers receive this form as sender, not the
        /// selector.
        /// </summary>
        private void BtnOnOffA_Click(object sender, EventArgs e)
        {
            CurrentPort = mySerialA.Port;
            This_OnOffA?.Invoke(this, new EventArgs());
        }
        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [System.ComponentModel.Category("自定义事件")]
        public event OnOff_HandleB This_OnOffB;
        public delegate void OnOff_HandleB(object sender, EventArgs e);
        /// <summary>
        /// Works like the A handler, but stores B's port, so CurrentPort holds the port of
        /// whichever selector was clicked last.
        /// </summary>
        private void BtnOnOffB_Click(object sender, EventArgs e)
        {
            CurrentPort = mySerialB.Port;
            This_OnOffB?.Invoke(this, new EventArgs());
        }

        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [System.ComponentModel.Category("自定义事件")]
        public event Reset_HandleA This_ResetA;
        public delegate void Reset_HandleA(object sender, EventArgs e);
        /// <summary>
        /// The Reset, Load and Save handlers only raise the event again, with this form as sender
        /// and a new EventArgs. With no subscriber, the ?. operator turns each call into a no-op.
        /// </summary>
        private void BtnResetA_Click(object sender, EventArgs e)
        {
            This_ResetA?.Invoke(this, new EventArgs());
        }
        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [System.ComponentModel.Category("自定义事件")]
        public event Reset_HandleC This_ResetC;
        public delegate void Reset_HandleC(object sender, EventArgs e);
        private void BtnResetC_Click(object sender, EventArgs e)
        {
            This_ResetC?.Invoke(this, new EventArgs());
        }

        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [System.ComponentModel.Category("自定义事件")]
        public event Load_HandleA This_LoadA;
        public delegate void Load_HandleA(object sender, EventArgs e);
        private void BtnLoadA_Click(object sender, EventArgs e)
        {
            This_LoadA?.Invoke(this, new EventArgs());
        }
        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [System.ComponentModel.Category("自定义事件")]
        public event Load_HandleC This_LoadC;
        public delegate void Load_HandleC(object sender, EventArgs e);
        private void BtnLoadC_Click(object sender, EventArgs e)
        {
            This_LoadC?.Invoke(this, new EventArgs());
        }
        [Description("当点击控件时发生，调用选中当前控件逻辑")]
        [System.ComponentModel.Category("自定义事件")]
        public event Save_Handle This_Save;
        public delegate void Save_Handle(object sender, EventArgs e);
        private void BtnSave_Click(object sender, EventArgs e)
        {
            This_Save?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
