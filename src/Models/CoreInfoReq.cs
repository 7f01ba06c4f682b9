/*
 * Models a fetch request: a Header carrying the token, and a body with a FetchOption filter tree,
 * a FetchTrans flag, pagination and a type string. FromJson applies the shared settings to the
 * whole graph, including FetchOption, whose own Converter is used only by FetchOption.FromJson.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class CoreInfoReq
    {
        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public CoreInfoReqBody Request { get; set; }

        public static CoreInfoReq FromJson(string json) => JsonConvert.DeserializeObject<CoreInfoReq>(json, Converter.Settings);

        public class CoreInfoReqBody
        {
            [JsonProperty("fetchOption")]
            public FetchOption FetchOption { get; set; }

            [JsonProperty("fetchTrans")]
            public bool FetchTrans { get; set; }

            [JsonProperty("pagination")]
            public Pagination Pagination { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }
        }
    }

}
