/*
 * Response envelope whose body wraps a single CoreData block next to Server and Status. FromJson
 * rebuilds the whole tree from JSON with the shared Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
	public partial class FetchCoreDataResp
    {
		public static FetchCoreDataResp FromJson(string json) => JsonConvert.DeserializeObject<FetchCoreDataResp>(json, Converter.Settings);

		public FetchCoreDataResp() { }

        [JsonProperty("response")]
        public FetchCoreDataRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class FetchCoreDataRespBody
        {
            /// <summary>
            /// Reached as Response.CoreData, and either level can be null.
            /// </summary>
            [JsonProperty("coreData")]
            public CoreData CoreData { get; set; }
        }
    }
}
