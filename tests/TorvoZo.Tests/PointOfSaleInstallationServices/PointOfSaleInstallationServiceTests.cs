/*
 * Tests PointOfSaleInstallationService against the install web service on the shared back-office
 * host from the BackOffice fixture. Each test class sets the proxy's Url and Timeout. One test
 * fetches credentials and configuration data for a hardware address and checks that both passwords
 * come back as plain text and the unset update server is null. The other test reads the service
 * version.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PointOfSaleInstallation;
using TorvoZo.Oss.PointOfSaleInstallationServices;
using TorvoZo.Oss.PointOfSaleInstallationServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.PointOfSaleInstallationServices
{
    /// <summary>
    /// The fixture host is shared across the collection, so these tests never run in parallel with
    /// the other classes in it.
    /// </summary>
    [Collection("BackOffice")]
    public class PointOfSaleInstallationServiceTests : IDisposable
    {
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoPosInstallService _service;

        public PointOfSaleInstallationServiceTests(BackOffice.BackOfficeFixture backOffice)
        {
            _backOffice = backOffice.Host;
            _service = new TorvozoPosInstallService();
            _service.Url = _backOffice.UriOf("webservice/install/v9/posInstallService").AbsoluteUri;
            _service.Timeout = 20000;
        }

        public void Dispose()
        {
            // Only the proxy is disposed; the host belongs to the fixture and is used by other
            // classes too.
            _service.Dispose();
        }

        [Fact]
        public void GetCredentialsAndConfigurationData_SignsTheRequestAndDecryptsThePasswords()
        {
            CredentialsAndConfigurationData data = PointOfSaleInstallationService.GetCredentialsAndConfigurationData(_service, "00-1A-2B-3C-4D-5E");

            Assert.Equal("RESORT", data.ClientName);
            Assert.Equal("pos01", data.UserName);
            // The user password and the XMPP password are both compared as plain text after the
            // call.
            Assert.Equal("pos01-secret", data.Password);
            Assert.Equal("xmpp-secret", data.XmppClientPassword);
            Assert.Equal("Valley station", data.SalesChannelName);
            Assert.Equal("5222", data.XmppServerPort);
            // No update server is set for this point of sale, so the address is null rather than
            // an empty string.
            Assert.Null(data.UpdateServerAddress);
        }

        [Fact]
        public void GetVersion_JoinsTheVersionNumber()
        {
            ServiceVersion version = PointOfSaleInstallationService.GetVersion(_service);

            // The version is expected as a single dotted string.
            Assert.Equal("9.2.1", version.SystemVersionNumber);
        }
    }
}
