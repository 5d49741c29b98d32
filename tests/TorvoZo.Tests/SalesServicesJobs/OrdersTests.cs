/*
 * Reservation and pending-order flows against the shared back office. Each test uses one
 * SalesServiceManagerFixture, created in the constructor and disposed after the test. A
 * reservation is booked, found by its confirmation number, committed, and then no longer listed as
 * reserved. A pending order is booked as a separate copy that carries the server's ids while the
 * cash desk's own order keeps empty ids; the copy is then committed to Booked.
 */
using System;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    /// <summary>
    /// Reservations and pending orders through <see cref="TorvoZo.Oss.SalesServices.SalesServiceManager"/> as the cash desk calls it, against
    /// the back-office stand-in.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class OrdersTests : IDisposable
    {
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");

        private readonly SalesServiceManagerFixture _ssm;

        public OrdersTests(BackOfficeFixture backOffice)
        {
            _ssm = new SalesServiceManagerFixture(backOffice);
        }

        public void Dispose()
        {
            _ssm.Dispose();
        }

        [Fact]
        public void ReservesAnOrderAndPicksItUp()
        {
            var manager = _ssm.Manager;
            Order order = manager.CreateOrder(DateTime.Now, true);
            manager.AddOrderItem(order, _ssm.Catalog.Catalog.GetProduct(KeycardDayPassId), new Quantity(1m, QuantityUnit.ItemQuantityUnit), DateTime.Today, false, false, false, true);

            // BookReservedOrder returns the reservation id and also writes it and a confirmation
            // number onto order, as the next assertions show.
            Guid reservationId = manager.BookReservedOrder(order);

            Assert.Equal(reservationId, order.Id);
            Assert.False(String.IsNullOrEmpty(order.ConfirmationNumber));
            // At the pick-up: the reservation found by its confirmation number, then booked.
            var search = new AllReservedOrdersSearchCriteria { ConfirmationNumber = order.ConfirmationNumber };
            // Single fails if the confirmation number matches more than one reservation.
            Order reservation = Assert.Single(manager.GetAllReservedOrders(search, true));
            Assert.Equal(reservationId, reservation.Id);
            Assert.True(reservation.IsCreatedAsReservation);
            Assert.Equal(order.OrderItems.Single().Id, reservation.OrderItems.Single().Id);
            Assert.Equal(SalesStatus.Reserved, reservation.OrderItems.Single().SalesStatus);

            manager.CommitReservedOrder(reservation);

            // Once committed, the reservation leaves the reserved list and its item becomes Booked
            // under the same order id.
            Assert.Empty(manager.GetAllReservedOrders(search, true));
            Assert.Equal(SalesStatus.Booked, manager.GetOrder(reservationId).OrderItems.Single().SalesStatus);
        }

        [Fact]
        public void BooksAPendingOrderAsACopyAndLeavesTheCashDesksIdsForItToApply()
        {
            var manager = _ssm.Manager;
            Order order = manager.CreateOrder(DateTime.Now, true);
            manager.AddOrderItem(order, _ssm.Catalog.Catalog.GetProduct(KeycardDayPassId), new Quantity(1m, QuantityUnit.ItemQuantityUnit), DateTime.Today, false, false, false, true);
            // Sort orders are the key for matching the booked copy's items back to the cash desk's
            // items, so they must be set before booking.
            order.SetSortOrder();

            // The result is a new Order, while the order passed in keeps its empty ids, as
            // asserted below.
            Order pending = manager.BookPendingOrder(order);

            Assert.True(pending.IsPendingOrder);
            Assert.NotEqual(Guid.Empty, pending.Id);
            var bookedItem = Assert.IsType<TicketOrderItem>(pending.OrderItems.Single());
            Assert.Equal(SalesStatus.Pending, manager.GetOrder(pending.Id).OrderItems.Single().SalesStatus);
            // The copy carries the item id the back office stored.
            Assert.Equal(manager.GetOrder(pending.Id).OrderItems.Single().Id, bookedItem.Id);
            // The cash desk applies the ids by sort order onto its own items, whose ticket items must still be new.
            Assert.Equal(Guid.Empty, order.Id);
            Assert.All(((TicketOrderItem)order.OrderItems.Single()).GetTicketItems(), t => Assert.Equal(Guid.Empty, t.Id));
            Assert.Equal(order.OrderItems.Single().SortOrder, bookedItem.SortOrder);

            // The commit is made on the pending copy, not on the cash desk's order.
            CommitPendingOrderResultData committed = manager.CommitPendingOrder(pending);

            Assert.False(String.IsNullOrEmpty(committed.ConfirmationNumber));
            Assert.Equal(SalesStatus.Booked, manager.GetOrder(pending.Id).OrderItems.Single().SalesStatus);
        }
    }
}
