/*
 * Event arguments that carry a single boolean, fixed when constructed.
 */
using System;

namespace DataLink.Services
{
    public class BoolEventArgs : EventArgs
    {
        public bool Bool { get; }

        public BoolEventArgs(bool value)
        {
            Bool = value;
        }
    }
}
