/*
 * Latest swipe time with position and address; lat and lng stay strings, so nothing here parses or
 * range-checks them.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class SwipeData
    {
        [JsonProperty("latestSwipeTime")]
        public System.DateTimeOffset LatestSwipeTime { get; set; }

        [JsonProperty("lat")]
        public string Lat { get; set; }

        [JsonProperty("lng")]
        public string Lng { get; set; }

        [JsonProperty("geoAddress")]
        public string GeoAddress { get; set; }
    }
}
