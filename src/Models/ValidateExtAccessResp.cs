/*
 * Response envelope whose body returns a token string beside the Server and Status blocks.
 * FromJson parses it using the shared Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class ValidateExtAccessResp
    {
		public static ValidateExtAccessResp FromJson(string json) => JsonConvert.DeserializeObject<ValidateExtAccessResp>(json, Converter.Settings);

		public ValidateExtAccessResp() { }

        [JsonProperty("response")]
        public ValidateExtAccessRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class ValidateExtAccessRespBody
        {
            /// <summary>
            /// Null when the body omits token. Response is null when the body is absent.
            /// </summary>
            [JsonProperty("token")]
            public string Token { get; set; }
        }
    }
}
