/*
 * Tests offline mode. The manager reaches its sales service through a Line, a local TCP relay the
 * test can cut and restore. Orders and contacts made while the line is cut are queued and replayed
 * once it is back. Replay is watched through the OfflineDataTransferred and
 * OfflineDataTransferFailed events, which may be raised off the test thread. The handlers
 * therefore lock the shared lists and set a ManualResetEventSlim that the test waits on. xUnit
 * builds a new instance per test, so each test gets its own offline directory, manager and line,
 * all released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    [Collection("BackOffice")]
    public sealed class OfflineTests : IDisposable
    {
        private const string SalesServicePath = "webservice/sc/v16/services/DTASalesServiceInterfacePort";
        /// <summary>
        /// Product that DayPassOrder puts in every order; the replayed order is checked to carry
        /// it.
        /// </summary>
        private static readonly Guid DayPass = new Guid("55555555-6666-4777-8888-999999999901");

        private readonly string _directory = Path.Combine(Path.GetTempPath(), "ssm-offline-" + Guid.NewGuid().ToString("N"));
        private readonly Line _line;
        private readonly SalesServiceManager _manager;
        private readonly CatalogContext _catalog;
        /// <summary>
        /// Written from event handlers and read by the test, always under a lock on the list
        /// itself.
        /// </summary>
        private readonly List<OfflineDataTransferredEntry> _transferred = new List<OfflineDataTransferredEntry>();
        private readonly List<OfflineDataTransferFailedEventArgs> _failed = new List<OfflineDataTransferFailedEventArgs>();
        /// <summary>
        /// Set by the first replayed booking. Tests wait on it rather than sleeping for a fixed
        /// time.
        /// </summary>
        private readonly ManualResetEventSlim _orderReplayed = new ManualResetEventSlim();

        /// <summary>
        /// The cash desk's manager with offline mode on, logged on, its catalog loaded; its sales service reached
        /// over a line the test can cut.
        /// </summary>
        public OfflineTests(BackOfficeFixture backOffice)
        {
            Directory.CreateDirectory(_directory);
            _line = new Line(backOffice.Host.BaseAddress.Port);
            SalesServiceManagerConfig config = SalesServiceManagerFixture.CreateConfig(backOffice,
                SalesServiceManagerFixture.User, SalesServiceManagerFixture.Password, _directory);
            config.SupportOfflineMode = true;
            // No delay between entries and a short reconnection timeout let replay start soon
            // after Restore. The 120000 waits below are only an upper bound.
            config.OfflineDataEntryProcessingDelay = 0;
            config.OfflineReconnectionTimeout = 200;
            // the stand-in writes a service's WSDL, which the availability check reads, slowly the first time
            config.CheckWebserviceTimeout = 30000;
            // Only the sales service is pointed at the Line, keeping the authentication and the
            // timeout of 30000. The rest of the config from CreateConfig is left as it is.
            config.SalesServiceDescriptor = new ServiceDescriptor(_line.UriOf(SalesServicePath), config.SalesServiceDescriptor.Authentication, 30000);
            _manager = new SalesServiceManager(config);
            // The handler stores every transferred entry, but only a booked order sets
            // _orderReplayed.
            _manager.OfflineDataTransferred += (sender, e) =>
            {
                lock (_transferred) _transferred.Add(e.DataTransferredEntry);
                if (e.DataTransferredEntry is BookOrderTransferredEntry) _orderReplayed.Set();
            };
            _manager.OfflineDataTransferFailed += (sender, e) =>
            {
                lock (_failed) _failed.Add(e);
            };
            // Logon and catalog loading run while the line is still up. DayPassOrder needs
            // _catalog.
            Assert.True(_manager.Logon(false).Successful);
            _catalog = _manager.LoadCatalog(_manager.GetCatalogInfos().First());
            _manager.OrderItemDataProvider = new AdultStandardOrderItemDataProvider(_catalog.Catalog);
        }

        public void Dispose()
        {
            // The manager is disposed first, then the line is cut for good. The directory delete
            // comes last, and an IOException from a file still held open is ignored so the test
            // doesn't fail on cleanup.
            _manager.Dispose();
            _line.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Builds an unbooked order with one day pass.
        /// </summary>
        private Order DayPassOrder()
        {
            Order order = _manager.CreateOrder(DateTime.Now, false);
            _manager.AddOrderItem(order, _catalog.Catalog.GetProduct(DayPass), new Quantity(1, QuantityUnit.ItemQuantityUnit), DateTime.Now, false, false, false);
            return order;
        }

        [Fact]
        public void BookOrder_WhileTheBackOfficeIsUnreachable_IsQueuedAndReplayedWhenItIsBack()
        {
            Order order = DayPassOrder();

            _line.Cut();
            // Booking while cut doesn't throw. The order is queued and gets a temporary OrderId,
            // which replay later reports as TemporaryOrderId.
            BookOrderResultData queued = _manager.BookOrder(order);

            Assert.True(_manager.InOfflineMode);
            _line.Restore();
            // Wait returns false on timeout, which fails the test with the message.
            Assert.True(_orderReplayed.Wait(120000), "the queued booking was not replayed");

            BookOrderTransferredEntry entry;
            lock (_transferred) entry = _transferred.OfType<BookOrderTransferredEntry>().Single();
            Assert.Equal(queued.OrderId, entry.TemporaryOrderId);
            // Replay gives the order a server id different from its temporary one. GetOrder below
            // looks the order up by that server id.
            Assert.NotEqual(entry.TemporaryOrderId, entry.ServerOrderId);
            Order booked = _manager.GetOrder(entry.ServerOrderId);
            Assert.Equal(DayPass, booked.OrderItems.Single().ProductId);
            // Once the queue has been replayed, the manager is back online.
            Assert.False(_manager.InOfflineMode);
        }

        [Fact]
        public void QueuedBookingTheBackOfficeRejects_IsDroppedAndReported_TheNextOneIsStillReplayed()
        {
            // An order with no items; the test expects the back office to reject it when it is
            // booked.
            Order empty = _manager.CreateOrder(DateTime.Now, false);
            Order order = DayPassOrder();

            _line.Cut();
            // Both bookings are made while cut, so the rejection can only come from the back
            // office during replay.
            BookOrderResultData rejected = _manager.BookOrder(empty);
            BookOrderResultData queued = _manager.BookOrder(order);
            _line.Restore();
            Assert.True(_orderReplayed.Wait(120000), "the booking after the rejected one was not replayed");

            OfflineDataTransferFailedEventArgs failure;
            // Single: only the empty order failed.
            lock (_failed) failure = _failed.Single();
            Assert.Equal(rejected.OrderId, Assert.IsType<BookOrderOfflineDataEntry>(failure.OfflineData).Order.Id);
            // an answer of the back office, not a lost connection: the entry is not tried again
            Assert.IsAssignableFrom<FaultException>(failure.Exception);
            // The rejected entry didn't block the queue: the valid booking behind it was still
            // transferred.
            BookOrderTransferredEntry entry;
            lock (_transferred) entry = _transferred.OfType<BookOrderTransferredEntry>().Single();
            Assert.Equal(queued.OrderId, entry.TemporaryOrderId);
            Assert.False(_manager.InOfflineMode);
        }

        [Fact]
        public void ContactQueuedWithTwoNewAddresses_IsCreatedWithBothWhenTheBackOfficeIsBack()
        {
            var contact = new Contact(_manager.GetContactTypeDataForType(ContactType.B2C).Id) { LastName = "Brunner", Type = ContactType.B2C };
            contact.Addresses.Add(new Address { City = "Davos" });
            contact.Addresses.Add(new Address { City = "Chur" });
            // A separate event is used because the contact is replayed after the order, which is
            // what sets _orderReplayed. A failure sets it too, so the test doesn't wait the full
            // time and Assert.Empty below reports the failure.
            var replayed = new ManualResetEventSlim();
            _manager.OfflineDataTransferred += (sender, e) => { if (e.DataTransferredEntry is ContactTransferredEntry) replayed.Set(); };
            _manager.OfflineDataTransferFailed += (sender, e) => replayed.Set();

            _line.Cut();
            // Booking while cut puts the manager into offline mode, as the first test asserts, so
            // the contact created next is queued as well.
            _manager.BookOrder(DayPassOrder());
            _manager.CreateContact(contact);
            _line.Restore();
            Assert.True(replayed.Wait(120000), "the queued contact was not replayed");

            Assert.Empty(_failed);
            ContactTransferredEntry entry;
            lock (_transferred) entry = _transferred.OfType<ContactTransferredEntry>().Single();
            // The addresses come back in the order they were added, both created with the contact.
            Assert.Equal(new[] { "Davos", "Chur" }, _manager.GetContact(entry.ServerContactId, true).Addresses.Select(a => a.City));
        }

        /// <summary>
        /// A line to the back-office stand-in on its own 127.0.0.1 port: passes the bytes both ways while up; cut,
        /// it refuses connections and drops the open ones, as an unplugged network does.
        /// </summary>
        private sealed class Line : IDisposable
        {
            /// <summary>
            /// Port the real back office listens on; every accepted caller gets its own connection
            /// there.
            /// </summary>
            private readonly int _backOfficePort;
            /// <summary>
            /// Every socket the Line has opened, in both directions, so Cut can close them all.
            /// </summary>
            private readonly List<TcpClient> _open = new List<TcpClient>();
            private TcpListener _listener;

            public Line(int backOfficePort)
            {
                _backOfficePort = backOfficePort;
                // Port 0 makes the OS pick a free loopback port. It is read, then freed so Restore
                // can bind it. The same port is used on every Restore, so the URI given to the
                // manager stays valid across cuts.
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
                // ReuseAddress lets the port be bound again right after the probe or a Cut
                // released it, even while old connections on it are still closing.
                _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                _listener.Start();
                // The accept thread gets its own listener. A later Restore replaces _listener
                // without touching the old thread, which ends when its listener is stopped.
                TcpListener listener = _listener;
                new Thread(() => Accept(listener)) { IsBackground = true }.Start();
            }

            public void Cut()
            {
                // Stopping the listener makes AcceptTcpClient throw, which ends the accept thread.
                // Closing the open sockets ends the pump threads, as a dropped network would.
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
                        // A failed connect to the back office throws a SocketException, which ends
                        // this accept loop.
                        var backOffice = new TcpClient("127.0.0.1", _backOfficePort);
                        lock (_open)
                        {
                            _open.Add(caller);
                            _open.Add(backOffice);
                        }
                        // One pump per direction, each on its own thread, so requests and answers
                        // flow at the same time.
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

            /// <summary>
            /// Copies bytes until Read returns 0 because the peer closed, or until the socket is
            /// closed under it, which throws one of the caught exceptions. It then closes both
            /// sockets, so the pump in the other direction stops too.
            /// </summary>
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

            /// <summary>
            /// Cuts without restoring, so nothing stays listening after the test.
            /// </summary>
            public void Dispose()
            {
                Cut();
            }
        }
    }
}
