using System;
using System.Security.Cryptography;
using System.Text;

namespace DataLink
{
    public static class AESHelper
    {
        /// <summary>
        /// AES-128-CBC with PKCS7 padding. Key and IV are the UTF-8 bytes of the strings, cut or
        /// zero-padded to 16 bytes each.
        /// </summary>
        public static byte[] AESDecryptBytes(byte[] data, string key, string iv)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = To16(key);
                aes.IV = To16(iv);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        private static byte[] To16(string s)
        {
            byte[] bytes = new byte[16];
            byte[] src = Encoding.UTF8.GetBytes(s ?? "");
            Array.Copy(src, bytes, Math.Min(16, src.Length));
            return bytes;
        }
    }
}
