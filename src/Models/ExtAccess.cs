/*
 * ExtAccess groups two parts: ExtEntityAccessInfo names an entity by server code and type, with
 * search and match key/value lists each paired with an and/or string, and ExtEntityAccessData
 * holds a server URL, an allowed flag, a core uid, a remote token and a base64 model. Neither part
 * has a FromJson; they are read inside an enclosing object such as Student.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class ExtEntityAccessInfo
    {
        [JsonProperty("serverCode")]
        public string ServerCode { get; set; }

        [JsonProperty("entityType")]
        public string EntityType { get; set; }

        [JsonProperty("searchAndOr")]
        public string SearchAndOr { get; set; }

        [JsonProperty("matchAndOr")]
        public string MatchAndOr { get; set; }

        [JsonProperty("searchKeyVals")]
        public List<KeyValue> SearchKeyVals { get; set; }

        [JsonProperty("matchKeyVals")]
        public List<KeyValue> MatchKeyVals { get; set; }
    }

    public class ExtEntityAccessData
    {
        [JsonProperty("serverUrl")]
        public string ServerUrl { get; set; }

        [JsonProperty("accessAllowed")]
        public bool AccessAllowed { get; set; }

        [JsonProperty("coreUid")]
        public long CoreUid { get; set; }

        [JsonProperty("remoteToken")]
        public string RemoteToken { get; set; }

        [JsonProperty("modelJsonBase64")]
        public string ModelJsonBase64 { get; set; }
    }

    public class ExtAccess
    {
        [JsonProperty("extEntityAccessInfo")]
        public ExtEntityAccessInfo ExtEntityAccessInfo { get; set; }

        [JsonProperty("extEntityAccessData")]
        public ExtEntityAccessData ExtEntityAccessData { get; set; }
    }
}
