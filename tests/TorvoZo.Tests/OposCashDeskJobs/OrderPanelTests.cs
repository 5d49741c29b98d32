using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Orders;
using Xunit;
using Resources = TorvoZo.OposCashDesk.Properties.Resources;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The order panel's add and buy buttons (<see cref="VintageOposDoc.AddOrderToShoppingBasket"/>) on a basket that holds a
    /// picked-up reservation. (A sale itself asks the WPF main window for its contacts, which can't open under Mono.)
    /// </summary>
    public sealed class OrderPanelTests
    {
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
    }
}
