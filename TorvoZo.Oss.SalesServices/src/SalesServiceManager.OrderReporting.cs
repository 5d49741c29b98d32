/*
 * Prepares orders for reporting and builds report items for contractors' orders. Before booking,
 * CompleteOrderForReporting walks the whole item tree, including nested and package items. It
 * writes the logon context onto each ticket order item and the contact's name onto each ticket
 * item that has a contact. It always removes attributes of the same name first, so a second run
 * replaces values rather than duplicating them. For each contractor, GetOrderReportItems reads
 * every matching order through GetAllOrders and turns those orders into report items with
 * ReportItemCreationContext.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Orders for reporting: the reporting attributes an order carries to the back office (the logon context of its
    /// ticket order items, the contact names of its ticket items), and the report items of the orders of contractors.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Both attribute names are passed twice to AddStringAttribute, as the second and third
        /// arguments.
        /// </summary>
        private const string ReportingLogonContextAttributeName = "TorvoZo.Oss.SalesServices.Reporting.LogonContext";
        private const string ReportingContactNameAttributeName = "TorvoZo.Oss.SalesServices.Reporting.Contact.Name";

        /// <summary>
        /// Sets the reporting attributes of the order before it is booked: every ticket order item gets the logon context,
        /// every ticket item with a known contact the contact's name (attributes of the same name are replaced).
        /// </summary>
        public void CompleteOrderForReporting(Order order, string logonContext)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            foreach (var ticketOrderItem in AllOrderItems(order.OrderItems).OfType<TicketOrderItem>())
            {
                // The string attribute type comes from the first loaded catalog that knows the
                // item's product.
                var catalogContext = GetCatalogContexts.FirstOrDefault(c => c.Catalog != null && c.Catalog.GetProduct(ticketOrderItem.ProductId) != null);
                var stringType = catalogContext == null ? null : catalogContext.Catalog.DefaultStringAttributeType;
                // A product missing from every loaded catalog leaves the whole ticket order item
                // untouched, including its ticket items' contact names.
                if (stringType == null)
                {
                    Trace.Write($"SalesServiceManager.CompleteOrderForReporting() - no string attribute type for ProductId='{ticketOrderItem.ProductId}'", TraceLevel.Warning, TraceCategory, TorvoZoAreaId);
                    continue;
                }
                // With a null or empty logon context, any logon context attribute already on the
                // item is kept.
                if (!string.IsNullOrEmpty(logonContext))
                {
                    RemoveAttributes(ticketOrderItem.Attributes, ReportingLogonContextAttributeName);
                    ticketOrderItem.AddStringAttribute(stringType, ReportingLogonContextAttributeName, ReportingLogonContextAttributeName, null, logonContext);
                }
                foreach (var ticketItem in ticketOrderItem.GetTicketItems().Where(t => t.ContactId != Guid.Empty))
                {
                    var contact = RetrieveContact(ticketItem.ContactId, Guid.Empty);
                    // An unknown contact leaves the ticket item's existing contact name attribute
                    // in place.
                    if (contact == null)
                    {
                        continue;
                    }
                    RemoveAttributes(ticketItem.Attributes, ReportingContactNameAttributeName);
                    // String concatenation turns a null name part into an empty string, so
                    // FirstName "Ann" with a null LastName gives "Ann ".
                    ticketItem.AddStringAttribute(stringType, ReportingContactNameAttributeName, ReportingContactNameAttributeName, null, contact.FirstName + " " + contact.LastName);
                }
            }
        }

        public List<OrderItemReportItem> GetOrderReportItems(Guid contractorId, ReportItem.SearchCriteria searchCriteria, ReportItem.LocalizedTextData localizedTextData, bool reservationProductionsOnly, bool considerServerTimeCorrection)
        {
            return GetOrderReportItems(new[] { contractorId }, searchCriteria, localizedTextData, reservationProductionsOnly, considerServerTimeCorrection);
        }

        /// <summary>
        /// The report items of every order of the contractors matching the criteria (reservations only, if asked).
        /// </summary>
        public List<OrderItemReportItem> GetOrderReportItems(Guid[] contractorIds, ReportItem.SearchCriteria searchCriteria, ReportItem.LocalizedTextData localizedTextData, bool reservationProductionsOnly, bool considerServerTimeCorrection)
        {
            if (contractorIds == null) { throw new ArgumentNullException("contractorIds"); }
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            // The flag is written into the caller's criteria and stays there after the call.
            searchCriteria.ReservationProductionsOnly = reservationProductionsOnly;
            var reportItems = new List<OrderItemReportItem>();
            foreach (var contractorId in contractorIds)
            {
                // A contractor from the loaded catalog contexts is used without a service call.
                // GetContractor is only called for other contractors.
                var contractor = GetCatalogContexts.Select(c => c.Contractor).FirstOrDefault(c => c != null && c.Id == contractorId) ?? GetContractor(contractorId);
                var contractorData = new ReportItem.ContractorData(contractor.Id, contractor.Name, contractor.DefaultCurrency, _config.SalesServiceDescriptor.Authentication,
                    CurrentPointOfSaleSalesConfig, CurrentUser, CurrentKeyLogonUserName);
                // RestrictToNormalOrders is always false, so only RestrictToReservations narrows
                // the orders read.
                var orderCriteria = new AllOrdersSearchCriteria
                {
                    ContractorId = contractorId,
                    StartDate = searchCriteria.StartDate,
                    EndDate = searchCriteria.EndDate,
                    ContactId = searchCriteria.ContactId,
                    ConfirmationNumber = searchCriteria.ConfirmationId,
                    IdentificationSearchCriteria = IdentificationHelper.CreateIdentificationSearchCriteria(searchCriteria.Identification),
                    RestrictToReservations = reservationProductionsOnly,
                    RestrictToNormalOrders = false
                };
                // cancelations netted against what they cancel across the orders, then each order's items
                reportItems.AddRange(new ReportItemCreationContext(localizedTextData ?? new ReportItem.LocalizedTextData(), contractorData, searchCriteria,
                    GetAllOrders(orderCriteria, considerServerTimeCorrection), this).CreateReportItems());
            }
            // Items are listed contractor by contractor, in the order of contractorIds. An empty
            // array gives an empty list.
            return reportItems;
        }

        private static void RemoveAttributes(ObjectAttributesCollection attributes, string name)
        {
            // The matches are copied with ToList first, because removing from the collection while
            // enumerating it directly is not allowed.
            foreach (var attribute in attributes.Where(a => a.Name == name).ToList())
            {
                attributes.Remove(attribute);
            }
        }

        /// <summary>
        /// The walk is depth first and yields each item before its descendants: first its
        /// OrderItems, then, for a package, its PackageOrderItems. A package P whose OrderItems
        /// hold A and whose PackageOrderItems hold B yields P, A, B.
        /// </summary>
        private static IEnumerable<OrderItem> AllOrderItems(IEnumerable<OrderItem> orderItems)
        {
            foreach (var orderItem in orderItems)
            {
                yield return orderItem;
                var package = orderItem as PackageOrderItem;
                foreach (var subItem in AllOrderItems(orderItem.OrderItems).Concat(package != null ? AllOrderItems(package.PackageOrderItems) : Enumerable.Empty<OrderItem>()))
                {
                    yield return subItem;
                }
            }
        }
    }
}
