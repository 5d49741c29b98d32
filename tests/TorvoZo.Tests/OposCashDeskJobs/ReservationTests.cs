/*
 * Three tests run the booted desk's reservation flow against the back-office fixture shared by the
 * "BackOffice" collection. Each installs the pick-up receipt template and gets a DeskForm. It
 * attaches a window context as a view of the document and collects every production-completed
 * event into a list. It then builds a one-item order on the static SalesServiceManager and hands
 * it to the basket remotely before starting production as a reservation. CashDesk.RunToItsEnd, or
 * a polling loop, drives each run while dialogs are closed and recorded. Every test restores the
 * test's SynchronizationContext before closing the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// An order reserved at the booted desk (the document's <see cref="VintageOposDoc.StartProduction"/> for a
    /// reservation -> <see cref="OposCashDeskBaseForm.StartReservation"/> -> the window's reservation worker) against
    /// the back-office stand-in, then picked up and produced there (the production worker commits the reservation).
    /// </summary>
    [Collection("BackOffice")]
    public sealed class ReservationTests
    {
        /// <summary>
        /// The one product every test orders, and the product id checked once the reservation is
        /// booked.
        /// </summary>
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");

        /// <summary>
        /// Injected by xUnit through the collection, so all three tests share one back office.
        /// </summary>
        private readonly BackOfficeFixture _backOffice;

        public ReservationTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void ReservesTheBasket_ThenPicksTheReservationUp()
        {
            // The reservation's end prints the pick-up receipt.
            CashDesk.InstallReceiptTemplate("ReceiptPickUp.xsl");
            // Boot leaves the desk set up to sell; the third test uses CreateForm instead and does
            // the setup itself.
            DeskForm form = CashDesk.Boot(_backOffice);
            var dialogs = new List<string>();
            var completions = new List<CashDeskControllerEventArgs>();
            // Captured before the form's work runs, because creating WinForms controls can install
            // a WinForms context on this thread; the finally block puts this one back.
            SynchronizationContext testContext = SynchronizationContext.Current;
            try
            {
                form.Doc.AddView(new CashDesk.WindowContext(form));
                var controller = (DeskController)CashDeskEngine.Instance.Controller;
                // Each end of a reservation or production adds one entry; both the runs and the
                // polling loop below count these.
                controller.OnProductionCompletedNotify += (sender, e) => completions.Add(e);

                SalesServiceManager manager = SalesServiceManagerController.SalesServiceManager;
                Order order = manager.CreateOrder(DateTime.Now, true);
                manager.AddOrderItem(order, manager.GetProduct(KeycardDayPassId), new Quantity(1m, QuantityUnit.ItemQuantityUnit),
                    DateTime.Today, false, false, false, true);
                // A basket handed in remotely is reserved as it stands.
                controller.FillShoppingBasketRemote(order, false);
                // RunToItsEnd returns the event that ended the run; a non-empty confirmation
                // number on its order shows the back office took the reservation.
                CashDeskControllerEventArgs reservedAtTheDesk = CashDesk.RunToItsEnd(form, dialogs, completions, () => form.Doc.StartProduction(true, true));
                Assert.False(string.IsNullOrEmpty(reservedAtTheDesk.OrderX.ConfirmationNumber));

                // The pick-up dialog's search: open reservations under the confirmation number the customer tells.
                var criteria = new AllReservedOrdersSearchCriteria { RestrictToOwnSalesChannel = false, ConfirmationNumber = reservedAtTheDesk.OrderX.ConfirmationNumber };
                // Only open reservations match, and Assert.Single then needs exactly one order
                // under this number.
                criteria.SalesStatus.Add(SalesStatus.Reserved);
                Order reserved = Assert.Single(manager.GetAllReservedOrders(criteria, true));
                Assert.True(reserved.IsCreatedAsReservation);
                // Until pick-up the item stays Reserved, not Booked.
                Assert.Equal(SalesStatus.Reserved, Assert.Single(reserved.OrderItems).SalesStatus);

                // As the pick-up button hands the chosen reservation to the basket; the cashier then produces it.
                controller.FillShoppingBasketRemote(reserved, true);
                // The second argument true made this basket a pick-up; the document must report it
                // as one before production.
                Assert.True(form.Doc.ShoppingBasketContainsPickupReservation);
                CashDesk.RunToItsEnd(form, dialogs, completions, form.Doc.ProduceAndBookOrder);

                // A separate manager reads the order again from the back office, so the status
                // checked is the stored one, not the desk's copy.
                using (var ssm = new SalesServiceManagerFixture(_backOffice))
                {
                    OrderItem item = Assert.Single(ssm.Manager.GetOrder(reserved.Id).OrderItems);
                    Assert.Equal(KeycardDayPassId, item.ProductId);
                    Assert.Equal(SalesStatus.Booked, item.SalesStatus);
                }
            }
            finally
            {
                // Restored before Close so the form closes, and later tests run, under the test's
                // context even when an assertion failed.
                SynchronizationContext.SetSynchronizationContext(testContext);
                CashDesk.Close(form);
            }
        }

        /// <summary>A reservation picked up at a desk without a printer: the worker fails, so the end is an error and the
        /// reservation stays open (not committed as if produced).</summary>
        [Fact]
        public void PickUpWithoutAPrinter_EndsInAnErrorAndLeavesTheReservationOpen()
        {
            CashDesk.InstallReceiptTemplate("ReceiptPickUp.xsl");
            DeskForm form = CashDesk.Boot(_backOffice);
            var dialogs = new List<string>();
            var completions = new List<CashDeskControllerEventArgs>();
            SynchronizationContext testContext = SynchronizationContext.Current;
            try
            {
                form.Doc.AddView(new CashDesk.WindowContext(form));
                var controller = (DeskController)CashDeskEngine.Instance.Controller;
                controller.OnProductionCompletedNotify += (sender, e) => completions.Add(e);
                SalesServiceManager manager = SalesServiceManagerController.SalesServiceManager;
                Order order = manager.CreateOrder(DateTime.Now, true);
                manager.AddOrderItem(order, manager.GetProduct(KeycardDayPassId), new Quantity(1m, QuantityUnit.ItemQuantityUnit),
                    DateTime.Today, false, false, false, true);
                controller.FillShoppingBasketRemote(order, false);
                Order reserved = CashDesk.RunToItsEnd(form, dialogs, completions, () => form.Doc.StartProduction(true, true)).OrderX;

                // Without the ticket handler the desk has nothing to produce the keycard with, so
                // the production worker fails.
                SalesServiceManagerController.RemoveTicketHandler(SalesServiceManagerController.TicketHandler);
                // The reservation is read back from the back office, so the basket holds its
                // stored state, with its item Reserved.
                controller.FillShoppingBasketRemote(manager.GetOrder(reserved.Id), true);
                using (CashDesk.CloseDialogsOf(form, dialogs))
                {
                    // Called directly rather than through RunToItsEnd, because this run is
                    // expected to end in an error.
                    form.Doc.ProduceAndBookOrder();
                    SynchronizationContext.SetSynchronizationContext(testContext);
                    // The reservation already added one completion, so waiting for a count of 2
                    // waits for the pick-up's end; messages are pumped for at most two minutes.
                    for (DateTime end = DateTime.UtcNow.AddMinutes(2); completions.Count < 2 && DateTime.UtcNow < end; Thread.Sleep(20))
                        System.Windows.Forms.Application.DoEvents();
                }

                // The last completion is the pick-up's.
                Assert.Equal(CashDeskControllerEventArgs.Status.ProductionError, completions.Last().StatusX);
                // Still Reserved: the failed worker did not commit the reservation.
                Assert.Equal(SalesStatus.Reserved, Assert.Single(manager.GetOrder(reserved.Id).OrderItems).SalesStatus);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
                CashDesk.Close(form);
            }
        }

        /// <summary>A reservation the back office can't book (its sales service not reachable): the desk shows the error and
        /// ends the reservation as failed, as a production that fails does, with no pick-up receipt.</summary>
        [Fact]
        public void AReservationTheBackOfficeDoesNotBook_EndsInAnError()
        {
            CashDesk.InstallReceiptTemplate("ReceiptPickUp.xsl");
            // Only created here, so the sales service address can be changed before the business
            // logic is set up.
            DeskForm form = CashDesk.CreateForm(_backOffice);
            // Port 0 lets the system pick a free loopback port; once the listener stops, nothing
            // listens there.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            TorvoZo.OposCashDesk.Properties.Settings.Default.SalesServiceUri = "http://127.0.0.1:" + closedPort + "/webservice/sc/v16/services/DTASalesServiceInterfacePort";
            var dialogs = new List<string>();
            var completions = new List<CashDeskControllerEventArgs>();
            SynchronizationContext testContext = SynchronizationContext.Current;
            try
            {
                using (CashDesk.CloseDialogsOf(form, dialogs))
                    Assert.True(SalesServiceManagerController.SetupBusinessLogic(form).IsSuccessful, string.Join(" | ", dialogs));
                // Boot would do this; here the document is given the manager that was just set up.
                form.Doc.SalesServiceManager = SalesServiceManagerController.SalesServiceManager;
                form.Doc.AddView(new CashDesk.WindowContext(form));
                var controller = (DeskController)CashDeskEngine.Instance.Controller;
                controller.OnProductionCompletedNotify += (sender, e) => completions.Add(e);
                SalesServiceManager manager = SalesServiceManagerController.SalesServiceManager;
                Order order = manager.CreateOrder(DateTime.Now, true);
                manager.AddOrderItem(order, manager.GetProduct(KeycardDayPassId), new Quantity(1m, QuantityUnit.ItemQuantityUnit),
                    DateTime.Today, false, false, false, true);
                controller.FillShoppingBasketRemote(order, false);
                // The run must end with ProductionError, as a failed production does.
                CashDesk.RunToItsEnd(form, dialogs, completions, () => form.Doc.StartProduction(true, true), null, CashDeskControllerEventArgs.Status.ProductionError);
                // Dialogs recorded with a "ReceiptView2" prefix would mean a receipt was shown.
                Assert.DoesNotContain(dialogs, d => d.StartsWith("ReceiptView2"));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
                CashDesk.Close(form);
            }
        }
    }
}
