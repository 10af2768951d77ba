/*
 * Serialises a SessionMeta for Json.NET as one JSON object of five fields, taken from FileIndex,
 * FileName, NumberOfRecords, StartTimestamp and EndTimestamp; reading is switched off, so this
 * converter only writes.
 */
using System;
using DataLink.Hardware.Scales.DataModel;
using Newtonsoft.Json;

namespace DataLink.Services.WeightUpload
{
    /// <summary>
    /// Writes a SessionMeta as the livestock service's SessionsExist query expects it: the file
    /// index as deviceSessionId, plus what tells one recording from another.
    /// </summary>
    public class MetaSessionExistsConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(SessionMeta);

        /// <summary>
        /// With CanRead false, Json.NET deserialises SessionMeta without this converter, so
        /// ReadJson is not reached through it.
        /// </summary>
        public override bool CanRead => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // CanConvert matches SessionMeta exactly, so value is expected to be one; any other
            // type would make this cast throw.
            var meta = (SessionMeta)value;
            writer.WriteStartObject();
            writer.WritePropertyName("deviceSessionId");
            writer.WriteValue(meta.FileIndex);
            writer.WritePropertyName("sessionName");
            writer.WriteValue(meta.FileName);
            writer.WritePropertyName("numberOfRecords");
            writer.WriteValue(meta.NumberOfRecords);
            writer.WritePropertyName("startTime");
            writer.WriteValue(meta.StartTimestamp);
            writer.WritePropertyName("endTime");
            writer.WriteValue(meta.EndTimestamp);
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
