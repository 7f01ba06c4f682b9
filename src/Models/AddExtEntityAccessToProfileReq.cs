/*
 * Request envelope that pairs a Header with a body naming a user and the ExtEntityAccessInfo to
 * attach to that user's profile. FromJson reads it from JSON text using the shared
 * Converter.Settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class AddExtEntityAccessToProfileReq
    {
        public static AddExtEntityAccessToProfileReq FromJson(string json) => JsonConvert.DeserializeObject<AddExtEntityAccessToProfileReq>(json, Converter.Settings);
        public AddExtEntityAccessToProfileReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public AddExtEntityAccessToProfileReqBody Request { get; set; }

        public partial class AddExtEntityAccessToProfileReqBody
        {
            [JsonProperty("user")]
            public string User { get; set; }

            /// <summary>
            /// Nested object that stays null when the JSON has no extEntityAccessInfo key.
            /// </summary>
            [JsonProperty("extEntityAccessInfo")]
            public ExtEntityAccessInfo ExtEntityAccessInfo { get; set; }
        }
    }
}
