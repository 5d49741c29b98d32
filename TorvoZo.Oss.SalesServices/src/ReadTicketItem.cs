#region Using Directives

using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using System.Collections.Generic;

#endregion

namespace TorvoZo.Oss.SalesServices
{    
    /// <summary>
    /// Evaluates one ticket found on a read data carrier. The constructor gathers order, item and
    /// permission data, decides whether the ticket may be canceled and works out how much money
    /// goes back. CreateItemListInt turns a set of orders and read permissions into a sorted list
    /// of such evaluations.
    /// </summary>
    public class ReadTicketItem
    {
        #region enum NotCancelableReason

        /// <summary>
        /// Why a ticket is not cancelable. The constructor stores the first reason whose condition
        /// holds, and leaves None when a cancelation price was found.
        /// </summary>
        public enum NotCancelableReasons
        {
            None,
            NoCancelationPriceFound,
            NoSalesDataFound,
            TicketSoldAtAnotherSalesChannel,
            TicketUsed,
            TicketPossiblyUsed,            
            TicketConsumed,
            TicketCanceled,
            TicketIsPackageItem,
            TicketIsSubItem
        }
        #endregion

        #region fields

        /// <summary>
        /// Supplies the current point of sale config, the cancelation price calculation and the
        /// permission lookup; the main constructor rejects null for it.
        /// </summary>
        protected SalesServiceManager _salesServiceManager;
        
        protected Order          _order;
        protected TicketOrderItem   _ticketOrderItem;
        protected PackageOrderItem  _packageOrderItem;
        /// <summary>
        /// Ticket order item the ticket belongs to when that differs from the order item being
        /// evaluated; set without a package order item, it marks the ticket as a sub item.
        /// </summary>
        protected TicketOrderItem _parentTicketOrderItem;
        protected OrderItem _orderItem;
        protected TicketItem    _ticketItem;
        protected PermissionData _permission;

        protected bool _isCancelable;
        /// <summary>
        /// Amount refunded on cancelation; stays Zero unless a price is found, and is reset to Zero
        /// if the calculation throws.
        /// </summary>
        protected Price  _moneyBack = Price.Zero ;
        /// <summary>
        /// Unit price after cancelation, taken from the package order item or from the cancelation
        /// price calculation.
        /// </summary>
        private Price  _newUnitPrice = Price.Zero;

        private DataCarrier _dataCarrier;
        private NotCancelableReasons _notCancelableReason;

        /// <summary>
        /// Three-state result of CheckPermissionUsed: true means used, false means not used, and
        /// null means usage could not be determined.
        /// </summary>
        private bool? _isPermissionUsed;
        /// <summary>
        /// Passed to the permission lookup as the search criteria timeout; null keeps the criteria
        /// default.
        /// </summary>
        private int? _permissionHistoryReadTimeout;
        #endregion

        #region properties

        public Order Order
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _order; }
        }

        public TicketOrderItem TicketOrderItem
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _ticketOrderItem; }
        }

        public PackageOrderItem PackageOrderItem
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _packageOrderItem; }
        }

        public TicketOrderItem ParentTicketOrderItem
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _parentTicketOrderItem; }
        }

        public OrderItem OrderItem
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _orderItem; }
        }
        
        public TicketItem TicketItem
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _ticketItem; }
        }

        public Price MoneyBack
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _moneyBack; }
        }

        public Price NewUnitPrice
        {
            get { return _newUnitPrice; }
        }

        /// <summary>
        /// Also written by CheckPermissionUsed when a permission lookup succeeds and none was set
        /// before.
        /// </summary>
        public PermissionData Permission
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _permission; }
            [System.Diagnostics.DebuggerStepThrough()]
            set { _permission = value; }
        }

        public bool IsCancelable
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _isCancelable; }
        }

        /// <summary>
        /// True only when a permission was given or fetched and that permission was read from the
        /// carrier itself.
        /// </summary>
        public bool IsPermissionOnDataCarrier
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return (_permission != null && _permission.ReadFromDataCarrier);
            }
        }

        public DataCarrier DataCarrier
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _dataCarrier; }
        }

        public NotCancelableReasons NotCancelableReason
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _notCancelableReason; }
        }

        public bool? IsPermissionUsed
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _isPermissionUsed; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Leaves every field at its default: not cancelable, reason None, prices Zero.
        /// </summary>
        public ReadTicketItem()
        {
        }

        public ReadTicketItem(SalesServiceManager salesServiceManager, Order order, OrderItem orderItem, TicketOrderItem parentTicketOrderItem, TicketItem ticketItem, PermissionData permission, DataCarrier dataCarrier, int? permissionHistoryReadTimeout)
        {
            if (salesServiceManager == null)
            {
                throw new ArgumentNullException("salesServiceManager");
            }

            _salesServiceManager = salesServiceManager;
            _order = order;
            _orderItem = orderItem;
            // The as casts yield null for other order item types; if both stay null, the ticket
            // gets NoSalesDataFound.
            _ticketOrderItem = orderItem as TicketOrderItem;
            _packageOrderItem = orderItem as PackageOrderItem;
            _parentTicketOrderItem = parentTicketOrderItem;
            _ticketItem  = ticketItem;
            _permission  = permission;
            _isCancelable = false;
            _dataCarrier = dataCarrier;
            _permissionHistoryReadTimeout = permissionHistoryReadTimeout;

            bool isValid = false;

            // Only orders sold by a seller on the current point of sale's sales channel may be
            // canceled here. For example, an order whose seller channel short name differs from
            // the configured one yields TicketSoldAtAnotherSalesChannel.
            if (_order != null && _order.Seller != null && _order.Seller.SalesChannelShortName == salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelShortName)
            {
                isValid = true;
            }

            // Runs before the checks below because TicketPossiblyUsed and TicketUsed depend on its
            // result. With no permission, it may make a remote permission lookup even when the
            // sales data turns out to be missing.
            SetIsPermissionUsed();

            // Checks run in priority order and the first match wins, so a used ticket from another
            // channel reports TicketSoldAtAnotherSalesChannel rather than TicketUsed.
            if (_order == null || _ticketItem == null || (_ticketOrderItem == null && _packageOrderItem == null))
            {
                _notCancelableReason = NotCancelableReasons.NoSalesDataFound ;
            }
            else if (! isValid)
            {
                _notCancelableReason = NotCancelableReasons.TicketSoldAtAnotherSalesChannel ;
            }
            else if (_parentTicketOrderItem != null && _packageOrderItem == null) 
            {
                _notCancelableReason = NotCancelableReasons.TicketIsSubItem;
            }
            else if (_ticketItem.Canceled)
            {
                _notCancelableReason = NotCancelableReasons.TicketCanceled;
            }
            else if (_ticketItem.PermissionStatus == PermissionStatus.Consumed)
            {
                _notCancelableReason = NotCancelableReasons.TicketConsumed;
            }
            else if(!this._isPermissionUsed.HasValue)
            {
                _notCancelableReason = NotCancelableReasons.TicketPossiblyUsed;
            }
            else if (this._isPermissionUsed.HasValue && this._isPermissionUsed.Value)
            {
                _notCancelableReason = NotCancelableReasons.TicketUsed;
            }
            else if (permission != null && permission.Canceled == true)
            {
                _notCancelableReason = NotCancelableReasons.TicketCanceled;
            }
            else
            {
                try
                {
                    // Packages refund their stored price without a calculation. Single tickets ask
                    // the sales service manager for a cancelation price based on the order and the
                    // ticket order item.
                    if (_packageOrderItem != null)
                    {
                        _moneyBack = _packageOrderItem.Price;
                        _newUnitPrice = _packageOrderItem.UnitPrice;
                        _isCancelable = true;
                    }
                    else
                    {
                        CancelationPriceCalculation cancelPriceCalculation = _salesServiceManager.CalculateCancelationPrice(_order, _ticketOrderItem);                       
                        _moneyBack = cancelPriceCalculation.MoneyBack;
                        _newUnitPrice = cancelPriceCalculation.NewUnitPrice;
                        _isCancelable = true;
                    }

                }
                catch
                {
                    // Any exception while taking the prices makes the ticket not cancelable with
                    // NoCancelationPriceFound. _isCancelable stays false because it is set only
                    // after both values are assigned.
                    _moneyBack = Price.Zero;
                    _notCancelableReason = NotCancelableReasons.NoCancelationPriceFound;
                }
            }
        }

        private void SetIsPermissionUsed()
        {
            this._isPermissionUsed = CheckPermissionUsed(_permission, _ticketItem, _salesServiceManager,this._permissionHistoryReadTimeout, this);
        }

        /// <summary>
        /// Decides whether a permission was used. A given permission is judged by its IsUsed flag
        /// and history; otherwise the ticket item's status decides, and when that is inconclusive
        /// the permission is fetched by serial number. A non-null item without a permission
        /// receives the fetched one.
        /// </summary>
        public static bool? CheckPermissionUsed(PermissionData permission, TicketItem ticketItem, SalesServiceManager salesServiceManager, int? _permissionHistoryReadTimeout,ReadTicketItem item)
        {
            // Starts as false, so a call with neither a permission nor a ticket item reports not
            // used.
            bool? isUsed = false;
            if(permission != null)
            {
                if(permission.IsUsed)
                {
                    isUsed = true;
                }
                else if ((permission.History == null || permission.History.Count == 0) && permission.ReadFromDataCarrier)
                {
                    // there is no history and we do an offline read
                    isUsed = permission.IsUsed;
                    return isUsed;
                }
                else
                {
                    if(permission.History != null)
                    {
                        // Any access transaction with a Granted result counts as a use. For
                        // example, one granted entry among several denied ones makes the result
                        // true.
                        foreach (HistoryEntry history in permission.History)
                        {
                            if (history is AccessTransaction tr && tr.AccessInfo == AccessTransaction.AccessInfos.Granted)
                            {
                                isUsed = true;
                                break;
                            }
                        }
                    }
                }
            }
            else if(ticketItem != null)
            {
                // These statuses count as used without any lookup.
                if(ticketItem.PermissionStatus == PermissionStatus.Consumed || ticketItem.PermissionStatus == PermissionStatus.Blocked || ticketItem.PermissionStatus == PermissionStatus.Invalidated)
                {
                    isUsed = true;
                }
                else
                {
                    // Canceled and exchanged tickets are treated as unused, so no lookup is made
                    // for them.
                    if (ticketItem.Canceled == true)
                    {
                        isUsed = false;
                    }
                    else if (ticketItem.SalesStatus == SalesStatus.Exchanged)
                    {
                        isUsed = false;
                    }
                    else if(SalesServiceManager.DetermineOrderItemCodingRequiredFlag(ticketItem.ParentTicketOrderItem))
                    {
                        // status unknown, check explicitely
                        isUsed = null;
                    }
                    else if (ticketItem.PermissionId != Guid.Empty )
                    {
                        // status unknown, check explicitely
                        isUsed = null;
                    }
                    else
                    {
                        isUsed = false;
                    }

                    // If the lookup throws or returns null, isUsed stays null and the caller sees
                    // the usage as unknown.
                    if (!isUsed.HasValue)
                    {
                        try
                        {
                            GetPermissionSearchCriteria permissionSearchCriteria = new GetPermissionSearchCriteria(ticketItem.PermissionSerialNumber);
                            if (_permissionHistoryReadTimeout.HasValue)
                            {
                                permissionSearchCriteria.Timeout = _permissionHistoryReadTimeout.Value;                            
                            }
                            PermissionData readPermission = salesServiceManager.GetPermission(permissionSearchCriteria);

                            if (readPermission != null )
                            {            
                                // Keeps a permission that is already set. When item is null, the
                                // fetched permission only affects the result.
                                if(item != null && item.Permission == null)
                                {
                                    item.Permission = readPermission;                                    
                                }

                                // A found permission replaces the unknown state, then the same
                                // IsUsed and Granted-history rules as above apply.
                                isUsed = false;
                                if (readPermission.IsUsed)
                                {
                                    isUsed = true;
                                }
                                else
                                {                                    
                                    foreach (HistoryEntry history in readPermission.History)
                                    {                                        
                                        if (history is AccessTransaction tr && tr.AccessInfo == AccessTransaction.AccessInfos.Granted)
                                        {
                                            isUsed = true;
                                            break;
                                        }
                                    }
                                }
                            }        
                        }
                        catch(Exception)
                        {
                        }
                    }
                }
            }
            return isUsed;
        }

        /// <summary>
        /// Factory for every item the list builder creates; a derived class can override it to
        /// return its own type. This version passes no history read timeout.
        /// </summary>
        protected virtual ReadTicketItem CreateReadTicketItem(SalesServiceManager salesServiceManager, Order order, OrderItem orderItem, TicketOrderItem parentTicketOrderItem, TicketItem ticketItem, PermissionData permission, DataCarrier dataCarrier)
        {
            return new ReadTicketItem(salesServiceManager, order, orderItem, parentTicketOrderItem, ticketItem, permission, dataCarrier, null);
        }
        #endregion

        #region create item list

        /// <summary>
        /// Builds the result for one carrier read: matched cancelable items, then matched
        /// non-cancelable ones, then permissions without a ticket, sorted by
        /// ReadTicketItemComparer. Unmatched non-cancelable tickets appear only as a single
        /// fallback when the list would be empty. Matched entries are removed from the passed
        /// permissions collection.
        /// </summary>
        private List<ReadTicketItem> CreateItemListInt(OrderCollection orders, PermissionDataCollection permissions, DataCarrier dataCarrier, SalesServiceManager salesServiceManager)
        {
            List<ReadTicketItem> itemList = new List<ReadTicketItem>();
            List<ReadTicketItem> notCancelableList = new List<ReadTicketItem>();
            List<ReadTicketItem> notRelatedList = new List<ReadTicketItem>();
            // Despite its name, this ends up holding the unmatched non-cancelable ticket with the
            // latest order date; see the comparison below.
            ReadTicketItem oldestNotCancelableItem = null;

            List<ReadTicketItem> sortList = new List<ReadTicketItem>();

            foreach (Order order in orders)
            {
                foreach(OrderItem orderItem in order.OrderItems )
                {
                    // Flattens the ticket items assigned under each root ticket item of this order
                    // item into one collection.
                    TicketItemCollection ticketItemCollection = new TicketItemCollection();

                    foreach (TicketItemBase rootTicketItem in orderItem.TotalTicketItems)
                    {
                        foreach(TicketItem ticketItem in rootTicketItem.AssignedTicketItems)
                        {
                            ticketItemCollection.Add(ticketItem);    
                        }
                    }

                    foreach (TicketItem ticketItem in ticketItemCollection)
                    {
                        TicketOrderItem ticketOrderItem = null;
                        
                        // The parent is passed only when the ticket belongs to a ticket order item
                        // other than the one being iterated; the constructor uses it to detect sub
                        // items.
                        if (ticketItem.ParentTicketOrderItem != orderItem)
                        {
                            ticketOrderItem = ticketItem.ParentTicketOrderItem;
                        }

                        // Only tickets whose identification matches this data carrier are
                        // considered.
                        if (ticketItem.Identification == dataCarrier.Identification)
                        {                            
                            bool foundPermission = false;
                            PermissionData permission = null;

                            foreach (PermissionData per in permissions)
                            {
                                // An empty id never matches, so tickets without a permission id go
                                // to the unmatched branch.
                                if (per.Id == ticketItem.PermissionId && per.Id != Guid.Empty)
                                {
                                    // there is an exact hit.

                                    ReadTicketItem item = CreateReadTicketItem(salesServiceManager, order, orderItem, ticketOrderItem, ticketItem, per, dataCarrier);

                                    if (item.IsCancelable)
                                    {
                                        itemList.Add(item); ;
                                    }
                                    else
                                    {
                                        notCancelableList.Add(item);
                                    }

                                    foundPermission = true;
                                    permission = per;
                                    break;
                                }
                            }

                            // Removal happens after the loop because changing the collection
                            // inside its own foreach would break the enumeration. It also leaves
                            // exactly the unmatched permissions for the loop further down.
                            if (permission != null)
                            {
                                permissions.Remove(permission);
                            }

                            // Unmatched cancelable tickets are listed; unmatched non-cancelable
                            // ones only compete for the single fallback slot.
                            if (!foundPermission)
                            {
                                // there is no hit in the permissions read for this ticket item.

                                ReadTicketItem item = CreateReadTicketItem(salesServiceManager, order, orderItem, ticketOrderItem, ticketItem, null, dataCarrier);

                                if (item.IsCancelable)
                                {
                                    itemList.Add(item);
                                }
                                else if (oldestNotCancelableItem == null)
                                {
                                    // A fresh item is built for the slot rather than reusing item,
                                    // so the constructor checks, including any permission lookup,
                                    // run again.
                                    oldestNotCancelableItem = CreateReadTicketItem(salesServiceManager, order, orderItem, ticketOrderItem, ticketItem, null, dataCarrier);
                                }
                                else
                                {
                                    DateTime orderDate = oldestNotCancelableItem.Order.Date;
                                    // Replaces the kept item when its order is older than the
                                    // current one, so the latest order wins; with equal dates, the
                                    // first one seen is kept.
                                    if (orderDate.CompareTo(order.Date) < 0)
                                    {
                                        oldestNotCancelableItem = CreateReadTicketItem(salesServiceManager, order, orderItem, ticketOrderItem, ticketItem, null, dataCarrier);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Each permission left unmatched becomes an item without order or ticket, which the
            // constructor marks NoSalesDataFound.
            foreach (PermissionData permission in permissions)
            {
                ReadTicketItem item = CreateReadTicketItem(salesServiceManager, null, null, null, null, permission, dataCarrier);

                notRelatedList.Add(item);
            }

            // Appends the three lists in this order before sorting; the comparer decides the final
            // order.
            foreach (ReadTicketItem item in itemList)
            {
                sortList.Add(item);
            }

            foreach (ReadTicketItem item in notCancelableList)
            {
                sortList.Add(item);
            }

            foreach (ReadTicketItem item in notRelatedList)
            {
                sortList.Add(item);
            }

            // The fallback is added only when nothing else was found, so an otherwise empty result
            // still carries one ticket with its NotCancelableReason.
            if(sortList.Count == 0 && oldestNotCancelableItem != null)
            {
                sortList.Add(oldestNotCancelableItem);
               
            }

            sortList.Sort(new ReadTicketItemComparer(true));

            return sortList;
        }
        #endregion
    }
}
