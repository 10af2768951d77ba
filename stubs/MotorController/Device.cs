// Stand-in for the motor-controller link device: the device end of the serial link. It reads the
// desktop tool's frames from one end of a pty pair (socat), answers them, and streams telemetry
// computed by its Motor models.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace MotorController
{
    public enum StreamKind { Auto, Uart, Can, Ble, None }

    public partial class Device : IDisposable
    {
        public const int Channels = 8;
        public const int RegisterCount = 64;
        private const double FailsafeSeconds = 0.5;

        private readonly string path;
        private readonly object writeLock = new object();
        private readonly List<byte> rx = new List<byte>();
        private readonly DateTime[] throttleAt = new DateTime[Channels];
        private FileStream link;
        private Thread reader;
        private Thread streamer;
        private volatile bool running;
        private bool controlled;
        private bool standardIds;
        private int seq;
        private double maxTemp;

        /// <summary>
        /// path: the device's end of the pty pair. stream: what to send; Auto sends nothing until
        /// the first frame from the tool picks the job. crcMode: the parameter-frame CRC modes
        /// accepted (-1 both, 0 Modbus only, 1 poly-0x1021 only).
        /// </summary>
        public Device(string path, StreamKind stream, int crcMode = -1, int rateHz = 10)
        {
            this.path = path;
            Stream = stream;
            CrcMode = crcMode;
            RateHz = rateHz;
            for (int i = 0; i < Channels; i++)
            {
                Motors.Add(new Motor(i + 1));
                // factory settings: direction alternating per channel, brake on, 12S, timing 8,
                // standard start, indicator red, alarm green + blue (4 + 32·R + 64·G + 128·B)
                Registers[i] = new ushort[RegisterCount];
                new ushort[] { (ushort)(i % 2), 1, 2, 8, 1, 36, 196 }.CopyTo(Registers[i], 0);
            }
        }

        public StreamKind Stream { get; private set; }
        public int CrcMode { get; }
        public int RateHz { get; }
        public List<Motor> Motors { get; } = new List<Motor>();
        /// <summary>Register table of channels 1..8 (index 0..7).</summary>
        public ushort[][] Registers { get; } = new ushort[Channels][];
        /// <summary>Channel the parameter frames address (1..8).</summary>
        public int SelectedChannel { get; private set; } = 1;
        /// <summary>CAN bus speed code last set (0 = 1M .. 5 = 50K), -1 before any.</summary>
        public int BusSpeed { get; private set; } = -1;
        public bool Connected { get; private set; }
        /// <summary>True between the debug start and stop commands.</summary>
        public bool Capturing { get; private set; }
        /// <summary>CAN frames the device took as parameter writes, last one per id.</summary>
        public Dictionary<int, byte[]> CanParameters { get; } = new Dictionary<int, byte[]>();
        public event Action<string> Log;

        public void Start()
        {
            link = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            running = true;
            reader = new Thread(ReadLoop) { IsBackground = true, Name = "MotorController rx" };
            streamer = new Thread(StreamLoop) { IsBackground = true, Name = "MotorController tx" };
            reader.Start();
            streamer.Start();
            Say("open " + path + ", stream " + Stream);
        }

        public void Stop()
        {
            running = false;
            streamer?.Join(1000);
            try { link?.Dispose(); } catch (IOException) { }
        }

        public void Dispose()
        {
            Stop();
        }

        private void Say(string text)
        {
            Log?.Invoke(text);
        }

        private void Send(byte[] frame)
        {
            lock (writeLock)
            {
                if (!running) return;
                link.Write(frame, 0, frame.Length);
                link.Flush();
            }
        }

        #region receive

        private void ReadLoop()
        {
            byte[] buf = new byte[512];
            while (running)
            {
                int n;
                try
                {
                    n = link.Read(buf, 0, buf.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    break;
                }
                if (n <= 0)
                {
                    Thread.Sleep(20);
                    continue;
                }
                rx.AddRange(buf.Take(n));
                while (rx.Count > 0 && Parse()) { }
            }
        }

        /// <summary>
        /// Takes one frame or one stray byte off the front of rx. False when the frame at the front
        /// is still incomplete.
        /// </summary>
        private bool Parse()
        {
            byte[] b = rx.ToArray();
            int len = 0;
            switch (b[0])
            {
                case 0xA8:
                    if (b.Length < 4) return false;
                    if (b[3] == 0x8A)
                    {
                        len = 4;
                        break;
                    }
                    // A8 cmd ... crc(lo, hi) 8A, CRC poly 0x1021 over everything before it; up to 64
                    // bytes, or as long as a length in byte 2 makes it
                    int limit = Math.Max(64, b[2] + 6);
                    for (int p = 5; p < b.Length && p < limit; p++)
                    {
                        if (b[p] == 0x8A && Checksums.Matches(b, p - 2, Checksums.Crc1021(b, 0, p - 2)))
                        {
                            len = p + 1;
                            break;
                        }
                    }
                    if (len == 0 && b.Length < limit) return false;
                    break;
                case 0xF1:
                    if (b.Length < 16) return false;
                    if (b[15] == 0xEF && b[14] == (byte)Checksums.Sum(b, 0, 14)) len = 16;
                    break;
                case 0x01:
                    if (b.Length < 11) return false;
                    if (b[1] != 0x17) break;
                    int total = 11 + b[10] + 2;
                    if (b.Length < total) return false;
                    len = total;
                    break;
            }
            if (len == 0)
            {
                rx.RemoveAt(0);
                return true;
            }
            byte[] frame = b.Take(len).ToArray();
            rx.RemoveRange(0, len);
            try
            {
                Handle(frame);
            }
            catch (IOException)
            {
                running = false;
            }
            return true;
        }

        private void Handle(byte[] f)
        {
            switch (f[0])
            {
                case 0xA8: OnCommand(f); break;
                case 0xF1: OnCan(f); break;
                case 0x01: OnParameters(f); break;
            }
        }

        /// <summary>Link commands: A8 cmd payload crc crc 8A (or the short A8 cmd x 8A).</summary>
        private void OnCommand(byte[] f)
        {
            if (OnLinkFrame(f)) return;   // the firmware page's frames (LinkFirmware.cs)
            byte cmd = f[1];
            byte last = f.Length > 4 ? f[f.Length - 4] : f[2];
            switch (cmd)
            {
                case 0x15:   // connect / status: the debug handshake
                    Connected = true;
                    if (Stream == StreamKind.Auto) Stream = StreamKind.Can;
                    Say("handshake");
                    Send(Frames.Ack(cmd));
                    break;
                case 0x20:   // capture on (55) / off (AA)
                    Capturing = last == 0x55;
                    if (!Capturing)
                    {
                        controlled = false;
                    }
                    Say(Capturing ? "capture start" : "capture stop");
                    Send(Frames.Ack(cmd));
                    break;
                case 0x16:   // bus speed code
                    BusSpeed = last;
                    Say("bus speed " + BusSpeed);
                    Send(Frames.Ack(cmd));
                    break;
                case 0x12:   // select the channel the parameter frames go to
                    if (last >= 1 && last <= Channels) SelectedChannel = last;
                    Say("channel " + SelectedChannel);
                    Send(Frames.Ack(cmd));
                    break;
                default:
                    Say("command " + cmd.ToString("X2") + " ignored");
                    break;
            }
        }

        /// <summary>
        /// CAN frames from the tool: throttle frames set the motors' throttle; any other frame is a
        /// parameter write, kept and acknowledged the way FrmDebugChart's batch write waits for it.
        /// </summary>
        private void OnCan(byte[] f)
        {
            int id = f[1] | f[2] << 8 | f[3] << 16;
            if (Stream == StreamKind.Auto) Stream = StreamKind.Can;
            if (f[1] == 0x7E && (id >> 8 == 0x0406 || id >> 8 == 0x0407 || id >> 8 == 0x4E84))
            {
                // four 14-bit slots, each the low 8 bits then bits 8..13, most significant bit first
                ulong bits = 0;
                for (int i = 0; i < 7; i++) bits = bits << 8 | f[6 + i];
                for (int slot = 0; slot < 4; slot++)
                {
                    int raw = (int)((bits >> (42 - 14 * slot)) & 0x3FFF);
                    int value = (raw >> 6) | (raw & 0x3F) << 8;
                    SetThrottle(slot, value / 8191.0);
                }
                standardIds = false;
                return;
            }
            if (id >= 0x1E1 && id <= 0x1E4)
            {
                // four 16-bit pulse widths (1100..1950 us) for channels 4·group .. 4·group+3
                int group = id - 0x1E1;
                for (int k = 0; k < 4; k++)
                {
                    int ch = group * 4 + k;
                    int us = f[6 + 2 * k] | f[7 + 2 * k] << 8;
                    if (ch >= 1 && ch <= Channels && us != 0) SetThrottle(ch - 1, (us - 1100) / 850.0);
                }
                standardIds = true;
                return;
            }
            CanParameters[id] = f;
            byte[] ack = (byte[])f.Clone();
            if ((id & 0xFFFFF800) == 0)
                ack[6] |= 0x80;
            else
                ack[1] |= 0x80;
            ack[14] = (byte)Checksums.Sum(ack, 0, 14);
            Say("parameter frame " + id.ToString("X"));
            Send(ack);
        }

        private void SetThrottle(int index, double value)
        {
            if (index < 0 || index >= Channels) return;
            controlled = true;
            throttleAt[index] = DateTime.UtcNow;
            Motors[index].ThrottleIn = Math.Max(0, Math.Min(1, value));
        }

        /// <summary>
        /// 01 17 read/write frames: 01 17 00 00 00 N 00 00 00 W 2W data crc. Checked against the CRC
        /// modes the device accepts; the answer carries the first N registers and the same mode's CRC
        /// (CRC mode 1: an older controller's answer, OldFrames).
        /// </summary>
        private void OnParameters(byte[] f)
        {
            if (Stream == StreamKind.Auto) Stream = StreamKind.None;
            int n = f.Length - 2;
            int mode = -1;
            if (CrcMode != 1 && Checksums.Matches(f, n, Checksums.Modbus(f, 0, n))) mode = 0;
            else if (CrcMode != 0 && Checksums.Matches(f, n, Checksums.Crc1021(f, 0, n))) mode = 1;
            if (mode < 0)
            {
                Say("parameter frame with a bad CRC dropped");
                return;
            }
            ushort[] regs = Registers[SelectedChannel - 1];
            int count = Math.Min((int)f[5], RegisterCount);
            int writes = Math.Min((int)f[9], RegisterCount);
            for (int i = 0; i < writes && 12 + 2 * i < n; i++)
            {
                regs[i] = (ushort)(f[11 + 2 * i] << 8 | f[12 + 2 * i]);
            }
            Say((writes > 0 ? "write " : "read ") + count + " registers, channel " + SelectedChannel + ", crc mode " + mode);
            Send(mode == 1 ? OldFrames.Registers(regs) : Frames.Registers(regs, count, mode));
        }

        #endregion

        #region stream

        private void StreamLoop()
        {
            DateTime last = DateTime.UtcNow;
            DateTime t0 = last;
            while (running)
            {
                Thread.Sleep(1000 / RateHz);
                DateTime now = DateTime.UtcNow;
                double dt = (now - last).TotalSeconds;
                last = now;
                double t = (now - t0).TotalSeconds;
                for (int i = 0; i < Channels; i++)
                {
                    Motor m = Motors[i];
                    if (controlled)
                    {
                        if ((now - throttleAt[i]).TotalSeconds > FailsafeSeconds) m.ThrottleIn = 0;
                    }
                    else
                    {
                        // nobody drives the throttle: a slow run-up/run-down cycle, one phase per channel
                        m.ThrottleIn = 0.45 + 0.35 * Math.Sin(2 * Math.PI * t / 20 + i * Math.PI / 4);
                    }
                    m.Step(dt);
                    maxTemp = Math.Max(maxTemp, m.MosTemp);
                }
                try
                {
                    Emit();
                }
                catch (IOException)
                {
                    break;
                }
            }
        }

        private void Emit()
        {
            seq++;
            switch (Stream)
            {
                case StreamKind.Uart:
                    Send(Frames.Uart(Motors, seq));
                    break;
                case StreamKind.Ble:
                    Send(Frames.Ble(Motors[0], seq, maxTemp));
                    break;
                case StreamKind.Can:
                    // a debug session streams between its start and stop commands
                    if (Connected && !Capturing) break;
                    foreach (Motor m in Motors.Take(4))
                    {
                        foreach (byte[] frame in standardIds ? Frames.CanStandard(m) : Frames.CanExtended(m))
                        {
                            Send(frame);
                            Thread.Sleep(2);
                        }
                    }
                    break;
            }
        }

        #endregion
    }
}
