using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using log4net;

namespace DataLink
{
    /// <summary>
    /// Main window: hosts FrmSerial (port column + page area) and every page, owns the serial
    /// port and routes the pages' connect, bus-speed, CAN and parameter requests to it.
    /// </summary>
    public partial class FrmMain : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(Constant.Name);

        /// <summary>
        /// Milliseconds a bus speed or parameter request waits for its reply.
        /// </summary>
        private const int ReplyTimeout = 1000;

        public SerialHelper serialHelper = new SerialHelper();

        private readonly FrmSerial frmSerial;
        private readonly FrmUartChart frmUartChart;
        private readonly FrmDebugChart frmDebugChart;
        private readonly FrmCanChart frmCanChart;
        private readonly FrmBleChart frmBleChart;
        private readonly FrmCompareChart frmCompareChart;
        private readonly FrmCustomCompare frmCustomCompare;
        private readonly FrmUartSettingsB frmUartSettingsB;
        private readonly FrmFirmware1 frmFirmware1;

        private MenuStrip MainMenu;
        private ToolStrip ToolBar;
        private ToolStripButton TbConnect;
        private Panel BodyPanel;
        private System.Windows.Forms.Timer PortTimer;
        private string[] LastPorts = new string[0];

        private readonly object _ReplyLock = new object();
        private readonly List<byte> ReplyBuf = new List<byte>();
        private int PendingReply;   // 0 none, 1 bus speed ack, 2 0x01 0x17 parameter frame
        private int ReplyId;

        public FrmMain()
        {
            InitializeComponent();
            frmSerial = new FrmSerial(this) { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
            BodyPanel.Controls.Add(frmSerial);

            frmUartChart = AddPage(new FrmUartChart(this, frmSerial), "UART实时曲线");
            frmDebugChart = AddPage(new FrmDebugChart(this, frmSerial), "调试曲线");
            frmBleChart = AddPage(new FrmBleChart(this, frmSerial), "蓝牙数据曲线");
            frmCanChart = AddPage(new FrmCanChart(this, frmSerial), "CAN数据查看");
            frmCompareChart = AddPage(new FrmCompareChart(this, frmSerial), "数据对比");
            frmCustomCompare = AddPage(new FrmCustomCompare(this, frmSerial), "自定义对比");
            frmUartSettingsB = AddPage(new FrmUartSettingsB(this, frmSerial), "串口调参");
            frmFirmware1 = AddPage(new FrmFirmware1(this, frmSerial), "固件升级");

            serialHelper.DataReceived += SerialHelper_DataReceived;
            frmSerial.Show();
        }

        private void InitializeComponent()
        {
            MainMenu = new MenuStrip { Name = "MainMenu" };
            ToolBar = new ToolStrip { Name = "ToolBar", GripStyle = ToolStripGripStyle.Hidden };
            TbConnect = new ToolStripButton { Name = "TbConnect", Text = "连接设备", DisplayStyle = ToolStripItemDisplayStyle.Text };
            TbConnect.Click += TbConnect_Click;
            ToolBar.Items.Add(TbConnect);
            BodyPanel = new Panel { Name = "BodyPanel", Dock = DockStyle.Fill };
            PortTimer = new System.Windows.Forms.Timer { Interval = 1000 };
            PortTimer.Tick += PortTimer_Tick;

            SuspendLayout();
            Controls.Add(BodyPanel);
            Controls.Add(ToolBar);
            Controls.Add(MainMenu);
            MainMenuStrip = MainMenu;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(1280, 760);
            StartPosition = FormStartPosition.CenterScreen;
            Name = "FrmMain";
            Text = "DataLink";
            Load += FrmMain_Load;
            FormClosing += FrmMain_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        private T AddPage<T>(T page, string text) where T : Form
        {
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            ToolStripMenuItem item = new ToolStripMenuItem { Name = "Menu" + page.Name, Text = text, Tag = page };
            item.Click += (s, e) => ShowPage(page);
            MainMenu.Items.Add(item);
            return page;
        }

        /// <summary>
        /// Puts page into the page area of FrmSerial. The pages put their read-outs back in
        /// VisibleChanged; Mono raises only Load when a hidden page is shown again, so the page is
        /// then hidden and shown once more to raise it.
        /// </summary>
        public void ShowPage(Form page)
        {
            bool raised = false;
            EventHandler seen = (s, e) => raised |= page.Visible;
            page.VisibleChanged += seen;
            frmSerial.GoToForm(page);
            page.VisibleChanged -= seen;
            if (!raised)
            {
                page.Hide();
                page.Show();
            }
            Text = "DataLink - " + MenuItems().First(m => m.Tag == page).Text;
        }

        private IEnumerable<ToolStripMenuItem> MenuItems()
        {
            return MainMenu.Items.OfType<ToolStripMenuItem>();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            LastPorts = SerialPort.GetPortNames();
            PortTimer.Start();
            ShowPage(frmUartChart);
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            PortTimer.Stop();
            serialHelper.Close();
        }

        #region 界面状态
        /// <summary>
        /// Serial port open.
        /// </summary>
        public bool IsOpen
        {
            get { return serialHelper.IsOpen; }
        }

        public bool TbConnectEnabled
        {
            get { return TbConnect.Enabled; }
            set { OnUi(() => TbConnect.Enabled = value); }
        }

        /// <summary>
        /// enabled false: only formName's menu entry stays usable (its page holds the port);
        /// true: every entry is usable again.
        /// </summary>
        public void SetMenuEnabled(string formName, bool enabled)
        {
            OnUi(() =>
            {
                foreach (ToolStripMenuItem item in MenuItems())
                {
                    item.Enabled = enabled || ((Form)item.Tag).Name == formName;
                }
            });
        }

        private void OnUi(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
        #endregion

        #region 串口
        /// <summary>
        /// Open request {Port, Baud, Mode} or close request {IsOpen = false} from a page or
        /// FrmSerial; the outcome goes to every page.
        /// </summary>
        public void OnConnectedChange(object sender, EventArgs e)
        {
            ConnectedChangeEvent evt = (ConnectedChangeEvent)e;
            if (evt.IsOpen == false)
            {
                serialHelper.Close();
                Log.Debug("串口关闭");
                Broadcast(new ConnectedChangeEvent { IsOpen = false });
                return;
            }
            if (evt.Port == null)
            {
                return;
            }
            try
            {
                serialHelper.Open(evt.Port, evt.Baud);
                Log.Debug("串口打开 " + evt.Port + " " + evt.Baud + " Mode " + evt.Mode);
                Broadcast(new ConnectedChangeEvent { IsOpen = true, Port = evt.Port, Baud = evt.Baud, Mode = evt.Mode });
                if (evt.Mode == Constant.MODE_SERIAL)
                {
                    frmUartSettingsB.OnInfoChange(this, new InfoChangeEvent());
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                Broadcast(new ConnectedChangeEvent { IsError = true, Msg = ex.Message, Port = evt.Port, Baud = evt.Baud, Mode = evt.Mode });
            }
        }

        private void Broadcast(ConnectedChangeEvent evt)
        {
            frmUartChart.OnConnectedChange(this, evt);
            frmDebugChart.OnConnectedChange(this, evt);
            frmBleChart.OnConnectedChange(this, evt);
            frmUartSettingsB.OnConnectedChange(this, evt);
            frmFirmware1.OnConnectedChange(this, evt);
        }

        private void SerialHelper_DataReceived(byte[] data)
        {
            lock (_ReplyLock)
            {
                if (PendingReply != 0)
                {
                    ReplyBuf.AddRange(data);
                    FindReply();
                }
            }
            Broadcast(new ConnectedChangeEvent { Data = data });
        }

        /// <summary>
        /// Bus speed for FrmDebugChart: e = ParameterChangeEvent{Baud = CbBaud index}. Frame
        /// A8 16 00 00 index crc crc 8A (ACTION_SET_BAUD, CRC over the 5 bytes before it). The
        /// device answers A8 action xx 8A: ACTION_FINISH means set; any other answer or none
        /// within ReplyTimeout means not set. The result goes to the chart pages' OnBaudChange.
        /// </summary>
        public void SendBaudCommands(object sender, EventArgs e)
        {
            ParameterChangeEvent evt = (ParameterChangeEvent)e;
            byte[] frame = { Constant.DL_BEGIN, Constant.ACTION_SET_BAUD, 0x00, 0x00, evt.Baud, 0, 0, Constant.DL_END };
            byte[] crc = CRC.Calculate16(frame, 0, 5);
            frame[5] = crc[0];
            frame[6] = crc[1];
            SendAndWait(frame, 0, frame.Length, 1);
        }

        /// <summary>
        /// CAN frames for the bus: e = CanChangeEvent{Bytes} or {Lists}.
        /// </summary>
        public void SendCanCommands(object sender, EventArgs e)
        {
            CanChangeEvent evt = (CanChangeEvent)e;
            if (evt.Bytes != null)
            {
                serialHelper.SendData(evt.Bytes, 0, evt.Bytes.Length, false);
            }
            if (evt.Lists != null)
            {
                foreach (byte[] bytes in evt.Lists)
                {
                    serialHelper.SendData(bytes, 0, bytes.Length, false);
                }
            }
        }

        /// <summary>
        /// Parameter frame of FrmUartSettingsB: e = ParameterChangeEvent{Channel, Bytes[48]}, the
        /// real length in byte 47. The link is first set to the channel (ACTION_SET_CHANNEL), then
        /// the frame goes out; the 0x01 0x17 reply (or none) goes to its OnParameterChange.
        /// </summary>
        public void SendChannelCommands(object sender, EventArgs e)
        {
            ParameterChangeEvent evt = (ParameterChangeEvent)e;
            SendCommand(Constant.ACTION_SET_CHANNEL, Constant.ACTION_FINISH, evt.Channel);
            int count = evt.Bytes[47] == 0 ? evt.Bytes.Length : evt.Bytes[47];
            SendAndWait(evt.Bytes, 0, count, 2);
        }

        private void SendAndWait(byte[] buf, int offset, int count, int kind)
        {
            int id;
            lock (_ReplyLock)
            {
                ReplyBuf.Clear();
                PendingReply = kind;
                id = ++ReplyId;
            }
            if (!serialHelper.SendData(buf, offset, count, true))
            {
                lock (_ReplyLock)
                {
                    PendingReply = 0;
                }
                Deliver(kind, null);
                return;
            }
            Task.Delay(ReplyTimeout).ContinueWith(t =>
            {
                lock (_ReplyLock)
                {
                    if (ReplyId != id || PendingReply == 0)
                    {
                        return;
                    }
                    PendingReply = 0;
                }
                Deliver(kind, null);
            });
        }

        /// <summary>
        /// Looks for the awaited reply in ReplyBuf; called under _ReplyLock.
        /// </summary>
        private void FindReply()
        {
            byte[] reply = PendingReply == 1 ? FindAck(ReplyBuf) : FindParameterFrame(ReplyBuf);
            if (reply == null)
            {
                return;
            }
            int kind = PendingReply;
            PendingReply = 0;
            ReplyBuf.Clear();
            Deliver(kind, reply);
        }

        /// <summary>
        /// A 4-byte A8 xx xx 8A frame.
        /// </summary>
        public static byte[] FindAck(List<byte> buf)
        {
            for (int i = 0; i + 3 < buf.Count; i++)
            {
                if (buf[i] == Constant.DL_BEGIN && buf[i + 3] == Constant.DL_END)
                {
                    return buf.GetRange(i, 4).ToArray();
                }
            }
            return null;
        }

        /// <summary>
        /// A 0x01 0x17 frame whose last two bytes are its CRC (either routine). Its length is
        /// byte 2 + 5 (count in byte 2) or byte 4 + 7 (register in byte 3, count in byte 4).
        /// </summary>
        public static byte[] FindParameterFrame(List<byte> buf)
        {
            for (int i = 0; i + 4 < buf.Count; i++)
            {
                if (buf[i] != 0x01 || buf[i + 1] != 0x17)
                {
                    continue;
                }
                foreach (int len in new[] { buf[i + 2] + 5, buf[i + 4] + 7 })
                {
                    if (i + len > buf.Count)
                    {
                        continue;
                    }
                    byte[] frame = buf.GetRange(i, len).ToArray();
                    byte[] tail = { frame[len - 2], frame[len - 1] };
                    if (CRC.ByteEquals(tail, CRC.CalcCRC(frame.Take(len - 2).ToArray())) || CRC.ByteEquals(tail, CRC.Calculate16(frame, 0, len - 2)))
                    {
                        return frame;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Hands a reply (null: none in time) to the pages, off the serial thread because the
        /// pages Invoke onto the UI thread.
        /// </summary>
        private void Deliver(int kind, byte[] reply)
        {
            Task.Run(() =>
            {
                try
                {
                    if (kind == 1)
                    {
                        ParameterChangeEvent evt = new ParameterChangeEvent { IsSuccess = reply != null && reply[1] == Constant.ACTION_FINISH, Bytes = reply };
                        frmUartChart.OnBaudChange(this, evt);
                        frmDebugChart.OnBaudChange(this, evt);
                        frmCanChart.OnBaudChange(this, evt);
                        frmBleChart.OnBaudChange(this, evt);
                    }
                    else
                    {
                        frmUartSettingsB.OnParameterChange(this, new ParameterChangeEvent { Bytes = reply, SingleBool = reply != null, IsSuccess = reply != null });
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                }
            });
        }

        /// <summary>
        /// USB serial adapters come and go: compare the port list with the last one.
        /// </summary>
        private void PortTimer_Tick(object sender, EventArgs e)
        {
            string[] ports = SerialPort.GetPortNames();
            bool removed = LastPorts.Except(ports).Any();
            bool added = ports.Except(LastPorts).Any();
            LastPorts = ports;
            if (removed)
            {
                frmSerial.OnDeviceChange(new UsbStateChangedEventArgs(UsbStateChange.Removed, true));
            }
            if (added)
            {
                frmSerial.OnDeviceChange(new UsbStateChangedEventArgs(UsbStateChange.Added, true));
            }
        }
        #endregion
    }
}
