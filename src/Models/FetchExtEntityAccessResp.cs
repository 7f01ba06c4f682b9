/*
 * Response envelope whose body lists ExtAccess entries under extAccessList, beside the Server and
 * Status blocks. FromJson fills it from JSON using the shared Converter.Settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class FetchExtEntityAccessResp
    {
		public static FetchExtEntityAccessResp FromJson(string json) => JsonConvert.DeserializeObject<FetchExtEntityAccessResp>(json, Converter.Settings);

		public FetchExtEntityAccessResp() { }

        [JsonProperty("response")]
        public FetchExtEntityAccessRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class FetchExtEntityAccessRespBody
        {
            /// <summary>
            /// An empty JSON array yields an empty list, while a missing key leaves it null.
            /// </summary>
            [JsonProperty("extAccessList")]
            public List<ExtAccess> ExtAccessList { get; set; }
        }
    }

}
