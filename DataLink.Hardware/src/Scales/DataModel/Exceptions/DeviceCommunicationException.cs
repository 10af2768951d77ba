using System;
using System.Collections.Generic;

namespace DataLink.Hardware.Scales.DataModel.Exceptions
{
    /// <summary>
    /// A failure while talking to a device, with the communication log of the failed step
    /// (scoped) and of the whole connection (all).
    /// </summary>
    public class DeviceCommunicationException : Exception
    {
        public List<CommunicationLogEntry> LogEntriesScoped { get; }
        public List<CommunicationLogEntry> LogEntriesAll { get; }
        public DeviceCommunicationType Type { get; }

        public DeviceCommunicationException(Exception innerException, List<CommunicationLogEntry> logEntriesScoped, List<CommunicationLogEntry> logEntriesAll, DeviceCommunicationType type)
            : base($"{type} failed: {innerException?.Message}", innerException)
        {
            LogEntriesScoped = logEntriesScoped;
            LogEntriesAll = logEntriesAll;
            Type = type;
        }
    }
}
