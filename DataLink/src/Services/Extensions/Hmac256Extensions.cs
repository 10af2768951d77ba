/*
 * Computes an HMAC-SHA256 of a message keyed by a secret, with both strings encoded as ASCII.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DataLink.Services.Extensions
{
    public static class Hmac256Extensions
    {

        public static string CalculateHash(this string secret, string  message)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();

            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            HMACSHA256 hmacsha256 = new HMACSHA256(keyByte);

            byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);

            // BitConverter gives the 32-byte digest as pairs like "AB-01-…"; removing the dashes
            // leaves 64 uppercase hex characters.
            return BitConverter.ToString(hashmessage).Replace("-", string.Empty);
        }
    }
}
