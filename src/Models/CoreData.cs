/*
 * Defines a generic record whose data sits in fixed numbered slots: fifteen each of bool, date,
 * double, long-typed int, long, short string and text, beside identity, type and timestamp fields
 * and a base64 JSON payload. It also holds the internal Converter whose Settings the FromJson
 * methods of the other models pass to Json.NET; FetchOption.FromJson instead resolves to its own
 * nested Converter. These settings stop the reader from parsing date-like strings itself, let the
 * ISO converter turn them into UTC values, and skip JSON nulls.
 */
using Newtonsoft.Json;

namespace LiveTrace.Models
{
    public class CoreData
    {
        /// <summary>
        /// Bool00 to Bool14: false may mean the JSON said false, omitted the key or sent null,
        /// since nulls are skipped and bool cannot hold one; for example {"bool03": null} leaves
        /// Bool03 false instead of failing.
        /// </summary>
        [JsonProperty("bool00")]
        public bool Bool00 { get; set; }

        [JsonProperty("bool01")]
        public bool Bool01 { get; set; }

        [JsonProperty("bool02")]
        public bool Bool02 { get; set; }

        [JsonProperty("bool03")]
        public bool Bool03 { get; set; }

        [JsonProperty("bool04")]
        public bool Bool04 { get; set; }

        [JsonProperty("bool05")]
        public bool Bool05 { get; set; }

        [JsonProperty("bool06")]
        public bool Bool06 { get; set; }

        [JsonProperty("bool07")]
        public bool Bool07 { get; set; }

        [JsonProperty("bool08")]
        public bool Bool08 { get; set; }

        [JsonProperty("bool09")]
        public bool Bool09 { get; set; }

        [JsonProperty("bool10")]
        public bool Bool10 { get; set; }

        [JsonProperty("bool11")]
        public bool Bool11 { get; set; }

        [JsonProperty("bool12")]
        public bool Bool12 { get; set; }

        [JsonProperty("bool13")]
        public bool Bool13 { get; set; }

        [JsonProperty("bool14")]
        public bool Bool14 { get; set; }

        /// <summary>
        /// Plain long with no null state, so an absent coreUid reads as 0 and cannot be told apart
        /// from a real 0.
        /// </summary>
        [JsonProperty("coreUid")]
        public long CoreUid { get; set; }

        /// <summary>
        /// Read through the ISO converter with AdjustToUniversal, so an incoming 10:00+05:30 is
        /// held as 04:30+00:00, the same instant; an absent value stays default(DateTimeOffset),
        /// which equals DateTimeOffset.MinValue.
        /// </summary>
        [JsonProperty("createdOn")]
        public System.DateTimeOffset CreatedOn { get; set; }

        /// <summary>
        /// Date00 to Date14 get the same UTC adjustment and MinValue default as CreatedOn.
        /// </summary>
        [JsonProperty("date00")]
        public System.DateTimeOffset Date00 { get; set; }

        [JsonProperty("date01")]
        public System.DateTimeOffset Date01 { get; set; }

        [JsonProperty("date02")]
        public System.DateTimeOffset Date02 { get; set; }

        [JsonProperty("date03")]
        public System.DateTimeOffset Date03 { get; set; }

        [JsonProperty("date04")]
        public System.DateTimeOffset Date04 { get; set; }

        [JsonProperty("date05")]
        public System.DateTimeOffset Date05 { get; set; }

        [JsonProperty("date06")]
        public System.DateTimeOffset Date06 { get; set; }

        [JsonProperty("date07")]
        public System.DateTimeOffset Date07 { get; set; }

        [JsonProperty("date08")]
        public System.DateTimeOffset Date08 { get; set; }

        [JsonProperty("date09")]
        public System.DateTimeOffset Date09 { get; set; }

        [JsonProperty("date10")]
        public System.DateTimeOffset Date10 { get; set; }

        [JsonProperty("date11")]
        public System.DateTimeOffset Date11 { get; set; }

        [JsonProperty("date12")]
        public System.DateTimeOffset Date12 { get; set; }

        [JsonProperty("date13")]
        public System.DateTimeOffset Date13 { get; set; }

        [JsonProperty("date14")]
        public System.DateTimeOffset Date14 { get; set; }

        /// <summary>
        /// Dec00 to Dec14 are double despite the name, so decimal text such as 0.1 is stored as the
        /// nearest binary fraction, not exactly.
        /// </summary>
        [JsonProperty("dec00")]
        public double Dec00 { get; set; }

        [JsonProperty("dec01")]
        public double Dec01 { get; set; }

        [JsonProperty("dec02")]
        public double Dec02 { get; set; }

        [JsonProperty("dec03")]
        public double Dec03 { get; set; }

        [JsonProperty("dec04")]
        public double Dec04 { get; set; }

        [JsonProperty("dec05")]
        public double Dec05 { get; set; }

        [JsonProperty("dec06")]
        public double Dec06 { get; set; }

        [JsonProperty("dec07")]
        public double Dec07 { get; set; }

        [JsonProperty("dec08")]
        public double Dec08 { get; set; }

        [JsonProperty("dec09")]
        public double Dec09 { get; set; }

        [JsonProperty("dec10")]
        public double Dec10 { get; set; }

        [JsonProperty("dec11")]
        public double Dec11 { get; set; }

        [JsonProperty("dec12")]
        public double Dec12 { get; set; }

        [JsonProperty("dec13")]
        public double Dec13 { get; set; }

        [JsonProperty("dec14")]
        public double Dec14 { get; set; }

        /// <summary>
        /// Int00 to Int14 are 64-bit long, the same width as Long00 to Long14.
        /// </summary>
        [JsonProperty("int00")]
        public long Int00 { get; set; }

        [JsonProperty("int01")]
        public long Int01 { get; set; }

        [JsonProperty("int02")]
        public long Int02 { get; set; }

        [JsonProperty("int03")]
        public long Int03 { get; set; }

        [JsonProperty("int04")]
        public long Int04 { get; set; }

        [JsonProperty("int05")]
        public long Int05 { get; set; }

        [JsonProperty("int06")]
        public long Int06 { get; set; }

        [JsonProperty("int07")]
        public long Int07 { get; set; }

        [JsonProperty("int08")]
        public long Int08 { get; set; }

        [JsonProperty("int09")]
        public long Int09 { get; set; }

        [JsonProperty("int10")]
        public long Int10 { get; set; }

        [JsonProperty("int11")]
        public long Int11 { get; set; }

        [JsonProperty("int12")]
        public long Int12 { get; set; }

        [JsonProperty("int13")]
        public long Int13 { get; set; }

        [JsonProperty("int14")]
        public long Int14 { get; set; }

        /// <summary>
        /// Kept as the raw base64 string; nothing in this class decodes it.
        /// </summary>
        [JsonProperty("jsonBase64")]
        public string JsonBase64 { get; set; }

        /// <summary>
        /// Carried next to JsonBase64 as a plain string; this class neither computes nor compares
        /// it.
        /// </summary>
        [JsonProperty("jsonBase64Md5")]
        public string JsonBase64Md5 { get; set; }

        /// <summary>
        /// Long00 to Long14, like every numeric slot here, read as 0 when the key is absent or
        /// null.
        /// </summary>
        [JsonProperty("long00")]
        public long Long00 { get; set; }

        [JsonProperty("long01")]
        public long Long01 { get; set; }

        [JsonProperty("long02")]
        public long Long02 { get; set; }

        [JsonProperty("long03")]
        public long Long03 { get; set; }

        [JsonProperty("long04")]
        public long Long04 { get; set; }

        [JsonProperty("long05")]
        public long Long05 { get; set; }

        [JsonProperty("long06")]
        public long Long06 { get; set; }

        [JsonProperty("long07")]
        public long Long07 { get; set; }

        [JsonProperty("long08")]
        public long Long08 { get; set; }

        [JsonProperty("long09")]
        public long Long09 { get; set; }

        [JsonProperty("long10")]
        public long Long10 { get; set; }

        [JsonProperty("long11")]
        public long Long11 { get; set; }

        [JsonProperty("long12")]
        public long Long12 { get; set; }

        [JsonProperty("long13")]
        public long Long13 { get; set; }

        [JsonProperty("long14")]
        public long Long14 { get; set; }

        /// <summary>
        /// A string, so version text is taken unchanged with no parsing or ordering.
        /// </summary>
        [JsonProperty("modelMapVer")]
        public string ModelMapVer { get; set; }

        /// <summary>
        /// Str00 to Str14 stay null, not empty, when the key is missing or null.
        /// </summary>
        [JsonProperty("str00")]
        public string Str00 { get; set; }

        [JsonProperty("str01")]
        public string Str01 { get; set; }

        [JsonProperty("str02")]
        public string Str02 { get; set; }

        [JsonProperty("str03")]
        public string Str03 { get; set; }

        [JsonProperty("str04")]
        public string Str04 { get; set; }

        [JsonProperty("str05")]
        public string Str05 { get; set; }

        [JsonProperty("str06")]
        public string Str06 { get; set; }

        [JsonProperty("str07")]
        public string Str07 { get; set; }

        [JsonProperty("str08")]
        public string Str08 { get; set; }

        [JsonProperty("str09")]
        public string Str09 { get; set; }

        [JsonProperty("str10")]
        public string Str10 { get; set; }

        [JsonProperty("str11")]
        public string Str11 { get; set; }

        [JsonProperty("str12")]
        public string Str12 { get; set; }

        [JsonProperty("str13")]
        public string Str13 { get; set; }

        [JsonProperty("str14")]
        public string Str14 { get; set; }

        /// <summary>
        /// Txt00 to Txt14 share the string handling of the Str slots; no length limit is applied
        /// here.
        /// </summary>
        [JsonProperty("txt00")]
        public string Txt00 { get; set; }

        [JsonProperty("txt01")]
        public string Txt01 { get; set; }

        [JsonProperty("txt02")]
        public string Txt02 { get; set; }

        [JsonProperty("txt03")]
        public string Txt03 { get; set; }

        [JsonProperty("txt04")]
        public string Txt04 { get; set; }

        [JsonProperty("txt05")]
        public string Txt05 { get; set; }

        [JsonProperty("txt06")]
        public string Txt06 { get; set; }

        [JsonProperty("txt07")]
        public string Txt07 { get; set; }

        [JsonProperty("txt08")]
        public string Txt08 { get; set; }

        [JsonProperty("txt09")]
        public string Txt09 { get; set; }

        [JsonProperty("txt10")]
        public string Txt10 { get; set; }

        [JsonProperty("txt11")]
        public string Txt11 { get; set; }

        [JsonProperty("txt12")]
        public string Txt12 { get; set; }

        [JsonProperty("txt13")]
        public string Txt13 { get; set; }

        [JsonProperty("txt14")]
        public string Txt14 { get; set; }

        /// <summary>
        /// Free string from "type"; no check ties it to any fixed set of values.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Same UTC adjustment as CreatedOn; nothing here keeps UpdatedOn at or after CreatedOn.
        /// </summary>
        [JsonProperty("updatedOn")]
        public System.DateTimeOffset UpdatedOn { get; set; }

        /// <summary>
        /// Json.NET throws on malformed JSON, and the text null yields a null result rather than an
        /// empty record.
        /// </summary>
        public static CoreData FromJson(string json) => JsonConvert.DeserializeObject<CoreData>(json, Converter.Settings);
    }

    /// <summary>
    /// Internal, so it is usable only inside this assembly; a nested class named Converter, as in
    /// FetchOption, hides it within that type.
    /// </summary>
    internal static class Converter
    {
        /// <summary>
        /// One static instance shared by all callers, and its members stay mutable;
        /// MetadataPropertyHandling.Ignore makes $type, $id and $ref ordinary properties,
        /// DateParseHandling.None keeps the reader from making DateTime values before the converter
        /// runs, and NullValueHandling.Ignore skips nulls when reading and omits null members when
        /// writing.
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            NullValueHandling = NullValueHandling.Ignore,
            Converters =
            {
                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AdjustToUniversal }
            },
        };
    }
}
