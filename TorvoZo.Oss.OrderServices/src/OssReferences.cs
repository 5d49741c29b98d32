namespace TorvoZo.Oss.OrderServices.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Linq;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketItemDetailsEnhanced {
        
        private Attribute[] attributesField;
        
        private bool cancellationAllowedField;
        
        private string consumerCategoryIdField;
        
        private string consumerCategoryNameField;
        
        private ContactInfoEnhanced contactInfoField;
        
        private string contractorIdField;
        
        private string contractorNameField;
        
        private string idField;
        
        private IdentificationReplacement[] identificationReplacementListField;
        
        private IdentificationStatusEnum identificationStatusField;
        
        private Identification[] identificationsField;
        
        private bool isAddOnField;
        
        private bool isAddOnFieldSpecified;
        
        private bool isDepotTicketField;
        
        private bool isDepotTicketFieldSpecified;
        
        private bool isPackageItemField;
        
        private bool isPackageItemFieldSpecified;

        private string nextTicketItemIdField;

        private ContactInfo orderContactField;

        private System.DateTime orderDateField;
        
        private string orderIdField;
        
        private bool orderIsCreatedAsReservationField;
        
        private bool orderIsCreatedAsReservationFieldSpecified;
        
        private Attribute[] orderItemAttributesField;
        
        private ContactInfo orderItemContactField;
        
        private string orderItemIdField;
        
        private OrderTypeEnum orderItemTypeField;

        private OrderStateHistory[] orderStateHistoriesField;
        
        private SalesStatusEnum orderStatusField;
        
        private string originalTicketItemIdField;
        
        private string pendingInfoField;
        
        private string permissionIdField;
        
        private string permissionSerialNumberField;
        
        private System.DateTime permissionStartDateField;
        
        private PermissionStatusEnum permissionStatusField;

        private PermissionTypeEnum permissionTypeField;
        
        private string priceCategoryIdField;
        
        private string priceCategoryNameField;
        
        private string productCategoryIdField;
        
        private string productCategoryNameField;
        
        private string productIdField;
        
        private string productNameField;
        
        private bool renewalAllowedField;
        
        private Seller sellerField;
        
        private SalesStatusEnum ticketItemStatusField;
        
        private bool ticketItemStatusFieldSpecified;
        
        private Price unitPriceField;
        
        private string validityCategoryIdField;
        
        private string validityCategoryNameField;

        private Value valueField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Attribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool CancellationAllowed {
            get {
                return this.cancellationAllowedField;
            }
            set {
                this.cancellationAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ConsumerCategoryName {
            get {
                return this.consumerCategoryNameField;
            }
            set {
                this.consumerCategoryNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ContactInfoEnhanced ContactInfo {
            get {
                return this.contactInfoField;
            }
            set {
                this.contactInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ContractorName {
            get {
                return this.contractorNameField;
            }
            set {
                this.contractorNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public IdentificationReplacement[] IdentificationReplacementList {
            get {
                return this.identificationReplacementListField;
            }
            set {
                this.identificationReplacementListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public IdentificationStatusEnum IdentificationStatus {
            get {
                return this.identificationStatusField;
            }
            set {
                this.identificationStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=10)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Identification[] Identifications {
            get {
                return this.identificationsField;
            }
            set {
                this.identificationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool IsAddOn {
            get {
                return this.isAddOnField;
            }
            set {
                this.isAddOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAddOnSpecified {
            get {
                return this.isAddOnFieldSpecified;
            }
            set {
                this.isAddOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool IsDepotTicket {
            get {
                return this.isDepotTicketField;
            }
            set {
                this.isDepotTicketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDepotTicketSpecified {
            get {
                return this.isDepotTicketFieldSpecified;
            }
            set {
                this.isDepotTicketFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool IsPackageItem {
            get {
                return this.isPackageItemField;
            }
            set {
                this.isPackageItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPackageItemSpecified {
            get {
                return this.isPackageItemFieldSpecified;
            }
            set {
                this.isPackageItemFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string NextTicketItemId {
            get {
                return this.nextTicketItemIdField;
            }
            set {
                this.nextTicketItemIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public ContactInfo OrderContact {
            get {
                return this.orderContactField;
            }
            set {
                this.orderContactField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool OrderIsCreatedAsReservation {
            get {
                return this.orderIsCreatedAsReservationField;
            }
            set {
                this.orderIsCreatedAsReservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderIsCreatedAsReservationSpecified {
            get {
                return this.orderIsCreatedAsReservationFieldSpecified;
            }
            set {
                this.orderIsCreatedAsReservationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=19)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Attribute[] OrderItemAttributes {
            get {
                return this.orderItemAttributesField;
            }
            set {
                this.orderItemAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public ContactInfo OrderItemContact {
            get {
                return this.orderItemContactField;
            }
            set {
                this.orderItemContactField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string OrderItemId {
            get {
                return this.orderItemIdField;
            }
            set {
                this.orderItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public OrderTypeEnum OrderItemType {
            get {
                return this.orderItemTypeField;
            }
            set {
                this.orderItemTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=23)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public OrderStateHistory[] OrderStateHistories {
            get {
                return this.orderStateHistoriesField;
            }
            set {
                this.orderStateHistoriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public SalesStatusEnum OrderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string OriginalTicketItemId {
            get {
                return this.originalTicketItemIdField;
            }
            set {
                this.originalTicketItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string PendingInfo {
            get {
                return this.pendingInfoField;
            }
            set {
                this.pendingInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string PermissionId {
            get {
                return this.permissionIdField;
            }
            set {
                this.permissionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public System.DateTime PermissionStartDate {
            get {
                return this.permissionStartDateField;
            }
            set {
                this.permissionStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public PermissionStatusEnum PermissionStatus {
            get {
                return this.permissionStatusField;
            }
            set {
                this.permissionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public PermissionTypeEnum PermissionType {
            get {
                return this.permissionTypeField;
            }
            set {
                this.permissionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string PriceCategoryName {
            get {
                return this.priceCategoryNameField;
            }
            set {
                this.priceCategoryNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string ProductCategoryId {
            get {
                return this.productCategoryIdField;
            }
            set {
                this.productCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string ProductCategoryName {
            get {
                return this.productCategoryNameField;
            }
            set {
                this.productCategoryNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public bool RenewalAllowed {
            get {
                return this.renewalAllowedField;
            }
            set {
                this.renewalAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public Seller Seller {
            get {
                return this.sellerField;
            }
            set {
                this.sellerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public SalesStatusEnum TicketItemStatus {
            get {
                return this.ticketItemStatusField;
            }
            set {
                this.ticketItemStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TicketItemStatusSpecified {
            get {
                return this.ticketItemStatusFieldSpecified;
            }
            set {
                this.ticketItemStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public Price UnitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string ValidityCategoryId {
            get {
                return this.validityCategoryIdField;
            }
            set {
                this.validityCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public string ValidityCategoryName {
            get {
                return this.validityCategoryNameField;
            }
            set {
                this.validityCategoryNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public Value Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        internal global::TorvoZo.Oss.Orders.TicketItemDetails Convert(ConversionContext context) {
            Orders.SalesStatus orderStatus = Orders.SalesStatus.NoStatus;
            try {
                orderStatus = (Orders.SalesStatus) System.Enum.Parse(typeof(Orders.SalesStatus), OrderStatus.ToString(), true);
            }
            catch {
                TorvoZo.Common.Trace.Trace.Write(string.Format("OrderStatus could not be converted: '{0}'", OrderStatus),
                                                 System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
            }
            Orders.PermissionStatus permissionStatus = Orders.PermissionStatus.NoStatus;
            try
            {
                permissionStatus = (Orders.PermissionStatus)System.Enum.Parse(typeof(Orders.PermissionStatus), PermissionStatus.ToString(), true);
            }
            catch
            {
                TorvoZo.Common.Trace.Trace.Write(string.Format("PermissionStatus '{0}' could not be converted", PermissionStatus),
                                                 System.Diagnostics.TraceLevel.Warning,
                                                 "Order", "OSS");
            }

            var ticket = new Orders.TicketItemDetails(new System.Guid(this.Id), this.Seller.Convert(),
                                                      new System.Guid(this.ContractorId), new System.Guid(this.ProductId),
                                                      TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.OrderDate),
                                                      orderStatus, new System.Guid(this.OrderItemId),
                                                      OrderTypeConverter.Convert(this.OrderItemType),
                                                      TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.PermissionStartDate),
                                                      permissionStatus, PermissionTypeConverter.Convert(this.PermissionType),
                                                      (Orders.IdentificationStatus) System.Enum.Parse(typeof(Orders.IdentificationStatus), this.IdentificationStatus.ToString()),
                                                      this.CancellationAllowed, this.RenewalAllowed);
            if (this.ContactInfo != null)
                ticket.ContactInfo = this.ContactInfo.Convert();
            if (OrderContact != null)
                ticket.OrderContactInfo = OrderContact.Convert();
            if (OrderItemContact != null)
                ticket.OrderItemContactInfo = OrderItemContact.Convert();
            if (!string.IsNullOrEmpty(OrderId))
                ticket.OrderId = new System.Guid(OrderId);
            if (!string.IsNullOrEmpty(ProductName))
                ticket.ProductName = ProductName;
            if (!string.IsNullOrEmpty(ContractorName))
                ticket.ContractorName = ContractorName;

            if (!string.IsNullOrEmpty(PermissionId))
                ticket.PermissionId = new System.Guid(PermissionId);
            if (!string.IsNullOrEmpty(PermissionSerialNumber))
                ticket.PermissionSerialNumber = PermissionSerialNumber;
            if (!string.IsNullOrEmpty(ConsumerCategoryId))
                ticket.ConsumerCategoryId = new System.Guid(ConsumerCategoryId);
            if (!string.IsNullOrEmpty(ConsumerCategoryName))
                ticket.ConsumerCategoryName = ConsumerCategoryName;
            if (!string.IsNullOrEmpty(PriceCategoryId))
                ticket.PriceCategoryId = new System.Guid(PriceCategoryId);
            if (!string.IsNullOrEmpty(PriceCategoryName))
                ticket.PriceCategoryName = PriceCategoryName;
            if (!string.IsNullOrEmpty(ProductCategoryId))
                ticket.ProductCategoryId = new System.Guid(ProductCategoryId);
            if (!string.IsNullOrEmpty(ProductCategoryName))
                ticket.ProductCategoryName = ProductCategoryName;
            if (!string.IsNullOrEmpty(ValidityCategoryId))
                ticket.ValidityCategoryId = new System.Guid(ValidityCategoryId);
            if (!string.IsNullOrEmpty(ValidityCategoryName))
                ticket.ValidityCategoryName = ValidityCategoryName;

            if (this.UnitPrice != null)
            {
                ticket.UnitPrice = OrderService.CheckAndCompletePrice(this.UnitPrice, context, ticket.ProductId, false);
            }
            if (this.Value != null)
            {
                ticket.ValueQuantity = this.Value.Convert();
            }
            if (this.IsAddOnSpecified)
                ticket.IsAddOn = this.IsAddOn;
            if (this.IsDepotTicketSpecified)
                ticket.IsDepotTicket = this.IsDepotTicket;
            if (this.IsPackageItemSpecified)
                ticket.IsPackageItem = this.IsPackageItem;
            if (this.OrderIsCreatedAsReservationSpecified)
                ticket.OrderIsCreatedAsReservation = this.OrderIsCreatedAsReservation;
            if (!string.IsNullOrEmpty(OriginalTicketItemId))
                ticket.OriginalTicketItemId = new System.Guid(this.OriginalTicketItemId);
            if (!string.IsNullOrEmpty(NextTicketItemId))
                ticket.NextTicketItemId = new System.Guid(NextTicketItemId);
            if (!string.IsNullOrEmpty(PendingInfo))
                ticket.PendingInfo = PendingInfo;
            if (this.TicketItemStatusSpecified)
            {
                try
                {
                    ticket.TicketItemStatus = (Orders.SalesStatus)System.Enum.Parse(typeof(Orders.SalesStatus), this.TicketItemStatus.ToString(), true);
                }
                catch
                {
                    TorvoZo.Common.Trace.Trace.Write(string.Format("TicketItemStatus could not be converted: '{0}'", this.TicketItemStatus),
                                                     System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }

            if (this.Attributes != null)
            {
                foreach (var attInstance in OrderItem.ConvertAttributes(context, Attributes?.ToList()))
                    ticket.Attributes.Add(attInstance);
            }
            if (this.OrderItemAttributes != null)
            {
                foreach (var attInstance in OrderItem.ConvertAttributes(context, OrderItemAttributes?.ToList()))
                    ticket.OrderItemAttributes.Add(attInstance);
            }
            if (this.OrderStateHistories != null)
            {
                foreach (OrderStateHistory oshEntry in this.OrderStateHistories)
                {
                    if (oshEntry.FieldName == "salesStatus")
                    {
                        Orders.SalesStatus status = Orders.SalesStatus.NoStatus;
                        try
                        {
                            status = (Orders.SalesStatus)System.Enum.Parse(typeof(Orders.SalesStatus), oshEntry.FieldValue);
                        }
                        catch
                        {
                            TorvoZo.Common.Trace.Trace.Write(string.Format("SalesStatus '{0}' could not be converted", oshEntry.FieldValue),
                                                             System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                        }
                        Orders.SalesStatusOrderStateHistory esms = new Orders.SalesStatusOrderStateHistory(status,
                                                                       oshEntry.ChangedAt,
                                                                       oshEntry.ChangedByOrganizationShortName,
                                                                       oshEntry.ChangedByOrganizatioExternalId,
                                                                       oshEntry.ChangedByUserName,
                                                                       oshEntry.ChangedByPointOfSaleName);
                        ticket.OrderStateHistories.Add(esms);
                    }
                    else if (oshEntry.FieldName == "permissionStatus")
                    {
                        Orders.PermissionStatus status = Orders.PermissionStatus.NoStatus;
                        try
                        {
                            status = (Orders.PermissionStatus)System.Enum.Parse(typeof(Orders.PermissionStatus), oshEntry.FieldValue);
                        }
                        catch
                        {
                            TorvoZo.Common.Trace.Trace.Write(string.Format("PermissionStatus '{0}' could not be converted", oshEntry.FieldValue),
                                                             System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                        }
                        Orders.PermissionStatusOrderStateHistory ms = new Orders.PermissionStatusOrderStateHistory(status,
                                                                        oshEntry.ChangedAt,
                                                                        oshEntry.ChangedByOrganizationShortName,
                                                                        oshEntry.ChangedByOrganizatioExternalId,
                                                                        oshEntry.ChangedByUserName,
                                                                        oshEntry.ChangedByPointOfSaleName);
                        ticket.OrderStateHistories.Add(ms);
                    }
                    else
                    {
                        Orders.GenericOrderStateHistory ms = new Orders.GenericOrderStateHistory(oshEntry.FieldName,
                                                                oshEntry.FieldValue,
                                                                oshEntry.ChangedAt,
                                                                oshEntry.ChangedByOrganizationShortName,
                                                                oshEntry.ChangedByOrganizatioExternalId,
                                                                oshEntry.ChangedByUserName,
                                                                oshEntry.ChangedByPointOfSaleName);
                        ticket.OrderStateHistories.Add(ms);
                    }
                }
            }
            if (this.IdentificationReplacementList != null)
            {
                foreach (IdentificationReplacement id in this.IdentificationReplacementList)
                {
                    try
                    {
                        ticket.TicketReplacements.Add(id.Convert());
                    }
                    catch (Exception ex)
                    {
                        TorvoZo.Common.Trace.Trace.WriteException("IdentificationReplacement could not be converted: ", ex, "Order", "OSS");
                    }
                }
            }
            if (this.Identifications != null)
            {
                foreach (Identification id in this.Identifications)
                {
                    ticket.Identifications.Add(id.Convert());
                }
            }
            return ticket;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class ContactInfoEnhanced {
        
        private string contactIdField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private bool deletedField;
        
        private bool deletedFieldSpecified;
        
        private bool anonymizedField;
        
        private bool anonymizedFieldSpecified;
        
        private bool hasPhotoField;
        
        private bool hasPhotoFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeletedSpecified {
            get {
                return this.deletedFieldSpecified;
            }
            set {
                this.deletedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool Anonymized {
            get {
                return this.anonymizedField;
            }
            set {
                this.anonymizedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnonymizedSpecified {
            get {
                return this.anonymizedFieldSpecified;
            }
            set {
                this.anonymizedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool HasPhoto {
            get {
                return this.hasPhotoField;
            }
            set {
                this.hasPhotoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasPhotoSpecified {
            get {
                return this.hasPhotoFieldSpecified;
            }
            set {
                this.hasPhotoFieldSpecified = value;
            }
        }
        
        internal global::TorvoZo.Oss.Orders.ContactInfo Convert() {          
            Orders.ContactInfo contactInfo = new Orders.ContactInfo();

            if (!string.IsNullOrEmpty(ContactId))
                contactInfo.ContactId = new System.Guid(ContactId);
            if (!string.IsNullOrEmpty(FirstName))
                contactInfo.FirstName = FirstName;
            if (!string.IsNullOrEmpty(LastName))
                contactInfo.LastName = LastName;
            if (this.AnonymizedSpecified)
                contactInfo.Anonymized = Anonymized;
            if (this.DeletedSpecified)
                contactInfo.Deleted = Deleted;
            if (this.HasPhotoSpecified)
                contactInfo.HasImage = HasPhoto;

            return contactInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketItemDetailsEnhancedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.OrderServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public TorvoZo.Oss.OrderServices.Proxy.GetTicketItemDetailsEnhancedRequest GetTicketItemDetailsEnhancedRequest;
        
        public GetTicketItemDetailsEnhancedRequest1() {
        }
        
        public GetTicketItemDetailsEnhancedRequest1(TorvoZo.Oss.OrderServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.OrderServices.Proxy.GetTicketItemDetailsEnhancedRequest GetTicketItemDetailsEnhancedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTicketItemDetailsEnhancedRequest = GetTicketItemDetailsEnhancedRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketItemDetailsEnhancedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public TorvoZo.Oss.OrderServices.Proxy.GetTicketItemDetailsEnhancedResponse GetTicketItemDetailsEnhancedResponse;
        
        public GetTicketItemDetailsEnhancedResponse1() {
        }
        
        public GetTicketItemDetailsEnhancedResponse1(TorvoZo.Oss.OrderServices.Proxy.GetTicketItemDetailsEnhancedResponse GetTicketItemDetailsEnhancedResponse) {
            this.GetTicketItemDetailsEnhancedResponse = GetTicketItemDetailsEnhancedResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrderRequest {
        
        private string orderIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrderResponse {
        
        private Order orderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Order Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
    }
    
}
