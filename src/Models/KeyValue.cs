using Newtonsoft.Json;

namespace LiveTrace.Models
{
    /// <summary>
    /// One key and its value, both strings.
    /// </summary>
    public class KeyValue
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
