// Stand-in for the motor-controller link device: the check values its frames carry, the same ones
// the desktop tool checks (DataLink/src/CRC.cs). Two-byte values go on the wire low byte first.
namespace MotorController
{
    public static class Checksums
    {
        /// <summary>CRC-16 poly 0x1021, init 0: the 0xA8 link frames (and the parameter frames' CRC mode 1).</summary>
        public static int Crc1021(byte[] buf, int offset, int len)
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

        /// <summary>Modbus CRC-16: the 0x01 0x17 parameter frames (CRC mode 0) and the 0xFE BLE frames.</summary>
        public static int Modbus(byte[] buf, int offset, int len)
        {
            int crc = 0xFFFF;
            for (int i = offset; i < offset + len; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
            }
            return crc;
        }

        /// <summary>Sum of the bytes: 16 bits for the 0x9B telemetry frames, its low 8 bits for the 0xF1 CAN frames.</summary>
        public static int Sum(byte[] buf, int offset, int len)
        {
            int sum = 0;
            for (int i = offset; i < offset + len; i++)
            {
                sum += buf[i];
            }
            return sum & 0xFFFF;
        }

        /// <summary>Writes a 16-bit check value low byte first.</summary>
        public static void Put(byte[] buf, int at, int value)
        {
            buf[at] = (byte)(value & 0xFF);
            buf[at + 1] = (byte)((value >> 8) & 0xFF);
        }

        /// <summary>True when the 16-bit value stored low byte first at buf[at] equals value.</summary>
        public static bool Matches(byte[] buf, int at, int value)
        {
            return buf[at] == (byte)(value & 0xFF) && buf[at + 1] == (byte)((value >> 8) & 0xFF);
        }
    }
}
