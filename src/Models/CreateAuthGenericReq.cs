/*
 * Request envelope for creating a generic authentication: a header plus a body of password,
 * userName, userRefEntityType and userRefKeyUserIdSsv strings. FromJson reads it from JSON.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class CreateAuthGenericReq
    {
		public static CreateAuthGenericReq FromJson(string json) => JsonConvert.DeserializeObject<CreateAuthGenericReq>(json, Converter.Settings);
		public CreateAuthGenericReq() { }

        /// <summary>
        /// Typed as object rather than Header, so deserializing yields a JSON token such as a
        /// JObject instead of a Header instance.
        /// </summary>
        [JsonProperty("header")]
		public object Header { get; set; }

        [JsonProperty("request")]
        public CreateAuthGenericReqBody Request { get; set; }

        public partial class CreateAuthGenericReqBody
        {
            [JsonProperty("password")]
            public string Password { get; set; }

            [JsonProperty("userName")]
            public string UserName { get; set; }

            [JsonProperty("userRefEntityType")]
            public string UserRefEntityType { get; set; }

            [JsonProperty("userRefKeyUserIdSsv")]
            public string UserRefKeyUserIdSsv { get; set; }
        }
    }
}
