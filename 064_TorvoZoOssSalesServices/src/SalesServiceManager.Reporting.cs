using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using Contact = TorvoZo.Oss.Contacts.Contact;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Sales reports: the orders of a contractor read from the sales service and netted into report items,
    /// and the reporting data an order carries when it is booked.
    /// </summary>
    public partial class SalesServiceManager
    {
        private const string ReportingLogonContextAttributeName = "TorvoZo.Oss.SalesServices.Reporting.LogonContext";
        private const string ReportingContactNameAttributeName = "TorvoZo.Oss.SalesServices.Reporting.Contact.Name";

        public List<OrderItemReportItem> GetOrderReportItems(Guid contractorId, ReportItem.SearchCriteria searchCriteria, ReportItem.LocalizedTextData localizedTextData, bool reservationProductionsOnly, bool considerServerTimeCorrection)
        {
            return GetOrderReportItems(new[] { contractorId }, searchCriteria, localizedTextData, reservationProductionsOnly, considerServerTimeCorrection);
        }

        /// <summary>
        /// Per contractor: its orders matching the criteria (reservations produced in the time span only, if
        /// asked), cancelations netted against what they cancel, as report items of the contractor's items.
        /// </summary>
        public List<OrderItemReportItem> GetOrderReportItems(Guid[] contractorIds, ReportItem.SearchCriteria searchCriteria, ReportItem.LocalizedTextData localizedTextData, bool reservationProductionsOnly, bool considerServerTimeCorrection)
        {
            if (contractorIds == null) { throw new ArgumentNullException("contractorIds"); }
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            if (localizedTextData == null) { throw new ArgumentNullException("localizedTextData"); }
            Trace.Write($"SalesServiceManager.GetOrderReportItems() entered - Contractors={contractorIds.Length} StartDate='{searchCriteria.StartDate}' EndDate='{searchCriteria.EndDate}' ReservationProductionsOnly={reservationProductionsOnly}", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

            searchCriteria.ReservationProductionsOnly = reservationProductionsOnly;
            var reportItems = new List<OrderItemReportItem>();
            foreach (var contractorId in contractorIds)
            {
                var orderSearchCriteria = new AllOrdersSearchCriteria(contractorId, IdentificationHelper.CreateIdentificationSearchCriteria(searchCriteria.Identification),
                    searchCriteria.StartDate, searchCriteria.EndDate, searchCriteria.ContactId, String.IsNullOrEmpty(searchCriteria.ConfirmationId) ? null : searchCriteria.ConfirmationId);
                if (reservationProductionsOnly)
                {
                    orderSearchCriteria.RestrictToReservations = true;
                    orderSearchCriteria.ReservationProductionDateFrom = searchCriteria.StartDate;
                    orderSearchCriteria.ReservationProductionDateTo = searchCriteria.EndDate;
                }
                OrderCollection orders = GetAllOrders(orderSearchCriteria, considerServerTimeCorrection);

                Contractor contractor = GetContractor(contractorId);
                var contractorData = new ReportItem.ContractorData(contractorId, contractor.Name, contractor.DefaultCurrency,
                    _config.SalesServiceDescriptor.Authentication, CurrentPointOfSaleSalesConfig, CurrentUser, CurrentKeyLogonUserName);
                reportItems.AddRange(new ReportItemCreationContext(localizedTextData, contractorData, searchCriteria, orders, this).CreateReportItems());
            }
            return reportItems;
        }

        /// <summary>
        /// Gives the order what its reports show later: the logon context it is sold under on each order item
        /// and the contact's name on each ticket item sold to a contact (as string attributes of the product's
        /// catalog; items whose catalog is not loaded are left as they are).
        /// </summary>
        public void CompleteOrderForReporting(Order order, string logonContext)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            Trace.Write($"SalesServiceManager.CompleteOrderForReporting() entered - OrderId='{order.Id}' LogonContext='{logonContext}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

            foreach (OrderItem orderItem in order.OrderItems)
            {
                Catalog catalog = GetCatalogForProduct(orderItem.ProductId);
                AttributeType attributeType = catalog != null ? catalog.DefaultStringAttributeType : null;
                if (attributeType == null)
                {
                    continue;
                }
                if (!String.IsNullOrEmpty(logonContext) && orderItem.GetFirstAttribute(ReportingLogonContextAttributeName, null, null) == null)
                {
                    orderItem.AddStringAttribute(attributeType, ReportingLogonContextAttributeName, null, null, logonContext);
                }
                foreach (TicketItemBase ticketItemBase in orderItem.TotalTicketItems)
                {
                    var ticketItem = ticketItemBase as TicketItem;
                    if (ticketItem == null || ticketItem.ContactId == Guid.Empty || ticketItem.GetFirstAttribute(ReportingContactNameAttributeName, null, null) != null)
                    {
                        continue;
                    }
                    Contact contact = GetBufferedContact(ticketItem.ContactId) ?? GetContact(ticketItem.ContactId);
                    string contactName = contact == null ? null
                        : !String.IsNullOrEmpty(contact.Name) ? contact.Name : (contact.FirstName + " " + contact.LastName).Trim();
                    if (!String.IsNullOrEmpty(contactName))
                    {
                        ticketItem.AddStringAttribute(attributeType, ReportingContactNameAttributeName, null, null, contactName);
                    }
                }
            }
        }
    }
}
