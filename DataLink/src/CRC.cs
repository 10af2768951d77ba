using System;

namespace DataLink
{
    /// <summary>
    /// Check values of the link frames. Two-byte results are stored low byte first, as the frames
    /// carry them.
    /// <list type="bullet">
    /// <item>Calculate16 / GetInt: CRC-16 poly 0x1021, init 0 (the DataLink 0xA8 and 0xF5 frames,
    /// e.g. A8 15 00 00 07 gives 4C FF).</item>
    /// <item>CalcCRC / Modbus: the Modbus CRC-16 (poly 0xA001 reflected, init 0xFFFF) of the
    /// 0x01 0x17 parameter frames and the 0xFE BLE frames.</item>
    /// <item>GetKey: 16-bit sum of the bytes (0x9B telemetry frames).</item>
    /// <item>CountCRC: 8-bit sum of the bytes (the 16-byte 0xF1 CAN frames).</item>
    /// <item>CountCRC8: CRC-8 poly 0x07, init 0, in the first byte, the second byte 0.</item>
    /// </list>
    /// </summary>
    public static class CRC
    {
        /// <summary>
        /// True when both arrays hold the same bytes.
        /// </summary>
        public static bool ByteEquals(byte[] a, byte[] b)
        {
            if (a == null || b == null || a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// CRC-16 (poly 0x1021, init 0) of len bytes from offset, as a number.
        /// </summary>
        public static int GetInt(byte[] buf, int offset, int len)
        {
            int crc = 0;
            for (int i = offset; i < offset + len; i++)
            {
                crc ^= buf[i] << 8;
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
                }
            }
            return crc;
        }

        /// <summary>
        /// CRC-16 (poly 0x1021, init 0) of len bytes from offset: { low, high }.
        /// </summary>
        public static byte[] Calculate16(byte[] buf, int offset, int len)
        {
            int crc = GetInt(buf, offset, len);
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }

        /// <summary>
        /// Modbus CRC-16 of len bytes from start: { low, high }.
        /// </summary>
        public static byte[] Modbus(byte[] buf, int len, int start)
        {
            int crc = 0xFFFF;
            for (int i = start; i < start + len; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }

        /// <summary>
        /// Modbus CRC-16 of the whole buffer: { low, high }.
        /// </summary>
        public static byte[] CalcCRC(byte[] buf)
        {
            return Modbus(buf, buf.Length, 0);
        }

        /// <summary>
        /// 16-bit sum of all bytes: { low, high }.
        /// </summary>
        public static byte[] GetKey(byte[] buf)
        {
            int sum = 0;
            foreach (byte b in buf)
            {
                sum += b;
            }
            return new byte[] { (byte)(sum & 0xFF), (byte)((sum >> 8) & 0xFF) };
        }

        /// <summary>
        /// 8-bit sum of all bytes.
        /// </summary>
        public static byte CountCRC(byte[] buf)
        {
            int sum = 0;
            foreach (byte b in buf)
            {
                sum += b;
            }
            return (byte)(sum & 0xFF);
        }

        /// <summary>
        /// CRC-8 (poly 0x07, init 0) of all bytes: { crc, 0 }.
        /// </summary>
        public static byte[] CountCRC8(byte[] buf)
        {
            int crc = 0;
            foreach (byte b in buf)
            {
                crc ^= b;
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 0x80) != 0 ? ((crc << 1) ^ 0x07) & 0xFF : (crc << 1) & 0xFF;
                }
            }
            return new byte[] { (byte)crc, 0 };
        }
    }
}
