/*
 * Exception carrying a numeric code and a domain string alongside the message for platform-level
 * failures.
 */
using System;

namespace DraviNex.Abstractions.HardwareDrivers
{
    public class PlatformSpecificException : Exception
    {
        private int code;
        private string domain;

        public int Code => code;

        public string Domain => domain;

        /// <summary>
        /// The message is passed to the base Exception.
        /// </summary>
        public PlatformSpecificException(int code, string domain, string message) : base(message)
        {
            this.code = code;
            this.domain = domain;
        }
    }
}
