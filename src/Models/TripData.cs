/*
 * Trip details from JSON (route, vehicle, driver and group with their ids, and a start/end window)
 * plus two unmapped display fields. The state checks compare StartsAt and EndsAt with the server
 * time held in LiveData, not the device clock.
 */
using Newtonsoft.Json;

using LiveTrace.Data;

namespace LiveTrace.Models
{
    public class TripData
    {
        [JsonProperty("tripId")]
        public long TripId { get; set; }

        [JsonProperty("tripName")]
        public string TripName { get; set; }

        [JsonProperty("routeName")]
        public string RouteName { get; set; }

        [JsonProperty("routeId")]
        public long RouteId { get; set; }

        [JsonProperty("vehicleName")]
        public string VehicleName { get; set; }

        [JsonProperty("vehicleNum")]
        public string VehicleNum { get; set; }

        [JsonProperty("vehicleId")]
        public long VehicleId { get; set; }

        [JsonProperty("driverName")]
        public string DriverName { get; set; }

        [JsonProperty("driverId")]
        public long DriverId { get; set; }

        [JsonProperty("groupName")]
        public string GroupName { get; set; }

        [JsonProperty("groupId")]
        public long GroupId { get; set; }

        [JsonProperty("startsAt")]
        public System.DateTimeOffset StartsAt { get; set; }

        [JsonProperty("endsAt")]
        public System.DateTimeOffset EndsAt { get; set; }

        /// <summary>
        /// Public fields without JsonProperty; Json.NET still maps public fields by default, under
        /// their member names.
        /// </summary>
        public string Status;
        public string TripStatusBgColor;

        public bool IsStarted()
        {
            var serverTime = LiveData.getInstance().Server.DateTime;
            // Inclusive: at the exact start instant the trip counts as started; CompareTo compares
            // UTC instants, so differing offsets do not matter.
            return serverTime.CompareTo(this.StartsAt) >= 0;
        }
        public bool IsFinished()
        {
            var serverTime = LiveData.getInstance().Server.DateTime;
            return serverTime.CompareTo(this.EndsAt) >= 0;
        }
        public bool IsOnGoing()
        {
            // True only for StartsAt <= now < EndsAt; with start 08:00Z and end 09:00Z, a server
            // time of 09:00Z gives false because IsFinished is already true.
            return IsStarted() && !IsFinished();
        }
    }
}
