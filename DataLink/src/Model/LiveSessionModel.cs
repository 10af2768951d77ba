/*
 * Defines two SQLite tables for live weighing. One is a session with the details of the device it
 * was recorded on, whose Id is auto-incremented. The other is a weight record with a required
 * LiveSessionId. Weight is stored as text, and AnimalCount and Vid may be null.
 */
using SQLite;
using System;

namespace DataLink.Model
{
    [Serializable]
    public class LiveSessionModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public DateTime Created { get; set; }
        public string Name { get; set; }
        public bool Individual { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceFirmwareVersion { get; set; }
        public string DeviceMacAddress { get; set; }
    }

    [Serializable]
    public class LiveSessionWeightRecord
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public DateTime Created { get; set; }
        public string Weight { get; set; }
        public int? AnimalCount { get; set; }
        public string Vid { get; set; } = null;
        [NotNull]
        public int LiveSessionId { get; set; }
    }
}
