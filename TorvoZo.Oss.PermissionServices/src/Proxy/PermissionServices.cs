namespace TorvoZo.Oss.PermissionServices.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class PermissionLifeCycleItem {
        
        private System.DateTime dateField;
        
        private System.DateTime effectiveDateField;
        
        private bool effectiveDateFieldSpecified;
        
        private string idOfDeviceField;
        
        private string deviceNameField;
        
        private string userNameField;
        
        private string productIdField;
        
        private string productCategoryIdField;
        
        private string priceCategoryIdField;
        
        private string validityCategoryIdField;
        
        private string consumerCategoryIdField;
        
        private System.DateTime startDateField;
        
        private bool startDateFieldSpecified;
        
        private System.DateTime validityEndDateField;
        
        private bool validityEndDateFieldSpecified;
        
        private Price orderTotalPriceField;
        
        private string orderIdField;
        
        private string ticketItemIdField;
        
        private string reasonField;
        
        private bool depotField;
        
        private bool depotFieldSpecified;
        
        private bool packageProductField;
        
        private bool packageProductFieldSpecified;
        
        private bool bookingWithoutIdentificationField;
        
        private bool bookingWithoutIdentificationFieldSpecified;
        
        private PermissionLifeCycleStateEnum permissionLifeCycleStateField;
        
        private PermissionTransferStateEnum permissionTransferStateField;
        
        private bool permissionTransferStateFieldSpecified;
        
        private PermissionLifeCycleCreatorCall creatorCallField;
        
        private bool creatorCallFieldSpecified;
        
        private Identification[] identificationField;
        
        private string contractorIdField;
        
        private string organizationIdField;
        
        private string contactIdField;
        
        private string permissionIdField;
        
        private string permissionSerialNumberField;
        
        private string confirmationIdField;
        
        private string blockingInfoField;
        
        private string externalResNrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime EffectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EffectiveDateSpecified {
            get {
                return this.effectiveDateFieldSpecified;
            }
            set {
                this.effectiveDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IdOfDevice {
            get {
                return this.idOfDeviceField;
            }
            set {
                this.idOfDeviceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DeviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ProductCategoryId {
            get {
                return this.productCategoryIdField;
            }
            set {
                this.productCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ValidityCategoryId {
            get {
                return this.validityCategoryIdField;
            }
            set {
                this.validityCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime ValidityEndDate {
            get {
                return this.validityEndDateField;
            }
            set {
                this.validityEndDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityEndDateSpecified {
            get {
                return this.validityEndDateFieldSpecified;
            }
            set {
                this.validityEndDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public Price OrderTotalPrice {
            get {
                return this.orderTotalPriceField;
            }
            set {
                this.orderTotalPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool Depot {
            get {
                return this.depotField;
            }
            set {
                this.depotField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepotSpecified {
            get {
                return this.depotFieldSpecified;
            }
            set {
                this.depotFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool PackageProduct {
            get {
                return this.packageProductField;
            }
            set {
                this.packageProductField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageProductSpecified {
            get {
                return this.packageProductFieldSpecified;
            }
            set {
                this.packageProductFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool BookingWithoutIdentification {
            get {
                return this.bookingWithoutIdentificationField;
            }
            set {
                this.bookingWithoutIdentificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BookingWithoutIdentificationSpecified {
            get {
                return this.bookingWithoutIdentificationFieldSpecified;
            }
            set {
                this.bookingWithoutIdentificationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public PermissionLifeCycleStateEnum PermissionLifeCycleState {
            get {
                return this.permissionLifeCycleStateField;
            }
            set {
                this.permissionLifeCycleStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public PermissionTransferStateEnum PermissionTransferState {
            get {
                return this.permissionTransferStateField;
            }
            set {
                this.permissionTransferStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermissionTransferStateSpecified {
            get {
                return this.permissionTransferStateFieldSpecified;
            }
            set {
                this.permissionTransferStateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public PermissionLifeCycleCreatorCall CreatorCall {
            get {
                return this.creatorCallField;
            }
            set {
                this.creatorCallField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatorCallSpecified {
            get {
                return this.creatorCallFieldSpecified;
            }
            set {
                this.creatorCallFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Identification", Order=22)]
        public Identification[] Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string OrganizationId {
            get {
                return this.organizationIdField;
            }
            set {
                this.organizationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string PermissionId {
            get {
                return this.permissionIdField;
            }
            set {
                this.permissionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string ConfirmationId {
            get {
                return this.confirmationIdField;
            }
            set {
                this.confirmationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string BlockingInfo {
            get {
                return this.blockingInfoField;
            }
            set {
                this.blockingInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string ExternalResNr {
            get {
                return this.externalResNrField;
            }
            set {
                this.externalResNrField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commontaxratedata")]
    public class Price {
        
        private decimal amountNetField;
        
        private bool amountNetFieldSpecified;
        
        private decimal amountGrossField;
        
        private bool amountGrossFieldSpecified;
        
        private CurrencyCodeEnum currencyCodeField;
        
        private TaxDetail[] taxDetailsField;
        
        private bool calculateFromPreviousAmountField;
        
        private bool calculateFromPreviousAmountFieldSpecified;
        
        private bool netPriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal AmountNet {
            get {
                return this.amountNetField;
            }
            set {
                this.amountNetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountNetSpecified {
            get {
                return this.amountNetFieldSpecified;
            }
            set {
                this.amountNetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal AmountGross {
            get {
                return this.amountGrossField;
            }
            set {
                this.amountGrossField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountGrossSpecified {
            get {
                return this.amountGrossFieldSpecified;
            }
            set {
                this.amountGrossFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CurrencyCodeEnum CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TaxDetails", Order=3)]
        public TaxDetail[] TaxDetails {
            get {
                return this.taxDetailsField;
            }
            set {
                this.taxDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool CalculateFromPreviousAmount {
            get {
                return this.calculateFromPreviousAmountField;
            }
            set {
                this.calculateFromPreviousAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalculateFromPreviousAmountSpecified {
            get {
                return this.calculateFromPreviousAmountFieldSpecified;
            }
            set {
                this.calculateFromPreviousAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool NetPrice {
            get {
                return this.netPriceField;
            }
            set {
                this.netPriceField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commontaxratedata")]
    public class TaxDetail {
        
        private string nameField;
        
        private decimal taxValueField;
        
        private bool taxValueFieldSpecified;
        
        private decimal taxAmountField;
        
        private string taxShortNameField;
        
        private string sortOrderField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TaxValue {
            get {
                return this.taxValueField;
            }
            set {
                this.taxValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxValueSpecified {
            get {
                return this.taxValueFieldSpecified;
            }
            set {
                this.taxValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TaxShortName {
            get {
                return this.taxShortNameField;
            }
            set {
                this.taxShortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=4)]
        public string SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class PagingResult {
        
        private int totalRowsField;
        
        private int blockSizeField;
        
        private bool blockSizeFieldSpecified;
        
        private int firstRowField;
        
        private bool firstRowFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int TotalRows {
            get {
                return this.totalRowsField;
            }
            set {
                this.totalRowsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int BlockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockSizeSpecified {
            get {
                return this.blockSizeFieldSpecified;
            }
            set {
                this.blockSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int FirstRow {
            get {
                return this.firstRowField;
            }
            set {
                this.firstRowField = value;
            }
        }
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetIdentificationInfoRequest {
        
        private string contractorIdField;
        
        private Identification identificationField;
        
        private bool onlyActivePermissionsField;
        
        private bool onlyActivePermissionsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool OnlyActivePermissions {
            get {
                return this.onlyActivePermissionsField;
            }
            set {
                this.onlyActivePermissionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OnlyActivePermissionsSpecified {
            get {
                return this.onlyActivePermissionsFieldSpecified;
            }
            set {
                this.onlyActivePermissionsFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetIdentificationInfoResponse {
        
        private IdentificationInfo identificationInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IdentificationInfo IdentificationInfo {
            get {
                return this.identificationInfoField;
            }
            set {
                this.identificationInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class IdentificationInfo {
        
        private Identification identificationField;
        
        private PermissionInfo[] permissionInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public PermissionInfo[] PermissionInfo {
            get {
                return this.permissionInfoField;
            }
            set {
                this.permissionInfoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPermissionLifeCycleRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetPermissionLifeCycleRequest GetPermissionLifeCycleRequest;
        
        public GetPermissionLifeCycleRequest1() {
        }
        
        public GetPermissionLifeCycleRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, 
                    TorvoZo.Oss.PermissionServices.Proxy.GetPermissionLifeCycleRequest GetPermissionLifeCycleRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPermissionLifeCycleRequest = GetPermissionLifeCycleRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPermissionLifeCycleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetPermissionLifeCycleResponse GetPermissionLifeCycleResponse;
        
        public GetPermissionLifeCycleResponse1() {
        }
        
        public GetPermissionLifeCycleResponse1(TorvoZo.Oss.PermissionServices.Proxy.GetPermissionLifeCycleResponse GetPermissionLifeCycleResponse) {
            this.GetPermissionLifeCycleResponse = GetPermissionLifeCycleResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationInfoRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetIdentificationInfoRequest GetIdentificationInfoRequest;
        
        public GetIdentificationInfoRequest1() {
        }
        
        public GetIdentificationInfoRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, 
                    TorvoZo.Oss.PermissionServices.Proxy.GetIdentificationInfoRequest GetIdentificationInfoRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationInfoRequest = GetIdentificationInfoRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.GetIdentificationInfoResponse GetIdentificationInfoResponse;
        
        public GetIdentificationInfoResponse1() {
        }
        
        public GetIdentificationInfoResponse1(TorvoZo.Oss.PermissionServices.Proxy.GetIdentificationInfoResponse GetIdentificationInfoResponse) {
            this.GetIdentificationInfoResponse = GetIdentificationInfoResponse;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class BlockPermissionRequest {
        
        private string contractorIdField;
        
        private string itemField;
        
        private ItemChoiceType3 itemElementNameField;
        
        private BlockingReasonEnum blockingReasonField;
        
        private bool blockingReasonFieldSpecified;
        
        private string blockingInfoField;
        
        private System.DateTime blockingStartDateField;
        
        private bool blockingStartDateFieldSpecified;
        
        private bool pullCardInAtCheckInField;
        
        private bool pullCardInAtCheckInFieldSpecified;
        
        private bool pullCardInAtCheckOutField;
        
        private bool pullCardInAtCheckOutFieldSpecified;
        
        private bool closeBarrierAtCheckInField;
        
        private bool closeBarrierAtCheckInFieldSpecified;
        
        private bool closeBarrierAtCheckOutField;
        
        private bool closeBarrierAtCheckOutFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PermissionId", typeof(string), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("PermissionSerialNumber", typeof(string), Order=1)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType3 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public BlockingReasonEnum BlockingReason {
            get {
                return this.blockingReasonField;
            }
            set {
                this.blockingReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockingReasonSpecified {
            get {
                return this.blockingReasonFieldSpecified;
            }
            set {
                this.blockingReasonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string BlockingInfo {
            get {
                return this.blockingInfoField;
            }
            set {
                this.blockingInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime BlockingStartDate {
            get {
                return this.blockingStartDateField;
            }
            set {
                this.blockingStartDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockingStartDateSpecified {
            get {
                return this.blockingStartDateFieldSpecified;
            }
            set {
                this.blockingStartDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool PullCardInAtCheckIn {
            get {
                return this.pullCardInAtCheckInField;
            }
            set {
                this.pullCardInAtCheckInField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PullCardInAtCheckInSpecified {
            get {
                return this.pullCardInAtCheckInFieldSpecified;
            }
            set {
                this.pullCardInAtCheckInFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool PullCardInAtCheckOut {
            get {
                return this.pullCardInAtCheckOutField;
            }
            set {
                this.pullCardInAtCheckOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PullCardInAtCheckOutSpecified {
            get {
                return this.pullCardInAtCheckOutFieldSpecified;
            }
            set {
                this.pullCardInAtCheckOutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool CloseBarrierAtCheckIn {
            get {
                return this.closeBarrierAtCheckInField;
            }
            set {
                this.closeBarrierAtCheckInField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CloseBarrierAtCheckInSpecified {
            get {
                return this.closeBarrierAtCheckInFieldSpecified;
            }
            set {
                this.closeBarrierAtCheckInFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool CloseBarrierAtCheckOut {
            get {
                return this.closeBarrierAtCheckOutField;
            }
            set {
                this.closeBarrierAtCheckOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CloseBarrierAtCheckOutSpecified {
            get {
                return this.closeBarrierAtCheckOutFieldSpecified;
            }
            set {
                this.closeBarrierAtCheckOutFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class BlockPermissionResponse {
        
        private bool blockedField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Blocked {
            get {
                return this.blockedField;
            }
            set {
                this.blockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AsynchronousExecutionToken AsynchronousExecutionToken {
            get {
                return this.asynchronousExecutionTokenField;
            }
            set {
                this.asynchronousExecutionTokenField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class AsynchronousExecutionToken {
        
        private string executionIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ExecutionId {
            get {
                return this.executionIdField;
            }
            set {
                this.executionIdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BlockPermissionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.BlockPermissionRequest BlockPermissionRequest;
        
        public BlockPermissionRequest1() {
        }
        
        public BlockPermissionRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, 
                    TorvoZo.Oss.PermissionServices.Proxy.BlockPermissionRequest BlockPermissionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.BlockPermissionRequest = BlockPermissionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BlockPermissionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public TorvoZo.Oss.PermissionServices.Proxy.BlockPermissionResponse BlockPermissionResponse;
        
        public BlockPermissionResponse1() {
        }
        
        public BlockPermissionResponse1(TorvoZo.Oss.PermissionServices.Proxy.BlockPermissionResponse BlockPermissionResponse) {
            this.BlockPermissionResponse = BlockPermissionResponse;
        }
    }
}
