/*
 * Request envelope naming travel group ids and a day count under a Header. FromJson reads it with
 * Converter.Settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class SyncActiveTripsReq
    {
		public static SyncActiveTripsReq FromJson(string json) => JsonConvert.DeserializeObject<SyncActiveTripsReq>(json, Converter.Settings);

		public SyncActiveTripsReq() { }
		[JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public SyncActiveTripsReqBody Request { get; set; }

        public partial class SyncActiveTripsReqBody
        {
            /// <summary>
            /// A list of long ids that stays null when the key is absent.
            /// </summary>
            [JsonProperty("travelGroupIds")]
            public List<long> TravelGroupIds { get; set; }
            /// <summary>
            /// An int, so an absent key gives 0, and nothing here rejects negative values.
            /// </summary>
            [JsonProperty("numOfDays")]
            public int NumOfDays { get; set; }
        }
    }
}
