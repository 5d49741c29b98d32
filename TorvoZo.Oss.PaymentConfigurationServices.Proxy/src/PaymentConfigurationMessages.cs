// Written new: the message and data types of the payment configuration service that the generated client
// and the facade PaymentConfigurationService use, in the style of MessageContracts.cs (members used only).
namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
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
    public partial class GetVersionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetVersionResponse GetVersionResponse;
        
        public GetVersionResponse1() {
        }
        
        public GetVersionResponse1(GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetVersionRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetVersionResponse {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        private string systemVersionField;
        
        private string systemBuildNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MicroVersion {
            get {
                return this.microVersionField;
            }
            set {
                this.microVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SystemVersion {
            get {
                return this.systemVersionField;
            }
            set {
                this.systemVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SystemBuildNumber {
            get {
                return this.systemBuildNumberField;
            }
            set {
                this.systemBuildNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePaymentTypeRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SavePaymentTypeRequest SavePaymentTypeRequest;
        
        public SavePaymentTypeRequest1() {
        }
        
        public SavePaymentTypeRequest1(AuthenticationHeader AuthenticationHeader, SavePaymentTypeRequest SavePaymentTypeRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SavePaymentTypeRequest = SavePaymentTypeRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SavePaymentTypeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SavePaymentTypeResponse SavePaymentTypeResponse;
        
        public SavePaymentTypeResponse1() {
        }
        
        public SavePaymentTypeResponse1(SavePaymentTypeResponse SavePaymentTypeResponse) {
            this.SavePaymentTypeResponse = SavePaymentTypeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SavePaymentTypeRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SavePaymentTypeResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllPaymentTypesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PaymentTypes", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveAllPaymentTypesRequest", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public PaymentType[] SaveAllPaymentTypesRequest1;
        
        public SaveAllPaymentTypesRequest() {
        }
        
        public SaveAllPaymentTypesRequest(AuthenticationHeader AuthenticationHeader, PaymentType[] SaveAllPaymentTypesRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAllPaymentTypesRequest1 = SaveAllPaymentTypesRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllPaymentTypesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveAllPaymentTypesResponse SaveAllPaymentTypesResponse;
        
        public SaveAllPaymentTypesResponse1() {
        }
        
        public SaveAllPaymentTypesResponse1(SaveAllPaymentTypesResponse SaveAllPaymentTypesResponse) {
            this.SaveAllPaymentTypesResponse = SaveAllPaymentTypesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SaveAllPaymentTypesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveBankCardIssuerRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveBankCardIssuerRequest SaveBankCardIssuerRequest;
        
        public SaveBankCardIssuerRequest1() {
        }
        
        public SaveBankCardIssuerRequest1(AuthenticationHeader AuthenticationHeader, SaveBankCardIssuerRequest SaveBankCardIssuerRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveBankCardIssuerRequest = SaveBankCardIssuerRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveBankCardIssuerResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveBankCardIssuerResponse SaveBankCardIssuerResponse;
        
        public SaveBankCardIssuerResponse1() {
        }
        
        public SaveBankCardIssuerResponse1(SaveBankCardIssuerResponse SaveBankCardIssuerResponse) {
            this.SaveBankCardIssuerResponse = SaveBankCardIssuerResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SaveBankCardIssuerRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SaveBankCardIssuerResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllBankCardIssuersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BankCardIssuers", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveAllBankCardIssuersRequest", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public BankCardIssuer[] SaveAllBankCardIssuersRequest1;
        
        public SaveAllBankCardIssuersRequest() {
        }
        
        public SaveAllBankCardIssuersRequest(AuthenticationHeader AuthenticationHeader, BankCardIssuer[] SaveAllBankCardIssuersRequest1) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAllBankCardIssuersRequest1 = SaveAllBankCardIssuersRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveAllBankCardIssuersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveAllBankCardIssuersResponse SaveAllBankCardIssuersResponse;
        
        public SaveAllBankCardIssuersResponse1() {
        }
        
        public SaveAllBankCardIssuersResponse1(SaveAllBankCardIssuersResponse SaveAllBankCardIssuersResponse) {
            this.SaveAllBankCardIssuersResponse = SaveAllBankCardIssuersResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SaveAllBankCardIssuersResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetMainCurrencyCodeRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SetMainCurrencyCodeRequest SetMainCurrencyCodeRequest;
        
        public SetMainCurrencyCodeRequest1() {
        }
        
        public SetMainCurrencyCodeRequest1(AuthenticationHeader AuthenticationHeader, SetMainCurrencyCodeRequest SetMainCurrencyCodeRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SetMainCurrencyCodeRequest = SetMainCurrencyCodeRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetMainCurrencyCodeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SetMainCurrencyCodeResponse SetMainCurrencyCodeResponse;
        
        public SetMainCurrencyCodeResponse1() {
        }
        
        public SetMainCurrencyCodeResponse1(SetMainCurrencyCodeResponse SetMainCurrencyCodeResponse) {
            this.SetMainCurrencyCodeResponse = SetMainCurrencyCodeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SetMainCurrencyCodeRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SetMainCurrencyCodeResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetCurrencyRoundingsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SetCurrencyRoundingsRequest SetCurrencyRoundingsRequest;
        
        public SetCurrencyRoundingsRequest1() {
        }
        
        public SetCurrencyRoundingsRequest1(AuthenticationHeader AuthenticationHeader, SetCurrencyRoundingsRequest SetCurrencyRoundingsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SetCurrencyRoundingsRequest = SetCurrencyRoundingsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SetCurrencyRoundingsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SetCurrencyRoundingsResponse SetCurrencyRoundingsResponse;
        
        public SetCurrencyRoundingsResponse1() {
        }
        
        public SetCurrencyRoundingsResponse1(SetCurrencyRoundingsResponse SetCurrencyRoundingsResponse) {
            this.SetCurrencyRoundingsResponse = SetCurrencyRoundingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SetCurrencyRoundingsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SetCurrencyRoundingsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveCurrencyRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveCurrencyRequest SaveCurrencyRequest;
        
        public SaveCurrencyRequest1() {
        }
        
        public SaveCurrencyRequest1(AuthenticationHeader AuthenticationHeader, SaveCurrencyRequest SaveCurrencyRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveCurrencyRequest = SaveCurrencyRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveCurrencyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveCurrencyResponse SaveCurrencyResponse;
        
        public SaveCurrencyResponse1() {
        }
        
        public SaveCurrencyResponse1(SaveCurrencyResponse SaveCurrencyResponse) {
            this.SaveCurrencyResponse = SaveCurrencyResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SaveCurrencyRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class SaveCurrencyResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMainCurrencyCodeRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetMainCurrencyCodeRequest GetMainCurrencyCodeRequest;
        
        public GetMainCurrencyCodeRequest1() {
        }
        
        public GetMainCurrencyCodeRequest1(AuthenticationHeader AuthenticationHeader, GetMainCurrencyCodeRequest GetMainCurrencyCodeRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetMainCurrencyCodeRequest = GetMainCurrencyCodeRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMainCurrencyCodeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetMainCurrencyCodeResponse GetMainCurrencyCodeResponse;
        
        public GetMainCurrencyCodeResponse1() {
        }
        
        public GetMainCurrencyCodeResponse1(GetMainCurrencyCodeResponse GetMainCurrencyCodeResponse) {
            this.GetMainCurrencyCodeResponse = GetMainCurrencyCodeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetMainCurrencyCodeRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetMainCurrencyCodeResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetCurrencyRoundingsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetCurrencyRoundingsRequest GetCurrencyRoundingsRequest;
        
        public GetCurrencyRoundingsRequest1() {
        }
        
        public GetCurrencyRoundingsRequest1(AuthenticationHeader AuthenticationHeader, GetCurrencyRoundingsRequest GetCurrencyRoundingsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCurrencyRoundingsRequest = GetCurrencyRoundingsRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetCurrencyRoundingsRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetCurrencyRoundingsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExchangeRateRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetExchangeRateRequest GetExchangeRateRequest;
        
        public GetExchangeRateRequest1() {
        }
        
        public GetExchangeRateRequest1(AuthenticationHeader AuthenticationHeader, GetExchangeRateRequest GetExchangeRateRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetExchangeRateRequest = GetExchangeRateRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExchangeRateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetExchangeRateResponse GetExchangeRateResponse;
        
        public GetExchangeRateResponse1() {
        }
        
        public GetExchangeRateResponse1(GetExchangeRateResponse GetExchangeRateResponse) {
            this.GetExchangeRateResponse = GetExchangeRateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetExchangeRateRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetExchangeRateResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExchangeRatesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetExchangeRatesRequest GetExchangeRatesRequest;
        
        public GetExchangeRatesRequest1() {
        }
        
        public GetExchangeRatesRequest1(AuthenticationHeader AuthenticationHeader, GetExchangeRatesRequest GetExchangeRatesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetExchangeRatesRequest = GetExchangeRatesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExchangeRatesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ExchangeRates", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetExchangeRatesResponse", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public ExchangeRate[] GetExchangeRatesResponse1;
        
        public GetExchangeRatesResponse() {
        }
        
        public GetExchangeRatesResponse(ExchangeRate[] GetExchangeRatesResponse1) {
            this.GetExchangeRatesResponse1 = GetExchangeRatesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public partial class GetExchangeRatesRequest {
        
        private ExchangeRatesSearchCriteria searchCriteriaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExchangeRatesSearchCriteria SearchCriteria {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
    public partial class AuthenticationHeader {
        
        private string clientNameField;
        
        private string workingClientNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string correlationIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WorkingClientName {
            get {
                return this.workingClientNameField;
            }
            set {
                this.workingClientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CorrelationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
    public partial class BusinessExceptionInfo {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }
        
        /// <remarks/>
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/exceptions")]
    public partial class TechnicalExceptionInfo {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }
        
        /// <remarks/>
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfig")]
    public partial class PaymentType {
        
        private string idField;
        
        private PaymentTypeEnum typeField;
        
        private string shortNameField;
        
        private string longNameField;
        
        private bool documentCountRequiredField;
        
        private bool defaultField;
        
        private string sortOrderField;
        
        private bool activeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PaymentTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string LongName {
            get {
                return this.longNameField;
            }
            set {
                this.longNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool DocumentCountRequired {
            get {
                return this.documentCountRequiredField;
            }
            set {
                this.documentCountRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool Default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfig")]
    public partial class BankCardIssuer {
        
        private string idField;
        
        private string shortNameField;
        
        private string longNameField;
        
        private string[] synonymsForEpiField;
        
        private string sortOrderField;
        
        private bool activeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string LongName {
            get {
                return this.longNameField;
            }
            set {
                this.longNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SynonymsForEpi", Order=3)]
        public string[] SynonymsForEpi {
            get {
                return this.synonymsForEpiField;
            }
            set {
                this.synonymsForEpiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfig")]
    public partial class Currency {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/financial")]
    public partial class Rounding {
        
        private decimal roundingUnitField;
        
        private RoundingRuleEnum roundingRuleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal RoundingUnit {
            get {
                return this.roundingUnitField;
            }
            set {
                this.roundingUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RoundingRuleEnum RoundingRule {
            get {
                return this.roundingRuleField;
            }
            set {
                this.roundingRuleField = value;
            }
        }
    }
}
