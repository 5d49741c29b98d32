using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Oss.SalesConfigurationServices.Proxy;
using TorvoZo.Stubs.BackOffice;
using TorvoZo.Stubs.ContingentService;
using TorvoZo.Stubs.GreenPass;
using Xunit;

namespace TorvoZo.Tests.BackOffice
{
    /// <summary>
    /// One back-office stand-in (SOAP services, the REST contract service and contact search, the green-pass server, the contingent system) on free 127.0.0.1 ports for all
    /// the tests that talk to it. Mono's WCF server can't open two hosts of the same service paths at once
    /// ("Prefix already in use"; calls then time out), so those tests share this one in one collection.
    /// </summary>
    public sealed class BackOfficeFixture : IDisposable
    {
        public BackOfficeFixture()
        {
            Host = new BackOfficeHost(new Uri("http://127.0.0.1:" + FreePort() + "/"));
            Host.Start();
            // Its own port: beside Mono's WCF listener an HttpListener can't bind 127.0.0.1 on the same port.
            Contracts = new ContractService(new Uri("http://127.0.0.1:" + FreePort() + "/"));
            Contracts.Start();
            // Beside the contract service, as the stand-in program starts it.
            ContactSearch = new ContactSearchService(new Uri("http://127.0.0.1:" + Contracts.Address.Port + "/"));
            ContactSearch.Start();
            var client = new TorvozoSalesConfigurationServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(Host.UriOf("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort")));
            client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", "1");
            try
            {
                Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration configuration = Oss.SalesConfigurationServices.SalesConfigurationService.GetPointOfSaleConfiguration(client, "VALLEY", "CASH1");
                GreenPass = StartGreenPass(client, configuration);
                ContingentSystem = StartContingentSystem(client, configuration);
            }
            finally
            {
                client.Abort();
            }
        }

        /// <summary>
        /// The green-pass server the stand-in's data names for its sales channel, on a free port: the channel's property is
        /// pointed at it as the back office saves a channel's properties; it takes the API key the data gives.
        /// </summary>
        private static GreenPassServer StartGreenPass(TorvozoSalesConfigurationServiceInterfaceClient client, Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration configuration)
        {
            var properties = new Dictionary<string, string>(configuration.SalesChannelProperties);
            var greenPass = new GreenPassServer(new Uri("http://127.0.0.1:" + FreePort() + "/"), properties["GreenPassServerApiKey"], 60);
            greenPass.Start();
            properties["GreenPassServer"] = greenPass.Address.AbsoluteUri.TrimEnd('/');
            Oss.SalesConfigurationServices.SalesConfigurationService.SaveSalesChannelProperties(client, configuration.SalesChannelId, properties);
            return greenPass;
        }

        /// <summary>
        /// The contingent system the stand-in's point of sale names (contingent system 1), on a free port under the path the
        /// data gives: the point of sale's property is pointed at it as the back office saves a point of sale's properties.
        /// </summary>
        private static ContingentServer StartContingentSystem(TorvozoSalesConfigurationServiceInterfaceClient client, Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration configuration)
        {
            var properties = new Dictionary<string, string>(configuration.PointOfSaleProperties);
            var contingentSystem = new ContingentServer(new UriBuilder(properties["ContingentSystemLink_1"]) { Port = FreePort() }.Uri);
            contingentSystem.Start();
            properties["ContingentSystemLink_1"] = contingentSystem.Address.AbsoluteUri;
            Oss.SalesConfigurationServices.SalesConfigurationService.SavePointOfSaleProperties(client, configuration.PointOfSaleId, properties);
            return contingentSystem;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public BackOfficeHost Host { get; }

        public ContractService Contracts { get; }

        public ContactSearchService ContactSearch { get; }

        public GreenPassServer GreenPass { get; }

        public ContingentServer ContingentSystem { get; }

        public void Dispose()
        {
            ContingentSystem.Dispose();
            GreenPass.Dispose();
            ContactSearch.Dispose();
            Contracts.Dispose();
            Host.Dispose();
        }
    }

    [CollectionDefinition("BackOffice")]
    public class BackOfficeCollection : ICollectionFixture<BackOfficeFixture>
    {
    }
}
