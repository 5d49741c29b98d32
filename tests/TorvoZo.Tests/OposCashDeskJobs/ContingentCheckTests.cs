using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Opos.ContingentService;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;
using Resources = TorvoZo.OposCashDesk.Properties.Resources;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// A product of the back-office stand-in sold against the places of a contingent system ("Ski school morning": contingent
    /// system 1, service SKISCHOOL), which the desk's <see cref="ContingentManager"/> asks at the address, user and password the
    /// point of sale's properties name (<c>ContingentSystemLink_1</c>...): the contingent system stand-in of the back-office fixture.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class ContingentCheckTests
    {
        private static readonly Guid SkiSchoolMorningId = new Guid("55555555-6666-4777-8888-999999999904");

        private readonly BackOfficeFixture _backOffice;

        public ContingentCheckTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        /// <summary>
        /// At the main window: "Ski school morning", a piece for the adult row, Buy: the keycard is produced and the order booked,
        /// its place booked at the contingent system (the booking unused), where the day has one place less.
        /// </summary>
        [Fact]
        public void SkiSchoolMorningForAnAdultBought_IsProducedBookedAndItsPlaceBooked()
        {
            int places = PlacesLeftToday();
            CashDesk.SellAtTheMainWindow(_backOffice, window =>
            {
                OrderPanelTests.Pick(window, "Ski school morning");
                OrderPanelTests.AddOne(window, "Adult");
            }, sold =>
            {
                TicketItem keycard = Assert.Single(sold.TotalTicketItems.SelectMany(item => item.AssignedTicketItems).Cast<TicketItem>());
                Assert.NotNull(keycard.Identification);
                Assert.Equal("Ski school morning", Assert.Single(OrderPanelTests.BookedOrderOf(_backOffice, keycard).OrderItems).ProductName);
                Assert.Equal("Unused", ContingentSystem().GetBookingStatus(keycard.GetContingentBookingIdAttributeValue()).Status);
                Assert.Equal(places - 1, PlacesLeftToday());
            });
        }

        /// <summary>A line asking for more places than the day has left is refused before any is reserved, naming those left.</summary>
        [Fact]
        public void MorePlacesThanLeft_AreRefusedNamingThoseLeft()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                int places = PlacesLeftToday();
                Order order = ssm.Manager.CreateOrder(DateTime.Now, true);
                OrderItem orderItem = ssm.Manager.AddOrderItem(order, ssm.Catalog.Catalog.GetProduct(SkiSchoolMorningId),
                    new Quantity(places + 1, QuantityUnit.ItemQuantityUnit), DateTime.Today, false, false, false, true);
                TicketOrderItem contingentItem = Assert.Single(orderItem.GetContingentTicketOrderItems());

                var dialogs = new List<string>();
                bool reserved;
                using (CashDesk.CloseDialogsOf(null, dialogs))
                    reserved = ContingentManager.ReserveContingentTicketOrderItem(contingentItem, DateTime.Today, ssm.Manager);

                Assert.False(reserved);
                Assert.Contains(string.Format(Resources.VintageOpos_NotEnoughProductsAvailableForTimePeriod, places), Assert.Single(dialogs));
                Assert.Equal(places, PlacesLeftToday());
            }
        }

        /// <summary>The contingent system of the fixture, as the desk's user there (Data/Contingents.xml).</summary>
        private ContingentServiceClient ContingentSystem()
        {
            return new ContingentServiceClient(_backOffice.ContingentSystem.Address.AbsoluteUri, "valley", "snowflake");
        }

        private int PlacesLeftToday()
        {
            return ContingentSystem().GetAvailableProductContingent("SKISCHOOL", DateTime.Today, DateTime.MaxValue).Products.Single().Contingent;
        }
    }
}
