/*
 * Holds a server time and a uuid string from a "server" block.
 */
using Newtonsoft.Json;

using System;

namespace LiveTrace.Models
{
    public class Server
    {
        [JsonProperty("dateTime")]
        public DateTimeOffset DateTime { get; set; }

        [JsonProperty("uuid")]
        public string Uuid { get; set; }
    }
}
