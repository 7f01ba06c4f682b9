/*
 * Defines the institution lookup request: the header plus one institution code string sent under
 * "institutionCode".
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class RemoteInstiInfoReq
    {
        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public RemoteInstiInfoReqBody Request { get; set; }

        public static RemoteInstiInfoReq FromJson(string json) => JsonConvert.DeserializeObject<RemoteInstiInfoReq>(json, Converter.Settings);

        public class RemoteInstiInfoReqBody
        {
            [JsonProperty("institutionCode")]
            public string InstitutionCode { get; set; }
        }
    }
}
