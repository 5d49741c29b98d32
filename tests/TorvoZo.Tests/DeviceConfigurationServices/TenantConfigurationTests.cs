/*
 * Checks two calls of DeviceConfigurationService against the back office host that the
 * "BackOffice" collection fixture shares: one reads the tenant configuration, and one asks twice
 * for a media service authorization. The constructor points a proxy client at the host's v23
 * device configuration path and sets the authentication header once. Every test passes that client
 * into the static service methods, and Dispose aborts it.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.DeviceConfigurationServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.DeviceConfigurationServices
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and hands them the same fixture
    /// instance, so these tests share one back office host.
    /// </summary>
    [Collection("BackOffice")]
    public class TenantConfigurationTests : IDisposable
    {
        private readonly TorvozoDeviceConfigurationServiceInterfaceClient _client;

        public TenantConfigurationTests(BackOffice.BackOfficeFixture backOffice)
        {
            _client = new TorvozoDeviceConfigurationServiceInterfaceClient(
                TorvozoDeviceConfigurationServiceInterfaceClient.EndpointConfiguration.Torvozo_DeviceConfigurationServicePort,
                backOffice.Host.UriOf("webservice/device/v23/deviceConfigurationService").AbsoluteUri);
            _client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "pos01", "secret", "POS");
        }

        public void Dispose()
        {
            // Abort drops the channel without the closing handshake, which Close would attempt and
            // which throws on a faulted channel.
            _client.Abort();
        }

        [Fact]
        public void GetTenantConfiguration_ConvertsLanguageCurrenciesAndId()
        {
            TenantConfiguration tenant = DeviceConfigurationService.GetTenantConfiguration(_client);

            Assert.Equal("RESORT", tenant.ShortName);
            Assert.Equal(LanguageCode.De, tenant.DefaultLanguage);
            Assert.Equal("EUR", tenant.MainCurrencyCode);
            Assert.Equal(new[] { "EUR", "CHF" }, tenant.SupportedCurrencies);
            Assert.Equal(new Guid("6c1e4b1a-2f0d-4e55-9a37-0d8f4f1a2b01"), tenant.TenantId);
        }

        [Fact]
        public void GenerateMediaServiceAuthorization_GivesTheDeviceAFreshToken()
        {
            MediaServiceAuthorization first = DeviceConfigurationService.GenerateMediaServiceAuthorization(_client, "POS01");
            MediaServiceAuthorization second = DeviceConfigurationService.GenerateMediaServiceAuthorization(_client, "POS01");

            Assert.Equal("devices/POS01", first.Path);
            Assert.Equal(new Uri("http://127.0.0.1:8080/media/"), first.BaseUri);
            Assert.False(string.IsNullOrEmpty(first.Token));
            // Two requests for the same device must give different tokens, so a token is not
            // reused per device.
            Assert.NotEqual(first.Token, second.Token);
        }
    }
}
