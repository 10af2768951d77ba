using System;

namespace DataLink.Hardware.Scales.DataModel.Exceptions
{
    /// <summary>
    /// An error reply from the scale, e.g. "(14)"; Code is the text between the parentheses
    /// ("14" = not ready, "FF" = checksum error, "10" = command not supported).
    /// </summary>
    public class ScaleException : Exception
    {
        public string Code { get; }

        public ScaleException(string response)
            : base($"The scale replied with error {response}")
        {
            Code = response.Trim().TrimStart('(').TrimEnd(')');
        }
    }
}
