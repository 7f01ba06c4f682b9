/*
 * Request envelope naming, in its nested body, the user whose profile to fetch.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class FetchProfileReq
    {
     

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public FetchProfileReqBody Request { get; set; }

        public partial class FetchProfileReqBody{
            [JsonProperty("user")]
            public string User { get; set; }
        }

    }



    public partial class FetchProfileReqBody
    {
		/// <summary>
		/// This top-level FetchProfileReqBody is a different type from the nested one that Request
		/// uses, so its FromJson does not produce that body.
		/// </summary>
		public static FetchProfileReqBody FromJson(string json) => JsonConvert.DeserializeObject<FetchProfileReqBody>(json, Converter.Settings);

		public FetchProfileReqBody() { }
	}
}
