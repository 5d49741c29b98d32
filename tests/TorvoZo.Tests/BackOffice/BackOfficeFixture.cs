using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Oss.SalesConfigurationServices.Proxy;
using TorvoZo.Stubs.BackOffice;
using TorvoZo.Stubs.GreenPass;
using Xunit;

namespace TorvoZo.Tests.BackOffice
{
    /// <summary>
    /// One back-office stand-in (SOAP services, the REST contract service and contact search, the green-pass server) on free 127.0.0.1 ports for all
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
            GreenPass = StartGreenPass();
        }

        /// <summary>
        /// The green-pass server the stand-in's data names for its sales channel, on a free port: the channel's property is
        /// pointed at it as the back office saves a channel's properties; it takes the API key the data gives.
        /// </summary>
        private GreenPassServer StartGreenPass()
        {
            var client = new TorvozoSalesConfigurationServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(Host.UriOf("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort")));
            client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", "1");
            try
            {
                Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration configuration = Oss.SalesConfigurationServices.SalesConfigurationService.GetPointOfSaleConfiguration(client, "VALLEY", "CASH1");
                var properties = new Dictionary<string, string>(configuration.SalesChannelProperties);
                var greenPass = new GreenPassServer(new Uri("http://127.0.0.1:" + FreePort() + "/"), properties["GreenPassServerApiKey"], 60);
                greenPass.Start();
                properties["GreenPassServer"] = greenPass.Address.AbsoluteUri.TrimEnd('/');
                Oss.SalesConfigurationServices.SalesConfigurationService.SaveSalesChannelProperties(client, configuration.SalesChannelId, properties);
                return greenPass;
            }
            finally
            {
                client.Abort();
            }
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

        public void Dispose()
        {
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
