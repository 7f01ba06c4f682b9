/*
 * Request envelope that asks for the ExtEntityAccess entries of one user, named by the body's user
 * string, under a Header. FromJson parses it with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class FetchExtEntityAccessReq
    {
		public static FetchExtEntityAccessReq FromJson(string json) => JsonConvert.DeserializeObject<FetchExtEntityAccessReq>(json, Converter.Settings);

		public FetchExtEntityAccessReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        /// <summary>
        /// Null if the JSON lacks a request key.
        /// </summary>
        [JsonProperty("request")]
        public FetchExtEntityAccessReqBody Request { get; set; }

        public partial class FetchExtEntityAccessReqBody
        {
            [JsonProperty("user")]
            public string User { get; set; }
        }
    }
}
