/*
 * Response envelope whose body returns an array of KeyValue items under keyValues, beside Server
 * and Status. FromJson builds it from JSON with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class InMemoryResp
    {
		public static InMemoryResp FromJson(string json) => JsonConvert.DeserializeObject<InMemoryResp>(json, Converter.Settings);

		public InMemoryResp() { }
		[JsonProperty("response")]
        public InMemoryRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class InMemoryRespBody
        {
            /// <summary>
            /// Order follows the JSON array, and a missing key leaves it null.
            /// </summary>
            [JsonProperty("keyValues")]
            public KeyValue[] KeyValues { get; set; }
        }
    }
}
