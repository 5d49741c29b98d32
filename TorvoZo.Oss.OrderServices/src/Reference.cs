namespace TorvoZo.Oss.OrderServices.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetTicketItemsByStatusChangeResponse {
        
        private TicketItemStatusChangeInfo[] ticketItemStatusChangeInfoListField;
        
        private PagingResult pagingResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TicketItemStatusChangeInfo", Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata", IsNullable=false)]
        public TicketItemStatusChangeInfo[] TicketItemStatusChangeInfoList {
            get {
                return this.ticketItemStatusChangeInfoListField;
            }
            set {
                this.ticketItemStatusChangeInfoListField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketItemStatusChangeInfo {
        
        private string ticketItemIdField;
        
        private string externalResNrField;
        
        private System.DateTime changedAtField;
        
        private bool changedAtFieldSpecified;

        private string orderIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ExternalResNr {
            get {
                return this.externalResNrField;
            }
            set {
                this.externalResNrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ChangedAt {
            get {
                return this.changedAtField;
            }
            set {
                this.changedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChangedAtSpecified {
            get {
                return this.changedAtFieldSpecified;
            }
            set {
                this.changedAtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketItemsByStatusChangeRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetTicketItemsByStatusChangeRequest GetTicketItemsByStatusChangeRequest;
        
        public GetTicketItemsByStatusChangeRequest1() {
        }
        
        public GetTicketItemsByStatusChangeRequest1(AuthenticationHeader AuthenticationHeader, GetTicketItemsByStatusChangeRequest GetTicketItemsByStatusChangeRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTicketItemsByStatusChangeRequest = GetTicketItemsByStatusChangeRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketItemsByStatusChangeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetTicketItemsByStatusChangeResponse GetTicketItemsByStatusChangeResponse;
        
        public GetTicketItemsByStatusChangeResponse1() {
        }
        
        public GetTicketItemsByStatusChangeResponse1(GetTicketItemsByStatusChangeResponse GetTicketItemsByStatusChangeResponse) {
            this.GetTicketItemsByStatusChangeResponse = GetTicketItemsByStatusChangeResponse;
        }
    }
}

namespace TorvoZo.Oss.OrderServices.Proxy
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using TorvoZo.Oss.Orders;
    using TorvoZo.Oss.ServiceCommon;
    using TorvoZo.Common.Trace;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class SearchTicketItemRequest {
        
        private string ticketItemIdField;
        
        private string permissionIdField;
        
        private string permissionSerialNumberField;
        
        private IdentificationSearchCriteria identificationSearchCriteriaField;
        
        private System.DateTime fromDateField;
        
        private bool fromDateFieldSpecified;

        private System.DateTime untilDateField;
        
        private bool untilDateFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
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
        public IdentificationSearchCriteria IdentificationSearchCriteria {
            get {
                return this.identificationSearchCriteriaField;
            }
            set {
                this.identificationSearchCriteriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime FromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FromDateSpecified {
            get {
                return this.fromDateFieldSpecified;
            }
            set {
                this.fromDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime UntilDate {
            get {
                return this.untilDateField;
            }
            set {
                this.untilDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UntilDateSpecified {
            get {
                return this.untilDateFieldSpecified;
            }
            set {
                this.untilDateFieldSpecified = value;
            }
        }

        public SearchTicketItemRequest() {
        }

        internal SearchTicketItemRequest(SearchTicketItemData searchData) {
            if (searchData == null) {
                throw new ArgumentNullException("searchData");
            }

            this.PermissionSerialNumber = searchData.PermissionSerialNumber;
            if (searchData.PermissionId.HasValue) {
                this.PermissionId = searchData.PermissionId.Value.ToString();
            }
            if (searchData.TicketItemId.HasValue) {
                this.TicketItemId = searchData.TicketItemId.Value.ToString();
            }
            if (searchData.FromDate.HasValue) {
                this.FromDate = ServiceTimeConverter.ConvertTimeToService(searchData.FromDate.Value);
                this.FromDateSpecified = true;
            }
            if (searchData.UntilDate.HasValue) {
                this.UntilDate = ServiceTimeConverter.ConvertTimeToService(searchData.UntilDate.Value);
                this.UntilDateSpecified = true;
            }
            if (searchData.IdentificationSearchCriteria != null) {
                this.IdentificationSearchCriteria = new IdentificationSearchCriteria(searchData.IdentificationSearchCriteria);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class SearchTicketItemResponse {
        
        private TicketItemSearchResult[] ticketItemSearchResultListField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TicketItemSearchResult", Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata", IsNullable=false)]
        public TicketItemSearchResult[] TicketItemSearchResultList {
            get {
                return this.ticketItemSearchResultListField;
            }
            set {
                this.ticketItemSearchResultListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public class TicketItemSearchResult {
        
        private Attribute[] attributesField;
        
        private ContactInfo contactInfoField;
        
        private string contractorIdField;

        private string orderIdField;
        
        private SalesStatusEnum orderStatusField;

        private string originalTicketItemIdField;
        
        private string idField;
        
        private IdentificationReplacement[] identificationReplacementListField;

        private IdentificationStatusEnum identificationStatusField;
        
        private Identification[] identificationsField;

        private string permissionIdField;
        
        private string permissionSerialNumberField;
        
        private System.DateTime permissionStartDateField;
        
        private bool permissionStartDateFieldSpecified;

        private PermissionStatusEnum permissionStatusField;

        private string pendingInfoField;
        
        private bool renewalAllowedField;
        
        private bool cancellationAllowedField;
        
        private SalesStatusEnum ticketItemStatusField;
        
        private bool ticketItemStatusFieldSpecified;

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
        public ContactInfo ContactInfo {
            get {
                return this.contactInfoField;
            }
            set {
                this.contactInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public SalesStatusEnum OrderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string OriginalTicketItemId {
            get {
                return this.originalTicketItemIdField;
            }
            set {
                this.originalTicketItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public IdentificationReplacement[] IdentificationReplacementList {
            get {
                return this.identificationReplacementListField;
            }
            set {
                this.identificationReplacementListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public IdentificationStatusEnum IdentificationStatus {
            get {
                return this.identificationStatusField;
            }
            set {
                this.identificationStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Identification[] Identifications {
            get {
                return this.identificationsField;
            }
            set {
                this.identificationsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string PermissionId {
            get {
                return this.permissionIdField;
            }
            set {
                this.permissionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string PermissionSerialNumber {
            get {
                return this.permissionSerialNumberField;
            }
            set {
                this.permissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public System.DateTime PermissionStartDate {
            get {
                return this.permissionStartDateField;
            }
            set {
                this.permissionStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermissionStartDateSpecified {
            get {
                return this.permissionStartDateFieldSpecified;
            }
            set {
                this.permissionStartDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public PermissionStatusEnum PermissionStatus {
            get {
                return this.permissionStatusField;
            }
            set {
                this.permissionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string PendingInfo {
            get {
                return this.pendingInfoField;
            }
            set {
                this.pendingInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool RenewalAllowed {
            get {
                return this.renewalAllowedField;
            }
            set {
                this.renewalAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool CancellationAllowed {
            get {
                return this.cancellationAllowedField;
            }
            set {
                this.cancellationAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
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
        
        internal TicketItemSearchResultData Convert(ConversionContext context) {
            var orderStatus = SalesStatus.NoStatus;
            try {
                orderStatus = (SalesStatus)Enum.Parse(typeof(SalesStatus), this.OrderStatus.ToString(), true);
            }
            catch {
                Trace.Write(string.Format("OrderStatus '{0}' could not be converted", this.OrderStatus.ToString()),
                    System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
            }

            var permissionStatus = TorvoZo.Oss.Orders.PermissionStatus.NoStatus;
            try {
                permissionStatus = (TorvoZo.Oss.Orders.PermissionStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.PermissionStatus), this.PermissionStatus.ToString(), true);
            }
            catch {
                Trace.Write(string.Format("PermissionStatus '{0}' could not be converted", this.PermissionStatus.ToString()),
                    System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
            }
            
            var result = new TicketItemSearchResultData(
                new Guid(this.Id),
                new Guid(this.ContractorId),
                orderStatus,
                (TorvoZo.Oss.Orders.IdentificationStatus)Enum.Parse(typeof(TorvoZo.Oss.Orders.IdentificationStatus), this.IdentificationStatus.ToString(), true),
                permissionStatus,
                this.CancellationAllowed,
                this.RenewalAllowed);

            if (this.PermissionStartDateSpecified) {
                result.PermissionStartDate = ServiceTimeConverter.ConvertTimeFromService(this.PermissionStartDate);
            }
            result.PermissionSerialNumber = this.PermissionSerialNumber;
            result.PermissionId = this.PermissionId;

            if (!String.IsNullOrEmpty(this.OrderId)) {
                result.OrderId = new Guid(this.OrderId);
            }
            if (!String.IsNullOrEmpty(this.OriginalTicketItemId)) {
                result.OriginalTicketItemId = new Guid(this.OriginalTicketItemId);
            }
            if (!String.IsNullOrEmpty(this.PendingInfo)) {
                result.PendingInfo = this.PendingInfo;
            }

            result.ContactInfo = this.ContactInfo != null ? this.ContactInfo.Convert() : null;
            if (this.TicketItemStatusSpecified) {
                try {
                    result.TicketItemStatus = (SalesStatus)Enum.Parse(typeof(SalesStatus), this.TicketItemStatus.ToString(), true);
                }
                catch {
                    Trace.Write(string.Format("TicketItemStatus could not be converted: '{0}'", this.TicketItemStatus), System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }

            if (this.Attributes != null) {
                foreach (var attribute in OrderItem.ConvertAttributes(context, this.Attributes == null ? null : this.Attributes.ToList())) {
                    result.Attributes.Add(attribute);
                }
            }

            if (this.Identifications != null && this.Identifications.Length > 0) {
                foreach (var identification in this.Identifications) {
                    result.Identifications.Add(identification.Convert());
                }
            }

            if (this.IdentificationReplacementList != null) {
                foreach (var replacement in this.IdentificationReplacementList) {
                    try {
                        result.TicketReplacements.Add(replacement.Convert());
                    }
                    catch (Exception ex) {
                        Trace.WriteException("IdentificationReplacement could not be converted: ", ex, "Order", "OSS");
                    }
                }
            }

            return result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchTicketItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public SearchTicketItemRequest SearchTicketItemRequest;
        
        public SearchTicketItemRequest1() {
        }
        
        public SearchTicketItemRequest1(AuthenticationHeader AuthenticationHeader, SearchTicketItemRequest SearchTicketItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SearchTicketItemRequest = SearchTicketItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchTicketItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public SearchTicketItemResponse SearchTicketItemResponse;
        
        public SearchTicketItemResponse1() {
        }
        
        public SearchTicketItemResponse1(SearchTicketItemResponse SearchTicketItemResponse) {
            this.SearchTicketItemResponse = SearchTicketItemResponse;
        }
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetTicketItemDetailsRequest {
        
        private string ticketItemIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetTicketItemDetailsResponse {
        
        private TicketItemDetails ticketItemDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TicketItemDetails TicketItemDetails {
            get {
                return this.ticketItemDetailsField;
            }
            set {
                this.ticketItemDetailsField = value;
            }
        }
    }
}
