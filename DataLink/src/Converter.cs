/*
 * Static helpers convert between byte arrays, hex text, numbers, strings and times, and no method
 * keeps state between calls. Only DecodeBytes writes to the logger. BytesTofloat, BytesToInt and
 * the two-byte IntToBytes use high-byte-first order, while ToInt16 and ToUInt16 follow the
 * machine's order, so the same bytes can give different numbers depending on the helper. Ten2Hex
 * builds its digits through TenValue2Char, and Uint16_float reads bit patterns through the FP32
 * overlay.
 */
using log4net;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace DataLink
{
    class Converter
    {
        /// <summary>
        /// Both fields start at offset 0, so bits written to u are read back unchanged through f.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 2)]
        private struct FP32
        {
            [FieldOffset(0)]
            public uint u;
            [FieldOffset(0)]
            public float f;
        }

        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        /// <summary>
        /// Converts half-precision bits to a float. For 0x3C00, which is half 1.0, the shift gives
        /// 0x07800000, whose exponent falls short by the gap between the half and float biases;
        /// multiplying by temp1 closes that gap and gives 1.0.
        /// </summary>
        public static float Uint16_float(ushort value)
        {
            FP32 temp1, temp2;
            temp1.f = 0;
            temp1.u = 0x77800000;

            temp2.f = 0;
            temp2.u = 0x47800000;

            FP32 out_res;
            out_res.f = 0;
            out_res.u = ((uint)(value & 0x7fff) << 13); // exponent / mantissa bits

            out_res.f *= temp1.f;                       // exponent adjust

            // Only a half with an all-ones exponent can reach temp2, so setting every float
            // exponent bit keeps infinity and NaN as such.
            if (out_res.f >= temp2.f)
                out_res.u |= 0x7f800000;               //infinity

            // The sign goes on last so that the multiply and the comparison above see only the
            // magnitude.
            out_res.u |= ((uint)(value & 0x8000)) << 16; // sign bit

            return out_res.f;
        }

        public static float BytesTofloat(byte[] bytes)
        {
            int value = 0;

            // Bytes are read high byte first, so {0x01, 0x02} gives 258. Four bytes starting at
            // 0x80 or more give a negative value, and any other length returns 0.
            if (bytes.Length == 4)
            {
                value |= (bytes[0] & 0xFF) << 24;

                value |= (bytes[1] & 0xFF) << 16;

                value |= (bytes[2] & 0xFF) << 8;

                value |= bytes[3] & 0xFF;
            }
            else if (bytes.Length == 2)
            {
                value |= (bytes[0] & 0xFF) << 8;

                value |= bytes[1] & 0xFF;
            }
            else
                return 0;

            // The N format adds group separators and two decimals in the current culture, and
            // float.Parse reads them back the same way: 258 becomes "258.00" and then 258.
            string str = string.Format("{0:N}", value);

            return float.Parse(str);
        }

        public static string Ten2Hex(string ten)
        {
            // Convert.ToUInt64 throws on text that is not a non-negative integer. Each pass
            // prepends one digit from the low end: 256 leaves remainders 0, 0 and then 1, giving
            // "100", and 0 gives "0".
            ulong div = System.Convert.ToUInt64(ten);//10进制值

            ulong div_res;//商

            ulong rem;//余数
            string hex = "";

            do
            {
                div_res = (ulong)Math.Floor((decimal)(div / 16));//总数/16，向下取整
                rem = div % 16;//只取余数
                hex = TenValue2Char(rem) + hex;
                div = div_res;

            } while (div >= 16);

            if (div != 0)
                hex = TenValue2Char(div) + hex;

            return hex;
        }

        /// <summary>
        /// Values above 15 give an empty string, but Ten2Hex passes only values below 16.
        /// </summary>
        public static string TenValue2Char(ulong ten)
        {
            switch (ten)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    return ten.ToString();
                case 10:
                    return "A";
                case 11:
                    return "B";
                case 12:
                    return "C";
                case 13:
                    return "D";
                case 14:
                    return "E";
                case 15:
                    return "F";
            }
            return "";
        }
        /// <summary>
        /// Null gives an empty string. hasSpace adds one space between bytes but none at the end,
        /// so {0x0A, 0xFF} gives "0A FF" instead of "0AFF".
        /// </summary>
        public static string ToHexString(byte[] bytes, bool hasSpace = false) 
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));
                    if (i != bytes.Length - 1 && hasSpace)
                    {
                        strB.Append(" ");
                    }
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        /// 16进制字符串转字节数组
        public static byte[] ToHexByte(string hexString)
        {
            // Spaces are removed first, so "0A FF" and "0AFF" both give {0x0A, 0xFF}.
            hexString = hexString.Replace(" ", "");

            if ((hexString.Length % 2) != 0)
                hexString += " ";

            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = System.Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        /// 字节数组转整数
        /// </summary>
        /// <param name="b1">字节数组</param>
        /// <returns>int</returns>
        public static int BytesToInt(byte[] b1)
        {
            // Reads high byte first, so {0x01, 0x02} gives 258. An empty array gives 0, and with
            // more than four bytes only the last four survive the shifts.
            int ret = 0;
            for (int i = 0; i < b1.Length; i++)
            {
                ret <<= 8;//左移8位
                ret |= b1[i] & 0xff;//和0xff相或运算
            }
            return ret;
        }


        /// <summary>
        /// int 转字节数组,高位在前。
        /// </summary>
        /// <returns></returns>
        public static byte[] IntToBytes(int value, int bits)
        {
            byte[] bt; 
            switch (bits)
            {
                // High byte first: 0x1234 gives {0x12, 0x34}, and bits above 16 are dropped.
                case 2:
                    bt = new byte[2];
                    bt[0] = (byte)(value >> 8);
                    bt[1] = (byte)(value);
                    break;
                default:
                    bt = new byte[4];
                    bt[0] = (byte)(value >> 8);
                    bt[1] = (byte)(value);
                    bt[2] = (byte)(value >> 24);
                    bt[3] = (byte)(value >> 16);
                    break;
            }

            return bt;
        }


        /// <summary>
        /// BitConverter reads in the machine's byte order, so on little-endian machines {0x34,
        /// 0x12} gives 0x1234, the reverse of BytesToInt.
        /// </summary>
        public static int ToInt16(byte[] b1, int index = 0)
        {
            return BitConverter.ToInt16(b1, index);
        }

        public static int ToUInt16(byte[] b1, int index = 0)
        {
            return BitConverter.ToUInt16(b1, index);
        }
        /// <summary>
        /// 组合Byte[]
        /// </summary>
        /// <param name="bBig"></param>
        /// <param name="bSmall"></param>
        /// <returns></returns>
        public static byte[] CopyToBig(byte[] bBig, byte[] bSmall)
        {
            byte[] bResult = new byte[bBig.Length + bSmall.Length];
            System.Buffer.BlockCopy(bBig, 0, bResult, 0, bBig.Length);
            System.Buffer.BlockCopy(bSmall, 0, bResult, bBig.Length, bSmall.Length);
            return bResult;
        }

        /// <summary>
        /// 把字符串反转
        /// </summary>
        /// <param name="str"></param>
        public static string[] Reverse(string str)
        {
            // Null or empty input throws; otherwise each char becomes its own string in reverse
            // order, so "abc" gives "c", "b", "a".
            if (String.IsNullOrEmpty(str))
            {
                throw new ArgumentException("参数不合法");
            }
            StringBuilder sb = new StringBuilder(str.Length);
            for (int index = str.Length - 1; index >= 0; index--)
            {
                sb.Append(str[index]);
            }
            String[] tp = new string[str.Length];
            for (int i = 0; i < sb.Length; i++)
            {
                tp.SetValue(sb.ToString().Substring(i, 1), i);
            }
            return tp;
        }

        /// <summary>
        /// 解码二进制数组
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static string DecodeBytes(byte[] c)
        {
            string strTest = string.Empty;
            try
            {
                byte[] compressBeforeByte = c;
                byte[] bufferLocal = null;
                // The gzip data is read in chunks of up to 409,600 bytes into memory, and the
                // whole result is then decoded as UTF-8.
                using (MemoryStream temp = new MemoryStream())
                {
                    using (GZipStream compressedzipStream = new GZipStream(new MemoryStream(compressBeforeByte), CompressionMode.Decompress))
                    {
                        var buffer = new byte[400 * 1024];
                        int n;
                        while ((n = compressedzipStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            temp.Write(buffer, 0, n);
                        }
                        compressedzipStream.Close();
                    }
                    bufferLocal = temp.ToArray();
                }
                strTest = (Encoding.UTF8.GetString(bufferLocal));
            }
            catch (Exception ex)
            {
                // A failure still returns a string: the exception message followed by the raw
                // bytes in the default encoding. Callers can tell it from real data only by its
                // content and the log entry.
                strTest = ex.Message + "原始数据：" + System.Text.Encoding.Default.GetString(c);
                Log.Error("解码返回的二进制数组异常: " + ex);
            }

            return strTest;
        }

        /// <summary>
        /// 转换科学计数字符串
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static decimal ChangeDataToD(string strData)
        {
            decimal result;
            // An "E" or "e" selects exponent parsing; other strings go to the plain
            // conversion below. Both use the current culture.
            if (strData.Contains("E") || strData.Contains("e"))
            {
                // The Float style accepts an exponent, so "1.5E3" gives 1500.
                result = System.Convert.ToDecimal(decimal.Parse(strData, System.Globalization.NumberStyles.Float));
            }
            else
            {
                result = System.Convert.ToDecimal(strData);
            }
            return result;
        }

        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static DateTime GetTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Seven appended zeros turn seconds into 100-nanosecond ticks, so "60" lands one
            // minute after the start, which is the Unix epoch moved to local time. A millisecond
            // value would be read as seconds.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

    }

}
