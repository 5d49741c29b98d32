/*
 * Holds the smaller set of values returned for a ticket item in a search result. The constructor
 * sets seven core values behind private setters, while order, permission, contact and replacement
 * details are settable afterwards. Unlike the detailed form, PermissionId is a string,
 * PermissionStartDate may be null and attributes are a plain list.
 */
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class TicketItemSearchResultData
    {
        /// <summary>
        /// With no parameterless constructor declared, every instance must be created with these
        /// seven values.
        /// </summary>
        public TicketItemSearchResultData(
            Guid id,
            Guid contractorId,
            SalesStatus orderSalesStatus,
            IdentificationStatus identificationStatus,
            PermissionStatus permissionStatus,
            bool cancelationAllowed,
            bool renewalAllowed)
        {
            Id = id;
            ContractorId = contractorId;
            OrderSalesStatus = orderSalesStatus;
            IdentificationStatus = identificationStatus;
            PermissionStatus = permissionStatus;
            CancelationAllowed = cancelationAllowed;
            RenewalAllowed = renewalAllowed;
        }

        public Guid Id { get; private set; }
        public Guid? OrderId { get; set; }
        public SalesStatus OrderSalesStatus { get; private set; }
        public SalesStatus? TicketItemStatus { get; set; }
        public string PendingInfo { get; set; }
        public PermissionStatus PermissionStatus { get; private set; }
        public DateTime? PermissionStartDate { get; set; }
        public string PermissionId { get; set; }
        public string PermissionSerialNumber { get; set; }
        public Guid ContractorId { get; private set; }
        public ContactInfo ContactInfo { get; set; }
        public Guid? ContactId => ContactInfo?.ContactId;
        public IList<AttributeInstance> Attributes => _attributes;
        public IList<Identification> Identifications => _identifications;
        public IList<TicketReplacement> TicketReplacements => _ticketReplacements;
        public IdentificationStatus IdentificationStatus { get; private set; }
        public Guid? OriginalTicketItemId { get; set; }
        public bool CancelationAllowed { get; private set; }
        public bool RenewalAllowed { get; private set; }

        /// <summary>
        /// Field initializers run before the constructor body regardless of their position in the
        /// class, so these lists exist before any property above can be read.
        /// </summary>
        private List<AttributeInstance> _attributes = new List<AttributeInstance>();
        private List<Identification> _identifications = new List<Identification>();
        private List<TicketReplacement> _ticketReplacements = new List<TicketReplacement>();
    }
}
