/*
 * Response envelope holding a success flag in its body plus Server and Status blocks, each mapped
 * from its matching JSON key. FromJson builds it from text with the shared Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class AddExtEntityAccessToProfileResp
    {
		public static AddExtEntityAccessToProfileResp FromJson(string json) => JsonConvert.DeserializeObject<AddExtEntityAccessToProfileResp>(json, Converter.Settings);
		public AddExtEntityAccessToProfileResp() { }

        [JsonProperty("response")]
		public AddStudToProfileRespBody Response { get; set; }

        [JsonProperty("server")]
        public Server Server { get; set; }

        [JsonProperty("status")]
        public Status Status { get; set; }

		public partial class AddStudToProfileRespBody{
            /// <summary>
            /// A missing key leaves this false.
            /// </summary>
            [JsonProperty("success")]
            public bool Success { get; set; }
        }			
    }
}
