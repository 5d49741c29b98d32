using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");

        private readonly BackOfficeFixture _backOffice;

        public ReservationTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        /// <summary>
        /// What the WinForms context of the program's UI thread gives a worker started there: its reports run on the
        /// window's thread. Mono's own context marshals every post to the one thread that first touched the class, and
        /// Mono's web requests continue on the calling thread's context (a blocking service call made under a window
        /// context never ends), so this context is current only while the worker starts: as a view of the document
        /// it takes over when the desk locks itself just before.
        /// </summary>
        private sealed class WindowContext : SynchronizationContext, IVintageOposView
        {
            private readonly Control _window;

            public WindowContext(Control window)
            {
                _window = window;
                // A shown window has its handle; this one is never shown (CreateControl makes none for a hidden form).
                if (!_window.IsHandleCreated)
                    _window.Handle.ToString();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _window.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _window.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public void UpdateView(UpdateHint hint)
            {
                if (hint == UpdateHint.LockCashdeskBeforeProduction)
                    SetSynchronizationContext(this);
            }
        }

        [Fact]
        public void ReservesTheBasket_ThenPicksTheReservationUp()
        {
            InstallPickupReceiptTemplate();
            DeskForm form = CashDesk.Boot(_backOffice);
            var dialogs = new List<string>();
            var completions = new List<CashDeskControllerEventArgs>();
            SynchronizationContext testContext = SynchronizationContext.Current;
            try
            {
                form.Doc.AddView(new WindowContext(form));
                var controller = (DeskController)CashDeskEngine.Instance.Controller;
                controller.OnProductionCompletedNotify += (sender, e) => completions.Add(e);

                SalesServiceManager manager = SalesServiceManagerController.SalesServiceManager;
                Order order = manager.CreateOrder(DateTime.Now, true);
                manager.AddOrderItem(order, manager.GetProduct(KeycardDayPassId), new Quantity(1m, QuantityUnit.ItemQuantityUnit),
                    DateTime.Today, false, false, false, true);
                // A local sale asks the basket's window for its contacts (the WPF window, which can't open here);
                // a basket handed in remotely is reserved as it stands.
                controller.FillShoppingBasketRemote(order, false);
                CashDeskControllerEventArgs reservedAtTheDesk = RunToItsEnd(form, dialogs, completions, () => form.Doc.StartProduction(true, true));
                Assert.False(string.IsNullOrEmpty(reservedAtTheDesk.OrderX.ConfirmationNumber));

                // The pick-up dialog's search: open reservations under the confirmation number the customer tells.
                var criteria = new AllReservedOrdersSearchCriteria { RestrictToOwnSalesChannel = false, ConfirmationNumber = reservedAtTheDesk.OrderX.ConfirmationNumber };
                criteria.SalesStatus.Add(SalesStatus.Reserved);
                Order reserved = Assert.Single(manager.GetAllReservedOrders(criteria, true));
                Assert.True(reserved.IsCreatedAsReservation);
                Assert.Equal(SalesStatus.Reserved, Assert.Single(reserved.OrderItems).SalesStatus);

                // As the pick-up button hands the chosen reservation to the basket; the cashier then produces it.
                controller.FillShoppingBasketRemote(reserved, true);
                Assert.True(form.Doc.ShoppingBasketContainsPickupReservation);
                RunToItsEnd(form, dialogs, completions, form.Doc.ProduceAndBookOrder);

                using (var ssm = new SalesServiceManagerFixture(_backOffice))
                {
                    OrderItem item = Assert.Single(ssm.Manager.GetOrder(reserved.Id).OrderItems);
                    Assert.Equal(KeycardDayPassId, item.ProductId);
                    Assert.Equal(SalesStatus.Booked, item.SalesStatus);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
                CashDesk.Close(form);
            }
        }

        /// <summary>
        /// The reservation's end prints the pick-up receipt, whose template the desk takes from the machine's common
        /// application data folder (under Mono /usr/share/Torvozo/OposCashDesk, shared by every run on the machine), else
        /// from beside the program (here the test host): without it the receipt throws in the worker's completion, which
        /// the window's invoke swallows, and the end never comes. It is put there as a desk's installation has it and
        /// left there: taken away again, it would be missing from another run's reservation under way.
        /// </summary>
        private static void InstallPickupReceiptTemplate()
        {
            string folder = System.IO.Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), "Receipt");
            string template = System.IO.Path.Combine(folder, "ReceiptPickUp.xsl");
            if (System.IO.File.Exists(template))
                return;
            System.IO.Directory.CreateDirectory(folder);
            // Moved in whole, as another run may read it meanwhile.
            string part = template + "." + Guid.NewGuid().ToString("N");
            System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(typeof(ReservationTests).Assembly.CodeBase).LocalPath), "Receipt", "ReceiptPickUp.xsl"), part);
            try
            {
                System.IO.File.Move(part, template);
            }
            catch (System.IO.IOException)
            {
                // Another run put it there first.
                System.IO.File.Delete(part);
            }
        }

        /// <summary>Starts the desk's worker as the window does and pumps the window until the controller hears its end,
        /// the cashier taking the shift payment; the end, done.</summary>
        private static CashDeskControllerEventArgs RunToItsEnd(DeskForm form, List<string> dialogs, List<CashDeskControllerEventArgs> completions, Action start)
        {
            SynchronizationContext testContext = SynchronizationContext.Current;
            int before = completions.Count;
            using (CashDesk.CloseDialogsOf(form, dialogs, CashDesk.PayAtTheDesk))
            {
                start();
                SynchronizationContext.SetSynchronizationContext(testContext);
                DateTime end = DateTime.UtcNow.AddMinutes(2);
                while (completions.Count == before && DateTime.UtcNow < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            Assert.True(completions.Count == before + 1, "the worker didn't end: " + string.Join(" | ", dialogs));
            CashDeskControllerEventArgs completed = completions[before];
            Assert.True(CashDeskControllerEventArgs.Status.ProductionDone == completed.StatusX, string.Join(" | ", dialogs));
            return completed;
        }
    }
}
