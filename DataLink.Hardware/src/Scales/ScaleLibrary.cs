/*
 * Lists the scale device classes through `ScaleTypes`, which builds a new five-element array on
 * every read. `ExtraMetaInfo` is a plain settable holder for a device's identity and session
 * counts.
 */
using System;

using DataLink.Hardware.Scales.Interfaces;
using DataLink.Hardware.Scales.ScpHelpers;

namespace DataLink.Hardware.Scales
{
    public class ExtraMetaInfo
    {
        public string DeviceName { get; set; }
        public string SerialNumber { get; set; }
        public string FirmwareVersion { get; set; }
        public int NumberOfSessionsInDevice { get; set; }
        public int NumberOfNewSessionsInDevice { get; set; }
    }

    public static class ScaleLibrary
    {
        public static Type[] ScaleTypes => new[] { typeof(ModernScpDevices.Xrs2Device), typeof(ModernScpDevices.EziWeigh7iDevice), typeof(ModernScpDevices.XrOrId3000Device), typeof(LegacyScpDevices.Xrp2OrLegacyXrsDevice), typeof(WifiBasedScales.XrOrId5000Device) };
    }
}
