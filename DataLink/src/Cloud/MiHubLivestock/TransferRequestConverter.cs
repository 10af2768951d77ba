using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DataLink.Cloud.MiHubLivestock
{
    /// <summary>
    /// Writes a movement's payload as its own type's fields, and reads it back as an NlisRequest
    /// when it carries NLIS property identification codes, else as a NaitRequest.
    /// </summary>
    public class TransferRequestConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(TransferRequest).IsAssignableFrom(objectType);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JObject.FromObject(value, serializer).WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var payload = JObject.Load(reader);
            var type = payload.ContainsKey(nameof(NlisRequest.PicFrom)) || payload.ContainsKey(nameof(NlisRequest.PicTo))
                ? typeof(NlisRequest)
                : typeof(NaitRequest);
            return payload.ToObject(type, serializer);
        }
    }
}
