/*
 * Response envelope whose body returns a CoreData block and a token string alongside the Server
 * and Status blocks. FromJson parses it using the shared Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class CreateAuthGenericResp
    {

		public static CreateAuthGenericResp FromJson(string json) => JsonConvert.DeserializeObject<CreateAuthGenericResp>(json, Converter.Settings);

		public CreateAuthGenericResp() { }
        [JsonProperty("response")]
        public CreateAuthGenericRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

        public partial class CreateAuthGenericRespBody
        {
            [JsonProperty("coreData")]
            public CoreData CoreData { get; set; }

            /// <summary>
            /// Stays null if the JSON carries no token key, so check it before use.
            /// </summary>
            [JsonProperty("token")]
            public string Token { get; set; }
        }
    }
}
