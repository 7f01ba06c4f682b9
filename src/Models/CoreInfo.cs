/*
 * Wraps a single CoreData under the "coreData" key.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class CoreInfo
    {
        [JsonProperty("coreData")]
        public CoreData CoreData { get; set; }
    }
}
