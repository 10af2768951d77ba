/*
 * Records one session's upload state: its SessionMeta, the uploading device and software, the
 * outcome of uploads to Livestock, and retry counters. As an IStorable it is keyed by its
 * SessionMeta, and GetSession uses that same key to load the matching Session from GenericStorage.
 * SerialiseWithWriter writes a flat object headed by revision number 2 and nests SessionMeta and
 * ExceptionWrapper through their own writer methods. DeserialiseWithReader reads that object back
 * by name and hands the nested objects to their own readers. GetJsonForUploadAsync builds
 * separate, indented JSON through JsonConvertEx and converters instead of this manual format.
 */
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DataLink.Hardware.Scales.DataModel
{
    public class SessionUpload : IEquatable<SessionUpload>, IStorable<SessionMeta>, IManualSerialisation<SessionUpload>
    {
        /// <summary>
        /// Also serves as the storage key. It is null after deserialisation when the stored value
        /// was not a JSON object.
        /// </summary>
        public SessionMeta SessionMeta { get; set; }

        public string UploaderDeviceModel { get; set; }
        public string UploaderOSVersion { get; set; }
        public string SoftwareVersion { get; set; }
        public string SoftwareSerialNumber { get; set; }
        public string SoftwareName { get; set; }
        public int? FarmId { get; set; }
        public DateTime? LastLivestockUploadDate { get; set; }
        public bool ExistsOnLivestock { get; set; }
        public ExceptionWrapper LastLivestockUploadException { get; set; }
        public bool SuccessfullyUploadedToLivestock { get; set; }
        public DateTime CreatedAt { get; set; }

        public bool UploadInProgress { get; set; }
        public bool MarkedForUpload { get; set; }

        // Exponential backoff retrying business
        public int ExponentialBackoffFactor { get; set; }
        public int ExponentialBackoffTrigger { get; set; }

        public bool Equals(SessionUpload other)
        {
            return this.ReflectiveEquals(other);
        }
        /// <summary>
        /// Returns only SessionConverter, whereas GetJsonForUploadAsync also passes
        /// ValueTypeConverter.
        /// </summary>
        public JsonConverter[] GetJsonConverters()
        {
            return new JsonConverter[1] { new SessionConverter() };
        }
        public async Task<string> GetJsonForUploadAsync()
        {
            return await JsonConvertEx.SerializeObjectAsync(this, Newtonsoft.Json.Formatting.Indented, new List<JsonConverter>{
                new ValueTypeConverter (),
                new SessionConverter ()
            }.ToArray());
        }

        /// <summary>
        /// Key equality and hashing come from SessionMeta's reflective Equals and its
        /// ToString-based hash.
        /// </summary>
        public SessionMeta GetPrimaryKey()
        {
            return SessionMeta;
        }

        public async Task<Session> GetSession()
        {
            // Looks the session up by the same SessionMeta that GetPrimaryKey returns.
            return await GenericStorage<SessionMeta, Session>.SharedInstance.TryLoadObjectAsync(SessionMeta, false);
        }

        public bool DeserialiseWithReader(JsonTextReader reader)
        {
            bool revisionChecked = false;
            // Unlike SessionMeta's setters, each handler here advances the reader itself. Scalar
            // handlers Read once onto their value. The SessionMeta and
            // LastLivestockUploadException handlers leave that Read to the nested
            // DeserialiseWithReader, which begins with it.
            var cases = new System.Collections.Generic.Dictionary<string, Action>{
                {
                "SerialiserRevision", () =>
                {
                    reader.Read ();
                    revisionChecked = (Convert.ToInt32 (reader.Value) == 2);
                }
                },
                {
                "SessionMeta", () =>
                {
                    SessionMeta = new SessionMeta ();
                    // The nested reader stops on the inner EndObject, and the outer loop's next
                    // Read steps past it, so that token does not end the outer object. A JSON null
                    // makes the nested reader return false, and the property becomes null.
                    SessionMeta = (SessionMeta.DeserialiseWithReader (reader)) ? SessionMeta : null;
                }
                },
                {
                "UploaderDeviceModel", () =>
                {
                    reader.Read ();
                    UploaderDeviceModel = (string)reader.Value;
                }
                },
                {
                "UploaderOSVersion", () =>
                {
                    reader.Read ();
                    UploaderOSVersion = (string)reader.Value;
                }
                },
                {
                "SoftwareVersion", () =>
                {
                    reader.Read ();
                    SoftwareVersion = (string)reader.Value;
                }
                },
                {
                "SoftwareSerialNumber",() =>
                {
                    reader.Read ();
                    SoftwareSerialNumber = (string)reader.Value;
                }
                },
                {
                "SoftwareName", () =>
                {
                    reader.Read ();
                    SoftwareName = (string)reader.Value;
                }
                },
                {
                "FarmId", () =>
                {
                    reader.Read ();
                    // Integers arrive boxed as Int64, so they are unboxed as long? and then
                    // narrowed; unboxing straight to int? would throw InvalidCastException. For
                    // example, a FarmId of 12 arrives as long 12 and becomes 12, while null stays
                    // null.
                    FarmId = (int?)(long?)reader.Value;
                }
                },
                {
                "LastLivestockUploadDate", () =>
                {
                    reader.Read ();
                    // SerialiseWithWriter stores this date as an "o" round-trip string. The cast
                    // works because the reader's default date handling turns such a string into a
                    // DateTime.
                    LastLivestockUploadDate = (DateTime?)reader.Value;
                }
                },
                {
                "ExistsOnLivestock", () =>
                {
                    reader.Read ();
                    // This and the other non-nullable targets need a real JSON value, because
                    // unboxing a null fails.
                    ExistsOnLivestock = (bool)reader.Value;
                }
                },
                {
                "LastLivestockUploadException", () =>
                {
                    LastLivestockUploadException = new ExceptionWrapper ();
                    LastLivestockUploadException = (LastLivestockUploadException.DeserialiseWithReader (reader)) ? LastLivestockUploadException : null;
                }
                },
                {
                "SuccessfullyUploadedToLivestock", () =>
                {
                    reader.Read ();
                    SuccessfullyUploadedToLivestock = (bool)reader.Value;
                }
                },
                {
                "CreatedAt", () =>
                {
                    reader.Read ();
                    CreatedAt = (DateTime)reader.Value;
                }
                },
                {
                "UploadInProgress", () =>
                {
                    reader.Read ();
                    UploadInProgress = (bool)reader.Value;
                }
                },
                {
                "ExponentialBackoffFactor", () =>
                {
                    reader.Read ();
                    // A JSON null becomes 0 here instead of failing the cast.
                    ExponentialBackoffFactor = (int?)(long?)reader.Value ?? default (int);
                }
                },
                {
                "ExponentialBackoffTrigger", () =>
                {
                    reader.Read ();
                    ExponentialBackoffTrigger = (int?)(long?)reader.Value ?? default (int);
                }
                },
                {
                "MarkedForUpload", () =>
                {
                    reader.Read ();
                    MarkedForUpload = (bool)reader.Value;
                }
                }
            };
            reader.Read();
            if (reader.TokenType != JsonToken.StartObject)
                return false;

            // Each pass reads one token. Once a handler has consumed its value, the next token is
            // the following property name.
            while (reader.Read() && reader.TokenType != JsonToken.EndObject)
            {
                var prop = reader.Value;
                if (reader.TokenType == JsonToken.PropertyName && prop != null)
                {
                    var act = cases.ContainsKey((string)prop) ? cases[(string)prop] : null;
                    // Unknown names are skipped. If the value is a scalar, the next Read lands on
                    // it, and since it is not a PropertyName it is passed over as well.
                    if (act == null)
                    {
                        continue;
                    }
                    act?.Invoke();
                }
            }
            return true;
        }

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
            writer.WriteStartObject();
            writer.WritePropertyName("SerialiserRevision");
            // The "SerialiserRevision" handler compares this number against 2.
            writer.WriteValue(2);
            writer.WritePropertyName("SessionMeta");
            if (SessionMeta == null)
                writer.WriteValue((object)SessionMeta);
            else
                SessionMeta.SerialiseWithWriter(writer);
            writer.WritePropertyName("UploaderDeviceModel");
            writer.WriteValue(UploaderDeviceModel);
            writer.WritePropertyName("UploaderOSVersion");
            writer.WriteValue(UploaderOSVersion);
            writer.WritePropertyName("SoftwareVersion");
            writer.WriteValue(SoftwareVersion);
            writer.WritePropertyName("SoftwareSerialNumber");
            writer.WriteValue(SoftwareSerialNumber);
            writer.WritePropertyName("SoftwareName");
            writer.WriteValue(SoftwareName);
            writer.WritePropertyName("FarmId");
            writer.WriteValue(FarmId);
            writer.WritePropertyName("LastLivestockUploadDate");
            // Written as an ISO 8601 round-trip string rather than as a raw DateTime value.
            writer.WriteValue(LastLivestockUploadDate?.ToString("o"));
            writer.WritePropertyName("ExistsOnLivestock");
            writer.WriteValue(ExistsOnLivestock);
            writer.WritePropertyName("LastLivestockUploadException");
            if (LastLivestockUploadException == null)
                writer.WriteValue((object)LastLivestockUploadException);
            else
                LastLivestockUploadException.SerialiseWithWriter(writer);
            writer.WritePropertyName("SuccessfullyUploadedToLivestock");
            writer.WriteValue(SuccessfullyUploadedToLivestock);
            writer.WritePropertyName("CreatedAt");
            writer.WriteValue(CreatedAt);
            writer.WritePropertyName("UploadInProgress");
            writer.WriteValue(UploadInProgress);
            // The property order differs from the reader's table, which does not matter because
            // reading goes by name.
            writer.WritePropertyName("MarkedForUpload");
            writer.WriteValue(MarkedForUpload);
            writer.WritePropertyName("ExponentialBackoffFactor");
            writer.WriteValue(ExponentialBackoffFactor);
            writer.WritePropertyName("ExponentialBackoffTrigger");
            writer.WriteValue(ExponentialBackoffTrigger);
            writer.WriteEndObject();
        }


        /// <summary>
        /// Runs the writer on a thread-pool task. The JSON has no indentation, unlike
        /// GetJsonForUploadAsync.
        /// </summary>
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
