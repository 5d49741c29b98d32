/*
 * Checks how back office payment configuration is converted into the domain types: payment types,
 * exchange rates with their rounding, and bank card issuers. xUnit builds a new instance of the
 * class for each test, so every test runs against its own stub back office on a free local port.
 * The stub is started in the constructor and disposed together with the client. The named
 * collection keeps these tests from running in parallel with each other.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentConfigurationServices;
using TorvoZo.Oss.PaymentConfigurationServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.PaymentConfigurationServices
{
    [Collection("Back-office proxy services")]
    public class PaymentConfigurationServiceTests : IDisposable
    {
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoPaymentConfigurationServiceInterfaceClient _client;

        public PaymentConfigurationServiceTests()
        {
            // Binding port 0 lets the system pick a free port; the listener is stopped at once so
            // that the stub host can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            _client = new TorvozoPaymentConfigurationServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(_backOffice.UriOf("webservice/payment/v1/services/DTAPaymentConfigurationServiceInterfacePort")));
            _client.AuthenticationHeader = new Oss.PaymentConfigurationServices.Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", "1");
        }

        public void Dispose()
        {
            // The client is aborted before the host is disposed, so no call is still open when the
            // host goes away.
            _client.Abort();
            _backOffice.Dispose();
        }

        [Fact]
        public void GetPaymentTypes_ActiveOnly_ConvertsTypeFlagsAndId()
        {
            // With ActiveFilter.Active only CASH and CARD come back, and in that order.
            var types = PaymentConfigurationService.GetPaymentTypes(_client, new PaymentTypeSearchCriteria { ActiveFilter = ActiveFilter.Active });

            Assert.Equal(new[] { "CASH", "CARD" }, types.Select(t => t.ShortName));
            Oss.PaymentConfiguration.PaymentType card = types[1];
            Assert.Equal(Oss.PaymentConfiguration.PaymentTypeEnum.Electronic, card.Type);
            Assert.True(card.DocumentCountRequired);
            Assert.False(card.Default);
            // The Id arrives as text and is converted into a Guid.
            Assert.Equal(new Guid("a1b2c3d4-0002-4000-8000-000000000002"), card.Id);
            Assert.True(types[0].Default);
        }

        [Fact]
        public void GetExchangeRates_ConvertsCurrencyRateAndRounding()
        {
            // Empty criteria return the inactive rates as well, which is why the second rate is
            // inactive.
            var rates = PaymentConfigurationService.GetExchangeRates(_client, new ExchangeRateSearchCriteria());

            Assert.Equal(2, rates.Count);
            Oss.PaymentConfiguration.ExchangeRate euro = rates[0];
            Assert.Equal("EUR", euro.ForeignCurrencyCode);
            Assert.Equal(0.95m, euro.BuyRate);
            Assert.Equal(0.05m, euro.CurrencyRounding.RoundingUnit);
            Assert.Equal(RoundingRule.NearestPrecisionUp, euro.CurrencyRounding.RoundingRule);
            Assert.False(rates[1].Active);
        }

        [Fact]
        public void GetBankCardIssuers_InactiveOnly_KeepsTheEpiSynonyms()
        {
            var inactive = PaymentConfigurationService.GetBankCardIssuers(_client, new BankCardIssuerSearchCriteria { ActiveFilter = ActiveFilter.Inactive });
            var all = PaymentConfigurationService.GetBankCardIssuers(_client, new BankCardIssuerSearchCriteria());

            // The Inactive filter leaves only DINER.
            Assert.Equal("DINER", Assert.Single(inactive).ShortName);
            // Without a filter all issuers come back, and VISA keeps its synonyms in their order.
            Assert.Equal(new[] { "VI", "VISAD" }, all.Single(i => i.ShortName == "VISA").SynonymsForEpi);
        }
    }
}
