/*
 * Runs Newtonsoft's JsonConvert on the thread pool through Task.Run, so each method returns a task
 * that completes with the result or faults with whatever exception JsonConvert throws.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DataLink.Hardware.Helpers
{
    /// <summary>
    /// JsonConvert off the calling thread, so large sessions don't block the UI.
    /// </summary>
    public static class JsonConvertEx
    {
        public static Task<string> SerializeObjectAsync(object value)
        {
            return Task.Run(() => JsonConvert.SerializeObject(value));
        }

        /// <summary>
        /// The converters go straight to JsonConvert; for example, a SessionConverter makes nested
        /// sessions use their compact form.
        /// </summary>
        public static Task<string> SerializeObjectAsync(object value, Formatting formatting, params JsonConverter[] converters)
        {
            return Task.Run(() => JsonConvert.SerializeObject(value, formatting, converters));
        }

        public static Task<T> DeserializeObjectAsync<T>(string value, params JsonConverter[] converters)
        {
            return Task.Run(() => JsonConvert.DeserializeObject<T>(value, converters));
        }
    }
}
