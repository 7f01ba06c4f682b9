/*
 * Server and status pair without JsonProperty attributes, so member names serve as JSON keys.
 */
namespace LiveTrace.Models
{
    public class BaseResp
    {
        public Server Server { get; set; }

        public Status Status { get; set; }
    }
}
