/*
 * Sign-up request envelope. Under a Header, the body holds an entity type, two lists of KeyValue
 * pairs each paired with its own AndOr string, an institution code, and the user, pass and numeric
 * userNameType. FromJson reads it with Converter.Settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class SignUpReq
    {
		public static SignUpReq FromJson(string json) => JsonConvert.DeserializeObject<SignUpReq>(json, Converter.Settings);

		public SignUpReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public SignUpReqBody Request { get; set; }

        public partial class SignUpReqBody
        {
            [JsonProperty("entityType")]
            public string EntityType { get; set; }

            /// <summary>
            /// A missing key leaves the list null, while [] gives an empty list.
            /// </summary>
            [JsonProperty("searchKeyVals")]
            public List<KeyValue> SearchKeyVals { get; set; }

            [JsonProperty("searchAndOr")]
            public string SearchAndOr { get; set; }

            [JsonProperty("matchKeyVals")]
            public List<KeyValue> MatchKeyVals { get; set; }

            [JsonProperty("matchAndOr")]
            public string MatchAndOr { get; set; }

            [JsonProperty("institutionCode")]
            public string InstitutionCode { get; set; }

            [JsonProperty("user")]
            public string User { get; set; }

            [JsonProperty("pass")]
            public string Pass { get; set; }

            /// <summary>
            /// A long, so an absent key gives 0.
            /// </summary>
            [JsonProperty("userNameType")]
            public long UserNameType { get; set; }
        }
    }
}
