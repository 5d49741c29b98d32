namespace TorvoZo.Oss.OrderServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketItemDetails {
        
        private Attribute[] attributesField;
        
        private bool cancellationAllowedField;
        
        private string consumerCategoryIdField;
        
        private string consumerCategoryNameField;
        
        private ContactInfo contactInfoField;
        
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
        public ContactInfo ContactInfo {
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
        
        /// <summary>
        /// Converts this data contract type to the corresponding order type.
        /// </summary>
        internal TorvoZo.Oss.Orders.TicketItemDetails Convert(TorvoZo.Oss.OrderServices.Proxy.ConversionContext context) {
            TorvoZo.Oss.Orders.SalesStatus orderStatus = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
            try {
                orderStatus = ((TorvoZo.Oss.Orders.SalesStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), this.OrderStatus.ToString(), true)));
            }
            catch {
                TorvoZo.Common.Trace.Trace.Write(string.Format("OrderStatus could not be converted: " +
                                "\'{0}\'", OrderStatus), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
            }
            TorvoZo.Oss.Orders.PermissionStatus permissionStatus = TorvoZo.Oss.Orders.PermissionStatus.NoStatus;
            try {
                permissionStatus = ((TorvoZo.Oss.Orders.PermissionStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.Orders.PermissionStatus), this.PermissionStatus.ToString(), true)));
            }
            catch {
                TorvoZo.Common.Trace.Trace.Write(string.Format("PermissionStatus \'{0}\' could not be converted", PermissionStatus), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
            }
            System.Guid id = new System.Guid(this.Id);
            TorvoZo.Oss.Orders.Seller seller = this.Seller.Convert();
            System.Guid contractorId = new System.Guid(this.ContractorId);
            System.Guid productId = new System.Guid(this.ProductId);
            System.DateTime orderDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.OrderDate);
            TorvoZo.Oss.Orders.SalesStatus ticketItemStatus = orderStatus;
            System.Guid orderItemId = new System.Guid(this.OrderItemId);
            TorvoZo.Oss.Orders.OrderType orderItemType = OrderTypeConverter.Convert(this.OrderItemType);
            System.DateTime permissionStartDate = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.PermissionStartDate);
            TorvoZo.Oss.Orders.PermissionStatus permissionStatus1 = permissionStatus;
            TorvoZo.Oss.Orders.PermissionTypes permissionType = PermissionTypeConverter.Convert(this.PermissionType);
            TorvoZo.Oss.Orders.IdentificationStatus identificationStatus = ((TorvoZo.Oss.Orders.IdentificationStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.Orders.IdentificationStatus), this.IdentificationStatus.ToString(), true)));
            TorvoZo.Oss.Orders.TicketItemDetails result = new TorvoZo.Oss.Orders.TicketItemDetails(id, seller, contractorId, productId, orderDate, ticketItemStatus, orderItemId, orderItemType, permissionStartDate, permissionStatus1, permissionType, identificationStatus, this.CancellationAllowed, this.RenewalAllowed);
            if ((this.ContactInfo != null)) {
                result.ContactInfo = this.ContactInfo.Convert();
            }
            if ((this.OrderContact != null)) {
                result.OrderContactInfo = this.OrderContact.Convert();
            }
            if ((this.OrderItemContact != null)) {
                result.OrderItemContactInfo = this.OrderItemContact.Convert();
            }
            if ((string.IsNullOrEmpty(this.OrderId) == false)) {
                result.OrderId = new System.Guid(this.OrderId);
            }
            if ((string.IsNullOrEmpty(this.ProductName) == false)) {
                result.ProductName = this.ProductName;
            }
            if ((string.IsNullOrEmpty(this.ContractorName) == false)) {
                result.ContractorName = this.ContractorName;
            }
            if ((string.IsNullOrEmpty(this.PermissionId) == false)) {
                result.PermissionId = new System.Guid(this.PermissionId);
            }
            if ((string.IsNullOrEmpty(this.PermissionSerialNumber) == false)) {
                result.PermissionSerialNumber = PermissionSerialNumber;
            }
            if ((string.IsNullOrEmpty(this.ConsumerCategoryId) == false)) {
                result.ConsumerCategoryId = new System.Guid(this.ConsumerCategoryId);
            }
            if ((string.IsNullOrEmpty(this.ConsumerCategoryName) == false)) {
                result.ConsumerCategoryName = this.ConsumerCategoryName;
            }
            if ((string.IsNullOrEmpty(this.PriceCategoryId) == false)) {
                result.PriceCategoryId = new System.Guid(this.PriceCategoryId);
            }
            if ((string.IsNullOrEmpty(this.PriceCategoryName) == false)) {
                result.PriceCategoryName = this.PriceCategoryName;
            }
            if ((string.IsNullOrEmpty(this.ProductCategoryId) == false)) {
                result.ProductCategoryId = new System.Guid(this.ProductCategoryId);
            }
            if ((string.IsNullOrEmpty(this.ProductCategoryName) == false)) {
                result.ProductCategoryName = this.ProductCategoryName;
            }
            if ((string.IsNullOrEmpty(this.ValidityCategoryId) == false)) {
                result.ValidityCategoryId = new System.Guid(this.ValidityCategoryId);
            }
            if ((string.IsNullOrEmpty(this.ValidityCategoryName) == false)) {
                result.ValidityCategoryName = this.ValidityCategoryName;
            }
            if ((this.UnitPrice != null)) {
                result.UnitPrice = OrderService.CheckAndCompletePrice(this.UnitPrice, context, result.ProductId, false);
            }
            if ((this.Value != null)) {
                result.ValueQuantity = this.Value.Convert();
            }
            if (this.IsAddOnSpecified) {
                result.IsAddOn = this.IsAddOn;
            }
            if (this.IsDepotTicketSpecified) {
                result.IsDepotTicket = this.IsDepotTicket;
            }
            if (this.IsPackageItemSpecified) {
                result.IsPackageItem = this.IsPackageItem;
            }
            if (this.OrderIsCreatedAsReservationSpecified) {
                result.OrderIsCreatedAsReservation = this.OrderIsCreatedAsReservation;
            }
            if ((string.IsNullOrEmpty(this.OriginalTicketItemId) == false)) {
                result.OriginalTicketItemId = new System.Guid(this.OriginalTicketItemId);
            }
            if ((string.IsNullOrEmpty(this.NextTicketItemId) == false)) {
                result.NextTicketItemId = new System.Guid(this.NextTicketItemId);
            }
            if ((string.IsNullOrEmpty(this.PendingInfo) == false)) {
                result.PendingInfo = this.PendingInfo;
            }
            if (this.TicketItemStatusSpecified) {
                try {
                    result.TicketItemStatus = ((TorvoZo.Oss.Orders.SalesStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), this.TicketItemStatus.ToString(), true)));
                }
                catch {
                    TorvoZo.Common.Trace.Trace.Write(string.Format("TicketItemStatus could not be converted: " +
                                    "\'{0}\'", TicketItemStatus), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }
            if ((this.Attributes != null)) {
                foreach (TorvoZo.Oss.Common.Attributes.AttributeInstance attribute in Proxy.OrderItem.ConvertAttributes(context, new System.Collections.Generic.List<Proxy.Attribute>(this.Attributes))) {
                    result.Attributes.Add(attribute);
                }
            }
            if ((this.OrderItemAttributes != null)) {
                foreach (TorvoZo.Oss.Common.Attributes.AttributeInstance attribute in Proxy.OrderItem.ConvertAttributes(context, new System.Collections.Generic.List<Proxy.Attribute>(this.OrderItemAttributes))) {
                    result.OrderItemAttributes.Add(attribute);
                }
            }
            if ((this.OrderStateHistories != null)) {
                foreach (OrderStateHistory orderStateHistory in this.OrderStateHistories) {
                    if ((orderStateHistory.FieldName == "salesStatus")) {
                        TorvoZo.Oss.Orders.SalesStatus oldSalesStatus = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
                        try {
                            oldSalesStatus = ((TorvoZo.Oss.Orders.SalesStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), orderStateHistory.FieldValue)));
                        }
                        catch {
                            TorvoZo.Common.Trace.Trace.Write(string.Format("SalesStatus \'{0}\' could not be converted", orderStateHistory.FieldValue), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                        }
                        TorvoZo.Oss.Orders.SalesStatusOrderStateHistory history = new TorvoZo.Oss.Orders.SalesStatusOrderStateHistory(oldSalesStatus, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
                        result.OrderStateHistories.Add(history);
                    }
                    else {
                        if ((orderStateHistory.FieldName == "permissionStatus")) {
                            TorvoZo.Oss.Orders.PermissionStatus oldPermissionStatus = TorvoZo.Oss.Orders.PermissionStatus.NoStatus;
                            try {
                                oldPermissionStatus = ((TorvoZo.Oss.Orders.PermissionStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.Orders.PermissionStatus), orderStateHistory.FieldValue)));
                            }
                            catch {
                                TorvoZo.Common.Trace.Trace.Write(string.Format("PermissionStatus \'{0}\' could not be converted", orderStateHistory.FieldValue), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                            }
                            TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory history = new TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory(oldPermissionStatus, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
                            result.OrderStateHistories.Add(history);
                        }
                        else {
                            TorvoZo.Oss.Orders.GenericOrderStateHistory history = new TorvoZo.Oss.Orders.GenericOrderStateHistory(orderStateHistory.FieldName, orderStateHistory.FieldValue, orderStateHistory.ChangedAt, orderStateHistory.ChangedByOrganizationShortName, orderStateHistory.ChangedByOrganizatioExternalId, orderStateHistory.ChangedByUserName, orderStateHistory.ChangedByPointOfSaleName);
                            result.OrderStateHistories.Add(history);
                        }
                    }
                }
            }
            if ((this.IdentificationReplacementList != null)) {
                foreach (IdentificationReplacement identificationReplacement in this.IdentificationReplacementList) {
                    try {
                        result.TicketReplacements.Add(identificationReplacement.Convert());
                    }
                    catch (System.Exception ex) {
                        TorvoZo.Common.Trace.Trace.WriteException("IdentificationReplacement could not be converted: ", ex, "Order", "OSS");
                    }
                }
            }
            if ((this.Identifications != null)) {
                foreach (Identification identification in this.Identifications) {
                    result.Identifications.Add(identification.Convert());
                }
            }
            return result;
        }
    }
}
