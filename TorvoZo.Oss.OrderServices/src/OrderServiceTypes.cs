namespace TorvoZo.Oss.OrderServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
    public class AuthenticationHeader
    {
        private string clientNameField;

        private string workingClientNameField;

        private string userNameField;

        private string passwordField;

        private string correlationIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string ClientName
        {
            get
            {
                return this.clientNameField;
            }
            set
            {
                this.clientNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string WorkingClientName
        {
            get
            {
                return this.workingClientNameField;
            }
            set
            {
                this.workingClientNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string UserName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string CorrelationId
        {
            get
            {
                return this.correlationIdField;
            }
            set
            {
                this.correlationIdField = value;
            }
        }

        /// <remarks/>
        public AuthenticationHeader()
        {
        }

        /// <summary>
        /// Initialises a new instance of the AuthenticationHeader class.
        /// </summary>
        public AuthenticationHeader(string clientName, string workingClientName, string userName, string password, string correlationId)
        {
            ClientName = clientName;
            WorkingClientName = workingClientName;
            UserName = userName;
            Password = password;
            CorrelationId = correlationId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class AttributeKeyValue {
        
        private string keyField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    
        
        public AttributeKeyValue() {
        }
        
        internal AttributeKeyValue(TorvoZo.Oss.Orders.AttributeKeyValue attributeKeyValue) {
            this.Key = attributeKeyValue.Key;
            this.Value = attributeKeyValue.Value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class PaymentItem {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class IdentificationPrice {
        
        private Identification identificationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        private Price priceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Price Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        private ulong quantityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        private string consumerCategoryIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        private string priceCategoryIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        private System.DateTime lastUpdatedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime LastUpdated {
            get {
                return this.lastUpdatedField;
            }
            set {
                this.lastUpdatedField = value;
            }
        }
        
        private string permissionSerialNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        private int previousPaymentCountField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int PreviousPaymentCount {
            get {
                return this.previousPaymentCountField;
            }
            set {
                this.previousPaymentCountField = value;
            }
        }
        
        private bool previousPaymentCountSpecifiedField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousPaymentCountSpecified {
            get {
                return this.previousPaymentCountSpecifiedField;
            }
            set {
                this.previousPaymentCountSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class CategoryInfo {
        
        private string categoryIdField;
        
        private string categoryNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CategoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CategoryName {
            get {
                return this.categoryNameField;
            }
            set {
                this.categoryNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class PagingResult {
        
        private int totalRowsField;
        
        private int blockSizeField;
        
        private bool blockSizeFieldSpecified;
        
        private int firstRowField;
        
        private bool firstRowFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int TotalRows {
            get {
                return this.totalRowsField;
            }
            set {
                this.totalRowsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int BlockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockSizeSpecified {
            get {
                return this.blockSizeFieldSpecified;
            }
            set {
                this.blockSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int FirstRow {
            get {
                return this.firstRowField;
            }
            set {
                this.firstRowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirstRowSpecified {
            get {
                return this.firstRowFieldSpecified;
            }
            set {
                this.firstRowFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class OrderPagingRequest {
        
        private int blockSizeField;
        
        private int firstRowField;
        
        private bool ascendingField;
        
        private bool ascendingFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int BlockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int FirstRow {
            get {
                return this.firstRowField;
            }
            set {
                this.firstRowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Ascending {
            get {
                return this.ascendingField;
            }
            set {
                this.ascendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AscendingSpecified {
            get {
                return this.ascendingFieldSpecified;
            }
            set {
                this.ascendingFieldSpecified = value;
            }
        }
    
        
        public OrderPagingRequest() {
        }
        
        internal OrderPagingRequest(TorvoZo.Oss.Common.PagingRequestData pagingRequest) {
            this.BlockSize = pagingRequest.BlockSize;
            this.FirstRow = pagingRequest.StartIndex;
            if (pagingRequest.Ascending != null) {
                this.Ascending = pagingRequest.Ascending.Value;
                this.AscendingSpecified = true;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class IdentificationSearchCriteria {
        
        private string allIdentificatorsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AllIdentificators {
            get {
                return this.allIdentificatorsField;
            }
            set {
                this.allIdentificatorsField = value;
            }
        }
    
        
        public IdentificationSearchCriteria() {
        }
        
        internal static IdentificationSearchCriteria Convert(TorvoZo.Oss.Common.Identifications.IdentificationSearchCriteria criteria) {
            if (criteria == null) {
                throw new ArgumentNullException("criteria");
            }
            return new IdentificationSearchCriteria(criteria);
        }
        
        internal IdentificationSearchCriteria(TorvoZo.Oss.Common.Identifications.IdentificationSearchCriteria criteria) {
            if (criteria == null) {
                throw new ArgumentNullException("criteria");
            }
            this.AllIdentificators = criteria.Identificator;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class PackageOrderItemInfo : OrderItemInfo {
        
        private OrderItemInfo[] packageOrderSubItemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("PackageOrderSubItems", Order=0)]
        public OrderItemInfo[] PackageOrderSubItems {
            get {
                return this.packageOrderSubItemsField;
            }
            set {
                this.packageOrderSubItemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketOrderItemInfo : OrderItemInfo {
        
        private Value valueQuantityField;
        
        private System.DateTime validFromField;
        
        private bool validFromFieldSpecified;
        
        private string mainOrderItemIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Value ValueQuantity {
            get {
                return this.valueQuantityField;
            }
            set {
                this.valueQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidFromSpecified {
            get {
                return this.validFromFieldSpecified;
            }
            set {
                this.validFromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MainOrderItemId {
            get {
                return this.mainOrderItemIdField;
            }
            set {
                this.mainOrderItemIdField = value;
            }
        }
    
        
        private TicketItemInfo[] ticketItemInfosField;
        
        [System.Xml.Serialization.XmlElementAttribute("TicketItemInfos", Order=3)]
        public TicketItemInfo[] TicketItemInfos {
            get {
                return this.ticketItemInfosField;
            }
            set {
                this.ticketItemInfosField = value;
            }
        }
        
        public void ConvertArguments(DateTime orderDate, ConversionContext context, out Guid id, out Guid productId, out string productName,
            out bool isAdditionalProductOnly, out TorvoZo.Oss.Inventory.Category productCategory, out Guid productCategoryId, out TorvoZo.Oss.Inventory.Product product,
            out TorvoZo.Oss.Common.Quantity quantity, out TorvoZo.Oss.Common.Quantity valueQuantity, out TorvoZo.Oss.Common.Quantity cancelationQuantity, out TorvoZo.Oss.Common.Price unitPrice,
            out TorvoZo.Oss.Common.Price linePrice, out decimal discount, out bool canceled, out TorvoZo.Oss.Inventory.Category consumerCategory, out Guid consumerCategoryId,
            out TorvoZo.Oss.Inventory.Category priceCategory, out Guid priceCategoryId, out TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes, out Guid contactId, out Guid cancelationOrderItemId,
            out DateTime validFrom, out bool validFromSpecified, out Guid mainOrderItemId, out TorvoZo.Oss.Orders.SalesStatus salesStatus) {
            base.ConvertArguments(orderDate, context, out id, out productId, out productName, out isAdditionalProductOnly, out productCategory, out productCategoryId,
                out product, out quantity, out cancelationQuantity, out unitPrice, out linePrice, out discount, out canceled, out consumerCategory, out consumerCategoryId,
                out priceCategory, out priceCategoryId, out attributes, out contactId, out cancelationOrderItemId, out salesStatus);
            valueQuantity = this.ValueQuantity != null ? this.ValueQuantity.Convert() : TorvoZo.Oss.Common.Quantity.Zero;
            validFromSpecified = this.ValidFromSpecified;
            validFrom = this.ValidFromSpecified ? TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.ValidFrom) : DateTime.MinValue;
            mainOrderItemId = String.IsNullOrEmpty(this.MainOrderItemId) ? Guid.Empty : new Guid(this.MainOrderItemId);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketItemInfo {
        
        private string idField;
        
        private string permissionIdField;
        
        private string permissionSerialNumberField;
        
        private string contactIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PermissionId {
            get {
                return this.permissionIdField;
            }
            set {
                this.permissionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
            
        internal TorvoZo.Oss.Orders.TicketItem Convert(TorvoZo.Oss.Orders.TicketOrderItem parentOrderItem, ConversionContext context) {
            return new TorvoZo.Oss.Orders.TicketItem(ToGuid(this.Id), parentOrderItem, null, ToGuid(this.PermissionId), this.PermissionSerialNumber, ToGuid(this.ContactId));
        }
        
        private static Guid ToGuid(string id) {
            return String.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class CalculatedItemPrice {
        
        private string idField;
        
        private Price basePriceField;
        
        private Price bestPriceField;
        
        private Price cumulatedPriceField;
        
        private ulong quantityField;
        
        private CalculatedItemPrice[] additionalProductPricesField;
        
        private CalculatedItemPrice[] packageItemPricesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Price BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Price BestPrice {
            get {
                return this.bestPriceField;
            }
            set {
                this.bestPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Price CumulatedPrice {
            get {
                return this.cumulatedPriceField;
            }
            set {
                this.cumulatedPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ulong Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdditionalProductPrices", Order=5)]
        public CalculatedItemPrice[] AdditionalProductPrices {
            get {
                return this.additionalProductPricesField;
            }
            set {
                this.additionalProductPricesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PackageItemPrices", Order=6)]
        public CalculatedItemPrice[] PackageItemPrices {
            get {
                return this.packageItemPricesField;
            }
            set {
                this.packageItemPricesField = value;
            }
        }
            
        internal TorvoZo.Oss.Orders.CalculatedOrderItemPrice Convert(ConversionContext context, Guid productId) {
            var result = new TorvoZo.Oss.Orders.CalculatedOrderItemPrice(
                new TorvoZo.Oss.Orders.CalculatedPrice(OrderService.CheckAndCompletePrice(this.BasePrice, context, productId, false), OrderService.CheckAndCompletePrice(this.BestPrice, context, productId, false)),
                OrderService.CheckAndCompletePrice(this.CumulatedPrice, context, productId, true), this.Quantity);
            result.Id = new Guid(this.Id);
            foreach (CalculatedItemPrice price in this.AdditionalProductPrices ?? new CalculatedItemPrice[0]) {
                result.AdditionalProductPrices.Add(price.Convert(context, productId));
            }
            foreach (CalculatedItemPrice price in this.PackageItemPrices ?? new CalculatedItemPrice[0]) {
                result.PackageItemPrices.Add(price.Convert(context, productId));
            }
            return result;
        }
    }
}
