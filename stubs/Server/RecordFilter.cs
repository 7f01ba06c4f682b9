// Part of the server stand-in (see Backend.cs): the record filter of FetchOption.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LiveTrace.Models;

namespace StubServer
{
    public static class RecordFilter
    {
        /// <summary>
        /// The operation's conditions and nested operations, joined by its "and" or "or"; no
        /// operation takes every record.
        /// </summary>
        public static bool Matches(JObject record, Operation operation)
        {
            if (operation == null) return true;
            var results = (operation.Conditions ?? new System.Collections.Generic.List<Condition>()).Select(condition => matches(record, condition))
                .Concat((operation.Operations ?? new System.Collections.Generic.List<Operation>()).Select(inner => Matches(record, inner)));
            return operation.AndOr == "or" ? results.Any(r => r) : results.All(r => r);
        }

        static bool matches(JObject record, Condition condition)
        {
            var order = Compare(record[condition.ColName], new JValue(condition.ColValue));
            switch (condition.Operator)
            {
                case "=": return order == 0;
                case "!=": return order != 0;
                case "<": return order < 0;
                case "<=": return order <= 0;
                case ">": return order > 0;
                case ">=": return order >= 0;
                default: return false;
            }
        }

        public static string Text(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return null;
            return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }

        /// <summary>
        /// Numbers as numbers, dates as dates, anything else as text.
        /// </summary>
        public static int Compare(JToken a, JToken b)
        {
            string left = Text(a), right = Text(b);
            if (left == null || right == null) return (left == null ? 0 : 1) - (right == null ? 0 : 1);
            if (double.TryParse(left, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(right, NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                return x.CompareTo(y);
            if (DateTimeOffset.TryParse(left, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) && DateTimeOffset.TryParse(right, CultureInfo.InvariantCulture, DateTimeStyles.None, out var e))
                return d.CompareTo(e);
            return string.CompareOrdinal(left, right);
        }
    }
}
