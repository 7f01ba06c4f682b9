/*
 * Models a paged reply: a list of CoreInfo wrappers with its pagination, plus server and status
 * blocks, read by FromJson with the shared settings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LiveTrace.Models
{

    public class CoreInfoResp
    {
        [JsonProperty("response")]
        public CoreInfoRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public static CoreInfoResp FromJson(string json) => JsonConvert.DeserializeObject<CoreInfoResp>(json, Converter.Settings);

        public class CoreInfoRespBody
        {
            /// <summary>
            /// Left null, not empty, when coreInfos is missing or null, so callers must check
            /// before iterating.
            /// </summary>
            [JsonProperty("coreInfos")]
            public List<CoreInfo> CoreInfos { get; set; }

            [JsonProperty("pagination")]
            public Pagination Pagination { get; set; }
        }
    }

}
