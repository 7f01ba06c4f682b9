/*
 * Maps the institution lookup reply: the common server and status blocks plus a response object
 * whose only field is a numeric coreUid.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    /// <summary>
    /// Institution lookup reply; the body holds the institution's id.
    /// </summary>
    public class RemoteInstiInfoResp
    {
        [JsonProperty("response")]
        public RemoteInstiInfoRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public static RemoteInstiInfoResp FromJson(string json) => JsonConvert.DeserializeObject<RemoteInstiInfoResp>(json, Converter.Settings);

        public class RemoteInstiInfoRespBody
        {
            /// <summary>
            /// Because this is a long, a reply without coreUid leaves it at 0 after Json.NET
            /// deserialization rather than null.
            /// </summary>
            [JsonProperty("coreUid")]
            public long CoreUid { get; set; }
        }
    }
}
