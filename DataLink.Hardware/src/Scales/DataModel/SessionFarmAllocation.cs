/*
 * Links a session's meta to an optional farm id, stored under that meta, with reflective equality
 * and a hash of its reflective description.
 */
using System;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;

namespace DataLink.Hardware.Scales.DataModel
{
    public class SessionFarmAllocation : IStorable<SessionMeta>, IEquatable<SessionFarmAllocation>
    {
        public SessionMeta Meta { get; set; }
        public int? FarmId { get; set; } // Nullable.

        public override int GetHashCode()
        {
            return Tools.ReflectiveDescribe(this).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is SessionFarmAllocation && Equals(obj as SessionFarmAllocation);
        }

        public bool Equals(SessionFarmAllocation other)
        {
            return Tools.ReflectiveEquals(this, other);
        }

        public JsonConverter[] GetJsonConverters()
        {
            // No custom converters are needed, so an empty array is returned.
            return new JsonConverter[0];
        }

        public SessionMeta GetPrimaryKey()
        {
            return Meta;
        }
    }
}
