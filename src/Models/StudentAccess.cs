/*
 * Flat record of a student's access to a server: core uid, student uid and name, server code and
 * URL, allowed flag and remote token; AccessAllowed reads false when absent.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class StudentAccess 
    {
        [JsonProperty("studentBioCoreUid")]
        public long StudentBioCoreUid { get; set; }

        [JsonProperty("studentUid")]
        public string StudentUid { get; set; }

        [JsonProperty("studentName")]
        public string StudentName { get; set; }

        [JsonProperty("serverCode")]
        public string ServerCode { get; set; }

        [JsonProperty("serverUrl")]
        public string ServerUrl { get; set; }

        [JsonProperty("accessAllowed")]
        public bool AccessAllowed { get; set; }

        [JsonProperty("remoteToken")]
        public string RemoteToken { get; set; }

    }
}
