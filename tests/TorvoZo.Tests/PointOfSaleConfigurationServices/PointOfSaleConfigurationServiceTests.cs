/*
 * Tests PointOfSaleConfigurationService's wrappers around the point-of-sale configuration web
 * service, using a back-office host started per test on a free loopback port. The client uses a
 * plain BasicHttpBinding and a header with no sales context. The tests read settings and check how
 * they become typed values, write a setting and read it back, collect a user's rights and map the
 * tenant language. Because each test has its own host, the setting written in one test is not
 * visible to the others.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PointOfSaleConfigurationServices;
using TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy;
using TorvoZo.Oss.PropertySettings;
using Xunit;

namespace TorvoZo.Tests.PointOfSaleConfigurationServices
{
    [Collection("Back-office proxy services")]
    public class PointOfSaleConfigurationServiceTests : IDisposable
    {
        private static readonly Guid PointOfSaleId = new Guid("f1000000-0000-4000-8000-000000000001");
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoPointOfSaleConfigurationServiceInterfaceClient _client;

        public PointOfSaleConfigurationServiceTests()
        {
            // Port 0 makes the operating system pick a free port. The probe releases it at once so
            // the host can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            _client = new TorvozoPointOfSaleConfigurationServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(_backOffice.UriOf("webservice/pointofsale/v23/pointOfSaleConfigurationService")));
            _client.AuthenticationHeader = new Oss.PointOfSaleConfigurationServices.Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", null);
        }

        public void Dispose()
        {
            // The client is aborted before the host it talks to is disposed.
            _client.Abort();
            _backOffice.Dispose();
        }

        [Fact]
        public void GetAllPropertySettings_ConvertsTextAndBinaryValues()
        {
            var settings = PointOfSaleConfigurationService.GetAllPropertySettings(_client, PointOfSaleId);

            // The settings keep the order the service returns: the text setting ReceiptFooter
            // first, then the binary setting Logo.
            Assert.Equal(new[] { "ReceiptFooter", "Logo" }, settings.Select(s => s.Key));
            Assert.Equal("Thank you for your visit", Assert.IsType<PropertyValue<string>>(settings[0].Value).Value);
            var logo = Assert.IsType<BinaryPropertyValue>(settings[1].Value);
            Assert.Equal("image/png", logo.MimeType);
            // The binary value is expected as decoded bytes, so it is compared with the bytes of
            // the base64 text rather than with the text itself.
            Assert.Equal(Convert.FromBase64String("iVBORw0KGgo="), logo.Value);
        }

        [Fact]
        public void SetPropertySetting_ThenGetPropertySetting_ReturnsTheNewValue()
        {
            // The value is written as an int but read back as PropertyValue<string> holding "6",
            // so reads return text no matter which type was written.
            PointOfSaleConfigurationService.SetPropertySetting(_client, PointOfSaleId, new PropertySetting("ShiftHour", new PropertyValue<int>(6)));

            PropertySetting setting = PointOfSaleConfigurationService.GetPropertySetting(_client, PointOfSaleId, "ShiftHour");

            Assert.Equal("6", Assert.IsType<PropertyValue<string>>(setting.Value).Value);
            // For a point-of-sale id the host does not know, the read gives null instead of a
            // fault.
            Assert.Null(PointOfSaleConfigurationService.GetPropertySetting(_client, Guid.NewGuid(), "ShiftHour"));
        }

        [Fact]
        public void GetRightsForUser_RightsOfAllRolesOnce()
        {
            var rights = PointOfSaleConfigurationService.GetRightsForUser(_client, new Guid("d1000000-0000-4000-8000-000000000001"));
            // The second user id has no rights, and the result is expected to be an empty list
            // rather than null.
            var noRights = PointOfSaleConfigurationService.GetRightsForUser(_client, new Guid("d1000000-0000-4000-8000-000000000003"));

            // Exactly these two rights come back in this order, each once, and all of them active.
            Assert.Equal(new[] { "SALES_SELL", "SALES_REFUND" }, rights.Select(r => r.Key));
            Assert.Equal(new Guid("a2000000-0000-4000-8000-000000000002"), rights[1].Id);
            Assert.True(rights.All(r => r.Active));
            Assert.Empty(noRights);
        }

        [Fact]
        public void GetTenantLanguage_ConvertsTheServiceLanguageCode()
        {
            // The service's language code is expected to map to LanguageCode.De.
            Assert.Equal(LanguageCode.De, PointOfSaleConfigurationService.GetTenantLanguage(_client));
        }
    }
}
