/*
 * Records one device communication as a storable item keyed by a GUID string, and reads and writes
 * it as JSON by hand. The record holds the communication type, its scoped log entries, an optional
 * exception, and optional session, meta list and farm fields. SerialiseWithWriter writes every
 * property in a fixed order under revision marker 2. DeserialiseWithReader walks the tokens and
 * sends each property name to a handler that reads the value or hands the reader to the nested
 * type's own reader. The async methods run these over in-memory string readers and writers on a
 * thread-pool task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataLink.CrossCutting.Communication.Logging;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DataLink.Hardware.Scales.DataModel
{   
    public class DeviceCommunicationAudit : IStorable<string>, IEquatable<DeviceCommunicationAudit>, IManualSerialisation<DeviceCommunicationAudit>
    {
        /// <summary>
        /// UTC Timestamp.
        /// </summary>
        public DateTime CreatedAt { get; set; }

        public Session Session { get; set; }

        public SessionMeta Meta { get; set; }

        public List<SessionMeta> Metas { get; set; }

        public List<CommunicationLogEntry> LogsScoped { get; set; }

        public string UniqueIdentifier { get; set; }

        public ExceptionWrapper Exception { get; set; }

        public DeviceCommunicationType AuditType { get; set; }

        public int? FarmId { get; set; }
        public string FarmName { get; set; }

        public DateTime? KibanaUploadDate { get; set; }

        public DeviceCommunicationAudit()
        {
        }

        /// <summary>
        /// Gives a display label for the four listed types; any other value falls through and
        /// yields an empty string.
        /// </summary>
        public static string DeviceCommunicationTypeToString(DeviceCommunicationType type)
        {
            switch (type)
            {
                case DeviceCommunicationType.Unknown:
                    return "Unknown";
                case DeviceCommunicationType.MetasDownload:
                    return "Metas Download";
                case DeviceCommunicationType.ScaleIdentification:
                    return "Scale Identification";
                case DeviceCommunicationType.SessionDownload:
                    return "Session Download";
            }

            return "";
        }

        /// <summary>
        /// Equality is decided by Tools.ReflectiveEquals over this instance and the other.
        /// </summary>
        public bool Equals(DeviceCommunicationAudit other)
        {
            return Tools.ReflectiveEquals(this, other);
        }

        public override bool Equals(object obj)
        {
            return obj is DeviceCommunicationAudit && Equals((DeviceCommunicationAudit)obj);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Each call stamps the current UTC time and a new GUID, so two audits built from the same
        /// arguments still differ in CreatedAt and UniqueIdentifier. A null log list becomes an
        /// empty one, while null metas, meta, session and exception stay null.
        /// </summary>
        public DeviceCommunicationAudit(DeviceCommunicationType type, List<CommunicationLogEntry> scopedLogs, ExceptionWrapper exception = null, Session session = null, List<SessionMeta> metas = null, SessionMeta meta = null)
        {
            Session = session;
            LogsScoped = scopedLogs ?? new List<CommunicationLogEntry>();
            Exception = exception;
            Metas = metas;
            CreatedAt = DateTime.UtcNow;
            AuditType = type;
            UniqueIdentifier = Guid.NewGuid().ToString();
            Meta = meta;
        }

        public JsonConverter[] GetJsonConverters()
        {
            return new JsonConverter[] { new SessionConverter() };
        }

        public string GetPrimaryKey()
        {
            return UniqueIdentifier;
        }

        /// <summary>
        /// Each handler must leave the reader on the last token of its own value so the outer
        /// loop's Read lands on the next property. Scalar handlers do one Read onto the value.
        /// Nested handlers pass the reader on, and a false result from the nested reader sets the
        /// property to null. Integers arrive as long, so AuditType and FarmId go through long
        /// before their target type. CreatedAt casts straight to DateTime because the reader turns
        /// the ISO "o" strings written below into DateTime by default.
        /// </summary>
        public bool DeserialiseWithReader(JsonTextReader reader)
        {
            var revisionChecked = false;
            var doneWithObject = new Dictionary<string, Action>
            {
                {"SerialiserRevision", () => {reader.Read(); revisionChecked = Convert.ToInt32(reader.Value) == 2;}},
                {"CreatedAt", () => {reader.Read(); CreatedAt = (DateTime)reader.Value; }},
                {"Session", () => { Session = new Session(); Session = Session.DeserialiseWithReader(reader) ? Session : null; }},
                {"Meta", () => {Meta = new SessionMeta(); Meta = Meta.DeserialiseWithReader(reader) ? Meta : null; }},
                {"UniqueIdentifier", () => {reader.Read(); UniqueIdentifier = (string)reader.Value; }},
                {"Exception", () => {Exception = new ExceptionWrapper(); Exception = Exception.DeserialiseWithReader(reader) ? Exception : null; }},
                {"AuditType", () => {reader.Read(); AuditType = (DeviceCommunicationType)((long)reader.Value); }},
                {"FarmId", () => {reader.Read(); var farmId = (long?)reader.Value; FarmId = farmId.HasValue ? (int?)farmId : null; }},
                {"FarmName", () => {reader.Read(); FarmName = (string)reader.Value; }},
                {"KibanaUploadDate", () => {reader.Read(); KibanaUploadDate = (DateTime?)reader.Value; }},
                {
                    "Metas", () =>
                    {
                        // A null value here leaves Metas unchanged instead of making an empty
                        // list; otherwise items are added until the item reader returns false.
                        reader.Read();
                        if (reader.TokenType != JsonToken.StartArray) return;
                        Metas = new List<SessionMeta>();
                        for (var meta = new SessionMeta(); meta.DeserialiseWithReader(reader); meta = new SessionMeta())
                        {
                            Metas.Add(meta);
                        }
                    }
                },
                {
                    "LogsScoped", () =>
                    {
                        // Same pattern as Metas: a null value leaves LogsScoped as it was, and an
                        // array replaces it with a new list built item by item.
                        reader.Read();
                        if (reader.TokenType != JsonToken.StartArray) return;
                        LogsScoped = new List<CommunicationLogEntry>();
                        for (var log = new CommunicationLogEntry(); log.DeserialiseWithReader(reader); log = new CommunicationLogEntry())
                        {
                            LogsScoped.Add(log);
                        }
                    }
                },
            };
            // The first token must open an object, or false is returned with nothing read into
            // this instance.
            reader.Read();
            if (reader.TokenType != JsonToken.StartObject) return false;
            do
            {
                // On the StartObject token and on value tokens, Value is not a property name, so
                // nothing is dispatched. Property names with no handler are skipped, and their
                // scalar value is then passed over by the next Read.
                var key = reader.Value;

                if (reader.TokenType == JsonToken.PropertyName && key != null)
                {
                    (doneWithObject.ContainsKey((string) key) ? doneWithObject[(string) key] : null)?.Invoke();
                }
            } while (reader.Read() && reader.TokenType != JsonToken.EndObject);
            // True means an object was entered, not that every property was present or recognised.
            return true;
        }

        /// <summary>
        /// Fills this instance in place; the Boolean result of DeserialiseWithReader is discarded.
        /// </summary>
        public async System.Threading.Tasks.Task DeserialiseManuallyAsync(string data)
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                var reader = new JsonTextReader(new System.IO.StringReader(data));
                DeserialiseWithReader(reader);
            });
        }

        /// <summary>
        /// Nested objects and lists that are null are written as JSON null, which the reader's
        /// handlers map back to null or leave unchanged. Dates use the round-trip "o" format.
        /// </summary>
        public void SerialiseWithWriter(JsonTextWriter writer)
        {
            writer.WriteStartObject();

            writer.WritePropertyName("SerialiserRevision");
            writer.WriteValue(2);

            writer.WritePropertyName("CreatedAt");
            writer.WriteValue(CreatedAt.ToString("o"));

            writer.WritePropertyName("Session");
            if (Session == null) writer.WriteValue(Session);
            else Session.SerialiseWithWriter(writer);

            writer.WritePropertyName("Meta");
            if (Meta == null) writer.WriteValue(Meta);
            else Meta.SerialiseWithWriter(writer);

            writer.WritePropertyName("Metas");
            if (Metas == null) writer.WriteValue(Metas);
            else
            {
                writer.WriteStartArray();
                foreach (var meta in Metas) meta.SerialiseWithWriter(writer);
                writer.WriteEndArray();
            }

            writer.WritePropertyName("LogsScoped");
            if (LogsScoped == null) writer.WriteValue(LogsScoped);
            else
            {
                writer.WriteStartArray();
                foreach (var log in LogsScoped) log.SerialiseWithWriter(writer);
                writer.WriteEndArray();
            }

            writer.WritePropertyName("UniqueIdentifier");
            writer.WriteValue(UniqueIdentifier);

            writer.WritePropertyName("Exception");
            if (Exception == null) writer.WriteValue(Exception);
            else Exception.SerialiseWithWriter(writer);

            writer.WritePropertyName("AuditType");
            // Written as its integer value, which the reader casts back from long.
            writer.WriteValue((int)AuditType);

            writer.WritePropertyName("FarmId");
            writer.WriteValue(FarmId);

            writer.WritePropertyName("FarmName");
            writer.WriteValue(FarmName);

            writer.WritePropertyName("KibanaUploadDate");
            // A null date becomes a null string and so a JSON null.
            writer.WriteValue(KibanaUploadDate?.ToString("o"));

            writer.WriteEndObject();
        }

        /// <summary>
        /// Builds the JSON in a StringWriter on a background task and returns its text.
        /// </summary>
        public async System.Threading.Tasks.Task<string> SerialiseManuallyAsync()
        {
            return await System.Threading.Tasks.Task.Run(() =>
            {
                var stringWriter = new System.IO.StringWriter();
                var writer = new JsonTextWriter(stringWriter);

                SerialiseWithWriter(writer);

                return stringWriter.ToString();
            });
        }
    }
}
