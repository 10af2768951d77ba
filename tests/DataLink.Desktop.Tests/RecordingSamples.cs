using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MotorController;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// Recordings in the formats the loaders read, written as the link device's frames would be
    /// logged: .udat/.dat (160-byte UART frames), .txt (the same frames as hex text), .cdat
    /// (16-byte CAN frames) and the BLE .dat (32-byte frames). The motors run up from a throttle
    /// step, so every sample differs.
    /// </summary>
    public static class RecordingSamples
    {
        /// <summary>samples UART frames of 8 motors; m holds their state at the last frame.</summary>
        public static byte[] Uart(int samples, out List<Motor> m)
        {
            m = Motors();
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < samples; i++)
            {
                Step(m);
                bytes.AddRange(Frames.Uart(m, i));
            }
            return bytes.ToArray();
        }

        /// <summary>samples of channels 1..channels on the extended-id CAN protocol.</summary>
        public static byte[] Can(int samples, int channels = 1)
        {
            List<Motor> m = Motors();
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < samples; i++)
            {
                Step(m);
                for (int c = 0; c < channels; c++)
                {
                    foreach (byte[] f in Frames.CanExtended(m[c]))
                    {
                        bytes.AddRange(f);
                    }
                }
            }
            return bytes.ToArray();
        }

        /// <summary>samples BLE frames of one controller.</summary>
        public static byte[] Ble(int samples)
        {
            List<Motor> m = Motors();
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < samples; i++)
            {
                Step(m);
                bytes.AddRange(Frames.Ble(m[0], i, m[0].MosTemp));
            }
            return bytes.ToArray();
        }

        /// <summary>Bytes as the hex text a terminal log holds ("9B 9E 01 ...").</summary>
        public static string Hex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2")).Append(' ');
            }
            return sb.ToString();
        }

        public static string Write(string dir, string name, byte[] bytes)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        public static string Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text, new UTF8Encoding(true));
            return path;
        }

        private static List<Motor> Motors()
        {
            return Enumerable.Range(1, 8).Select(c => new Motor(c) { ThrottleIn = 0.1 * c }).ToList();
        }

        private static void Step(List<Motor> motors)
        {
            foreach (Motor m in motors)
            {
                for (int k = 0; k < 5; k++)
                {
                    m.Step(0.1);
                }
            }
        }
    }
}
