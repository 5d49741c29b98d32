using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    [Collection("BackOffice")]
    public class OfflineTests
    {
        private const string SalesServicePath = "webservice/sc/v16/services/DTASalesServiceInterfacePort";
        private static readonly Guid DayPass = new Guid("55555555-6666-4777-8888-999999999901");

        private readonly BackOfficeFixture _backOffice;

        public OfflineTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void BookOrder_WhileTheBackOfficeIsUnreachable_IsQueuedAndReplayedWhenItIsBack()
        {
            string directory = Path.Combine(Path.GetTempPath(), "ssm-offline-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                using (var line = new Line(_backOffice.Host.BaseAddress.Port))
                {
                    // The cash desk's configuration with offline mode on; its sales service reached over a line the
                    // test can cut.
                    SalesServiceManagerConfig config = SalesServiceManagerFixture.CreateConfig(_backOffice,
                        SalesServiceManagerFixture.User, SalesServiceManagerFixture.Password, directory);
                    config.SupportOfflineMode = true;
                    config.OfflineDataEntryProcessingDelay = 0;
                    config.OfflineReconnectionTimeout = 200;
                    // the stand-in writes a service's WSDL, which the availability check reads, slowly the first time
                    config.CheckWebserviceTimeout = 30000;
                    config.SalesServiceDescriptor = new ServiceDescriptor(line.UriOf(SalesServicePath), config.SalesServiceDescriptor.Authentication, 30000);

                    using (var manager = new SalesServiceManager(config))
                    {
                        var transferred = new List<OfflineDataTransferredEntry>();
                        var replayed = new ManualResetEventSlim();
                        manager.OfflineDataTransferred += (sender, e) =>
                        {
                            lock (transferred) transferred.Add(e.DataTransferredEntry);
                            if (e.DataTransferredEntry is BookOrderTransferredEntry) replayed.Set();
                        };
                        Assert.True(manager.Logon(false).Successful);
                        CatalogContext catalog = manager.LoadCatalog(manager.GetCatalogInfos().First());
                        manager.OrderItemDataProvider = new AdultStandardOrderItemDataProvider(catalog.Catalog);
                        Order order = manager.CreateOrder(DateTime.Now, false);
                        manager.AddOrderItem(order, catalog.Catalog.GetProduct(DayPass), new Quantity(1, QuantityUnit.ItemQuantityUnit), DateTime.Now, false, false, false);

                        line.Cut();
                        BookOrderResultData queued = manager.BookOrder(order);

                        Assert.True(manager.InOfflineMode);
                        line.Restore();
                        Assert.True(replayed.Wait(60000), "the queued booking was not replayed");

                        BookOrderTransferredEntry entry;
                        lock (transferred) entry = transferred.OfType<BookOrderTransferredEntry>().Single();
                        Assert.Equal(queued.OrderId, entry.TemporaryOrderId);
                        Assert.NotEqual(entry.TemporaryOrderId, entry.ServerOrderId);
                        Order booked = manager.GetOrder(entry.ServerOrderId);
                        Assert.Equal(DayPass, booked.OrderItems.Single().ProductId);
                    }
                }
            }
            finally
            {
                try
                {
                    Directory.Delete(directory, true);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// A line to the back-office stand-in on its own 127.0.0.1 port: passes the bytes both ways while up; cut,
        /// it refuses connections and drops the open ones, as an unplugged network does.
        /// </summary>
        private sealed class Line : IDisposable
        {
            private readonly int _backOfficePort;
            private readonly List<TcpClient> _open = new List<TcpClient>();
            private TcpListener _listener;

            public Line(int backOfficePort)
            {
                _backOfficePort = backOfficePort;
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Restore();
            }

            public int Port { get; }

            public Uri UriOf(string path) => new Uri("http://127.0.0.1:" + Port + "/" + path);

            public void Restore()
            {
                _listener = new TcpListener(IPAddress.Loopback, Port);
                _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                _listener.Start();
                TcpListener listener = _listener;
                new Thread(() => Accept(listener)) { IsBackground = true }.Start();
            }

            public void Cut()
            {
                _listener.Stop();
                lock (_open)
                {
                    foreach (TcpClient client in _open)
                        client.Close();
                    _open.Clear();
                }
            }

            private void Accept(TcpListener listener)
            {
                try
                {
                    while (true)
                    {
                        TcpClient caller = listener.AcceptTcpClient();
                        var backOffice = new TcpClient("127.0.0.1", _backOfficePort);
                        lock (_open)
                        {
                            _open.Add(caller);
                            _open.Add(backOffice);
                        }
                        Pass(caller, backOffice);
                        Pass(backOffice, caller);
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }

            private static void Pass(TcpClient from, TcpClient to)
            {
                new Thread(() =>
                {
                    var buffer = new byte[8192];
                    try
                    {
                        int read;
                        while ((read = from.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                            to.GetStream().Write(buffer, 0, read);
                    }
                    catch (IOException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    from.Close();
                    to.Close();
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                Cut();
            }
        }
    }
}
