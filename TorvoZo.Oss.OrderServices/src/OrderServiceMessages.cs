namespace TorvoZo.Oss.OrderServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateContactOfOrderItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateContactOfOrderItemRequest UpdateContactOfOrderItemRequest;
        
        public UpdateContactOfOrderItemRequest1() {
        }
        
        public UpdateContactOfOrderItemRequest1(AuthenticationHeader AuthenticationHeader, UpdateContactOfOrderItemRequest UpdateContactOfOrderItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateContactOfOrderItemRequest = UpdateContactOfOrderItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateContactOfOrderItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateContactOfOrderItemResponse UpdateContactOfOrderItemResponse;
        
        public UpdateContactOfOrderItemResponse1() {
        }
        
        public UpdateContactOfOrderItemResponse1(UpdateContactOfOrderItemResponse UpdateContactOfOrderItemResponse) {
            this.UpdateContactOfOrderItemResponse = UpdateContactOfOrderItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateContactOfOrderItemRequest {
        
        private string orderItemIdField;
        
        private string contactIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderItemId {
            get {
                return this.orderItemIdField;
            }
            set {
                this.orderItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateContactOfOrderItemResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddContactToShiftTransactionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public AddContactToShiftTransactionRequest AddContactToShiftTransactionRequest;
        
        public AddContactToShiftTransactionRequest1() {
        }
        
        public AddContactToShiftTransactionRequest1(AuthenticationHeader AuthenticationHeader, AddContactToShiftTransactionRequest AddContactToShiftTransactionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.AddContactToShiftTransactionRequest = AddContactToShiftTransactionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddContactToShiftTransactionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public AddContactToShiftTransactionResponse AddContactToShiftTransactionResponse;
        
        public AddContactToShiftTransactionResponse1() {
        }
        
        public AddContactToShiftTransactionResponse1(AddContactToShiftTransactionResponse AddContactToShiftTransactionResponse) {
            this.AddContactToShiftTransactionResponse = AddContactToShiftTransactionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class AddContactToShiftTransactionRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftTransactionId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContactId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class AddContactToShiftTransactionResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateContactOfTicketItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateContactOfTicketItemRequest UpdateContactOfTicketItemRequest;
        
        public UpdateContactOfTicketItemRequest1() {
        }
        
        public UpdateContactOfTicketItemRequest1(AuthenticationHeader AuthenticationHeader, UpdateContactOfTicketItemRequest UpdateContactOfTicketItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateContactOfTicketItemRequest = UpdateContactOfTicketItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateContactOfTicketItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateContactOfTicketItemResponse UpdateContactOfTicketItemResponse;
        
        public UpdateContactOfTicketItemResponse1() {
        }
        
        public UpdateContactOfTicketItemResponse1(UpdateContactOfTicketItemResponse UpdateContactOfTicketItemResponse) {
            this.UpdateContactOfTicketItemResponse = UpdateContactOfTicketItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateContactOfTicketItemRequest {
        
        private string ticketItemIdField;
        
        private string contactIdField;
        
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
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateContactOfTicketItemResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CheckDataCarrierReturnRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DataCarrier DataCarrier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersRequest GetOrdersRequest;
        
        public GetOrdersRequest1() {
        }
        
        public GetOrdersRequest1(AuthenticationHeader AuthenticationHeader, GetOrdersRequest GetOrdersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetOrdersRequest = GetOrdersRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersResponse GetOrdersResponse;
        
        public GetOrdersResponse1() {
        }
        
        public GetOrdersResponse1(GetOrdersResponse GetOrdersResponse) {
            this.GetOrdersResponse = GetOrdersResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersResponse {
        
        private Order[] ordersField;
        
        private int totalNumberOfEntriesField;
        
        [System.Xml.Serialization.XmlElementAttribute("Orders", Order=0)]
        public Order[] Orders {
            get {
                return this.ordersField;
            }
            set {
                this.ordersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int TotalNumberOfEntries {
            get {
                return this.totalNumberOfEntriesField;
            }
            set {
                this.totalNumberOfEntriesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReservedOrdersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetReservedOrdersRequest GetReservedOrdersRequest;
        
        public GetReservedOrdersRequest1() {
        }
        
        public GetReservedOrdersRequest1(AuthenticationHeader AuthenticationHeader, GetReservedOrdersRequest GetReservedOrdersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetReservedOrdersRequest = GetReservedOrdersRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReservedOrdersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetReservedOrdersResponse GetReservedOrdersResponse;
        
        public GetReservedOrdersResponse1() {
        }
        
        public GetReservedOrdersResponse1(GetReservedOrdersResponse GetReservedOrdersResponse) {
            this.GetReservedOrdersResponse = GetReservedOrdersResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetReservedOrdersRequest {
        
        private OrderSearchCriteria orderSearchCriteriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public OrderSearchCriteria OrderSearchCriteria {
            get {
                return this.orderSearchCriteriaField;
            }
            set {
                this.orderSearchCriteriaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetReservedOrdersResponse {
        
        private Order[] ordersField;
        
        private int totalNumberOfEntriesField;
        
        [System.Xml.Serialization.XmlElementAttribute("Orders", Order=0)]
        public Order[] Orders {
            get {
                return this.ordersField;
            }
            set {
                this.ordersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int TotalNumberOfEntries {
            get {
                return this.totalNumberOfEntriesField;
            }
            set {
                this.totalNumberOfEntriesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersCompressedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersCompressedRequest GetOrdersCompressedRequest;
        
        public GetOrdersCompressedRequest1() {
        }
        
        public GetOrdersCompressedRequest1(AuthenticationHeader AuthenticationHeader, GetOrdersCompressedRequest GetOrdersCompressedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetOrdersCompressedRequest = GetOrdersCompressedRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersCompressedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersCompressedResponse GetOrdersCompressedResponse;
        
        public GetOrdersCompressedResponse1() {
        }
        
        public GetOrdersCompressedResponse1(GetOrdersCompressedResponse GetOrdersCompressedResponse) {
            this.GetOrdersCompressedResponse = GetOrdersCompressedResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersCompressedRequest {
        
        private OrderSearchCriteriaExt orderSearchCriteriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public OrderSearchCriteriaExt OrderSearchCriteria {
            get {
                return this.orderSearchCriteriaField;
            }
            set {
                this.orderSearchCriteriaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersCompressedResponse {
        
        private Order[] ordersField;
        
        private int totalNumberOfEntriesField;
        
        [System.Xml.Serialization.XmlElementAttribute("Orders", Order=0)]
        public Order[] Orders {
            get {
                return this.ordersField;
            }
            set {
                this.ordersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int TotalNumberOfEntries {
            get {
                return this.totalNumberOfEntriesField;
            }
            set {
                this.totalNumberOfEntriesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersPagedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersPagedRequest GetOrdersPagedRequest;
        
        public GetOrdersPagedRequest1() {
        }
        
        public GetOrdersPagedRequest1(AuthenticationHeader AuthenticationHeader, GetOrdersPagedRequest GetOrdersPagedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetOrdersPagedRequest = GetOrdersPagedRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersPagedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersPagedResponse GetOrdersPagedResponse;
        
        public GetOrdersPagedResponse1() {
        }
        
        public GetOrdersPagedResponse1(GetOrdersPagedResponse GetOrdersPagedResponse) {
            this.GetOrdersPagedResponse = GetOrdersPagedResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersPagedRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersPagedResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReservedOrdersPagedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetReservedOrdersPagedRequest GetReservedOrdersPagedRequest;
        
        public GetReservedOrdersPagedRequest1() {
        }
        
        public GetReservedOrdersPagedRequest1(AuthenticationHeader AuthenticationHeader, GetReservedOrdersPagedRequest GetReservedOrdersPagedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetReservedOrdersPagedRequest = GetReservedOrdersPagedRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetReservedOrdersPagedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetReservedOrdersPagedResponse GetReservedOrdersPagedResponse;
        
        public GetReservedOrdersPagedResponse1() {
        }
        
        public GetReservedOrdersPagedResponse1(GetReservedOrdersPagedResponse GetReservedOrdersPagedResponse) {
            this.GetReservedOrdersPagedResponse = GetReservedOrdersPagedResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetReservedOrdersPagedRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetReservedOrdersPagedResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersCompressedPagedRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersCompressedPagedRequest GetOrdersCompressedPagedRequest;
        
        public GetOrdersCompressedPagedRequest1() {
        }
        
        public GetOrdersCompressedPagedRequest1(AuthenticationHeader AuthenticationHeader, GetOrdersCompressedPagedRequest GetOrdersCompressedPagedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetOrdersCompressedPagedRequest = GetOrdersCompressedPagedRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrdersCompressedPagedResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrdersCompressedPagedResponse GetOrdersCompressedPagedResponse;
        
        public GetOrdersCompressedPagedResponse1() {
        }
        
        public GetOrdersCompressedPagedResponse1(GetOrdersCompressedPagedResponse GetOrdersCompressedPagedResponse) {
            this.GetOrdersCompressedPagedResponse = GetOrdersCompressedPagedResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersCompressedPagedRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetOrdersCompressedPagedResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetTicketItemsByStatusChangeRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrderRequest GetOrderRequest;
        
        public GetOrderRequest1() {
        }
        
        public GetOrderRequest1(AuthenticationHeader AuthenticationHeader, GetOrderRequest GetOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetOrderRequest = GetOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetOrderResponse GetOrderResponse;
        
        public GetOrderResponse1() {
        }
        
        public GetOrderResponse1(GetOrderResponse GetOrderResponse) {
            this.GetOrderResponse = GetOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateOrderAttributesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateOrderAttributesRequest UpdateOrderAttributesRequest;
        
        public UpdateOrderAttributesRequest1() {
        }
        
        public UpdateOrderAttributesRequest1(AuthenticationHeader AuthenticationHeader, UpdateOrderAttributesRequest UpdateOrderAttributesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateOrderAttributesRequest = UpdateOrderAttributesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateOrderAttributesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateOrderAttributesResponse UpdateOrderAttributesResponse;
        
        public UpdateOrderAttributesResponse1() {
        }
        
        public UpdateOrderAttributesResponse1(UpdateOrderAttributesResponse UpdateOrderAttributesResponse) {
            this.UpdateOrderAttributesResponse = UpdateOrderAttributesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateOrderAttributesRequest {
        
        private string orderIdField;
        
        private Attribute[] attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Attributes", Order=1)]
        public Attribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateOrderAttributesResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateOrderItemAttributesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateOrderItemAttributesRequest UpdateOrderItemAttributesRequest;
        
        public UpdateOrderItemAttributesRequest1() {
        }
        
        public UpdateOrderItemAttributesRequest1(AuthenticationHeader AuthenticationHeader, UpdateOrderItemAttributesRequest UpdateOrderItemAttributesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateOrderItemAttributesRequest = UpdateOrderItemAttributesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateOrderItemAttributesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateOrderItemAttributesResponse UpdateOrderItemAttributesResponse;
        
        public UpdateOrderItemAttributesResponse1() {
        }
        
        public UpdateOrderItemAttributesResponse1(UpdateOrderItemAttributesResponse UpdateOrderItemAttributesResponse) {
            this.UpdateOrderItemAttributesResponse = UpdateOrderItemAttributesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateOrderItemAttributesRequest {
        
        private string orderItemIdField;
        
        private Attribute[] attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderItemId {
            get {
                return this.orderItemIdField;
            }
            set {
                this.orderItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Attributes", Order=1)]
        public Attribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateOrderItemAttributesResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateTicketItemAttributesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateTicketItemAttributesRequest UpdateTicketItemAttributesRequest;
        
        public UpdateTicketItemAttributesRequest1() {
        }
        
        public UpdateTicketItemAttributesRequest1(AuthenticationHeader AuthenticationHeader, UpdateTicketItemAttributesRequest UpdateTicketItemAttributesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateTicketItemAttributesRequest = UpdateTicketItemAttributesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateTicketItemAttributesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateTicketItemAttributesResponse UpdateTicketItemAttributesResponse;
        
        public UpdateTicketItemAttributesResponse1() {
        }
        
        public UpdateTicketItemAttributesResponse1(UpdateTicketItemAttributesResponse UpdateTicketItemAttributesResponse) {
            this.UpdateTicketItemAttributesResponse = UpdateTicketItemAttributesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateTicketItemAttributesRequest {
        
        private string ticketItemIdField;
        
        private Attribute[] attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId {
            get {
                return this.ticketItemIdField;
            }
            set {
                this.ticketItemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Attributes", Order=1)]
        public Attribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateTicketItemAttributesResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderRequest CancelOrderRequest;
        
        public CancelOrderRequest1() {
        }
        
        public CancelOrderRequest1(AuthenticationHeader AuthenticationHeader, CancelOrderRequest CancelOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelOrderRequest = CancelOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderResponse CancelOrderResponse;
        
        public CancelOrderResponse1() {
        }
        
        public CancelOrderResponse1(CancelOrderResponse CancelOrderResponse) {
            this.CancelOrderResponse = CancelOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RollbackOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public RollbackOrderRequest RollbackOrderRequest;
        
        public RollbackOrderRequest1() {
        }
        
        public RollbackOrderRequest1(AuthenticationHeader AuthenticationHeader, RollbackOrderRequest RollbackOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.RollbackOrderRequest = RollbackOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RollbackOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public RollbackOrderResponse RollbackOrderResponse;
        
        public RollbackOrderResponse1() {
        }
        
        public RollbackOrderResponse1(RollbackOrderResponse RollbackOrderResponse) {
            this.RollbackOrderResponse = RollbackOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class RollbackOrderRequest {
        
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
    public class RollbackOrderResponse {
        
        private bool successField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeleteConsumptionItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public DeleteConsumptionItemRequest DeleteConsumptionItemRequest;
        
        public DeleteConsumptionItemRequest1() {
        }
        
        public DeleteConsumptionItemRequest1(AuthenticationHeader AuthenticationHeader, DeleteConsumptionItemRequest DeleteConsumptionItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeleteConsumptionItemRequest = DeleteConsumptionItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeleteConsumptionItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public DeleteConsumptionItemResponse DeleteConsumptionItemResponse;
        
        public DeleteConsumptionItemResponse1() {
        }
        
        public DeleteConsumptionItemResponse1(DeleteConsumptionItemResponse DeleteConsumptionItemResponse) {
            this.DeleteConsumptionItemResponse = DeleteConsumptionItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class DeleteConsumptionItemRequest {
        
        private string orderItemIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderItemId {
            get {
                return this.orderItemIdField;
            }
            set {
                this.orderItemIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class DeleteConsumptionItemResponse {
        
        private bool deletedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelReservedOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelReservedOrderRequest CancelReservedOrderRequest;
        
        public CancelReservedOrderRequest1() {
        }
        
        public CancelReservedOrderRequest1(AuthenticationHeader AuthenticationHeader, CancelReservedOrderRequest CancelReservedOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelReservedOrderRequest = CancelReservedOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelReservedOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelReservedOrderResponse CancelReservedOrderResponse;
        
        public CancelReservedOrderResponse1() {
        }
        
        public CancelReservedOrderResponse1(CancelReservedOrderResponse CancelReservedOrderResponse) {
            this.CancelReservedOrderResponse = CancelReservedOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelReservedOrderRequest {
        
        private string orderIdField;
        
        private System.DateTime cancelationDateTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime CancelationDateTime {
            get {
                return this.cancelationDateTimeField;
            }
            set {
                this.cancelationDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelReservedOrderResponse {
        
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CommitReservedOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CommitReservedOrderRequest CommitReservedOrderRequest;
        
        public CommitReservedOrderRequest1() {
        }
        
        public CommitReservedOrderRequest1(AuthenticationHeader AuthenticationHeader, CommitReservedOrderRequest CommitReservedOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CommitReservedOrderRequest = CommitReservedOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CommitReservedOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CommitReservedOrderResponse CommitReservedOrderResponse;
        
        public CommitReservedOrderResponse1() {
        }
        
        public CommitReservedOrderResponse1(CommitReservedOrderResponse CommitReservedOrderResponse) {
            this.CommitReservedOrderResponse = CommitReservedOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CommitReservedOrderRequest {
        
        private string orderIdField;
        
        private string commitIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CommitId {
            get {
                return this.commitIdField;
            }
            set {
                this.commitIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CommitReservedOrderResponse {
        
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemRequest CancelOrderItemRequest;
        
        public CancelOrderItemRequest1() {
        }
        
        public CancelOrderItemRequest1(AuthenticationHeader AuthenticationHeader, CancelOrderItemRequest CancelOrderItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelOrderItemRequest = CancelOrderItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemResponse CancelOrderItemResponse;
        
        public CancelOrderItemResponse1() {
        }
        
        public CancelOrderItemResponse1(CancelOrderItemResponse CancelOrderItemResponse) {
            this.CancelOrderItemResponse = CancelOrderItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderItemRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OrderItemId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime CancelationDate { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderItemResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OriginalOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CancelationOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime CancelationSystemDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderItemsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemsRequest CancelOrderItemsRequest;
        
        public CancelOrderItemsRequest1() {
        }
        
        public CancelOrderItemsRequest1(AuthenticationHeader AuthenticationHeader, CancelOrderItemsRequest CancelOrderItemsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelOrderItemsRequest = CancelOrderItemsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderItemsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemsResponse CancelOrderItemsResponse;
        
        public CancelOrderItemsResponse1() {
        }
        
        public CancelOrderItemsResponse1(CancelOrderItemsResponse CancelOrderItemsResponse) {
            this.CancelOrderItemsResponse = CancelOrderItemsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderItemsRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OrderItemId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong Quantity { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Price CorrectedOrderItemUnitPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime CancelationDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CorrectedOrderItemRuleId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Price CorrectedOrderItemBaseUnitPrice { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderItemsResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OriginalOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CancelationOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CorrectionOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime CancelationSystemDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelTicketOrderItemsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelTicketOrderItemsRequest CancelTicketOrderItemsRequest;
        
        public CancelTicketOrderItemsRequest1() {
        }
        
        public CancelTicketOrderItemsRequest1(AuthenticationHeader AuthenticationHeader, CancelTicketOrderItemsRequest CancelTicketOrderItemsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelTicketOrderItemsRequest = CancelTicketOrderItemsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelTicketOrderItemsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelTicketOrderItemsResponse CancelTicketOrderItemsResponse;
        
        public CancelTicketOrderItemsResponse1() {
        }
        
        public CancelTicketOrderItemsResponse1(CancelTicketOrderItemsResponse CancelTicketOrderItemsResponse) {
            this.CancelTicketOrderItemsResponse = CancelTicketOrderItemsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelTicketOrderItemsRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OrderItemId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("TicketItemIds", Order=2)]
        public string[] TicketItemIds { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Price CorrectedOrderItemUnitPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime CancelationDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CorrectedOrderItemRuleId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Price CorrectedOrderItemBaseUnitPrice { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelTicketOrderItemsResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OriginalOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CancelationOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CorrectionOrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime CancelationSystemDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateReservedOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateReservedOrderRequest CreateReservedOrderRequest;
        
        public CreateReservedOrderRequest1() {
        }
        
        public CreateReservedOrderRequest1(AuthenticationHeader AuthenticationHeader, CreateReservedOrderRequest CreateReservedOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateReservedOrderRequest = CreateReservedOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateReservedOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateReservedOrderResponse CreateReservedOrderResponse;
        
        public CreateReservedOrderResponse1() {
        }
        
        public CreateReservedOrderResponse1(CreateReservedOrderResponse CreateReservedOrderResponse) {
            this.CreateReservedOrderResponse = CreateReservedOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateReservedOrderRequest {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateReservedOrderResponse {
        
        private string orderIdField;
        
        private string confirmationNumberField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        private OrderElement[] orderElementsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken {
            get {
                return this.asynchronousExecutionTokenField;
            }
            set {
                this.asynchronousExecutionTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderElements", Order=3)]
        public OrderElement[] OrderElements {
            get {
                return this.orderElementsField;
            }
            set {
                this.orderElementsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateReservedOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateReservedOrderRequest UpdateReservedOrderRequest;
        
        public UpdateReservedOrderRequest1() {
        }
        
        public UpdateReservedOrderRequest1(AuthenticationHeader AuthenticationHeader, UpdateReservedOrderRequest UpdateReservedOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UpdateReservedOrderRequest = UpdateReservedOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateReservedOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UpdateReservedOrderResponse UpdateReservedOrderResponse;
        
        public UpdateReservedOrderResponse1() {
        }
        
        public UpdateReservedOrderResponse1(UpdateReservedOrderResponse UpdateReservedOrderResponse) {
            this.UpdateReservedOrderResponse = UpdateReservedOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateReservedOrderRequest {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UpdateReservedOrderResponse {
        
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateIdentificationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ValidateIdentificationRequest ValidateIdentificationRequest;
        
        public ValidateIdentificationRequest1() {
        }
        
        public ValidateIdentificationRequest1(AuthenticationHeader AuthenticationHeader, ValidateIdentificationRequest ValidateIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ValidateIdentificationRequest = ValidateIdentificationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateIdentificationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ValidateIdentificationResponse ValidateIdentificationResponse;
        
        public ValidateIdentificationResponse1() {
        }
        
        public ValidateIdentificationResponse1(ValidateIdentificationResponse ValidateIdentificationResponse) {
            this.ValidateIdentificationResponse = ValidateIdentificationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ValidateIdentificationRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Identification Identification { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ValidateIdentificationResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketDefinitionName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ValidateTorvozoIdentificationRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DataCarrier DataCarrier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ValidateTorvozoIdentificationResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketDefinitionName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAllIdentificationConsumptionPricesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetAllIdentificationConsumptionPricesRequest GetAllIdentificationConsumptionPricesRequest;
        
        public GetAllIdentificationConsumptionPricesRequest1() {
        }
        
        public GetAllIdentificationConsumptionPricesRequest1(AuthenticationHeader AuthenticationHeader, GetAllIdentificationConsumptionPricesRequest GetAllIdentificationConsumptionPricesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetAllIdentificationConsumptionPricesRequest = GetAllIdentificationConsumptionPricesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAllIdentificationConsumptionPricesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetAllIdentificationConsumptionPricesResponse GetAllIdentificationConsumptionPricesResponse;
        
        public GetAllIdentificationConsumptionPricesResponse1() {
        }
        
        public GetAllIdentificationConsumptionPricesResponse1(GetAllIdentificationConsumptionPricesResponse GetAllIdentificationConsumptionPricesResponse) {
            this.GetAllIdentificationConsumptionPricesResponse = GetAllIdentificationConsumptionPricesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DetermineAvailableContingentRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public DetermineAvailableContingentRequest DetermineAvailableContingentRequest;
        
        public DetermineAvailableContingentRequest1() {
        }
        
        public DetermineAvailableContingentRequest1(AuthenticationHeader AuthenticationHeader, DetermineAvailableContingentRequest DetermineAvailableContingentRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DetermineAvailableContingentRequest = DetermineAvailableContingentRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DetermineAvailableContingentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public DetermineAvailableContingentResponse DetermineAvailableContingentResponse;
        
        public DetermineAvailableContingentResponse1() {
        }
        
        public DetermineAvailableContingentResponse1(DetermineAvailableContingentResponse DetermineAvailableContingentResponse) {
            this.DetermineAvailableContingentResponse = DetermineAvailableContingentResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class DetermineAvailableContingentRequest {
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        private System.DateTime startDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        private System.DateTime endDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class DetermineAvailableContingentResponse {
        
        private long availableContingentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long AvailableContingent {
            get {
                return this.availableContingentField;
            }
            set {
                this.availableContingentField = value;
            }
        }
        
        private bool availableContingentSpecifiedField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AvailableContingentSpecified {
            get {
                return this.availableContingentSpecifiedField;
            }
            set {
                this.availableContingentSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplaceTicketItemIdentificationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReplaceTicketItemIdentificationRequest ReplaceTicketItemIdentificationRequest;
        
        public ReplaceTicketItemIdentificationRequest1() {
        }
        
        public ReplaceTicketItemIdentificationRequest1(AuthenticationHeader AuthenticationHeader, ReplaceTicketItemIdentificationRequest ReplaceTicketItemIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ReplaceTicketItemIdentificationRequest = ReplaceTicketItemIdentificationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplaceTicketItemIdentificationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReplaceTicketItemIdentificationResponse ReplaceTicketItemIdentificationResponse;
        
        public ReplaceTicketItemIdentificationResponse1() {
        }
        
        public ReplaceTicketItemIdentificationResponse1(ReplaceTicketItemIdentificationResponse ReplaceTicketItemIdentificationResponse) {
            this.ReplaceTicketItemIdentificationResponse = ReplaceTicketItemIdentificationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReplaceTicketItemIdentificationRequest {
        
        private string ticketItemIdField;
        
        private string oldPermissionSerialNumberField;
        
        private Identification oldIdentificationField;
        
        private Identification newIdentificationField;
        
        private string newPermissionSerialNumberField;
        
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
        public string OldPermissionSerialNumber {
            get {
                return this.oldPermissionSerialNumberField;
            }
            set {
                this.oldPermissionSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Identification OldIdentification {
            get {
                return this.oldIdentificationField;
            }
            set {
                this.oldIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Identification NewIdentification {
            get {
                return this.newIdentificationField;
            }
            set {
                this.newIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string NewPermissionSerialNumber {
            get {
                return this.newPermissionSerialNumberField;
            }
            set {
                this.newPermissionSerialNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReplaceTicketItemIdentificationResponse {
        
        private string orderIdField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddTicketItemIdentificationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public AddTicketItemIdentificationRequest AddTicketItemIdentificationRequest;
        
        public AddTicketItemIdentificationRequest1() {
        }
        
        public AddTicketItemIdentificationRequest1(AuthenticationHeader AuthenticationHeader, AddTicketItemIdentificationRequest AddTicketItemIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.AddTicketItemIdentificationRequest = AddTicketItemIdentificationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddTicketItemIdentificationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public AddTicketItemIdentificationResponse AddTicketItemIdentificationResponse;
        
        public AddTicketItemIdentificationResponse1() {
        }
        
        public AddTicketItemIdentificationResponse1(AddTicketItemIdentificationResponse AddTicketItemIdentificationResponse) {
            this.AddTicketItemIdentificationResponse = AddTicketItemIdentificationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class AddTicketItemIdentificationRequest {
        
        private string ticketItemIdField;
        
        private Identification identificationField;
        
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
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class AddTicketItemIdentificationResponse {
        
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RemoveTicketItemIdentificationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public RemoveTicketItemIdentificationRequest RemoveTicketItemIdentificationRequest;
        
        public RemoveTicketItemIdentificationRequest1() {
        }
        
        public RemoveTicketItemIdentificationRequest1(AuthenticationHeader AuthenticationHeader, RemoveTicketItemIdentificationRequest RemoveTicketItemIdentificationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.RemoveTicketItemIdentificationRequest = RemoveTicketItemIdentificationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RemoveTicketItemIdentificationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public RemoveTicketItemIdentificationResponse RemoveTicketItemIdentificationResponse;
        
        public RemoveTicketItemIdentificationResponse1() {
        }
        
        public RemoveTicketItemIdentificationResponse1(RemoveTicketItemIdentificationResponse RemoveTicketItemIdentificationResponse) {
            this.RemoveTicketItemIdentificationResponse = RemoveTicketItemIdentificationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class RemoveTicketItemIdentificationRequest {
        
        private string ticketItemIdField;
        
        private Identification identificationField;
        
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
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class RemoveTicketItemIdentificationResponse {
        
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateOrderItemPriceRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateOrderItemPriceRequest CalculateOrderItemPriceRequest;
        
        public CalculateOrderItemPriceRequest1() {
        }
        
        public CalculateOrderItemPriceRequest1(AuthenticationHeader AuthenticationHeader, CalculateOrderItemPriceRequest CalculateOrderItemPriceRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CalculateOrderItemPriceRequest = CalculateOrderItemPriceRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateOrderItemPriceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateOrderItemPriceResponse CalculateOrderItemPriceResponse;
        
        public CalculateOrderItemPriceResponse1() {
        }
        
        public CalculateOrderItemPriceResponse1(CalculateOrderItemPriceResponse CalculateOrderItemPriceResponse) {
            this.CalculateOrderItemPriceResponse = CalculateOrderItemPriceResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateOrderItemPriceRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateOrderItemPriceResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateOrderPriceRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateOrderPriceRequest CalculateOrderPriceRequest;
        
        public CalculateOrderPriceRequest1() {
        }
        
        public CalculateOrderPriceRequest1(AuthenticationHeader AuthenticationHeader, CalculateOrderPriceRequest CalculateOrderPriceRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CalculateOrderPriceRequest = CalculateOrderPriceRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateOrderPriceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateOrderPriceResponse CalculateOrderPriceResponse;
        
        public CalculateOrderPriceResponse1() {
        }
        
        public CalculateOrderPriceResponse1(CalculateOrderPriceResponse CalculateOrderPriceResponse) {
            this.CalculateOrderPriceResponse = CalculateOrderPriceResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateOrderPriceRequest {
        
        private Order orderField;
        
        private string promotionCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Order Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PromotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateOrderPriceResponse {
        
        private CalculatedItemPrice[] orderItemPricesField;
        
        [System.Xml.Serialization.XmlElementAttribute("OrderItemPrices", Order=0)]
        public CalculatedItemPrice[] OrderItemPrices {
            get {
                return this.orderItemPricesField;
            }
            set {
                this.orderItemPricesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateSinglePermissionTicketRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateSinglePermissionTicketRequest CreateSinglePermissionTicketRequest;
        
        public CreateSinglePermissionTicketRequest1() {
        }
        
        public CreateSinglePermissionTicketRequest1(AuthenticationHeader AuthenticationHeader, CreateSinglePermissionTicketRequest CreateSinglePermissionTicketRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateSinglePermissionTicketRequest = CreateSinglePermissionTicketRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateSinglePermissionTicketResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateSinglePermissionTicketResponse CreateSinglePermissionTicketResponse;
        
        public CreateSinglePermissionTicketResponse1() {
        }
        
        public CreateSinglePermissionTicketResponse1(CreateSinglePermissionTicketResponse CreateSinglePermissionTicketResponse) {
            this.CreateSinglePermissionTicketResponse = CreateSinglePermissionTicketResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateSinglePermissionTicketRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConsumerCategoryId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PriceCategoryId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PermissionSerialNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime OrderTimestamp { get; set; }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Identification[] Identifications { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateSinglePermissionTicketResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateConsumptionPriceRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateConsumptionPriceRequest CalculateConsumptionPriceRequest;
        
        public CalculateConsumptionPriceRequest1() {
        }
        
        public CalculateConsumptionPriceRequest1(AuthenticationHeader AuthenticationHeader, CalculateConsumptionPriceRequest CalculateConsumptionPriceRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CalculateConsumptionPriceRequest = CalculateConsumptionPriceRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateConsumptionPriceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateConsumptionPriceResponse CalculateConsumptionPriceResponse;
        
        public CalculateConsumptionPriceResponse1() {
        }
        
        public CalculateConsumptionPriceResponse1(CalculateConsumptionPriceResponse CalculateConsumptionPriceResponse) {
            this.CalculateConsumptionPriceResponse = CalculateConsumptionPriceResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateConsumptionPriceRequest {
        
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
        
        private string contractorIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        private System.DateTime paymentTimestampField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime PaymentTimestamp {
            get {
                return this.paymentTimestampField;
            }
            set {
                this.paymentTimestampField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateConsumptionPriceResponse {
        
        private OrderItem[] orderItemsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("OrderItem", IsNullable=false)]
        public OrderItem[] OrderItems {
            get {
                return this.orderItemsField;
            }
            set {
                this.orderItemsField = value;
            }
        }
        
        private long previousPaymentsCountField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long PreviousPaymentsCount {
            get {
                return this.previousPaymentsCountField;
            }
            set {
                this.previousPaymentsCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateConsumptionItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateConsumptionItemRequest CreateConsumptionItemRequest;
        
        public CreateConsumptionItemRequest1() {
        }
        
        public CreateConsumptionItemRequest1(AuthenticationHeader AuthenticationHeader, CreateConsumptionItemRequest CreateConsumptionItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateConsumptionItemRequest = CreateConsumptionItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateConsumptionItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateConsumptionItemResponse CreateConsumptionItemResponse;
        
        public CreateConsumptionItemResponse1() {
        }
        
        public CreateConsumptionItemResponse1(CreateConsumptionItemResponse CreateConsumptionItemResponse) {
            this.CreateConsumptionItemResponse = CreateConsumptionItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateConsumptionItemRequest {
        
        private TicketOrderItem ticketOrderItemField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TicketOrderItem TicketOrderItem {
            get {
                return this.ticketOrderItemField;
            }
            set {
                this.ticketOrderItemField = value;
            }
        }
        
        private System.DateTime timestampField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateConsumptionItemResponse {
        
        private string orderItemIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderItemId {
            get {
                return this.orderItemIdField;
            }
            set {
                this.orderItemIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateRefundAmountRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateRefundAmountRequest CalculateRefundAmountRequest;
        
        public CalculateRefundAmountRequest1() {
        }
        
        public CalculateRefundAmountRequest1(AuthenticationHeader AuthenticationHeader, CalculateRefundAmountRequest CalculateRefundAmountRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CalculateRefundAmountRequest = CalculateRefundAmountRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateRefundAmountResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CalculateRefundAmountResponse CalculateRefundAmountResponse;
        
        public CalculateRefundAmountResponse1() {
        }
        
        public CalculateRefundAmountResponse1(CalculateRefundAmountResponse CalculateRefundAmountResponse) {
            this.CalculateRefundAmountResponse = CalculateRefundAmountResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateRefundAmountRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CalculateRefundAmountResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Price RefundAmount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RefundTicketItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public RefundTicketItemRequest RefundTicketItemRequest;
        
        public RefundTicketItemRequest1() {
        }
        
        public RefundTicketItemRequest1(AuthenticationHeader AuthenticationHeader, RefundTicketItemRequest RefundTicketItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.RefundTicketItemRequest = RefundTicketItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RefundTicketItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public RefundTicketItemResponse RefundTicketItemResponse;
        
        public RefundTicketItemResponse1() {
        }
        
        public RefundTicketItemResponse1(RefundTicketItemResponse RefundTicketItemResponse) {
            this.RefundTicketItemResponse = RefundTicketItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class RefundTicketItemRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketItemId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Price RefundUnitPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Price RefundBaseUnitPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Price CalculatedRefundPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string RefundRuleId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Value ValueQuantity { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime RefundDate { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class RefundTicketItemResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AsynchronousExecutionToken AsynchronousExecutionToken { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReserveItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReserveItemRequest ReserveItemRequest;
        
        public ReserveItemRequest1() {
        }
        
        public ReserveItemRequest1(AuthenticationHeader AuthenticationHeader, ReserveItemRequest ReserveItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ReserveItemRequest = ReserveItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReserveItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public ReserveItemResponse ReserveItemResponse;
        
        public ReserveItemResponse1() {
        }
        
        public ReserveItemResponse1(ReserveItemResponse ReserveItemResponse) {
            this.ReserveItemResponse = ReserveItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReserveItemRequest {
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        private System.DateTime startDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        private System.DateTime endDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReserveItemResponse {
        
        private string reservationNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ReservationNumber {
            get {
                return this.reservationNumberField;
            }
            set {
                this.reservationNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UnreserveItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UnreserveItemRequest UnreserveItemRequest;
        
        public UnreserveItemRequest1() {
        }
        
        public UnreserveItemRequest1(AuthenticationHeader AuthenticationHeader, UnreserveItemRequest UnreserveItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.UnreserveItemRequest = UnreserveItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UnreserveItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public UnreserveItemResponse UnreserveItemResponse;
        
        public UnreserveItemResponse1() {
        }
        
        public UnreserveItemResponse1(UnreserveItemResponse UnreserveItemResponse) {
            this.UnreserveItemResponse = UnreserveItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UnreserveItemRequest {
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        private string reservationNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ReservationNumber {
            get {
                return this.reservationNumberField;
            }
            set {
                this.reservationNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class UnreserveItemResponse {
        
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetVersionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetVersionRequest GetVersionRequest;
        
        public GetVersionRequest1() {
        }
        
        public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetVersionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetVersionResponse GetVersionResponse;
        
        public GetVersionResponse1() {
        }
        
        public GetVersionResponse1(GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetVersionRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetVersionResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDynamicPricingRuleRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest;
        
        public GetDynamicPricingRuleRequest1() {
        }
        
        public GetDynamicPricingRuleRequest1(AuthenticationHeader AuthenticationHeader, GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetDynamicPricingRuleRequest = GetDynamicPricingRuleRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDynamicPricingRuleResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetDynamicPricingRuleResponse GetDynamicPricingRuleResponse;
        
        public GetDynamicPricingRuleResponse1() {
        }
        
        public GetDynamicPricingRuleResponse1(GetDynamicPricingRuleResponse GetDynamicPricingRuleResponse) {
            this.GetDynamicPricingRuleResponse = GetDynamicPricingRuleResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetDynamicPricingRuleRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetDynamicPricingRuleResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IdentificationFeasibilityCheckRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public IdentificationFeasibilityCheckRequest IdentificationFeasibilityCheckRequest;
        
        public IdentificationFeasibilityCheckRequest1() {
        }
        
        public IdentificationFeasibilityCheckRequest1(AuthenticationHeader AuthenticationHeader, IdentificationFeasibilityCheckRequest IdentificationFeasibilityCheckRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.IdentificationFeasibilityCheckRequest = IdentificationFeasibilityCheckRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IdentificationFeasibilityCheckResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public IdentificationFeasibilityCheckResponse IdentificationFeasibilityCheckResponse;
        
        public IdentificationFeasibilityCheckResponse1() {
        }
        
        public IdentificationFeasibilityCheckResponse1(IdentificationFeasibilityCheckResponse IdentificationFeasibilityCheckResponse) {
            this.IdentificationFeasibilityCheckResponse = IdentificationFeasibilityCheckResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class IdentificationFeasibilityCheckRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class IdentificationFeasibilityCheckResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationSerialNumberRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetIdentificationSerialNumberRequest GetIdentificationSerialNumberRequest;
        
        public GetIdentificationSerialNumberRequest1() {
        }
        
        public GetIdentificationSerialNumberRequest1(AuthenticationHeader AuthenticationHeader, GetIdentificationSerialNumberRequest GetIdentificationSerialNumberRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationSerialNumberRequest = GetIdentificationSerialNumberRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationSerialNumberResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public GetIdentificationSerialNumberResponse GetIdentificationSerialNumberResponse;
        
        public GetIdentificationSerialNumberResponse1() {
        }
        
        public GetIdentificationSerialNumberResponse1(GetIdentificationSerialNumberResponse GetIdentificationSerialNumberResponse) {
            this.GetIdentificationSerialNumberResponse = GetIdentificationSerialNumberResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateOrderWithPaymentsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateOrderWithPaymentsRequest CreateOrderWithPaymentsRequest;
        
        public CreateOrderWithPaymentsRequest1() {
        }
        
        public CreateOrderWithPaymentsRequest1(AuthenticationHeader AuthenticationHeader, CreateOrderWithPaymentsRequest CreateOrderWithPaymentsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateOrderWithPaymentsRequest = CreateOrderWithPaymentsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateOrderWithPaymentsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateOrderWithPaymentsResponse CreateOrderWithPaymentsResponse;
        
        public CreateOrderWithPaymentsResponse1() {
        }
        
        public CreateOrderWithPaymentsResponse1(CreateOrderWithPaymentsResponse CreateOrderWithPaymentsResponse) {
            this.CreateOrderWithPaymentsResponse = CreateOrderWithPaymentsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateReservedOrderWithPaymentsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateReservedOrderWithPaymentsRequest CreateReservedOrderWithPaymentsRequest;
        
        public CreateReservedOrderWithPaymentsRequest1() {
        }
        
        public CreateReservedOrderWithPaymentsRequest1(AuthenticationHeader AuthenticationHeader, CreateReservedOrderWithPaymentsRequest CreateReservedOrderWithPaymentsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateReservedOrderWithPaymentsRequest = CreateReservedOrderWithPaymentsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateReservedOrderWithPaymentsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CreateReservedOrderWithPaymentsResponse CreateReservedOrderWithPaymentsResponse;
        
        public CreateReservedOrderWithPaymentsResponse1() {
        }
        
        public CreateReservedOrderWithPaymentsResponse1(CreateReservedOrderWithPaymentsResponse CreateReservedOrderWithPaymentsResponse) {
            this.CreateReservedOrderWithPaymentsResponse = CreateReservedOrderWithPaymentsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderWithPaymentsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderWithPaymentsRequest CancelOrderWithPaymentsRequest;
        
        public CancelOrderWithPaymentsRequest1() {
        }
        
        public CancelOrderWithPaymentsRequest1(AuthenticationHeader AuthenticationHeader, CancelOrderWithPaymentsRequest CancelOrderWithPaymentsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelOrderWithPaymentsRequest = CancelOrderWithPaymentsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderWithPaymentsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderWithPaymentsResponse CancelOrderWithPaymentsResponse;
        
        public CancelOrderWithPaymentsResponse1() {
        }
        
        public CancelOrderWithPaymentsResponse1(CancelOrderWithPaymentsResponse CancelOrderWithPaymentsResponse) {
            this.CancelOrderWithPaymentsResponse = CancelOrderWithPaymentsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderItemsWithPaymentsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemsWithPaymentsRequest CancelOrderItemsWithPaymentsRequest;
        
        public CancelOrderItemsWithPaymentsRequest1() {
        }
        
        public CancelOrderItemsWithPaymentsRequest1(AuthenticationHeader AuthenticationHeader, CancelOrderItemsWithPaymentsRequest CancelOrderItemsWithPaymentsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CancelOrderItemsWithPaymentsRequest = CancelOrderItemsWithPaymentsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CancelOrderItemsWithPaymentsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public CancelOrderItemsWithPaymentsResponse CancelOrderItemsWithPaymentsResponse;
        
        public CancelOrderItemsWithPaymentsResponse1() {
        }
        
        public CancelOrderItemsWithPaymentsResponse1(CancelOrderItemsWithPaymentsResponse CancelOrderItemsWithPaymentsResponse) {
            this.CancelOrderItemsWithPaymentsResponse = CancelOrderItemsWithPaymentsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelReservedOrderWithPaymentsRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelReservedOrderWithPaymentsResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelTicketOrderItemsWithPaymentsRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelTicketOrderItemsWithPaymentsResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreatePendingOrderRequest {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreatePendingOrderResponse {
        
        private string orderIdField;
        
        private string confirmationNumberField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        private OrderElement[] orderElementsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken {
            get {
                return this.asynchronousExecutionTokenField;
            }
            set {
                this.asynchronousExecutionTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderElements", Order=3)]
        public OrderElement[] OrderElements {
            get {
                return this.orderElementsField;
            }
            set {
                this.orderElementsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CommitPendingOrderRequest {
        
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
    public class CommitPendingOrderResponse {
        
        private string orderIdField;
        
        private string confirmationNumberField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken {
            get {
                return this.asynchronousExecutionTokenField;
            }
            set {
                this.asynchronousExecutionTokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReplacePendingOrderRequest {
        
        private string pendingOrderIdField;
        
        private Order orderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PendingOrderId {
            get {
                return this.pendingOrderIdField;
            }
            set {
                this.pendingOrderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Order Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReplacePendingOrderResponse {
        
        private string orderIdField;
        
        private string confirmationNumberField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        private OrderElement[] orderElementsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken {
            get {
                return this.asynchronousExecutionTokenField;
            }
            set {
                this.asynchronousExecutionTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderElements", Order=3)]
        public OrderElement[] OrderElements {
            get {
                return this.orderElementsField;
            }
            set {
                this.orderElementsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class AbortProductionOfPendingOrderRequest {
        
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
    public class AbortProductionOfPendingOrderResponse {
        
        private string permissionIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PermissionId {
            get {
                return this.permissionIdField;
            }
            set {
                this.permissionIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class GetETicketInfosRequest {
        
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeliverPickupOrderAsETicketRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public DeliverPickupOrderAsETicketRequest DeliverPickupOrderAsETicketRequest;
        
        public DeliverPickupOrderAsETicketRequest1() {
        }
        
        public DeliverPickupOrderAsETicketRequest1(AuthenticationHeader AuthenticationHeader, DeliverPickupOrderAsETicketRequest DeliverPickupOrderAsETicketRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.DeliverPickupOrderAsETicketRequest = DeliverPickupOrderAsETicketRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeliverPickupOrderAsETicketResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public DeliverPickupOrderAsETicketResponse DeliverPickupOrderAsETicketResponse;
        
        public DeliverPickupOrderAsETicketResponse1() {
        }
        
        public DeliverPickupOrderAsETicketResponse1(DeliverPickupOrderAsETicketResponse DeliverPickupOrderAsETicketResponse) {
            this.DeliverPickupOrderAsETicketResponse = DeliverPickupOrderAsETicketResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class DeliverPickupOrderAsETicketRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class DeliverPickupOrderAsETicketResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveReceiptImageToOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public SaveReceiptImageToOrderRequest SaveReceiptImageToOrderRequest;
        
        public SaveReceiptImageToOrderRequest1() {
        }
        
        public SaveReceiptImageToOrderRequest1(AuthenticationHeader AuthenticationHeader, SaveReceiptImageToOrderRequest SaveReceiptImageToOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveReceiptImageToOrderRequest = SaveReceiptImageToOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveReceiptImageToOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public SaveReceiptImageToOrderResponse SaveReceiptImageToOrderResponse;
        
        public SaveReceiptImageToOrderResponse1() {
        }
        
        public SaveReceiptImageToOrderResponse1(SaveReceiptImageToOrderResponse SaveReceiptImageToOrderResponse) {
            this.SaveReceiptImageToOrderResponse = SaveReceiptImageToOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class SaveReceiptImageToOrderRequest {
        
        private string orderIdField;
        
        private byte[] receiptImageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] ReceiptImage {
            get {
                return this.receiptImageField;
            }
            set {
                this.receiptImageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class SaveReceiptImageToOrderResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PersistOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public PersistOrderRequest PersistOrderRequest;
        
        public PersistOrderRequest1() {
        }
        
        public PersistOrderRequest1(AuthenticationHeader AuthenticationHeader, PersistOrderRequest PersistOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.PersistOrderRequest = PersistOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PersistOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public PersistOrderResponse PersistOrderResponse;
        
        public PersistOrderResponse1() {
        }
        
        public PersistOrderResponse1(PersistOrderResponse PersistOrderResponse) {
            this.PersistOrderResponse = PersistOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class PersistOrderRequest {
        
        private Order orderField;
        
        private string shiftIdField;
        
        private string shiftTransactionIdField;
        
        private string commitIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Order Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ShiftTransactionId {
            get {
                return this.shiftTransactionIdField;
            }
            set {
                this.shiftTransactionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CommitId {
            get {
                return this.commitIdField;
            }
            set {
                this.commitIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class PersistOrderResponse {
        
        private string orderIdField;
        
        private string confirmationNumberField;
        
        private AsynchronousExecutionToken asynchronousExecutionTokenField;
        
        private OrderElement[] orderElementsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken {
            get {
                return this.asynchronousExecutionTokenField;
            }
            set {
                this.asynchronousExecutionTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderElements", Order=3)]
        public OrderElement[] OrderElements {
            get {
                return this.orderElementsField;
            }
            set {
                this.orderElementsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PersistReservedOrderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public PersistReservedOrderRequest PersistReservedOrderRequest;
        
        public PersistReservedOrderRequest1() {
        }
        
        public PersistReservedOrderRequest1(AuthenticationHeader AuthenticationHeader, PersistReservedOrderRequest PersistReservedOrderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.PersistReservedOrderRequest = PersistReservedOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PersistReservedOrderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public PersistReservedOrderResponse PersistReservedOrderResponse;
        
        public PersistReservedOrderResponse1() {
        }
        
        public PersistReservedOrderResponse1(PersistReservedOrderResponse PersistReservedOrderResponse) {
            this.PersistReservedOrderResponse = PersistReservedOrderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class PersistReservedOrderRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class PersistReservedOrderResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendAttributesToContractorRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public SendAttributesToContractorRequest SendAttributesToContractorRequest;
        
        public SendAttributesToContractorRequest1() {
        }
        
        public SendAttributesToContractorRequest1(AuthenticationHeader AuthenticationHeader, SendAttributesToContractorRequest SendAttributesToContractorRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SendAttributesToContractorRequest = SendAttributesToContractorRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendAttributesToContractorResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs", Order=0)]
        public SendAttributesToContractorResponse SendAttributesToContractorResponse;
        
        public SendAttributesToContractorResponse1() {
        }
        
        public SendAttributesToContractorResponse1(SendAttributesToContractorResponse SendAttributesToContractorResponse) {
            this.SendAttributesToContractorResponse = SendAttributesToContractorResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class SendAttributesToContractorRequest {
        
        private string contractorIdField;
        
        private string entityNameField;
        
        private string entityIdField;
        
        private AttributeKeyValue[] attributeKeyValuesField;
        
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
        public string EntityName {
            get {
                return this.entityNameField;
            }
            set {
                this.entityNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AttributeKeyValues", Order=3)]
        public AttributeKeyValue[] AttributeKeyValues {
            get {
                return this.attributeKeyValuesField;
            }
            set {
                this.attributeKeyValuesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class SendAttributesToContractorResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidIdException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FieldValidationException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContingentExceededException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelationException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessSystemException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PriceCalculationException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TooManyRowsFoundException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StaleObjectException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RefundException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContactAlreadySetException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchException))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class BusinessException {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class InvalidIdException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class FieldValidationException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class OrderException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class ContingentExceededException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class CancelationException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class AccessSystemException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class PriceCalculationException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class TooManyRowsFoundException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class StaleObjectException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class RefundException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class ContactAlreadySetException : BusinessException {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class SearchException : BusinessException {
        
    }
}
