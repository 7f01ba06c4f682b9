/*
 * Holds the reply to external-access approval, which carries only the common server and status
 * blocks, so success is judged from Status alone.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class ApproveValidateExtAccessResp
    {
        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public static ApproveValidateExtAccessResp FromJson(string json) => JsonConvert.DeserializeObject<ApproveValidateExtAccessResp>(json, Converter.Settings);
    }
}
