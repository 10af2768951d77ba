// Stand-in for the motor-controller link device: how an older controller, one that checks the
// parameter frames with CRC mode 1 only, answers them. The desktop tool reads that answer in the
// short layout (FrmUartSettingsB.OnParameterChange: byte 2 0x16, or the page fallen back to CRC
// mode 1): 01 17, the byte count, then the registers from register 0.
namespace MotorController
{
    public static class OldFrames
    {
        /// <summary>Registers an older controller holds and always answers with: 11 (0x16 bytes).</summary>
        public const int RegisterCount = 11;

        /// <summary>
        /// Reply to a read or write in CRC mode 1: 01 17 16, registers 0..10 big-endian, and the
        /// poly-0x1021 CRC of the bytes before it.
        /// </summary>
        public static byte[] Registers(ushort[] regs)
        {
            byte[] f = new byte[3 + 2 * RegisterCount + 2];
            f[0] = 0x01;
            f[1] = 0x17;
            f[2] = 2 * RegisterCount;
            for (int i = 0; i < RegisterCount; i++)
            {
                f[3 + 2 * i] = (byte)(regs[i] >> 8);
                f[4 + 2 * i] = (byte)regs[i];
            }
            int n = f.Length - 2;
            Checksums.Put(f, n, Checksums.Crc1021(f, 0, n));
            return f;
        }
    }
}
