/*
 * Holds a finished order for the basket control's recent-transactions list. The constructor sets
 * every value once, and the private setters keep them unchanged afterwards. ToString gives the
 * one-line text the list box shows for the order.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.ShoppingBasketControl
{
    /// <summary>
    /// An order finished at this cash desk, as the list of recent transactions shows it.
    /// </summary>
    public class OrderVM
    {
        public OrderVM(Guid orderId, string priceText, DateTime orderDate, string confirmationNumber, List<ShoppingBasketVM> items)
        {
            OrderId = orderId;
            PriceText = priceText;
            OrderDate = orderDate;
            ConfirmationNumber = confirmationNumber;
            Items = items;
        }

        public Guid OrderId { get; private set; }

        public string PriceText { get; private set; }

        public DateTime OrderDate { get; private set; }

        public string ConfirmationNumber { get; private set; }

        public List<ShoppingBasketVM> Items { get; private set; }

        public override string ToString()
        {
            // Uses the culture's short time pattern and puts two spaces between parts, so an order
            // at 14:05 reads "14:05  <confirmation>  <price>".
            return OrderDate.ToString("t") + "  " + ConfirmationNumber + "  " + PriceText;
        }
    }
}
