/*
 * Collects the ticket items and permissions tied to a presented data carrier and packs them into a
 * GetTicketDataResult together with a status and the exception behind it. Both read methods first
 * load the carrier's permissions through SalesServiceManager and then search orders once per
 * permission serial number. From those orders they keep only ticket items with an identification
 * equal to the carrier's, can refresh an item's permission with a timed single-permission query,
 * and wrap each match in a ReadTicketItem. ReadTicketData can also pull recent orders found by
 * identification alone, and it filters the output with fallbacks, while
 * ReadAllTicketDataOnDatacarrier returns every match. Failures of the service calls are caught and
 * recorded in Status and Exception rather than rethrown, so a later error overwrites an earlier
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Both entry points are static and keep their working data in locals; the only object shared
    /// with the caller is the SalesServiceManager passed in.
    /// </summary>
    public class ReadTicketDataHelper
    {
        /// <summary>
        /// Outcome of a read: the collected items plus a status and the exception that caused it. A
        /// new instance starts with Status Ok, a null Exception and an empty item list, and the
        /// read methods change the status only when a step fails or when a cancelable item clears
        /// an error.
        /// </summary>
        public class GetTicketDataResult
        {
            private Exception _exception;
            private GetTicketDataResultStatus _status;
            public Exception Exception
            {
                get { return _exception; }
                set { _exception = value; }
            }
            public GetTicketDataResultStatus Status
            {
                get { return _status; }
                set { _status = value; }
            }

            public List<ReadTicketItem> ReadTicketItems
            {
                get { return _readTicketItems; }
                set { _readTicketItems = value; }
            }

            /// <summary>
            /// Initialized inline so both constructors yield a ready empty list that the read
            /// methods append to.
            /// </summary>
            private List<ReadTicketItem> _readTicketItems = new List<ReadTicketItem>();

            public GetTicketDataResult() { }
            /// <summary>
            /// Builds an error result in one step; the item list still starts empty.
            /// </summary>
            public GetTicketDataResult( Exception exception, GetTicketDataResultStatus status )
            {
                _exception = exception;
                _status = status;
            }
        }
        /// <summary>
        /// Ok is pinned to 0 and the other members follow as 1 to 5. The read methods test
        /// (int)Status &gt; 0 to mean any non-Ok state, so a new member must not take a value of 0
        /// or below.
        /// </summary>
        public enum GetTicketDataResultStatus
        {
            Ok = 0,
            NotFound,
            TimeOut,
            RetrievalError,
            DtaBusy,
            EmergencyModeCodedTicket
        }
        /// <summary> The method reads overall cancelable contents from a data carrier and uses the
        ///		<see cref="SalesServiceManager"/> class to read all permissions and foreach permission
        ///		retrieves the orders associated with the carrier </summary>
        public static GetTicketDataResult ReadTicketData(DataCarrier dataCarrier, SalesServiceManager salesServiceManager, int? permissionHistoryResponseTimeout, bool considerServerTimeCorrection)
        {
            // Passes forceReadingPermissionHistory as false and checkRecentOrderCount as null, so
            // the online order count comes from the point-of-sale sales config, or stays 0 when
            // there is no config.
            return ReadTicketData(dataCarrier, salesServiceManager, permissionHistoryResponseTimeout, false, null, considerServerTimeCorrection);
        }

        /// <summary> The method reads overall cancelable contents from a data carrier and uses the
        ///		<see cref="SalesServiceManager"/> class to read all permissions and foreach permission
        ///		retrieves the orders associated with the carrier </summary>
        public static GetTicketDataResult ReadTicketData(DataCarrier dataCarrier, SalesServiceManager salesServiceManager, int? permissionHistoryResponseTimeout, bool forceReadingPermissionHistory, int? checkRecentOrderCount, bool considerServerTimeCorrection)
        {
            // Phase one loads the carrier's permissions, phase two finds orders and matches their
            // ticket items to the carrier, and a final pass chooses which items to return. Each
            // phase catches its own exceptions, so later phases still run after an earlier
            // failure.
            var result = new GetTicketDataResult();

            var readTicketItems = new List<ReadTicketItem>();
            // Permissions keyed by serial number, used to attach the carrier's copy of a
            // permission to a matching ticket item; an entry is dropped when a refresh for that
            // serial number fails.
            var readPermissions = new Dictionary<string, PermissionData>();
            // If GetPermissions throws, this stays an empty collection, and the per-permission
            // order search then finds nothing.
            var permissionsOnCarrier = new PermissionDataCollection();
            // Starts as every distinct carrier permission and loses each one that a matched ticket
            // item refers to; whatever remains is returned at the end as entries without an order.
            var permissionsWithoutOrders = new PermissionDataCollection();

            try
            {
                // we get all permissions on the datacarrier //
                permissionsOnCarrier = salesServiceManager.GetPermissions(new GetPermissionsSearchCriteria(dataCarrier), considerServerTimeCorrection);
                foreach (var permission in permissionsOnCarrier)
                {
                    try
                    {
                        // Dictionary.Add throws on a serial number already present, so a duplicate
                        // skips both adds and the first permission with that serial wins; a null
                        // serial number also throws and is skipped.
                        readPermissions.Add(permission.SerialNumber, permission);
                        permissionsWithoutOrders.Add(permission);
                    }
                    catch
                    {
                        // possible duplicatad permission, ignore
                    }
                }
            }
            catch (Exception ex)
            {
                // A SalesServiceManagerException with DTA_PermissionPluginInternalError is
                // swallowed: the status stays Ok and the read carries on. Any other failure sets
                // RetrievalError, or DtaBusy when the code is DTA_ServerBusyCatalogUpdate.
                var salesServiceManagerException = ex as SalesServiceManagerException;
                if (salesServiceManagerException == null ||
                    (salesServiceManagerException != null &&
                     salesServiceManagerException.ErrorCode != SalesServiceErrorCode.DTA_PermissionPluginInternalError))
                {
                    result.Exception = ex;
                    result.Status = GetTicketDataResultStatus.RetrievalError;
                    if (salesServiceManagerException != null && salesServiceManagerException.ErrorCode == SalesServiceErrorCode.DTA_ServerBusyCatalogUpdate)
                    {
                        result.Status = GetTicketDataResultStatus.DtaBusy;
                    }
                }
            }

            // Order phase. Any exception here ends the matching and sets RetrievalError, but items
            // already built are still considered by the selection after this block.
            try
            {
                // Defaults used when no point-of-sale config exists: carrier-only reading, and an
                // online count equal to checkRecentOrderCount or 0.
                bool dataCarrierOnly = true;
                int recentOrderCount = 0;
                if (checkRecentOrderCount != null)
                {
                    recentOrderCount = checkRecentOrderCount.Value;
                }

                // With a config, ReadDataCarrierOnly always comes from the sales channel, but an
                // explicit checkRecentOrderCount takes precedence over the channel's
                // ReadOnlineDataCount.
                if (salesServiceManager.CurrentPointOfSaleSalesConfig != null)
                {
                    dataCarrierOnly = salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannel.ReadDataCarrierOnly;
                    if (checkRecentOrderCount == null)
                    {
                        recentOrderCount = salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannel.ReadOnlineDataCount;
                    }
                }
                
                // Orders found through carrier permissions and orders found through the
                // identification-only search are kept apart, so that carrier orders take
                // precedence when the two are merged.
                var orderCarrier = new List<Order>();
                var orderOnline = new List<Order>();
                // we get all orders based on the permissions retrieved before //
                foreach (var permission in permissionsOnCarrier)
                {
                    // One search per carrier permission, combining the carrier identification with
                    // that permission's serial number, paging arguments (10, 0) and a date sort
                    // order; both Restrict flags are set false for this search.
                    var orderSearchCriteria = new OrderSearchCriteria(new OrderPagingRequestData(10, 0, new OrderSortOrder(OrderSortOrderAttribute.Date, false)), IdentificationHelper.CreateIdentificationSearchCriteria(dataCarrier.Identification));
                    orderSearchCriteria.PermissionSerialNumber = permission.SerialNumber;
                    orderSearchCriteria.RestrictToNormalOrders = false;
                    orderSearchCriteria.RestrictToOwnSalesChannel = false;

                    // Searches for different permissions can return the same order; duplicates are
                    // removed later by Id.
                    var orders = salesServiceManager.GetOrders(orderSearchCriteria, considerServerTimeCorrection);
                    if (orders.Orders.Count > 0)
                    {
                        orderCarrier.AddRange(orders.Orders);
                    }
                }

                // Decides the size of the online search. With no configured count (0) and no
                // carrier orders, the count becomes 1, so one recent order is still searched by
                // identification alone. When carrier orders exist on a carrier-only channel, the
                // count becomes 0 and the online search is skipped. With carrier orders, a channel
                // that is not carrier-only and a count of 0, the count stays 0.
                if (recentOrderCount == 0 && orderCarrier.Count == 0)
                {
                    recentOrderCount = 1;
                }
                else if (orderCarrier.Count > 0 && dataCarrierOnly)
                {
                    recentOrderCount = 0;
                }

                // For example, an explicit count of 5 with carrier orders on a channel that is not
                // carrier-only still runs this search for 5 orders.
                if (recentOrderCount > 0)
                {
                    // Searches by identification only, without a permission serial number. The
                    // first paging argument is recentOrderCount but at least 10, so a count of 3
                    // gives 10 and a count of 25 gives 25; surplus results are cut off by the take
                    // loop below.
                    var orderSearchCriteria = new OrderSearchCriteria(new OrderPagingRequestData((recentOrderCount < 10 ? 10 : recentOrderCount), 0, new OrderSortOrder(OrderSortOrderAttribute.Date, false)), IdentificationHelper.CreateIdentificationSearchCriteria(dataCarrier.Identification));
                    orderSearchCriteria.RestrictToNormalOrders = false;
                    orderSearchCriteria.RestrictToOwnSalesChannel = false;

                    var orders = salesServiceManager.GetOrders(orderSearchCriteria, considerServerTimeCorrection);
                    orderOnline.AddRange(orders.Orders);
                }

                // Negating CompareTo sorts newest first. This decides which copy of a repeated Id
                // is kept, and in what order online orders are taken.
                orderCarrier.Sort(delegate (Order o1, Order o2) { return -o1.Date.CompareTo(o2.Date); });
                orderOnline.Sort(delegate (Order o1, Order o2) { return -o1.Date.CompareTo(o2.Date); });

                // Carrier orders go in first, so an order found both ways counts as a carrier
                // order and does not use up the online quota.
                var ordersById = new Dictionary<Guid, Order>();
                foreach (var order in orderCarrier)
                {
                    if (!ordersById.ContainsKey(order.Id))
                    {
                        ordersById.Add(order.Id, order);
                    }
                }

                // Adds online orders not already present, newest first, until recentOrderCount new
                // ones have been taken. For example, with a count of 1 and online results A
                // (already found through the carrier), then B, then C: A is skipped, B is added,
                // and the loop stops before C.
                var ordersOnlineTaken = 0;
                for (var i = 0; i < orderOnline.Count; i++)
                {
                    if (!ordersById.ContainsKey(orderOnline[i].Id))
                    {
                        ordersById.Add(orderOnline[i].Id, orderOnline[i]);
                        ordersOnlineTaken++;
                        if (ordersOnlineTaken >= recentOrderCount)
                        {
                            break;
                        }
                    }
                }
                // Set once any cancelable item has been built. From then on, later items skip the
                // permission refresh unless forceReadingPermissionHistory is true or the external
                // contingent rule below applies.
                var foundOne = false;
                // we go through each order match the currently presented datacarrier against the permission and orderitem tickets //
                foreach (var order in ordersById.Values)
                {
                    // Walks every assigned ticket item of every order item; only items that have
                    // an identification equal to the carrier's become ReadTicketItem entries.
                    foreach (var orderItem in order.OrderItems)
                    {
                        foreach (var totalTicketItem in orderItem.TotalTicketItems)
                        {
                            foreach (TicketItem ticketItem in totalTicketItem.AssignedTicketItems)
                            {
                                // match identification
                                foreach (var identification in ticketItem.Identifications)
                                {
                                    if (identification == dataCarrier.Identification)
                                    {
                                        // The carrier's copy of the permission is used only when
                                        // the ticket item has a non-empty PermissionId and its
                                        // serial number was read from the carrier. That permission
                                        // is then struck from permissionsWithoutOrders, so it is
                                        // not returned again as an entry without an order.
                                        PermissionData permissionData = null;
                                        // load permission, could also be contingent
                                        if (ticketItem.PermissionId != Guid.Empty && readPermissions.ContainsKey(ticketItem.PermissionSerialNumber))
                                        {
                                            // we have matched a ticket or contingent item with a permission
                                            permissionData = readPermissions[ticketItem.PermissionSerialNumber];
                                            if (permissionData != null && permissionsWithoutOrders.Contains(permissionData))
                                            {
                                                permissionsWithoutOrders.Remove(permissionData);
                                            }
                                        }

                                        // we check the cancelability
                                        bool getPermissionHistory = true;
                                        // The order item counts as a section event when a
                                        // SEKTIONEN_1 or SEKTIONEN_2 attribute exists. If the
                                        // attribute lookup itself throws, the item is also treated
                                        // as a section event, which leads to a permission refresh.
                                        bool sectionEvent = false;
                                        try
                                        {
                                            if (orderItem.Attributes.GetAttributeByKey("SEKTIONEN_1") != null || orderItem.Attributes.GetAttributeByKey("SEKTIONEN_2") != null)
                                            {
                                                // it's a section event
                                                sectionEvent = true;
                                            }
                                        }
                                        catch
                                        {
                                            sectionEvent = true;
                                        }

                                        // The first matching branch wins. This chain gives false
                                        // for canceled, revoked or permission-less items and true
                                        // for barcode identifications and section events. An item
                                        // whose permission came from the carrier gets true only
                                        // when the refresh is forced. Any other item, such as one
                                        // whose permission was not on the carrier, keeps the
                                        // default true.
                                        if (ticketItem.Canceled)
                                        {
                                            getPermissionHistory = false;
                                        }
                                        else if (ticketItem.PermissionStatus == PermissionStatus.Revoked)
                                        {
                                            getPermissionHistory = false;
                                        }
                                        else if (ticketItem.PermissionId == Guid.Empty)
                                        {
                                            getPermissionHistory = false;
                                        }
                                        else if (ticketItem.Identification is BarcodeTicketIdentification)
                                        {
                                            getPermissionHistory = true;
                                        }
                                        else if (sectionEvent)
                                        {
                                            getPermissionHistory = true;
                                        }
                                        else if (permissionData != null && !forceReadingPermissionHistory)
                                        {
                                            getPermissionHistory = false;
                                        }
                                        // After the first cancelable item, later items skip the
                                        // refresh unless it is forced. For example, with two
                                        // matched tickets where the first is built cancelable, the
                                        // second keeps its carrier copy or no permission data.
                                        if (foundOne && forceReadingPermissionHistory == false)
                                        {
                                            getPermissionHistory = false;
                                        }

                                        // Captured before this item's fetch, so the Ok reset
                                        // further down clears only an error raised while handling
                                        // this item, never one left by an earlier step.
                                        var resultStatusOk = result.Status == GetTicketDataResultStatus.Ok;

                                        // External contingent products override everything above,
                                        // including foundOne and the carrier-copy skip, as long as
                                        // the item is neither canceled nor revoked.
                                        if(orderItem.HasExternalContingentSystemProduct && !ticketItem.Canceled && ticketItem.PermissionStatus != PermissionStatus.Revoked)
                                        {
                                            getPermissionHistory = true;
                                        }

                                        // Fetches the single permission by serial number with the
                                        // caller's timeout. The fetched object replaces
                                        // permissionData but takes over the ReadFromDataCarrier
                                        // flag of the carrier copy, or false when there was no
                                        // copy.
                                        if (getPermissionHistory)
                                        {
                                            // a ticket or a contingent item of a ticket is added to the list//
                                            try
                                            {
                                                var getPermissionSearchCriteria = new GetPermissionSearchCriteria(ticketItem.PermissionSerialNumber);
                                                getPermissionSearchCriteria.Timeout = permissionHistoryResponseTimeout;
                                                var permissionRetrieved = salesServiceManager.GetPermission(getPermissionSearchCriteria);

                                                // A null answer is turned into an exception so it
                                                // takes the same catch path. That exception is not a
                                                // SalesServiceManagerException and has no inner
                                                // exception, so it ends up as RetrievalError.
                                                if (permissionRetrieved == null)
                                                {
                                                    throw new ApplicationException("No permission found for " + ticketItem.PermissionId);
                                                }

                                                var readFromDc = false;
                                                if (permissionData != null)
                                                {
                                                    readFromDc = permissionData.ReadFromDataCarrier;
                                                }
                                                permissionData = permissionRetrieved;
                                                permissionData.ReadFromDataCarrier = readFromDc;
                                            }
                                            catch (Exception e2)
                                            {
                                                // On failure the serial number is dropped from
                                                // readPermissions, so later ticket items with that
                                                // serial get no carrier copy and may try the fetch
                                                // again. This item keeps its carrier copy, if any,
                                                // because the assignment above never ran.
                                                if (readPermissions.ContainsKey(ticketItem.PermissionSerialNumber))
                                                {
                                                    readPermissions.Remove(ticketItem.PermissionSerialNumber);
                                                }

                                                var handled = false;
                                                var exception = e2 as SalesServiceManagerException;
                                                // DTA_PermissionNotFound maps to NotFound. Otherwise
                                                // an inner exception carrying the exact timeout
                                                // message maps to TimeOut, and anything else maps to
                                                // RetrievalError. Each case overwrites any earlier
                                                // status and exception.
                                                if (exception != null && exception.ErrorCode == SalesServiceErrorCode.DTA_PermissionNotFound)
                                                {
                                                    result.Exception = e2;
                                                    result.Status = GetTicketDataResultStatus.NotFound;
                                                    handled = true;
                                                }
                                                if (!handled)
                                                {
                                                    // The timeout is recognized only by comparing the
                                                    // inner message with this exact text; any other
                                                    // wording is reported as RetrievalError.
                                                    if (e2.InnerException != null && e2.InnerException.Message == @"could not retrieve permission history within requested time")
                                                    {
                                                        result.Exception = e2;
                                                        result.Status = GetTicketDataResultStatus.TimeOut;
                                                    }
                                                    else
                                                    {
                                                        result.Exception = e2;
                                                        result.Status = GetTicketDataResultStatus.RetrievalError;
                                                    }
                                                }
                                            }
                                        }
                                        
                                        // The parent order item is passed only when it differs
                                        // from the order item being walked; otherwise it is null.
                                        var parentOrderItem = orderItem != ticketItem.ParentTicketOrderItem ? ticketItem.ParentTicketOrderItem : null;

                                        // Built for every match, using the possibly refreshed
                                        // permission. The item is kept in readTicketItems whether
                                        // or not it is cancelable, so the selection after the loop
                                        // can fall back to it.
                                        var readTicketItem = new ReadTicketItem(salesServiceManager, order, orderItem, parentOrderItem, ticketItem, permissionData, dataCarrier, null);
                                        if (readTicketItem.IsCancelable)
                                        {
                                            foundOne = true;
                                            // Because Ok is 0, every other status is above 0. An
                                            // error set by this item's own fetch is cleared when
                                            // the item still turns out to be cancelable.
                                            if (((int)result.Status) > 0 && resultStatusOk)
                                            {
                                                result.Status = GetTicketDataResultStatus.Ok;
                                                result.Exception = null;
                                            }
                                        }
                                        readTicketItems.Add(readTicketItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Overwrites any earlier status, including a NotFound or TimeOut from a fetch.
                result.Exception = ex;
                result.Status = GetTicketDataResultStatus.RetrievalError;
            }

            // Selection of the returned items starts with every cancelable item, in match order.
            foreach (var ti in readTicketItems)
            {
                if (ti.IsCancelable)
                {
                    result.ReadTicketItems.Add(ti);
                }
            }

            // Next come items whose order item has an external contingent product, cancelable or
            // not, skipping any already added.
            foreach (var ti in readTicketItems)
            {
                if (ti != null)
                {
                    if (ti.OrderItem.HasExternalContingentSystemProduct)
                    {
                        if(!result.ReadTicketItems.Contains(ti))
                            result.ReadTicketItems.Add(ti);
                    }
                }
            }

            // If nothing qualified but matches exist, the first match is returned so the caller
            // still sees one item. For example, two matches that are neither cancelable nor
            // external contingent yield only the first one.
            if (result.ReadTicketItems.Count == 0 && readTicketItems.Count > 0)
            {
                result.ReadTicketItems.Add(readTicketItems[0]);
            }

            // Carrier permissions that no matched ticket item referred to are added when ActiveTo
            // is set and its date is today or later in local time. A null ActiveTo skips the
            // permission, and an exception skips only that one permission.
            foreach (var permissionData in permissionsWithoutOrders)
            {
                try
                {
                    if (permissionData.ActiveTo != null)
                    {
                        if (permissionData.ActiveTo.Value.Date >= DateTime.Now.Date)
                        {
                            var readTicketItem = new ReadTicketItem(salesServiceManager, null, null, null, null,
                                                                    permissionData, dataCarrier, null);
                            // These entries carry only the permission and the carrier, with no
                            // order, order item or ticket item.
                            result.ReadTicketItems.Add(readTicketItem);
                        }
                    }
                }
                catch
                {
                }
            }
            // ReadTicketItems can be empty when nothing matched and no active permission without
            // an order exists.
            return result;
        }





        /// <summary> The method reads all contents from a data carrier and uses the
        ///		<see cref="SalesServiceManager"/> class to read all permissions and foreach permission
        ///		retrieves the orders associated with the carrier </summary>
        public static GetTicketDataResult ReadAllTicketDataOnDatacarrier(DataCarrier dataCarrier, SalesServiceManager salesServiceManager, int? permissionHistoryResponseTimeout, bool considerServerTimeCorrection)
        {
            // Runs the same two phases as ReadTicketData, with these differences. Orders come only
            // from the per-permission searches; there is no search by identification alone. A
            // carrier copy or an earlier cancelable item always suppresses the refresh, apart from
            // the barcode, section and external contingent cases. Every matched item is returned,
            // and carrier permissions without orders are not added.
            var result = new GetTicketDataResult();

            var readTicketItems = new List<ReadTicketItem>();
            var readPermissions = new Dictionary<string, PermissionData>();
            var permissionsOnCarrier = new PermissionDataCollection();
            var permissionsWithoutOrders = new PermissionDataCollection();

            try
            {
                // we get all permissions on the datacarrier //
                permissionsOnCarrier = salesServiceManager.GetPermissions(new GetPermissionsSearchCriteria(dataCarrier), considerServerTimeCorrection);
                foreach (var permission in permissionsOnCarrier)
                {
                    try
                    {
                        // As in ReadTicketData, a repeated or null serial number throws here, and
                        // the first entry with that serial wins.
                        readPermissions.Add(permission.SerialNumber, permission);
                        permissionsWithoutOrders.Add(permission);
                    }
                    catch
                    {
                        // possible duplicatad permission, ignore
                    }
                }
            }
            catch (Exception ex)
            {
                // Same mapping as the permission phase of ReadTicketData: the plugin-internal
                // error is ignored, DTA_ServerBusyCatalogUpdate gives DtaBusy, and anything else
                // gives RetrievalError.
                var salesServiceManagerException = ex as SalesServiceManagerException;
                if (salesServiceManagerException == null ||
                    (salesServiceManagerException != null &&
                     salesServiceManagerException.ErrorCode != SalesServiceErrorCode.DTA_PermissionPluginInternalError))
                {
                    result.Exception = ex;
                    result.Status = GetTicketDataResultStatus.RetrievalError;
                    if (salesServiceManagerException != null && salesServiceManagerException.ErrorCode == SalesServiceErrorCode.DTA_ServerBusyCatalogUpdate)
                    {
                        result.Status = GetTicketDataResultStatus.DtaBusy;
                    }
                }
            }

            try
            {
                var permissionOrders = new List<Order>();
                // we get all orders based on the permissions retrieved before //
                foreach (var permission in permissionsOnCarrier)
                {
                    // Same per-permission search as ReadTicketData. With no carrier permissions,
                    // no orders are found and the result stays empty.
                    var orderSearchCriteria = new OrderSearchCriteria(new OrderPagingRequestData(10, 0, new OrderSortOrder(OrderSortOrderAttribute.Date, false)), IdentificationHelper.CreateIdentificationSearchCriteria(dataCarrier.Identification));
                    orderSearchCriteria.PermissionSerialNumber = permission.SerialNumber;
                    orderSearchCriteria.RestrictToNormalOrders = false;
                    orderSearchCriteria.RestrictToOwnSalesChannel = false;

                    var orders = salesServiceManager.GetOrders(orderSearchCriteria, considerServerTimeCorrection);
                    if (orders.Orders.Count > 0)
                    {
                        permissionOrders.AddRange(orders.Orders);
                    }
                }


                // Newest first, so the first occurrence of each Id is the one kept below.
                permissionOrders.Sort(delegate (Order o1, Order o2) { return -o1.Date.CompareTo(o2.Date); });


                var ordersById = new Dictionary<Guid, Order>();
                foreach (var order in permissionOrders)
                {
                    if (!ordersById.ContainsKey(order.Id))
                    {
                        ordersById.Add(order.Id, order);
                    }
                }

                // There is no force flag here, so the first cancelable item suppresses refreshes
                // for all later items except external contingent ones.
                var foundOne = false;
                // we go through each order match the currently presented datacarrier against the permission and orderitem tickets //
                foreach (var order in ordersById.Values)
                {
                    foreach (var orderItem in order.OrderItems)
                    {
                        foreach (var totalTicketItem in orderItem.TotalTicketItems)
                        {
                            foreach (TicketItem ticketItem in totalTicketItem.AssignedTicketItems)
                            {
                                // match identification
                                foreach (var identification in ticketItem.Identifications)
                                {
                                    if (identification == dataCarrier.Identification)
                                    {
                                        PermissionData permissionData = null;
                                        // load permission, could also be contingent
                                        if (ticketItem.PermissionId != Guid.Empty && readPermissions.ContainsKey(ticketItem.PermissionSerialNumber))
                                        {
                                            // we have matched a ticket or contingent item with a permission
                                            permissionData = readPermissions[ticketItem.PermissionSerialNumber];
                                            if (permissionData != null && permissionsWithoutOrders.Contains(permissionData))
                                            {
                                                permissionsWithoutOrders.Remove(permissionData);
                                            }
                                        }

                                        // we check the cancelability
                                        bool getPermissionHistory = true;
                                        bool sectionEvent = false;
                                        try
                                        {
                                            if (orderItem.Attributes.GetAttributeByKey("SEKTIONEN_1") != null || orderItem.Attributes.GetAttributeByKey("SEKTIONEN_2") != null)
                                            {
                                                // it's a section event
                                                sectionEvent = true;
                                            }
                                        }
                                        catch
                                        {
                                            sectionEvent = true;
                                        }

                                        if (ticketItem.Canceled)
                                        {
                                            getPermissionHistory = false;
                                        }
                                        else if (ticketItem.PermissionStatus == PermissionStatus.Revoked)
                                        {
                                            getPermissionHistory = false;
                                        }
                                        else if (ticketItem.PermissionId == Guid.Empty)
                                        {
                                            getPermissionHistory = false;
                                        }
                                        else if (ticketItem.Identification is BarcodeTicketIdentification)
                                        {
                                            getPermissionHistory = true;
                                        }
                                        else if (sectionEvent)
                                        {
                                            getPermissionHistory = true;
                                        }
                                        else if (permissionData != null)
                                        {
                                            // Unlike ReadTicketData, a carrier copy here
                                            // suppresses the refresh without regard to any force
                                            // option.
                                            getPermissionHistory = false;
                                        }
                                        // Always applied here: once an item has been cancelable,
                                        // later items skip the refresh.
                                        if (foundOne)
                                        {
                                            getPermissionHistory = false;
                                        }

                                        // Snapshot taken before the fetch, as in ReadTicketData,
                                        // so only this item's own fetch error can be cleared
                                        // below.
                                        var resultStatusOk = result.Status == GetTicketDataResultStatus.Ok;

                                        if (orderItem.HasExternalContingentSystemProduct && !ticketItem.Canceled && ticketItem.PermissionStatus != PermissionStatus.Revoked)
                                        {
                                            getPermissionHistory = true;
                                        }

                                        if (getPermissionHistory)
                                        {
                                            // a ticket or a contingent item of a ticket is added to the list//
                                            try
                                            {
                                                var getPermissionSearchCriteria = new GetPermissionSearchCriteria(ticketItem.PermissionSerialNumber);
                                                getPermissionSearchCriteria.Timeout = permissionHistoryResponseTimeout;
                                                var permissionRetrieved = salesServiceManager.GetPermission(getPermissionSearchCriteria);

                                                if (permissionRetrieved == null)
                                                {
                                                    throw new ApplicationException("No permission found for " + ticketItem.PermissionId);
                                                }

                                                var readFromDc = false;
                                                if (permissionData != null)
                                                {
                                                    readFromDc = permissionData.ReadFromDataCarrier;
                                                }
                                                permissionData = permissionRetrieved;
                                                permissionData.ReadFromDataCarrier = readFromDc;
                                            }
                                            catch (Exception e2)
                                            {
                                                // Same failure handling as ReadTicketData: the
                                                // serial is dropped from readPermissions and the
                                                // error is mapped to NotFound, TimeOut or
                                                // RetrievalError.
                                                if (readPermissions.ContainsKey(ticketItem.PermissionSerialNumber))
                                                {
                                                    readPermissions.Remove(ticketItem.PermissionSerialNumber);
                                                }

                                                bool handled = false;
                                                var exception = e2 as SalesServiceManagerException;
                                                if (exception != null && exception.ErrorCode == SalesServiceErrorCode.DTA_PermissionNotFound)
                                                {
                                                    result.Exception = e2;
                                                    result.Status = GetTicketDataResultStatus.NotFound;
                                                    handled = true;
                                                }
                                                if (!handled)
                                                {
                                                    if (e2.InnerException != null && e2.InnerException.Message == @"could not retrieve permission history within requested time")
                                                    {
                                                        result.Exception = e2;
                                                        result.Status = GetTicketDataResultStatus.TimeOut;
                                                    }
                                                    else
                                                    {
                                                        result.Exception = e2;
                                                        result.Status = GetTicketDataResultStatus.RetrievalError;
                                                    }
                                                }
                                            }
                                        }

                                        // Same parent rule as ReadTicketData, written out as an
                                        // if.
                                        TicketOrderItem parentOrderItem = null;
                                        if (orderItem != ticketItem.ParentTicketOrderItem)
                                        {
                                            parentOrderItem = ticketItem.ParentTicketOrderItem;
                                        }


                                        // Built for every match. Unlike ReadTicketData, items that
                                        // are not cancelable are returned as well.
                                        ReadTicketItem readTicketItem = new ReadTicketItem(salesServiceManager, order, orderItem, parentOrderItem, ticketItem, permissionData, dataCarrier, null);
                                        if (readTicketItem.IsCancelable)
                                        {
                                            foundOne = true;
                                            if ((int)result.Status > 0 && resultStatusOk)
                                            {
                                                result.Status = GetTicketDataResultStatus.Ok;
                                                result.Exception = null;
                                            }
                                        }
                                        readTicketItems.Add(readTicketItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Items already built before the exception are still returned below.
                result.Exception = ex;
                result.Status = GetTicketDataResultStatus.RetrievalError;
            }


            // Every built item is returned in match order, with no cancelability filter, no
            // first-item fallback and no permissions without orders.
            foreach (var ti in readTicketItems)
            {
                result.ReadTicketItems.Add(ti);
            }

            return result;
        }
    }
}
