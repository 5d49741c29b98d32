using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;
using Resources = TorvoZo.OposCashDesk.Properties.Resources;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The order panel's add and buy buttons (<see cref="VintageOposDoc.AddOrderToShoppingBasket"/>): refused on a basket
    /// that holds a picked-up reservation; at the main window booted against the back-office stand-in, a sale.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class OrderPanelTests
    {
        private readonly BackOfficeFixture _backOffice;

        public OrderPanelTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void AddAndBuy_OnAPickedUpReservation_AreRefused()
        {
            var doc = new VintageOposDoc(new OposClientSettings());
            var reservation = new Order(DateTime.Now, null, "PTC-1", null, "CONF-4711", Guid.Empty) { Id = Guid.NewGuid(), IsCreatedAsReservation = true };
            doc.ShoppingBasket = reservation;
            var dialogs = new List<string>();
            using (var window = new Form())
            using (var orderPanel = new OrderPanel { Doc = doc })
            {
                window.Controls.Add(orderPanel);
                window.Show();
                using (CashDesk.CloseDialogsOf(window, dialogs))
                {
                    ((Button)orderPanel.Controls.Find("buttonAddToShoppingBasket", true)[0]).PerformClick();
                    ((Button)orderPanel.Controls.Find("buttonBuy", true)[0]).PerformClick();
                }
            }

            Assert.Equal(2, dialogs.Count);
            Assert.All(dialogs, dialog => Assert.Contains(Resources.VintageOpos_AddToReservationError, dialog));
            Assert.Same(reservation, doc.ShoppingBasket);
            Assert.Equal(0, reservation.OrderItemsCount);
        }

        /// <summary>
        /// The main window shown and booted (its Shown) on its thread as the program's start leaves it, where a call waited
        /// for ends; the cashier picks "Day pass" and a piece for each of its two category rows, adds them to the basket, picks
        /// "Keycard day pass" and a piece, and buys: the order is booked at the back office with its keycard produced, its
        /// receipt names both products.
        /// </summary>
        [Fact]
        public void DayPassForAnAdultAndAChildAdded_KeycardDayPassBought_IsBookedProducedAndOnTheReceipt()
        {
            CashDesk.SellAtTheMainWindow(_backOffice, window =>
            {
                CallAndWaitOnTheWindowsThread(_backOffice.Host.UriOf("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort"));
                Pick(window, "Day pass");
                AddOne(window, "Adult");
                AddOne(window, "Child");
                Click(window, "buttonAddToShoppingBasket");
                Pick(window, "Keycard day pass");
                AddOne(window, "Adult");
            }, sold =>
            {
                // Its keycard produced; the back office has the order booked and finds it by the card, as reading the card does.
                TicketItem keycard = Assert.Single(sold.TotalTicketItems.SelectMany(item => item.AssignedTicketItems).Cast<TicketItem>());
                Assert.NotNull(keycard.Identification);
                Assert.Equal(new[] { "Day pass Adult", "Day pass Child", "Keycard day pass Adult" },
                    BookedOrderOf(_backOffice, keycard).OrderItems.Select(item => item.ProductName + " " + item.ConsumerCategory.DisplayName).OrderBy(name => name));
                string receipt = new StreamReader(CashDeskEngine.Instance.FetchReceipt(false)).ReadToEnd();
                Assert.Contains("Day pass", receipt);
                Assert.Contains("Keycard day pass", receipt);
            });
        }

        /// <summary>The order the back office has booked with the keycard, found by the card as reading the card does.</summary>
        internal static Order BookedOrderOf(BackOfficeFixture backOffice, TicketItem keycard)
        {
            using (var ssm = new SalesServiceManagerFixture(backOffice))
            {
                var criteria = new OrderSearchCriteria(new OrderPagingRequestData(10, 0, new OrderSortOrder(OrderSortOrderAttribute.Date, false)),
                    IdentificationHelper.CreateIdentificationSearchCriteria(keycard.Identification)) { RestrictToNormalOrders = false, RestrictToOwnSalesChannel = false };
                return Assert.Single(ssm.Manager.GetOrders(criteria, true).Orders);
            }
        }

        /// <summary>
        /// A request whose response is started on the window's thread and waited for there, as Mono's WCF client makes a
        /// service call of the window when the request's stream is ready at once: HttpWebRequest's await of the response
        /// continues on the thread's context; under a WinForms context the call times out.
        /// </summary>
        private static void CallAndWaitOnTheWindowsThread(Uri service)
        {
            var request = (HttpWebRequest)WebRequest.Create(service);
            request.Timeout = 10000;
            request.EndGetResponse(request.BeginGetResponse(null, null)).Close();
        }

        /// <summary>The cashier clicks the product's tile on its tab of the product panel.</summary>
        internal static void Pick(Form window, string product)
        {
            Button tile = ControlsOf(window).OfType<ImageButton>().Single(button => button.Text == product);
            var tab = (TabPage)tile.Parent.Parent;
            ((TabControl)tab.Parent).SelectedTab = tab;
            tile.PerformClick();
        }

        /// <summary>The cashier clicks the plus of the category's row in the order panel; the row takes it after a pause.</summary>
        internal static void AddOne(Form window, string consumerCategory)
        {
            Button plus = ControlsOf(window).OfType<Button>()
                .Single(button => button.Name == "buttonPlus" && ((OrderItem)button.Tag).ConsumerCategory.DisplayName == consumerCategory);
            var item = (OrderItem)plus.Tag;
            decimal quantity = item.Quantity.Number;
            plus.PerformClick();
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (item.Quantity.Number == quantity && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        internal static void Click(Form window, string button)
        {
            ((Button)window.Controls.Find(button, true).Single()).PerformClick();
        }

        internal static IEnumerable<Control> ControlsOf(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in ControlsOf(child))
                    yield return grandChild;
            }
        }
    }
}
