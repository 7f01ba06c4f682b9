/*
 * Response with no body, holding only Server and Status blocks. FromJson reads it with the shared
 * Converter.Settings, leaving null any block the JSON omits.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class ApproveForgotPassResp
    {

		public static ApproveForgotPassResp FromJson(string json) => JsonConvert.DeserializeObject<ApproveForgotPassResp>(json, Converter.Settings);

		public ApproveForgotPassResp() { }


		[JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }
    }
}
