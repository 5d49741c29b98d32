/*
 * Hosts a shopping basket control, passes its button and menu events on to the document (Doc) and
 * the main form, and redraws the control when the document calls UpdateView with a hint. Each
 * update first moves a ShoppingBasketState forward from the hint and the current basket.
 * ApplyState then turns that state into button enabled flags, focus, captions and header texts.
 * Depending on the hint, the panel then rebuilds the basket rows, reapplies configuration, or
 * records a completed order in the recent-transaction history. Doc and MainForm must be assigned
 * before a control is attached or any event or update arrives, because these paths use them
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.ShoppingBasketControl;
using TorvoZo.OposCashDesk.Properties;
using TorvoZo.ApplicationBase;

namespace TorvoZo.OposCashDesk.VintageOpos
{
    /// <summary>
    /// Implements IVintageOposView so the document can push UpdateHint notifications into it. It
    /// keeps no basket data of its own: every update and every event handler reads
    /// Doc.ShoppingBasket again at the moment it runs.
    /// </summary>
    internal class ShoppingBasketBasePanel : Panel, IVintageOposView
    {
        /// <summary>
        /// Backing field for ShoppingBasketControl. The eight event subscriptions below live on
        /// whatever instance this field holds.
        /// </summary>
        private ShoppingBasketControl.ShoppingBasket _shoppingBasketControl;
        /// <summary>
        /// Records whether the reset button currently shows the Home caption. ApplyState writes it
        /// together with ResetButtonText: true in Empty and the two successful-completion states,
        /// false in Filled, FilledWithReservation and ProductionCompletedWithError.
        /// </summary>
        private bool _resetButtonAsHomeButton;
        /// <summary>
        /// Holds the OrderVM built for a completed production only for the length of the
        /// ProductionCompleted branch of UpdateView. Outside that branch it is null.
        /// </summary>
        private OrderVM _lastSuccessfulOrderVM;
        /// <summary>
        /// The state seen by the previous ApplyState call, used to notice repeated updates in the
        /// same state. Until the first ApplyState it holds the default value of the States enum.
        /// </summary>
        private States _oldState;

        internal ShoppingBasketControl.ShoppingBasket ShoppingBasketControl
        {
            get { return _shoppingBasketControl; }
            set
            {
                // Handlers are detached only when the control is cleared; assigning a second
                // control over an existing one leaves the old one subscribed.
                if (value == null && _shoppingBasketControl != null)
                {
                    _shoppingBasketControl.OnDeleteItem -= new ShoppingBasketControl.ShoppingBasket.DeleteItem(_shoppingBasketControl_OnDeleteItem);
                    _shoppingBasketControl.OnEditItem -= new ShoppingBasketControl.ShoppingBasket.EditItem(_shoppingBasketControl_OnEditItem);
                    _shoppingBasketControl.OnBuyAndProduceOrder -= new ShoppingBasketControl.ShoppingBasket.BuyAndProduceOrder(_shoppingBasketControl_OnBuyAndProduceOrder);
                    _shoppingBasketControl.OnClearShoppingBasket -= new ShoppingBasketControl.ShoppingBasket.ClearShoppingBasket(_shoppingBasketControl_OnClearShoppingBasket);
                    _shoppingBasketControl.OnPrintReceipt -= new ShoppingBasketControl.ShoppingBasket.PrintReceipt(_shoppingBasketControl_OnPrintReceipt);
                    _shoppingBasketControl.OnReserverOrder -= new ShoppingBasketControl.ShoppingBasket.ReserveOrder(_shoppingBasketControl_OnReserverOrder);
                    _shoppingBasketControl.OnShowTransaction -= new ShoppingBasketControl.ShoppingBasket.ShowTransaction(_shoppingBasketControl_OnShowTransaction);
                    _shoppingBasketControl.OnPrintPostReceiptFromTransactionList -= new ShoppingBasketControl.ShoppingBasket.PrintPostReceiptFromTransactionList(_shoppingBasketControl_OnPrintPostReceipt);
                }

                // The field is replaced after the detach block and before the attach block, so the
                // -= lines act on the outgoing control and the += lines on the incoming one.
                _shoppingBasketControl = value;

                if (_shoppingBasketControl != null)
                {
                    // Each handler forwards to Doc or MainForm. The control only raises events; it
                    // never changes the basket itself.
                    _shoppingBasketControl.OnDeleteItem += new ShoppingBasketControl.ShoppingBasket.DeleteItem(_shoppingBasketControl_OnDeleteItem);
                    _shoppingBasketControl.OnEditItem += new ShoppingBasketControl.ShoppingBasket.EditItem(_shoppingBasketControl_OnEditItem);
                    _shoppingBasketControl.OnBuyAndProduceOrder += new ShoppingBasketControl.ShoppingBasket.BuyAndProduceOrder(_shoppingBasketControl_OnBuyAndProduceOrder);
                    _shoppingBasketControl.OnClearShoppingBasket += new ShoppingBasketControl.ShoppingBasket.ClearShoppingBasket(_shoppingBasketControl_OnClearShoppingBasket);
                    _shoppingBasketControl.OnPrintReceipt += new ShoppingBasketControl.ShoppingBasket.PrintReceipt(_shoppingBasketControl_OnPrintReceipt);
                    _shoppingBasketControl.OnReserverOrder += new ShoppingBasketControl.ShoppingBasket.ReserveOrder(_shoppingBasketControl_OnReserverOrder);
                    _shoppingBasketControl.OnShowTransaction += new ShoppingBasketControl.ShoppingBasket.ShowTransaction(_shoppingBasketControl_OnShowTransaction);
                    _shoppingBasketControl.OnPrintPostReceiptFromTransactionList += new ShoppingBasketControl.ShoppingBasket.PrintPostReceiptFromTransactionList(_shoppingBasketControl_OnPrintPostReceipt);
                    // Button texts and labels are reset every time a control is attached, so a new
                    // control starts in the home-button layout.
                    _shoppingBasketControl.ReserveButtonText = Resources.Reserve;
                    _shoppingBasketControl.ReceiptButtonText = Resources.PrintReceipt;
                    _shoppingBasketControl.ResetButtonText = Resources.VintageOpos_Home;
                    _shoppingBasketControl.BuyButtonText = Resources.Buy;
                    _shoppingBasketControl.CancelButtonText = Resources.CancelProduction;
                    // The three header texts start empty. They are filled later by ApplyState in
                    // the FilledWithReservation, Production, Reservation and
                    // ProductionOfReservationCompleted states.
                    _shoppingBasketControl.ShoppingBasketDateText = "";
                    _shoppingBasketControl.ShoppingBasketReservationText = "";
                    _shoppingBasketControl.ShoppingBasketBulkReservationText = "";
                    _shoppingBasketControl.LabelRecentTransactionsText = Resources.ShoppingBasketRecentTransactions;
                    _shoppingBasketControl.LabelTotalText = Resources.ShoppingBasketTotal;
                    _shoppingBasketControl.MenuItemOpenInTransactionsViewText = Resources.ShopppingBasketMenuItemOpenInTransactionsView;
                    _shoppingBasketControl.MenuItemPrintPostReceiptText = Resources.ShopppingBasketMenuItemPrintPostReceipt;
                    // BuyButtonCurrentText starts as Buy with cancel mode off. ApplyState later
                    // replaces it with GetBuyOrReserveButtonText or the Produce captions,
                    // depending on the state.
                    _shoppingBasketControl.BuyButtonCurrentText = Resources.Buy;
                    _shoppingBasketControl.BuyButtonCancelMode = false;
                    // Reads Doc.Settings, so attaching a control while Doc is null throws here,
                    // after the handlers have already been subscribed.
                    _shoppingBasketControl.AllowReceiptPrintingFromShoppingBasketTransactionView = Doc.Settings.AllowPostReceiptFromBasketTransactionlist;
                }
            }
        }

        /// <summary>
        /// Handles the post-receipt menu item of the recent-transaction list. It needs MainForm to
        /// be set. Any exception from printing is caught and traced, so it never reaches the
        /// control that raised the event.
        /// </summary>
        private void _shoppingBasketControl_OnPrintPostReceipt(Guid orderId)
        {
            try
            {
                // An empty id cannot be printed, so only a trace entry is written.
                if (orderId != Guid.Empty)
                {
                    MainForm.PrintSubsequentReceipt(orderId);
                }
                else
                {
                    Trace.Write("Error printing receipt from transaction list", System.Diagnostics.TraceLevel.Error, "Cashdesk", "OPOS");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteException("Error showing order in order history", ex, "Cashdesk", "OPOS");
            }
        }


        private void _shoppingBasketControl_OnShowTransaction(Guid orderId)
        {
            List<Order> orders = new List<Order>();

            try
            {
                // The order is looked up through this panel's own SalesServiceManager property,
                // not Doc.SalesServiceManager. If that property is unset, the resulting exception
                // is caught and traced below.
                if (orderId != Guid.Empty)
                {
                    // Nothing opens when the order cannot be fetched; the history view takes a
                    // list, here with one order.
                    Order order = SalesServiceManager.GetOrder(orderId);
                    if (order != null)
                    {
                        orders.Add(order);
                        MainForm.ShowOrderHistory(orders);
                    }
                }
                else
                {
                    Trace.Write("Error showing order in order history", System.Diagnostics.TraceLevel.Error, "Cashdesk", "OPOS");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteException("Error showing order in order history", ex, "Cashdesk", "OPOS");
            }
        }

        /// <summary>
        /// Both reservation paths, this one and the buy handler when it reserves, run through the
        /// same ProcessServerNotifications(false) guard before StartReservation.
        /// </summary>
        private void _shoppingBasketControl_OnReserverOrder()
        {
            // Pending server notifications are processed first; a false result blocks the
            // reservation.
            if (Doc.OposCashDeskForm.ProcessServerNotifications(false))
                Doc.StartReservation();
        }

        /// <summary>
        /// The receipt button that raises this event is enabled only in the Reservation and the two
        /// successful-completion states, as set in ApplyState.
        /// </summary>
        private void _shoppingBasketControl_OnPrintReceipt()
        {
            Doc.PrintReceipt();
        }

        /// <summary>
        /// Raised by the reset button, which also serves as the Home button. BuyButtonEnabled is
        /// read from the control, so its meaning follows the last ApplyState.
        /// </summary>
        private void _shoppingBasketControl_OnClearShoppingBasket()
        {
            // An enabled buy button means the basket holds unsold items, so the reset asks for
            // confirmation; in other states it resets without asking.
            if (ShoppingBasketControl.BuyButtonEnabled)
            {
                // Only a Yes answer resets the basket. No, or closing the dialog, leaves the
                // basket and the view unchanged.
                if (StandardMessageBox.Show(Resources.ResetShoppingBasketDlg_Text,
                                            Resources.OposCashDesk,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning,
                                            Resources.ResetShoppingBasketDlg_Header) == DialogResult.Yes)
                {
                    Doc.ResetShoppingBasket();
                }
            }
            else
            {
                Doc.ResetShoppingBasket();
            }
        }

        private void _shoppingBasketControl_OnBuyAndProduceOrder()
        {
            // The guard runs before the reserve-or-produce choice, so a false return neither
            // reserves nor produces.
            if (Doc.OposCashDeskForm.ProcessServerNotifications(false))
            {
                // With reservation client on and no ticket handlers, the buy button reserves
                // instead of producing, matching the Reserve text from GetBuyOrReserveButtonText.
                if (Doc.Settings.ReservationClient && Doc.SalesServiceManager.TicketHandlers.Count == 0)
                    Doc.StartReservation();
                else
                    Doc.ProduceAndBookOrder();
            }
        }

        /// <summary>
        /// The control passes back the row object as a plain object. Comparing an OrderItem with an
        /// object uses reference equality, so only the very instance stored in the basket matches.
        /// For example, a copy of a basket item with equal values would not match.
        /// </summary>
        private void _shoppingBasketControl_OnEditItem(object orderItemEdit)
        {
            OrderItem orderItem = null;
            // Items are matched by reference; if none matches, null is passed on for editing.
            foreach (OrderItem it in Doc.ShoppingBasket.OrderItems)
            {
                if (it == orderItemEdit)
                {
                    orderItem = it;
                    break;
                }
            }
            // Receives null when no basket item matched, so EditShoppingBasketItem must handle
            // null.
            Doc.EditShoppingBasketItem(orderItem);
        }

        private void _shoppingBasketControl_OnDeleteItem(object orderItem)
        {
            try
            {
                OrderItem orderitemDelete = null;
                // The sender object is only accepted when it is the same instance as an item in
                // the basket.
                foreach (OrderItem it in Doc.ShoppingBasket.OrderItems)
                {
                    if ( it == orderItem)
                    {
                        // The cast always succeeds at this point, because the loop has just proved
                        // that orderItem is this OrderItem instance.
                        orderitemDelete = orderItem as OrderItem;
                        break;
                    }
                }
                if (orderitemDelete != null)
                {
                    // Any exception from removing, resetting or the quantity notification is
                    // caught below and only traced. A failure after removal leaves the item
                    // removed without the later steps.
                    Doc.RemoveOrderItemFromShoppingBasket(orderitemDelete);

                    // Removing the last item resets the basket back to the start state before the
                    // quantity change is reported.
                    if (Doc.ShoppingBasket.OrderItemsCount == 0)
                        Doc.ResetShoppingBasket();

                    Doc.ShoppingBasketQuantityChanged();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteException("Error removing shopping basket item", ex, "Cashdesk", "OPOS");
            }
        }

        /// <summary>
        /// Assigned from outside. UpdateView, ApplyState, AddShoppingBasketVMItem and every event
        /// handler read it, mostly without a null check.
        /// </summary>
        internal VintageOposDoc Doc
        {
            get;
            set;
        }

        /// <summary>
        /// Used in this class only by the show-transaction handler to load an order. Other
        /// sales-service calls go through Doc.SalesServiceManager.
        /// </summary>
        public SalesServiceManager SalesServiceManager
        {
            get;
            internal set;
        }

        /// <summary>
        /// Owns the state transitions. SetState maps a hint and the basket to the next States
        /// value, and ApplyState reads its CurrentState to remember the previous state.
        /// </summary>
        private ShoppingBasketState _state = new ShoppingBasketState();

        /// <summary>
        /// Needed for receipt printing, the order history view and the ContactDictionary that
        /// AddShoppingBasketVMItem reads when it looks up ticket holders.
        /// </summary>
        public VintageOposForm MainForm
        {
            get;
            internal set;
        }

        
       
        public void UpdateView(UpdateHint hint)
        {
            // Without an attached control every update is ignored, including state changes.
            if (ShoppingBasketControl == null)
                return;

            // This local copy is passed only to SetState. The branches below read
            // Doc.ShoppingBasket again, so Doc must be non-null once a control is attached.
            TorvoZo.Oss.Orders.Order shoppingBasket = Doc.ShoppingBasket;

            // The state is advanced on every hint, before the hint-specific refresh, so buttons
            // reflect the new state even when the list is not refilled.
            States newState = _state.SetState(hint, shoppingBasket);

            // ApplyState sets ShoppingBasketControl.ProductionMode, and AddShoppingBasketVMItem
            // reads it below. This order therefore also decides the production states and first
            // flags of the rebuilt rows.
            ApplyState(newState);

            // Only three hint groups get extra work: basket update, configuration changes and
            // production completed. Any other hint only changes the state and buttons.
            if (hint == UpdateHint.ShoppingBasketUpdate)
            {
                List<ShoppingBasketVM> shoppingBasketVMList = new List<ShoppingBasketVM>();

                // This placeholder price is shown when there is no basket or reading it fails; a
                // failure may leave the list partly filled.
                string priceText = "-,--";

                if (Doc.ShoppingBasket != null)
                {
                    try
                    {
                        priceText = Doc.ShoppingBasket.Price.ToString();

                        // The reservation flag is true only when the new state is Reservation. It
                        // lets GetOrderItemProductionState report ReserveRequested for items with
                        // no produced tickets.
                        AddShoppingBasketVMItem(shoppingBasketVMList, newState == States.Reservation);
                    }
                    catch
                    {
                    }
                }

                // Fill runs even when there is no basket, clearing the rows and showing the
                // placeholder price.
                ShoppingBasketControl.Fill(shoppingBasketVMList, priceText);
            }
            else if (    hint == UpdateHint.ConfigChanged 
                      || hint == UpdateHint.AllowReceiptPrintingFromRecentTransactionListConfigChanged)
            {
                if (Doc != null && Doc.SalesServiceManager != null)
                {
                   
                        // Only a full config change clears recent orders; the receipt setting
                        // change just updates the permission flag.
                        if(hint == UpdateHint.ConfigChanged )
                            ShoppingBasketControl.ClearRecentOrders();

                        _shoppingBasketControl.AllowReceiptPrintingFromShoppingBasketTransactionView = Doc.Settings.AllowPostReceiptFromBasketTransactionlist;

                        // With ticket handlers present the buy button sells and reserve follows
                        // the setting; without them a reservation client turns buy into reserve
                        // and hides the separate reserve button.
                        if (Doc.SalesServiceManager.TicketHandlers.Count > 0)
                        {
                            // ReserveButtonVisible is set only in this branch, so until the first
                            // ConfigChanged hint the reserve button keeps whatever visibility the
                            // control started with.
                            ShoppingBasketControl.ReserveButtonVisible = Doc.Settings.ReservationClient;
                            ShoppingBasketControl.BuyButtonText = Resources.Buy;
                        }
                        else
                        {
                            if (Doc.Settings.ReservationClient)
                            {
                                ShoppingBasketControl.BuyButtonText = Resources.Reserve;
                                ShoppingBasketControl.ReserveButtonVisible = false;
                            }
                            else
                            {
                                ShoppingBasketControl.BuyButtonText = Resources.Buy;
                                ShoppingBasketControl.ReserveButtonVisible = false;
                            }
                        }

                    
                }
            }
            else if (hint == UpdateHint.ProductionCompleted)
            {
                // Only a basket with a confirmation number is recorded as completed; otherwise the
                // list is left as it was.
                if (Doc.ShoppingBasket != null && !string.IsNullOrEmpty(Doc.ShoppingBasket.ConfirmationNumber))
                {
                    // Any failure while building or recording the completed order is swallowed, so
                    // the history then lacks this order and the rows may be stale.
                    try
                    {
                        List<ShoppingBasketVM> shoppingBasketVMList = new List<ShoppingBasketVM>();

                        // Price, confirmation number, date and id are read before Fill. The
                        // OrderVM then describes the same basket that is shown.
                        string priceText = Doc.ShoppingBasket.Price.ToString();
                        string confirmationNumber = Doc.ShoppingBasket.ConfirmationNumber;
                        DateTime orderDate = Doc.ShoppingBasket.Date;
                        Guid orderId = Doc.ShoppingBasket.Id;

                        // Here the reservation flag comes from IsCreatedAsReservation on the
                        // basket rather than from the new state as in the ShoppingBasketUpdate
                        // branch.
                        AddShoppingBasketVMItem(shoppingBasketVMList, Doc.ShoppingBasket.IsCreatedAsReservation);

                        ShoppingBasketControl.Fill(shoppingBasketVMList, priceText);

                        // The OrderVM receives the same list instance that was just passed to
                        // Fill.
                        _lastSuccessfulOrderVM = new OrderVM(orderId, priceText, orderDate, confirmationNumber, shoppingBasketVMList);
                        
                        // Pickup reservations are kept out of the recent transaction list.
                        if (_lastSuccessfulOrderVM != null 
                            && !Doc.ShoppingBasketContainsPickupReservation)// Check if we need to exclude Pickup-Reservations from the recent transaction list
                        {
                            ShoppingBasketControl.AddOrderToHistory(_lastSuccessfulOrderVM);
                        }
                        // The field is cleared after use, so it holds an order only within this
                        // block.
                        _lastSuccessfulOrderVM = null;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Builds one ShoppingBasketVM per top-level basket item and appends it to the given list.
        /// Each row gets a comment text made from depot flag, validity and holder name, joined by "
        /// | ". It also gets a media type, a production state with its produced count, a
        /// first-production flag and the additional-product lines. Requires Doc.ShoppingBasket and
        /// MainForm to be set.
        /// </summary>
        private void AddShoppingBasketVMItem(List<ShoppingBasketVM> shoppingBasketVMList, bool reservation)
        {
            // Shared across the whole loop, so at most one row per call gets the first flag.
            bool firstProduction = false;

            foreach (OrderItem orderItem in Doc.ShoppingBasket.OrderItems)
            {
                string cmt = null;
                // Stays none for items with no ticket order item and for media types not handled
                // in the switch below.
                ShoppingBasketVM.TicketMediaTypes ticketMediaType = ShoppingBasketVM.TicketMediaTypes.none;

                TicketOrderItem toi = orderItem as TicketOrderItem;
                PackageOrderItem poi = orderItem as PackageOrderItem;

                // A package has no ticket item itself, so its first contained ticket's parent
                // ticket item stands in for validity, depot flag and medium of the whole package.
                if (poi != null && poi.TotalTicketItems.Count > 0)
                    toi = poi.TotalTicketItems[0].ParentTicketOrderItem;

                if (toi != null)
                {
                    // Keyed by contact id, so the same holder on several tickets counts once.
                    Dictionary<Guid, Contact> contacts = new Dictionary<Guid, Contact>();

                    foreach (TicketItemBase ti in orderItem.TotalTicketItems)
                    {
                        foreach (TicketItem item in ti.AssignedTicketItems)
                        {
                            // Ticket items without a contact, or whose contact is missing from
                            // MainForm.ContactDictionary, are skipped without error.
                            if (item.ContactId != Guid.Empty &&
                                MainForm.ContactDictionary.ContainsKey(item.ContactId) &&
                                !contacts.ContainsKey(item.ContactId))
                            {
                                contacts.Add(item.ContactId, MainForm.ContactDictionary[item.ContactId]);
                            }
                        }
                    }

                    // The depot text comes first, so a full comment reads in the order depot text
                    // | validity | holder name.
                    if (toi.IsDepotTicket)
                    {
                        cmt = Resources.VintageOpos_DepotTicket;
                    }

                    // Validity is shown only when it differs from now by more than 15 minutes, so
                    // tickets valid immediately carry no date; a ticket valid from 14:00 viewed at
                    // 13:50 shows nothing, viewed at 13:40 shows the time.
                    if (Math.Abs((toi.ValidFrom - DateTime.Now).TotalMinutes) > 15)
                    {
                        // The "g" format gives the current culture's short date and short time.
                        string timeText = toi.ValidFrom.ToString("g");

                        // A validity of exactly midnight is shown as date only, e.g. a day ticket
                        // from 00:00 shows "d" format instead of "g" with a 00:00 time.
                        if (toi.ValidFrom.Hour == 0)
                        {
                            // Only an exact 00:00 drops the time; seconds are ignored, so 00:00:30
                            // also shows the date only. A time such as 00:15 keeps the "g" form.
                            if (toi.ValidFrom.Minute == 0)
                                timeText = toi.ValidFrom.ToString("d");
                        }

                        if (String.IsNullOrEmpty(cmt))
                            cmt = timeText;
                        else
                            cmt = cmt + " | " + timeText;
                    }

                    // The holder name is added only when all assigned ticket items share exactly
                    // one known contact; with two or more different holders, or none found in the
                    // contact dictionary, no name is shown.
                    if (contacts.Count == 1)
                    {
                        // With exactly one entry, First() is that contact. The name is first name,
                        // a space, then last name.
                        string name = contacts.First().Value.FirstName + " " + contacts.First().Value.LastName;

                        if (String.IsNullOrEmpty(cmt))
                            cmt = name;
                        else
                            cmt = cmt + " | " + name;
                    }

                    // For e-tickets the ETicket flag decides the media type, and
                    // toi.TicketMediaType is not read.
                    if (toi.ETicket)
                    {
                        ticketMediaType = ShoppingBasketVM.TicketMediaTypes.ElectronicTicket;
                        try
                        {
                            // The lookup uses product, consumer category and price category of the
                            // ticket order item.
                            var contingentType = CashDeskEngine.Instance.CatalogDictionary.GetETicketType(Doc.SalesServiceManager, toi.ProductId, toi.ConsumerCategoryId, toi.PriceCategoryId);
                            // MobileFlow maps to ElectronicTicketContingent and Contingent to
                            // ElectronicTicket. Any other result keeps the ElectronicTicket value
                            // set before the try.
                            if (contingentType == CatalogDictionary.ETicketType.MobileFlow)
                                ticketMediaType = ShoppingBasketVM.TicketMediaTypes.ElectronicTicketContingent;
                            else if (contingentType == CatalogDictionary.ETicketType.Contingent)
                                ticketMediaType = ShoppingBasketVM.TicketMediaTypes.ElectronicTicket;
                        }
                        catch
                        {
                            // If the GetETicketType fails, the ETicket should be still be visualized as an e-ticket, because
                            // it is possible that e.g. a user that opens a shopping cart that was searialized without the 
                            // CatalogDictionary (does not exist in the search-settings mode)
                            ticketMediaType = ShoppingBasketVM.TicketMediaTypes.ElectronicTicket;
                        }
                    }
                    else
                    {
                        // Media types other than Card, Contactless and Barcode leave the value at
                        // none.
                        switch (toi.TicketMediaType)
                        {
                            case TicketMediaType.Card:
                                ticketMediaType = ShoppingBasketVM.TicketMediaTypes.Card;
                                break;
                            case TicketMediaType.Contactless:
                                ticketMediaType = ShoppingBasketVM.TicketMediaTypes.ContactLess;
                                break;
                            case TicketMediaType.Barcode:
                                ticketMediaType = ShoppingBasketVM.TicketMediaTypes.BarCode;
                                break;
                        }
                    }
                }

                // Computed for every item, including non-ticket items. producedCount is always
                // assigned and passed on to the row.
                ShoppingBasketVM.OrderItemProductionState state = GetOrderItemProductionState(orderItem, Doc.ShoppingBasket, ShoppingBasketControl.ProductionMode,
                                                                                              out UInt32 producedCount, reservation);

                bool first;

                // Example: three items in Production while in production mode; the first gets true
                // and the other two false. Outside production mode all three get false.
                if (state == ShoppingBasketVM.OrderItemProductionState.Production)
                {
                    // Only the first item still in Production gets the first flag, and only while
                    // the control is in production mode; later producing items get false.
                    if (!firstProduction && ShoppingBasketControl.ProductionMode)
                    {
                        firstProduction = true;
                        first = true;
                    }
                    else
                    {
                        first = false;
                    }
                }
                else
                {
                    first = false;
                }

                List<string> additionalProducts = GetAdditionalProducts(orderItem);

                string ccName = "";
                // Rows without a consumer category get an empty name, not null.
                if (orderItem.ConsumerCategory != null)
                {
                    ccName = orderItem.ConsumerCategory.DisplayName;
                }

                // Quantity is cast to UInt32. The ticket count is the number of ticket items of
                // the item, including package contents.
                ShoppingBasketVM basketItem = new ShoppingBasketVM(orderItem,
                                                             orderItem.ProductName,
                                                             additionalProducts,
                                                             ccName,
                                                             cmt,
                                                             orderItem.Price.ToString(),
                                                             (UInt32)orderItem.Quantity.Number,
                                                             (UInt32)orderItem.TotalTicketItems.Count,
                                                             state,
                                                             ticketMediaType,
                                                             producedCount,
                                                             first);
                // Set after construction, because the constructor has no parameter for the
                // contingent product name.
                basketItem.ContingentProduct = orderItem.GetContingentProductName();

                shoppingBasketVMList.Add(basketItem);
            }
        }

        /// <summary>
        /// Returns display lines for an item's contents: for a package, each contained item and its
        /// sub items, then the item's own sub items. An item that is neither a package nor has sub
        /// items yields an empty list.
        /// </summary>
        private List<string> GetAdditionalProducts(OrderItem orderItem)
        {
            List<string> additionalProducts = new List<string>();

            PackageOrderItem pOrderItem = orderItem as PackageOrderItem;
            if (pOrderItem != null)
            {
                foreach (OrderItem item in pOrderItem.PackageOrderItems)
                {
                    // Package content lines start with "- ", their own sub items with "  + ", and
                    // the item's direct sub items with "+ "; quantity is truncated to an unsigned
                    // whole number, e.g. "- 2 Adult -  Child".
                    string text = "- " + ((UInt32)item.Quantity.Number).ToString() + " " + item.ProductName;

                    if (item.ConsumerCategory != null)
                    {
                        text = text + " -  " + item.ConsumerCategory.DisplayName;
                    }

                    additionalProducts.Add(text);

                    foreach (OrderItem it in item.OrderItems)
                    {
                        text = "  + " + ((UInt32)it.Quantity.Number).ToString() + " " + it.ProductName;

                        if (it.ConsumerCategory != null)
                        {
                            text = text + " -  " + it.ConsumerCategory.DisplayName;
                        }

                        additionalProducts.Add(text);
                    }
                }
            }

            // This loop also runs for packages, so a package's own sub items follow its content
            // lines.
            foreach (OrderItem item in orderItem.OrderItems)
            {
                string text = "+ " + ((UInt32)item.Quantity.Number).ToString() + " " + item.ProductName;

                if (item.ConsumerCategory != null)
                {
                    text = text + " -  " + item.ConsumerCategory.DisplayName;
                }

                additionalProducts.Add(text);
            }

            return additionalProducts;
        }

        /// <summary>
        /// Derives one production state per row from the identifications of its assigned ticket
        /// items. It also returns how many of those items are already produced.
        /// </summary>
        private ShoppingBasketVM.OrderItemProductionState GetOrderItemProductionState(OrderItem orderItem, Order order, 
                                                                                      bool productionMode, out UInt32 producedCount, bool reservation)
        {
            // Set first, so every return path, including None and NoTicket, yields a defined count
            // of zero or more.
            producedCount = 0;

            
            // Production state is computed only in production mode or for orders created as
            // reservations; otherwise every item shows None.
            if (productionMode || order.IsCreatedAsReservation)
            {
                if (orderItem.TotalTicketItems.Count > 0)
                {
                    bool waitPayment = false;
                    int count = 0;

                    foreach (TicketItemBase ti in orderItem.TotalTicketItems)
                    {
                        foreach (TicketItem item in ti.AssignedTicketItems)
                        {
                            // A ticket item counts as produced once it has an identification.
                            if (item.Identification != null)
                                producedCount++;

                            // WaitingForPayment takes precedence over all other states, but is
                            // only considered for orders created as reservations.
                            if (item.PermissionStatus == PermissionStatus.WaitingForPayment && order.IsCreatedAsReservation)
                                waitPayment = true;

                            count++;
                        }
                    }

                    // Example: three assigned items with all three identified give ProducedBooked.
                    // With none identified and the reservation flag set, the result is
                    // ReserveRequested. With one of three identified, it is Production. Ticket
                    // items with no assigned items give count 0, which equals producedCount 0 and
                    // so yields ProducedBooked.
                    if (waitPayment)
                    {
                        return ShoppingBasketVM.OrderItemProductionState.WaitingForPayment;
                    }
                    else if (producedCount == (uint)count)
                    {
                        return ShoppingBasketVM.OrderItemProductionState.ProducedBooked;
                    }
                    else if ( producedCount == 0 && reservation )
                    {
                        return ShoppingBasketVM.OrderItemProductionState.ReserveRequested;
                    }
                    else
                    {
                        return ShoppingBasketVM.OrderItemProductionState.Production;
                    }
                }
                else
                {
                    // Additional products have no tickets
                    return ShoppingBasketVM.OrderItemProductionState.NoTicket;
                }
            }
            else
            {
                return ShoppingBasketVM.OrderItemProductionState.None;
            }
        }

        /// <summary>
        /// Maps the current state onto button enabled flags, focus, captions and header texts. The
        /// final check then disables reserve for external contingent products. A state matched by
        /// no branch changes only _oldState and that reserve override.
        /// </summary>
        private void ApplyState(States currentState)
        {
            if (_oldState == currentState)
            {
                if (currentState == States.Filled || currentState == States.FilledWithReservation)
                {
                    ShoppingBasketControl.FocusBuyButton();
                }
            }

            // _oldState is taken from the state object rather than from currentState; the buy
            // button is refocused only on a second consecutive Filled or FilledWithReservation
            // update, so repeated basket updates keep focus on buy without stealing it on the
            // first entry.
            _oldState = _state.CurrentState;

            // An empty basket leaves only reset, shown as Home, enabled and clears all header
            // texts.
            if (currentState == States.Empty)
            {
                ShoppingBasketControl.BuyButtonEnabled = false;
                ShoppingBasketControl.ReserveButtonEnabled = false;
                ShoppingBasketControl.ReceiptButtonEnabled = false;
                ShoppingBasketControl.ResetButtonEnabled = true;
                ShoppingBasketControl.FocusResetButton();
                ShoppingBasketControl.BuyButtonCurrentText = GetBuyOrReserveButtonText();
                ShoppingBasketControl.BuyButtonCancelMode = false;
                ShoppingBasketControl.ProductionMode = false;
                ShoppingBasketControl.ShoppingBasketDateText = "";
                ShoppingBasketControl.ShoppingBasketReservationText = "";
                ShoppingBasketControl.ShoppingBasketBulkReservationText = "";
                _resetButtonAsHomeButton = true;
                ShoppingBasketControl.ResetButtonText = Resources.VintageOpos_Home;
            }
            else if (currentState == States.Filled)
            {
                // With neither a reservation client nor any ticket handlers, the buy button stays
                // disabled. In that case the reserve button keeps whatever enabled value it had
                // before.
                if (Doc.Settings.ReservationClient || Doc.SalesServiceManager.TicketHandlers.Count > 0)
                {
                    ShoppingBasketControl.BuyButtonEnabled = true;
                    ShoppingBasketControl.FocusBuyButton();
                    ShoppingBasketControl.BuyButtonCurrentText = GetBuyOrReserveButtonText();
                    ShoppingBasketControl.BuyButtonCancelMode = false;
                    ShoppingBasketControl.ReserveButtonEnabled = true;
                }
                else
                {
                    ShoppingBasketControl.BuyButtonEnabled = false;
                    ShoppingBasketControl.BuyButtonCurrentText = GetBuyOrReserveButtonText();
                    ShoppingBasketControl.BuyButtonCancelMode = false;
                }

                ShoppingBasketControl.ResetButtonEnabled = true;
                ShoppingBasketControl.ReceiptButtonEnabled = false;
                ShoppingBasketControl.ProductionMode = false;
                ShoppingBasketControl.ShoppingBasketDateText = Resources.ShoppingBasket_DeleteOrEditHint;

                ShoppingBasketControl.ShoppingBasketReservationText = "";
                ShoppingBasketControl.ShoppingBasketBulkReservationText = "";

                _resetButtonAsHomeButton = false;
                ShoppingBasketControl.ResetButtonText = Resources.VintageOpos_Reset;
            }
            else if (currentState == States.FilledWithReservation)
            {
                // A loaded reservation is produced with the buy button, captioned Produce or
                // Produce All. The header shows its confirmation number and date.
                ShoppingBasketControl.BuyButtonEnabled = true;
                ShoppingBasketControl.FocusBuyButton();
                ShoppingBasketControl.ResetButtonEnabled = true;
                ShoppingBasketControl.ReceiptButtonEnabled = false;
                // With more than one bulk reservation production the button produces all of them,
                // and the bulk text shows their count.
                if (Doc.BulkReservationProductions != null && Doc.BulkReservationProductions.Count > 1)
                {
                    ShoppingBasketControl.BuyButtonCurrentText = Resources.VintageOpos_ProduceAll;
                }
                else
                {
                    ShoppingBasketControl.BuyButtonCurrentText = Resources.VintageOpos_Produce;
                }

                ShoppingBasketControl.BuyButtonCancelMode = false;
                ShoppingBasketControl.ProductionMode = false;
                _resetButtonAsHomeButton = false;
                ShoppingBasketControl.ResetButtonText = Resources.VintageOpos_Reset;

                StringBuilder sb = new StringBuilder();
                sb.Append(Resources.VintageOposReservation);
                sb.Append(" ");
                sb.Append(Doc.ShoppingBasket.ConfirmationNumber);
                // The date uses the "g" format here. The Production and Reservation states below
                // use ToString() with no format, which also prints seconds.
                ShoppingBasketControl.ShoppingBasketDateText = Doc.ShoppingBasket.Date.ToString("g");
                ShoppingBasketControl.ShoppingBasketReservationText = sb.ToString();
                if (Doc.BulkReservationProductions != null && Doc.BulkReservationProductions.Count > 1)
                {
                    ShoppingBasketControl.ShoppingBasketBulkReservationText = string.Format(Resources.VintageOpos_BulkReservationText, Doc.BulkReservationProductions.Count);
                }
                else
                {
                    ShoppingBasketControl.ShoppingBasketBulkReservationText = "";
                }
            }
            else if (currentState == States.Production)
            {
                ShoppingBasketControl.BuyButtonEnabled = true;
                ShoppingBasketControl.FocusBuyButton();
                // During production reset is disabled and the buy button becomes a cancel button.
                ShoppingBasketControl.ResetButtonEnabled = false;
                ShoppingBasketControl.ReceiptButtonEnabled = false;
                ShoppingBasketControl.ReserveButtonEnabled = false;
                ShoppingBasketControl.BuyButtonCancelMode = true;
                ShoppingBasketControl.ProductionMode = true;
                ShoppingBasketControl.ShoppingBasketDateText = Doc.ShoppingBasket.Date.ToString();
                ShoppingBasketControl.ShoppingBasketReservationText = "";
                ShoppingBasketControl.ShoppingBasketBulkReservationText = "";
            }
            else if (currentState == States.ReservationProduction)
            {
                // Unlike Production, this branch leaves the header texts and the reset caption as
                // they were.
                ShoppingBasketControl.BuyButtonEnabled = true;
                ShoppingBasketControl.FocusBuyButton();
                ShoppingBasketControl.ResetButtonEnabled = false;
                ShoppingBasketControl.ReceiptButtonEnabled = false;
                ShoppingBasketControl.ReserveButtonEnabled = false;
                ShoppingBasketControl.BuyButtonCancelMode = true;
                ShoppingBasketControl.ProductionMode = true;
            }
            else if (currentState == States.Reservation)
            {
                // In the reservation state only the receipt button stays enabled.
                ShoppingBasketControl.BuyButtonEnabled = false;
                // ProductionMode is switched on here, so the next row rebuild computes production
                // states for the items.
                ShoppingBasketControl.FocusBuyButton();
                ShoppingBasketControl.ReserveButtonEnabled = false;
                ShoppingBasketControl.ResetButtonEnabled = false;
                ShoppingBasketControl.ReceiptButtonEnabled = true;
                ShoppingBasketControl.ProductionMode = true;
                ShoppingBasketControl.ShoppingBasketDateText = Doc.ShoppingBasket.Date.ToString();
                ShoppingBasketControl.ShoppingBasketReservationText = "";
                ShoppingBasketControl.ShoppingBasketBulkReservationText = "";
            }
            else if (currentState == States.ProductionCompletedSuccessfully)
            {
                // After a successful sale, focus moves to the receipt button and reset turns back
                // into Home.
                ShoppingBasketControl.BuyButtonEnabled = false;
                ShoppingBasketControl.ResetButtonEnabled = true;
                ShoppingBasketControl.ReserveButtonEnabled = false;
                ShoppingBasketControl.ReceiptButtonEnabled = true;
                ShoppingBasketControl.FocusReceiptButton();
                ShoppingBasketControl.ProductionMode = true;
                ShoppingBasketControl.BuyButtonCurrentText = GetBuyOrReserveButtonText();
                ShoppingBasketControl.BuyButtonCancelMode = false;
                _resetButtonAsHomeButton = true;
                ShoppingBasketControl.ResetButtonText = Resources.VintageOpos_Home;
            }
            else if (currentState == States.ProductionCompletedWithError)
            {
                // After a failed production the reset button keeps the Reset caption and gets
                // focus, and receipt printing stays disabled.
                ShoppingBasketControl.BuyButtonEnabled = false;
                ShoppingBasketControl.ReserveButtonEnabled = false;
                ShoppingBasketControl.ResetButtonEnabled = true;
                ShoppingBasketControl.FocusResetButton();
                ShoppingBasketControl.ReceiptButtonEnabled = false;
                ShoppingBasketControl.ProductionMode = true;
                ShoppingBasketControl.BuyButtonCurrentText = GetBuyOrReserveButtonText();
                ShoppingBasketControl.BuyButtonCancelMode = false;
                _resetButtonAsHomeButton = false;
                ShoppingBasketControl.ResetButtonText = Resources.VintageOpos_Reset;
            }
            else if (currentState == States.ProductionOfReservationCompletedSuccessfully)
            {
                // Like FilledWithReservation, the header shows the reservation number, date and
                // bulk count, but buy is disabled and receipt is enabled.
                ShoppingBasketControl.BuyButtonEnabled = false;
                ShoppingBasketControl.ResetButtonEnabled = true;
                ShoppingBasketControl.FocusResetButton();
                ShoppingBasketControl.ReceiptButtonEnabled = true;
                ShoppingBasketControl.ProductionMode = true;
                ShoppingBasketControl.BuyButtonCurrentText = GetBuyOrReserveButtonText();
                ShoppingBasketControl.BuyButtonCancelMode = false;
                _resetButtonAsHomeButton = true;
                ShoppingBasketControl.ResetButtonText = Resources.VintageOpos_Home;

                StringBuilder sb = new StringBuilder();
                sb.Append(Resources.VintageOposReservation);
                sb.Append(" ");
                sb.Append(Doc.ShoppingBasket.ConfirmationNumber);
                ShoppingBasketControl.ShoppingBasketDateText = Doc.ShoppingBasket.Date.ToString("g");
                ShoppingBasketControl.ShoppingBasketReservationText = sb.ToString();
                if (Doc.BulkReservationProductions != null && Doc.BulkReservationProductions.Count > 1)
                {
                    ShoppingBasketControl.ShoppingBasketBulkReservationText = string.Format(Resources.VintageOpos_BulkReservationText, Doc.BulkReservationProductions.Count);
                }
                else
                {
                    ShoppingBasketControl.ShoppingBasketBulkReservationText = "";
                }
            }

            // Baskets with external contingent products can never be reserved, whatever the state
            // set above.
            if (Doc != null && Doc.ShoppingBasket != null
                && (Doc.ShoppingBasket.ContainsExternalContingentSystemProduct || Doc.ShoppingBasket.ContainsExternalContingentManagementProduct()))
            {
                // Applied after the state branches, so it overrides any ReserveButtonEnabled =
                // true set above.
                this.ShoppingBasketControl.ReserveButtonEnabled = false;

            }
        }

        /// <summary>
        /// Uses the same condition as the buy handler: a reservation client with no ticket handlers
        /// makes the buy button reserve, so caption and action agree.
        /// </summary>
        private string GetBuyOrReserveButtonText()
        {
            try
            {
                // Falls back to Buy when settings or the sales service manager cannot be read.
                if (Doc.Settings.ReservationClient && Doc.SalesServiceManager.TicketHandlers.Count == 0)
                    return Resources.Reserve;
                else
                    return Resources.Buy;
            }
            catch
            {
                return Resources.Buy;
            }
        }
    }
}
