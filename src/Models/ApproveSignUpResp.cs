/*
 * Response with no body, carrying only Server and Status blocks mapped from the server and status
 * keys. FromJson parses it with the shared Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class ApproveSignUpResp
    {
		public static ApproveSignUpResp FromJson(string json) => JsonConvert.DeserializeObject<ApproveSignUpResp>(json, Converter.Settings);

		public ApproveSignUpResp() { }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }
    }
}
