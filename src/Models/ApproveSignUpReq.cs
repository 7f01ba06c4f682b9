/*
 * Request envelope for approving a sign-up: a Header plus a body of otp, user and pass strings,
 * each bound to its lower-case JSON key. FromJson rebuilds it from text with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class ApproveSignUpReq
    {
		public static ApproveSignUpReq FromJson(string json) => JsonConvert.DeserializeObject<ApproveSignUpReq>(json, Converter.Settings);

		public ApproveSignUpReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        /// <summary>
        /// Null when the JSON has no request key.
        /// </summary>
        [JsonProperty("request")]
        public ApproveSignUpReqBody Request { get; set; }

        public partial class ApproveSignUpReqBody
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
