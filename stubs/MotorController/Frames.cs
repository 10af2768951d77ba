// Stand-in for the motor-controller link device: the frames it sends, laid out the way the desktop
// tool's pages read them (FrmUartChart/FrmDebugChart ParseUartBuf and
// ParseCanBuf, FrmBleChart.ParseBleBuf, MyQueue.GetLenByByte, FrmUartSettingsB.OnParameterChange).
using System;
using System.Collections.Generic;

namespace MotorController
{
    public static class Frames
    {
        /// <summary>
        /// 160-byte UART telemetry frame, layout version 1: 9B 9E 01, a sequence number, then eight
        /// 19-byte channel blocks from byte 7 and the 16-bit byte sum of bytes 0..157 in 158..159.
        /// </summary>
        public static byte[] Uart(IList<Motor> motors, int seq)
        {
            byte[] f = new byte[160];
            f[0] = 0x9B;
            f[1] = 0x9E;
            f[2] = 1;
            PutBE(f, 3, seq);
            f[5] = 8;
            for (int i = 0; i < 8 && i < motors.Count; i++)
            {
                Motor m = motors[i];
                int o = 7 + 19 * i;
                PutBE(f, o, m.Channel);
                PutBE(f, o + 2, (int)Math.Round(m.ThrottleIn * 1024));   // read as % of 1024
                PutBE(f, o + 4, (int)Math.Round(m.Duty * 1024));
                PutBE(f, o + 6, (int)Math.Round(m.PoleRpm / 10));       // signed, ×10 / poles on the page
                PutBE(f, o + 8, (int)Math.Round(m.Volt * 10));
                PutBE(f, o + 10, (int)Math.Round(m.InputCurrent * 64));  // signed, 1/64 A
                PutBE(f, o + 12, (int)Math.Round(m.OutputCurrent * 64));
                f[o + 14] = Ntc.Byte(m.MosTemp);
                f[o + 15] = Ntc.Byte(m.CapTemp);
                PutBE(f, o + 16, m.Status);
            }
            Checksums.Put(f, 158, Checksums.Sum(f, 0, 158));
            return f;
        }

        /// <summary>
        /// The 16-byte CAN frames of one sample of one motor on the extended-id protocol: 0x40B
        /// (volt ×10, current ×10, MOS °C), 0x417 and 0x41B (capacitor and motor °C), then the main
        /// 0x40A (rpm·poles / 10, duty of 32768, status) that makes the page store the sample.
        /// Fields as FrmUartChart and FrmDebugChart show them in their read-outs.
        /// </summary>
        public static IEnumerable<byte[]> CanExtended(Motor m)
        {
            int d = m.Channel & 0x7F;
            byte[] msg2 = new byte[8];
            PutLE(msg2, 0, (int)Math.Round(m.Volt * 10));
            PutLE(msg2, 2, (int)Math.Round(m.InputCurrent * 10));
            msg2[4] = (byte)Clamp(m.MosTemp, 0, 255);
            yield return Can((0x40B << 8) | d, msg2);
            byte[] msg3 = new byte[8];
            msg3[0] = (byte)Clamp(m.CapTemp, 0, 255);
            msg3[1] = (byte)Clamp(m.MotorTemp, 0, 255);
            yield return Can((0x417 << 8) | d, msg3);
            yield return Can((0x41B << 8) | d, msg3);
            byte[] main = new byte[8];
            PutLE(main, 0, (int)Math.Round(m.PoleRpm / 10));
            PutLE(main, 2, (int)Math.Round(m.Duty * 32767));
            PutLE(main, 4, m.Status);
            yield return Can((0x40A << 8) | d, main);
        }

        /// <summary>
        /// The 16-byte CAN frames of one sample of one motor on the standard-id protocol (id 0x300
        /// + channel): 0xD4 (MOS, capacitor and motor temperature ×10), then the main 0xD1 (erpm,
        /// duty ‰, volt).
        /// </summary>
        public static IEnumerable<byte[]> CanStandard(Motor m)
        {
            int id = 0x300 | (m.Channel & 0xF);
            byte[] d4 = new byte[8];
            d4[0] = 0xD4;
            PutLE(d4, 2, (int)Math.Round(m.MosTemp * 10));
            PutLE(d4, 4, (int)Math.Round(m.CapTemp * 10));
            PutLE(d4, 6, (int)Math.Round(m.MotorTemp * 10));
            yield return Can(id, d4);
            byte[] d1 = new byte[8];
            d1[0] = 0xD1;
            PutLE(d1, 2, (int)Math.Round(m.PoleRpm));
            PutLE(d1, 4, (int)Math.Round(m.Duty * 1000));
            PutLE(d1, 6, (int)Math.Round(m.Volt));
            yield return Can(id, d1);
        }

        /// <summary>
        /// F1, id (3 bytes, low first, and a 0), length 8, 8 data bytes, the 8-bit byte sum of
        /// bytes 0..13, EF.
        /// </summary>
        public static byte[] Can(int id, byte[] data)
        {
            byte[] f = new byte[16];
            f[0] = 0xF1;
            f[1] = (byte)(id & 0xFF);
            f[2] = (byte)((id >> 8) & 0xFF);
            f[3] = (byte)((id >> 16) & 0xFF);
            f[5] = (byte)data.Length;
            Buffer.BlockCopy(data, 0, f, 6, data.Length);
            f[14] = (byte)Checksums.Sum(f, 0, 14);
            f[15] = 0xEF;
            return f;
        }

        /// <summary>
        /// 32-byte BLE telemetry frame: FE, address, length, sequence, 30 5C, then type (7),
        /// communication status (8), ESC and max temperature (9, 10), speed rpm (11-12), throttle
        /// in and out % (13-14, 15-16), volt V (17-18), current A (19), MOS, capacitor and motor
        /// °C (20-22), status (23), alarm (29), and the Modbus CRC of bytes 0..29 in 30-31. Each
        /// value is in the unit FrmBleChart shows it in.
        /// </summary>
        public static byte[] Ble(Motor m, int seq, double maxTemp)
        {
            byte[] f = new byte[32];
            f[0] = 0xFE;
            f[1] = 0x01;
            f[2] = 0x20;
            f[3] = (byte)seq;
            f[4] = 0x30;
            f[5] = 0x5C;
            f[7] = 0x01;
            f[9] = (byte)Clamp(m.MosTemp, 0, 255);
            f[10] = (byte)Clamp(maxTemp, 0, 255);
            PutBE(f, 11, (int)Math.Round(m.Rpm));
            PutBE(f, 13, (int)Math.Round(m.ThrottleIn * 100));
            PutBE(f, 15, (int)Math.Round(m.Duty * 100));
            PutBE(f, 17, (int)Math.Round(m.Volt));
            f[19] = (byte)Clamp(m.InputCurrent, 0, 255);
            f[20] = (byte)Clamp(m.MosTemp, 0, 255);
            f[21] = (byte)Clamp(m.CapTemp, 0, 255);
            f[22] = (byte)Clamp(m.MotorTemp, 0, 255);
            f[23] = (byte)m.Status;
            f[29] = (byte)(m.Status & 3);
            Checksums.Put(f, 30, Checksums.Modbus(f, 0, 30));
            return f;
        }

        /// <summary>Acknowledgement of a link command: A8 02 (finish) cmd 8A.</summary>
        public static byte[] Ack(byte cmd)
        {
            return new byte[] { 0xA8, 0x02, cmd, 0x8A };
        }

        /// <summary>
        /// Reply to a parameter read or write: 01 17 00 00 count, the registers big-endian, and the
        /// check value of the CRC mode the request used (0: Modbus, 1: poly 0x1021).
        /// </summary>
        public static byte[] Registers(ushort[] regs, int count, int crcMode)
        {
            byte[] f = new byte[5 + 2 * count + 2];
            f[0] = 0x01;
            f[1] = 0x17;
            f[4] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                PutBE(f, 5 + 2 * i, regs[i]);
            }
            int n = f.Length - 2;
            Checksums.Put(f, n, crcMode == 1 ? Checksums.Crc1021(f, 0, n) : Checksums.Modbus(f, 0, n));
            return f;
        }

        private static void PutBE(byte[] f, int at, int v)
        {
            f[at] = (byte)((v >> 8) & 0xFF);
            f[at + 1] = (byte)(v & 0xFF);
        }

        private static void PutLE(byte[] f, int at, int v)
        {
            f[at] = (byte)(v & 0xFF);
            f[at + 1] = (byte)((v >> 8) & 0xFF);
        }

        private static int Clamp(double v, int min, int max)
        {
            return (int)Math.Max(min, Math.Min(max, Math.Round(v)));
        }
    }

    /// <summary>
    /// The controller's thermistor: the one-byte ADC value (× 16 of 4096) whose divider ratio
    /// 100·x/(4096 − x) falls in the ratio table band of a temperature.
    /// </summary>
    public static class Ntc
    {
        private static readonly int[] Ratio =
        {
            1556,1477,1402,1332,1266,1203,1144,1089,1036,986,939,895,853,813,775,740,706,674,643,614,587,561,536,513,491,470,449,430,412,395,378,363,348,333,320,307,295,283,272,261,251,241,232,223,214,206,198,191,184,177,
            170,164,158,152,147,142,137,132,127,123,118,114,110,107,103,100,96,93,90,87,84,81,79,76,74,71,69,67,65,63,61,59,57,55,54,52,50,49,47,46,45,43,42,41,40,39,37,36,35,34,33,32,32,31,30,29,28,27,27,26,25,25,
            24,23,23,22,22,21,20,20,19,19,18,18,18,17,17,16,16,15
        };
        private static readonly byte[] ByTemp = Build();

        public static byte Byte(double temp)
        {
            int t = (int)Math.Max(0, Math.Min(ByTemp.Length - 1, Math.Round(temp)));
            return ByTemp[t];
        }

        /// <summary>For each table band, the ADC byte whose ratio lies closest to the band's middle.</summary>
        private static byte[] Build()
        {
            byte[] map = new byte[Ratio.Length - 1];
            for (int t = 0; t < map.Length; t++)
            {
                double mid = (Ratio[t] + Ratio[t + 1]) / 2.0;
                double best = double.MaxValue;
                for (int b = 1; b < 256; b++)
                {
                    double r = 100.0 * b * 16 / (4096 - b * 16);
                    if (Math.Abs(r - mid) < best)
                    {
                        best = Math.Abs(r - mid);
                        map[t] = (byte)b;
                    }
                }
            }
            return map;
        }
    }
}
