/*
 * Response envelope whose body returns a last sync time and a list of TripData, beside Server and
 * Status. FromJson builds it from JSON with Converter.Settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class SyncActiveTripsResp
    {
		public static SyncActiveTripsResp FromJson(string json) => JsonConvert.DeserializeObject<SyncActiveTripsResp>(json, Converter.Settings);

		public SyncActiveTripsResp() { }

        [JsonProperty("response")]
        public SyncActiveTripsRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class SyncActiveTripsRespBody
        {
            /// <summary>
            /// Non-nullable DateTimeOffset, so a missing key gives DateTimeOffset.MinValue, while a
            /// JSON null makes deserialization throw.
            /// </summary>
            [JsonProperty("lastSyncTime")]
            public DateTimeOffset LastSyncTime { get; set; }

            [JsonProperty("tripDataList")]
            public List<TripData> TripDataList { get; set; }
        }
    }
}
