/*
 * Sells a keycard day pass through SalesServiceManager, produces it on a simulated coder and
 * checks the permission written to the ticket. The private SellAndProduce overload adds a ticket
 * handler for the coder, passes it to the internal overload and always removes it again. The
 * internal overload waits for the coder, builds an order of one keycard and produces it; callers
 * can also pass it their own handler. The tests vary the CreatePermissionAlgorithm: ServerOnly and
 * TicketCodingMode run against the back office. ServerWithOfflineCapability runs with the
 * permission service unreachable, so the permission is made on the client and queued.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    /// <summary>
    /// A keycard sold, produced on the simulated coder and booked through <see cref="SalesServiceManager"/> and its
    /// <see cref="TicketHandler"/> as the cash desk sets them up, against the back-office stand-in.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class TicketProductionTests
    {
        /// <summary>
        /// The catalog product both helpers sell; the first test also looks up this product's
        /// contractor.
        /// </summary>
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");

        private readonly BackOfficeFixture _backOffice;

        public TicketProductionTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        /// <summary>
        /// Ignores every processing event and parent form, so production runs without showing any
        /// UI.
        /// </summary>
        internal sealed class SilentUIProvider : ITicketProcessingUIProvider
        {
            public void HandleTicketProcessingEvent(object sender, TicketProcessingEventArgsBase args) { }

            public void PushParent(Form parentForm) { }

            public void PopParent() { }
        }

        /// <summary>
        /// Sells one keycard day pass and produces it on a simulated coder the manager's ticket handler drives.
        /// </summary>
        private static TicketProcessingResult SellAndProduce(SalesServiceManager manager, CatalogContext catalog,
            CreatePermissionAlgorithm algorithm, out Order order, out TicketItem ticketItem)
        {
            var ticketHandlerConfig = new TicketHandlerConfig("Coder", "Coder Ticket Handler", new CoderSimulatorConfig("Coder", "simulated coder"));
            // The handler is removed in finally, so the manager does not keep it when production
            // throws.
            TicketHandler ticketHandler = manager.AddTicketHandler(ticketHandlerConfig, new SilentUIProvider());
            try
            {
                return SellAndProduce(manager, catalog, ticketHandler, algorithm, out order, out ticketItem);
            }
            finally
            {
                manager.RemoveTicketHandler(ticketHandler);
            }
        }

        /// <summary>
        /// Sells one keycard day pass and produces it on the given ticket handler's coder, once it is ready.
        /// </summary>
        internal static TicketProcessingResult SellAndProduce(SalesServiceManager manager, CatalogContext catalog, TicketHandler ticketHandler,
            CreatePermissionAlgorithm algorithm, out Order order, out TicketItem ticketItem)
        {
            // Fails the test if the coder is not initialized within 15000 ms; this check runs
            // before any order is made.
            Assert.True(ticketHandler.CodingDevice.WaitUntilInitialized(15000));

            order = manager.CreateOrder(DateTime.Now, true);
            var orderItem = (TicketOrderItem)manager.AddOrderItem(order, catalog.Catalog.GetProduct(KeycardDayPassId),
                new Quantity(1m, QuantityUnit.ItemQuantityUnit), DateTime.Today, false, false, false, true);
            // The media type is set before the ticket items are read. Single requires exactly one
            // ticket item for a quantity of one.
            orderItem.TicketMediaType = TicketMediaType.Keycard;
            ticketItem = orderItem.GetTicketItems().Single();

            // Turns off cancel confirmation and sets a 5000 ms manual removal timeout; the
            // permission algorithm is the caller's choice.
            var settings = new ProduceTicketSettings(TicketPosition.Tray1)
            {
                ConfirmCancelation = false,
                ManualRemoveTimeout = 5000,
                CreatePermissionAlgorithm = algorithm
            };
            return ticketHandler.ProduceTicketItem(order, ticketItem, settings, DateTime.Now, null,
                new TicketProcessingContext(TicketProcessingActivity.ProduceTicket));
        }

        [Fact]
        public void SellsProducesAKeycardOnTheSimulatedCoderAndBooksIt()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                SalesServiceManager manager = ssm.Manager;

                TicketProcessingResult result = SellAndProduce(manager, ssm.Catalog, CreatePermissionAlgorithm.ServerOnly, out Order order, out TicketItem ticketItem);

                Assert.Equal(DialogResult.OK, result.DialogResult);
                Assert.NotNull(ticketItem.Identification);
                // Identifications are compared as strings, so equal values match even when the
                // objects differ.
                Assert.Equal(result.DataCarrier.Identification.ToString(), ticketItem.Identification.ToString());
                PermissionData permission = ticketItem.Permission;
                Assert.NotNull(permission);
                // The permission is the one the back office created for the keycard day pass of the catalog's contractor.
                Guid contractorId = manager.GetContractorIdForProduct(KeycardDayPassId);
                Assert.Equal(ssm.CatalogInfo.Contractor.Id, contractorId);
                // Reading the permission back by serial number and contractor shows that it exists
                // on the back office, not only on the ticket.
                Assert.Equal(permission.SerialNumber, manager.GetPermissionInfo(permission.SerialNumber, contractorId, 10000).SerialNumber);

                // Booked after the production, as the cash desk does: the back office keeps the ticket with its permission.
                BookOrderResultData booking = manager.BookOrder(order);

                Order booked = manager.GetOrder(booking.OrderId);
                // The booked order holds exactly one ticket order item with one ticket item, and
                // that item keeps the permission's serial number.
                TicketItem bookedTicketItem = ((TicketOrderItem)booked.OrderItems.Single()).GetTicketItems().Single();
                Assert.Equal(permission.SerialNumber, bookedTicketItem.PermissionSerialNumber);
            }
        }

        [Fact]
        public void ProducesAKeycardWhenTheCallerChoosesTheTicketCodingModeAlgorithm()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                // Only the production result and the ticket item are checked here; the order is
                // discarded.
                TicketProcessingResult result = SellAndProduce(ssm.Manager, ssm.Catalog, CreatePermissionAlgorithm.TicketCodingMode, out Order _, out TicketItem ticketItem);

                Assert.Equal(DialogResult.OK, result.DialogResult);
                Assert.NotNull(ticketItem.Permission);
            }
        }

        [Fact]
        public void MakesThePermissionOnTheClientAndQueuesItWhileThePermissionServiceIsUnreachable()
        {
            // A fresh temporary folder for this manager's files, removed again in finally.
            string directory = Path.Combine(Path.GetTempPath(), "ssm-tp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                SalesServiceManagerConfig config = SalesServiceManagerFixture.CreateConfig(_backOffice,
                    SalesServiceManagerFixture.User, SalesServiceManagerFixture.Password, directory);
                // Offline mode lets the manager carry on when a service can't be reached.
                config.SupportOfflineMode = true;
                // A port nothing listens on: the permission service can't be reached.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                // Port 0 makes the OS pick a free port. The listener stops at once, which leaves
                // that port closed.
                int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // Only the address changes; the configured authentication is kept.
                config.PermissionServiceDescriptor = new ServiceDescriptor(new Uri("http://127.0.0.1:" + closedPort + "/permissions"),
                    config.PermissionServiceDescriptor.Authentication, 5000);

                using (var manager = new SalesServiceManager(config))
                {
                    Assert.True(manager.Logon(false).Successful);
                    CatalogContext catalog = manager.LoadCatalog(manager.GetCatalogInfos().First());
                    // Supplies serial number 4711 whenever the manager asks for one, which is why
                    // the client-made permission is expected as "4711".
                    manager.PermissionSerialNumberRequested += (sender, e) => e.PermissionSerialNumber = 4711;
                    var added = new List<Type>();
                    // Records the entry type of each offline data entry, in the order the entries
                    // are added.
                    manager.OfflineDataAdded += (sender, e) => added.Add(e.Entry.OfflineDataEntryType);

                    TicketProcessingResult result = SellAndProduce(manager, catalog, CreatePermissionAlgorithm.ServerWithOfflineCapability, out Order order, out TicketItem ticketItem);

                    Assert.Equal(DialogResult.OK, result.DialogResult);
                    Assert.Equal("4711", ticketItem.Permission.SerialNumber);
                    // The permission carries exactly one identification, the one of the carrier
                    // just coded.
                    Assert.Equal(result.DataCarrier.Identification.ToString(), ticketItem.Permission.Identifications.Single().ToString());
                    // Queued for the back office to create when it is reached again.
                    Assert.Equal(new[] { typeof(CreatePermissionOfflineDataEntry) }, added.ToArray());
                    // The failed call to the permission service leaves the manager in offline
                    // mode.
                    Assert.True(manager.InOfflineMode);
                }
            }
            finally
            {
                try
                {
                    // An IOException while deleting is swallowed, so cleanup never fails the test.
                    Directory.Delete(directory, true);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
