/*
 * Records one command exchange: when it was sent, the command and response text, its duration, an
 * optional error and an optional nested entry for the retried exchange. It writes and reads itself
 * as JSON by hand through Json.NET's writer and reader. The object carries SerialiserRevision 2,
 * and its nested Error and RetriedCommunication are written by their own serialisers and read back
 * by recursive calls on the same reader. The async methods wrap the writer- and reader-based
 * methods in Task.Run over a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.Helpers;
using Newtonsoft.Json;

namespace DataLink.Hardware.Scales.DataModel
{
    public class CommunicationLogEntry : IEquatable<CommunicationLogEntry>, IManualSerialisation<CommunicationLogEntry>
    {
        public DateTime TimeStamp { get; set; }

        public string Command { get; set; }

        public double Duration { get; set; }

        public string Response { get; set; }

        /// <summary>
        /// An entry counts as successful exactly when no Error is attached.
        /// </summary>
        public bool IsSuccess => Error == null;

        /// <summary>
        /// Being a retry is shown by an attached RetriedCommunication, not by a separate flag.
        /// </summary>
        public bool IsRetry => !(RetriedCommunication is null);

        public ExceptionWrapper Error { get; set; }

        public CommunicationLogEntry RetriedCommunication { get; set; }

        /// <summary>
        /// Commands prefixed "INT:" print only as the timestamp and the text after the prefix.
        /// Otherwise Duration is read as seconds and truncated to whole milliseconds, so 0.1234
        /// shows as "took 123 msec". A null Command throws NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            var timeString = this.TimeStamp.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
            if (this.Command.StartsWith("INT:"))
                return timeString + ": " + this.Command.Substring(4);

            var commandString = this.IsRetry ? "Retried" : "Sent";
            var errorString = !this.IsSuccess ? ", command failed, exception: Error, " + this.Error.Message : "";
            return $"{timeString}: {commandString} {Command} -> {Response}, took {(int)(Duration * 1000d)} msec{errorString}.";
        }

        public bool Equals(CommunicationLogEntry other)
        {
            return Tools.ReflectiveEquals(this, other); 
        }

        public override bool Equals(object obj)
        {
            return (obj is CommunicationLogEntry) && Equals((CommunicationLogEntry)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the printed form, so it also needs a non-null Command.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Reads one JSON object starting at the reader's next token and returns false when that
        /// token is not StartObject. A JSON null therefore yields false, which the nested handlers
        /// turn into a null property. It returns true once EndObject or the end of input is
        /// reached.
        /// </summary>
        public bool DeserialiseWithReader(JsonTextReader reader)
        {
            bool revisionChecked = false;
            // Maps each property name to a handler that moves the reader onto the value and stores
            // it; names not listed here get no handler.
            var keyDecisionTree = new Dictionary<string, Action>
            {
                {
                    "SerialiserRevision",
                    () =>
                    {
                        reader.Read();
                        revisionChecked = Convert.ToInt32(reader.Value) == 2;
                    }
                },
                {
                    nameof(TimeStamp),
                    () =>
                    {
                        reader.Read();
                        // These unboxing casts need the reader to have produced a DateTime, string
                        // or double. Json.NET's default date handling turns the "o" string written
                        // by SerialiseWithWriter into a DateTime.
                        TimeStamp = (DateTime) reader.Value;
                    }
                },
                {
                    nameof(Command),
                    () =>
                    {
                        reader.Read();
                        Command = (string) reader.Value;
                    }
                },
                {
                    nameof(Duration),
                    () =>
                    {
                        reader.Read();
                        Duration = (double) reader.Value;
                    }
                },
                {
                    nameof(Response),
                    () =>
                    {
                        reader.Read();
                        Response = (string) reader.Value;
                    }
                },
                {
                    nameof(RetriedCommunication),
                    () =>
                    {
                        // The nested call reads from the same reader, so afterwards the reader
                        // stands on the nested object's EndObject and the outer loop moves on to
                        // the next property.
                        RetriedCommunication = new CommunicationLogEntry();
                        RetriedCommunication = RetriedCommunication.DeserialiseWithReader(reader) ? RetriedCommunication : null;
                    }
                },
                {
                    nameof(Error),
                    () =>
                    {
                        Error = new ExceptionWrapper();
                        Error = Error.DeserialiseWithReader(reader) ? Error : null;
                    }
                }
            };

            // Payload starts with starting brace
            reader.Read();
            if (reader.TokenType != JsonToken.StartObject)
                return false;

            do
            {
                var key = reader.Value;

                // Only PropertyName tokens dispatch; the handlers consume the value tokens
                // themselves.
                if (reader.TokenType == JsonToken.PropertyName && key != null)
                {
                    (keyDecisionTree.ContainsKey((string)key) ? keyDecisionTree[(string)key] : null)?.Invoke();
                }
            }
            while (reader.Read() && reader.TokenType != JsonToken.EndObject);

            return true;
        }

        /// <summary>
        /// Fills this instance from JSON text; the success flag returned by DeserialiseWithReader
        /// is discarded.
        /// </summary>
        public async Task DeserialiseManuallyAsync(string data)
        {
            await Task.Run(() =>
            {
                var stringReader = new StringReader(data);
                var reader = new JsonTextReader(stringReader);
                DeserialiseWithReader(reader);
            });
        }

        /// <summary>
        /// The property names match the keys that DeserialiseWithReader dispatches on, so this
        /// output can be read back.
        /// </summary>
        public void SerialiseWithWriter(JsonTextWriter writer)
        {
            // Payload starts with starting brace
            writer.WriteStartObject();

            writer.WritePropertyName("SerialiserRevision");
            writer.WriteValue(2);

            writer.WritePropertyName(nameof(TimeStamp));
            writer.WriteValue(TimeStamp.ToString("o"));

            writer.WritePropertyName(nameof(Command));
            writer.WriteValue(Command);

            writer.WritePropertyName(nameof(Duration));
            writer.WriteValue(Duration);

            writer.WritePropertyName(nameof(Response));
            writer.WriteValue(Response);

            writer.WritePropertyName(nameof(Error));
            // A missing Error or retry is written as JSON null. The reader's nested call sees no
            // StartObject there and stores null.
            if (Error == null)
                writer.WriteValue(Error);
            else
                Error.SerialiseWithWriter(writer);

            writer.WritePropertyName(nameof(RetriedCommunication));
            if (RetriedCommunication == null)
                writer.WriteValue(RetriedCommunication);
            else
                RetriedCommunication.SerialiseWithWriter(writer);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Returns the JSON text collected in the StringWriter.
        /// </summary>
        public async Task<string> SerialiseManuallyAsync()
        {
            return await Task.Run(() =>
            {
                var stringWriter = new StringWriter();
                var writer = new JsonTextWriter(stringWriter);
                SerialiseWithWriter(writer);
                return stringWriter.ToString();
            });
        }
    }
}
