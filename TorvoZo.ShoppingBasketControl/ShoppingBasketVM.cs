/*
 * Holds the display data for one basket line, filled once through the constructor and read through
 * getters, with only ContingentProduct settable afterwards. ToString turns the stored values into
 * the multi-line text of the line. The order item is kept as a plain object and is not read here.
 */
using System.Collections.Generic;

namespace TorvoZo.ShoppingBasketControl
{
    /// <summary>
    /// One line of the shopping basket as the control shows it: the order item it stands for, its
    /// texts, quantity, ticket medium and how far its production has come.
    /// </summary>
    public class ShoppingBasketVM
    {
        public enum TicketMediaTypes
        {
            none,
            Card,
            ContactLess,
            BarCode,
            ElectronicTicket,
            ElectronicTicketContingent
        }

        public enum OrderItemProductionState
        {
            None,
            NoTicket,
            WaitingForPayment,
            ReserveRequested,
            Production,
            ProducedBooked
        }

        /// <summary>
        /// Values are stored as given, with no range or consistency checks between them.
        /// </summary>
        public ShoppingBasketVM(object orderItem, string productName, List<string> additionalProducts, string consumerCategory,
            string comment, string price, uint quantity, uint ticketCount, OrderItemProductionState state,
            TicketMediaTypes ticketMediaType, uint producedCount, bool first)
        {
            OrderItem = orderItem;
            ProductName = productName;
            // A null list is replaced with an empty one, so ToString can loop over
            // AdditionalProducts without a null check.
            AdditionalProducts = additionalProducts ?? new List<string>();
            ConsumerCategory = consumerCategory;
            Comment = comment;
            Price = price;
            Quantity = quantity;
            TicketCount = ticketCount;
            State = state;
            TicketMediaType = ticketMediaType;
            ProducedCount = producedCount;
            First = first;
        }

        public object OrderItem { get; private set; }

        public string ProductName { get; private set; }

        public List<string> AdditionalProducts { get; private set; }

        public string ConsumerCategory { get; private set; }

        public string Comment { get; private set; }

        public string Price { get; private set; }

        public uint Quantity { get; private set; }

        public uint TicketCount { get; private set; }

        public OrderItemProductionState State { get; private set; }

        public TicketMediaTypes TicketMediaType { get; private set; }

        public uint ProducedCount { get; private set; }

        /// <summary>
        /// The line production works on now.
        /// </summary>
        public bool First { get; private set; }

        /// <summary>
        /// The only property with a public setter. The constructor does not set it, so it stays
        /// null until assigned and adds nothing to ToString before then.
        /// </summary>
        public string ContingentProduct { get; set; }

        /// <summary>
        /// The line's text: quantity, product, category, comment and contingent, then the
        /// additional products, then the production progress while producing.
        /// </summary>
        public override string ToString()
        {
            // Example: quantity 2, product Day pass and category Adult give "2 Day pass - Adult";
            // null or empty optional parts add nothing.
            string text = Quantity + " " + ProductName;
            if (!string.IsNullOrEmpty(ConsumerCategory))
                text += " - " + ConsumerCategory;
            if (!string.IsNullOrEmpty(Comment))
                text += " (" + Comment + ")";
            if (!string.IsNullOrEmpty(ContingentProduct))
                text += " [" + ContingentProduct + "]";
            // Each additional product goes on its own line, indented two spaces.
            foreach (string additionalProduct in AdditionalProducts)
                text += "\n  " + additionalProduct;
            // Progress shows only in the Production state, as produced count over ticket count;
            // three of five tickets done gives "3/5".
            if (State == OrderItemProductionState.Production)
                text += "\n  " + ProducedCount + "/" + TicketCount;
            return text;
        }
    }
}
