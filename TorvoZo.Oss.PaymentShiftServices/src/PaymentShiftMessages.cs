namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentsPagingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetPaymentsPagingRequest GetPaymentsPagingRequest;
        
        public GetPaymentsPagingRequest1() {
        }
        
        public GetPaymentsPagingRequest1(AuthenticationHeader AuthenticationHeader, GetPaymentsPagingRequest GetPaymentsPagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPaymentsPagingRequest = GetPaymentsPagingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentsPagingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetPaymentsPagingResponse GetPaymentsPagingResponse;
        
        public GetPaymentsPagingResponse1() {
        }
        
        public GetPaymentsPagingResponse1(GetPaymentsPagingResponse GetPaymentsPagingResponse) {
            this.GetPaymentsPagingResponse = GetPaymentsPagingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentsPagingResponse {
        [System.Xml.Serialization.XmlElementAttribute("Payments", Order=0)]
        public Payment[] Payments { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagingResponse PagingResponse { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentItemRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetPaymentItemRequest GetPaymentItemRequest;
        
        public GetPaymentItemRequest1() {
        }
        
        public GetPaymentItemRequest1(AuthenticationHeader AuthenticationHeader, GetPaymentItemRequest GetPaymentItemRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPaymentItemRequest = GetPaymentItemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentItemResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetPaymentItemResponse GetPaymentItemResponse;
        
        public GetPaymentItemResponse1() {
        }
        
        public GetPaymentItemResponse1(GetPaymentItemResponse GetPaymentItemResponse) {
            this.GetPaymentItemResponse = GetPaymentItemResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentItemRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentItemResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentItemsPagingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetPaymentItemsPagingRequest GetPaymentItemsPagingRequest;
        
        public GetPaymentItemsPagingRequest1() {
        }
        
        public GetPaymentItemsPagingRequest1(AuthenticationHeader AuthenticationHeader, GetPaymentItemsPagingRequest GetPaymentItemsPagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPaymentItemsPagingRequest = GetPaymentItemsPagingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentItemsPagingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetPaymentItemsPagingResponse GetPaymentItemsPagingResponse;
        
        public GetPaymentItemsPagingResponse1() {
        }
        
        public GetPaymentItemsPagingResponse1(GetPaymentItemsPagingResponse GetPaymentItemsPagingResponse) {
            this.GetPaymentItemsPagingResponse = GetPaymentItemsPagingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentItemsPagingRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetPaymentItemsPagingResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateUserShiftRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CreateUserShiftRequest CreateUserShiftRequest;
        
        public CreateUserShiftRequest1() {
        }
        
        public CreateUserShiftRequest1(AuthenticationHeader AuthenticationHeader, CreateUserShiftRequest CreateUserShiftRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateUserShiftRequest = CreateUserShiftRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateUserShiftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CreateUserShiftResponse CreateUserShiftResponse;
        
        public CreateUserShiftResponse1() {
        }
        
        public CreateUserShiftResponse1(CreateUserShiftResponse CreateUserShiftResponse) {
            this.CreateUserShiftResponse = CreateUserShiftResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreateUserShiftRequest {
        
        private Shift shiftField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Shift Shift {
            get {
                return this.shiftField;
            }
            set {
                this.shiftField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreateUserShiftResponse {
        
        private string shiftIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePointOfSaleShiftRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CreatePointOfSaleShiftRequest CreatePointOfSaleShiftRequest;
        
        public CreatePointOfSaleShiftRequest1() {
        }
        
        public CreatePointOfSaleShiftRequest1(AuthenticationHeader AuthenticationHeader, CreatePointOfSaleShiftRequest CreatePointOfSaleShiftRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreatePointOfSaleShiftRequest = CreatePointOfSaleShiftRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreatePointOfSaleShiftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CreatePointOfSaleShiftResponse CreatePointOfSaleShiftResponse;
        
        public CreatePointOfSaleShiftResponse1() {
        }
        
        public CreatePointOfSaleShiftResponse1(CreatePointOfSaleShiftResponse CreatePointOfSaleShiftResponse) {
            this.CreatePointOfSaleShiftResponse = CreatePointOfSaleShiftResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreatePointOfSaleShiftRequest {
        
        private Shift shiftField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Shift Shift {
            get {
                return this.shiftField;
            }
            set {
                this.shiftField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreatePointOfSaleShiftResponse {
        
        private string shiftIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CloseShiftRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CloseShiftRequest CloseShiftRequest;
        
        public CloseShiftRequest1() {
        }
        
        public CloseShiftRequest1(AuthenticationHeader AuthenticationHeader, CloseShiftRequest CloseShiftRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CloseShiftRequest = CloseShiftRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CloseShiftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CloseShiftResponse CloseShiftResponse;
        
        public CloseShiftResponse1() {
        }
        
        public CloseShiftResponse1(CloseShiftResponse CloseShiftResponse) {
            this.CloseShiftResponse = CloseShiftResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CloseShiftRequest {
        
        private string shiftIdField;
        
        private System.DateTime closeDateTimeField;
        
        private System.DateTime accountingDateField;
        
        private bool accountingDateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime CloseDateTime {
            get {
                return this.closeDateTimeField;
            }
            set {
                this.closeDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime AccountingDate {
            get {
                return this.accountingDateField;
            }
            set {
                this.accountingDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountingDateSpecified {
            get {
                return this.accountingDateFieldSpecified;
            }
            set {
                this.accountingDateFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CloseShiftResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PauseShiftRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public PauseShiftRequest PauseShiftRequest;
        
        public PauseShiftRequest1() {
        }
        
        public PauseShiftRequest1(AuthenticationHeader AuthenticationHeader, PauseShiftRequest PauseShiftRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.PauseShiftRequest = PauseShiftRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PauseShiftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public PauseShiftResponse PauseShiftResponse;
        
        public PauseShiftResponse1() {
        }
        
        public PauseShiftResponse1(PauseShiftResponse PauseShiftResponse) {
            this.PauseShiftResponse = PauseShiftResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class PauseShiftRequest {
        
        private string shiftIdField;
        
        private System.DateTime pauseDateTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime PauseDateTime {
            get {
                return this.pauseDateTimeField;
            }
            set {
                this.pauseDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class PauseShiftResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ContinueShiftRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public ContinueShiftRequest ContinueShiftRequest;
        
        public ContinueShiftRequest1() {
        }
        
        public ContinueShiftRequest1(AuthenticationHeader AuthenticationHeader, ContinueShiftRequest ContinueShiftRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ContinueShiftRequest = ContinueShiftRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ContinueShiftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public ContinueShiftResponse ContinueShiftResponse;
        
        public ContinueShiftResponse1() {
        }
        
        public ContinueShiftResponse1(ContinueShiftResponse ContinueShiftResponse) {
            this.ContinueShiftResponse = ContinueShiftResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ContinueShiftRequest {
        
        private string shiftIdField;
        
        private System.DateTime continueDateTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ContinueDateTime {
            get {
                return this.continueDateTimeField;
            }
            set {
                this.continueDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ContinueShiftResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateShiftRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public ValidateShiftRequest ValidateShiftRequest;
        
        public ValidateShiftRequest1() {
        }
        
        public ValidateShiftRequest1(AuthenticationHeader AuthenticationHeader, ValidateShiftRequest ValidateShiftRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ValidateShiftRequest = ValidateShiftRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateShiftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public ValidateShiftResponse ValidateShiftResponse;
        
        public ValidateShiftResponse1() {
        }
        
        public ValidateShiftResponse1(ValidateShiftResponse ValidateShiftResponse) {
            this.ValidateShiftResponse = ValidateShiftResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ValidateShiftRequest {
        
        private string shiftIdField;
        
        private System.DateTime validationDateTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ValidationDateTime {
            get {
                return this.validationDateTimeField;
            }
            set {
                this.validationDateTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ValidateShiftResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftStatusRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftStatusRequest GetShiftStatusRequest;
        
        public GetShiftStatusRequest1() {
        }
        
        public GetShiftStatusRequest1(AuthenticationHeader AuthenticationHeader, GetShiftStatusRequest GetShiftStatusRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftStatusRequest = GetShiftStatusRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftStatusResponse GetShiftStatusResponse;
        
        public GetShiftStatusResponse1() {
        }
        
        public GetShiftStatusResponse1(GetShiftStatusResponse GetShiftStatusResponse) {
            this.GetShiftStatusResponse = GetShiftStatusResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftStatusRequest {
        
        private string shiftIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftStatusResponse {
        
        private ShiftStatusEnum shiftStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftStatusEnum ShiftStatus {
            get {
                return this.shiftStatusField;
            }
            set {
                this.shiftStatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveReceiptRequest {
        
        private Receipt receiptField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Receipt Receipt {
            get {
                return this.receiptField;
            }
            set {
                this.receiptField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveShiftTransactionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveShiftTransactionRequest SaveShiftTransactionRequest;
        
        public SaveShiftTransactionRequest1() {
        }
        
        public SaveShiftTransactionRequest1(AuthenticationHeader AuthenticationHeader, SaveShiftTransactionRequest SaveShiftTransactionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveShiftTransactionRequest = SaveShiftTransactionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveShiftTransactionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveShiftTransactionResponse SaveShiftTransactionResponse;
        
        public SaveShiftTransactionResponse1() {
        }
        
        public SaveShiftTransactionResponse1(SaveShiftTransactionResponse SaveShiftTransactionResponse) {
            this.SaveShiftTransactionResponse = SaveShiftTransactionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveShiftTransactionResponse {
        
        private ShiftTransaction shiftTransactionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftTransaction ShiftTransaction {
            get {
                return this.shiftTransactionField;
            }
            set {
                this.shiftTransactionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftTransactionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftTransactionRequest GetShiftTransactionRequest;
        
        public GetShiftTransactionRequest1() {
        }
        
        public GetShiftTransactionRequest1(AuthenticationHeader AuthenticationHeader, GetShiftTransactionRequest GetShiftTransactionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftTransactionRequest = GetShiftTransactionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftTransactionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftTransactionResponse GetShiftTransactionResponse;
        
        public GetShiftTransactionResponse1() {
        }
        
        public GetShiftTransactionResponse1(GetShiftTransactionResponse GetShiftTransactionResponse) {
            this.GetShiftTransactionResponse = GetShiftTransactionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftTransactionRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftTransactionId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftTransactionResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExtendedShiftTransaction ShiftTransaction { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftItemsPagingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftItemsPagingRequest GetShiftItemsPagingRequest;
        
        public GetShiftItemsPagingRequest1() {
        }
        
        public GetShiftItemsPagingRequest1(AuthenticationHeader AuthenticationHeader, GetShiftItemsPagingRequest GetShiftItemsPagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftItemsPagingRequest = GetShiftItemsPagingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftItemsPagingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftItemsPagingResponse GetShiftItemsPagingResponse;
        
        public GetShiftItemsPagingResponse1() {
        }
        
        public GetShiftItemsPagingResponse1(GetShiftItemsPagingResponse GetShiftItemsPagingResponse) {
            this.GetShiftItemsPagingResponse = GetShiftItemsPagingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftItemsPagingRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftItemSearchCriteria ShiftItemSearchCriteria { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ShiftItemPagingRequest PagingRequest { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftItemsPagingResponse {
        [System.Xml.Serialization.XmlElementAttribute("ShiftItems", Order=0)]
        public ExtendedShiftItem[] ShiftItems { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagingResponse PagingResponse { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftRequest GetShiftRequest;
        
        public GetShiftRequest1() {
        }
        
        public GetShiftRequest1(AuthenticationHeader AuthenticationHeader, GetShiftRequest GetShiftRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftRequest = GetShiftRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftResponse GetShiftResponse;
        
        public GetShiftResponse1() {
        }
        
        public GetShiftResponse1(GetShiftResponse GetShiftResponse) {
            this.GetShiftResponse = GetShiftResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Shift Shift { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftsRequest GetShiftsRequest;
        
        public GetShiftsRequest1() {
        }
        
        public GetShiftsRequest1(AuthenticationHeader AuthenticationHeader, GetShiftsRequest GetShiftsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftsRequest = GetShiftsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetShiftsResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Shifts", IsNullable=false)]
        public Shift[] GetShiftsResponse1;
        
        public GetShiftsResponse() {
        }
        
        public GetShiftsResponse(Shift[] GetShiftsResponse1) {
            this.GetShiftsResponse1 = GetShiftsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftsRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftSearchCriteria ShiftSearchCriteria { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftHeaderRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftHeaderRequest GetShiftHeaderRequest;
        
        public GetShiftHeaderRequest1() {
        }
        
        public GetShiftHeaderRequest1(AuthenticationHeader AuthenticationHeader, GetShiftHeaderRequest GetShiftHeaderRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftHeaderRequest = GetShiftHeaderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftHeaderResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftHeaderResponse GetShiftHeaderResponse;
        
        public GetShiftHeaderResponse1() {
        }
        
        public GetShiftHeaderResponse1(GetShiftHeaderResponse GetShiftHeaderResponse) {
            this.GetShiftHeaderResponse = GetShiftHeaderResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftHeaderRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftHeaderResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftHeader ShiftHeader { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftHeadersRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftHeadersRequest GetShiftHeadersRequest;
        
        public GetShiftHeadersRequest1() {
        }
        
        public GetShiftHeadersRequest1(AuthenticationHeader AuthenticationHeader, GetShiftHeadersRequest GetShiftHeadersRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftHeadersRequest = GetShiftHeadersRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftHeadersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetShiftHeadersResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ShiftHeaders", IsNullable=false)]
        public ShiftHeader[] GetShiftHeadersResponse1;
        
        public GetShiftHeadersResponse() {
        }
        
        public GetShiftHeadersResponse(ShiftHeader[] GetShiftHeadersResponse1) {
            this.GetShiftHeadersResponse1 = GetShiftHeadersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftHeadersRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftSearchCriteria ShiftSearchCriteria { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftTransactionsPagingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftTransactionsPagingRequest GetShiftTransactionsPagingRequest;
        
        public GetShiftTransactionsPagingRequest1() {
        }
        
        public GetShiftTransactionsPagingRequest1(AuthenticationHeader AuthenticationHeader, GetShiftTransactionsPagingRequest GetShiftTransactionsPagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetShiftTransactionsPagingRequest = GetShiftTransactionsPagingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetShiftTransactionsPagingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetShiftTransactionsPagingResponse GetShiftTransactionsPagingResponse;
        
        public GetShiftTransactionsPagingResponse1() {
        }
        
        public GetShiftTransactionsPagingResponse1(GetShiftTransactionsPagingResponse GetShiftTransactionsPagingResponse) {
            this.GetShiftTransactionsPagingResponse = GetShiftTransactionsPagingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftTransactionsPagingRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftTransactionSearchCriteria ShiftTransactionSearchCriteria { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ShiftTransactionPagingRequest PagingRequest { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetShiftTransactionsPagingResponse {
        [System.Xml.Serialization.XmlElementAttribute("ShiftTransactions", Order=0)]
        public ExtendedShiftTransaction[] ShiftTransactions { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagingResponse PagingResponse { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDenominationsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetDenominationsRequest GetDenominationsRequest;
        
        public GetDenominationsRequest1() {
        }
        
        public GetDenominationsRequest1(AuthenticationHeader AuthenticationHeader, GetDenominationsRequest GetDenominationsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetDenominationsRequest = GetDenominationsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDenominationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDenominationsResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Denominations", IsNullable=false)]
        public Denomination[] GetDenominationsResponse1;
        
        public GetDenominationsResponse() {
        }
        
        public GetDenominationsResponse(Denomination[] GetDenominationsResponse1) {
            this.GetDenominationsResponse1 = GetDenominationsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetDenominationsRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CurrencyCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveMoneyLevelRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveMoneyLevelRequest SaveMoneyLevelRequest;
        
        public SaveMoneyLevelRequest1() {
        }
        
        public SaveMoneyLevelRequest1(AuthenticationHeader AuthenticationHeader, SaveMoneyLevelRequest SaveMoneyLevelRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveMoneyLevelRequest = SaveMoneyLevelRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveMoneyLevelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveMoneyLevelResponse SaveMoneyLevelResponse;
        
        public SaveMoneyLevelResponse1() {
        }
        
        public SaveMoneyLevelResponse1(SaveMoneyLevelResponse SaveMoneyLevelResponse) {
            this.SaveMoneyLevelResponse = SaveMoneyLevelResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveMoneyLevelRequest {
        
        private MoneyLevel moneyLevelField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MoneyLevel MoneyLevel {
            get {
                return this.moneyLevelField;
            }
            set {
                this.moneyLevelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveMoneyLevelResponse {
        
        private string moneyLevelIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MoneyLevelId {
            get {
                return this.moneyLevelIdField;
            }
            set {
                this.moneyLevelIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyLevelRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyLevelRequest GetMoneyLevelRequest;
        
        public GetMoneyLevelRequest1() {
        }
        
        public GetMoneyLevelRequest1(AuthenticationHeader AuthenticationHeader, GetMoneyLevelRequest GetMoneyLevelRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetMoneyLevelRequest = GetMoneyLevelRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyLevelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyLevelResponse GetMoneyLevelResponse;
        
        public GetMoneyLevelResponse1() {
        }
        
        public GetMoneyLevelResponse1(GetMoneyLevelResponse GetMoneyLevelResponse) {
            this.GetMoneyLevelResponse = GetMoneyLevelResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyLevelRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyLevelResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyLevelsPagingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyLevelsPagingRequest GetMoneyLevelsPagingRequest;
        
        public GetMoneyLevelsPagingRequest1() {
        }
        
        public GetMoneyLevelsPagingRequest1(AuthenticationHeader AuthenticationHeader, GetMoneyLevelsPagingRequest GetMoneyLevelsPagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetMoneyLevelsPagingRequest = GetMoneyLevelsPagingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyLevelsPagingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyLevelsPagingResponse GetMoneyLevelsPagingResponse;
        
        public GetMoneyLevelsPagingResponse1() {
        }
        
        public GetMoneyLevelsPagingResponse1(GetMoneyLevelsPagingResponse GetMoneyLevelsPagingResponse) {
            this.GetMoneyLevelsPagingResponse = GetMoneyLevelsPagingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyLevelsPagingRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MoneyLevelSearchCriteria MoneyLevelSearchCriteria { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public MoneyLevelPagingRequest PagingRequest { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyLevelsPagingResponse {
        [System.Xml.Serialization.XmlElementAttribute("MoneyLevels", Order=0)]
        public MoneyLevel[] MoneyLevels { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagingResponse PagingResponse { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastMoneyLevelRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetLastMoneyLevelRequest GetLastMoneyLevelRequest;
        
        public GetLastMoneyLevelRequest1() {
        }
        
        public GetLastMoneyLevelRequest1(AuthenticationHeader AuthenticationHeader, GetLastMoneyLevelRequest GetLastMoneyLevelRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetLastMoneyLevelRequest = GetLastMoneyLevelRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastMoneyLevelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetLastMoneyLevelResponse GetLastMoneyLevelResponse;
        
        public GetLastMoneyLevelResponse1() {
        }
        
        public GetLastMoneyLevelResponse1(GetLastMoneyLevelResponse GetLastMoneyLevelResponse) {
            this.GetLastMoneyLevelResponse = GetLastMoneyLevelResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetLastMoneyLevelRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LastMoneyLevelSearchCriteria LastMoneyLevelSearchCriteria { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetLastMoneyLevelResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MoneyLevel MoneyLevel { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveMoneyMovementRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveMoneyMovementRequest SaveMoneyMovementRequest;
        
        public SaveMoneyMovementRequest1() {
        }
        
        public SaveMoneyMovementRequest1(AuthenticationHeader AuthenticationHeader, SaveMoneyMovementRequest SaveMoneyMovementRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveMoneyMovementRequest = SaveMoneyMovementRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveMoneyMovementResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveMoneyMovementResponse SaveMoneyMovementResponse;
        
        public SaveMoneyMovementResponse1() {
        }
        
        public SaveMoneyMovementResponse1(SaveMoneyMovementResponse SaveMoneyMovementResponse) {
            this.SaveMoneyMovementResponse = SaveMoneyMovementResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveMoneyMovementRequest {
        
        private string shiftIdField;
        
        private MoneyMovement moneyMovementField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public MoneyMovement MoneyMovement {
            get {
                return this.moneyMovementField;
            }
            set {
                this.moneyMovementField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveMoneyMovementResponse {
        
        private string moneyMovementIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MoneyMovementId {
            get {
                return this.moneyMovementIdField;
            }
            set {
                this.moneyMovementIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyMovementRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyMovementRequest GetMoneyMovementRequest;
        
        public GetMoneyMovementRequest1() {
        }
        
        public GetMoneyMovementRequest1(AuthenticationHeader AuthenticationHeader, GetMoneyMovementRequest GetMoneyMovementRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetMoneyMovementRequest = GetMoneyMovementRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyMovementResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyMovementResponse GetMoneyMovementResponse;
        
        public GetMoneyMovementResponse1() {
        }
        
        public GetMoneyMovementResponse1(GetMoneyMovementResponse GetMoneyMovementResponse) {
            this.GetMoneyMovementResponse = GetMoneyMovementResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyMovementRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyMovementResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyMovementsPagingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyMovementsPagingRequest GetMoneyMovementsPagingRequest;
        
        public GetMoneyMovementsPagingRequest1() {
        }
        
        public GetMoneyMovementsPagingRequest1(AuthenticationHeader AuthenticationHeader, GetMoneyMovementsPagingRequest GetMoneyMovementsPagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetMoneyMovementsPagingRequest = GetMoneyMovementsPagingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMoneyMovementsPagingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMoneyMovementsPagingResponse GetMoneyMovementsPagingResponse;
        
        public GetMoneyMovementsPagingResponse1() {
        }
        
        public GetMoneyMovementsPagingResponse1(GetMoneyMovementsPagingResponse GetMoneyMovementsPagingResponse) {
            this.GetMoneyMovementsPagingResponse = GetMoneyMovementsPagingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyMovementsPagingRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MoneyMovementSearchCriteria MoneyMovementSearchCriteria { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public MoneyMovementPagingRequest PagingRequest { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMoneyMovementsPagingResponse {
        [System.Xml.Serialization.XmlElementAttribute("MoneyMovements", Order=0)]
        public MoneyMovement[] MoneyMovements { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagingResponse PagingResponse { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveMoneyLevelAndMovementRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveMoneyLevelAndMovementRequest SaveMoneyLevelAndMovementRequest;
        
        public SaveMoneyLevelAndMovementRequest1() {
        }
        
        public SaveMoneyLevelAndMovementRequest1(AuthenticationHeader AuthenticationHeader, SaveMoneyLevelAndMovementRequest SaveMoneyLevelAndMovementRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveMoneyLevelAndMovementRequest = SaveMoneyLevelAndMovementRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveMoneyLevelAndMovementResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveMoneyLevelAndMovementResponse SaveMoneyLevelAndMovementResponse;
        
        public SaveMoneyLevelAndMovementResponse1() {
        }
        
        public SaveMoneyLevelAndMovementResponse1(SaveMoneyLevelAndMovementResponse SaveMoneyLevelAndMovementResponse) {
            this.SaveMoneyLevelAndMovementResponse = SaveMoneyLevelAndMovementResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveMoneyLevelAndMovementRequest {
        
        private string shiftIdField;
        
        private MoneyLevel moneyLevelField;
        
        private MoneyMovement moneyMovementField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public MoneyLevel MoneyLevel {
            get {
                return this.moneyLevelField;
            }
            set {
                this.moneyLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public MoneyMovement MoneyMovement {
            get {
                return this.moneyMovementField;
            }
            set {
                this.moneyMovementField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveMoneyLevelAndMovementResponse {
        
        private string moneyLevelIdField;
        
        private string moneyMovementIdField;
        
        private string transactionNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MoneyLevelId {
            get {
                return this.moneyLevelIdField;
            }
            set {
                this.moneyLevelIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MoneyMovementId {
            get {
                return this.moneyMovementIdField;
            }
            set {
                this.moneyMovementIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCreditNotesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetCreditNotesRequest GetCreditNotesRequest;
        
        public GetCreditNotesRequest1() {
        }
        
        public GetCreditNotesRequest1(AuthenticationHeader AuthenticationHeader, GetCreditNotesRequest GetCreditNotesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCreditNotesRequest = GetCreditNotesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCreditNotesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCreditNotesResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CreditNotes", IsNullable=false)]
        public CreditNote[] GetCreditNotesResponse1;
        
        public GetCreditNotesResponse() {
        }
        
        public GetCreditNotesResponse(CreditNote[] GetCreditNotesResponse1) {
            this.GetCreditNotesResponse1 = GetCreditNotesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetCreditNotesRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CreditNoteSearchCriteria CreditNoteSearchCriteria { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCreditNotesPagingRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetCreditNotesPagingRequest GetCreditNotesPagingRequest;
        
        public GetCreditNotesPagingRequest1() {
        }
        
        public GetCreditNotesPagingRequest1(AuthenticationHeader AuthenticationHeader, GetCreditNotesPagingRequest GetCreditNotesPagingRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCreditNotesPagingRequest = GetCreditNotesPagingRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCreditNotesPagingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetCreditNotesPagingResponse GetCreditNotesPagingResponse;
        
        public GetCreditNotesPagingResponse1() {
        }
        
        public GetCreditNotesPagingResponse1(GetCreditNotesPagingResponse GetCreditNotesPagingResponse) {
            this.GetCreditNotesPagingResponse = GetCreditNotesPagingResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetCreditNotesPagingRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetCreditNotesPagingResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastOfflineTransactionNumberRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetLastOfflineTransactionNumberRequest GetLastOfflineTransactionNumberRequest;
        
        public GetLastOfflineTransactionNumberRequest1() {
        }
        
        public GetLastOfflineTransactionNumberRequest1(AuthenticationHeader AuthenticationHeader, GetLastOfflineTransactionNumberRequest GetLastOfflineTransactionNumberRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetLastOfflineTransactionNumberRequest = GetLastOfflineTransactionNumberRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastOfflineTransactionNumberResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetLastOfflineTransactionNumberResponse GetLastOfflineTransactionNumberResponse;
        
        public GetLastOfflineTransactionNumberResponse1() {
        }
        
        public GetLastOfflineTransactionNumberResponse1(GetLastOfflineTransactionNumberResponse GetLastOfflineTransactionNumberResponse) {
            this.GetLastOfflineTransactionNumberResponse = GetLastOfflineTransactionNumberResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetLastOfflineTransactionNumberRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetLastOfflineTransactionNumberResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftTransactionNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MoneyMovementTransactionNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IdentificationReplacementTransactionNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationReplacementRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetIdentificationReplacementRequest GetIdentificationReplacementRequest;
        
        public GetIdentificationReplacementRequest1() {
        }
        
        public GetIdentificationReplacementRequest1(AuthenticationHeader AuthenticationHeader, GetIdentificationReplacementRequest GetIdentificationReplacementRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationReplacementRequest = GetIdentificationReplacementRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationReplacementResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetIdentificationReplacementResponse GetIdentificationReplacementResponse;
        
        public GetIdentificationReplacementResponse1() {
        }
        
        public GetIdentificationReplacementResponse1(GetIdentificationReplacementResponse GetIdentificationReplacementResponse) {
            this.GetIdentificationReplacementResponse = GetIdentificationReplacementResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetIdentificationReplacementRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IdentificationReplacementId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetIdentificationReplacementResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IdentificationReplacement IdentificationReplacement { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveIdentificationReplacementRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveIdentificationReplacementRequest SaveIdentificationReplacementRequest;
        
        public SaveIdentificationReplacementRequest1() {
        }
        
        public SaveIdentificationReplacementRequest1(AuthenticationHeader AuthenticationHeader, SaveIdentificationReplacementRequest SaveIdentificationReplacementRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveIdentificationReplacementRequest = SaveIdentificationReplacementRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveIdentificationReplacementResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SaveIdentificationReplacementResponse SaveIdentificationReplacementResponse;
        
        public SaveIdentificationReplacementResponse1() {
        }
        
        public SaveIdentificationReplacementResponse1(SaveIdentificationReplacementResponse SaveIdentificationReplacementResponse) {
            this.SaveIdentificationReplacementResponse = SaveIdentificationReplacementResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveIdentificationReplacementRequest {
        
        private string shiftIdField;
        
        private IdentificationReplacement identificationReplacementField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public IdentificationReplacement IdentificationReplacement {
            get {
                return this.identificationReplacementField;
            }
            set {
                this.identificationReplacementField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SaveIdentificationReplacementResponse {
        
        private string identificationReplacementIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IdentificationReplacementId {
            get {
                return this.identificationReplacementIdField;
            }
            set {
                this.identificationReplacementIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationReplacementsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetIdentificationReplacementsRequest GetIdentificationReplacementsRequest;
        
        public GetIdentificationReplacementsRequest1() {
        }
        
        public GetIdentificationReplacementsRequest1(AuthenticationHeader AuthenticationHeader, GetIdentificationReplacementsRequest GetIdentificationReplacementsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationReplacementsRequest = GetIdentificationReplacementsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationReplacementsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetIdentificationReplacementsResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IdentificationReplacements", IsNullable=false)]
        public IdentificationReplacement[] GetIdentificationReplacementsResponse1;
        
        public GetIdentificationReplacementsResponse() {
        }
        
        public GetIdentificationReplacementsResponse(IdentificationReplacement[] GetIdentificationReplacementsResponse1) {
            this.GetIdentificationReplacementsResponse1 = GetIdentificationReplacementsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetIdentificationReplacementsRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IdentificationReplacementSearchCriteria IdentificationReplacementSearchCriteria { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ChangeAccountingDateRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public ChangeAccountingDateRequest ChangeAccountingDateRequest;
        
        public ChangeAccountingDateRequest1() {
        }
        
        public ChangeAccountingDateRequest1(AuthenticationHeader AuthenticationHeader, ChangeAccountingDateRequest ChangeAccountingDateRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ChangeAccountingDateRequest = ChangeAccountingDateRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ChangeAccountingDateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public ChangeAccountingDateResponse ChangeAccountingDateResponse;
        
        public ChangeAccountingDateResponse1() {
        }
        
        public ChangeAccountingDateResponse1(ChangeAccountingDateResponse ChangeAccountingDateResponse) {
            this.ChangeAccountingDateResponse = ChangeAccountingDateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ChangeAccountingDateRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime AccountingDate { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class ChangeAccountingDateResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateDayClosureRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CreateDayClosureRequest CreateDayClosureRequest;
        
        public CreateDayClosureRequest1() {
        }
        
        public CreateDayClosureRequest1(AuthenticationHeader AuthenticationHeader, CreateDayClosureRequest CreateDayClosureRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CreateDayClosureRequest = CreateDayClosureRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateDayClosureResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CreateDayClosureResponse CreateDayClosureResponse;
        
        public CreateDayClosureResponse1() {
        }
        
        public CreateDayClosureResponse1(CreateDayClosureResponse CreateDayClosureResponse) {
            this.CreateDayClosureResponse = CreateDayClosureResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreateDayClosureRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CreateDayClosureResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDayClosureRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetDayClosureRequest GetDayClosureRequest;
        
        public GetDayClosureRequest1() {
        }
        
        public GetDayClosureRequest1(AuthenticationHeader AuthenticationHeader, GetDayClosureRequest GetDayClosureRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetDayClosureRequest = GetDayClosureRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDayClosureResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetDayClosureResponse GetDayClosureResponse;
        
        public GetDayClosureResponse1() {
        }
        
        public GetDayClosureResponse1(GetDayClosureResponse GetDayClosureResponse) {
            this.GetDayClosureResponse = GetDayClosureResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetDayClosureRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetDayClosureResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchDayClosureRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SearchDayClosureRequest SearchDayClosureRequest;
        
        public SearchDayClosureRequest1() {
        }
        
        public SearchDayClosureRequest1(AuthenticationHeader AuthenticationHeader, SearchDayClosureRequest SearchDayClosureRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SearchDayClosureRequest = SearchDayClosureRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchDayClosureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchDayClosureResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Closures", IsNullable=false)]
        public Closure[] SearchDayClosureResponse1;
        
        public SearchDayClosureResponse() {
        }
        
        public SearchDayClosureResponse(Closure[] SearchDayClosureResponse1) {
            this.SearchDayClosureResponse1 = SearchDayClosureResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SearchDayClosureRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMonthClosureRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMonthClosureRequest GetMonthClosureRequest;
        
        public GetMonthClosureRequest1() {
        }
        
        public GetMonthClosureRequest1(AuthenticationHeader AuthenticationHeader, GetMonthClosureRequest GetMonthClosureRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetMonthClosureRequest = GetMonthClosureRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMonthClosureResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetMonthClosureResponse GetMonthClosureResponse;
        
        public GetMonthClosureResponse1() {
        }
        
        public GetMonthClosureResponse1(GetMonthClosureResponse GetMonthClosureResponse) {
            this.GetMonthClosureResponse = GetMonthClosureResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMonthClosureRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetMonthClosureResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchMonthClosureRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SearchMonthClosureRequest SearchMonthClosureRequest;
        
        public SearchMonthClosureRequest1() {
        }
        
        public SearchMonthClosureRequest1(AuthenticationHeader AuthenticationHeader, SearchMonthClosureRequest SearchMonthClosureRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SearchMonthClosureRequest = SearchMonthClosureRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchMonthClosureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchMonthClosureResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Closures", IsNullable=false)]
        public Closure[] SearchMonthClosureResponse1;
        
        public SearchMonthClosureResponse() {
        }
        
        public SearchMonthClosureResponse(Closure[] SearchMonthClosureResponse1) {
            this.SearchMonthClosureResponse1 = SearchMonthClosureResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SearchMonthClosureRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetYearClosureRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetYearClosureRequest GetYearClosureRequest;
        
        public GetYearClosureRequest1() {
        }
        
        public GetYearClosureRequest1(AuthenticationHeader AuthenticationHeader, GetYearClosureRequest GetYearClosureRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetYearClosureRequest = GetYearClosureRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetYearClosureResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetYearClosureResponse GetYearClosureResponse;
        
        public GetYearClosureResponse1() {
        }
        
        public GetYearClosureResponse1(GetYearClosureResponse GetYearClosureResponse) {
            this.GetYearClosureResponse = GetYearClosureResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetYearClosureRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetYearClosureResponse {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchYearClosureRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public SearchYearClosureRequest SearchYearClosureRequest;
        
        public SearchYearClosureRequest1() {
        }
        
        public SearchYearClosureRequest1(AuthenticationHeader AuthenticationHeader, SearchYearClosureRequest SearchYearClosureRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SearchYearClosureRequest = SearchYearClosureRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchYearClosureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchYearClosureResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Closures", IsNullable=false)]
        public Closure[] SearchYearClosureResponse1;
        
        public SearchYearClosureResponse() {
        }
        
        public SearchYearClosureResponse(Closure[] SearchYearClosureResponse1) {
            this.SearchYearClosureResponse1 = SearchYearClosureResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class SearchYearClosureRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNextPossibleClosureRangeRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetNextPossibleClosureRangeRequest GetNextPossibleClosureRangeRequest;
        
        public GetNextPossibleClosureRangeRequest1() {
        }
        
        public GetNextPossibleClosureRangeRequest1(AuthenticationHeader AuthenticationHeader, GetNextPossibleClosureRangeRequest GetNextPossibleClosureRangeRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetNextPossibleClosureRangeRequest = GetNextPossibleClosureRangeRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNextPossibleClosureRangeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetNextPossibleClosureRangeResponse GetNextPossibleClosureRangeResponse;
        
        public GetNextPossibleClosureRangeResponse1() {
        }
        
        public GetNextPossibleClosureRangeResponse1(GetNextPossibleClosureRangeResponse GetNextPossibleClosureRangeResponse) {
            this.GetNextPossibleClosureRangeResponse = GetNextPossibleClosureRangeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetNextPossibleClosureRangeRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetNextPossibleClosureRangeResponse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime FromDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ToDate { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class FixMissingPaymentItemsForSaleschannelRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public FixMissingPaymentItemsForSaleschannelRequest FixMissingPaymentItemsForSaleschannelRequest;
        
        public FixMissingPaymentItemsForSaleschannelRequest1() {
        }
        
        public FixMissingPaymentItemsForSaleschannelRequest1(AuthenticationHeader AuthenticationHeader, FixMissingPaymentItemsForSaleschannelRequest FixMissingPaymentItemsForSaleschannelRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.FixMissingPaymentItemsForSaleschannelRequest = FixMissingPaymentItemsForSaleschannelRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class FixMissingPaymentItemsForSaleschannelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FixMissingPaymentItemsForSaleschannelResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PaymentItemIds", IsNullable=false)]
        public string[] FixMissingPaymentItemsForSaleschannelResponse1;
        
        public FixMissingPaymentItemsForSaleschannelResponse() {
        }
        
        public FixMissingPaymentItemsForSaleschannelResponse(string[] FixMissingPaymentItemsForSaleschannelResponse1) {
            this.FixMissingPaymentItemsForSaleschannelResponse1 = FixMissingPaymentItemsForSaleschannelResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class FixMissingPaymentItemsForSaleschannelRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetBeginShiftTransactionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public GetBeginShiftTransactionRequest GetBeginShiftTransactionRequest;
        
        public GetBeginShiftTransactionRequest1() {
        }
        
        public GetBeginShiftTransactionRequest1(AuthenticationHeader AuthenticationHeader, GetBeginShiftTransactionRequest GetBeginShiftTransactionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetBeginShiftTransactionRequest = GetBeginShiftTransactionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetBeginShiftTransactionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetBeginShiftTransactionResponse", Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("StartedShiftTransactions", IsNullable=false)]
        public StartedShiftTransaction[] GetBeginShiftTransactionResponse1;
        
        public GetBeginShiftTransactionResponse() {
        }
        
        public GetBeginShiftTransactionResponse(StartedShiftTransaction[] GetBeginShiftTransactionResponse1) {
            this.GetBeginShiftTransactionResponse1 = GetBeginShiftTransactionResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class GetBeginShiftTransactionRequest {
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BeginShiftTransactionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public BeginShiftTransactionRequest BeginShiftTransactionRequest;
        
        public BeginShiftTransactionRequest1() {
        }
        
        public BeginShiftTransactionRequest1(AuthenticationHeader AuthenticationHeader, BeginShiftTransactionRequest BeginShiftTransactionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.BeginShiftTransactionRequest = BeginShiftTransactionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class BeginShiftTransactionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public BeginShiftTransactionResponse BeginShiftTransactionResponse;
        
        public BeginShiftTransactionResponse1() {
        }
        
        public BeginShiftTransactionResponse1(BeginShiftTransactionResponse BeginShiftTransactionResponse) {
            this.BeginShiftTransactionResponse = BeginShiftTransactionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class BeginShiftTransactionRequest {
        
        private string shiftIdField;
        
        private string externalIdField;
        
        private string offlineTransactionNumberField;
        
        private string pointOfSaleIdField;
        
        private string salesChannelIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OfflineTransactionNumber {
            get {
                return this.offlineTransactionNumberField;
            }
            set {
                this.offlineTransactionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class BeginShiftTransactionResponse {
        
        private string shiftTransactionIdField;
        
        private string transactionNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftTransactionId {
            get {
                return this.shiftTransactionIdField;
            }
            set {
                this.shiftTransactionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CommitShiftTransactionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CommitShiftTransactionRequest CommitShiftTransactionRequest;
        
        public CommitShiftTransactionRequest1() {
        }
        
        public CommitShiftTransactionRequest1(AuthenticationHeader AuthenticationHeader, CommitShiftTransactionRequest CommitShiftTransactionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CommitShiftTransactionRequest = CommitShiftTransactionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CommitShiftTransactionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg", Order=0)]
        public CommitShiftTransactionResponse CommitShiftTransactionResponse;
        
        public CommitShiftTransactionResponse1() {
        }
        
        public CommitShiftTransactionResponse1(CommitShiftTransactionResponse CommitShiftTransactionResponse) {
            this.CommitShiftTransactionResponse = CommitShiftTransactionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CommitShiftTransactionRequest {
        
        private string shiftIdField;
        
        private string shiftTransactionIdField;
        
        private ShiftTransaction shiftTransactionField;
        
        private string commitIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ShiftTransactionId {
            get {
                return this.shiftTransactionIdField;
            }
            set {
                this.shiftTransactionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ShiftTransaction ShiftTransaction {
            get {
                return this.shiftTransactionField;
            }
            set {
                this.shiftTransactionField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public class CommitShiftTransactionResponse {
        
        private ShiftTransaction shiftTransactionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ShiftTransaction ShiftTransaction {
            get {
                return this.shiftTransactionField;
            }
            set {
                this.shiftTransactionField = value;
            }
        }
    }
}
