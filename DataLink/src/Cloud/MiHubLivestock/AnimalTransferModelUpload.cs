/*
 * Wraps one queued animal movement together with its upload state: the request model, when it was
 * last sent, the response or captured exception, and the retry count that drives back-off.
 * Instances are stored under Key, which GetPrimaryKey returns.
 */
using System;
using System.Collections.Immutable;
using Newtonsoft.Json;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;

namespace DataLink.Cloud.MiHubLivestock
{
    public class AnimalTransferModelUpload : IStorable<string>, IEquatable<AnimalTransferModelUpload>
    {
        public string Key { get; set; }
        public AnimalTransferModel Model { get; set; }
        public DateTime? UploadDate { get; set; }
        public AnimalTransferResponse Response { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Defaults to local time at construction; the synchroniser resets it on the first send and
        /// measures back-off and the 24-hour limit from it.
        /// </summary>
        public DateTime InitialUploadTimestamp { get; set; } = DateTime.Now;
        public ExceptionWrapper Exception { get; set; }
        public Session Session { get; set; }
        public int NumberOfRetries { get; set; }

        public bool Equals(AnimalTransferModelUpload other)
            => Tools.ReflectiveEquals(this, other);

        public override bool Equals(object other)
            => other != null && other is AnimalTransferModelUpload && Equals(other as AnimalTransferModelUpload);

        public override int GetHashCode()
            => Tools.ReflectiveDescribe(this).GetHashCode();

        public JsonConverter[] GetJsonConverters()
        {
            return new JsonConverter[] { new SessionConverter() };
        }


        public string GetPrimaryKey() => Key;
    }
}
