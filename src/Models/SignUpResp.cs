/*
 * Response envelope whose body returns a token string beside Server and Status. FromJson parses it
 * using the shared Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class SignUpResp
    {
		public static SignUpResp FromJson(string json) => JsonConvert.DeserializeObject<SignUpResp>(json, Converter.Settings);

		public SignUpResp() { }
		[JsonProperty("response")]
        public SignUpRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class SignUpRespBody
        {
            /// <summary>
            /// Read as Response.Token, and null if the body has no token key.
            /// </summary>
            [JsonProperty("token")]
            public string Token { get; set; }
        }
    }
}
