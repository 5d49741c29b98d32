using System;
using System.Globalization;
using System.Linq;
using JsonLogic.Net;
using Newtonsoft.Json.Linq;

namespace Torvozo.CNP.CertLogic
{
    /// <summary>
    /// Evaluates CertLogic business rules: JsonLogic with the CertLogic date operations
    /// (plusTime, before, not-before, after, not-after) and extractFromUVCI.
    /// </summary>
    public class Evaluator
    {
        /// <summary>
        /// CertLogic engine version this evaluator implements.
        /// </summary>
        public const string EngineVersion = "1.0.0";

        private readonly JsonLogicEvaluator _jsonLogicEvaluator;

        public Evaluator()
        {
            var operators = new EvaluateOperators();
            operators.AddOperator("plusTime", PlusTime);
            operators.AddOperator("before", (p, args, data) => CompareDates(p, args, data, c => c < 0));
            operators.AddOperator("not-before", (p, args, data) => CompareDates(p, args, data, c => c >= 0));
            operators.AddOperator("after", (p, args, data) => CompareDates(p, args, data, c => c > 0));
            operators.AddOperator("not-after", (p, args, data) => CompareDates(p, args, data, c => c <= 0));
            operators.AddOperator("extractFromUVCI", ExtractFromUvci);
            _jsonLogicEvaluator = new JsonLogicEvaluator(operators);
        }

        /// <summary>
        /// True only when the rule evaluates to the boolean true for the data context
        /// ({ "payload": certificate, "external": { "validationClock", "valueSets", ... } }).
        /// </summary>
        public bool IsRuleFulfilled(string logic, JToken data)
        {
            object result = _jsonLogicEvaluator.Apply(JToken.Parse(logic), data);
            return result is bool fulfilled && fulfilled;
        }

        /// <summary>
        /// [date, amount, unit]: the date plus amount units (year, month, day or hour), in UTC.
        /// </summary>
        private static object PlusTime(IProcessJsonLogic p, JToken[] args, object data)
        {
            DateTime date = ToUtcDateTime(p.Apply(args[0], data));
            int amount = Convert.ToInt32(p.Apply(args[1], data), CultureInfo.InvariantCulture);
            string unit = Convert.ToString(p.Apply(args[2], data), CultureInfo.InvariantCulture);
            switch (unit)
            {
                case "year": return date.AddYears(amount);
                case "month": return date.AddMonths(amount);
                case "day": return date.AddDays(amount);
                case "hour": return date.AddHours(amount);
                default: throw new ArgumentException("plusTime: unknown time unit '" + unit + "'");
            }
        }

        /// <summary>
        /// Two or three dates, each pair in order compared; true when every pair passes.
        /// </summary>
        private static object CompareDates(IProcessJsonLogic p, JToken[] args, object data, Func<int, bool> passes)
        {
            DateTime[] dates = args.Select(a => ToUtcDateTime(p.Apply(a, data))).ToArray();
            for (int i = 0; i + 1 < dates.Length; i++)
            {
                if (!passes(dates[i].CompareTo(dates[i + 1])))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// [uvci, index]: the index-th fragment of the certificate identifier (without its
        /// "URN:UVCI:" prefix, split at '/', '#' and ':'), or null.
        /// </summary>
        private static object ExtractFromUvci(IProcessJsonLogic p, JToken[] args, object data)
        {
            string uvci = p.Apply(args[0], data) as string;
            int index = Convert.ToInt32(p.Apply(args[1], data), CultureInfo.InvariantCulture);
            if (uvci == null)
            {
                return null;
            }
            if (uvci.StartsWith("URN:UVCI:", StringComparison.Ordinal))
            {
                uvci = uvci.Substring("URN:UVCI:".Length);
            }
            string[] fragments = uvci.Split('/', '#', ':');
            return index >= 0 && index < fragments.Length ? fragments[index] : null;
        }

        private static DateTime ToUtcDateTime(object value)
        {
            if (value is JValue jValue)
            {
                value = jValue.Value;
            }
            if (value is DateTime dateTime)
            {
                return dateTime.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(dateTime, DateTimeKind.Utc) : dateTime.ToUniversalTime();
            }
            if (value is DateTimeOffset dateTimeOffset)
            {
                return dateTimeOffset.UtcDateTime;
            }
            if (value is string text)
            {
                return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).UtcDateTime;
            }
            throw new ArgumentException("Not a date: '" + value + "'");
        }
    }
}
