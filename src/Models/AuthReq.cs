/*
 * Shapes the public sign-in request as JSON: a header and a body holding the user and password.
 * FromJson reads one back with the shared converter settings.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    /// <summary>
    /// Sign-in request for a public (parent) account.
    /// </summary>
    public class AuthReq
    {
        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public AuthReqBody Request { get; set; }

        public static AuthReq FromJson(string json) => JsonConvert.DeserializeObject<AuthReq>(json, Converter.Settings);

        public class AuthReqBody
        {
            [JsonProperty("user")]
            public string User { get; set; }

            [JsonProperty("pass")]
            public string Pass { get; set; }
        }
    }
}
