using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// Writes a cell as its text (ValueType.ToString); reads text back as an alphanumeric cell, or
    /// an object with its stores as written by the default serialiser.
    /// </summary>
    public class ValueTypeConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(ValueType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
                writer.WriteNull();
            else
                writer.WriteValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            var token = JToken.ReadFrom(reader);
            if (token.Type == JTokenType.Object)
                return token.ToObject<ValueType>();
            return new ValueType(token.ToString(), DataType.Alphanumeric);
        }
    }
}
