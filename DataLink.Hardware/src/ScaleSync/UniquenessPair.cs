/*
 * Pairs a session's metadata read from the device with its stored metadata and their
 * SessionUniqueness result.
 */
using DataLink.Hardware.Scales.DataModel;

namespace DataLink.Hardware.ScaleSync
{
    internal class UniquenessPair
    {
        internal SessionMeta DeviceMeta { get; set; }

        internal SessionMeta StoredMeta { get; set; }

        internal SessionUniqueness Uniqueness { get; set; }
    }
}
