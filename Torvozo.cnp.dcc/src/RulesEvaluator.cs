/*
 * Finds how many days a signed certificate keeps passing the configured business rules, starting
 * from a base date. CheckRules parses the base64 rules once, builds one CertLogic data context,
 * and then changes only its validation clock between evaluations. It checks the base date first,
 * optionally stops there, then tries the latest allowed day. If that day fails, a binary search
 * finds the last passing day. Each evaluation runs every rule whose validity window covers the
 * clock, and any CertLogic failure or error fails the whole date.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Torvozo.cnp.dcc.DgcValidator;
using Torvozo.CNP.CertLogic;
using torvozo.com.tdi.gpc.v1.data;
using System;
using System.Collections.Generic;
using System.Text;

namespace Torvozo.cnp.dcc
{
    public class RulesEvaluator
    {
        private readonly SignedDGC _signedDgc;
        private readonly DccConfigurationDataCache _dccConfigurationData;
        private readonly int _dccMaxDaysOffset;
        private readonly Evaluator _certLogicEvaluator;

        public RulesEvaluator(SignedDGC signedDgc, DccConfigurationDataCache dccConfigurationData, int dccMaxValidityInDays)
        {
            _signedDgc = signedDgc;
            _dccConfigurationData = dccConfigurationData;
            // Stored as an offset from the base date, so a validity of 3 days allows offsets 0 to
            // 2, the base day plus two more.
            _dccMaxDaysOffset = dccMaxValidityInDays - 1;
            _certLogicEvaluator = new Evaluator();
        }

        public ValueTuple<bool, DateTime> CheckRules(DateTime baseDate, bool limitCheckToSingleDay)
        {
            var currentDaysOffset = 0;
            // The search never goes past the certificate's expiration day. With expiration 10 days
            // away and an offset limit of 2, the last day checked is base plus 2.
            var maxDaysOffset = Math.Min((_signedDgc.ExpirationDate.Date - baseDate.Date).Days, _dccMaxDaysOffset);

            TraceWriter.WriteLine($"CheckRules() Checking rules from {baseDate} until {baseDate.AddDays(maxDaysOffset)}", System.Diagnostics.TraceLevel.Info);

            var validationClock = baseDate;
            var businessRules = PrepareBusinessRules(_dccConfigurationData.BusinessRules.DataElement);

            // check base date
            var dataContext = CreateDataContext(_signedDgc, _dccConfigurationData.ValueSet.DataElement, _dccConfigurationData.BusinessRules.CountryCode, validationClock);

            // The base date must pass. If it fails, no later day is searched and the result
            // carries DateTime.MinValue.
            if (!RulesFulfilled(businessRules, dataContext, validationClock))
            {
                TraceWriter.WriteLine($"CheckRules() Rules not fulfilled at minimum date {validationClock}", System.Diagnostics.TraceLevel.Info);
                return (false, DateTime.MinValue);
            }

            if (_dccMaxDaysOffset <= 0 | limitCheckToSingleDay)
            {
                TraceWriter.WriteLine($"CheckRules() Rules fulfilled at minimum date {validationClock}, check is finished (dccMaxValidityInDays='{_dccMaxDaysOffset}', limitCheckToSingleDay='{limitCheckToSingleDay}')", System.Diagnostics.TraceLevel.Info);
                return (true, validationClock);
            }

            validationClock = baseDate.AddDays(maxDaysOffset);
            // Only the clock entry of the shared context changes; payload, value sets and the
            // other fields stay as first built.
            dataContext["external"]["validationClock"] = new JValue(DateTimeToIso8601(validationClock));

            if (RulesFulfilled(businessRules, dataContext, validationClock))
            {
                TraceWriter.WriteLine($"CheckRules() Rules fulfilled at maximum date {validationClock}", System.Diagnostics.TraceLevel.Info);
                // Passing at the latest allowed day ends the check without searching the days
                // between.
                return (true, validationClock);
            }

            // -- Binary search --

            while (currentDaysOffset <= maxDaysOffset)
            {
                // At this point offset 0 is known to pass and maxDaysOffset is known to fail. The
                // loop narrows that range until maxDaysOffset is the last passing offset. Example
                // with the top offset 4 failing: middle 2 passes so current becomes 3, middle 3
                // fails so max becomes 2, the loop ends and base plus 2 is returned.
                var middle = (currentDaysOffset + maxDaysOffset) / 2;

                validationClock = baseDate.AddDays(middle);
                dataContext["external"]["validationClock"] = new JValue(DateTimeToIso8601(validationClock));

                TraceWriter.WriteLine($"CheckRules() Checking rules at {validationClock}", System.Diagnostics.TraceLevel.Verbose);

                if (RulesFulfilled(businessRules, dataContext, validationClock))
                {
                    currentDaysOffset = middle + 1;
                }
                else
                {
                    maxDaysOffset = middle - 1;
                }
            }

            // Because the base date already passed, the result is always true here, with the last
            // passing day as its date.
            validationClock = baseDate.AddDays(maxDaysOffset);
            return (true, validationClock);
        }

        /// <summary>
        /// Rules whose validity window does not cover the clock are skipped. An empty list, or a
        /// list where no rule applies, counts as fulfilled.
        /// </summary>
        private bool RulesFulfilled(IList<BusinessRule> rules, JToken dataContext, DateTime validationClock)
        {
            foreach (var rule in rules)
            {
                try
                {
                    if (validationClock < rule.ValidFrom || validationClock > rule.ValidTo)
                    {
                        continue;
                    }

                    if (rule.Engine.Equals("CERTLOGIC", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // A version mismatch is only logged; the rule is still evaluated.
                        if (!rule.EngineVersion.Equals(Evaluator.EngineVersion, StringComparison.InvariantCultureIgnoreCase))
                        {
                            TraceWriter.WriteLine("RulesFulfilled(): Evaluator engine version '" + Evaluator.EngineVersion + "' differs from rule engine version '" + rule.EngineVersion + "' and may be incompatible.", System.Diagnostics.TraceLevel.Warning);
                        }
                        // The first CertLogic rule that fails decides the date, and the remaining
                        // rules are not evaluated.
                        if (!_certLogicEvaluator.IsRuleFulfilled(rule.Logic, dataContext))
                        {
                            TraceWriter.WriteLine($"RulesFulfilled(): Rule not fulfilled at {validationClock}: '{rule.Identifier} - {rule.Description}'", System.Diagnostics.TraceLevel.Info);
                            return false;
                        }
                    }
                    else if (rule.Engine.Equals("AT-METADATA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // not implemented at the moment
                        // not all implementations need to understand this kind of rules
                    }
                    else
                    {
                        TraceWriter.WriteLine("RulesFulfilled(): Rule uses unknown Engine '" + rule.Engine + "' and is ignored.", System.Diagnostics.TraceLevel.Warning);
                    }
                }
                catch (Exception ex)
                {
                    TraceWriter.WriteLine("RulesFulfilled(): Error when evaluating rule " + rule.Identifier + ": " + ex.ToString(), System.Diagnostics.TraceLevel.Error);
                    // An exception in any rule, including parsing its logic, makes the whole date
                    // count as not fulfilled instead of being ignored.
                    return false;
                }
            }

            TraceWriter.WriteLine($"RulesFulfilled(): All rules fulfilled at {validationClock}", System.Diagnostics.TraceLevel.Verbose);
            return true;
        }

        private IList<BusinessRule> PrepareBusinessRules(DccConfigurationDataElement businessRules)
        {
            IList<BusinessRule> result = new List<BusinessRule>();

            // The rule set arrives as base64-encoded UTF-8 JSON with its rules under a top-level
            // "rules" key.
            var decodedString = Encoding.UTF8.GetString(Convert.FromBase64String(businessRules.Data));
            var parsedBusinessRules = JToken.Parse(decodedString)["rules"];

            // Without a "rules" key the list stays empty, and every date then counts as fulfilled.
            if (parsedBusinessRules != null)
            {
                foreach (JToken rule in parsedBusinessRules)
                {
                    string description;
                    try
                    {
                        // Takes the "desc" of the first Description entry; the description is only
                        // used in log messages, so any missing part just gives an empty string.
                        description = rule["Description"][0]["desc"].ToString();
                    }
                    catch (Exception)
                    {
                        description = "";
                    }

                    result.Add(new BusinessRule
                    {
                        Engine = rule["Engine"].ToString(),
                        EngineVersion = rule["EngineVersion"].ToString(),
                        CertificateType = rule["CertificateType"].ToString(),
                        ValidFrom = rule["ValidFrom"].ToObject<DateTime>(),
                        ValidTo = rule["ValidTo"].ToObject<DateTime>(),
                        Logic = rule["Logic"].ToString(),
                        Identifier = rule["Identifier"].ToString(),
                        Description = description,
                    });
                }
            }

            return result;
        }

        private JToken CreateDataContext(SignedDGC signedDgc, DccConfigurationDataElement valueSet, string countryCode, DateTime validationClock)
        {
            // The certificate content goes under "payload" and the context data under "external",
            // the two top-level keys that CertLogic rules read from.
            var dgcString = JsonConvert.SerializeObject(signedDgc.Dgc);
            // Value sets are base64-encoded UTF-8 JSON, decoded the same way as the rules.
            var valueSetString = Encoding.UTF8.GetString(Convert.FromBase64String(valueSet.Data));

            return new JObject
            {
                { "payload", JToken.Parse(dgcString) },
                { "external", new JObject
                    {
                        { "validationClock", new JValue(DateTimeToIso8601(validationClock)) },
                        { "valueSets", JToken.Parse(valueSetString) },
                        { "countryCode", new JValue(countryCode) },
                        { "exp", new JValue(DateTimeToIso8601(signedDgc.ExpirationDate)) },
                        { "iat", new JValue(DateTimeToIso8601(signedDgc.IssuedDate)) }
                    }
                }
            };
        }

        private static string DateTimeToIso8601(DateTime dateTime)
        {
            // Converts to UTC first, so K writes "Z", for example "2021-06-01T12:00:00Z". Values
            // of unspecified kind are treated as local time by ToUniversalTime.
            var result = dateTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ssK");
            return result;
        }

        /// <summary>
        /// One parsed rule; ValidFrom and ValidTo bound the validation clocks at which
        /// RulesFulfilled applies it.
        /// </summary>
        private class BusinessRule
        {
            public string Engine { get; set; }
            public string EngineVersion { get; set; }
            public string CertificateType { get; set; }
            public DateTime ValidFrom { get; set; }
            public DateTime ValidTo { get; set; }
            public string Logic { get; set; }
            public string Identifier { get; set; }
            public string Description { get; set; }
        }
    }
}
