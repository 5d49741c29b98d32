// Written new: the facade of the payment configuration service was missing; written from the calls the
// sales services make (ISalesServiceManager.GetPaymentTypes, GetBankCardIssuers, GetExchangeRates, GetDenominations and the
// service versions), in the style of the other facades (SalesConfigurationService, SalesMessageService).
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentConfigurationServices.Proxy;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.PaymentConfigurationServices
{
    /// <summary>
    /// Offers the payment configuration services to a sales system client
    /// </summary>
    public sealed class PaymentConfigurationService
    {
        public delegate void WebserviceRequest(string methodName);

        public static event WebserviceRequest OnWebServiceRequest;

        public delegate void WebserviceResponse(string methodName);

        public static event WebserviceResponse OnWebServiceResponse;

        /// <summary>
        /// Gets the payment types according to a search criteria
        /// </summary>
        /// <param name="paymentConfigurationService">The reference to the PaymentConfigurationServices proxy</param>
        /// <param name="searchCriteria">search criteria</param>
        /// <returns>list of payment types; never null</returns>
        public static List<TorvoZo.Oss.PaymentConfiguration.PaymentType> GetPaymentTypes(TorvozoPaymentConfigurationServiceInterfaceClient paymentConfigurationService, PaymentTypeSearchCriteria searchCriteria)
        {
            if (paymentConfigurationService == null)
                throw new ArgumentNullException("paymentConfigurationService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            var paymentTypes = new List<TorvoZo.Oss.PaymentConfiguration.PaymentType>();
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPaymentTypes");
            }
            try
            {
                GetPaymentTypesRequest request = new GetPaymentTypesRequest();
                request.SearchCriteria = new PaymentTypesSearchCriteria(searchCriteria);
                Proxy.PaymentType[] types = paymentConfigurationService.GetPaymentTypes(paymentConfigurationService.AuthenticationHeader, request);
                if (types != null)
                {
                    foreach (Proxy.PaymentType type in types)
                    {
                        paymentTypes.Add(type.Convert());
                    }
                }
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPaymentTypes");
                }
            }
            return paymentTypes;
        }

        /// <summary>
        /// Gets the bank card issuers according to a search criteria
        /// </summary>
        /// <param name="paymentConfigurationService">The reference to the PaymentConfigurationServices proxy</param>
        /// <param name="searchCriteria">search criteria</param>
        /// <returns>list of bank card issuers; never null</returns>
        public static List<TorvoZo.Oss.PaymentConfiguration.BankCardIssuer> GetBankCardIssuers(TorvozoPaymentConfigurationServiceInterfaceClient paymentConfigurationService, BankCardIssuerSearchCriteria searchCriteria)
        {
            if (paymentConfigurationService == null)
                throw new ArgumentNullException("paymentConfigurationService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            var bankCardIssuers = new List<TorvoZo.Oss.PaymentConfiguration.BankCardIssuer>();
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetBankCardIssuers");
            }
            try
            {
                GetBankCardIssuersRequest request = new GetBankCardIssuersRequest();
                request.SearchCriteria = new BankCardIssuersSearchCriteria(searchCriteria);
                Proxy.BankCardIssuer[] issuers = paymentConfigurationService.GetBankCardIssuers(paymentConfigurationService.AuthenticationHeader, request);
                if (issuers != null)
                {
                    foreach (Proxy.BankCardIssuer issuer in issuers)
                    {
                        bankCardIssuers.Add(issuer.Convert());
                    }
                }
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetBankCardIssuers");
                }
            }
            return bankCardIssuers;
        }

        /// <summary>
        /// Gets the exchange rates according to a search criteria
        /// </summary>
        /// <param name="paymentConfigurationService">The reference to the PaymentConfigurationServices proxy</param>
        /// <param name="searchCriteria">search criteria</param>
        /// <returns>list of exchange rates; never null</returns>
        public static List<TorvoZo.Oss.PaymentConfiguration.ExchangeRate> GetExchangeRates(TorvozoPaymentConfigurationServiceInterfaceClient paymentConfigurationService, ExchangeRateSearchCriteria searchCriteria)
        {
            if (paymentConfigurationService == null)
                throw new ArgumentNullException("paymentConfigurationService");
            if (searchCriteria == null)
                throw new ArgumentNullException("searchCriteria");

            var exchangeRates = new List<TorvoZo.Oss.PaymentConfiguration.ExchangeRate>();
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetExchangeRates");
            }
            try
            {
                GetExchangeRatesRequest request = new GetExchangeRatesRequest();
                request.SearchCriteria = new ExchangeRatesSearchCriteria(searchCriteria);
                Proxy.ExchangeRate[] rates = paymentConfigurationService.GetExchangeRates(paymentConfigurationService.AuthenticationHeader, request);
                if (rates != null)
                {
                    foreach (Proxy.ExchangeRate rate in rates)
                    {
                        exchangeRates.Add(rate.Convert());
                    }
                }
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetExchangeRates");
                }
            }
            return exchangeRates;
        }

        /// <summary>
        /// Gets the service version of the payment configuration service
        /// </summary>
        /// <param name="paymentConfigurationService">The reference to the PaymentConfigurationServices proxy</param>
        /// <returns>the service version; null if the service sends none</returns>
        public static ServiceVersion GetVersion(TorvozoPaymentConfigurationServiceInterfaceClient paymentConfigurationService)
        {
            if (paymentConfigurationService == null)
                throw new ArgumentNullException("paymentConfigurationService");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetVersion");
            }
            GetVersionResponse response = null;
            try
            {
                response = paymentConfigurationService.GetVersion(paymentConfigurationService.AuthenticationHeader, new GetVersionRequest());
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetVersion");
                }
            }

            ServiceVersion ver = null;
            if (response != null)
            {
                ver = new ServiceVersion(response.SystemName, response.ServiceName, response.MajorVersion, response.MinorVersion, ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));
                ver.SystemVersionNumber = response.SystemVersion;
                ver.MicroVersion = response.MicroVersion;
                ver.SystemBuildNumber = response.SystemBuildNumber;
            }
            return ver;
        }

        /// <summary>
        /// Gets the denominations (notes and coins) of a currency
        /// </summary>
        /// <param name="paymentConfigurationService">The reference to the PaymentConfigurationServices proxy</param>
        /// <param name="currencyCode">ISO code of the currency</param>
        /// <returns>list of denominations; never null</returns>
        public static List<TorvoZo.Common.Financial.Denomination> GetDenominations(TorvozoPaymentConfigurationServiceInterfaceClient paymentConfigurationService, string currencyCode)
        {
            if (paymentConfigurationService == null)
                throw new ArgumentNullException("paymentConfigurationService");
            if (String.IsNullOrEmpty(currencyCode))
                throw new ArgumentNullException("currencyCode");

            var denominations = new List<TorvoZo.Common.Financial.Denomination>();
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetCurrency");
            }
            try
            {
                GetCurrencyRequest request = new GetCurrencyRequest();
                request.CurrencyCode = CurrencyCodeConverter.Convert(currencyCode);
                Proxy.Currency currency = paymentConfigurationService.GetCurrency(paymentConfigurationService.AuthenticationHeader, request).Currency;
                if (currency != null && currency.Denominations != null)
                {
                    foreach (string code in currency.Denominations)
                    {
                        denominations.Add(TorvoZo.Common.Financial.Denomination.Parse(code));
                    }
                }
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetCurrency");
                }
            }
            return denominations;
        }
    }
}
