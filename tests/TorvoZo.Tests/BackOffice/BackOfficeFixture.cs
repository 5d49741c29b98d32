using System;
using System.Net;
using System.Net.Sockets;
using TorvoZo.Stubs.BackOffice;
using Xunit;

namespace TorvoZo.Tests.BackOffice
{
    /// <summary>
    /// One back-office stand-in (SOAP services and the REST contract service) on a free 127.0.0.1 port for all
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

        public void Dispose()
        {
            Contracts.Dispose();
            Host.Dispose();
        }
    }

    [CollectionDefinition("BackOffice")]
    public class BackOfficeCollection : ICollectionFixture<BackOfficeFixture>
    {
    }
}
