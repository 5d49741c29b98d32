/*
 * Reads orders and reservations from the sales web service and changes the contact of order and
 * ticket items there. Every call goes through PerformServiceCallWithOnlineHandlingOnly with its
 * own failure message and the correlation id update. Each read gets a fresh conversion context, so
 * it uses the current catalogs and point of sale country. Searches move the criteria's dates into
 * server time only for the length of the call. The "all" variants reuse one criteria object and
 * replace its paging data before each page until ReadAllPages sees the last page.
 */
using System;
using System.Diagnostics;
using TorvoZo.Oss.Orders;
using ConversionContext = TorvoZo.Oss.OrderServices.Proxy.ConversionContext;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Orders and reservations read from the sales service (converted with the loaded catalogs), and the contacts of
    /// their items changed there.
    /// </summary>
    public partial class SalesServiceManager
    {
        // Page size with which the legacy "all" searches read every page.
        private const int AllOrdersBlockSize = 100;

        public Order GetOrder(Guid orderId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetOrder() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.GetOrder(_salesWebService, orderId, CreateOrderConversionContext()));
        }

        public GetOrdersResultData GetOrders(OrderSearchCriteria criteria, bool considerServerTimeCorrection)
        {
            if (criteria == null) { throw new ArgumentNullException("criteria"); }
            // The criteria are changed while the search runs (dates, and paging in the "all"
            // variants), so the caller's object is only stable again once this returns.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetOrders() failed", UpdateCorrelationIdForServiceAuthentication,
                () => WithServerSearchDates(criteria, considerServerTimeCorrection,
                    () => OrderService.GetOrders(_salesWebService, criteria, CreateOrderConversionContext())));
        }

        public GetOrdersResultData GetOrdersCompressed(OrderSearchCriteria criteria, bool considerServerTimeCorrection)
        {
            if (criteria == null) { throw new ArgumentNullException("criteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetOrdersCompressed() failed", UpdateCorrelationIdForServiceAuthentication,
                () => WithServerSearchDates(criteria, considerServerTimeCorrection,
                    () => OrderService.GetOrdersCompressed(_salesWebService, criteria, CreateOrderConversionContext())));
        }

        public GetOrdersResultData GetReservedOrders(ReservedOrderSearchCriteria criteria, bool considerServerTimeCorrection)
        {
            if (criteria == null) { throw new ArgumentNullException("criteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetReservedOrders() failed", UpdateCorrelationIdForServiceAuthentication,
                () => WithServerSearchDates(criteria, considerServerTimeCorrection,
                    () => OrderService.GetReservedOrders(_salesWebService, criteria, CreateOrderConversionContext())));
        }

        /// <summary>
        /// Every order matching the criteria, read page by page.
        /// </summary>
        public OrderCollection GetAllOrders(AllOrdersSearchCriteria allSearchCriteria, bool considerServerTimeCorrection)
        {
            if (allSearchCriteria == null) { throw new ArgumentNullException("allSearchCriteria"); }
            // The same criteria object serves every page; only PagingData is swapped, so the date
            // correction in WithServerSearchDates is applied and undone once per page.
            var criteria = new OrderSearchCriteria(allSearchCriteria, new OrderPagingRequestData(AllOrdersBlockSize));
            return ReadAllPages(startIndex =>
            {
                // startIndex is the count read so far. With 250 matches the pages start at 0, 100
                // and 200.
                criteria.PagingData = new OrderPagingRequestData(AllOrdersBlockSize, startIndex);
                return GetOrders(criteria, considerServerTimeCorrection);
            });
        }

        /// <summary>
        /// Every reservation (not picked up yet) matching the criteria, read page by page.
        /// </summary>
        public OrderCollection GetAllReservedOrders(AllReservedOrdersSearchCriteria allSearchCriteria, bool considerServerTimeCorrection)
        {
            if (allSearchCriteria == null) { throw new ArgumentNullException("allSearchCriteria"); }
            var criteria = new ReservedOrderSearchCriteria(allSearchCriteria, new OrderPagingRequestData(AllOrdersBlockSize));
            return ReadAllPages(startIndex =>
            {
                criteria.PagingData = new OrderPagingRequestData(AllOrdersBlockSize, startIndex);
                return GetReservedOrders(criteria, considerServerTimeCorrection);
            });
        }

        public void UpdateContactOfOrderItem(Guid orderItemId, Guid contactId)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.UpdateContactOfOrderItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Ids the offline data maps to a server id are replaced by that id; any other
                    // id is sent as it is.
                    OrderService.UpdateContactOfOrderItem(_salesWebService, GetServerIdFromOfflineData(orderItemId) ?? orderItemId, GetServerIdFromOfflineData(contactId) ?? contactId);
                    // The call needs a result; this value is discarded.
                    return true;
                });
        }

        public void UpdateContactOfTicketItem(Guid ticketItemId, Guid contactId)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.UpdateContactOfTicketItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    OrderService.UpdateContactOfTicketItem(_salesWebService, GetServerIdFromOfflineData(ticketItemId) ?? ticketItemId, GetServerIdFromOfflineData(contactId) ?? contactId);
                    return true;
                });
        }

        /// <summary>
        /// Orders the service sends are converted with the loaded catalogs, in the point of sale's country.
        /// </summary>
        private ConversionContext CreateOrderConversionContext()
        {
            // A point of sale without a sales configuration gives a null country code.
            return new ConversionContext(_defaultLanguage, GetCatalogContexts,
                CurrentPointOfSaleSalesConfig == null ? null : CurrentPointOfSaleSalesConfig.PointOfSaleCountryCode, _inventoryWebService);
        }

        /// <summary>
        /// The search runs with the criteria's date range in the server's time; the caller's criteria keep theirs.
        /// </summary>
        private TResult WithServerSearchDates<TResult>(OrderSearchCriteriaBase criteria, bool considerServerTimeCorrection, Func<TResult> search)
        {
            // The original dates are kept so the finally block can restore them even when the
            // search throws.
            var startDate = criteria.StartDate;
            var endDate = criteria.EndDate;
            // DateTime.MinValue and DateTime.MaxValue act as open bounds and are sent unchanged;
            // only real dates are corrected.
            if (startDate != DateTime.MinValue)
            {
                criteria.StartDate = CorrectTimestamp(startDate, considerServerTimeCorrection);
            }
            if (endDate != DateTime.MaxValue)
            {
                criteria.EndDate = CorrectTimestamp(endDate, considerServerTimeCorrection);
            }
            try
            {
                return search();
            }
            finally
            {
                criteria.StartDate = startDate;
                criteria.EndDate = endDate;
            }
        }

        /// <summary>
        /// readPage is always called at least once, with start index 0. Each later call gets the
        /// number of orders collected so far.
        /// </summary>
        private static OrderCollection ReadAllPages(Func<int, GetOrdersResultData> readPage)
        {
            var orders = new OrderCollection();
            while (true)
            {
                var page = readPage(orders.Count);
                foreach (var order in page.Orders)
                {
                    orders.Add(order);
                }
                // An empty page or a page without paging info ends the read, so the loop cannot
                // run forever if TotalNumberOfEntries is never reached. For example, with a total
                // of 250, the third page raises the count from 200 to 250 and stops the loop.
                if (page.Orders.Count == 0 || page.PagingInfo == null || orders.Count >= page.PagingInfo.TotalNumberOfEntries)
                {
                    break;
                }
            }
            Trace.Write($"SalesServiceManager.ReadAllPages() - {orders.Count} orders read", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return orders;
        }
    }
}
