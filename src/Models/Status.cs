/*
 * Response status code and description.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class Status
    {
        [JsonProperty("code")]
        public long Code { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// One shared, non-readonly instance with code -1; changing its properties changes it for
        /// every user.
        /// </summary>
        public static Status STATUS_INVALID_TOKEN = new Status()
        {
            Code = -1,
            Description = "Invalid Token"
        };
    }
}
