using Newtonsoft.Json;

namespace LiveTrace.Models
{
    /// <summary>
    /// Sign-in reply; on success the body holds the session token.
    /// </summary>
    public class AuthResp
    {
        [JsonProperty("response")]
        public AuthRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public class AuthRespBody
        {
            [JsonProperty("token")]
            public string Token { get; set; }
        }
    }
}
