// Stand-in for the back office's payment configuration service (part 053's contract): answers the
// payment types, bank card issuers, exchange rates and currency denominations listed in Data/PaymentConfiguration.xml, filtered
// by the active filter of the search criteria. Operations no test or caller needs are not provided.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.PaymentConfigurationServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    /// <summary>
    /// Answers payment type, bank card issuer and exchange rate reads by turning the root's child
    /// elements of that kind in the loaded XML into proxy objects, once Filter has kept only those
    /// whose root tenant attribute matches any tenant named in the criteria and whose active flag
    /// matches an Active or Inactive filter. GetCurrency returns the denomination codes of the
    /// first Currency element with the requested code, or an empty response when none matches.
    /// GetVersion reads the Version element and stamps the local time. Async variants wrap the
    /// synchronous result in a completed task, and every other operation throws
    /// NotSupportedException.
    /// </summary>
    [BackOfficeService("webservice/payment/v1/services/DTAPaymentConfigurationServiceInterfacePort", typeof(TorvozoPaymentConfigurationServiceInterface))]
    public class PaymentConfigurationService : TorvozoPaymentConfigurationServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("PaymentConfiguration.xml");

        public GetPaymentTypesResponse GetPaymentTypes(GetPaymentTypesRequest1 request)
        {
            return new GetPaymentTypesResponse(Filter("PaymentType", request.GetPaymentTypesRequest?.SearchCriteria).Select(e => new PaymentType
            {
                Id = (string)e.Attribute("id"),
                Type = (PaymentTypeEnum)Enum.Parse(typeof(PaymentTypeEnum), (string)e.Attribute("type")),
                ShortName = (string)e.Attribute("shortName"),
                LongName = (string)e.Attribute("longName"),
                DocumentCountRequired = (bool?)e.Attribute("documentCountRequired") ?? false,
                Default = (bool?)e.Attribute("default") ?? false,
                SortOrder = (string)e.Attribute("sortOrder"),
                Active = (bool)e.Attribute("active")
            }).ToArray());
        }

        public GetBankCardIssuersResponse GetBankCardIssuers(GetBankCardIssuersRequest1 request)
        {
            return new GetBankCardIssuersResponse(Filter("BankCardIssuer", request.GetBankCardIssuersRequest?.SearchCriteria).Select(e => new BankCardIssuer
            {
                Id = (string)e.Attribute("id"),
                ShortName = (string)e.Attribute("shortName"),
                LongName = (string)e.Attribute("longName"),
                SynonymsForEpi = e.Elements("Synonym").Select(s => s.Value).ToArray(),
                SortOrder = (string)e.Attribute("sortOrder"),
                Active = (bool)e.Attribute("active")
            }).ToArray());
        }

        public GetExchangeRatesResponse GetExchangeRates(GetExchangeRatesRequest1 request)
        {
            return new GetExchangeRatesResponse(Filter("ExchangeRate", request.GetExchangeRatesRequest?.SearchCriteria).Select(e => new ExchangeRate
            {
                ForeignCurrency = (CurrencyCodeEnum)Enum.Parse(typeof(CurrencyCodeEnum), (string)e.Attribute("currency")),
                BuyRate = decimal.Parse((string)e.Attribute("buyRate"), CultureInfo.InvariantCulture),
                CurrencyRounding = new Rounding
                {
                    RoundingUnit = decimal.Parse((string)e.Attribute("roundingUnit"), CultureInfo.InvariantCulture),
                    RoundingRule = (RoundingRuleEnum)Enum.Parse(typeof(RoundingRuleEnum), (string)e.Attribute("roundingRule"))
                },
                Active = (bool)e.Attribute("active")
            }).ToArray());
        }

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "PaymentConfigurationService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        /// <summary>The entries of one kind that pass the tenant and active filter of the search criteria.</summary>
        private IEnumerable<XElement> Filter(string kind, BaseSearchCriteria criteria)
        {
            return _data.Root.Elements(kind)
                .Where(e => criteria == null || string.IsNullOrEmpty(criteria.TenantName) || criteria.TenantName == (string)e.Parent.Attribute("tenant"))
                .Where(e => criteria == null || !criteria.ActiveFilterEnumSpecified || criteria.ActiveFilterEnum == ActiveFilterEnum.All
                    || (bool)e.Attribute("active") == (criteria.ActiveFilterEnum == ActiveFilterEnum.Active));
        }

        private static Exception NotProvided()
        {
            return new NotSupportedException("Not provided by the back-office stand-in.");
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => Task.FromResult(GetVersion(request));

        public SavePaymentTypeResponse1 SavePaymentType(SavePaymentTypeRequest1 request) => throw NotProvided();

        public Task<SavePaymentTypeResponse1> SavePaymentTypeAsync(SavePaymentTypeRequest1 request) => throw NotProvided();

        public SaveAllPaymentTypesResponse1 SaveAllPaymentTypes(SaveAllPaymentTypesRequest request) => throw NotProvided();

        public Task<SaveAllPaymentTypesResponse1> SaveAllPaymentTypesAsync(SaveAllPaymentTypesRequest request) => throw NotProvided();

        public SaveBankCardIssuerResponse1 SaveBankCardIssuer(SaveBankCardIssuerRequest1 request) => throw NotProvided();

        public Task<SaveBankCardIssuerResponse1> SaveBankCardIssuerAsync(SaveBankCardIssuerRequest1 request) => throw NotProvided();

        public SaveAllBankCardIssuersResponse1 SaveAllBankCardIssuers(SaveAllBankCardIssuersRequest request) => throw NotProvided();

        public Task<SaveAllBankCardIssuersResponse1> SaveAllBankCardIssuersAsync(SaveAllBankCardIssuersRequest request) => throw NotProvided();

        public SetMainCurrencyCodeResponse1 SetMainCurrencyCode(SetMainCurrencyCodeRequest1 request) => throw NotProvided();

        public Task<SetMainCurrencyCodeResponse1> SetMainCurrencyCodeAsync(SetMainCurrencyCodeRequest1 request) => throw NotProvided();

        public SetCurrencyRoundingsResponse1 SetCurrencyRoundings(SetCurrencyRoundingsRequest1 request) => throw NotProvided();

        public Task<SetCurrencyRoundingsResponse1> SetCurrencyRoundingsAsync(SetCurrencyRoundingsRequest1 request) => throw NotProvided();

        public SaveCurrencyResponse1 SaveCurrency(SaveCurrencyRequest1 request) => throw NotProvided();

        public Task<SaveCurrencyResponse1> SaveCurrencyAsync(SaveCurrencyRequest1 request) => throw NotProvided();

        public GetMainCurrencyCodeResponse1 GetMainCurrencyCode(GetMainCurrencyCodeRequest1 request) => throw NotProvided();

        public Task<GetMainCurrencyCodeResponse1> GetMainCurrencyCodeAsync(GetMainCurrencyCodeRequest1 request) => throw NotProvided();

        public GetCurrencyRoundingsResponse1 GetCurrencyRoundings(GetCurrencyRoundingsRequest1 request) => throw NotProvided();

        public Task<GetCurrencyRoundingsResponse1> GetCurrencyRoundingsAsync(GetCurrencyRoundingsRequest1 request) => throw NotProvided();

        /// <summary>The currency with the denominations listed for it in the data file.</summary>
        public GetCurrencyResponse1 GetCurrency(GetCurrencyRequest1 request)
        {
            string code = request.GetCurrencyRequest.CurrencyCode.ToString();
            XElement currency = _data.Root.Elements("Currency").FirstOrDefault(c => (string)c.Attribute("code") == code);
            if (currency == null)
                return new GetCurrencyResponse1(new GetCurrencyResponse());
            return new GetCurrencyResponse1(new GetCurrencyResponse
            {
                Currency = new Currency
                {
                    CurrencyCode = request.GetCurrencyRequest.CurrencyCode,
                    Denominations = currency.Elements("Denomination").Select(d => (string)d.Attribute("code")).ToArray()
                }
            });
        }

        public Task<GetCurrencyResponse1> GetCurrencyAsync(GetCurrencyRequest1 request) => Task.FromResult(GetCurrency(request));

        public GetCurrenciesResponse GetCurrencies(GetCurrenciesRequest1 request) => throw NotProvided();

        public Task<GetCurrenciesResponse> GetCurrenciesAsync(GetCurrenciesRequest1 request) => throw NotProvided();

        public GetPaymentTypeByIdResponse1 GetPaymentTypeById(GetPaymentTypeByIdRequest1 request) => throw NotProvided();

        public Task<GetPaymentTypeByIdResponse1> GetPaymentTypeByIdAsync(GetPaymentTypeByIdRequest1 request) => throw NotProvided();

        public Task<GetPaymentTypesResponse> GetPaymentTypesAsync(GetPaymentTypesRequest1 request) => Task.FromResult(GetPaymentTypes(request));

        public GetBankCardIssuerByIdResponse1 GetBankCardIssuerById(GetBankCardIssuerByIdRequest1 request) => throw NotProvided();

        public Task<GetBankCardIssuerByIdResponse1> GetBankCardIssuerByIdAsync(GetBankCardIssuerByIdRequest1 request) => throw NotProvided();

        public Task<GetBankCardIssuersResponse> GetBankCardIssuersAsync(GetBankCardIssuersRequest1 request) => Task.FromResult(GetBankCardIssuers(request));

        public SaveExchangeRateResponse1 SaveExchangeRate(SaveExchangeRateRequest1 request) => throw NotProvided();

        public Task<SaveExchangeRateResponse1> SaveExchangeRateAsync(SaveExchangeRateRequest1 request) => throw NotProvided();

        public SaveAllExchangeRatesResponse1 SaveAllExchangeRates(SaveAllExchangeRatesRequest request) => throw NotProvided();

        public Task<SaveAllExchangeRatesResponse1> SaveAllExchangeRatesAsync(SaveAllExchangeRatesRequest request) => throw NotProvided();

        public GetExchangeRateResponse1 GetExchangeRate(GetExchangeRateRequest1 request) => throw NotProvided();

        public Task<GetExchangeRateResponse1> GetExchangeRateAsync(GetExchangeRateRequest1 request) => throw NotProvided();

        public Task<GetExchangeRatesResponse> GetExchangeRatesAsync(GetExchangeRatesRequest1 request) => Task.FromResult(GetExchangeRates(request));
    }
}
