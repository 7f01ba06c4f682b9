/*
 * Page number and size plus a total item count, all long; absent values read as 0.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class Pagination
    {
        [JsonProperty("itemCount")]
        public long ItemCount { get; set; }

        [JsonProperty("pageNum")]
        public long PageNum { get; set; }

        [JsonProperty("perPage")]
        public long PerPage { get; set; }
    }
}
