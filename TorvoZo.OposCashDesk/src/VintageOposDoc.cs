/*
 * Holds the cash desk's sales state that its views share: the selected product with its candidate
 * order lines, the shopping basket, edit mode, and a queue of reservation orders for bulk
 * production. Selecting a product builds a fresh candidate order with one zero-quantity line per
 * sellable category pair. Adding to the basket copies the lines that have a positive quantity into
 * the basket and reserves their contingent and locker items. Starting production checks the
 * basket, collects contact data and hands the basket to the CashDeskEngine singleton before the
 * main form produces or reserves. Each state change is sent to all registered views as an
 * UpdateHint.
 */
using static TorvoZo.OposCashDesk.ConfiguratorCtrl;
using TorvoZo.ApplicationBase;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.OrderServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.TicketProduction;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OrderItemPriceCalculator = TorvoZo.Oss.OrderServices.OrderItemPriceCalculator;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Document half of a document/view pair: views register through AddView and are refreshed only
    /// through UpdateAllViews, so any state change that a screen must show needs a matching
    /// UpdateHint call after it.
    /// </summary>
    public class VintageOposDoc
    {
        /// <summary>
        /// Replaced by the constructor argument and by the Settings setter; passed to every order
        /// item data provider created here, so changes reach providers built afterwards.
        /// </summary>
        private OposClientSettings _settings = new OposClientSettings();
        /// <summary>
        /// Registered views in the order they were added; UpdateAllViews notifies them in this
        /// order, and OposCashDeskForm assumes the first one is the base form.
        /// </summary>
        private readonly List<IVintageOposView> _views = new List<IVintageOposView>();
        private SalesServiceManager _salesServiceManager;
        /// <summary>
        /// The order that is sent to production; null when empty. CreateOrder returns null once no
        /// line is left, so callers must expect null after a merge.
        /// </summary>
        private Order _shoppingBasket;
        /// <summary>
        /// Set when a reservation order is loaded through the ShoppingBasket setter and cleared
        /// when a normal order is merged in AddOrderToShoppingBasket; while set, CurrentProduct
        /// refuses new products and StartProduction rejects a manual serial number device.
        /// </summary>
        private bool _shoppingBasketContainsPickupReservation;
        /// <summary>
        /// Candidate order for the selected product or for the basket line being edited, kept apart
        /// from the basket until AddOrderToShoppingBasket merges it.
        /// </summary>
        private Order _currentOrder;
        /// <summary>
        /// Media type chosen per candidate line, keyed by the OrderItem reference of the current
        /// order; CreateOrder reads it when copying that line into the basket. Cleared only by
        /// ResetShoppingBasket with view updates on.
        /// </summary>
        private readonly Dictionary<OrderItem, TorvoZo.Oss.Common.Ticketing.TicketMediaType> _orderItemDefaultTicketMediaType = new();
        /// <summary>
        /// Valid-from date chosen per candidate line, keyed like the media type map and read by
        /// CreateOrder; without an entry a copied line gets the current time.
        /// </summary>
        private readonly Dictionary<OrderItem, DateTime> _orderItemValidFromDate = new();
        private bool _eraseBeforePrint;
        /// <summary>
        /// Only ever set to true in this class, once any remote production has started.
        /// </summary>
        private bool _wasRemoteModeActiveInThePast;
        private bool _remoteProductionMode;
        private Product _currentProduct;
        private bool _showDataCarrier;
        /// <summary>
        /// Records that a basket was assigned while no sales service manager existed; the
        /// SalesServiceManager setter sends the deferred correction hints once a manager arrives.
        /// </summary>
        private bool _pendingOrderCorrection;
        /// <summary>
        /// Backing field for EditMode; the setter also drops OrderItemToBeEdited when it is turned
        /// off.
        /// </summary>
        private bool _editMode;

        /// <summary>
        /// Keeps the given settings and registers an observer on the engine singleton that is built
        /// with a reference to this document.
        /// </summary>
        public VintageOposDoc(OposClientSettings clientSettings)
        {
            _settings = clientSettings;
            CashDeskEngine.Instance.AddObserver(new VintageOposObserver(this));
        }
        public void AddView(IVintageOposView view)
        {
            _views.Add(view);
        }
        /// <summary>
        /// Joins the message and stack trace of the exception and of each inner exception,
        /// outermost first, each block starting with a dashed line. Example: an exception wrapping
        /// one inner exception gives two blocks.
        /// </summary>
        private static string BuildException(Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("------- " + exception.Message + "\n");
            sb.Append(exception.StackTrace + "\n");
            while (exception.InnerException != null)
            {
                sb.Append("------- " + exception.InnerException.Message + "\n");
                sb.Append(exception.InnerException.StackTrace + "\n");
                exception = exception.InnerException;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Swapping the manager invalidates everything built from the old one. The current order is
        /// dropped, the contract data is rebuilt and views get ConfigChanged, and the product and
        /// basket are cleared.
        /// </summary>
        public SalesServiceManager SalesServiceManager
        {
            get => _salesServiceManager;
            set
            {
                _salesServiceManager = value;
                _currentOrder = null;
                // Passing null counts as a full configuration change, so ContractDataManager is
                // always rebuilt from the new manager and its contractors here.
                HandleConfigChange(null);
                CurrentProduct = null;
                // Runs before the pending check. When the new value is null, setting
                // ShoppingBasket to null inside the reset sets _pendingOrderCorrection again, so
                // the three hints below still fire in that case.
                ResetShoppingBasket();

                // A basket assigned while the manager was null skipped its view updates; they are
                // sent here in the order the ShoppingBasket setter would have used, without the
                // unlock hint.
                if (_pendingOrderCorrection)
                {
                    _pendingOrderCorrection = false;

                    UpdateAllViews(UpdateHint.ShoppingBasketUpdate);
                    UpdateAllViews(UpdateHint.ShoppingBasketCorrected);
                    UpdateAllViews(UpdateHint.ProductionCompleted);
                }
            }
        }

        /// <summary>
        /// Chooses what to rebuild from the change info. Null or any change except None and
        /// AllowReceiptPrintingFromRecentTransactionList rebuilds the contract data and sends
        /// ConfigChanged. The receipt-printing change only sends its own hint. None does nothing.
        /// </summary>
        internal void HandleConfigChange(ConfiguratorCtrl.ChangesInfo? configurationChangesInfo)
        {
            if (configurationChangesInfo.HasValue && configurationChangesInfo.Value.Equals(ConfiguratorCtrl.ChangesInfo.AllowReceiptPrintingFromRecentTransactionList))
            {
                UpdateAllViews(UpdateHint.AllowReceiptPrintingFromRecentTransactionListConfigChanged);
            }
            else if (!configurationChangesInfo.HasValue || configurationChangesInfo.HasValue && !configurationChangesInfo.Value.Equals(ConfiguratorCtrl.ChangesInfo.None))
            {
                // Built from the current manager and the Contractors property, which returns null
                // without a manager and an empty list when the contractor lookup throws.
                ContractDataManager = new TorvoZo.OposCashDesk.VintageOpos.ContractDataManager(_salesServiceManager, Contractors);
                UpdateAllViews(UpdateHint.ConfigChanged);
            }
        }

        /// <summary>
        /// Starts editing a basket line. A clone of the line goes into a new candidate order, so
        /// edits touch only the clone until CreateOrder swaps it for the original through
        /// ExchangeOrderItem. The original stays referenced in OrderItemToBeEdited.
        /// </summary>
        internal void EditShoppingBasketItem(OrderItem orderItemToBeEdited)
        {
            _currentOrder = _salesServiceManager.CreateOrder(DateTime.Now, true);
            try
            {
                // Wraps the order's own calculator with LocalPriceCalculationFirst, the same
                // wrapping CurrentProduct restores. If the existing calculator is not an
                // OrderItemPriceCalculator the cast throws and the order keeps its calculator
                // unchanged.
                _currentOrder.OrderItemPriceCalculator = new OrderItemPriceCalculator((OrderItemPriceCalculator)_currentOrder.OrderItemPriceCalculator, TorvoZo.Oss.OrderServices.OrderItemPriceCalculator.Usage.LocalPriceCalculationFirst);
            }
            catch { }

            OrderItem orderItem = orderItemToBeEdited.Clone();
            _currentOrder.AddOrderItem(orderItem);
            _currentProduct = orderItemToBeEdited.Product;
            // Set before the edit state so the data carrier view is hidden. The setter only sends
            // a hint when the value actually changes.
            ShowDataCarrier = false;
            OrderItemToBeEdited = orderItemToBeEdited;
            // Set after OrderItemToBeEdited because turning edit mode off clears that property;
            // setting it to true leaves it intact.
            EditMode = true;
            UpdateAllViews(UpdateHint.ProductChanged);
        }

        /// <summary>
        /// Null when no manager is set. Any failure of the contractor lookup gives an empty list
        /// instead of an exception.
        /// </summary>
        public IList<Contractor> Contractors
        {
            get
            {
                if (_salesServiceManager == null)
                    return null;

                IList<Contractor> contractors;
                try
                {
                    contractors = _salesServiceManager.GetContractors();
                }
                catch
                {
                    contractors = new List<Contractor>();
                }
                return contractors;
            }
        }

        /// <summary>
        /// Null without a manager; unlike Contractors, exceptions from the catalog lookup reach the
        /// caller.
        /// </summary>
        public IList<CatalogInfo> CatalogInfos
        {
            get
            {
                if (_salesServiceManager != null)
                    return _salesServiceManager.GetCatalogInfos();
                return null;
            }
        }

        public bool ShoppingBasketContainsPickupReservation => _shoppingBasketContainsPickupReservation;

        /// <summary>
        /// Assigning a basket loads it into the engine and updates views. A reservation basket
        /// first gets a media type on each line and marks the basket as a pickup reservation.
        /// </summary>
        public Order ShoppingBasket
        {
            get => _shoppingBasket;
            set
            {
                _shoppingBasket = value;

                // Reservation orders arrive already filled, so each line is given a media type
                // that the available ticket handlers can produce.
                if (_shoppingBasket != null && _shoppingBasket.IsCreatedAsReservation)
                {
                    _shoppingBasketContainsPickupReservation = true;
                    foreach (OrderItem orderItem in _shoppingBasket.OrderItems)
                    {
                        List<TicketMediaType> validMediaTypes = new List<TicketMediaType>();
                        AddValidMediaTypes(orderItem, validMediaTypes);

                        // Printable when any line in the item's tree supports it, otherwise the
                        // first supported type. With no supported type Printable is passed and
                        // ApplyTicketMediaType's own fallback then sets Undefined. Example: valid
                        // types [Chipcard] give Chipcard.
                        TicketMediaType ticketMediaType = TicketMediaType.Printable;

                        if (!validMediaTypes.Contains(TicketMediaType.Printable))
                        {
                            if (validMediaTypes.Count > 0)
                            {
                                ticketMediaType = validMediaTypes[0];
                            }
                        }

                        // eTicket is false here, so reservation lines never get the ETicket flag
                        // through this path.
                        ApplyTicketMediaType(orderItem, ticketMediaType, false);
                    }
                }

                // The engine receives the value even when it is null or no manager is set.
                CashDeskEngine.Instance.Order = value;

                if (_salesServiceManager != null)
                {
                    UpdateAllViews(UpdateHint.ShoppingBasketUpdate);

                    // A non-reservation basket assigned from outside counts as a finished
                    // correction, so views also get the production-completed and unlock hints. A
                    // null basket sends only ShoppingBasketUpdate.
                    if (_shoppingBasket != null && !_shoppingBasket.IsCreatedAsReservation)
                    {
                        UpdateAllViews(UpdateHint.ShoppingBasketCorrected);
                        UpdateAllViews(UpdateHint.ProductionCompleted);
                        UpdateAllViews(UpdateHint.UnlockCashdeskAfterProduction);
                    }
                }
                else
                {
                    // Without a manager no view is updated; the flag defers the correction hints
                    // to the SalesServiceManager setter.
                    _pendingOrderCorrection = true;
                }
            }
        }

        public Order CurrentOrder
        {
            get => _currentOrder;
            set => _currentOrder = value;
        }

        public bool EraseBeforePrint
        {
            get => _eraseBeforePrint;
            set => _eraseBeforePrint = value;
        }

        /// <summary>
        /// Rebuilt on every relevant configuration change; CurrentProduct reads IsActive on it and
        /// needs it to be non-null whenever a product has categories.
        /// </summary>
        internal TorvoZo.OposCashDesk.VintageOpos.ContractDataManager ContractDataManager { get; set; }

        public void SetWasRemoteModeActiveInThePast()
        {
            _wasRemoteModeActiveInThePast = true;
        }

        public bool WasRemoteModeActiveInThePast => _wasRemoteModeActiveInThePast;

        /// <summary>
        /// Removes the line first, then releases any locker and contingent reservations held for
        /// it. Requires a non-null basket.
        /// </summary>
        internal void RemoveOrderItemFromShoppingBasket(OrderItem orderItemToBeRemoved)
        {
            _shoppingBasket.RemoveOrderItem(orderItemToBeRemoved);
            LockerManager.UnreserveLockerItemsOfOrderItem(orderItemToBeRemoved, _salesServiceManager);
            ContingentManager.UnreserveContingentItem(orderItemToBeRemoved, _salesServiceManager);
        }

        public bool RemoteProductionMode
        {
            get => _remoteProductionMode;
            set => _remoteProductionMode = value;
        }

        /// <summary>
        /// Casts the first registered view, so at least one view must be added before use; gives
        /// null when that view is not an OposCashDeskBaseForm.
        /// </summary>
        public OposCashDeskBaseForm OposCashDeskForm => _views[0] as OposCashDeskBaseForm;

        /// <summary>
        /// Setting a product builds a new candidate order with one zero-quantity line per sellable
        /// category combination. Setting null clears the product, the candidate order and edit
        /// mode. Both paths hide the data carrier view and send ProductChanged.
        /// </summary>
        public Product CurrentProduct
        {
            get => _currentProduct;
            set
            {
                if (value != null)
                {
                    // While an unproduced pickup reservation is in the basket, products may only
                    // be added if it holds no ticket items yet and the server copy of the order
                    // has no canceled line.
                    if (_shoppingBasket != null && _shoppingBasket.IsCreatedAsReservation && _shoppingBasket.IsNotProduced && _shoppingBasketContainsPickupReservation)
                    {
                        if (_shoppingBasket.TotalTicketItemsCount == 0)
                        {
                            try
                            {
                                // A failed lookup of the server copy is swallowed and the product
                                // is accepted; only a canceled line found on the server blocks it.
                                Order existingOrder = _salesServiceManager.GetOrder(_shoppingBasket.Id);
                                foreach (OrderItem orderItem in existingOrder.OrderItems)
                                {
                                    if (orderItem.SalesStatus == TorvoZo.Oss.Orders.SalesStatus.Canceled)
                                    {
                                        StandardMessageBox.Show(Properties.Resources.VintageOpos_AddToReservationError, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.VintageOpos_AddToReservationErrorHeader);
                                        return;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // A reservation that already has ticket items can never take further
                            // products; the setter returns without changing the product or the
                            // views.
                            StandardMessageBox.Show(Properties.Resources.VintageOpos_AddToReservationError, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.VintageOpos_AddToReservationErrorHeader);
                            return;
                        }
                    }

                    UpdateAllViews(UpdateHint.ResetPreviousProduction);

                    _currentProduct = value;
                    bool isDepotTicket = false;
                    DateTime validFrom = DateTime.Now;

                    // Requires a non-null manager. The new order replaces any earlier candidate
                    // order, and with it the entries of the media type and valid-from maps lose
                    // their meaning.
                    _currentOrder = _salesServiceManager.CreateOrder(DateTime.Now, true);
                    var _orgTabCalc = CurrentOrder.OrderItemPriceCalculator;
                    // While candidate lines are added, the order uses a
                    // NullOrderItemPriceCalculator; the saved calculator is put back after
                    // sorting.
                    _currentOrder.OrderItemPriceCalculator = new NullOrderItemPriceCalculator();

                    List<Category> consumerCategories = _currentProduct.GetConsumerCategories();
                    List<Category> priceCategories = _currentProduct.GetPriceCategories();
                    // Both category lists filled gives the cross product. Example: 2 consumer and
                    // 3 price categories give up to 6 lines, each pair filtered by contract and by
                    // price rule in AddOrderItem.
                    if (consumerCategories.Count > 0 && priceCategories.Count > 0)
                    {
                        foreach (Category consumerCategory in consumerCategories)
                        {
                            foreach (Category priceCategory in priceCategories)
                            {
                                // With active contract data, only pairs that the contract check
                                // accepts are offered. Otherwise every pair is offered except
                                // those whose attributes mark the product as sellable only with a
                                // contract.
                                if (ContractDataManager.IsActive)
                                {
                                    if (ContractDataManager.CheckProduct(_currentProduct, consumerCategory, priceCategory))
                                    {
                                        AddOrderItem(_currentOrder, _currentProduct, isDepotTicket, validFrom, consumerCategory, priceCategory);
                                    }
                                }
                                else
                                {
                                    if (!ProductCanOnlyBeSoldWithContract(_currentProduct, consumerCategory, priceCategory))
                                    {
                                        AddOrderItem(_currentOrder, _currentProduct, isDepotTicket, validFrom, consumerCategory, priceCategory);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only consumer categories: one candidate line per consumer category, with
                        // a null price category, under the same contract filter.
                        if (consumerCategories.Count > 0)
                        {
                            foreach (Category consumerCategory in consumerCategories)
                            {
                                if (ContractDataManager.IsActive)
                                {
                                    if (ContractDataManager.CheckProduct(_currentProduct, consumerCategory, null))
                                    {
                                        AddOrderItem(_currentOrder, _currentProduct, isDepotTicket, validFrom, consumerCategory, null);
                                    }
                                }
                                else
                                {
                                    if (!ProductCanOnlyBeSoldWithContract(_currentProduct, consumerCategory, null))
                                    {
                                        AddOrderItem(_currentOrder, _currentProduct, isDepotTicket, validFrom, consumerCategory, null);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Only price categories: one candidate line per price category, with a
                            // null consumer category.
                            if (priceCategories.Count > 0)
                            {
                                foreach (Category priceCategory in priceCategories)
                                {
                                    if (ContractDataManager.IsActive)
                                    {
                                        if (ContractDataManager.CheckProduct(_currentProduct, null, priceCategory))
                                        {
                                            AddOrderItem(_currentOrder, _currentProduct, isDepotTicket, validFrom, null, priceCategory);
                                        }
                                    }
                                    else
                                    {
                                        if (!ProductCanOnlyBeSoldWithContract(_currentProduct, null, priceCategory))
                                        {
                                            AddOrderItem(_currentOrder, _currentProduct, isDepotTicket, validFrom, null, priceCategory);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Products does not define any category
                                _salesServiceManager.OrderItemDataProvider = new VintageOposPreOrderItemDataProvider(_salesServiceManager, null, null, _settings);
                                try
                                {
                                    // The line starts at quantity 0 and skips the price-rule and
                                    // contract checks that AddOrderItem applies; a failure is
                                    // written to the trace and leaves the candidate order without
                                    // a line.
                                    _salesServiceManager.AddOrderItem(_currentOrder, _currentProduct, new Quantity(0, QuantityUnit.ItemQuantityUnit), validFrom, true, isDepotTicket, false, false);
                                }
                                catch (Exception exc)
                                {
                                    TorvoZo.Common.Trace.Trace.WriteException("OposCashDesk.VintageOposDoc: Add order item failed.", exc, "Cashdesk", "OPOS");
                                }
                            }
                        }
                    }

                    // Sorting happens while the null calculator is still installed, right before
                    // the saved one is restored.
                    AppOrderHelper.SortOrderItemsByConsumerCategory(_currentOrder);

                    try
                    {
                        if (_currentOrder != null)
                        {
                            // The restored calculator is wrapped with Usage.LocalPriceCalculationFirst, the same wrapping
                            // used when a basket line is edited.
                            _currentOrder.OrderItemPriceCalculator = _orgTabCalc;
                            _currentOrder.OrderItemPriceCalculator = new TorvoZo.Oss.OrderServices.OrderItemPriceCalculator((OrderItemPriceCalculator)_currentOrder.OrderItemPriceCalculator, TorvoZo.Oss.OrderServices.OrderItemPriceCalculator.Usage.LocalPriceCalculationFirst);
                        }
                    }
                    catch
                    { }
                }
                else
                {
                    _currentProduct = null;
                    _currentOrder = null;
                    EditMode = false;
                }

                ShowDataCarrier = false;
                UpdateAllViews(UpdateHint.ProductChanged);
            }
        }

        /// <summary>
        /// Only the first attribute with the key OnlySellableWithContract decides, and only a boxed
        /// true counts. Example: a string value "true" or no such attribute both give false.
        /// </summary>
        public static bool ProductCanOnlyBeSoldWithContract(Product product, Category consumerCategory, Category priceCategory)
        {
            bool onlySellableWithContract = false;

            // Attributes are read for the given category pair; either category may be null, as
            // CurrentProduct passes for products with one category kind.
            var attributes = product.GetAttributes(consumerCategory, priceCategory, false);
            foreach (AttributeInstance attributeInstance in attributes)
            {
                if (attributeInstance.Key == "OnlySellableWithContract")
                {
                    bool? value = attributeInstance.Value as bool?;
                    if (value.HasValue && value.Value)
                    {
                        onlySellableWithContract = true;
                    }
                    break;
                }
            }

            return onlySellableWithContract;
        }

        internal void ShoppingBasketQuantityChanged()
        {
            UpdateAllViews(UpdateHint.ShoppingBasketUpdate);
        }

        /// <summary>
        /// Adds one zero-quantity candidate line for a category pair. Non-package products without
        /// a price for the pair are skipped with an info trace, so they never appear as a choice.
        /// </summary>
        private void AddOrderItem(Order order, Product product, bool isDepotTicket, DateTime validFrom, Category consumerCategory, Category priceCategory)
        {
            if (!(product is Package) && !product.HasProductPriceForConsumerAndPriceCategory(consumerCategory, priceCategory))
            {
                TorvoZo.Common.Trace.Trace.Write("VintageOpos.CurrentProduct: Skip display of consumer category '" + consumerCategory?.DisplayName + "' for product '" + _currentProduct.Name + "' because it has no price rule defined!", TraceLevel.Info);
                return;
            }

            string consumerCategoryId = consumerCategory == null ? null : consumerCategory.Guid.ToString();
            string priceCategoryId = priceCategory == null ? null : priceCategory.Guid.ToString();

            // The data provider is replaced before every add so that it carries this pair's
            // category ids as strings; null categories give null ids.
            _salesServiceManager.OrderItemDataProvider = new VintageOposPreOrderItemDataProvider(_salesServiceManager, consumerCategoryId, priceCategoryId, _settings);
            try
            {
                // Exceptions from adding, including a missing valid price, are caught here, so a
                // pair that fails simply gives no line.
                _salesServiceManager.AddOrderItem(order, product, new Quantity(0, QuantityUnit.ItemQuantityUnit), validFrom, true, isDepotTicket, false, false);
            }
            catch (TorvoZo.Oss.Orders.NoValidPriceFoundException ex)
            {
                string message = ex.Message;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        /// The basket line being edited, set by EditShoppingBasketItem; CreateOrder swaps it for
        /// the edited copy, and turning EditMode off clears it.
        /// </summary>
        public OrderItem OrderItemToBeEdited { get; set; }

        /// <summary>
        /// Views get ShowDataCarrierChanged only on a real change, so repeated assignments of the
        /// same value stay silent.
        /// </summary>
        public bool ShowDataCarrier
        {
            get => _showDataCarrier;
            set
            {
                if (_showDataCarrier != value)
                {
                    _showDataCarrier = value;
                    UpdateAllViews(UpdateHint.ShowDataCarrierChanged);
                }
            }
        }
        public OposClientSettings Settings
        {
            get => _settings;
            set => _settings = value;
        }

        /// <summary>
        /// Checks the basket, prepares the engine for it unless a produce state already exists,
        /// then has the base form start a reservation or a production. Several early returns show a
        /// message or send ProductionNew and start nothing.
        /// </summary>
        public void StartProduction(bool isRemote, bool isReservation)
        {
            if (_shoppingBasketContainsPickupReservation)
            {
                // Pickup reservations cannot be produced when the configured device type matches
                // this name, compared without regard to case.
                if (Settings.DeviceType.Equals("ManualSerialNumberInputDevice", StringComparison.CurrentCultureIgnoreCase))
                {
                    StandardMessageBox.Show(Properties.Resources.ReservationWithManualSerialNumberInputDevice, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.ReservationWithManualSerialNumberInputDeviceHeader);
                    return;
                }
            }

            // Static setting, so it affects every TicketOrderItem and not just this basket.
            TicketOrderItem.ForceContactAssignment = _settings.ForceContactAssignment;
            if (!(isRemote))
            {
                if (_shoppingBasket == null)
                {
                    UpdateAllViews(UpdateHint.ProductionNew);
                    return;
                }
                else
                {
                    // Counts all ticket order items, not only top-level lines. Example: 101 items
                    // show the limit message with 101 and stop; exactly 100 are allowed.
                    if (_shoppingBasket.GetAllTicketOrderItemCount() > 100)
                    {
                        StandardMessageBox.Show(string.Format(Properties.Resources.MaximumItemsCountExceeded, _shoppingBasket.GetAllTicketOrderItemCount()), Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.MaximumItemsCountExceededHeader);
                        return;
                    }
                }
            }

            // A remote start with no basket reaches this line without the null check above.
            if (_shoppingBasket.ContainsExternalContingentSystemProduct && _shoppingBasket.IsCreatedAsReservation)
            {
                StandardMessageBox.Show(Properties.Resources.ReservationWithLockerProductionError, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.ReservationWithLockerProductionHeader);
                return;
            }

            // Engine preparation runs only when no produce order state is available yet; otherwise
            // the existing engine state is used unchanged.
            if (!CashDeskEngine.Instance.IsProduceOrderStateAvailable())
            {
                // Remove zero order items from shopping basket
                RemoveZeroOrderItemsFromShoppingBasket();

                // If the basket held only zero-quantity lines it is now empty and production does
                // not start.
                if (_shoppingBasket.OrderItemsCount == 0)
                {
                    UpdateAllViews(UpdateHint.ProductionNew);
                    return;
                }

                // Contacts are collected only for local, non-reservation baskets; a failed or
                // aborted contact step stops production with the basket unchanged.
                if (!isRemote && !_shoppingBasket.IsCreatedAsReservation && !SetContacts(_shoppingBasket))
                    return;

                foreach (OrderItem orderItem in _shoppingBasket.OrderItems)
                {
                    LockerManager.AddLockerAttributes(orderItem, _salesServiceManager);
                }

                // Ticket-Attribut Verwaltung
                foreach (OrderItem orderItem in _shoppingBasket.OrderItems)
                {

                    // The catalog's default string attribute type is required for the
                    // NoAccessPhoto attribute; catalogs without one skip the line.
                    AttributeType attributeType = _salesServiceManager.GetCatalogForProduct(orderItem.ProductId).DefaultStringAttributeType;

                    if (attributeType != null)
                    {

                        // Lines flagged NoAccessPhoto get a string attribute holding the flag on
                        // their ticket items before production.
                        if (orderItem.NoAccessPhoto)
                        {
                            foreach (TicketItem item in orderItem.TotalTicketItems)
                            {
                                foreach (TicketItem ti in item.AssignedTicketItems)
                                {

                                    item.AddStringAttribute(attributeType, "NoAccessPhoto", "NoAccessPhoto", null, orderItem.NoAccessPhoto.ToString());
                                }
                            }
                        }
                    }
                }

                CashDeskEngine.Instance.Order = _shoppingBasket;
                // One container per top-level basket line, each keyed by the line id with an empty
                // contact map.
                CashDeskEngine.Instance.OrderItemContainerList = new List<OrderItemContainer>();
                CashDeskEngine.Instance.IssueOrderOnSameTicket = false;
                CashDeskEngine.Instance.ProductionSettings.TicketFeedPosition = TicketPosition.Front;
                CashDeskEngine.Instance.ProductionSettings.EraseBeforePrint = _eraseBeforePrint;
                CashDeskEngine.Instance.ProductionSettings.CheckFlexspaceDataCarrierPrintable = Properties.Settings.Default.CheckFlexspaceDataCarrierPrintable;

                foreach (OrderItem orderItem in _shoppingBasket.OrderItems)
                {
                    CashDeskEngine.Instance.OrderItemContainerList.Add(new OrderItemContainer(orderItem.Id, orderItem, new Dictionary<Guid, Contact>()));
                }
            }

            // Remote mode is recorded and views are told before the form is asked to produce.
            if (isRemote)
            {
                RemoteProductionMode = true;
                SetWasRemoteModeActiveInThePast();

                UpdateAllViews(UpdateHint.RemoteProductionMode);
            }

            if (isReservation)
            {
                OposCashDeskForm.StartReservation();
            }
            else
            {
                OposCashDeskForm.StartProduction();
            }
        }

        /// <summary>
        /// Drops basket lines whose quantity number is 0. Removal happens in a second pass so the
        /// basket's item collection is not changed while it is being enumerated; views are reset
        /// only if something was removed.
        /// </summary>
        private void RemoveZeroOrderItemsFromShoppingBasket()
        {
            if (_shoppingBasket == null)
            {
                return;
            }

            List<OrderItem> listToBeRemoved = new List<OrderItem>();

            foreach (OrderItem orderItem in _shoppingBasket.OrderItems)
            {
                if (orderItem.Quantity.Number == 0)
                {
                    listToBeRemoved.Add(orderItem);
                }
            }

            foreach (OrderItem orderItemToBeRemoved in listToBeRemoved)
            {
                _shoppingBasket.RemoveOrderItem(orderItemToBeRemoved);
            }

            if (listToBeRemoved.Count > 0)
            {
                UpdateAllViews(UpdateHint.ResetShoppingBasket);
            }
        }

        /// <summary>
        /// First registered view that is a VintageOposForm, or null; the contact dictionary of that
        /// form is used throughout contact handling.
        /// </summary>
        public VintageOposForm GetMainForm()
        {
            foreach (IVintageOposView view in _views)
            {
                if (view is VintageOposForm form)
                {
                    return form;
                }
            }

            return null;
        }

        /// <summary>
        /// Asks the data provider for the contact or photo a ticket item needs. It returns false
        /// when the product is not a ticket product, when a required contact yields an empty id
        /// (unless that check is suppressed), or when a mandatory photo is missing.
        /// </summary>
        private bool SetCustomerData(
            TicketProduct ticketProduct, TicketItem ticketItem, Catalog catalog, IOrderItemDataProvider orderItemDataProvider, 
            int sequenceNumber, int totalNumber
        )
        {
            if (ticketProduct == null)
                return false;

            // The valid-from date given to the provider comes from the parent ticket order item
            // when there is one.
            DateTime validFrom = (ticketItem.ParentTicketOrderItem != null) ? ticketItem.ParentTicketOrderItem.ValidFrom : DateTime.Now;
            TicketOrderItem.GetContactDataRequired(
                    ticketProduct, 
                    catalog, 
                    ticketItem.ParentTicketOrderItem.ConsumerCategory, 
                    ticketItem.ParentTicketOrderItem.PriceCategory, 
                    out bool contactDataRequired, 
                    out bool contactRequestOptional, 
                    out PhotoRequiredType photoRequired,
                    out AttributeType photoAttributeType);

            // For e-tickets that the product does not already require contact data for, the
            // e-ticket setup decides. Type None always requires a contact, otherwise the e-ticket
            // key's mandatory-contact definition does.
            if (ticketItem.ParentTicketOrderItem.ETicket && !contactDataRequired)
            {
                if (CashDeskEngine.Instance.CatalogDictionary.GetETicketType(SalesServiceManagerController.SalesServiceManager, 
                     ticketItem.ParentTicketOrderItem.ProductId, 
                     ticketItem.ParentTicketOrderItem.ConsumerCategoryId, 
                     ticketItem.ParentTicketOrderItem.PriceCategoryId) == CatalogDictionary.ETicketType.None)
                {
                    contactDataRequired = true;
                }
                else
                {
                    contactDataRequired = CashDeskEngine.Instance.CatalogDictionary.ETicketKeyContainsTicketItemContactMandatoryDefinition(SalesServiceManagerController.SalesServiceManager, 
                        ticketItem.ParentTicketOrderItem.ProductId, 
                        ticketItem.ParentTicketOrderItem.ConsumerCategoryId, 
                        ticketItem.ParentTicketOrderItem.PriceCategoryId);
                }
            }

            if (orderItemDataProvider != null)
            {
                // A required contact overwrites ContactId with the provider's result; Guid.Empty
                // means none was given, which fails the item.
                if (contactDataRequired)
                {
                    ticketItem.ContactId = orderItemDataProvider.CreateOrderItemContactId(ticketProduct, ticketItem, ticketItem.ParentTicketOrderItem.ConsumerCategory, photoRequired, 
                        validFrom, sequenceNumber, totalNumber);

                    if (!TicketOrderItem.SuppressOrderItemContactRequiredCheck)
                    {
                        if (ticketItem.ContactId.Equals(Guid.Empty))
                            return false;
                    }
                }
                else if (contactRequestOptional)
                {
                    ticketItem.ContactId = orderItemDataProvider.CreateOrderItemContactId(ticketProduct, ticketItem, ticketItem.ParentTicketOrderItem.ConsumerCategory, photoRequired, 
                        validFrom, sequenceNumber, totalNumber);
                }
                else if (photoRequired != PhotoRequiredType.No)
                {
                    if (ticketProduct.PhotoRequired != photoRequired)
                    {
                        ticketProduct.PhotoRequired = photoRequired;
                    }

                    Photo photo = orderItemDataProvider.CreateOrderItemContactPhoto(ticketProduct, ticketItem.ParentTicketOrderItem.ConsumerCategory, sequenceNumber, totalNumber);
                    if (photo == null || photo.Image == null)
                    {
                        if (photoRequired == PhotoRequiredType.Mandatory)
                            return false;
                    }

                    // A photo is stored only when the catalog names a photo attribute type; it is
                    // added under the key and name ImageAttributeValue.
                    if (photoAttributeType != null && photo != null && photo.Image != null)
                    {
                        AttributeInstance attributeInstance = photoAttributeType.CreateAttribute(photo);
                        attributeInstance.Key = "ImageAttributeValue";
                        attributeInstance.Name = "ImageAttributeValue";
                        ticketItem.Attributes.Add(attributeInstance);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs SetContacts for each basket line and stops at the first failing line, so later
        /// lines are not asked for contacts.
        /// </summary>
        private bool SetContacts(Order order)
        {
            bool checkOk = true;
            foreach (OrderItem orderItem in order.OrderItems)
            {
                checkOk &= SetContacts(orderItem);
                if (!checkOk)
                    break;
            }
            return checkOk;
        }

        /// <summary>
        /// Collects contact data for every ticket item of a line, then checks e-ticket e-mail
        /// addresses, then recurses into package items and child items. A fresh data provider is
        /// created for each ticket item.
        /// </summary>
        private bool SetContacts(OrderItem orderItem)
        {
            bool checkOk = true;
            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                foreach (TicketItemBase ticketItemSet in ticketOrderItem.TicketItems)
                {
                    foreach (TicketItem ticketItem in ticketItemSet.AssignedTicketItems)
                    {
                        IOrderItemDataProvider orderItemDataProvider = new VintageOposOrderItemDataProvider(orderItem, _salesServiceManager, _settings, true, this.GetMainForm().ContactDictionary);
                        Catalog catalog = _salesServiceManager.GetCatalogForProduct(orderItem.Product.Id);

                        // Sequence and total numbers are passed as 0, so providers get no position
                        // of the item within the set.
                        if (!SetCustomerData(ticketOrderItem.Product as TicketProduct, ticketItem, catalog, orderItemDataProvider, 0, 0))
                        {
                            return false;
                        }
                    }
                }

                // check for contact/customer
                if (ticketOrderItem.ETicket)
                {
                    DialogResult result = DialogResult.Cancel;

                    // Repeats the e-mail check while the user picks Retry in the dialog. Abort
                    // fails the line; Ignore, or no dialog at all, continues.
                    do
                    {
                        bool checkOkTmp = true;
                        result = DialogResult.Cancel;
                        SetContactForETicket(ref checkOkTmp, ref result, ticketOrderItem);

                    } while (result == DialogResult.Retry);

                    if (result == DialogResult.Abort)
                        return false;
                }
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem orderItemFromPackage in packageOrderItem.PackageOrderItems)
                {
                    checkOk &= SetContacts(orderItemFromPackage);
                    if (!checkOk)
                        break;
                }
            }

            // Child items are checked after package items; checkOk may already be false here, in
            // which case the loop stops after one more call.
            foreach (OrderItem childOrderItem in orderItem.OrderItems)
            {
                checkOk &= SetContacts(childOrderItem);
                if (!checkOk)
                    break;
            }

            return checkOk;
        }

        /// <summary>
        /// Rebuilds the ticket items of each line through the provider and keeps their contingent
        /// and locker attributes. The attribute values are saved by position before the rebuild and
        /// put back only if the ticket item count is unchanged.
        /// </summary>
        private bool RebuildTicketItems(Order order)
        {
            bool checkOk = true;
            foreach (OrderItem orderItem in order.OrderItems)
            {
                IOrderItemDataProvider orderItemDataProvider = new VintageOposOrderItemDataProvider(orderItem, _salesServiceManager, _settings, true, this.GetMainForm().ContactDictionary);
                Catalog catalog = _salesServiceManager.GetCatalogForProduct(orderItem.Product.Id);
                TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;

                DialogResult result = DialogResult.Cancel;

                do
                {
                    checkOk = true;
                    int count = 0;
                    string[] bookingIds = null;
                    string[] reservationIds = null;
                    string[] lockerProductIds = null;
                    string[] lockerProductNames = null;

                    if (ticketOrderItem != null)
                    {
                        // One slot per ticket item across all sets, filled in the same nested
                        // order used when restoring. Example: 2 sets of 2 items fill slots 0 to 3.
                        count = ticketOrderItem.TicketItemsCount;
                        bookingIds = new string[count];
                        reservationIds = new string[count];
                        lockerProductIds = new string[count];
                        lockerProductNames = new string[count];
                        int count2 = 0;

                        foreach (TicketItemBase ticketItem in ticketOrderItem.TicketItems)
                        {
                            foreach (TicketItem item in ticketItem.AssignedTicketItems)
                            {
                                bookingIds[count2] = item.GetContingentBookingIdAttributeValue();
                                reservationIds[count2] = item.GetContingentReservationIdAttributeValue();
                                lockerProductIds[count2] = item.GetContingentProductIdAttributeValue();
                                lockerProductNames[count2] = item.GetContingentProductNameAttributeValue();
                                count2++;
                            }
                        }
                    }

                    // A failed rebuild ends the whole method with false, leaving later lines
                    // untouched.
                    if (!orderItem.RebuildTicketItems(orderItem, catalog, orderItemDataProvider))
                        return false;

                    if (ticketOrderItem != null)
                    {
                        // With a different item count the positions no longer match, so the saved
                        // attributes are dropped instead of misassigned.
                        if (ticketOrderItem.TicketItemsCount == count)
                        {
                            int count2 = 0;
                            foreach (TicketItemBase ticketItem in ticketOrderItem.TicketItems)
                            {
                                foreach (TicketItem item in ticketItem.AssignedTicketItems)
                                {
                                    // Reservation attributes are restored only when a reservation
                                    // id was saved; the booking id is restored on its own.
                                    if (!string.IsNullOrEmpty(reservationIds[count2]))
                                    {
                                        item.AddContingentAttributes(catalog, lockerProductIds[count2], lockerProductNames[count2], reservationIds[count2]);
                                    }
                                    if (!string.IsNullOrEmpty(bookingIds[count2]))
                                    {
                                        item.AddContingentBookingIdAttribute(catalog, bookingIds[count2]);
                                    }

                                    count2++;
                                }
                            }
                        }
                    }

                    // E-ticket e-mail checks follow each rebuild; choosing Retry in that dialog
                    // repeats the rebuild of this line too.
                    if (ticketOrderItem != null)
                    {
                        if (ticketOrderItem.ETicket)
                        {
                            SetContactForETicket(ref checkOk, ref result, ticketOrderItem);
                        }
                    }
                    else
                    {
                        PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
                        if (packageOrderItem != null)
                        {
                            foreach (OrderItem orderItemFromPackage in packageOrderItem.PackageOrderItems)
                            {
                                TicketOrderItem ticketOrderItemFromPackage = orderItemFromPackage as TicketOrderItem;
                                if (ticketOrderItemFromPackage != null && ticketOrderItemFromPackage.ETicket)
                                {
                                    SetContactForETicket(ref checkOk, ref result, ticketOrderItemFromPackage);
                                    if (!checkOk)
                                        break;
                                }
                            }
                        }
                    }

                } while (result == DialogResult.Retry);
            }
            return checkOk;
        }

        /// <summary>
        /// Gives each ticket item its contact for e-ticket delivery and asks the user when a
        /// contact is missing or has no e-mail address. The dialog answer is returned through
        /// result and failure through checkOk. MobileFlow e-tickets skip all checks.
        /// </summary>
        private void SetContactForETicket(ref bool checkOk, ref DialogResult result, 
            TicketOrderItem ticketOrderItem)
        {
           if (CashDeskEngine.Instance.CatalogDictionary.GetETicketType(_salesServiceManager, 
               ticketOrderItem.ProductId, ticketOrderItem.ConsumerCategoryId, ticketOrderItem.PriceCategoryId) 
               == CatalogDictionary.ETicketType.MobileFlow)
           {
                return;
           }

           foreach (TicketItemBase ticketItemSet in ticketOrderItem.TicketItems)
           {
               foreach (TicketItem ticketItem in ticketItemSet.AssignedTicketItems)
               {
                   Contact contact = null;
                   // Items without a contact id get a null Contact.
                   if (ticketItem.ContactId != Guid.Empty)
                   {
                       VintageOposForm form = GetMainForm();
                       // The main form's contact dictionary is tried first; the sales service
                       // manager is asked only when it has no entry.
                       if (form != null && form.ContactDictionary.ContainsKey(ticketItem.ContactId))
                       {
                           contact = form.ContactDictionary[ticketItem.ContactId];
                       }
                       if (contact == null)
                       {
                           contact = _salesServiceManager.GetContact(ticketItem.ContactId);
                       }
                       if (contact == null || string.IsNullOrEmpty(contact.Email))
                       {
                           result = MessageBox.Show(Properties.Resources.ContactMustHaveEmailAddressForETicket, 
                               Properties.Resources.eTicket, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation);
                           checkOk = false;
                           // Leaves only the loop over this set's items, before Contact is set;
                           // items of later sets are still processed.
                           break;
                       }
                   }
                   ticketItem.Contact = contact;
               }
           }
        }

        /// <summary>
        /// Same path as production but asks the base form to start a reservation.
        /// </summary>
        public void StartReservation()
        {
            StartProduction(false, true);
        }

        /// <summary>
        /// With more than one queued bulk reservation the user confirms producing all of them. OK
        /// starts the first; Cancel drops the queue and empties the basket. A queue of exactly one
        /// order goes through normal production.
        /// </summary>
        public void ProduceAndBookOrder()
        {
            if (BulkReservationProductions != null && BulkReservationProductions.Count > 1)
            {
                if (MessageBox.Show(OposCashDeskForm, Properties.Resources.AllSelectedOrdersWillBeProduced, Properties.Resources.ReservationBulkProduction, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    StartNextBulkReservationproduction();
                }
                else
                {
                    ResetBulkReservationProduction();
                    ResetShoppingBasket();
                }
            }
            else
            {
                StartProduction(false, false);
            }
        }

        /// <summary>
        /// Merges the candidate order into the basket and clears the product, optionally starting
        /// production afterwards. A basket holding a reservation refuses the merge with a message.
        /// </summary>
        internal void AddOrderToShoppingBasket(bool startProduction)
        {
            if (_shoppingBasket != null && _shoppingBasket.IsCreatedAsReservation)
            {
                StandardMessageBox.Show(Properties.Resources.VintageOpos_AddToReservationError, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.VintageOpos_AddToReservationErrorHeader);
                return;
            }

            _shoppingBasketContainsPickupReservation = false;

            if (_currentOrder != null)
            {
                // CreateOrder may return null when nothing could be copied, which leaves the
                // basket empty.
                _shoppingBasket = CreateOrder(_currentOrder, _shoppingBasket);
                UpdateAllViews(UpdateHint.ShoppingBasketUpdate);
            }

            // Clears the candidate order and edit mode before any production starts.
            CurrentProduct = null;

            if (startProduction)
            {
                // Production is skipped when the base form's server notification handling returns
                // false.
                if (!OposCashDeskForm.ProcessServerNotifications(false))
                {
                    return;
                }

                // A reservation client without ticket handlers cannot produce tickets, so it
                // reserves instead.
                if (Settings.ReservationClient)
                {
                    if (SalesServiceManager.TicketHandlers.Count == 0)
                    {
                        StartReservation();
                        return;
                    }
                }

                ProduceAndBookOrder();
            }
        }

        /// <summary>
        /// True only when every ticket order item in the line's tree has e-tickets enabled; the
        /// loop stops at the first false. A lookup with no keys or no definition name keeps the
        /// previous value, so on the first item it stays false. No ticket order items also gives
        /// false.
        /// </summary>
        public static bool GetETicketAllowed(SalesServiceManager salesServiceManager, OrderItem orderItem)
        {
            bool eticketEnabled = false;

            foreach (TicketOrderItem ticketOrderItem in GetTicketOrderItems(orderItem))
            {
                Guid productId = ticketOrderItem.ProductId;
                Guid consumerCategoryId = ticketOrderItem.ConsumerCategoryId;
                Guid priceCategoryId = ticketOrderItem.PriceCategoryId;
                try
                {
                    ETicketRequiredKeys eTicketRequiredKeys = CashDeskEngine.Instance.CatalogDictionary.GetRequiredETicketKeys(salesServiceManager, productId, consumerCategoryId, priceCategoryId);
                    if (eTicketRequiredKeys != null && !string.IsNullOrEmpty(eTicketRequiredKeys.TicketDefinitionName))
                        eticketEnabled = eTicketRequiredKeys.ETicketEnabled;
                }
                catch (Exception exc)
                {
                    TorvoZo.Common.Trace.Trace.WriteException("Error retrieving ETicket keys", exc, "Cashdesk", "OPOS");
                    eticketEnabled = false;
                }

                if (!eticketEnabled)
                    break;
            }

            return eticketEnabled;
        }

        /// <summary>
        /// Returns the e-ticket type of the first ticket order item whose lookup succeeds. If that
        /// lookup throws, the value stays None and the loop ends; no ticket order items gives None.
        /// </summary>
        public static CatalogDictionary.ETicketType GetETicketType(SalesServiceManager salesServiceManager, OrderItem orderItem)
        {
            CatalogDictionary.ETicketType eTicketType = CatalogDictionary.ETicketType.None;

            foreach (TicketOrderItem ticketOrderItem in GetTicketOrderItems(orderItem))
            {
                Guid productId = ticketOrderItem.ProductId;
                Guid consumerCategoryId = ticketOrderItem.ConsumerCategoryId;
                Guid priceCategoryId = ticketOrderItem.PriceCategoryId;
                try
                {
                    eTicketType = CashDeskEngine.Instance.CatalogDictionary.GetETicketType(salesServiceManager, productId, consumerCategoryId, priceCategoryId);
                    return eTicketType;
                }
                catch (Exception exc)
                {
                    TorvoZo.Common.Trace.Trace.WriteException("Error retrieving ETicket keys", exc, "Cashdesk", "OPOS");
                }

                if (eTicketType == CatalogDictionary.ETicketType.None)
                    break;
            }

            return eTicketType;
        }

        /// <summary>
        /// Copies each positive-quantity line of the source order into existingOrder, or into a new
        /// order when that is null. Each copy is rebuilt from the catalog, repriced, given its
        /// remembered media type and valid-from date, and its contingent and locker items are
        /// reserved. Returns null when the result holds no lines.
        /// </summary>
        private Order CreateOrder(Order order, Order existingOrder)
        {
            Order result;

            if (existingOrder != null)
                result = existingOrder;
            else
                result = _salesServiceManager.CreateOrder(DateTime.Now, true);

            int exceptionCount = 0;
            int priceChanged = 0;

            foreach (OrderItem orderItem in order.OrderItems)
            {
                try
                {
                    // Zero-quantity candidate lines are the unselected choices and are not copied.
                    if (orderItem.Quantity.Number > 0)
                    {
                        DateTime validFrom = DateTime.Now;
                        bool issueOnSameTicket = false;
                        bool isDepotTicket = false;
                        bool noAccessPhoto = orderItem.NoAccessPhoto;

                        bool eTicket = false;
                        TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
                        if (ticketOrderItem != null)
                        {
                            issueOnSameTicket = ticketOrderItem.IssueOnSameTicket;
                            isDepotTicket = ticketOrderItem.IsDepotTicket;
                            eTicket = ticketOrderItem.ETicket;
                        }
                        else
                        {
                            // A package counts as an e-ticket when any of its package items is
                            // one.
                            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
                            if (packageOrderItem != null)
                            {
                                foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                                {
                                    TicketOrderItem subTicketOrderItem = subOrderItem as TicketOrderItem;
                                    if (subTicketOrderItem != null && subTicketOrderItem.ETicket)
                                    {
                                        eTicket = true;
                                        break;
                                    }
                                }
                            }
                        }

                        Catalog catalog = _salesServiceManager.GetCatalogForProduct(orderItem.ProductId);
                        IOrderItemDataProvider orderItemDataProvider = new VintageOposOrderItemDataProvider(orderItem, _salesServiceManager, _settings, false, this.GetMainForm().ContactDictionary);
                        // A new line is built instead of cloning the source, so its price and
                        // ticket items come from the catalog and the current net prices.
                        OrderItem orderItemClone = Order.CreateOrderItem(orderItem.Product, orderItem.Quantity, 1, orderItem.ConsumerCategory, orderItem.PriceCategory,
                            orderItem.Attributes, validFrom, isDepotTicket, issueOnSameTicket, null, catalog, false,
                            orderItemDataProvider, _salesServiceManager.GetNetPricesForProduct(orderItem.Product.Id));

                        orderItemClone.ForceManualFeed = orderItem.ForceManualFeed;
                        orderItemClone.NoAccessPhoto = noAccessPhoto;

                        // The copy is skipped with a message when e-tickets were requested but the
                        // catalog does not allow them for every ticket order item in it.
                        if (eTicket && !GetETicketAllowed(_salesServiceManager, orderItemClone))
                        {
                            string productName = orderItemClone.Product.Name + (orderItemClone.ConsumerCategory != null ? " - " + orderItemClone.ConsumerCategory.DisplayName : "");
                            MessageBox.Show(string.Format(Properties.Resources.ProductCannotBeIssuedAsETicket, productName), Properties.Resources.ETicketIssue, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            continue;
                        }

                        TicketMediaType ticketMediaType = TicketMediaType.Printable;
                        // The maps are keyed by the source line of the candidate order, not by the
                        // new copy.
                        if (_orderItemDefaultTicketMediaType.ContainsKey(orderItem))
                        {
                            ticketMediaType = _orderItemDefaultTicketMediaType[orderItem];
                        }
                        ApplyTicketMediaType(orderItemClone, ticketMediaType, eTicket);

                        if (_orderItemValidFromDate.ContainsKey(orderItem))
                        {
                            validFrom = _orderItemValidFromDate[orderItem];
                        }
                        ApplyValidFromDate(orderItemClone, validFrom);

                        // In edit mode the edited line's contingent is released before the copy
                        // reserves its own, so the same capacity can be taken again.
                        if (OrderItemToBeEdited != null)
                        {
                            ContingentManager.UnreserveContingentItem(OrderItemToBeEdited, _salesServiceManager);
                        }
                        IList<TicketOrderItem> contingentTicketOrderItems = orderItemClone.GetContingentTicketOrderItems();
                        foreach (TicketOrderItem contingentTicketOrderItem in contingentTicketOrderItems)
                        {
                            // A failed reservation ends the whole merge at once: the edited line
                            // is removed and edit mode ends. The price and error messages below
                            // are not shown on this path.
                            if (!ContingentManager.ReserveContingentTicketOrderItem(contingentTicketOrderItem, validFrom, _salesServiceManager))
                            {
                                if (OrderItemToBeEdited != null)
                                {
                                    result.RemoveOrderItem(OrderItemToBeEdited);
                                    EditMode = false;
                                }

                                if (result.OrderItemsCount == 0)
                                    return null;
                                return result;
                            }
                        }

                        if (OrderItemToBeEdited != null)
                        {
                            LockerManager.UnreserveLockerItemsOfOrderItem(OrderItemToBeEdited, _salesServiceManager);
                        }
                        IList<TicketOrderItem> lockerTicketOrderItems = OrderItem.GetLockerTicketOrderItems(orderItemClone);
                        foreach (TicketOrderItem lockerTicketOrderItem in lockerTicketOrderItems)
                        {
                            if (!LockerManager.ReserveLockerTicketOrderItem(lockerTicketOrderItem, validFrom, _salesServiceManager))
                            {
                                if (OrderItemToBeEdited != null)
                                {
                                    result.RemoveOrderItem(OrderItemToBeEdited);
                                    EditMode = false;
                                }

                                if (result.OrderItemsCount == 0)
                                    return null;
                                return result;
                            }
                        }

                        try
                        {
                            if (OrderItemToBeEdited != null)
                            {
                                // In edit mode the copy takes the place of the original line;
                                // otherwise it is appended.
                                result.ExchangeOrderItem(OrderItemToBeEdited, orderItemClone);
                                EditMode = false;
                            }
                            else
                            {
                                result.AddOrderItem(orderItemClone);
                            }

                            // Counts copies whose gross price differs from the candidate line.
                            // Example: 3 copied lines with one price change and one exception show
                            // both message boxes once each.
                            if (orderItemClone.Price.GrossPrice != orderItem.Price.GrossPrice)
                                priceChanged++;
                        }
                        catch
                        {
                            exceptionCount++;
                        }
                    }
                }
                catch
                {
                    exceptionCount++;
                }
            }

            if (exceptionCount > 0)
            {
                StandardMessageBox.Show(Properties.Resources.VintageOpos_PriceCalculationError, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.VintageOpos_PriceCalculationErrorHeader);
            }
            if (priceChanged > 0)
            {
                StandardMessageBox.Show(Properties.Resources.VintageOpos_PriceCalculationChange, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, Properties.Resources.VintageOpos_PriceCalculationChangeHeader);
            }

            if (result.OrderItemsCount == 0)
                return null;
            return result;
        }

        /// <summary>
        /// Setting false also clears OrderItemToBeEdited, so CreateOrder then adds lines instead of
        /// exchanging them.
        /// </summary>
        public bool EditMode
        {
            get => _editMode;
            set
            {
                _editMode = value;
                if (!_editMode) OrderItemToBeEdited = null;
            }
        }

        /// <summary>
        /// A null item changes nothing but still sends QuantityChanged.
        /// </summary>
        internal void ChangeQuantity(OrderItem orderItem, int quantity)
        {
            if (orderItem != null)
            {
                orderItem.Quantity = new Quantity(quantity, QuantityUnit.ItemQuantityUnit);
            }
            UpdateAllViews(UpdateHint.QuantityChanged);
        }

        /// <summary>
        /// Asks every registered VintageOposForm to print, not only the first.
        /// </summary>
        internal void PrintReceipt()
        {
            foreach (IVintageOposView view in _views)
            {
                if (view is VintageOposForm form)
                {
                    form.PrintReceipt();
                }
            }
        }

        internal void ResetShoppingBasket()
        {
            ResetShoppingBasket(true);
        }

        /// <summary>
        /// Releases locker and contingent reservations only while the basket has no confirmation
        /// number. Then it clears basket, product and bulk queue. With updateViews false the
        /// remembered media types and valid-from dates are kept and no reset hint is sent.
        /// </summary>
        internal void ResetShoppingBasket(bool updateViews)
        {
            if (ShoppingBasket != null && string.IsNullOrEmpty(ShoppingBasket.ConfirmationNumber))
            {
                foreach (OrderItem orderItem in ShoppingBasket.OrderItems)
                {
                    LockerManager.UnreserveLockerItemsOfOrderItem(orderItem, _salesServiceManager);
                    ContingentManager.UnreserveContingentItem(orderItem, _salesServiceManager);
                }
            }

            // Goes through the ShoppingBasket setter, which clears the engine's order and sends
            // ShoppingBasketUpdate when a manager is set.
            ShoppingBasket = null;
            CurrentProduct = null;
            ResetBulkReservationProduction();
            if (updateViews)
            {
                _orderItemDefaultTicketMediaType.Clear();
                _orderItemValidFromDate.Clear();
                UpdateAllViews(UpdateHint.ResetShoppingBasket);
            }
        }

        public void UpdateAllViews(UpdateHint hint)
        {
            foreach (IVintageOposView view in _views)
            {
                view.UpdateView(hint);
            }
        }

        /// <summary>
        /// Applies the media type to every candidate line and remembers it for CreateOrder; false
        /// when there is no candidate order.
        /// </summary>
        public bool ApplyTicketMediaType(TicketMediaType ticketMediaType, bool eTicket)
        {
            if (_currentOrder == null)
                return false;

            foreach (OrderItem orderItem in _currentOrder.OrderItems)
            {
                ApplyTicketMediaType(orderItem, ticketMediaType, eTicket);

                if (_orderItemDefaultTicketMediaType.ContainsKey(orderItem))
                {
                    _orderItemDefaultTicketMediaType[orderItem] = ticketMediaType;
                }
                else
                {
                    _orderItemDefaultTicketMediaType.Add(orderItem, ticketMediaType);
                }
            }

            return true;
        }

        /// <summary>
        /// Collects ticket order items depth-first: the item itself, then its child items, then its
        /// package items. Example: a package with two ticket items gives those two.
        /// </summary>
        public static List<TicketOrderItem> GetTicketOrderItems(OrderItem orderItem)
        {
            List<TicketOrderItem> result = new List<TicketOrderItem>();

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                result.Add(ticketOrderItem);
            }

            foreach (OrderItem childOrderItem in orderItem.OrderItems)
            {
                result.AddRange(GetTicketOrderItems(childOrderItem));
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                {
                    result.AddRange(GetTicketOrderItems(subOrderItem));
                }
            }

            return result;
        }

        /// <summary>
        /// Recurses into child and package items, then resolves the type for a ticket order item.
        /// The requested type is used when the handlers support it, otherwise Printable, otherwise
        /// the first supported type, otherwise Undefined.
        /// </summary>
        private void ApplyTicketMediaType(OrderItem orderItem, TicketMediaType ticketMediaType, bool eTicket)
        {
            foreach (OrderItem childOrderItem in orderItem.OrderItems)
            {
                ApplyTicketMediaType(childOrderItem, ticketMediaType, eTicket);
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                {
                    ApplyTicketMediaType(subOrderItem, ticketMediaType, eTicket);
                }
            }

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                TicketProduct ticketProduct = ticketOrderItem.Product as TicketProduct;

                List<TicketMediaType> validMediaTypes = GetValidMediaTypes(ticketProduct, SalesServiceManager);
                if (validMediaTypes.Contains(ticketMediaType))
                {
                    ticketOrderItem.TicketMediaType = ticketMediaType;
                }
                else
                {
                    if (validMediaTypes.Contains(TicketMediaType.Printable))
                    {
                        ticketOrderItem.TicketMediaType = TicketMediaType.Printable;
                    }
                    else
                    {
                        if (validMediaTypes.Count > 0)
                        {
                            ticketOrderItem.TicketMediaType = validMediaTypes[0];
                        }
                        else
                        {
                            ticketOrderItem.TicketMediaType = TicketMediaType.Undefined;
                        }
                    }
                }

                // ETicket is reset on every call and set only when the resolved type is E_Ticket,
                // eTicket was requested and the product's contractor has e-ticketing enabled.
                ticketOrderItem.ETicket = false;
                if (ticketOrderItem.TicketMediaType == TicketMediaType.E_Ticket && eTicket)
                {
                    Contractor contractor = CashDeskEngine.Instance.CatalogDictionary.GetContractorForProduct(ticketProduct.Id);
                    if (contractor != null && contractor.ETicketingEnabled && eTicket)
                        ticketOrderItem.ETicket = true;
                }
            }
        }

        /// <summary>
        /// Sets the depot flag on every ticket order item in the candidate order's trees; false
        /// when there is no candidate order.
        /// </summary>
        public bool ApplyDepot(bool isDepotTicket)
        {
            if (_currentOrder == null)
                return false;

            foreach (OrderItem orderItem in _currentOrder.OrderItems)
            {
                ApplyDepot(orderItem, isDepotTicket);
            }

            return true;
        }

        /// <summary>
        /// Sets the flag on top-level candidate lines only; CreateOrder copies it onto the basket
        /// line.
        /// </summary>
        public bool ApplyNoAccessPhoto(bool noAccessPhoto)
        {
            if (_currentOrder == null)
                return false;

            foreach (OrderItem orderItem in _currentOrder.OrderItems)
            {
                orderItem.NoAccessPhoto = noAccessPhoto;
            }

            return true;
        }

        private void ApplyDepot(OrderItem orderItem, bool isDepotTicket)
        {
            foreach (OrderItem childOrderItem in orderItem.OrderItems)
            {
                ApplyDepot(childOrderItem, isDepotTicket);
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                {
                    ApplyDepot(subOrderItem, isDepotTicket);
                }
            }

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                ticketOrderItem.IsDepotTicket = isDepotTicket;
            }
        }

        /// <summary>
        /// Shows the data carrier view first, so views get ShowDataCarrierChanged before
        /// ReadTicket.
        /// </summary>
        internal void ReadTicket()
        {
            ShowDataCarrier = true;
            UpdateAllViews(UpdateHint.ReadTicket);
        }

        /// <summary>
        /// Sets and remembers the valid-from date for all candidate lines, then reprices. False
        /// when there is no candidate order.
        /// </summary>
        internal bool ApplyValidFromDate(DateTime dateTime)
        {
            if (_currentOrder == null)
                return false;

            foreach (OrderItem orderItem in _currentOrder.OrderItems)
            {
                ApplyValidFromDate(orderItem, dateTime);

                if (_orderItemValidFromDate.ContainsKey(orderItem))
                {
                    _orderItemValidFromDate[orderItem] = dateTime;
                }
                else
                {
                    _orderItemValidFromDate.Add(orderItem, dateTime);
                }
            }

            try
            {
                // When repricing the whole order fails, each line is repriced on its own with no
                // country, ignoring failures, so one bad line does not keep the others from a new
                // price.
                _currentOrder.CalculatePrice(_currentOrder.Date, _currentOrder.Country);
            }
            catch
            {
                foreach (OrderItem orderItem in _currentOrder.OrderItems)
                {
                    try
                    {
                        orderItem.CalculatePrice(_currentOrder.Date, null, _currentOrder.OrderItemPriceCalculator);
                    }
                    catch { }
                }
            }

            UpdateAllViews(UpdateHint.ValidFromChanged);

            return true;
        }

        /// <summary>
        /// Depth-first like ApplyDepot: child items, then package items, then the item itself when
        /// it is a ticket order item.
        /// </summary>
        private void ApplyValidFromDate(OrderItem orderItem, DateTime dateTime)
        {
            foreach (OrderItem childOrderItem in orderItem.OrderItems)
            {
                ApplyValidFromDate(childOrderItem, dateTime);
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                {
                    ApplyValidFromDate(subOrderItem, dateTime);
                }
            }

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                ticketOrderItem.ValidFrom = dateTime;
            }
        }

        /// <summary>
        /// Keeps each product media type that at least one ticket handler can produce. A handler
        /// that throws is traced and the next one is tried. Printable adds ExternalElement.
        /// Example: [Printable, Chipcard] with only Printable supported gives [Printable,
        /// ExternalElement].
        /// </summary>
        public static List<TicketMediaType> GetValidMediaTypes(TicketProduct ticketProduct, SalesServiceManager salesServiceManager)
        {
            List<TicketMediaType> result = new List<TicketMediaType>();

            if (ticketProduct != null && salesServiceManager != null)
            {
                IList<TicketMediaType> ticketMediaTypes = ticketProduct.GetTicketMediaTypes();

                foreach (TicketMediaType ticketMediaType in ticketMediaTypes)
                {
                    foreach (TicketHandler ticketHandler in salesServiceManager.TicketHandlers)
                    {
                        try
                        {
                            if (ticketHandler.CodingDeviceProvidesFunctionality(DeviceFunction.TicketProduction, ticketMediaType))
                            {
                                result.Add(ticketMediaType);
                                break;
                            }
                        }
                        catch (Exception exception)
                        {
                            TorvoZo.Common.Trace.Trace.WriteException("OposCashDesk.VintageOposDoc.GetValidMediaTypes() failed.", exception, "Cashdesk", "OPOS");
                        }
                    }
                }

                if (result.Contains(TicketMediaType.Printable))
                {
                    result.Add(TicketMediaType.ExternalElement);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the item tree's producible media types to the list without duplicates, keeping the
        /// order in which they are first found.
        /// </summary>
        private void AddValidMediaTypes(OrderItem orderItem, List<TicketMediaType> ticketMediaTypesList)
        {
            TicketProduct ticketProduct = orderItem.Product as TicketProduct;
            if (ticketProduct != null)
            {
                List<TicketMediaType> validMediaTypesForProduct = GetValidMediaTypes(ticketProduct, SalesServiceManager);

                foreach (TicketMediaType ticketMediaType in validMediaTypesForProduct)
                {
                    if (!ticketMediaTypesList.Contains(ticketMediaType))
                    {
                        ticketMediaTypesList.Add(ticketMediaType);
                    }
                }
            }

            foreach (OrderItem childOrderItem in orderItem.OrderItems)
            {
                AddValidMediaTypes(childOrderItem, ticketMediaTypesList);
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                {
                    AddValidMediaTypes(subOrderItem, ticketMediaTypesList);
                }
            }
        }

        /// <summary>
        /// Union of the producible media types over all lines of the order, without duplicates.
        /// </summary>
        public List<TicketMediaType> GetValidMediaTypes(Order order)
        {
            List<TicketMediaType> result = new List<TicketMediaType>();

            foreach (OrderItem orderItem in order.OrderItems)
            {
                var mediaTypes = new List<TicketMediaType>();
                AddValidMediaTypes(orderItem, mediaTypes);
                foreach (TicketMediaType item in mediaTypes)
                {
                    if (!result.Contains(item))
                    {
                        result.Add(item);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True as soon as any line allows e-tickets; null or empty orders give false.
        /// </summary>
        public bool GetEticketEnabled(Order order)
        {
            if (order == null)
                return false;

            foreach (OrderItem orderItem in order.OrderItems)
            {
                if (GetETicketAllowed(_salesServiceManager, orderItem))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True only when at least one line is MobileFlow and none is None. Example: MobileFlow and
        /// MobileFlow give true, MobileFlow and None give false. Lines of any other type affect
        /// neither case.
        /// </summary>
        public bool GetOnlyMobileFlowTicketEnabled(Order order)
        {
            if (order == null)
                return false;

            bool mobileFlowEnabled = false;

            foreach (OrderItem orderItem in order.OrderItems)
            {
                CatalogDictionary.ETicketType eTicketType = GetETicketType(_salesServiceManager, orderItem);
                if (eTicketType == CatalogDictionary.ETicketType.MobileFlow)
                    mobileFlowEnabled = true;
                else if (eTicketType == CatalogDictionary.ETicketType.None)
                    return false;
            }

            return mobileFlowEnabled;
        }
        /// <summary>
        /// True while queued bulk orders should keep going. That holds when the last production
        /// ended OK or was canceled by the user, or when the user answers No to cancelling. Yes
        /// drops the queue and gives false. No queue gives false.
        /// </summary>
        internal bool HasPendingBulkReservationProductions()
        {
            if (_bulkReservationProductions != null && _bulkReservationProductions.Count > 0)
            {
                if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.OK ||
                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.CanceledByUser)
                {
                    return true;
                }
                else
                {
                    if (MessageBox.Show(OposCashDeskForm, Properties.Resources.CancelReservationBulkProduction, Properties.Resources.ReservationBulkProduction, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _bulkReservationProductions.Clear();
                        _bulkReservationProductions = null;
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Orders still waiting for bulk production; the first one is loaded and removed each time
        /// a production starts.
        /// </summary>
        private List<Order> _bulkReservationProductions;

        public List<Order> BulkReservationProductions => _bulkReservationProductions;

        public int BulkReservationProductionTotalTicketCount { get; internal set; }

        /// <summary>
        /// Stores the caller's list as it is, so it shrinks as productions start. The total is the
        /// sum of each order's unproduced tickets at this moment.
        /// </summary>
        public void InitBulkReservationProduction(List<Order> orders)
        {
            _bulkReservationProductions = orders;
            BulkReservationProductionTotalTicketCount = 0;
            foreach (var order in orders)
            {
                BulkReservationProductionTotalTicketCount += AppOrderHelper.GetUnproducedTickets(order);
            }
        }

        /// <summary>
        /// Loads the first queued order into the basket, removes it from the queue, then starts a
        /// local production. An empty queue is dropped instead.
        /// </summary>
        public void StartNextBulkReservationproduction()
        {
            if (_bulkReservationProductions == null)
                return;

            if (_bulkReservationProductions.Count == 0)
            {
                _bulkReservationProductions.Clear();
                _bulkReservationProductions = null;
                return;
            }

            var bulkReservationOrder = _bulkReservationProductions[0];
            CashDeskEngine.Instance.Controller.FillShoppingBasketRemote(bulkReservationOrder, true);
            _bulkReservationProductions.Remove(bulkReservationOrder);

            StartProduction(false, false);
        }

        /// <summary>
        /// Clears the queue and its ticket total; called by ResetShoppingBasket and when the bulk
        /// confirmation is cancelled.
        /// </summary>
        private void ResetBulkReservationProduction()
        {
            if (_bulkReservationProductions != null)
                _bulkReservationProductions.Clear();
            _bulkReservationProductions = null;
            BulkReservationProductionTotalTicketCount = 0;
        }
    }
}
