/*
 * Wraps an exception in a plain object that can be written to JSON and read back, using
 * hand-written Newtonsoft reader and writer code. The Exception constructor copies the message,
 * stack trace and type name, wraps each level of the inner-exception chain, and takes extra fields
 * from upload and device-communication exceptions. SerialiseWithWriter writes one object that
 * starts with a revision number and nests the inner wrapper inline. UploadError and
 * CommunicationLogEntry items are written through their own writer methods. DeserialiseWithReader
 * walks the same shape token by token, passing each known key to a handler and handing nested
 * objects to the same element types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel.Exceptions;
using DataLink.Hardware.Scales.Helpers;
using Newtonsoft.Json;
using NLog;

namespace DataLink.Hardware.Scales.DataModel
{
    public class ExceptionWrapper : IEquatable<ExceptionWrapper>, IManualSerialisation<ExceptionWrapper>
    {
        #region Properties

        public string Message { get; set; }

        /// <summary>
        /// Stays Unused unless the wrapped exception is exactly an UploadErrorException, in which
        /// case it takes that exception's ErrorCode.
        /// </summary>
        public HttpStatusCode Code { get; set; }

        public string StackTrace { get; set; }

        public string ExceptionClass { get; set; }

        /// <summary>
        /// Set only when wrapping an UploadErrorException or when the JSON holds an array under
        /// this key; otherwise it stays null.
        /// </summary>
        public List<UploadError> UploadErrors { get; set; }

        public ExceptionWrapper InnerException { get; set; }

        /// <summary>
        /// LogEntriesAll, LogEntriesScoped and CommunicationType are filled only from a
        /// DeviceCommunicationException; for other exceptions the lists stay null and the type
        /// keeps its default.
        /// </summary>
        public List<CommunicationLogEntry> LogEntriesAll { get; set; }

        public List<CommunicationLogEntry> LogEntriesScoped { get; set; }

        public DeviceCommunicationType CommunicationType { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Used by the deserialiser, which creates an empty instance and fills it from JSON.
        /// </summary>
        public ExceptionWrapper()
        {
        }

        public ExceptionWrapper(Exception e)
        {
            var logger = CrossCutting.NLogManager.GetLogger();

            // The whole exception, inner chain included, is logged as JSON at Info level before
            // anything is copied.
            logger.Info("ExceptionWrapper ctor exception: " + JsonConvert.SerializeObject(e));

            Message = e.Message;
            StackTrace = e.StackTrace;
            ExceptionClass = e.GetType().Name;
            Code = HttpStatusCode.Unused;
            // Recursion wraps every level of the inner-exception chain, so an exception nested two
            // deep yields three linked wrappers, the last with a null InnerException.
            InnerException = e.InnerException == null ? null : new ExceptionWrapper(e.InnerException);

            // The type test is exact, so a subclass of UploadErrorException does not match and
            // keeps the defaults. Example: wrapping an UploadErrorException whose ErrorCode is
            // BadRequest gives Code BadRequest and the same Errors list instance, while an inner
            // IOException becomes a wrapper with Code Unused.
            if (e.GetType().Equals(typeof(UploadErrorException)))
            {
                var uploadErrorException = (UploadErrorException)e;
                UploadErrors = uploadErrorException.Errors;
                Code = uploadErrorException.ErrorCode;
            }

            // The same exact-type test applies here, and the log lists are shared by reference,
            // not copied.
            if (e.GetType().Equals(typeof(DeviceCommunicationException)))
            {
                var deviceCommException = (DeviceCommunicationException)e;
                LogEntriesAll = deviceCommException.LogEntriesAll;
                LogEntriesScoped = deviceCommException.LogEntriesScoped;
                CommunicationType = deviceCommException.Type;
            }
        }

        #endregion Constructors

        #region Equality

        public bool Equals(ExceptionWrapper other)
        {
            return Tools.ReflectiveEquals(this, other);
        }

        public override bool Equals(object obj)
        {
            // A null or non-wrapper argument gives false without reaching the reflective
            // comparison.
            return obj is ExceptionWrapper && Equals((ExceptionWrapper)obj);
        }

        public override int GetHashCode()
        {
            // ToString is not overridden here, so it returns the type name and every instance gets
            // the same hash, which keeps equal wrappers hashing alike whatever ReflectiveEquals
            // compares.
            return ToString().GetHashCode();
        }

        #endregion Equality

        #region Manual serialisation

        /// <summary>
        /// Reads one wrapper object starting at the reader's next token. If that token is not
        /// StartObject (for example a JSON null or an EndArray), it returns false after consuming
        /// only that token. On true, the reader is left on this object's EndObject, where the
        /// caller's next Read continues.
        /// </summary>
        public bool DeserialiseWithReader(JsonTextReader reader)
        {
            var revisionChecked = false;

            // Each handler starts with the reader on a property name and must leave it on the last
            // token of that property's value, so the loop's next Read lands on the following key
            // or on EndObject.
            var conversions = new Dictionary<string, Action>
            {
                {
                    "SerialiserRevision", () =>
                    {
                        reader.Read();
                        revisionChecked = Convert.ToInt32(reader.Value) == 2;
                    }
                },
                {
                    "Message", () =>
                    {
                        reader.Read();
                        Message = (string)reader.Value;
                    }
                },
                {
                    "Code", () =>
                    {
                        reader.Read();
                        // JsonTextReader yields integers as a boxed long, so the value is unboxed
                        // to long before the enum cast; a non-integer token here would throw.
                        Code = (HttpStatusCode)(long)reader.Value;
                    }
                },
                {
                    "StackTrace", () =>
                    {
                        reader.Read();
                        StackTrace = (string)reader.Value;
                    }
                },
                {
                    "ExceptionClass", () =>
                    {
                        reader.Read();
                        ExceptionClass = (string)reader.Value;
                    }
                },
                {
                    "CommunicationType", () =>
                    {
                        reader.Read();
                        CommunicationType = (DeviceCommunicationType)(long)reader.Value;
                    }
                },
                {
                    "InnerException", () =>
                    {
                        // There is no Read here because the nested call reads the value token
                        // itself, turning a JSON null into a null InnerException and an object
                        // into a wrapper.
                        InnerException = new ExceptionWrapper();
                        InnerException = InnerException.DeserialiseWithReader(reader) ? InnerException : null;
                    }
                },
                {
                    "UploadErrors", () =>
                    {
                        reader.Read();
                        // A null or any other non-array value leaves the list null, with the
                        // reader still on that value token, as the main loop expects.
                        if (reader.TokenType != JsonToken.StartArray)
                            return;
                        UploadErrors = new List<UploadError>();
                        // Each UploadError reads its own StartObject; on meeting EndArray instead
                        // it returns false, ending the loop with the reader on EndArray. Example:
                        // an array of two objects adds two errors and stops on the closing
                        // bracket.
                        for (var uploadError = new UploadError();
                            uploadError.DeserialiseWithReader(reader);
                            uploadError = new UploadError())
                        {
                            UploadErrors.Add(uploadError);
                        }
                    }
                },
                {
                    "LogEntriesAll", () =>
                    {
                        reader.Read();
                        if (reader.TokenType != JsonToken.StartArray)
                            return;
                        LogEntriesAll = new List<CommunicationLogEntry>();
                        // Follows the same array pattern as UploadErrors, using
                        // CommunicationLogEntry's own reader.
                        for (var logEntry = new CommunicationLogEntry();
                            logEntry.DeserialiseWithReader(reader);
                            logEntry = new CommunicationLogEntry())
                        {
                            LogEntriesAll.Add(logEntry);
                        }
                    }
                },
                {
                    "LogEntriesScoped", () =>
                    {
                        reader.Read();
                        if (reader.TokenType != JsonToken.StartArray)
                            return;
                        LogEntriesScoped = new List<CommunicationLogEntry>();
                        for (var logEntry = new CommunicationLogEntry();
                            logEntry.DeserialiseWithReader(reader);
                            logEntry = new CommunicationLogEntry())
                        {
                            LogEntriesScoped.Add(logEntry);
                        }
                    }
                }
            };

            reader.Read(); // read first token
            // Any first token other than an object start, including null, means there is no
            // wrapper here.
            if (reader.TokenType != JsonToken.StartObject) return false;

            // start looking for keys in the object
            bool hasNext;
            do
            {
                // read the key name...
                var value = reader.Value;
                // Only property names are matched, and the first pass sees StartObject and skips
                // it. The scalar value of an unrecognised key is not a name token, so it is passed
                // over by the next Read.
                if (reader.TokenType == JsonToken.PropertyName && value != null)
                {
                    var action = conversions.ContainsKey((string)value) ? conversions[(string)value] : null;
                    action?.Invoke();
                    // otherwise the key isn't recognized and we skip it and move on with our day
                }
                // Stops at this object's EndObject or at end of input, leaving the reader on
                // EndObject for any enclosing reader.
                hasNext = reader.Read() && (reader.TokenType != JsonToken.EndObject);
            } while (hasNext);

            return true;
        }

        public async Task DeserialiseManuallyAsync(string data)
        {
            await Task.Run(() =>
            {
                var reader = new JsonTextReader(new StringReader(data));
                // The bool result is discarded, so input that is not a JSON object leaves the
                // properties unchanged rather than signalling an error.
                DeserialiseWithReader(reader);
            });
        }

        public void SerialiseWithWriter(JsonTextWriter writer)
        {
            // Writes every key the deserialiser dispatches on, with revision 2 first; reading
            // matches keys by name, not position.
            writer.WriteStartObject();

            writer.WritePropertyName("SerialiserRevision");
            writer.WriteValue(2);      // numeric literal int

            writer.WritePropertyName("Message");
            writer.WriteValue(Message);      // string

            writer.WritePropertyName("Code");
            // Enums are written as int and read back as long before the enum cast.
            writer.WriteValue((int)Code);

            writer.WritePropertyName("StackTrace");
            writer.WriteValue(StackTrace);      // string

            writer.WritePropertyName("ExceptionClass");
            writer.WriteValue(ExceptionClass);      // string

            writer.WritePropertyName("InnerException");
            // A null inner wrapper is written as JSON null, which the reader turns back into null;
            // otherwise the nested object is written inline.
            if (InnerException == null)
                writer.WriteValue(InnerException);
            else
                InnerException.SerialiseWithWriter(writer);

            writer.WritePropertyName("CommunicationType");
            writer.WriteValue((int)CommunicationType);

            writer.WritePropertyName("UploadErrors");
            // A null list becomes JSON null and a non-null one becomes an array, even when empty;
            // on reading, null stays null and an empty array gives an empty list.
            if (UploadErrors == null)
                writer.WriteValue(UploadErrors);
            else
            {
                writer.WriteStartArray();
                foreach (var uploadError in UploadErrors)
                    uploadError.SerialiseWithWriter(writer);
                writer.WriteEndArray();
            }

            writer.WritePropertyName("LogEntriesAll");
            if (LogEntriesAll == null)
                writer.WriteValue(LogEntriesAll);
            else
            {
                writer.WriteStartArray();
                foreach (var logEntry in LogEntriesAll)
                    logEntry.SerialiseWithWriter(writer);
                writer.WriteEndArray();
            }

            writer.WritePropertyName("LogEntriesScoped");
            if (LogEntriesScoped == null)
                writer.WriteValue(LogEntriesScoped);
            else
            {
                writer.WriteStartArray();
                foreach (var logEntry in LogEntriesScoped)
                    logEntry.SerialiseWithWriter(writer);
                writer.WriteEndArray();
            }

            writer.WriteEndObject();
        }

        public async Task<string> SerialiseManuallyAsync()
        {
            // Serialisation runs on a thread-pool task, and the result is the text gathered in the
            // StringWriter.
            return await Task.Run(() =>
            {
                var stringWriter = new StringWriter();
                var writer = new JsonTextWriter(stringWriter);
                SerialiseWithWriter(writer);
                return stringWriter.ToString();
            });
        }

        #endregion Manual serialisation
    }
}
