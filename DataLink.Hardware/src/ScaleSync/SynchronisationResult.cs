/*
 * Outcome of a synchronisation pass: audits for new and updated sessions, the metadata and ID
 * audits, the failed audits, and whether the pass completed.
 */
using DataLink.Hardware.Scales.DataModel;
using System.Collections.Generic;

namespace DataLink.Hardware.ScaleSync
{
    public class SynchronisationResult
    {
        public HashSet<DeviceCommunicationAudit> NewSessions { get; set; }

        public HashSet<DeviceCommunicationAudit> UpdatedSessions { get; set; }

        public DeviceCommunicationAudit MetaDataAudit { get; set; }

        public DeviceCommunicationAudit SuccessfulIdAudit { get; set; }

        public List<DeviceCommunicationAudit> FailedAudits { get; set; }

        public bool Complete { get; set; }
    }
}
