/*
 * Models a JSON request with a header and a body naming an entity type, user name, KeyUserIdSsv
 * string and key/value list; FromJson reads it with the shared Converter.Settings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class AuthGenericEntityReq
    {
        /// <summary>
        /// Typed as object, so a JSON object here is read as a JObject rather than as a Header.
        /// </summary>
        [JsonProperty("header")]
        public object Header { get; set; }

        [JsonProperty("request")]
        public AuthGenericEntityReqBody Request { get; set; }

        public static AuthGenericEntityReq FromJson(string json) => JsonConvert.DeserializeObject<AuthGenericEntityReq>(json, Converter.Settings);

        public class AuthGenericEntityReqBody
        {
            [JsonProperty("entityType")]
            public string EntityType { get; set; }

            [JsonProperty("keyUserIdSsv")]
            public string KeyUserIdSsv { get; set; }

            [JsonProperty("keyValues")]
            public List<KeyValue> KeyValues { get; set; }

            [JsonProperty("userName")]
            public string UserName { get; set; }
        }
    }
}
