/*
 * Holds one list of key strings read from "keys".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class CoreProp
    {
        [JsonProperty("keys")]
        public List<string> Keys { get; set; }
    }
}
