/*
 * Event data that carries one ExtraMetaInfo value; it is set in the constructor and handlers can
 * only read it.
 */
using System;
using DataLink.Hardware.Scales;

namespace DataLink.Hardware.ScaleSync
{
    public class ExtraMetaInfoEventArgs : EventArgs
    {
        public ExtraMetaInfo ExtraMetaInfo { get; private set; }

        public ExtraMetaInfoEventArgs(ExtraMetaInfo extraMetaInfo)
        {
            ExtraMetaInfo = extraMetaInfo;
        }
    }
}
