/*
 * Describes a query filter as a tree: an Operation holds Condition leaves (column name, value and
 * operator string) and child Operations beside an AndOr string, so filters nest to any depth, and
 * OrderBy names one sort column and direction. Values and operators stay strings with no checking
 * here.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace LiveTrace.Models
{
    public class FetchOption
    {
        [JsonProperty("operation")]
        public Operation Operation { get; set; }

        [JsonProperty("orderBy")]
        public OrderBy OrderBy { get; set; }

        public static FetchOption FromJson(string json) => JsonConvert.DeserializeObject<FetchOption>(json, Converter.Settings);

        /// <summary>
        /// Shadows the namespace-level Converter inside FetchOption, so FromJson uses these
        /// settings: dates without an offset are taken as UTC, and nulls are not skipped, so a null
        /// for Ascending makes Json.NET throw instead of leaving false.
        /// </summary>
        internal static class Converter
        {
            public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
            {
                MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
                DateParseHandling = DateParseHandling.None,
                Converters =
                {
                    new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
                },
            };
        }
    }

    public class Operation
    {
        [JsonProperty("andOr")]
        public string AndOr { get; set; }

        [JsonProperty("conditions")]
        public List<Condition> Conditions { get; set; }

        [JsonProperty("operations")]
        public List<Operation> Operations { get; set; }
    }

    public class Condition
    {
        [JsonProperty("colName")]
        public string ColName { get; set; }

        [JsonProperty("colValue")]
        public string ColValue { get; set; }

        [JsonProperty("operator")]
        public string Operator { get; set; }
    }

    public class OrderBy
    {
        [JsonProperty("colName")]
        public string ColName { get; set; }

        [JsonProperty("ascending")]
        public bool Ascending { get; set; }
    }
}
