/*
 * Request envelope with the same body fields as SignUpReq's body: entity type, search and match
 * KeyValue lists each with its own AndOr string, institution code, user, pass and numeric
 * userNameType. The two body types are distinct, so one cannot be passed where the other is
 * expected. FromJson reads it with Converter.Settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveTrace.Models
{
    public partial class ValidateExtAccessReq
    {
        public static ValidateExtAccessReq FromJson(string json) => JsonConvert.DeserializeObject<ValidateExtAccessReq>(json, Converter.Settings);
        public ValidateExtAccessReq() { }

        [JsonProperty("header")]
        public Header Header { get; set; }

        [JsonProperty("request")]
        public ValidateExtAccessReqBody Request { get; set; }

        public partial class ValidateExtAccessReqBody
        {
            [JsonProperty("entityType")]
            public string EntityType { get; set; }

            /// <summary>
            /// Null when the key is absent, while an empty JSON array gives an empty list.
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
