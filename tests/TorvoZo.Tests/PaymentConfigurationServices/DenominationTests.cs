/*
 * Reads denominations through the payment configuration client against the shared back office of
 * the "BackOffice" collection, whose fixture is injected into the constructor. Each test gets a
 * fresh client, which Dispose aborts. The expected counts and values come from the back office's
 * data.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfigurationServices;
using TorvoZo.Oss.PaymentConfigurationServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.PaymentConfigurationServices
{
    [Collection("BackOffice")]
    public class DenominationTests : IDisposable
    {
        private readonly TorvozoPaymentConfigurationServiceInterfaceClient _client;

        /// <summary>
        /// xUnit passes in the collection's fixture, so every class in that collection talks to the
        /// same host.
        /// </summary>
        public DenominationTests(BackOffice.BackOfficeFixture backOffice)
        {
            _client = new TorvozoPaymentConfigurationServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(backOffice.Host.UriOf("webservice/payment/v1/services/DTAPaymentConfigurationServiceInterfacePort")));
            _client.AuthenticationHeader = new Oss.PaymentConfigurationServices.Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", "1");
        }

        public void Dispose()
        {
            // Abort tears the channel down at once and, unlike Close, does not throw when the
            // channel has faulted.
            _client.Abort();
        }

        [Fact]
        public void GetDenominations_ParsesTheNotesAndCoinsOfTheCurrency()
        {
            List<Denomination> denominations = PaymentConfigurationService.GetDenominations(_client, "EUR");

            Assert.Equal(3, denominations.Count);
            // Notes come first: the 50 banknote is at index zero and the 2 coin is last.
            Assert.Equal(new Denomination("EUR", 50m, Denomination.DenominationTypes.Banknote), denominations[0]);
            Assert.Equal(Denomination.DenominationTypes.Coin, denominations[2].Type);
            Assert.Equal(2m, denominations[2].NominalValue);
        }

        [Fact]
        public void GetDenominations_CurrencyWithoutDenominations_GivesAnEmptyList()
        {
            // A currency with no denominations yields an empty list, not null.
            Assert.Empty(PaymentConfigurationService.GetDenominations(_client, "USD"));
        }
    }
}
