/*
 * Response envelope whose body carries the profile as one string under modelJsonBase64, next to
 * Server and Status. FromJson parses the envelope with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class FetchProfileResp
    {
		public static FetchProfileResp FromJson(string json) => JsonConvert.DeserializeObject<FetchProfileResp>(json, Converter.Settings);

		public FetchProfileResp() { }

        [JsonProperty("response")]
        public FetchProfileRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class FetchProfileRespBody
        {
            /// <summary>
            /// Deserialization keeps this as raw text, and nothing here decodes it.
            /// </summary>
            [JsonProperty("modelJsonBase64")]
            public string ModelJsonBase64 { get; set; }
        }
    }
}
