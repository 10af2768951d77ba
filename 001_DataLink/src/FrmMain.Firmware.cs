using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HidSharp;

namespace DataLink
{
    /// <summary>
    /// FrmMain's link to the DataLink device (USB HID, Constant.myVID/myPID) and the firmware
    /// members the upgrade page and its views call.
    /// </summary>
    public partial class FrmMain
    {
        /// <summary>
        /// The DataLink device; its Send writes one report.
        /// </summary>
        public HidLink Hid = new HidLink();

        private volatile bool IsBusy;
        private int CurrentMode = Constant.MODE_DATALINK;
        private readonly bool[] Channels = new bool[8];
        private fast_buton_baulset_Event FastSetting;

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
        }

        /// <summary>
        /// Next report from the device, or null when none came within n milliseconds.
        /// </summary>
        public byte[] GetReceived(int n)
        {
            return Hid.Receive(n);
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
            byte[] frame = { Constant.DL_BEGIN, action, 0x02, status, channel, 0, 0, Constant.DL_END };
            byte[] crc = CRC.Calculate16(frame, 0, 5);
            frame[5] = crc[0];
            frame[6] = crc[1];
            return Hid.Send(frame, false);
        }

        /// <summary>
        /// An upgrade holds the device: FrmMain's own requests wait while busy.
        /// </summary>
        public void SetIsBusy(bool busy)
        {
            IsBusy = busy;
        }

        /// <summary>
        /// Asks the device for its channels (ACTION_GET_CHANNEL) unless an upgrade holds it.
        /// </summary>
        public void ScanChannel(bool start, bool flag)
        {
            if (IsBusy)
            {
                return;
            }
            SendCommand(Constant.ACTION_GET_CHANNEL, start ? Constant.ACTION_CONNECT : Constant.ACTION_FINISH, flag ? (byte)1 : (byte)0);
        }

        /// <summary>
        /// Firmware versions the database holds for a device type and hardware.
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
                        cmd.CommandText = "SELECT DISTINCT a.version FROM software a LEFT JOIN controller b ON a.controller_key = b.key LEFT JOIN splash c ON b.splash_key = c.key WHERE c.title = @controller AND b.name = @hardware ORDER BY a.version DESC";
                        cmd.Parameters.AddWithValue("@controller", controller);
                        cmd.Parameters.AddWithValue("@hardware", hardware);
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
        /// Starts the update to version on the ticked channels (ACTION_PROGRAM_IN).
        /// </summary>
        public void DoUpdate(string version)
        {
            bool sent = false;
            for (int i = 0; i < Channels.Length; i++)
            {
                if (Channels[i] || CurrentMode == Constant.MODE_DATALINK)
                {
                    sent |= SendCommand(Constant.ACTION_PROGRAM_IN, Constant.ACTION_CONNECT, (byte)(i + 1));
                    if (CurrentMode == Constant.MODE_DATALINK)
                    {
                        break;
                    }
                }
            }
            frmFirmware1.OnUpdateChange(this, new UpdateMsgChangeEvent { Msg = sent ? "开始升级 " + version : "设备未连接", color = sent ? Color.Empty : Color.Red });
        }

        /// <summary>
        /// Device type of the upgrade page (Constant.MODE_*), sent to the device.
        /// </summary>
        public void SwitchMode(int mode)
        {
            CurrentMode = mode;
            SendCommand(Constant.ACTION_SET_STATUS, (byte)mode, 0);
        }

        /// <summary>
        /// Bus speed, protocol and target chosen for the CAN fast upgrade.
        /// </summary>
        public void fast_bau_set(object sender, EventArgs e)
        {
            FastSetting = e as fast_buton_baulset_Event;
        }

        /// <summary>
        /// A channel was ticked or unticked in an upgrade view.
        /// </summary>
        public void OnChannelChange(object sender, EventArgs e)
        {
            if (e is ChannelChangeEvent ce && ce.Channel >= 1 && ce.Channel <= Channels.Length)
            {
                Channels[ce.Channel - 1] = ce.IsChecked;
            }
        }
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
