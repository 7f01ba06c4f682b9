/*
 * Request envelope for a forgotten-password request: a Header plus a body of user, pass and a
 * numeric userNameType. FromJson reads it from JSON with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace LiveTrace.Models
{
    public partial class ForgotPassReq
    {
		public static ForgotPassReq FromJson(string json) => JsonConvert.DeserializeObject<ForgotPassReq>(json, Converter.Settings);

		public ForgotPassReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public ForgotPassReqBody Request { get; set; }

        public partial class ForgotPassReqBody
        {
            [JsonProperty("user")]
            public string User { get; set; }

            [JsonProperty("pass")]
            public string Pass { get; set; }

            /// <summary>
            /// A long code, so an absent key gives 0.
            /// </summary>
            [JsonProperty("userNameType")]
            public long UserNameType { get; set; }
        }
    }
}
