/*
 * Request envelope carrying a string array of keys in its body, with a Header. FromJson reads it
 * with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class InMemoryReq
    {
		public static InMemoryReq FromJson(string json) => JsonConvert.DeserializeObject<InMemoryReq>(json, Converter.Settings);

		public InMemoryReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public InMemoryReqBody Request { get; set; }

        public partial class InMemoryReqBody
        {
            /// <summary>
            /// An array, so its size is fixed once deserialized.
            /// </summary>
            [JsonProperty("keys")]
            public string[] Keys { get; set; }
        }
    }
}
