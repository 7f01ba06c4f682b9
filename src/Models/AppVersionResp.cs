/*
 * Defines the app-version reply: the common server and status blocks plus a body with the current
 * and minimum version strings and a url, all kept as sent with no parsing.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class AppVersionResp
    {
        [JsonProperty("response")]
        public AppVersionRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public static AppVersionResp FromJson(string json) => JsonConvert.DeserializeObject<AppVersionResp>(json, Converter.Settings);

        public class AppVersionRespBody
        {
            [JsonProperty("currentVersion")]
            public string CurrentVersion { get; set; }

            [JsonProperty("minimumVersion")]
            public string MinimumVersion { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }
        }
    }
}
