using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// This interface defines a contract by which we can serialise and deserialise
    /// a session or a session meta manually, without ever making a JObject, and reducing
    /// the size of the serialised message.
    /// <para>Any converters required for serialising the type must be returned as Json converter array
    /// from the static `GetJsonConverters()` method. Create another static method to make the
    /// generic storage take the right json converters from the right object T type, declared
    /// as `_GetJsonConvertersContract()`...</para>
    /// </summary>
    public interface IManualSerialisation<T>
    {
        /// <summary>
        /// Deserialise data from a string given as input.
        /// </summary>
        Task DeserialiseManuallyAsync(string data);

        /// <summary>
        /// Serialise the current data to a string. Can pair with 'DeserialiseManuallyAsync'
        /// for reverse transform.
        /// </summary>
        Task<string> SerialiseManuallyAsync();

        /// <summary>
        /// Streaming counterpart of DeserialiseManuallyAsync. It reads from a reader supplied by
        /// the caller instead of from a whole string.
        /// </summary>
        bool DeserialiseWithReader(JsonTextReader reader);

        /// <summary>
        /// Streaming counterpart of SerialiseManuallyAsync. It writes into the caller's writer
        /// instead of returning a string.
        /// </summary>
        void SerialiseWithWriter(JsonTextWriter writer);
    }
}
