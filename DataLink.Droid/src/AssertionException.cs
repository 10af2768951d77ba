using System;

namespace DataLink.Droid
{
    /// <summary>
    /// A failed Debug/Trace assertion, thrown by <see cref="StrongTraceListener"/>.
    /// </summary>
    public class AssertionException : Exception
    {
        public AssertionException(string message) : base(message)
        {
        }
    }
}
