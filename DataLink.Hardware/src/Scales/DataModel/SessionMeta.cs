/*
 * Describes one recorded session file and the device that made it, and converts that description
 * to and from JSON by hand with a Newtonsoft reader and writer. SerialiseWithWriter writes one
 * flat object of nine named properties. DeserialiseWithReader reads the same names back through a
 * table of setters, so a property added to one method must be added to the other. The async
 * wrappers only run that work on a thread-pool task over a string. Equality and text description
 * use reflective helpers, and the hash is taken from that description.
 */
using DataLink.Hardware.Scales.Helpers;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading.Tasks;
namespace DataLink.Hardware.Scales.DataModel
{
    public class SessionMeta: IEquatable<SessionMeta>, IManualSerialisation<SessionMeta>
    {
        public int FileIndex { get; set; }
        public string FileName { get; set; }
        public int NumberOfRecords { get; set; }
        public DateTime StartTimestamp { get; set; }
        public DateTime? EndTimestamp { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceFirmwareVersion { get; set; }
        public string DeviceMacAddress { get; set; }

        public bool Equals(SessionMeta other)
        {
            return this.ReflectiveEquals(other);
        }

        public override bool Equals(Object obj)
        {
            return obj is SessionMeta && Equals((SessionMeta)obj);
        }

        public override string ToString()
        {
            return this.ReflectiveDescribe();
        }
        /// <summary>
        /// The hash comes from the ToString text, so any change in what ReflectiveDescribe reports
        /// changes the hash of every SessionMeta used as a storage key.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// The stamp is in whole seconds joined by hyphens, for example a start at 14:05:09 ends in
        /// "-14-05-09". Two sessions with the same FileName that start within the same second get
        /// the same result.
        /// </summary>
        public string UniqueFileName()
        {
            return this.FileName + "_" + StartTimestamp.ToString("yyyy-MM-dd-HH-mm-ss");
        }

        public bool DeserialiseWithReader(JsonTextReader reader)
        {
            var me = this;
            // Integers go through Convert.ToInt32 because the Newtonsoft reader yields whole
            // numbers as Int64. The DateTime casts rely on the reader's default parsing of date
            // strings into DateTime.
            var cases = new System.Collections.Generic.Dictionary<string, Action<Object>>{
                {
                "FileIndex", (v) => me.FileIndex = Convert.ToInt32(v)
                },
                {
                "FileName", (v) => me.FileName = (string)v
                },
                {
                "NumberOfRecords", (v) => me.NumberOfRecords = Convert.ToInt32(v)
                },
                {
                "StartTimestamp", (v) => me.StartTimestamp = (DateTime)v
                },
                {
                "EndTimestamp", (v) => me.EndTimestamp = (DateTime?)v
                },
                {
                "DeviceSerialNumber", (v) => me.DeviceSerialNumber = (string)v
                },
                {
                "DeviceModel", (v) => me.DeviceModel = (string)v
                },
                {
                "DeviceFirmwareVersion", (v) => me.DeviceFirmwareVersion = (string)v
                },
                {
                "DeviceMacAddress", (v) => me.DeviceMacAddress = (string)v
                }
            };
            // This first Read moves onto the value, so the reader must sit just before the object,
            // such as on its property name inside an outer object. Any token that is not an
            // object, including JSON null, returns false with nothing set.
            reader.Read();
            if (reader.TokenType != JsonToken.StartObject)
                return false;
            reader.Read();
            while (reader.TokenType == JsonToken.PropertyName)
            {
                var prop = reader.Value;
                // The indexer throws KeyNotFoundException for any property name not in the table
                // above.
                var act = cases[(string)prop];
                reader.Read();
                // A JSON null leaves the property at its current value rather than clearing it.
                if (reader.Value != null)
                    act?.Invoke(reader.Value);
                // Values are taken as scalars, and this Read moves on to the next name. The loop
                // stops on EndObject and leaves the reader there, so a caller reading an outer
                // object carries on from that point.
                reader.Read();
            }
            return true;
        }

        /// <summary>
        /// The boolean result is discarded, so input that is not an object leaves this instance
        /// unchanged and gives no signal.
        /// </summary>
        public async Task DeserialiseManuallyAsync(string data)
        {
            await Task.Run(() =>
            {
                var reader = new JsonTextReader(new StringReader(data));
                this.DeserialiseWithReader(reader);
            });
        }

        public void SerialiseWithWriter(JsonTextWriter writer)
        {
            var me = this;
            writer.WriteStartObject();
            writer.WritePropertyName("FileIndex");
            writer.WriteValue(me.FileIndex);
            writer.WritePropertyName("FileName");
            writer.WriteValue(me.FileName);
            writer.WritePropertyName("NumberOfRecords");
            writer.WriteValue(me.NumberOfRecords);
            writer.WritePropertyName("StartTimestamp");
            writer.WriteValue(me.StartTimestamp);
            writer.WritePropertyName("EndTimestamp");
            writer.WriteValue(me.EndTimestamp);
            writer.WritePropertyName("DeviceSerialNumber");
            writer.WriteValue(me.DeviceSerialNumber);
            writer.WritePropertyName("DeviceModel");
            writer.WriteValue(me.DeviceModel);
            writer.WritePropertyName("DeviceFirmwareVersion");
            writer.WriteValue(me.DeviceFirmwareVersion);
            writer.WritePropertyName("DeviceMacAddress");
            writer.WriteValue(me.DeviceMacAddress);
            writer.WriteEndObject();
        }
        public async Task<string> SerialiseManuallyAsync()
        {
            return await Task<string>.Run(() =>
            {
                var @out = new StringWriter();
                var writer = new JsonTextWriter(@out);
                this.SerialiseWithWriter(writer);
                return @out.ToString();
            });
        }

    }
}
