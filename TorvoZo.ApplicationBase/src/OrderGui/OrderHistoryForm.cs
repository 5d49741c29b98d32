using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TorvoZo.Oss.Orders;
using TorvoZo.ApplicationBase.PermissionHistoryGui;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesServices;
using System.Linq;

namespace TorvoZo.ApplicationBase.OrderGui
{
    /// <summary>
    /// A form for order history queries, reservation handling and order item cancelation
    /// </summary>
    public class OrderHistoryForm : Form
    {
        #region Members

        /// <summary>
        /// The service interface to be used for the NATS based ticket issuing
        /// </summary>
        private readonly SalesServiceManager _salesServiceManager;

        /// <summary>
        /// The last cancelled order
        /// </summary>
        private Order _lastCanceledOrder;

        /// <summary>
        /// The last canceled order item
        /// </summary>
        private OrderItem _lastCanceledOrderItem;

        /// <summary>
        /// The last cancelled order quantity
        /// </summary>
        private ulong _lastCanceledQuantity;

        /// <summary>
        /// Timeout for permission history search
        /// </summary>
        private readonly int _permissionHistorySearchTimeout;

        /// <summary>
        /// The not cancelable reasons texts dictionary
        /// </summary>
        private readonly Dictionary<ReadTicketItem.NotCancelableReasons, string> _notCancelableReasonsTexts;

        /// <summary>
        /// Chains with orders null, so the search panel stays visible and the tree starts empty
        /// until a search runs.
        /// </summary>
        public OrderHistoryForm(string caption, SalesServiceManager salesServiceManager, int permissionHistorySearchTimeout,
            Dictionary<ReadTicketItem.NotCancelableReasons, string> notCancelableReasonsTexts, bool enableGreenPassCheck) : this(caption, salesServiceManager, null, permissionHistorySearchTimeout, notCancelableReasonsTexts, enableGreenPassCheck)
        {

        } //OrderHistoryForm

        /// <summary>
        /// Flag whether a date picker value is changed by the user
        /// </summary>
        private bool _dateChangedByUser = true;

        /// <summary>
        /// The money back of the last cancelation
        /// </summary>
        private Price _lastCanceledMoneyBack = Price.Zero;

        #endregion


        #region Events

        /// <summary>
        /// Event that will invoke if the print cancelation receipt beautton is pressed
        /// </summary>
        public event PrintCancelationReceipt OnPrintCancelationReceipt;

        /// <summary>
        /// Event used if an order item is canceled
        /// </summary>
        public event OrderItemCanceled OnOrderItemCanceled;

        /// <summary>
        /// Event used if an reservation is canceled
        /// </summary>
        public event ReservationCanceled OnReservationCanceled;

        /// <summary>
        /// Event that is invoked if a click on the print pickup receipt button occur
        /// </summary>
        public event PrintPickupReceipt OnPrintPickupReceipt;

        /// <summary>
        /// Raise this event to cancel an eTicket and reissue it if another contingent product is found.
        /// </summary>
        public event ETicketCanceled OnETicketCanceled;

        /// <summary>
        /// Raise this event to cancel a package and handle reissue
        /// </summary>
        public event PackageCanceled OnPackageCanceled;

        /// <summary>
        /// Raise this event to start the Spontan-Check-In process (for a whole order)
        /// </summary>
        public event DoGreenPassCheckForOrder OnDoGreenPassCheckForOrder;

        /// <summary>
        /// Raise this event to start the Spontan-Check-In process (for just one ticket)
        /// </summary>
        public event DoGreenPassCheckForTicketItem OnDoGreenPassCheckForTicketItem;

        #endregion


        #region Public Methods

        /// <summary>
        /// Constructor of a order history form
        /// </summary>
        /// <param name="caption">The caption of the form</param>
        /// <param name="salesServiceManager">The service interface to be used for the NATS based ticket issuing</param>
        /// <param name="orders">Orders to show directly; if given, the search criteria are hidden</param>
        /// <param name="enableGreenPassCheck">Determinates if the check field is visible</param>
        public OrderHistoryForm(string caption, SalesServiceManager salesServiceManager, List<Order> orders, int permissionHistorySearchTimeout,
            Dictionary<ReadTicketItem.NotCancelableReasons, string> notCancelableReasonsTexts, bool enableGreenPassCheck)
        {
            _salesServiceManager = salesServiceManager;

            // The designer controls must exist before the tree images, event subscriptions and
            // button states below are set.
            InitializeComponent();
            Text = caption;

            orderTreeView.SetOrderImage(Resources.order);
            orderTreeView.SetReservationImage(Resources.reservation_not_produced);
            orderTreeView.SetReservationPartlyImage(Resources.reservation_partly_produced);
            orderTreeView.SetPackageImage(Resources.package);
            orderTreeView.SetPackageItemImage(Resources.package_item);
            orderTreeView.SetProductPartiallyCanceledImage(Resources.article_partly_canceled);
            orderTreeView.SetProductCanceledImage(Resources.article_canceled);
            orderTreeView.SetProductImage(Resources.article);
            orderTreeView.SetAdditionalProductImage(Resources.article_additional);
            orderTreeView.SetKeycardTicketItemImage(Resources.keycard);
            orderTreeView.SetBarcodeTicketItemImage(Resources.barcode);
            orderTreeView.SetTicketItemCanceledImage(Resources.ticket_product_canceled);
            orderTreeView.SetTicketOrderItemImage(Resources.ticket_product);
            orderTreeView.SetETicketItemImage(Resources.eticket_dark);
            orderTreeView.SetMobileFlowTicketItemImage(Resources.ble_dark);
            // The selection handlers set the action buttons' Enabled state. Without these
            // subscriptions every button below would stay disabled.
            orderTreeView.OnOrderItemSelected += new OrderTreeView.OrderItemSelected(OrderTreeView_OnOrderItemSelected);
            orderTreeView.OnTicketItemSelected += new OrderTreeView.TicketItemSelected(OrderTreeView_OnTicketItemSelected);
            orderTreeView.OnOrderSelected += new OrderTreeView.OrderSelected(OrderTreeView_OnOrderSelected);

            // Every action needs a selection or a prior cancellation, so all start disabled. The
            // check-in button's visibility is fixed here, and only its Enabled state follows the
            // selection.
            buttonCancelProduct.Enabled = false;
            buttonPermissionHistory.Enabled = false;
            buttonCancelETicket.Enabled = false;
            buttonCancelPackage.Enabled = false;
            buttonPickupReceipt.Enabled = false;
            buttonCancelReservation.Enabled = false;
            buttonPrintCancelationReceipt.Enabled = false;
            buttonGreenPassCheckIn.Enabled = false;
            buttonGreenPassCheckIn.Visible = enableGreenPassCheck;

            // Orders given by the caller are shown directly and the search criteria are hidden.
            // The date defaults below are still set on the hidden pickers.
            if (orders != null)
            {
                orderTreeView.SetOrders(orders);
                panelSearchCriteria.Visible = false;
                panelOrderTreeView.Top = 0;
                // The height must grow before panelSearchCriteria.Height is zeroed, because it
                // adds the panel's old height. Swapping these two lines would add 0 and leave a
                // blank strip at the top.
                panelOrderTreeView.Height += panelSearchCriteria.Height;
                panelSearchCriteria.Height = 0;
            }

            var now = DateTime.Now;
            // Only whole seconds are removed; any sub-second part of DateTime.Now stays. Example:
            // 14:37:25.480 becomes 14:37:00.480, so the start is 14:37:00.480 on the previous day
            // and the end is 14:37:59.480.
            var endTime = now.AddSeconds(0 - now.Second);
            var startTime = endTime.AddHours(-24);
            endTime = endTime.AddSeconds(59);

            // The flag stays false while the defaults are set, so the ValueChanged handlers do not
            // round them again or push the other picker.
            _dateChangedByUser = false;
            dateTimePickerTo.Value = endTime;
            dateTimePickerFrom.Value = startTime;
            _dateChangedByUser = true;

            _permissionHistorySearchTimeout = permissionHistorySearchTimeout;
            // This dictionary is used with ContainsKey in both cancellation handlers, so it must
            // not be null for those paths.
            _notCancelableReasonsTexts = notCancelableReasonsTexts;
        } //OrderHistoryForm

        #endregion


        #region Event Handlers

        /// <summary>
        /// Event if a order was selected
        /// </summary>
        /// <param name="order"></param>
        private void OrderTreeView_OnOrderSelected(Order order)
        {
            // Both buttons go off first, so they stay off for a null order or one that does not
            // qualify.
            buttonCancelReservation.Enabled = false;
            buttonPickupReceipt.Enabled = false;

            if (order != null)
            {
                var hasPendingItems = false;
                foreach (var orderItem in order.OrderItems)
                {
                    // Any item that is paid blocks both reservation cancellation and the pickup
                    // receipt (the sales states know no delivery).
                    if (orderItem.SalesStatus == SalesStatus.Paid)
                    {
                        hasPendingItems = true;
                        break;
                    }
                }

                if (order != null && order.IsCreatedAsReservation && order.IsNotProduced && !hasPendingItems)
                {
                    buttonCancelReservation.Enabled = true;
                    buttonPickupReceipt.Enabled = true;
                }

                // Spontancheckin Button visible ? -> Ist im Order Item ein Green Pass Ticket enthalten?
                if (IncludesGreenPassItems(order))
                    buttonGreenPassCheckIn.Enabled = true;
                else
                    buttonGreenPassCheckIn.Enabled = false;
            }
        } //OrderTreeView_OnOrderSelected
        /// <summary>
        /// This function determinates if a order item include a green pass.
        /// Only tickets from type eTicket are supported
        /// The green pass can be include:
        /// - directly in a ticket order item 
        /// - in a package order item that is containing a ticket order item 
        /// </summary>
        /// <param name="ticketItem"></param>
        /// <returns></returns>
        public static bool IncludesGreenPassItems(TicketItem ticketItem)
        {

            // Exists the permission serial number?
            if (string.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
                return false;

            // exists the identification containing the eticket data?
            // theter is always a identification when a eticket was assigned.
            if (ticketItem.Identification == null)
                return false;

            // exists the eTicket number in the eTicket data?
            // The eTicket data doesn't existing when a secondary ContingentSystem is used
            // on the web portal.
            if (ticketItem.Identification.ETicketData == null)
                return false;

            // Not allowed if the ParentTicketOrderItem containing a not local product.
            if (ticketItem.ParentTicketOrderItem.HasExternalContingentSystemProduct)
                return false;

            //Not allowed if the ticketItem or the permission is already canceled
            if (ticketItem.Canceled)
                return false;

            // A missing permission does not block the check-in; only a permission that is present
            // and cancelled does.
            if (ticketItem.Permission != null && ticketItem.Permission.Canceled)
                return false;

            //Everything is fine, so allowed.
            return true;
        } //IncludesGreenPassItems
        /// <summary>
        /// This function determinates if a order item include a green pass.
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool IncludesGreenPassItems(Order order)
        {
            // Order is not produces? -> then not allowed.
            if (order.IsNotProduced)
                return false;

            // Not allowed :If the order contains not any tickets.
            if (order.TotalTicketItemsCount == 0)
                return false;

            // Check the single ticket items Recursive
            foreach (var totalTicketItem in order.TotalTicketItems)
            {
                // The cast throws InvalidCastException if an assigned item is some other
                // TicketItemBase type. Callers must pass orders whose assigned items are
                // TicketItem instances.
                foreach (var ticketItemBase in totalTicketItem.AssignedTicketItems)
                {
                    // Returns at the first eligible ticket, so the result is true if any single
                    // ticket qualifies.
                    if (IncludesGreenPassItems((TicketItem)ticketItemBase))
                        return true;
                }
            }

            // Also reached when TotalTicketItemsCount is non-zero but no assigned ticket passes
            // the per-ticket checks.
            return false;
        } //IncludesGreenPassItems
        /// <summary>
        /// Event if a ticket item was selected
        /// </summary>
        private void OrderTreeView_OnTicketItemSelected(TicketItem ticketItem)
        {

            //Show Permission Button?
            if (ticketItem != null && !string.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
                buttonPermissionHistory.Enabled = true;
            else
                buttonPermissionHistory.Enabled = false;

            //Show Spontancheckin Button? -> Ist im Ticket Item das Green Pass Ticket enthalten?
            if (ticketItem != null && IncludesGreenPassItems(ticketItem))
                buttonGreenPassCheckIn.Enabled = true;
            else
                buttonGreenPassCheckIn.Enabled = false;

            //Show ETicket Cancelation Button ?
            if (ticketItem != null && ticketItem.Identification != null && ticketItem.Identification.ETicketData != null && !ticketItem.Canceled && ticketItem.PermissionStatus != PermissionStatus.Consumed)
                buttonCancelETicket.Enabled = true;
            else
                buttonCancelETicket.Enabled = false;
        } //OrderTreeView_OnTicketItemSelected

        /// <summary>
        /// Event if a order item was selected
        /// </summary>
        /// <param name="orderItem"></param>
        private void OrderTreeView_OnOrderItemSelected(OrderItem orderItem)
        {
            //Show Product Cancelation Button?
            var enableProductCancelationButton = false;

            var currentOrder = orderTreeView.OrderOfSelectedItem;
            // A not-produced reservation blocks product cancellation even for a standalone item.
            // It is cancelled as a whole through ButtonCancelReservation_Click.
            if (currentOrder != null && currentOrder.IsCreatedAsReservation && currentOrder.IsNotProduced)
            {
                //Is a not produced reservation -> Cancelation shouldn't be possible
                enableProductCancelationButton = false;
            }
            else if (orderItem != null && orderItem.GetType() == typeof(OrderItem) && orderItem.ParentOrderItem == null && orderItem.PackageOrderItem == null)
            {
                //Order Item found that is not a package or a ticket item -> so it is no child -> it is an independent product
                if (orderItem.Quantity.Number > orderItem.CancelationQuantity.Number)
                {
                    //Some quantity is left to cancel -> so enabling button
                    enableProductCancelationButton = true;
                }
            }

            // Only a plain OrderItem (exact type) with no parent and no package, and with quantity
            // left to cancel, enables this button.
            buttonCancelProduct.Enabled = enableProductCancelationButton;

            //Show Spontancheckin Button for OrderItem? -> Always hide (only tickets contain eTickets)
            buttonGreenPassCheckIn.Enabled = false;

            //Show Package Cancelation Button?
            var enablePackageCancelationButton = false;

            // Starts as enabled and each ticket can turn it off. A package with no assigned ticket
            // items therefore leaves the button enabled.
            if (orderItem is PackageOrderItem packageOrderItem)
            {
                enablePackageCancelationButton = true; //Will be set to false if one of the conditions in the below loop is not true
                foreach (var ticketItem in packageOrderItem.TotalTicketItems.SelectMany(totalTicketItem => totalTicketItem.AssignedTicketItems.Cast<TicketItem>()))
                {
                    //Identification invalid
                    // -> this is also the case in processes when a package is cancelled:
                    // -> We are removing the identification from the ticket to prevent a cancelation of a package to cancel the ticket as well
                    if (ticketItem.Identification == null)
                    {
                        // Also hit while a package cancellation is in progress, because the
                        // identification is removed from its tickets then.
                        enablePackageCancelationButton = false;
                        break;
                    }

                    //Not an eTicket
                    if (ticketItem.Identification.ETicketData == null || ticketItem.Canceled)
                    {
                        // Only packages whose tickets are all uncancelled eTickets can be
                        // cancelled.
                        enablePackageCancelationButton = false;
                        break;
                    }
                }
            }
            buttonCancelPackage.Enabled = enablePackageCancelationButton;
        } //OrderTreeView_OnOrderItemSelected

        /// <summary>
        /// Event if product cancelation form is shown
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">The event arguments</param>
        private void ProductCancelationForm_Shown(object sender, EventArgs e)
        {
            //Intentionally left empty
        } //ProductCancelationForm_Shown

        /// <summary>
        /// Event that is called if the button to cancel a order item is pressed
        /// </summary>
        /// <param name="sender">Sender object of the event</param>
        /// <param name="e">Event arguments of the event</param>
        private void ButtonCancelItem_Click(object sender, System.EventArgs e)
        {
            // Both the item and its order are needed: the cancellation and the refresh use the
            // order's confirmation number.
            var selectedOrderItem = orderTreeView.SelectedOrderItem;
            var selectedOrder = orderTreeView.OrderOfSelectedItem;
            if (selectedOrderItem == null || selectedOrder == null)
            {
                MessageBox.Show(this, "Error: No order item selected", "Cancel order item", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            try
            {
                // Without a service manager the click does nothing and shows no message.
                if (_salesServiceManager != null)
                {
                    //Show dialog for selecting the quantity to cancel
                    using (var productCancelationForm = new ProductCancelationForm(
                        Resources.ProductCancelationForm_Caption, selectedOrder, selectedOrderItem, _salesServiceManager))
                        if (productCancelationForm.ShowDialog() == DialogResult.OK)
                        {
                            //Arguments for cancelation
                            var correctedOrderItemUnitPrice = productCancelationForm.CorrectedOrderItemUnitPrice;
                            // Values are read from the dialog while it is still inside the using
                            // block. They describe what the user confirmed, not what the service
                            // returned.
                            var moneyBack = productCancelationForm.MoneyBack;
                            var cancelationQuantity = productCancelationForm.CancelationQuantity; //The quantity we want to cancel
                            Cursor = Cursors.WaitCursor;

                            // The service call comes first. If it throws, there is no refresh, no
                            // OnOrderItemCanceled and no receipt data, and the error box in the
                            // catch is shown instead.
                            var result = _salesServiceManager.CancelOrderItems(selectedOrder, selectedOrderItem, cancelationQuantity,
                                correctedOrderItemUnitPrice, Price.Zero, null, true);

                            //Search in orders (after cancel of course :) )
                            //So the tree view is restocked with the latest orders after the cancelation
                            SearchOrders(selectedOrder.ConfirmationNumber);

                            //Raise event if subscribed
                            OnOrderItemCanceled?.Invoke(selectedOrder, selectedOrderItem, cancelationQuantity, moneyBack, result);

                            //Used for cancelation receipt printing
                            _lastCanceledOrder = selectedOrder;
                            // These fields and the print button are set after SearchOrders because
                            // SearchOrders disables the print button. Moving them before the
                            // refresh would leave the receipt unprintable.
                            _lastCanceledOrderItem = selectedOrderItem;
                            _lastCanceledQuantity = cancelationQuantity;
                            _lastCanceledMoneyBack = moneyBack;

                            //Enable print button
                            buttonPrintCancelationReceipt.Enabled = true;
                        }
                }
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(Resources.OrderHistory_ErrorCancelProduct, Resources.OposCashDesk,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.OrderHistory_ErrorCancelProductCaption);
                TorvoZo.Common.Trace.Trace.WriteException("OrderHistoryForm: Error cancel order items", ex, "Cashdesk", "OPOS");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        } //ButtonCancelItem_Click

        /// <summary>
        /// Event that is called if the button to search is pressed
        /// </summary>
        /// <param name="sender">Sender object of the event</param>
        /// <param name="e">Event arguments of the event</param>
        private void ButtonSearch_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxOrderConfirmationNumber.Text))
            {
                // With null, GetOrders and GetReservations fall back to the empty text box and
                // then to the date range.
                SearchOrders(null);
            }
            else
            {
                SearchOrders(textBoxOrderConfirmationNumber.Text);
            }
        } //ButtonSearch_Click

        /// <summary>
        /// Searches for orders with a given order confirmation number 
        /// </summary>
        /// <param name="confirmationNumber"></param>
        private void SearchOrders(string confirmationNumber)
        {
            // The tree is rebuilt below, so every earlier selection becomes invalid. All action
            // buttons go off until a node is selected again. This also disables the print-receipt
            // button, so callers must enable it again after calling this method.
            buttonCancelProduct.Enabled = false;
            buttonPermissionHistory.Enabled = false;
            buttonCancelETicket.Enabled = false;
            buttonPickupReceipt.Enabled = false;
            buttonCancelReservation.Enabled = false;
            buttonPrintCancelationReceipt.Enabled = false;
            buttonCancelPackage.Enabled = false;
            buttonGreenPassCheckIn.Enabled = false;

            // Each fetch shows its own error box and returns null on failure. Null counts as 0
            // below, so if both fetches fail the user also sees the "no orders found" message.
            var resultOrders = GetOrders(confirmationNumber);
            var resultReservations = GetReservations(confirmationNumber);

            var mixedOrdersList = new OrderCollection();
            int ordersCount = resultOrders == null ? 0 : resultOrders.Count;
            int reservationsCount = resultReservations == null ? 0 : resultReservations.Count;

            if (ordersCount > 0)
                mixedOrdersList.AddRange(resultOrders);

            if (reservationsCount > 0)
                mixedOrdersList.AddRange(resultReservations);

            if (mixedOrdersList.Count > 0)
            {
                var orders = new List<Order>();
                foreach (var order in mixedOrdersList)
                {
                    orders.Add(order);
                }

                // Negating CompareTo sorts newest first. Orders and reservations are interleaved
                // by date. List.Sort is unstable, so orders with equal dates may appear in any
                // order.
                orders.Sort((o1, o2) => -1 * o1.Date.CompareTo(o2.Date)); //Reverse

                orderTreeView.SetOrders(orders);
            }
            else
            {
                StandardMessageBox.Show(Resources.OrderHistory_NoOrdersFound, Resources.OposCashDesk, MessageBoxButtons.OK,
                    MessageBoxIcon.Information, Resources.OrderHistory_OrderHistoryRetrievalCaption);
                // An empty list clears the tree, so results from an earlier search are not left on
                // screen.
                orderTreeView.SetOrders(new List<Order>());
            }
        } //SearchOrders

        /// <summary>
        /// Gets the orders
        /// </summary>
        /// <returns></returns>
        private OrderCollection GetOrders(string confirmationNumber)
        {
            // Create the order search criteria
            var orderSearchCriteria =
                new OrderSearchCriteria(new OrderPagingRequestData(50, 0, new OrderSortOrder(OrderSortOrderAttribute.Date)));
            // The lookup uses the first source that is set: the parameter, then the text box, then
            // the date range. Dates are never combined with a confirmation number. After a
            // cancellation this reloads only the affected order.
            if (!string.IsNullOrEmpty(confirmationNumber))
            {
                orderSearchCriteria.ConfirmationNumber = confirmationNumber;
            }
            else if (!string.IsNullOrEmpty(textBoxOrderConfirmationNumber.Text))
            {
                orderSearchCriteria.ConfirmationNumber = textBoxOrderConfirmationNumber.Text;
            }
            else
            {
                orderSearchCriteria.StartDate = dateTimePickerFrom.Value;
                orderSearchCriteria.EndDate = dateTimePickerTo.Value;
            }
            orderSearchCriteria.RestrictToNormalOrders = false;

            // Search normal orders
            GetOrdersResultData orderResultData = null;
            try
            {
                Cursor = Cursors.WaitCursor;
                orderResultData = _salesServiceManager.GetOrders(orderSearchCriteria, true);
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(Resources.OrderHistory_ErrorRetrievingOrders, Resources.OposCashDesk,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.OrderHistory_OrderHistoryRetrievalCaption);
                TorvoZo.Common.Trace.Trace.WriteException("OrderHistoryForm: Error retrieving orders", ex, "Cashdesk", "OPOS");
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // Null when the fetch failed; SearchOrders counts it as zero orders.
            return orderResultData?.Orders;
        } //GetOrders

        /// <summary>
        /// Gets the reservations
        /// </summary>
        /// <returns></returns>
        private OrderCollection GetReservations(string confirmationNumber)
        {
            // Reserved orders search criteria
            var reservedOrderSearchCriteria =
                new ReservedOrderSearchCriteria(new OrderPagingRequestData(50, 0, new OrderSortOrder(OrderSortOrderAttribute.Date)));
            if (!string.IsNullOrEmpty(confirmationNumber))
            {
                reservedOrderSearchCriteria.ConfirmationNumber = confirmationNumber;
            }
            else if (!string.IsNullOrEmpty(textBoxOrderConfirmationNumber.Text))
            {
                reservedOrderSearchCriteria.ConfirmationNumber = textBoxOrderConfirmationNumber.Text;
            }
            else
            {
                reservedOrderSearchCriteria.StartDate = dateTimePickerFrom.Value;
                reservedOrderSearchCriteria.EndDate = dateTimePickerTo.Value;
            }

            // Search reserved orders
            GetOrdersResultData reservedOrderResultData = null;
            try
            {
                Cursor = Cursors.WaitCursor;
                reservedOrderResultData = _salesServiceManager.GetReservedOrders(reservedOrderSearchCriteria, true);
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(Resources.OrderHistory_ErrorRetrievingOrders, Resources.OposCashDesk,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.OrderHistory_OrderHistoryRetrievalCaption);
                TorvoZo.Common.Trace.Trace.WriteException("OrderHistoryForm: Error retrieving orders", ex, "Cashdesk", "OPOS");
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return reservedOrderResultData?.Orders;
        } //GetReservations

        /// <summary>
        /// Event that is called if the button  to get the permission history is pressed
        /// </summary>
        /// <param name="sender">Sender object of the event</param>
        /// <param name="e">Event arguments of the event</param>
        private void ButtonPermissionHistory_Click(object sender, System.EventArgs e)
        {
            if (orderTreeView.SelectedTicketItem != null)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // Create the get permission criteria
                    var getPermissionCriteria =
                        new GetPermissionSearchCriteria(orderTreeView.SelectedTicketItem.PermissionSerialNumber)
                        {
                            Timeout = (int?)_permissionHistorySearchTimeout
                        };

                    // Search the permission
                    using (PermissionHistoryForm permissionHistoryForm = new PermissionHistoryForm(_salesServiceManager.GetPermission(getPermissionCriteria)))
                        permissionHistoryForm.ShowDialog();
                }
                catch (Exception ex)
                {
                    StandardMessageBox.Show(Resources.OrderHistory_ErrorRetrievingPermissionHistory,
                        Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.OrderHistory_PermissionHistoryRetrievalCaption);
                    TorvoZo.Common.Trace.Trace.WriteException("OrderHistoryForm: Error retrieving permission history", ex, "Cashdesk", "OPOS");
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        } //ButtonPermissionHistory_Click

        /// <summary>
        /// Handles changes of date time picker source
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateTimePickerFrom_ValueChanged(object sender, EventArgs e)
        {
            if (_dateChangedByUser)
            {
                var now = dateTimePickerFrom.Value;
                // From is rounded down to the start of its minute. Example: 10:15:42 becomes
                // 10:15:00. If To is then 10:15:30, the gap is 30 s, which is under 59, so To
                // becomes 10:15:59.
                var time = now.AddSeconds(0 - now.Second);

                // Setting Value raises ValueChanged again. Clearing the flag first keeps this
                // handler and DateTimePickerTo_ValueChanged from running on the values set here.
                _dateChangedByUser = false;
                dateTimePickerFrom.Value = time;
                // Keeps To at least 59 seconds after From, so the range always covers at least one
                // whole minute.
                if ((dateTimePickerTo.Value - dateTimePickerFrom.Value).TotalSeconds < 59)
                {
                    dateTimePickerTo.Value = time.AddSeconds(59);
                }

                _dateChangedByUser = true;
            }
        } //DateTimePickerFrom_ValueChanged

        /// <summary>
        ///     Handles changes of date time picker target
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateTimePickerTo_ValueChanged(object sender, EventArgs e)
        {
            if (_dateChangedByUser)
            {
                var now = dateTimePickerTo.Value;
                // To is rounded up to second 59 of its minute. Example: 09:00:12 becomes 09:00:59.
                // If From is 09:00:30, the gap is 29 s, so From is pulled back to 09:00:00.
                var time = now.AddSeconds(59 - now.Second);

                _dateChangedByUser = false;
                dateTimePickerTo.Value = time;
                // Same rule as the From handler, but here From is moved instead, so the value the
                // user just picked in To is kept.
                if ((dateTimePickerTo.Value - dateTimePickerFrom.Value).TotalSeconds < 59)
                {
                    dateTimePickerFrom.Value = time.AddSeconds(-59);
                }

                _dateChangedByUser = true;
            }
        } //DateTimePickerTo_ValueChanged

        /// <summary>
        /// Handles changes in the order text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxOrderConfirmationNumber_TextChanged(object sender, EventArgs e)
        {
            // The pickers are greyed out while a number is typed because a number, when present,
            // replaces the date range in GetOrders and GetReservations.
            dateTimePickerFrom.Enabled = string.IsNullOrEmpty(textBoxOrderConfirmationNumber.Text);
            dateTimePickerTo.Enabled = dateTimePickerFrom.Enabled;
        } //TextBoxOrderConfirmationNumber_TextChanged

        /// <summary>
        /// Handles a print cancelation receipt button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPrintCancelationReceipt_Click(object sender, EventArgs e)
        {
            // Only enabled after a successful cancellation, so the fields describe the latest one.
            // Any search disables the button again.
            OnPrintCancelationReceipt?.Invoke(_lastCanceledOrder, _lastCanceledOrderItem, _lastCanceledQuantity, _lastCanceledMoneyBack);
        } //ButtonPrintCancelationReceipt_Click

        /// <summary>
        /// Handles a cancelation receipt button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancelReservation_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is enabled only by OrderTreeView_OnOrderSelected for a non-null
                // order, so the selected order is expected to be set here.
                var order = orderTreeView.SelectedOrder;
                // The wait cursor is already shown while the confirmation prompt is open. The
                // finally block resets it whether or not the user confirms.
                Cursor = Cursors.WaitCursor;

                var dialogResult = MessageBox.Show(this, Resources.ReservationCancelationMessageBoxText, Resources.ReservationCancelationForm_Caption,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.OK)
                {
                    //Now cancel the whole order: I'm using this method because it was there before Reservation Pickup-Receipt was introduced
                    _salesServiceManager.CancelReservedOrder(order, true);

                    //Show the reservation cancelation in a dialog to inform the user
                    using (ReservationCancelationForm reservationCancelationForm =
                        new ReservationCancelationForm(Resources.ReservationCancelationForm_Caption, order))
                        reservationCancelationForm.ShowDialog();

                    //Search in orders (after cancel of course :) )
                    //So the tree view is restocked with the latest orders after the cancelation
                    SearchOrders(order.ConfirmationNumber);

                    //Raise event for linked order handling (if any)
                    OnReservationCanceled?.Invoke(order);

                    //Used for cancelation receipt printing
                    _lastCanceledOrder = order;
                    // A reservation cancellation is passed to receipt subscribers as a null item,
                    // quantity 0 and zero money back. The whole order is the cancelled unit.
                    _lastCanceledOrderItem = null;
                    _lastCanceledQuantity = 0;
                    _lastCanceledMoneyBack = Price.Zero;

                    //Enable print button
                    buttonPrintCancelationReceipt.Enabled = true;

                    //All sold order were now cancelled -> so all sold packages were also cancelled -> Disable button
                    buttonCancelPackage.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(Resources.OrderHistory_ErrorCancelReservation, Resources.OposCashDesk,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.OrderHistory_CancelReservatonRetrievalCaption);
                TorvoZo.Common.Trace.Trace.WriteException("OrderHistoryForm: Error cancel reservation", ex, "Cashdesk", "OPOS");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        } //ButtonCancelReservation_Click

        /// <summary>
        /// Handles a pickup receipt button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPickupReceipt_Click(object sender, EventArgs e)
        {
            var order = orderTreeView.SelectedOrder;

            OnPrintPickupReceipt?.Invoke(order);
        } //ButtonPickupReceipt_Click

        /// <summary>
        /// Cancels eTicket and raises an event to reissue it if required or possible.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancelETicket_Click(object sender, EventArgs e)
        {
            try
            {
                var ticketItem = orderTreeView.SelectedTicketItem;
                // The cast throws if the parent is not a TicketOrderItem. The catch below turns
                // that into the generic eTicket error box.
                var parentOrderItem = (TicketOrderItem)ticketItem.ParentTicketOrderItem;
                var orderItem = parentOrderItem.PackageOrderItem;
                // The as-cast yields null unless the package item is itself a TicketOrderItem. The
                // checks at 818 and 831 return for any non-null PackageOrderItem, so package is
                // always null when it reaches ReadTicketItem.
                var package = orderItem as TicketOrderItem;
                var order = orderTreeView.OrderOfSelectedItem;
                Cursor = Cursors.WaitCursor;

                var cancelableAtSalesLocation = false;
                // With no order, cancelableAtSalesLocation stays false. An eTicket can only be
                // cancelled when its seller's sales channel matches the current point of sale's
                // channel.
                if (order != null)
                {
                    if (order.Seller.SalesChannelShortName == _salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelShortName)
                        cancelableAtSalesLocation = true;
                }

                if (!cancelableAtSalesLocation)
                {
                    // The enum name is the fallback text when no configured text exists for the
                    // reason. Every rejection branch below follows the same pattern.
                    var reasonId = ReadTicketItem.NotCancelableReasons.TicketSoldAtAnotherSalesChannel.ToString();

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketSoldAtAnotherSalesChannel))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketSoldAtAnotherSalesChannel];

                    StandardMessageBox.Show(reasonId,
                        Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.OrderHistory_ETicketCancelationError);
                    // The button is switched off for this selection only. Selecting the ticket
                    // again re-enables it if OnTicketItemSelected's checks pass.
                    buttonCancelETicket.Enabled = false;
                    return;
                }

                // Tickets inside a package are cancelled only through ButtonCancelPackage_Click,
                // never one by one.
                if (parentOrderItem.PackageOrderItem is PackageOrderItem)
                {
                    var reasonId = ReadTicketItem.NotCancelableReasons.TicketIsPackageItem.ToString();

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketIsPackageItem))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketIsPackageItem];

                    StandardMessageBox.Show(reasonId,
                        Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.OrderHistory_ETicketCancelationError);
                    buttonCancelETicket.Enabled = false;
                    return;
                }

                // Any other non-null PackageOrderItem also blocks single-ticket cancellation,
                // under the TicketIsSubItem reason.
                if (orderItem != null)
                {
                    var reasonId = ReadTicketItem.NotCancelableReasons.TicketIsSubItem.ToString();

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketIsSubItem))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketIsSubItem];

                    StandardMessageBox.Show(reasonId,
                        Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.OrderHistory_ETicketCancelationError);
                    buttonCancelETicket.Enabled = false;
                    return;
                }

                if (ticketItem.Canceled)
                {
                    //Ticket itself canceled
                    var reasonId = ReadTicketItem.NotCancelableReasons.TicketCanceled.ToString();

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketCanceled))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketCanceled];

                    StandardMessageBox.Show(reasonId,
                        Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.OrderHistory_ETicketCancelationError);
                    buttonCancelETicket.Enabled = false;
                    return;
                }

                //Can be displayed but not cancelled anymore in web portal
                if (ticketItem.PermissionStatus == PermissionStatus.Consumed)
                {
                    var reasonId = ReadTicketItem.NotCancelableReasons.TicketConsumed.ToString();

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketConsumed))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketConsumed];

                    StandardMessageBox.Show(reasonId,
                        Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.OrderHistory_ETicketCancelationError);
                    buttonCancelETicket.Enabled = false;
                    return;
                }

                // The permission is fetched from the service instead of using the locally loaded
                // state, so ReadTicketItem decides from current data.
                var criteria = new GetPermissionSearchCriteria(ticketItem.PermissionSerialNumber)
                {
                    Timeout = _permissionHistorySearchTimeout
                };
                var permission = _salesServiceManager.GetPermission(criteria);

                var readTicketItem = new ReadTicketItem(_salesServiceManager, order, parentOrderItem, package, ticketItem, permission, null, _permissionHistorySearchTimeout);

                // ReadTicketItem has the final say and also supplies NewUnitPrice and MoneyBack
                // for the cancellation. The earlier checks only give specific messages sooner.
                if (!readTicketItem.IsCancelable)
                {
                    var reasonId = readTicketItem.NotCancelableReason.ToString();

                    if (_notCancelableReasonsTexts.ContainsKey(readTicketItem.NotCancelableReason))
                        reasonId = _notCancelableReasonsTexts[readTicketItem.NotCancelableReason];


                    StandardMessageBox.Show(reasonId,
                        Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.OrderHistory_ETicketCancelationError);
                    buttonCancelETicket.Enabled = false;
                    return;
                }

                // The user is asked only after all checks pass. Cancelling here leaves nothing
                // changed.
                var dialogResult = MessageBox.Show(this, Resources.ETicketCancelationMessageBoxText, Resources.ETicketCancelationForm_Caption,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dialogResult == DialogResult.OK)
                {
                    //Actually cancel item: The permission and it's effects are getting canceled here
                    CancelOrderItemResultData result = _salesServiceManager.CancelTicketItem(order, parentOrderItem, ticketItem,
                        readTicketItem.NewUnitPrice, Price.Zero, null, true);

                    //Show the cancelation in a dialog to inform the user
                    using (ETicketCancelationForm eTicketCancelationForm =
                        new ETicketCancelationForm(Resources.ETicketCancelationForm_Caption, ticketItem, readTicketItem.MoneyBack))
                        eTicketCancelationForm.ShowDialog();

                    //Search in orders (after cancel of course :) )
                    //So the tree view is restocked with the latest orders after the cancelation
                    SearchOrders(order.ConfirmationNumber);

                    //Raise event for linked order handling (if any)
                    OnETicketCanceled?.Invoke(order, parentOrderItem, ticketItem, 1, readTicketItem.MoneyBack, result);

                    //Used for cancelation receipt printing
                    _lastCanceledOrder = order;
                    // The receipt records the parent TicketOrderItem, not the ticket item,
                    // together with quantity 1.
                    _lastCanceledOrderItem = parentOrderItem;
                    _lastCanceledQuantity = 1;
                    _lastCanceledMoneyBack = readTicketItem.MoneyBack;

                    //Enable print button
                    buttonPrintCancelationReceipt.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(Resources.OrderHistory_ErrorCancelETicket, Resources.OposCashDesk,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.OrderHistory_ETicketCancelationError);
                TorvoZo.Common.Trace.Trace.WriteException("OrderHistoryForm: Error cancel eTicket", ex, "Cashdesk", "OPOS");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        } //ButtonCancelETicket_Click

        /// <summary>
        /// Handles a package cancelation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancelPackage_Click(object sender, EventArgs e)
        {
            // The confirmation prompt comes before the eligibility loop, so the user may confirm
            // and then get a rejection message.
            var order = orderTreeView.OrderOfSelectedItem;
            var package = orderTreeView.SelectedOrderItem as PackageOrderItem;
            if (package == null) { return; }

            // Error Handling is done via local Exception manager + STD-Error catching- So just show interactive messages
            // Prompt
            if (StandardMessageBox.Show(Resources.CancelWholePackage, Resources.OposCashDesk, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }

            //Check if package is cancelable
            foreach (var ticketItem in package.TotalTicketItems.SelectMany(totalTicketItem => totalTicketItem.AssignedTicketItems.Cast<TicketItem>()))
            {
                // Identification is dereferenced without a null check.
                // OrderTreeView_OnOrderItemSelected enables this button only when every ticket has
                // an Identification.
                if (ticketItem.Identification.ETicketData == null) //Is no BLE-Ticket
                {
                    StandardMessageBox.Show(Resources.PackageIncludesNonETickets, Resources.OposCashDesk,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.PackageCanNotBeCancelled);
                    return;
                }

                if (ticketItem.Canceled)
                {
                    // The literal texts here are used when no configured text exists. They differ
                    // from the enum-name fallbacks used in ButtonCancelETicket_Click.
                    string reasonId = "Ticket Canceled";

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketCanceled))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketCanceled];

                    StandardMessageBox.Show(reasonId, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.PackageCanNotBeCancelled);
                    return;
                }

                // PermissionStatus.Consumed is checked only here, at click time. The selection handler
                // does not check it before enabling the button.
                if (ticketItem.PermissionStatus == PermissionStatus.Consumed) //Can be displayed but not cancelled anymore in web portal
                {
                    string reasonId = "Ticket Consumed";

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketConsumed))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketConsumed];

                    StandardMessageBox.Show(reasonId,
                    Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.PackageCanNotBeCancelled);
                    return;
                }


                var criteria = new GetPermissionSearchCriteria(ticketItem.PermissionSerialNumber)
                {
                    Timeout = _permissionHistorySearchTimeout
                };
                PermissionData permission = null;
                // The previous cursor is saved and restored around each permission fetch, so the
                // loop does not leave the wait cursor on between tickets.
                Cursor c = Cursor;
                try
                {
                    Cursor = Cursors.WaitCursor;
                    permission = _salesServiceManager.GetPermission(criteria);
                }
                catch
                {
                    // Any fetch failure stops the whole package cancellation. Nothing has been
                    // cancelled at this point.
                    StandardMessageBox.Show(Resources.PackageCancelationCouldNotRetrievePermissionHistory, Resources.OposCashDesk,
                        MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.PackageCanNotBeCancelled);
                    return;
                }
                finally
                {
                    Cursor = c;
                }

                // permission is non-null here only if GetPermission never returns null. A failed
                // fetch has already returned above.
                if (permission.Canceled)
                {
                    string reasonId = "Ticket Canceled";

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketCanceled))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketCanceled];

                    StandardMessageBox.Show(reasonId, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.PackageCanNotBeCancelled);
                    return;
                }

                // The result has three states: true means used, null means it could not be
                // determined, and false means unused. Only false lets the loop continue.
                bool? ticketUsed = ReadTicketItem.CheckPermissionUsed(permission, ticketItem, _salesServiceManager, _permissionHistorySearchTimeout, null);

                if (ticketUsed == true)
                {
                    string reasonId = "Ticket Used";

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketUsed))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketUsed];

                    StandardMessageBox.Show(reasonId, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.PackageCanNotBeCancelled);
                    return;
                }

                // An unknown usage state is treated like a used ticket, so the package is not
                // cancelled.
                if (ticketUsed == null)
                {
                    string reasonId = "Ticket Possibly Used";

                    if (_notCancelableReasonsTexts.ContainsKey(ReadTicketItem.NotCancelableReasons.TicketUsed))
                        reasonId = _notCancelableReasonsTexts[ReadTicketItem.NotCancelableReasons.TicketUsed];

                    StandardMessageBox.Show(reasonId, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.PackageCanNotBeCancelled);
                    return;
                }
            }


            // Cancel
            try
            {
                // The whole package is cancelled as one unit, and the full package price is
                // reported as money back.
                CancelOrderItemResultData result = _salesServiceManager.CancelOrderItem(order, package, true);

                //Show the cancelation in a dialog to inform the user
                using (PackageCancelationForm packageCancellationForm =
                    new PackageCancelationForm(Resources.CancelWholePackage_Header, package, package.Price))
                    packageCancellationForm.ShowDialog();

                //Search in orders (after cancel of course :) )
                //So the tree view is restocked with the latest orders after the cancelation
                SearchOrders(order.ConfirmationNumber);

                //Raise event for linked order handling (if any)
                OnPackageCanceled?.Invoke(order, package, package.Price, result);

                //Used for cancelation receipt printing
                _lastCanceledOrder = order;
                _lastCanceledOrderItem = package;
                _lastCanceledQuantity = 1;
                _lastCanceledMoneyBack = package.Price;

                //Enable print button
                buttonPrintCancelationReceipt.Enabled = true;
            }
            catch (Exception ex)
            {
                TorvoZo.Common.Trace.Trace.WriteException("Cancelation of package failed!", ex, "Cashdesk", "OPOS");

                SalesServiceManagerException ssmException = ex as SalesServiceManagerException;
                if (ssmException != null)
                {
                    _ = ssmException.ErrorCode;
                }

                
                // Unlike the other handlers, the exception leaves this click handler after it is
                // logged. The application's Windows Forms exception handling decides what the user
                // sees, and no refresh or receipt data is set.
                throw; //Delegate to GUI
            }
        } //ButtonCancelPackage_Click

        /// <summary>
        /// Handles a green pass button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGreenPassCheckIn_Click(object sender, EventArgs e)
        {
            // A selected ticket item takes priority. The order-wide check runs only when no ticket
            // item is selected.
            if (orderTreeView.SelectedTicketItem != null)
                OnDoGreenPassCheckForTicketItem?.Invoke(orderTreeView.SelectedTicketItem);
            else if (orderTreeView.SelectedOrder != null)
                OnDoGreenPassCheckForOrder?.Invoke(orderTreeView.SelectedOrder);
        } //buttonGreenPassCheckIn_Click

        #endregion


        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private OrderTreeView orderTreeView;
        private SdButton buttonCancelProduct;
        private Panel panelOrderTreeView;
        private Panel panelSearchCriteria;
        private Label labelOrderConfirmationNumber;
        private SdButton buttonSearch;
        private TextBox textBoxOrderConfirmationNumber;
        private Label labelOrderDate;
        private Label labelMinus;
        private DateTimePicker dateTimePickerTo;
        private DateTimePicker dateTimePickerFrom;
        private SdButton buttonPermissionHistory;
        private SdButton buttonPrintCancelationReceipt;
        private SdButton buttonCancelReservation;
        private SdButton buttonPickupReceipt;
        private Panel panelUserControl;
        private SdButton buttonClose;
        private FlowLayoutPanel buttonsRightflowLayoutPanel;
        private SdButton buttonCancelETicket;
        private SdButton buttonCancelPackage;
        private SdButton buttonGreenPassCheckIn;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } //Dispose

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderHistoryForm));
            this.buttonCancelProduct = new SdButton();
            this.panelSearchCriteria = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelOrderConfirmationNumber = new Label();
            this.dateTimePickerTo = new DateTimePicker();
            this.textBoxOrderConfirmationNumber = new TextBox();
            this.labelMinus = new Label();
            this.labelOrderDate = new Label();
            this.dateTimePickerFrom = new DateTimePicker();
            this.buttonSearch = new SdButton();
            this.panelOrderTreeView = new Panel();
            this.buttonGreenPassCheckIn = new SdButton();
            this.buttonCancelPackage = new SdButton();
            this.buttonCancelETicket = new SdButton();
            this.buttonPickupReceipt = new SdButton();
            this.buttonCancelReservation = new SdButton();
            this.buttonPrintCancelationReceipt = new SdButton();
            this.buttonPermissionHistory = new SdButton();
            this.orderTreeView = new OrderTreeView();
            this.panelUserControl = new Panel();
            this.buttonsRightflowLayoutPanel = new FlowLayoutPanel();
            this.buttonClose = new SdButton();
            this.panelSearchCriteria.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelOrderTreeView.SuspendLayout();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancelProduct
            // 
            resources.ApplyResources(this.buttonCancelProduct, "buttonCancelProduct");
            this.buttonCancelProduct.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonCancelProduct.FlatAppearance.BorderSize = 0;
            this.buttonCancelProduct.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonCancelProduct.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonCancelProduct.ForeColor = Color.White;
            this.buttonCancelProduct.Name = "buttonCancelProduct";
            this.buttonCancelProduct.UseVisualStyleBackColor = false;
            this.buttonCancelProduct.Click += new EventHandler(this.ButtonCancelItem_Click);
            // 
            // panelSearchCriteria
            // 
            this.panelSearchCriteria.BackColor = Color.FromArgb(227, 228, 229);
            this.panelSearchCriteria.Controls.Add(this.tableLayoutPanel1);
            this.panelSearchCriteria.Controls.Add(this.buttonSearch);
            resources.ApplyResources(this.panelSearchCriteria, "panelSearchCriteria");
            this.panelSearchCriteria.Name = "panelSearchCriteria";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelOrderConfirmationNumber, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePickerTo, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxOrderConfirmationNumber, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelMinus, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelOrderDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePickerFrom, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelOrderConfirmationNumber
            // 
            resources.ApplyResources(this.labelOrderConfirmationNumber, "labelOrderConfirmationNumber");
            this.labelOrderConfirmationNumber.Name = "labelOrderConfirmationNumber";
            // 
            // dateTimePickerTo
            // 
            resources.ApplyResources(this.dateTimePickerTo, "dateTimePickerTo");
            this.dateTimePickerTo.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.ValueChanged += new EventHandler(this.DateTimePickerTo_ValueChanged);
            // 
            // textBoxOrderConfirmationNumber
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxOrderConfirmationNumber, 3);
            resources.ApplyResources(this.textBoxOrderConfirmationNumber, "textBoxOrderConfirmationNumber");
            this.textBoxOrderConfirmationNumber.Name = "textBoxOrderConfirmationNumber";
            this.textBoxOrderConfirmationNumber.TextChanged += new EventHandler(this.TextBoxOrderConfirmationNumber_TextChanged);
            // 
            // labelMinus
            // 
            resources.ApplyResources(this.labelMinus, "labelMinus");
            this.labelMinus.Name = "labelMinus";
            // 
            // labelOrderDate
            // 
            resources.ApplyResources(this.labelOrderDate, "labelOrderDate");
            this.labelOrderDate.Name = "labelOrderDate";
            // 
            // dateTimePickerFrom
            // 
            resources.ApplyResources(this.dateTimePickerFrom, "dateTimePickerFrom");
            this.dateTimePickerFrom.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.ValueChanged += new EventHandler(this.DateTimePickerFrom_ValueChanged);
            // 
            // buttonSearch
            // 
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonSearch.FlatAppearance.BorderColor = Color.FromArgb(227, 228, 229);
            this.buttonSearch.FlatAppearance.BorderSize = 0;
            this.buttonSearch.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonSearch.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonSearch.ForeColor = Color.White;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new EventHandler(this.ButtonSearch_Click);
            // 
            // panelOrderTreeView
            // 
            resources.ApplyResources(this.panelOrderTreeView, "panelOrderTreeView");
            this.panelOrderTreeView.BackColor = Color.White;
            this.panelOrderTreeView.Controls.Add(this.buttonGreenPassCheckIn);
            this.panelOrderTreeView.Controls.Add(this.buttonCancelPackage);
            this.panelOrderTreeView.Controls.Add(this.buttonCancelETicket);
            this.panelOrderTreeView.Controls.Add(this.buttonPickupReceipt);
            this.panelOrderTreeView.Controls.Add(this.buttonCancelReservation);
            this.panelOrderTreeView.Controls.Add(this.buttonPrintCancelationReceipt);
            this.panelOrderTreeView.Controls.Add(this.buttonPermissionHistory);
            this.panelOrderTreeView.Controls.Add(this.orderTreeView);
            this.panelOrderTreeView.Controls.Add(this.buttonCancelProduct);
            this.panelOrderTreeView.Name = "panelOrderTreeView";
            // 
            // buttonGreenPassCheckIn
            // 
            resources.ApplyResources(this.buttonGreenPassCheckIn, "buttonGreenPassCheckIn");
            this.buttonGreenPassCheckIn.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonGreenPassCheckIn.FlatAppearance.BorderColor = Color.White;
            this.buttonGreenPassCheckIn.FlatAppearance.BorderSize = 0;
            this.buttonGreenPassCheckIn.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonGreenPassCheckIn.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonGreenPassCheckIn.ForeColor = Color.White;
            this.buttonGreenPassCheckIn.Name = "buttonGreenPassCheckIn";
            this.buttonGreenPassCheckIn.UseVisualStyleBackColor = false;
            this.buttonGreenPassCheckIn.Click += new EventHandler(this.buttonGreenPassCheckIn_Click);
            // 
            // buttonCancelPackage
            // 
            resources.ApplyResources(this.buttonCancelPackage, "buttonCancelPackage");
            this.buttonCancelPackage.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonCancelPackage.FlatAppearance.BorderSize = 0;
            this.buttonCancelPackage.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonCancelPackage.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonCancelPackage.ForeColor = Color.White;
            this.buttonCancelPackage.Name = "buttonCancelPackage";
            this.buttonCancelPackage.UseVisualStyleBackColor = false;
            this.buttonCancelPackage.Click += new EventHandler(this.ButtonCancelPackage_Click);
            // 
            // buttonCancelETicket
            // 
            resources.ApplyResources(this.buttonCancelETicket, "buttonCancelETicket");
            this.buttonCancelETicket.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonCancelETicket.FlatAppearance.BorderSize = 0;
            this.buttonCancelETicket.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonCancelETicket.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonCancelETicket.ForeColor = Color.White;
            this.buttonCancelETicket.Name = "buttonCancelETicket";
            this.buttonCancelETicket.UseVisualStyleBackColor = false;
            this.buttonCancelETicket.Click += new EventHandler(this.ButtonCancelETicket_Click);
            // 
            // buttonPickupReceipt
            // 
            resources.ApplyResources(this.buttonPickupReceipt, "buttonPickupReceipt");
            this.buttonPickupReceipt.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonPickupReceipt.FlatAppearance.BorderColor = Color.White;
            this.buttonPickupReceipt.FlatAppearance.BorderSize = 0;
            this.buttonPickupReceipt.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonPickupReceipt.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonPickupReceipt.ForeColor = Color.White;
            this.buttonPickupReceipt.Name = "buttonPickupReceipt";
            this.buttonPickupReceipt.UseVisualStyleBackColor = false;
            this.buttonPickupReceipt.Click += new EventHandler(this.ButtonPickupReceipt_Click);
            // 
            // buttonCancelReservation
            // 
            resources.ApplyResources(this.buttonCancelReservation, "buttonCancelReservation");
            this.buttonCancelReservation.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonCancelReservation.FlatAppearance.BorderColor = Color.White;
            this.buttonCancelReservation.FlatAppearance.BorderSize = 0;
            this.buttonCancelReservation.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonCancelReservation.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonCancelReservation.ForeColor = Color.White;
            this.buttonCancelReservation.Name = "buttonCancelReservation";
            this.buttonCancelReservation.UseVisualStyleBackColor = true;
            this.buttonCancelReservation.Click += new EventHandler(this.ButtonCancelReservation_Click);
            // 
            // buttonPrintCancelationReceipt
            // 
            resources.ApplyResources(this.buttonPrintCancelationReceipt, "buttonPrintCancelationReceipt");
            this.buttonPrintCancelationReceipt.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonPrintCancelationReceipt.FlatAppearance.BorderColor = Color.White;
            this.buttonPrintCancelationReceipt.FlatAppearance.BorderSize = 0;
            this.buttonPrintCancelationReceipt.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonPrintCancelationReceipt.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonPrintCancelationReceipt.ForeColor = Color.White;
            this.buttonPrintCancelationReceipt.Name = "buttonPrintCancelationReceipt";
            this.buttonPrintCancelationReceipt.UseVisualStyleBackColor = true;
            this.buttonPrintCancelationReceipt.Click += new EventHandler(this.ButtonPrintCancelationReceipt_Click);
            // 
            // buttonPermissionHistory
            // 
            resources.ApplyResources(this.buttonPermissionHistory, "buttonPermissionHistory");
            this.buttonPermissionHistory.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonPermissionHistory.FlatAppearance.BorderColor = Color.White;
            this.buttonPermissionHistory.FlatAppearance.BorderSize = 0;
            this.buttonPermissionHistory.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonPermissionHistory.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            this.buttonPermissionHistory.ForeColor = Color.White;
            this.buttonPermissionHistory.Name = "buttonPermissionHistory";
            this.buttonPermissionHistory.UseVisualStyleBackColor = true;
            this.buttonPermissionHistory.Click += new EventHandler(this.ButtonPermissionHistory_Click);
            // 
            // orderTreeView
            // 
            resources.ApplyResources(this.orderTreeView, "orderTreeView");
            this.orderTreeView.Name = "orderTreeView";
            this.orderTreeView.ShowNodeToolTips = true;
            // 
            // panelUserControl
            // 
            this.panelUserControl.BackColor = Color.White;
            this.panelUserControl.Controls.Add(this.panelOrderTreeView);
            this.panelUserControl.Controls.Add(this.panelSearchCriteria);
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = Color.FromArgb(141, 147, 151);
            this.buttonClose.DialogResult = DialogResult.Abort;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            this.buttonClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ForeColor = Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // OrderHistoryForm
            // 
            this.AcceptButton = this.buttonSearch;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelUserControl);
            this.Name = "OrderHistoryForm";
            this.Shown += new EventHandler(this.ProductCancelationForm_Shown);
            this.panelSearchCriteria.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelOrderTreeView.ResumeLayout(false);
            this.panelUserControl.ResumeLayout(false);
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        } //InitializeComponent

        #endregion
    } //OrderHistoryForm
} //TorvoZo.ApplicationBase.OrderGui
