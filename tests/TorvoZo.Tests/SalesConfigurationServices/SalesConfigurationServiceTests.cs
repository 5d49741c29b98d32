/*
 * Tests SalesConfigurationService's wrappers around the sales configuration web service, using a
 * back-office host started per test on a free loopback port and a BasicHttpBinding client. The
 * tests list the users visible to the logged-in client with their roles and flags. They save
 * point-of-sale properties and then read the whole configuration by its codes, which must include
 * what was saved. An unknown user's fault must reach the caller with its business detail intact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesConfigurationServices;
using TorvoZo.Oss.SalesConfigurationServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.SalesConfigurationServices
{
    [Collection("Back-office proxy services")]
    public class SalesConfigurationServiceTests : IDisposable
    {
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoSalesConfigurationServiceInterfaceClient _client;

        public SalesConfigurationServiceTests()
        {
            // Port 0 makes the operating system pick a free port. The probe releases it at once so
            // the host can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            _client = new TorvozoSalesConfigurationServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(_backOffice.UriOf("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort")));
            _client.AuthenticationHeader = new Oss.SalesConfigurationServices.Proxy.AuthenticationHeader("WEB", "RESORT", "cashier", "secret", "1");
        }

        public void Dispose()
        {
            // The client is aborted before its host is disposed.
            _client.Abort();
            _backOffice.Dispose();
        }

        [Fact]
        public void GetVisibleUsers_UsersOfTheWorkingClientWithTheirRoles()
        {
            var users = SalesConfigurationService.GetVisibleUsers(_client);

            // The users come back in this order, and the first one is checked in detail.
            Assert.Equal(new[] { "cashier", "kiosk" }, users.Select(u => u.Name));
            Oss.SalesChannelConfiguration.User cashier = users[0];
            Assert.Equal(new Guid("d1000000-0000-4000-8000-000000000001"), cashier.Id);
            // Both roles are kept, in the order the service gives them.
            Assert.Equal(new[] { UserRoleEnum.Sales, UserRoleEnum.Contact }, cashier.UserRoles);
            Assert.Equal(new Guid("c0a80101-0000-4000-8000-000000000001"), cashier.OrganizationId);
            // TechnicalUser is nullable: left unset it reads as null rather than false, while the
            // second user has it set to true.
            Assert.Null(cashier.TechnicalUser);
            Assert.True(users[1].TechnicalUser);
        }

        [Fact]
        public void SavePointOfSaleProperties_ThenGetPointOfSaleConfiguration_ConvertsTheConfiguration()
        {
            var pointOfSaleId = new Guid("f1000000-0000-4000-8000-000000000001");
            // The save must run first, because the configuration read next is expected to contain
            // the saved entries. This relies on the per-test host keeping them between the two
            // calls.
            SalesConfigurationService.SavePointOfSaleProperties(_client, pointOfSaleId, new Dictionary<string, string> { { "ReceiptPrinter", "COM4" }, { "Drawer", "1" } });

            // The configuration is looked up by the codes VALLEY and CASH1, and it is expected to
            // resolve to the point of sale the properties were saved to.
            Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration configuration = SalesConfigurationService.GetPointOfSaleConfiguration(_client, "VALLEY", "CASH1");

            Assert.Equal(pointOfSaleId, configuration.PointOfSaleId);
            Assert.Equal("COM4", configuration.PointOfSaleProperties["ReceiptPrinter"]);
            Assert.Equal("1", configuration.PointOfSaleProperties["Drawer"]);
            // Sales-channel properties, the country, the organization and the user all come with
            // the same configuration read.
            Assert.Equal("EUR", configuration.SalesChannelProperties["Currency"]);
            Assert.Equal(Oss.Common.CountryCode.AT, configuration.PointOfSaleCountryCode);
            Assert.Equal("Resort Lifts", configuration.OrganizationDetail.OrganizationName);
            Assert.Equal("cashier", configuration.User.Name);
        }

        [Fact]
        public void GetUser_UnknownUser_FaultCarriesTheBusinessException()
        {
            // The fault is expected to reach the test as FaultException<BusinessExceptionInfo>, so
            // the wrapper passes it on unchanged. Its detail holds the error number as the string
            // "404".
            var fault = Assert.Throws<FaultException<BusinessExceptionInfo>>(() => SalesConfigurationService.GetUser(_client, Guid.NewGuid()));

            Assert.Equal("404", fault.Detail.errorNumber);
        }
    }
}
