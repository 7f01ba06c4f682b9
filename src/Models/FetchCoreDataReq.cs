/*
 * Request envelope asking for core data, identified in the body by a CoreProp block, a numeric
 * coreUid and a type string. FromJson reads it with Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class FetchCoreDataReq
    {
		public static FetchCoreDataReq FromJson(string json) => JsonConvert.DeserializeObject<FetchCoreDataReq>(json, Converter.Settings);

		public FetchCoreDataReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public FetchCoreDataReqBody Request { get; set; }

        public partial class FetchCoreDataReqBody
        {
            [JsonProperty("coreProp")]
            public CoreProp CoreProp { get; set; }

            /// <summary>
            /// A long, so an absent key gives 0 rather than null.
            /// </summary>
            [JsonProperty("coreUid")]
            public long CoreUid { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }
        }
    }
}
