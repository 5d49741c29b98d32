#pragma warning disable 1591

namespace TorvoZo.Oss.PermissionServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class AccessTransaction : PermissionHistoryEntry {
        
        private Identification[] identificationField;
        
        private LocalizedText[] gateNameField;
        
        private LocalizedText[] enteredAreaNameField;
        
        private LocalizedText[] leftAreaNameField;
        
        private AccessInfoEnum accessInfoField;
        
        private bool accessInfoFieldSpecified;
        
        private OperationModeEnum operationModeField;
        
        private string releasesField;
        
        private string passagesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Identification[] Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] GateName {
            get {
                return this.gateNameField;
            }
            set {
                this.gateNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] EnteredAreaName {
            get {
                return this.enteredAreaNameField;
            }
            set {
                this.enteredAreaNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] LeftAreaName {
            get {
                return this.leftAreaNameField;
            }
            set {
                this.leftAreaNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public AccessInfoEnum AccessInfo {
            get {
                return this.accessInfoField;
            }
            set {
                this.accessInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccessInfoSpecified {
            get {
                return this.accessInfoFieldSpecified;
            }
            set {
                this.accessInfoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public OperationModeEnum OperationMode {
            get {
                return this.operationModeField;
            }
            set {
                this.operationModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=6)]
        public string Releases {
            get {
                return this.releasesField;
            }
            set {
                this.releasesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=7)]
        public string Passages {
            get {
                return this.passagesField;
            }
            set {
                this.passagesField = value;
            }
        }
        
        public override TorvoZo.Oss.Permissions.HistoryEntry Convert(string languageCode) {
                    try {
            string id = this.HistoryEntryId;
            TorvoZo.Oss.Permissions.AccessTransaction.OperationModes operationMode =
                TorvoZo.Oss.Permissions.AccessTransaction.OperationModes.Unknown;
                switch (this.OperationMode) {
                    case OperationModeEnum.DEGRADED:
                        operationMode = TorvoZo.Oss.Permissions.AccessTransaction.OperationModes.Degraded;
                        break;
                    case OperationModeEnum.EMERGENCY:
                        operationMode = TorvoZo.Oss.Permissions.AccessTransaction.OperationModes.Emergency;
                        break;
                    case OperationModeEnum.NORMAL:
                        operationMode = TorvoZo.Oss.Permissions.AccessTransaction.OperationModes.Normal;
                        break;
                }
            System.Collections.Generic.List<TorvoZo.Oss.Common.Identifications.Identification> identifications =
                new System.Collections.Generic.List<TorvoZo.Oss.Common.Identifications.Identification>();
            if (this.Identification != null) {
                foreach (TorvoZo.Oss.PermissionServices.Proxy.Identification identification in this.Identification) {
                    identifications.Add(identification.Convert());
                }
            }

            ConversionContext context = new ConversionContext(languageCode);
            string leftAreaName = context.Text(LeftAreaName);
            string enteredAreaName = context.Text(EnteredAreaName);
            string gateName = context.Text(GateName);
            
            TorvoZo.Oss.Permissions.AccessTransaction transaction = new TorvoZo.Oss.Permissions.AccessTransaction(
                id, SerialNumber, TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.Timestamp),
                operationMode, Passages, Releases, identifications, gateName, enteredAreaName, leftAreaName);
            if (AccessInfoSpecified) {
                switch (AccessInfo) {
                    case AccessInfoEnum.BLOCKED:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.Blocked;
                        break;
                    case AccessInfoEnum.DENIED:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.Denied;
                        break;
                    case AccessInfoEnum.FORCED:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.Forced;
                        break;
                    case AccessInfoEnum.FREEPASSAGE:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.FreePassage;
                        break;
                    case AccessInfoEnum.GRANTED:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.Granted;
                        break;
                    case AccessInfoEnum.GRANTED_NO_ENTRY:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.GrantedNoEntry;
                        break;
                    case AccessInfoEnum.MANUAL:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.Manual;
                        break;
                    case AccessInfoEnum.OPEN:
                        transaction.AccessInfo = TorvoZo.Oss.Permissions.AccessTransaction.AccessInfos.Open;
                        break;
                }
            }           
            return transaction;
                    } catch {
                        return null;
                    }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class PropertyUpdateEntry : PermissionHistoryEntry {
        
        private string accessTransactionIdField;
        
        private PropertyChange[] propertyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AccessTransactionId {
            get {
                return this.accessTransactionIdField;
            }
            set {
                this.accessTransactionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Property", Order=1)]
        public PropertyChange[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }

        public override TorvoZo.Oss.Permissions.HistoryEntry Convert(string languageCode) {
            try {
            string id = this.HistoryEntryId;
            System.Collections.Generic.List<TorvoZo.Oss.Permissions.PropertyChange> properties = new  System.Collections.Generic.List<TorvoZo.Oss.Permissions.PropertyChange>();

            foreach (TorvoZo.Oss.PermissionServices.Proxy.PropertyChange propertyChange in Property) {
                TorvoZo.Oss.Permissions.PropertyChange sdPropertyChange = propertyChange.Convert(languageCode);
                if (sdPropertyChange != null) {
                            properties.Add(sdPropertyChange);
                }
            }
            TorvoZo.Oss.Permissions.PropertyUpdateEntry sdPropertyUpdateEntry =
                    new TorvoZo.Oss.Permissions.PropertyUpdateEntry(id, SerialNumber, TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.Timestamp),
                    AccessTransactionId, properties);
            return sdPropertyUpdateEntry;
            } catch {
                return null;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class PropertyChange {
        
        private LocalizedText[] nameField;
        
        private string keyField;
        
        private AttributeValue beforeField;
        
        private AttributeValue afterField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AttributeValue Before {
            get {
                return this.beforeField;
            }
            set {
                this.beforeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public AttributeValue After {
            get {
                return this.afterField;
            }
            set {
                this.afterField = value;
            }
        }

        public TorvoZo.Oss.Permissions.PropertyChange Convert(string languageCode) {
            try {
                ConversionContext context = new ConversionContext(languageCode);
                string name = context.Text(Name);
                System.IComparable before = null;
         
                      if (this.Before != null) {
            before = Before.Convert();
        
        }
        System.IComparable after = null;
        
                      if (this.After != null) {
            after = After.Convert();
        
        }
        
            return new TorvoZo.Oss.Permissions.PropertyChange(name, this.Key, before, after);
            } catch {
                return null;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPermissionHistoryRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GetPermissionHistoryRequest GetPermissionHistoryRequest;
        
        public GetPermissionHistoryRequest1() {
        }
        
        public GetPermissionHistoryRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, GetPermissionHistoryRequest GetPermissionHistoryRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPermissionHistoryRequest = GetPermissionHistoryRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPermissionHistoryResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GetPermissionHistoryResponse GetPermissionHistoryResponse;
        
        public GetPermissionHistoryResponse1() {
        }
        
        public GetPermissionHistoryResponse1(GetPermissionHistoryResponse GetPermissionHistoryResponse) {
            this.GetPermissionHistoryResponse = GetPermissionHistoryResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionInfoRequest {
        
        private string contractorIdField;
        
        private string serialNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionInfoResponse {
        
        private PermissionInfo permissionInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PermissionInfo PermissionInfo {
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
    public class GetPermissionInfoRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GetPermissionInfoRequest GetPermissionInfoRequest;
        
        public GetPermissionInfoRequest1() {
        }
        
        public GetPermissionInfoRequest1(TorvoZo.Oss.PermissionServices.Proxy.AuthenticationHeader AuthenticationHeader, GetPermissionInfoRequest GetPermissionInfoRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPermissionInfoRequest = GetPermissionInfoRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPermissionInfoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs", Order=0)]
        public GetPermissionInfoResponse GetPermissionInfoResponse;
        
        public GetPermissionInfoResponse1() {
        }
        
        public GetPermissionInfoResponse1(GetPermissionInfoResponse GetPermissionInfoResponse) {
            this.GetPermissionInfoResponse = GetPermissionInfoResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionLifeCycleRequest {
        
        private PermissionLifeCycleSearchCriteria searchCriteriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PermissionLifeCycleSearchCriteria searchCriteria {
            get {
                return this.searchCriteriaField;
            }
            set {
                this.searchCriteriaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class PermissionLifeCycleSearchCriteria {
        
        private string permissionIdField;
        
        private string permissionSerialNumberField;
        
        private string externalResNrField;
        
        private string confirmationIdField;
        
        private string ticketItemIdField;
        
        private string orderIdField;
        
        private string contactIdField;
        
        private PermissionLifeCycleStateEnum permissionStatusField;
        
        private bool permissionStatusFieldSpecified;
        
        private System.DateTime validityStartDateField;
        
        private bool validityStartDateFieldSpecified;
        
        private System.DateTime validityEndDateField;
        
        private bool validityEndDateFieldSpecified;
        
        private System.DateTime updateStartDateField;
        
        private bool updateStartDateFieldSpecified;
        
        private System.DateTime updateEndDateField;
        
        private bool updateEndDateFieldSpecified;
        
        private PagingRequest pagingRequestField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionId {
            get {
                return this.permissionIdField;
            }
            set {
                this.permissionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ExternalResNr {
            get {
                return this.externalResNrField;
            }
            set {
                this.externalResNrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ConfirmationId {
            get {
                return this.confirmationIdField;
            }
            set {
                this.confirmationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public PermissionLifeCycleStateEnum PermissionStatus {
            get {
                return this.permissionStatusField;
            }
            set {
                this.permissionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermissionStatusSpecified {
            get {
                return this.permissionStatusFieldSpecified;
            }
            set {
                this.permissionStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime ValidityStartDate {
            get {
                return this.validityStartDateField;
            }
            set {
                this.validityStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityStartDateSpecified {
            get {
                return this.validityStartDateFieldSpecified;
            }
            set {
                this.validityStartDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime ValidityEndDate {
            get {
                return this.validityEndDateField;
            }
            set {
                this.validityEndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityEndDateSpecified {
            get {
                return this.validityEndDateFieldSpecified;
            }
            set {
                this.validityEndDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime UpdateStartDate {
            get {
                return this.updateStartDateField;
            }
            set {
                this.updateStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateStartDateSpecified {
            get {
                return this.updateStartDateFieldSpecified;
            }
            set {
                this.updateStartDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime UpdateEndDate {
            get {
                return this.updateEndDateField;
            }
            set {
                this.updateEndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateEndDateSpecified {
            get {
                return this.updateEndDateFieldSpecified;
            }
            set {
                this.updateEndDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public PagingRequest PagingRequest {
            get {
                return this.pagingRequestField;
            }
            set {
                this.pagingRequestField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContactGroupPagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContactPagingRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContactPermissionPagingRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class PagingRequest {
        
        private int blockSizeField;
        
        private int firstRowField;
        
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactGroupPagingRequest : PagingRequest {
        
        private ContactGroupSortOrder sortOrderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactGroupSortOrder SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactGroupSortOrder {
        
        private ContactGroupSortOrderAttributeEnum sortOrderAttributeField;
        
        private bool ascendingField;
        
        private bool ascendingFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactGroupSortOrderAttributeEnum SortOrderAttribute {
            get {
                return this.sortOrderAttributeField;
            }
            set {
                this.sortOrderAttributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactPagingRequest : PagingRequest {
        
        private ContactSortOrder sortOrderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactSortOrder SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class ContactSortOrder {
        
        private ContactSortOrderAttributeEnum sortOrderAttributeField;
        
        private bool ascendingField;
        
        private bool ascendingFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactSortOrderAttributeEnum SortOrderAttribute {
            get {
                return this.sortOrderAttributeField;
            }
            set {
                this.sortOrderAttributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactpermissiondata")]
    public class ContactPermissionPagingRequest : PagingRequest {
        
        private ContactPermissionSortOrder sortOrderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactPermissionSortOrder SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactpermissiondata")]
    public class ContactPermissionSortOrder {
        
        private ContactPermissionSortOrderAttributeEnum sortOrderAttributeField;
        
        private bool ascendingField;
        
        private bool ascendingFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactPermissionSortOrderAttributeEnum SortOrderAttribute {
            get {
                return this.sortOrderAttributeField;
            }
            set {
                this.sortOrderAttributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/permmsgs")]
    public class GetPermissionLifeCycleResponse {
        
        private PermissionLifeCycleItem[] permissionLifeCycleListField;
        
        private PagingResult pagingResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Items", Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata", IsNullable=false)]
        public PermissionLifeCycleItem[] PermissionLifeCycleList {
            get {
                return this.permissionLifeCycleListField;
            }
            set {
                this.permissionLifeCycleListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagingResult PagingResult {
            get {
                return this.pagingResultField;
            }
            set {
                this.pagingResultField = value;
            }
        }
    }
}

#pragma warning restore 1591
