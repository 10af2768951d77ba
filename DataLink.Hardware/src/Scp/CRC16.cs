using System.Text;

namespace DataLink.Hardware.SCP
{
    /// <summary>
    /// The SCP frame checksum: CRC-16 with polynomial 0x1021 and initial value 0xFFFF over the
    /// frame's ISO-8859-1 bytes.
    /// </summary>
    public static class CRC16
    {
        public static ushort Generate(string text)
        {
            ushort crc = 0xFFFF;
            foreach (var b in Encoding.GetEncoding("ISO-8859-1").GetBytes(text))
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
