/*
 * Defines the JSON body for the app-version query: a shared header plus a request naming the app
 * and its platform, both sent as plain strings under the keys given in the attributes.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class AppVersionReq
    {
        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public AppVersionReqBody Request { get; set; }

        public static AppVersionReq FromJson(string json) => JsonConvert.DeserializeObject<AppVersionReq>(json, Converter.Settings);

        public class AppVersionReqBody
        {
            [JsonProperty("appName")]
            public string AppName { get; set; }

            [JsonProperty("platform")]
            public string Platform { get; set; }
        }
    }
}
