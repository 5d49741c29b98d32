/*
 * Reserved-order search filters combined with required paging data. Every constructor and the
 * PagingData setter throw on null paging data, so PagingData is never null once an instance
 * exists. One constructor copies all filter values from an existing
 * AllReservedOrdersSearchCriteria, so an unpaged query can be turned into a paged one. The other
 * constructors pass their filters to matching base constructors.
 */
using System;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class ReservedOrderSearchCriteria : AllReservedOrdersSearchCriteria
    {
        private OrderPagingRequestData _pagingData;

        /// <summary>
        /// The setter throws on null, so the paging data can be replaced but never removed.
        /// </summary>
        public OrderPagingRequestData PagingData
        {
            get { return _pagingData; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                _pagingData = value;
            }
        }

        /// <summary>
        /// The base's parameterless constructor runs first, so all filters keep their base defaults
        /// and only paging data is set.
        /// </summary>
        public ReservedOrderSearchCriteria(OrderPagingRequestData pagingData)
        {
            if (pagingData == null)
                throw new ArgumentNullException(nameof(pagingData));

            _pagingData = pagingData;
        }

        /// <summary>
        /// The paging check runs before any filter is copied. A null allOrdersSearchCriteria fails
        /// on the first property read, after pagingData has already been stored.
        /// </summary>
        public ReservedOrderSearchCriteria(AllReservedOrdersSearchCriteria allOrdersSearchCriteria, OrderPagingRequestData pagingData)
        {
            if (pagingData == null)
                throw new ArgumentNullException(nameof(pagingData));

            _pagingData = pagingData;

            // Filter values are copied one property at a time. A filter added to the base class is
            // not carried over unless it is also listed here.
            ConfirmationNumber = allOrdersSearchCriteria.ConfirmationNumber;
            ContactId = allOrdersSearchCriteria.ContactId;
            OrderContactId = allOrdersSearchCriteria.OrderContactId;
            OrderItemContactId = allOrdersSearchCriteria.OrderItemContactId;
            TicketItemContactId = allOrdersSearchCriteria.TicketItemContactId;
            ContractorId = allOrdersSearchCriteria.ContractorId;
            DeliveryModes = allOrdersSearchCriteria.DeliveryModes;
            EndDate = allOrdersSearchCriteria.EndDate;
            IdentificationSearchCriteria = allOrdersSearchCriteria.IdentificationSearchCriteria;
            IncludeCancelationsAndCorrections = allOrdersSearchCriteria.IncludeCancelationsAndCorrections;
            MinValidityStartDate = allOrdersSearchCriteria.MinValidityStartDate;
            OrderAttributes = allOrdersSearchCriteria.OrderAttributes;
            OrderItemAttributes = allOrdersSearchCriteria.OrderItemAttributes;
            PaymentTransactionCode = allOrdersSearchCriteria.PaymentTransactionCode;
            PermissionStatus = allOrdersSearchCriteria.PermissionStatus;
            ProductIds = allOrdersSearchCriteria.ProductIds;
            OrderIds = allOrdersSearchCriteria.OrderIds;
            RestrictToOwnPointOfSale = allOrdersSearchCriteria.RestrictToOwnPointOfSale;
            RestrictToOwnSalesChannel = allOrdersSearchCriteria.RestrictToOwnSalesChannel;
            RestrictToUser = allOrdersSearchCriteria.RestrictToUser;
            SalesStatus = allOrdersSearchCriteria.SalesStatus;
            StartDate = allOrdersSearchCriteria.StartDate;
            TicketItemAttributes = allOrdersSearchCriteria.TicketItemAttributes;
            TotalPriceAmount = allOrdersSearchCriteria.TotalPriceAmount;
            TotalPriceAmountGross = allOrdersSearchCriteria.TotalPriceAmountGross;
            TotalPriceAmountNet = allOrdersSearchCriteria.TotalPriceAmountNet;
            VoucherNumber = allOrdersSearchCriteria.VoucherNumber;
            PermissionSerialNumber = allOrdersSearchCriteria.PermissionSerialNumber;
            TicketProductionDateFrom = allOrdersSearchCriteria.TicketProductionDateFrom;
            TicketProductionDateTo = allOrdersSearchCriteria.TicketProductionDateTo;
        }

        public ReservedOrderSearchCriteria(OrderPagingRequestData pagingData, Guid contractorId, DateTime startDate, DateTime endDate, Guid contactId, string confirmationNumber, bool includeCancelationsAndCorrections, bool getAllSalesChannelOrders)
            : base(contractorId, startDate, endDate, contactId, confirmationNumber)
        {
            if (pagingData == null)
                throw new ArgumentNullException(nameof(pagingData));

            _pagingData = pagingData;
            IncludeCancelationsAndCorrections = includeCancelationsAndCorrections;
            // The flag is inverted here. getAllSalesChannelOrders true sets
            // RestrictToOwnSalesChannel to false, and false restricts the search to the own sales
            // channel.
            RestrictToOwnSalesChannel = !getAllSalesChannelOrders;
        }

        /// <summary>
        /// Same base filters as above, but IncludeCancelationsAndCorrections and
        /// RestrictToOwnSalesChannel keep their base values.
        /// </summary>
        public ReservedOrderSearchCriteria(OrderPagingRequestData pagingData, Guid contractorId, DateTime startDate, DateTime endDate, Guid contactId, string confirmationNumber)
            : base(contractorId, startDate, endDate, contactId, confirmationNumber)
        {
            if (pagingData == null)
                throw new ArgumentNullException(nameof(pagingData));

            _pagingData = pagingData;
        }

        /// <summary>
        /// Searches by identification within one contractor. The base constructor receives both
        /// values.
        /// </summary>
        public ReservedOrderSearchCriteria(OrderPagingRequestData pagingData, Guid contractorId, IdentificationSearchCriteria identificationSearchCriteria) 
            : base (contractorId, identificationSearchCriteria)
        {
            if (pagingData == null)
                throw new ArgumentNullException(nameof(pagingData));

            _pagingData = pagingData;
        }

        /// <summary>
        /// Searches by identification alone, with no contractor filter passed to the base.
        /// </summary>
        public ReservedOrderSearchCriteria(OrderPagingRequestData pagingData, IdentificationSearchCriteria identificationSearchCriteria)
            : base(identificationSearchCriteria)
        {
            if (pagingData == null)
                throw new ArgumentNullException(nameof(pagingData));

            _pagingData = pagingData;
        }
    }
}
