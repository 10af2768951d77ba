/*
 * Plugs Session's own writer and reader into Newtonsoft serialisation. Writing renders the session
 * into a separate string and inserts it whole. Reading copies the current token to text and
 * replays it into a fresh Session.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// Writes and reads a Session in the session's own compact form (SerialiseWithWriter /
    /// DeserialiseWithReader) wherever a Session sits inside other JSON.
    /// </summary>
    public class SessionConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(Session).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            var text = new StringWriter();
            ((Session)value).SerialiseWithWriter(new JsonTextWriter(text));
            // WriteRawValue inserts the text unchecked, so the outer JSON stays valid only if
            // SerialiseWithWriter wrote exactly one complete value.
            writer.WriteRawValue(text.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            var json = JToken.ReadFrom(reader).ToString(Formatting.None);
            var session = new Session();
            // A false result from DeserialiseWithReader gives null rather than a partly filled
            // session.
            return session.DeserialiseWithReader(new JsonTextReader(new StringReader(json))) ? session : null;
        }
    }
}
