/*
 * Request envelope for approving a forgotten-password reset: a Header plus a body of otp, user and
 * pass strings, each bound to its lower-case JSON key. FromJson reads it back from text.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class ApproveForgotPassReq
    {
		/// <summary>
		/// Malformed JSON makes JsonConvert throw rather than return a partly filled object.
		/// </summary>
		public static ApproveForgotPassReq FromJson(string json) => JsonConvert.DeserializeObject<ApproveForgotPassReq>(json, Converter.Settings);

		public ApproveForgotPassReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public ApproveForgotPassReqBody Request { get; set; }

        public partial class ApproveForgotPassReqBody
        {
            [JsonProperty("otp")]
            public string Otp { get; set; }

            [JsonProperty("user")]
            public string User { get; set; }

            [JsonProperty("pass")]
            public string Pass { get; set; }
        }
    }
}
