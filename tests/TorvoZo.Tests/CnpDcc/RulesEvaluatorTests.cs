/*
 * Checks RulesEvaluator on a fixed signed vaccination certificate with one CertLogic business rule
 * for country AT. The cache holds its configuration data Base64-encoded, as the TDI service
 * delivers it. CheckRules returns whether the rules hold on a check date, together with the last
 * day on which they still hold.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;
using Torvozo.cnp.dcc;
using Torvozo.cnp.dcc.DgcValidator;
using torvozo.com.tdi.gpc.v1.data;
using Xunit;

namespace TorvoZo.Tests.CnpDcc
{
    public class RulesEvaluatorTests
    {
        // CertLogic rule: a full vaccination is valid up to 270 days after the vaccination date.
        internal const string BusinessRules = @"{ ""rules"": [ {
            ""Identifier"": ""VR-AT-0001"", ""Engine"": ""CERTLOGIC"", ""EngineVersion"": ""1.0.0"", ""CertificateType"": ""Vaccination"",
            ""ValidFrom"": ""2021-01-01T00:00:00Z"", ""ValidTo"": ""2030-01-01T00:00:00Z"",
            ""Description"": [ { ""lang"": ""en"", ""desc"": ""Vaccination valid for 270 days"" } ],
            ""Logic"": { ""if"": [ { ""var"": ""payload.v.0"" },
                { ""not-after"": [ { ""plusTime"": [ { ""var"": ""external.validationClock"" }, 0, ""day"" ] },
                                   { ""plusTime"": [ { ""var"": ""payload.v.0.dt"" }, 270, ""day"" ] } ] },
                true ] } } ] }";

        private static RulesEvaluator CreateEvaluator(int maxValidityInDays)
        {
            var signedDgc = new SignedDGC
            {
                Dgc = JObject.Parse(@"{ ""ver"": ""1.3.0"", ""v"": [ { ""tg"": ""840539006"", ""dn"": 2, ""sd"": 2, ""dt"": ""2021-06-01"" } ] }"),
                IssuedDate = new DateTime(2021, 6, 2, 0, 0, 0, DateTimeKind.Utc),
                ExpirationDate = new DateTime(2022, 6, 2, 0, 0, 0, DateTimeKind.Utc)
            };
            var cache = new DccConfigurationDataCache
            {
                ValueSet = Data("{}"),
                BusinessRules = Data(BusinessRules)
            };
            // Data sets no country code, so the business rules data gets AT here.
            cache.BusinessRules.CountryCode = "AT";
            return new RulesEvaluator(signedDgc, cache, maxValidityInDays);
        }

        private static DccConfigurationData Data(string json)
        {
            // Wraps the JSON as Base64 of its UTF-8 bytes inside a data element.
            return new DccConfigurationData { DataElement = new DccConfigurationDataElement { Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(json)) } };
        }

        [Fact]
        public void CheckRulesFindsLastValidDay()
        {
            (bool fulfilled, DateTime validUntil) = CreateEvaluator(60).CheckRules(new DateTime(2022, 2, 1, 0, 0, 0, DateTimeKind.Utc), false);

            Assert.True(fulfilled);
            Assert.Equal(new DateTime(2022, 2, 26), validUntil.Date);
        }

        [Fact]
        public void CheckRulesFailsAfterValidity()
        {
            (bool fulfilled, DateTime validUntil) = CreateEvaluator(60).CheckRules(new DateTime(2022, 3, 1, 0, 0, 0, DateTimeKind.Utc), false);

            Assert.False(fulfilled);
            Assert.Equal(DateTime.MinValue, validUntil);
        }
    }
}
