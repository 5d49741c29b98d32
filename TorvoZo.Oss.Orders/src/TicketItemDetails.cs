/*
 * Carries the full set of values describing one ticket item together with its order, permission,
 * contacts and categories. Fourteen core values arrive through the public constructor and have
 * private setters, so outside code can read them but not reassign them. The remaining descriptive
 * values are public settable properties that callers fill in afterwards, and the nullable ones
 * stay null until set. Three contact objects each expose a derived contact id. Five collections
 * are created with the instance and exposed by reference, so callers add to them rather than
 * replace them.
 */
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class TicketItemDetails
    {
        /// <summary>
        /// Assigns each argument to the property of matching meaning with no validation, so
        /// Guid.Empty or default dates pass through unchanged.
        /// </summary>
        public TicketItemDetails(
            Guid id,
            Seller seller,
            Guid contractorId,
            Guid productId,
            DateTime orderDate,
            SalesStatus orderStatus,
            Guid orderItemId,
            OrderType orderItemType,
            DateTime permissionStartDate,
            PermissionStatus permissionStatus,
            PermissionTypes permissionType,
            IdentificationStatus identificationStatus,
            bool cancelationAllowed,
            bool renewalAllowed)
        {
            Id = id;
            Seller = seller;
            ContractorId = contractorId;
            ProductId = productId;
            OrderDate = orderDate;
            OrderStatus = orderStatus;
            OrderItemId = orderItemId;
            OrderItemType = orderItemType;
            PermissionStartDate = permissionStartDate;
            PermissionStatus = permissionStatus;
            PermissionType = permissionType;
            IdentificationStatus = identificationStatus;
            CancelationAllowed = cancelationAllowed;
            RenewalAllowed = renewalAllowed;
        }

        /// <summary>
        /// Being private, this cannot be called from outside the class. An instance made this way,
        /// for example through reflection, has every constructor-set value at its default, while
        /// the collections and UnitPrice still get their initializers.
        /// </summary>
        private TicketItemDetails()
        {
        }

        public Guid Id { get; private set; }
        public Seller Seller { get; private set; }
        public Guid ContractorId { get; private set; }
        public Guid ProductId { get; private set; }
        public DateTime OrderDate { get; private set; }
        public SalesStatus OrderStatus { get; private set; }
        public Guid OrderItemId { get; private set; }
        public OrderType OrderItemType { get; private set; }
        public DateTime PermissionStartDate { get; private set; }
        public PermissionStatus PermissionStatus { get; private set; }
        public PermissionTypes PermissionType { get; private set; }
        public IdentificationStatus IdentificationStatus { get; private set; }
        public bool CancelationAllowed { get; private set; }
        public bool RenewalAllowed { get; private set; }
        /// <summary>
        /// Setting this to null makes ContactId null as well. ContactId is recomputed on each read,
        /// so it always follows the current ContactInfo.
        /// </summary>
        public ContactInfo ContactInfo { get; set; }
        public Guid? ContactId => ContactInfo?.ContactId;

        public ContactInfo OrderContactInfo { get; set; }
        public Guid? OrderContactId => OrderContactInfo?.ContactId;

        public Guid? OrderId { get; set; }
        public string ProductName { get; set; }
        public string ContractorName { get; set; }
        public Guid? PermissionId { get; set; }
        public string PermissionSerialNumber { get; set; }
        public Guid? ConsumerCategoryId { get; set; }
        public string ConsumerCategoryName { get; set; }
        public Guid? PriceCategoryId { get; set; }
        public string PriceCategoryName { get; set; }
        public Guid? ProductCategoryId { get; set; }
        public string ProductCategoryName { get; set; }
        public Guid? ValidityCategoryId { get; set; }
        public string ValidityCategoryName { get; set; }
        public Quantity? ValueQuantity { get; set; }
        public bool? IsAddOn { get; set; }
        public bool? IsDepotTicket { get; set; }
        public bool? IsPackageItem { get; set; }
        public bool? OrderIsCreatedAsReservation { get; set; }
        public Guid? OriginalTicketItemId { get; set; }
        public Guid? NextTicketItemId { get; set; }
        public SalesStatus? TicketItemStatus { get; set; }
        public string PendingInfo { get; set; }

        public ContactInfo OrderItemContactInfo { get; set; }
        public Guid? OrderItemContactId => OrderItemContactInfo?.ContactId;
        /// <summary>
        /// Starts at Price.Zero rather than null, so a reader gets a price even when none was
        /// assigned, though a caller may still set null.
        /// </summary>
        public Price UnitPrice { get; set; } = Price.Zero;
        /// <summary>
        /// These five fields are created per instance and have no setter, so the properties below
        /// never return null after construction and return the same object on every read. Changes
        /// made through the returned list or collection land in this instance.
        /// </summary>
        private ObjectAttributesCollection _attributes = new ObjectAttributesCollection();
        private ObjectAttributesCollection _orderItemAttributes = new ObjectAttributesCollection();
        private List<OrderStateHistory> _orderStateHistories = new List<OrderStateHistory>();
        private List<TicketReplacement> _ticketReplacements = new List<TicketReplacement>();
        private List<Identification> _identifications = new List<Identification>();

        public ObjectAttributesCollection Attributes => _attributes;
        public ObjectAttributesCollection OrderItemAttributes => _orderItemAttributes;
        public IList<OrderStateHistory> OrderStateHistories => _orderStateHistories;
        public IList<TicketReplacement> TicketReplacements => _ticketReplacements;
        public IList<Identification> Identifications => _identifications;
    }
}
