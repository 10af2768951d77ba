using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using HidSharp;

namespace DataLink
{
    /// <summary>
    /// FrmMain's link to the DataLink device and the firmware members the upgrade page and its
    /// views call. The fast-upgrade views (modes 10 and 11) talk to the device over USB HID
    /// (Constant.myVID/myPID); the other modes use DataLink frames
    /// A8 action len payload crc(lo, hi) 8A (CRC.Calculate16 over the bytes before it) on the serial
    /// port the upgrade page opened, or on the HID device when no port is open. The device answers
    /// A8 ACTION_RETURN len [asked action, ...] or A8 ACTION_FAIL len [asked action, ...].
    /// </summary>
    public partial class FrmMain
    {
        [DllImport("Lib\\Common")]
        private static extern int GetFirmwares(string firmware, bool encrypt, int key_Length, byte[] buff, byte[] key);

        /// <summary>
        /// The DataLink device; its Send writes one report.
        /// </summary>
        public HidLink Hid = new HidLink();

        /// <summary>
        /// Milliseconds a DataLink request waits for its answer, and how often it is sent.
        /// </summary>
        private const int LinkTimeout = 500;
        private const int LinkRetries = 3;
        /// <summary>
        /// Firmware bytes per ACTION_DATA_OUT frame.
        /// </summary>
        private const int LinkPacket = 48;

        private volatile bool IsBusy;
        private volatile int CurrentMode = Constant.MODE_UART_ESC;
        private readonly bool[] Channels = new bool[8];

        private readonly object _LinkLock = new object();
        private readonly List<byte> LinkBuf = new List<byte>();
        private readonly BlockingCollection<byte[]> LinkFrames = new BlockingCollection<byte[]>();
        private System.Windows.Forms.Timer LinkTimer;
        private volatile string LinkPort;
        private volatile bool Connecting;
        private bool LinkReported;
        private volatile bool LinkConnected;
        private volatile bool Scanning;
        private EscInfo ScanInfo;
        private EscInfo LinkInfo;

        private bool IsFastMode
        {
            get { return CurrentMode == Constant.MODE_CAN_FAST_UPGRADE || CurrentMode == Constant.MODE_UART_FAST_UPGRADE; }
        }

        /// <summary>
        /// DataLink frames go over the serial port (the fast modes always use HID).
        /// </summary>
        private bool LinkOnSerial
        {
            get { return !IsFastMode && serialHelper.IsOpen; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            serialHelper.DataReceived += LinkDataReceived;
            LinkTimer = new System.Windows.Forms.Timer { Interval = 300 };
            LinkTimer.Tick += LinkTimer_Tick;
            LinkTimer.Start();
        }

        /// <summary>
        /// Connect button: opens or closes the DataLink device and tells the upgrade page.
        /// </summary>
        private void TbConnect_Click(object sender, EventArgs e)
        {
            if (Hid.IsOpen)
            {
                Hid.Close();
            }
            else if (!Hid.Open(Constant.myVID, Constant.myPID))
            {
                MsgBox.Show(this, "未找到设备", "温馨提示");
            }
            TbConnect.Text = Hid.IsOpen ? "断开设备" : "连接设备";
            frmFirmware1.OnDeviceChange(this, new DeviceChangeEvent { IsConnected = Hid.IsOpen });
            if (Hid.IsOpen && !IsFastMode)
            {
                Task.Run(() => ConnectLink());
            }
        }

        /// <summary>
        /// The upgrade page opened or closed its serial port: the link device is asked for the
        /// current mode until it answers, or reported gone.
        /// </summary>
        private void LinkTimer_Tick(object sender, EventArgs e)
        {
            string port = serialHelper.IsOpen && frmFirmware1.Visible ? frmSerial.PortB : null;
            if (port != LinkPort)
            {
                LinkPort = port;
                LinkConnected = false;
                LinkReported = false;
                Scanning = false;
                ScanInfo = null;
                LinkInfo = null;
                if (port == null && !Hid.IsOpen)
                {
                    frmFirmware1.OnDeviceChange(this, new DeviceChangeEvent { IsConnected = false });
                }
            }
            if (port != null && !LinkConnected && !Connecting && !IsFastMode)
            {
                Connecting = true;
                Task.Run(() =>
                {
                    try
                    {
                        ConnectLink();
                    }
                    finally
                    {
                        Connecting = false;
                    }
                });
            }
        }

        private void ConnectLink()
        {
            if (!SetLinkMode(CurrentMode))
            {
                if (!LinkReported)
                {
                    LinkReported = true;
                    Report("设备无应答", Color.Red);
                }
                return;
            }
            frmFirmware1.OnDeviceChange(this, new DeviceChangeEvent { IsConnected = true });
        }

        /// <summary>
        /// ACTION_SET_STATUS [mode]; once the device has taken it the page shows the mode, and in
        /// DataLink mode the device's own information.
        /// </summary>
        private bool SetLinkMode(int mode)
        {
            byte[] reply = Request(Constant.ACTION_SET_STATUS, (byte)mode);
            LinkConnected = IsReturn(reply, Constant.ACTION_SET_STATUS);
            if (!LinkConnected)
            {
                return false;
            }
            if (mode != CurrentMode)
            {
                // the page changed the mode while this one was on its way
                return SetLinkMode(CurrentMode);
            }
            BeginInvoke(new Action(() => frmFirmware1.OnModeChange(this, new ModeChangeEvent { Mode = mode })));
            if (mode == Constant.MODE_DATALINK)
            {
                LinkInfo = GetInfo(new[] { 0 }, true);
                if (LinkInfo != null)
                {
                    frmFirmware1.OnInfoChange(this, new InfoChangeEvent { Info = LinkInfo, which_level = 0 });
                }
            }
            return true;
        }

        /// <summary>
        /// Next report from the device, or null when none came within n milliseconds: HID reports
        /// in the fast modes, DataLink frames otherwise.
        /// </summary>
        public byte[] GetReceived(int n)
        {
            if (!LinkOnSerial)
            {
                return Hid.Receive(n);
            }
            return LinkFrames.TryTake(out byte[] frame, n) ? frame : null;
        }

        /// <summary>
        /// Bytes of a firmware image file.
        /// </summary>
        public byte[] Read(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Sends DataLink frame A8 action 02 status channel crc crc 8A; true when it went out.
        /// </summary>
        public bool SendCommand(byte action, byte status, byte channel)
        {
            return SendLink(LinkFrame(action, status, channel));
        }

        /// <summary>
        /// An upgrade holds the device: FrmMain's own requests wait while busy.
        /// </summary>
        public void SetIsBusy(bool busy)
        {
            IsBusy = busy;
        }

        /// <summary>
        /// start: scan the device's channels (ACTION_GET_CHANNEL, then ACTION_GET_INFO for each)
        /// once a second until called with start false; each change goes to the upgrade page,
        /// which passes it on to its view. The requests and answers go over the serial port, or
        /// over HID in the fast modes (SendLink, GetReceived).
        /// </summary>
        public void ScanChannel(bool start, bool flag)
        {
            if (!start)
            {
                Scanning = false;
                return;
            }
            if (Scanning || (IsFastMode && !HidPresent()))
            {
                return;
            }
            Scanning = true;
            ScanInfo = null;
            new Thread(() =>
            {
                while (Scanning && !IsDisposed)
                {
                    if (!IsBusy)
                    {
                        ScanOnce();
                    }
                    Thread.Sleep(1000);
                }
            }) { IsBackground = true, Name = "ScanChannel" }.Start();
        }

        /// <summary>
        /// One scan: the channels the device has and what each of them reports. Sent to the page
        /// when it differs from the last scan.
        /// </summary>
        private void ScanOnce()
        {
            byte[] reply = Request(Constant.ACTION_GET_CHANNEL);
            if (!IsReturn(reply, Constant.ACTION_GET_CHANNEL) || reply[2] < 2)
            {
                Report("通道扫描无应答", Color.Red);
                Scanning = false;
                return;
            }
            int mask = reply[4];
            List<int> present = Enumerable.Range(1, 8).Where(ch => (mask & (1 << (ch - 1))) != 0).ToList();
            EscInfo info = GetInfo(present, false);
            if (info == null || (ScanInfo != null && SameInfo(info, ScanInfo)))
            {
                return;
            }
            ScanInfo = info;
            bool[] channels = Enumerable.Range(1, 8).Select(ch => present.Contains(ch)).ToArray();
            int[] numbers = Enumerable.Range(1, 8).Concat(Enumerable.Range(1, 8)).ToArray();
            frmFirmware1.OnChannelChange(this, new ChannelChangeEvent { level = true, Channels = channels, Channel_num = numbers });
            frmFirmware1.OnInfoChange(this, new InfoChangeEvent { Info = info, which_level = 0 });
        }

        /// <summary>
        /// ACTION_GET_INFO [channel] for each channel (0 is the link device itself): controller,
        /// hardware, firmware, boot and UUID, separated by zero bytes. single: one entry, with the
        /// versions the database offers for it; otherwise eight, one per channel.
        /// </summary>
        private EscInfo GetInfo(IList<int> channels, bool single)
        {
            int count = single ? 1 : 8;
            string[][] fields = Enumerable.Range(0, 5).Select(i => Enumerable.Repeat("", count).ToArray()).ToArray();
            foreach (int ch in channels)
            {
                byte[] reply = Request(Constant.ACTION_GET_INFO, (byte)ch);
                if (!IsReturn(reply, Constant.ACTION_GET_INFO))
                {
                    Report("读取通道" + ch + "信息失败", Color.Red);
                    return null;
                }
                string[] text = Encoding.ASCII.GetString(reply, 5, reply[2] - 2).Split('\0');
                for (int i = 0; i < 5 && i < text.Length; i++)
                {
                    fields[i][single ? 0 : ch - 1] = text[i];
                }
            }
            List<string> versions = single ? GetFirmwareList(fields[0][0], fields[1][0], fields[2][0]) : new List<string>();
            return new EscInfo(fields[0], fields[1], fields[2], fields[3], fields[4], versions, channels.Count);
        }

        private static bool SameInfo(EscInfo a, EscInfo b)
        {
            return a.Controller.SequenceEqual(b.Controller) && a.Hardware.SequenceEqual(b.Hardware) && a.Firmware.SequenceEqual(b.Firmware)
                && a.Boot.SequenceEqual(b.Boot) && a.UUID.SequenceEqual(b.UUID);
        }

        /// <summary>
        /// Firmware versions the database holds for a device type and hardware, newest first,
        /// without the one it runs now.
        /// </summary>
        public List<string> GetFirmwareList(string controller, string hardware, string firmware)
        {
            List<string> list = new List<string>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Tools.GetConnStr(controller)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "SELECT a.version FROM software a LEFT JOIN controller b ON a.controller_key = b.key LEFT JOIN splash c ON b.splash_key = c.key WHERE c.title = @controller AND b.name = @hardware AND a.version <> @firmware ORDER BY a.date DESC";
                        cmd.Parameters.AddWithValue("@controller", controller);
                        cmd.Parameters.AddWithValue("@hardware", hardware);
                        cmd.Parameters.AddWithValue("@firmware", firmware ?? "");
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                list.Add(Convert.ToString(reader[0]));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Sends version to the ticked channels (or, in DataLink mode, to the link device) and
        /// reports each step in the page's log.
        /// </summary>
        public void DoUpdate(string version)
        {
            int mode = CurrentMode;
            EscInfo info = mode == Constant.MODE_DATALINK ? LinkInfo : ScanInfo;
            List<int> targets = mode == Constant.MODE_DATALINK ? new List<int> { 0 } : Enumerable.Range(1, 8).Where(ch => Channels[ch - 1]).ToList();
            if (!LinkConnected || info == null)
            {
                Report("设备未连接", Color.Red);
                return;
            }
            Task.Run(() =>
            {
                SetIsBusy(true);
                try
                {
                    int failed = 0;
                    foreach (int ch in targets)
                    {
                        int i = mode == Constant.MODE_DATALINK ? 0 : ch - 1;
                        if (!UpdateChannel(ch, info.Controller[i], info.Hardware[i], info.Firmware[i], version))
                        {
                            failed++;
                        }
                    }
                    Report(failed == 0 ? "升级完成" : failed + "个通道升级失败", failed == 0 ? Color.Green : Color.Red);
                }
                finally
                {
                    SetIsBusy(false);
                }
                if (mode == Constant.MODE_DATALINK)
                {
                    SetLinkMode(mode);
                }
                else
                {
                    ScanOnce();
                }
            });
        }

        /// <summary>
        /// ACTION_PROGRAM_IN [ch, size], the image in ACTION_DATA_OUT [ch, packet, data] frames,
        /// then ACTION_PROGRAM_OUT [ch, CRC of the image], which the device checks.
        /// </summary>
        private bool UpdateChannel(int ch, string controller, string hardware, string firmware, string version)
        {
            string name = ch == 0 ? "设备" : "通道" + ch;
            byte[] image = LoadFirmware(controller, hardware, version);
            if (image == null)
            {
                Report(name + "固件读取失败 : 无此固件", Color.Red);
                return false;
            }
            Report(name + "从" + firmware + "升级到" + version);
            byte[] size = BitConverter.GetBytes(image.Length);
            if (!IsReturn(Request(Constant.ACTION_PROGRAM_IN, (byte)ch, size[0], size[1], size[2], size[3]), Constant.ACTION_PROGRAM_IN))
            {
                Report(name + "进入升级失败", Color.Red);
                return false;
            }
            int packets = (image.Length + LinkPacket - 1) / LinkPacket;
            int shown = 0;
            for (int packet = 0; packet < packets; packet++)
            {
                int len = Math.Min(LinkPacket, image.Length - packet * LinkPacket);
                byte[] payload = new byte[3 + len];
                payload[0] = (byte)ch;
                payload[1] = (byte)(packet & 0xFF);
                payload[2] = (byte)(packet >> 8);
                Buffer.BlockCopy(image, packet * LinkPacket, payload, 3, len);
                byte[] reply = Request(Constant.ACTION_DATA_OUT, payload);
                if (!IsReturn(reply, Constant.ACTION_DATA_OUT) || reply[4] != payload[1] || reply[5] != payload[2])
                {
                    Report(name + "第" + (packet + 1) + "包数据传输错误", Color.Red);
                    return false;
                }
                int percent = (packet + 1) * 100 / packets;
                if (percent >= shown + 25)
                {
                    shown = percent / 25 * 25;
                    Report(name + "目前进度" + percent + "%");
                }
            }
            byte[] crc = CRC.Calculate16(image, 0, image.Length);
            if (!IsReturn(Request(Constant.ACTION_PROGRAM_OUT, (byte)ch, crc[0], crc[1]), Constant.ACTION_PROGRAM_OUT))
            {
                Report(name + "从" + firmware + "升级到" + version + "升级失败", Color.Red);
                return false;
            }
            Report(name + "从" + firmware + "升级到" + version + "升级成功", Color.Green);
            return true;
        }

        /// <summary>
        /// The image of one database row, built as the fast-upgrade views build theirs:
        /// GetFirmwares writes link.bin and app.bin; a link image that is not all zeros in its
        /// first 10 bytes goes first. Null when there is no such row or the row does not load.
        /// </summary>
        public byte[] LoadFirmware(string controller, string hardware, string version)
        {
            try
            {
                string file;
                byte[] key;
                using (SQLiteConnection conn = new SQLiteConnection(Tools.GetConnStr(controller)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "SELECT a.file, c.encode_key FROM software a LEFT JOIN controller b ON a.controller_key = b.key LEFT JOIN splash c ON b.splash_key = c.key WHERE c.title = @controller AND b.name = @hardware AND a.version = @version";
                        cmd.Parameters.AddWithValue("@controller", controller);
                        cmd.Parameters.AddWithValue("@hardware", hardware);
                        cmd.Parameters.AddWithValue("@version", version);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (!reader.Read())
                            {
                                return null;
                            }
                            file = reader.GetString(0);
                            key = (byte[])reader[1];
                        }
                    }
                }
                if (GetFirmwares(file, false, key.Length, new byte[1], key) != 6)
                {
                    return null;
                }
                byte[] link = Read(Environment.CurrentDirectory + "/link.bin");
                byte[] app = Read(Environment.CurrentDirectory + "/app.bin");
                return link.Take(10).Any(b => b != 0) ? link.Concat(app).ToArray() : app;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Device type of the upgrade page (Constant.MODE_*), sent to the device. The fast modes
        /// need the HID device.
        /// </summary>
        public void SwitchMode(int mode)
        {
            CurrentMode = mode;
            Scanning = false;
            ScanInfo = null;
            if (IsFastMode)
            {
                frmFirmware1.OnDeviceChange(this, new DeviceChangeEvent { IsConnected = HidPresent() });
                return;
            }
            if (LinkConnected || Hid.IsOpen)
            {
                Task.Run(() =>
                {
                    if (!SetLinkMode(mode))
                    {
                        Report("模式切换失败", Color.Red);
                    }
                });
            }
        }

        /// <summary>
        /// Opens the HID device if it is not open.
        /// </summary>
        private bool HidPresent()
        {
            return Hid.IsOpen || Hid.Open(Constant.myVID, Constant.myPID);
        }

        /// <summary>
        /// Bus speed, protocol and target chosen for the CAN fast upgrade. The view has sent them to
        /// the device itself (ACTION_SET_SETTING); the scan needs none of them.
        /// </summary>
        public void fast_bau_set(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A channel (0..7, the check box's Tag) was ticked or unticked in an upgrade view.
        /// </summary>
        public void OnChannelChange(object sender, EventArgs e)
        {
            if (e is ChannelChangeEvent ce && ce.Channel >= 0 && ce.Channel < Channels.Length)
            {
                Channels[ce.Channel] = ce.IsChecked;
            }
        }

        private void Report(string msg, Color color = default(Color))
        {
            frmFirmware1.OnUpdateChange(this, new UpdateMsgChangeEvent { Msg = msg, color = color });
        }

        #region DataLink frames
        /// <summary>
        /// A8 action len payload crc(lo, hi) 8A.
        /// </summary>
        public static byte[] LinkFrame(byte action, params byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 6];
            frame[0] = Constant.DL_BEGIN;
            frame[1] = action;
            frame[2] = (byte)payload.Length;
            Buffer.BlockCopy(payload, 0, frame, 3, payload.Length);
            byte[] crc = CRC.Calculate16(frame, 0, frame.Length - 3);
            frame[frame.Length - 3] = crc[0];
            frame[frame.Length - 2] = crc[1];
            frame[frame.Length - 1] = Constant.DL_END;
            return frame;
        }

        /// <summary>
        /// Takes the first whole DataLink frame off buf, dropping what comes before it and any
        /// start byte whose frame does not end in DL_END with a good CRC. Null when no whole frame
        /// is there yet.
        /// </summary>
        public static byte[] TakeLinkFrame(List<byte> buf)
        {
            while (buf.Count > 0)
            {
                if (buf[0] != Constant.DL_BEGIN)
                {
                    buf.RemoveAt(0);
                    continue;
                }
                if (buf.Count < 3 || buf.Count < buf[2] + 6)
                {
                    return null;
                }
                byte[] frame = buf.GetRange(0, buf[2] + 6).ToArray();
                byte[] crc = CRC.Calculate16(frame, 0, frame.Length - 3);
                if (frame[frame.Length - 1] == Constant.DL_END && frame[frame.Length - 3] == crc[0] && frame[frame.Length - 2] == crc[1])
                {
                    buf.RemoveRange(0, frame.Length);
                    return frame;
                }
                buf.RemoveAt(0);
            }
            return null;
        }

        /// <summary>
        /// reply is the device's ACTION_RETURN to action.
        /// </summary>
        private static bool IsReturn(byte[] reply, byte action)
        {
            return reply != null && reply[1] == Constant.ACTION_RETURN && reply[2] >= 1 && reply[3] == action;
        }

        private void LinkDataReceived(byte[] data)
        {
            // only while the upgrade page holds the port
            if (LinkPort == null)
            {
                return;
            }
            lock (LinkBuf)
            {
                LinkBuf.AddRange(data);
                byte[] frame;
                while ((frame = TakeLinkFrame(LinkBuf)) != null)
                {
                    LinkFrames.Add(frame);
                }
            }
        }

        private bool SendLink(byte[] frame)
        {
            if (LinkOnSerial)
            {
                return serialHelper.SendData(frame, 0, frame.Length, true);
            }
            return Hid.Send(frame, false);
        }

        /// <summary>
        /// Sends a DataLink request and waits for the device's answer to it (ACTION_RETURN or
        /// ACTION_FAIL), sending it again after LinkTimeout; null when none came.
        /// </summary>
        private byte[] Request(byte action, params byte[] payload)
        {
            byte[] frame = LinkFrame(action, payload);
            lock (_LinkLock)
            {
                for (int attempt = 0; attempt < LinkRetries; attempt++)
                {
                    while (LinkFrames.TryTake(out _)) { }
                    if (!SendLink(frame))
                    {
                        return null;
                    }
                    DateTime end = DateTime.UtcNow.AddMilliseconds(LinkTimeout);
                    while (DateTime.UtcNow < end)
                    {
                        byte[] reply = GetReceived(Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds));
                        if (reply != null && reply.Length > 6 && (reply[1] == Constant.ACTION_RETURN || reply[1] == Constant.ACTION_FAIL) && reply[3] == action)
                        {
                            return reply;
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// A USB HID device: reports out through Send, reports in queued for Receive.
    /// </summary>
    public class HidLink
    {
        private HidStream _Stream;
        private int _ReportLength = 64;
        private readonly BlockingCollection<byte[]> _Received = new BlockingCollection<byte[]>();

        public bool IsOpen
        {
            get { return _Stream != null; }
        }

        public bool Open(int vid, int pid)
        {
            try
            {
                HidDevice device = DeviceList.Local.GetHidDeviceOrNull(vid, pid);
                if (device == null || !device.TryOpen(out HidStream stream))
                {
                    return false;
                }
                _ReportLength = device.GetMaxOutputReportLength();
                stream.ReadTimeout = Timeout.Infinite;
                _Stream = stream;
                new Thread(() => ReadLoop(stream, device.GetMaxInputReportLength())) { IsBackground = true }.Start();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Close()
        {
            HidStream stream = _Stream;
            _Stream = null;
            stream?.Close();
        }

        /// <summary>
        /// Writes buf as one report (report id 0, then the bytes). blind: send without waiting
        /// for an answer; answers are read by Receive either way.
        /// </summary>
        public bool Send(byte[] buf, bool blind)
        {
            HidStream stream = _Stream;
            if (stream == null)
            {
                return false;
            }
            try
            {
                byte[] report = new byte[Math.Max(_ReportLength, buf.Length + 1)];
                Buffer.BlockCopy(buf, 0, report, 1, buf.Length);
                stream.Write(report);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public byte[] Receive(int timeout)
        {
            return _Received.TryTake(out byte[] report, timeout) ? report : null;
        }

        private void ReadLoop(HidStream stream, int length)
        {
            byte[] buf = new byte[length];
            while (_Stream == stream)
            {
                try
                {
                    int n = stream.Read(buf, 0, buf.Length);
                    if (n > 1)
                    {
                        byte[] report = new byte[n - 1];
                        Buffer.BlockCopy(buf, 1, report, 0, n - 1);
                        _Received.Add(report);
                    }
                }
                catch (Exception)
                {
                    break;
                }
            }
        }
    }
}
