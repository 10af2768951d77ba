/*
 * Turns a JSON answer into an UploadErrorException, or into null. Each entry of the errors array
 * is re-read by UploadError's own DeserialiseWithReader and kept only when that returns true. The
 * message falls back to the first kept error's description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLink.Hardware.Scales.DataModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DataLink.Services.WeightUpload
{
    /// <summary>
    /// Reads the livestock service's answer to a session upload, <c>{"message": ..., "errors":
    /// [UploadError, ...]}</c>; an answer with neither a message nor errors gives null.
    /// </summary>
    public class UploadErrorExceptionConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(UploadErrorException);

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType != JsonToken.StartObject)
            {
                // Loading the token consumes a value that is not an object, such as null or an
                // array, so the reader moves past it before null is returned.
                JToken.Load(reader);
                return null;
            }

            var body = JObject.Load(reader);
            // Both camel-case and Pascal-case keys are accepted, and a missing key gives null.
            var message = (string)(body["message"] ?? body["Message"]);
            var errorTokens = (body["errors"] ?? body["Errors"]) as JArray;

            var errors = new List<UploadError>();
            foreach (var token in errorTokens ?? new JArray())
            {
                var error = new UploadError();
                using (var errorReader = new JsonTextReader(new System.IO.StringReader(token.ToString(Formatting.None))))
                {
                    if (error.DeserialiseWithReader(errorReader))
                        errors.Add(error);
                }
            }

            if (string.IsNullOrEmpty(message) && !errors.Any())
                return null;

            // With no message key and one kept error, that error's Description becomes the
            // exception message.
            return new UploadErrorException(message ?? errors.First().Description) { Errors = errors };
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
