/*
 * Wraps an order for a pickup dialog, computing display strings, the earliest valid-from date and
 * a produced-ticket count once in the constructor. Only Completion and Selected can change
 * afterwards, and each raises PropertyChanged when set so bound views refresh.
 */
using System;
using System.ComponentModel;

using TorvoZo.Oss.Orders;
using TorvoZo.OposWpfCustomControls.Properties;

namespace TorvoZo.OposWpfCustomControls.ViewModels
{
    public class PickupOrderVM : INotifyPropertyChanged
    {
        private int _completion;
        private bool _selected;

        public string ResStr_Order
        {
            get { return Resources.PickupDlg_OrderLabel; }
        }

        public string ResStr_Produced
        {
            get { return Resources.PickupDlg_Produced; }
        }

        public string ConfirmationNumber { get; private set; }

        public TorvoZo.Oss.Orders.Order Order { get; private set; }

        public string OrderDate { get; private set; }

        public string OrderPrice { get; private set; }

        public string OrderContact { get; private set; }

        public DateTime ValidFrom { get; private set; }

        public int TicketCount { get; private set; }

        /// <summary>
        /// Returns an empty string while ValidFrom holds the DateTime.MaxValue marker, which
        /// happens when the order has no assigned ticket items, so the view shows a blank instead
        /// of that date.
        /// </summary>
        public string ValidFromString
        {
            get
            {
                if (ValidFrom == DateTime.MaxValue)
                {
                    return "";
                }
                return ValidFrom.ToShortDateString();
            }
        }

        /// <summary>
        /// The event fires on every set, even when the value is unchanged.
        /// </summary>
        public int Completion
        {
            get { return _completion; }
            set
            {
                _completion = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Completion"));
            }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        public PickupOrderVM(TorvoZo.Oss.Orders.Order order, string contact, bool selected)
        {
            Order = order;
            ValidFrom = GetEarliestValidFromDate(order);
            ConfirmationNumber = order.ConfirmationNumber;
            Selected = selected;
            OrderPrice = order.Price.ToString();
            OrderContact = contact;
            OrderDate = order.Date.ToShortDateString();
            // A ticket counts as produced when its Identification is non-null; for example,
            // top-level items with 3 and 2 assigned tickets, 4 of them identified, give Completion
            // 4, while TicketCount is taken from the order's total.
            var ticketsProducedCount = 0;
            if (order != null)
            {
                foreach (var level1 in order.TotalTicketItems)
                {
                    foreach (TorvoZo.Oss.Orders.TicketItem level2 in level1.AssignedTicketItems)
                    {
                        if (level2.Identification != null)
                        {
                            ticketsProducedCount++;
                        }
                    }
                }
            }
            Completion = ticketsProducedCount;
            TicketCount = order.TotalTicketItemsCount;
        }

        /// <summary>
        /// Keeps the smallest ValidFrom among the parent order items of all assigned tickets;
        /// starting from DateTime.MaxValue means an order without assigned tickets returns
        /// MaxValue.
        /// </summary>
        public static DateTime GetEarliestValidFromDate(TorvoZo.Oss.Orders.Order order)
        {
            DateTime result = DateTime.MaxValue;
            foreach (TorvoZo.Oss.Orders.TicketItemBase level1 in order.TotalTicketItems)
            {
                foreach (TorvoZo.Oss.Orders.TicketItem assignedTicket in level1.AssignedTicketItems)
                {
                    if (assignedTicket.ParentTicketOrderItem.ValidFrom < result)
                    {
                        result = assignedTicket.ParentTicketOrderItem.ValidFrom;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Raised with the property name as a string, which must match the property name for
        /// bindings to update.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
