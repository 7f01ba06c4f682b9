/*
 * Defines the request that completes external-access validation: the header plus an otp code and
 * the user and pass strings, serialized under the lowercase keys in the attributes.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class ApproveValidateExtAccessReq
    {
        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public ApproveValidateExtAccessReqBody Request { get; set; }

        public static ApproveValidateExtAccessReq FromJson(string json) => JsonConvert.DeserializeObject<ApproveValidateExtAccessReq>(json, Converter.Settings);

        public class ApproveValidateExtAccessReqBody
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
