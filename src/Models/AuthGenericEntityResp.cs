/*
 * Models a JSON response whose body carries one token string, next to the common server and status
 * blocks; FromJson reads it with the shared Converter.Settings.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class AuthGenericEntityResp
    {
        [JsonProperty("response")]
        public AuthGenericEntityRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public static AuthGenericEntityResp FromJson(string json) => JsonConvert.DeserializeObject<AuthGenericEntityResp>(json, Converter.Settings);

        public class AuthGenericEntityRespBody
        {
            [JsonProperty("token")]
            public string Token { get; set; }
        }
    }
}
