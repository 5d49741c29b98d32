using System;
using System.Linq;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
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
    public sealed class TicketProductionTests : IDisposable
    {
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");

        private readonly SalesServiceManagerFixture _ssm;

        public TicketProductionTests(BackOfficeFixture backOffice)
        {
            _ssm = new SalesServiceManagerFixture(backOffice);
        }

        public void Dispose()
        {
            _ssm.Dispose();
        }

        private sealed class SilentUIProvider : ITicketProcessingUIProvider
        {
            public void HandleTicketProcessingEvent(object sender, TicketProcessingEventArgsBase args) { }

            public void PushParent(Form parentForm) { }

            public void PopParent() { }
        }

        [Fact]
        public void SellsProducesAKeycardOnTheSimulatedCoderAndBooksIt()
        {
            SalesServiceManager manager = _ssm.Manager;
            var ticketHandlerConfig = new TicketHandlerConfig("Coder", "Coder Ticket Handler", new CoderSimulatorConfig("Coder", "simulated coder"));
            TicketHandler ticketHandler = manager.AddTicketHandler(ticketHandlerConfig, new SilentUIProvider());
            Assert.True(ticketHandler.CodingDevice.WaitUntilInitialized(15000));

            Order order = manager.CreateOrder(DateTime.Now, true);
            var orderItem = (TicketOrderItem)manager.AddOrderItem(order, _ssm.Catalog.Catalog.GetProduct(KeycardDayPassId),
                new Quantity(1m, QuantityUnit.ItemQuantityUnit), DateTime.Today, false, false, false, true);
            orderItem.TicketMediaType = TicketMediaType.Keycard;
            TicketItem ticketItem = orderItem.GetTicketItems().Single();

            // The simulated coder's keycards are of another vendor than TorvoZo's keytix.
            var settings = new ProduceTicketSettings(TicketPosition.Tray1) { ConfirmCancelation = false, ManualRemoveTimeout = 5000, CheckTorvozoKeytixOnly = false };
            TicketProcessingResult result = ticketHandler.ProduceTicketItem(order, ticketItem, settings, DateTime.Now, null,
                new TicketProcessingContext(TicketProcessingActivity.ProduceTicket));

            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.NotNull(ticketItem.Identification);
            Assert.Equal(result.DataCarrier.Identification.ToString(), ticketItem.Identification.ToString());
            PermissionData permission = ticketItem.Permission;
            Assert.NotNull(permission);
            // The permission is the one the back office created for the keycard day pass of the catalog's contractor.
            Guid contractorId = manager.GetContractorIdForProduct(KeycardDayPassId);
            Assert.Equal(_ssm.CatalogInfo.Contractor.Id, contractorId);
            Assert.Equal(permission.SerialNumber, manager.GetPermissionInfo(permission.SerialNumber, contractorId, 10000).SerialNumber);

            // Booked after the production, as the cash desk does: the back office keeps the ticket with its permission.
            BookOrderResultData booking = manager.BookOrder(order);

            Order booked = manager.GetOrder(booking.OrderId);
            TicketItem bookedTicketItem = ((TicketOrderItem)booked.OrderItems.Single()).GetTicketItems().Single();
            Assert.Equal(permission.SerialNumber, bookedTicketItem.PermissionSerialNumber);
        }
    }
}
