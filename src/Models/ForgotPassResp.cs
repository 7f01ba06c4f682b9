/*
 * Response envelope whose body returns a token string alongside Server and Status. FromJson parses
 * it using the shared Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class ForgotPassResp
    {
		public static ForgotPassResp FromJson(string json) => JsonConvert.DeserializeObject<ForgotPassResp>(json, Converter.Settings);

		public ForgotPassResp() { }

        [JsonProperty("response")]
        public ForgotPassRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class ForgotPassRespBody
        {
            /// <summary>
            /// Null when the body lacks a token key. Response itself is null when the body is
            /// absent.
            /// </summary>
            [JsonProperty("token")]
            public string Token { get; set; }
        }
    }
}
