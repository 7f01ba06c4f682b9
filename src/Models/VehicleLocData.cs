/*
 * Vehicle position with time, vehicle number and a ready-made time-ago text and colour; properties
 * are lower-case and lat and lng stay strings, so no numeric parsing happens here.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class VehicleLocData
    {
        [JsonProperty("time")]
        public System.DateTimeOffset time { get; set; }

        [JsonProperty("lat")]
        public string lat { get; set; }

        [JsonProperty("lng")]
        public string lng { get; set; }

        [JsonProperty("vehicleNum")]
        public string vehicleNum { get; set; }

        [JsonProperty("timeAgo")]
        public string timeAgo { get; set; }

        [JsonProperty("timeAgoTextColor")]
        public string timeAgoTextColor { get; set; }
    }
}
