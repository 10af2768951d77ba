// Stand-in for the motor-controller link device: its side of the firmware page's DataLink frames
// (FrmMain.Firmware.cs in the desktop tool): mode switch, channel scan, device information and the
// firmware update of the link itself (channel 0) or of the controllers behind it (channels 1..8).
// Frames both ways: A8 action len payload[len] crc(lo, hi) 8A, CRC poly 0x1021 over the bytes before it.
// Answers: A8 01 (ACTION_RETURN) len [asked action, ...] or A8 03 (ACTION_FAIL) len [asked action, ...].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MotorController
{
    public partial class Device
    {
        private const byte ActionReturn = 0x01;
        private const byte ActionFail = 0x03;
        private const byte ActionProgramIn = 0x04;
        private const byte ActionProgramOut = 0x05;
        private const byte ActionDataOut = 0x0E;
        private const byte ActionGetChannel = 0x11;
        private const byte ActionGetInfo = 0x14;
        private const byte ActionSetStatus = 0x15;
        /// <summary>Bytes at the end of a firmware image that hold its version text, zero-padded.</summary>
        private const int VersionTrailer = 17;

        private readonly Dictionary<int, List<byte>> images = new Dictionary<int, List<byte>>();
        private readonly Dictionary<int, int> imageSizes = new Dictionary<int, int>();
        private readonly Dictionary<int, int> nextPacket = new Dictionary<int, int>();

        /// <summary>Mode the firmware page switched the link to (Constant.MODE_*), 3 (the link itself) at start.</summary>
        public int LinkMode { get; private set; } = 3;

        /// <summary>
        /// What the link and the controllers behind it report: index 0 the link, 1..8 the channels
        /// (null: nothing on that channel). Controller, hardware, firmware, boot, UUID.
        /// </summary>
        public string[][] Units { get; } =
        {
            new[] { "DATALINK", "DL_HW_V1", "V110", "B100", "DL000001" },
            new[] { "AIRCRAFT_ESC_V2", "HW_V2_40A", "V201", "B200", "E2000001" },
            new[] { "AIRCRAFT_ESC_V2", "HW_V2_40A", "V201", "B200", "E2000002" },
            new[] { "AIRCRAFT_ESC_V2", "HW_V2_40A", "V201", "B200", "E2000003" },
            new[] { "AIRCRAFT_ESC_V2", "HW_V2_40A", "V201", "B200", "E2000004" },
            null, null, null, null,
        };

        /// <summary>
        /// Takes the link frames that carry a length byte (A8 action len payload crc 8A); false for any
        /// other A8 frame, which the caller handles.
        /// </summary>
        private bool OnLinkFrame(byte[] f)
        {
            if (f.Length < 6 || f[2] != f.Length - 6)
            {
                return false;
            }
            byte action = f[1];
            byte[] p = f.Skip(3).Take(f[2]).ToArray();
            switch (action)
            {
                case ActionSetStatus when p.Length == 1:
                    LinkMode = p[0];
                    Say("link mode " + LinkMode);
                    Reply(ActionReturn, action, p[0]);
                    return true;
                case ActionGetChannel when p.Length == 0:
                    int mask = 0;
                    for (int ch = 1; ch <= Channels; ch++)
                    {
                        if (Units[ch] != null) mask |= 1 << (ch - 1);
                    }
                    // the link itself has no channels to list
                    if (LinkMode == 3) mask = 0;
                    Reply(ActionReturn, action, (byte)mask);
                    return true;
                case ActionGetInfo when p.Length == 1:
                    if (p[0] > Channels || Units[p[0]] == null)
                    {
                        Reply(ActionFail, action, p[0]);
                        return true;
                    }
                    byte[] text = Encoding.ASCII.GetBytes(string.Join("\0", Units[p[0]]));
                    Reply(ActionReturn, new[] { action, p[0] }.Concat(text).ToArray());
                    return true;
                case ActionProgramIn when p.Length == 5:
                    if (p[0] > Channels || Units[p[0]] == null)
                    {
                        Reply(ActionFail, action, p[0]);
                        return true;
                    }
                    images[p[0]] = new List<byte>();
                    imageSizes[p[0]] = BitConverter.ToInt32(p, 1);
                    nextPacket[p[0]] = 0;
                    Say("update channel " + p[0] + ", " + imageSizes[p[0]] + " bytes");
                    Reply(ActionReturn, action, p[0]);
                    return true;
                case ActionDataOut when p.Length > 3:
                    // packets come in order; a repeat of the last one (its answer was lost) is answered again
                    int seq = p[1] | p[2] << 8;
                    if (!images.TryGetValue(p[0], out List<byte> image) || (seq != nextPacket[p[0]] && seq != nextPacket[p[0]] - 1)
                        || image.Count + p.Length - 3 > imageSizes[p[0]])
                    {
                        Reply(ActionFail, action, p[1], p[2]);
                        return true;
                    }
                    if (seq == nextPacket[p[0]])
                    {
                        image.AddRange(p.Skip(3));
                        nextPacket[p[0]]++;
                    }
                    Reply(ActionReturn, action, p[1], p[2]);
                    return true;
                case ActionProgramOut when p.Length == 3:
                    FinishUpdate(p[0], p[1] | p[2] << 8);
                    return true;
            }
            return false;
        }

        private void FinishUpdate(int ch, int crc)
        {
            byte action = ActionProgramOut;
            if (!images.TryGetValue(ch, out List<byte> image))
            {
                Reply(ActionFail, action, (byte)ch);
                return;
            }
            images.Remove(ch);
            byte[] data = image.ToArray();
            if (data.Length != imageSizes[ch] || data.Length < VersionTrailer || Checksums.Crc1021(data, 0, data.Length) != crc)
            {
                Say("update channel " + ch + " failed: " + data.Length + " of " + imageSizes[ch] + " bytes or a bad CRC");
                Reply(ActionFail, action, (byte)ch);
                return;
            }
            string version = Encoding.ASCII.GetString(data, data.Length - VersionTrailer, VersionTrailer).TrimEnd('\0');
            Units[ch][2] = version;
            Say("channel " + ch + " now runs " + version);
            Reply(ActionReturn, action, (byte)ch);
        }

        private void Reply(byte kind, params byte[] payload)
        {
            byte[] f = new byte[payload.Length + 6];
            f[0] = 0xA8;
            f[1] = kind;
            f[2] = (byte)payload.Length;
            Buffer.BlockCopy(payload, 0, f, 3, payload.Length);
            Checksums.Put(f, f.Length - 3, Checksums.Crc1021(f, 0, f.Length - 3));
            f[f.Length - 1] = 0x8A;
            Send(f);
        }
    }
}
