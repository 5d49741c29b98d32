/*
 * Forwards ticket-item calls to the sales web service through the online-only helper, so none of
 * them is queued while offline. Ids that may have been issued offline are first passed to
 * GetServerIdFromOfflineData. When it gives null, the id is sent as given, so the calls accept
 * server ids and offline ids alike.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Orders;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;
using Identification = TorvoZo.Oss.Common.Identifications.Identification;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Ticket items of booked orders through the sales service: searched, read in detail, their identifications added,
    /// removed and replaced, and the e-ticket identifications of an order.
    /// </summary>
    public partial class SalesServiceManager
    {
        public Guid AddTicketItemIdentification(Guid ticketItemId, Identification identification)
        {
            if (identification == null) { throw new ArgumentNullException("identification"); }
            // The id lookup sits inside the lambda, so it runs each time the helper invokes the
            // lambda rather than once beforehand.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.AddTicketItemIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.AddTicketItemIdentification(_salesWebService, GetServerIdFromOfflineData(ticketItemId) ?? ticketItemId, identification));
        }

        public Guid RemoveTicketItemIdentification(Guid ticketItemId, Identification identification)
        {
            if (identification == null) { throw new ArgumentNullException("identification"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.RemoveTicketItemIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.RemoveTicketItemIdentification(_salesWebService, GetServerIdFromOfflineData(ticketItemId) ?? ticketItemId, identification));
        }

        /// <summary>
        /// The replacement objects are sent as they are, with no id translation, unlike the calls
        /// that take a ticketItemId.
        /// </summary>
        public ReplaceTicketItemIdentificationResultData ReplaceTicketItemIdentification(CodedTicketItemReplacement codedTicketReplacement)
        {
            if (codedTicketReplacement == null) { throw new ArgumentNullException("codedTicketReplacement"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ReplaceTicketItemIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.ReplaceTicketItemIdentification(_salesWebService, codedTicketReplacement));
        }

        public ReplaceTicketItemIdentificationResultData ReplaceTicketItemIdentification(UncodedTicketItemReplacement uncodedTicketReplacement)
        {
            if (uncodedTicketReplacement == null) { throw new ArgumentNullException("uncodedTicketReplacement"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ReplaceTicketItemIdentification() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.ReplaceTicketItemIdentification(_salesWebService, uncodedTicketReplacement));
        }

        public List<TicketItemSearchResultData> SearchTicketItem(SearchTicketItemData searchTicketItemData)
        {
            if (searchTicketItemData == null) { throw new ArgumentNullException("searchTicketItemData"); }
            // ToExtendedString of the criteria is built into the error text before the call, so it
            // is computed even when the search succeeds.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.SearchTicketItem() failed - " + searchTicketItemData.ToExtendedString(), UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.SearchTicketItem(_salesWebService, searchTicketItemData, CreateOrderConversionContext()));
        }

        /// <summary>
        /// The ticket item id is translated like the others, and CreateOrderConversionContext is
        /// called each time the lambda runs.
        /// </summary>
        public TicketItemDetails GetTicketItemDetails(Guid ticketItemId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTicketItemDetails() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.GetTicketItemDetails(_salesWebService, GetServerIdFromOfflineData(ticketItemId) ?? ticketItemId, CreateOrderConversionContext()));
        }

        /// <summary>
        /// orderId goes through the same offline-to-server id lookup as ticket item ids.
        /// </summary>
        public List<Identification> GetETicketInfos(Guid orderId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetETicketInfos() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.GetETicketInfos(_salesWebService, GetServerIdFromOfflineData(orderId) ?? orderId));
        }
    }
}
